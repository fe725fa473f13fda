/*
 * Checks three pieces of shared infrastructure. A Context must survive a DataContractSerializer
 * round trip with an entity inside. The service's dispatch must match a command to a case spelled
 * differently. Utility.MD5 and Utility.NewGUID must give the formats the user entity stores. Only
 * the dispatch test goes through Services.Global.Execute; the other two work on local objects
 * alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Infrastructure;
using Xunit;

namespace Tests
{
    public class InfrastructureTests
    {
        [Fact]
        public void ContextRoundTripsThroughTheDataContractSerializerWithAnEntityInside()
        {
            Context context = new Context();
            context.Command = CommandType.Save;
            context.Entity = new System.Entity.Currency.General { ID = Utility.NewGUID(), Name = "美元", Code = "USD" };
            context.Parameter = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("PageIndex", 1) };
            context.ActiveHandler = new System.Entity.Handler();
            // The known types handed to the serializer are what let it write and read the currency
            // entity held in Entity, whose declared type alone does not name that class.
            DataContractSerializer serializer = new DataContractSerializer(typeof(Context),
                Infrastructure.Service.KnownTypes.GetKnownTypes(null));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, context);
            stream.Position = 0;
            Context back = (Context)serializer.ReadObject(stream);

            Assert.Equal(CommandType.Save, back.Command);
            Assert.Equal(CommandResult.None, back.Result);
            // ActiveHandler was set before writing yet is expected back as null, so that member is
            // not meant to travel in the serialized form.
            Assert.Null(back.ActiveHandler);
            System.Entity.Currency.General currency = Assert.IsType<System.Entity.Currency.General>(back.Entity);
            Assert.Equal("USD", currency.Code);
            Assert.Equal(((System.Entity.Currency.General)context.Entity).ID, currency.ID);
            // Client is never set here, so this compares what the Context constructor put there on
            // both sides of the round trip.
            Assert.Equal(context.Client.Version, back.Client.Version);
        }

        [Fact]
        public void ACommandSentUnderOneSpellingReachesTheCaseThatNamesAnother()
        {
            // Through the service's root handler to the currency handler, whose case is MOVE; the
            // client sends Move. Moving to an empty target is refused there.
            Context context = new Context { Entity = new System.Entity.Currency.General(), Command = CommandType.Move, Parameter = "" };
            Assert.Equal(CommandResult.Failure, Services.Global.Execute(context).Result);

            Context other = new Context { Entity = new System.Entity.Currency.General(), Command = CommandType.Print };
            // Print is expected to leave Result at None, the value a fresh context carries, as the
            // serialization test also shows.
            Assert.Equal(CommandResult.None, Services.Global.Execute(other).Result);
        }

        [Fact]
        public void MD5AndNewGUIDGiveWhatTheCodeStores()
        {
            System.Entity.User.General user = new System.Entity.User.General();
            user.Password = "admin";
            // Assigning plain text to Password stores a 32-character digest, equal to Utility.MD5
            // with its second argument true.
            Assert.Equal(32, user.Password.Length);
            Assert.Equal(user.Password, Utility.MD5("admin", true));
            Assert.Equal("21232F297A57A5A743894A0E4A801FC3", Utility.MD5("admin", true));
            // a stored digest is kept as it is
            user.Password = Utility.MD5("admin", true);
            Assert.Equal(Utility.MD5("admin", true), user.Password);

            string id = Utility.NewGUID();
            // 38 characters between braces is the braced GUID form: 32 hex digits, four hyphens
            // and the two braces.
            Assert.Equal(38, id.Length);
            Assert.StartsWith("{", id);
            Assert.EndsWith("}", id);
            Assert.NotEqual(id, Utility.NewGUID());
        }
    }
}
