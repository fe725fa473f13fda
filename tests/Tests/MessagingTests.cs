/*
 * Tests messaging end to end. One test starts Services.Host.exe under mono and switches
 * Client.Global to network mode. The admin signs in through the client's Messenger, while a second
 * user makes plain service calls through Scripted. Letters, a contact request and an offline
 * letter pass between the two, and the offline letter must survive a host restart. The other test
 * runs in-process through Services.Global: it hands trade documents to a user in a transmit
 * letter, then polls until the documents take on that user's employee and organization. Waiting
 * for anything asynchronous is done by polling with 100 ms sleeps.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Infrastructure;
using Xunit;
using System.Entity.IM;
using T = System.Entity.Transaction;
using U = System.Entity.User;

namespace Tests
{
    /// <summary>
    /// Messaging (IM.Server inside Services.Global). Two users through a service host started here: the admin through
    /// Client.Global in network mode (its Messenger, as the program uses it), a second user as a script of service calls.
    /// </summary>
    [Collection("ServiceHost")]
    public class MessagingTests
    {
        /// <summary>
        /// UserName and Name are both set to one fresh Server.Unique value, and the password is
        /// stored as given. Employee and organization default to empty strings, so only callers
        /// that pass them get a linked user.
        /// </summary>
        static U.General NewUser(string password, string employee = "", string organization = "")
        {
            U.General user = (U.General)Server.Run(CommandType.Create, new U.General { ID = "" }, false).Data;
            user.UserName = Server.Unique("im");
            user.Name = user.UserName;
            user.Password = password;
            user.Employee = employee;
            user.Organization = organization;
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, user).Result);
            return user;
        }

        static Process StartHost()
        {
            Process host = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Services.Host.exe") + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            // ReadLine blocks until the host writes its first line, which must mention
            // service.svc. No call is made to the service before that line appears.
            Assert.Contains("service.svc", host.StandardOutput.ReadLine());
            return host;
        }

        /// <summary>The second user: its own calls to the service, as a second client program makes them.</summary>
        class Scripted
        {
            public U.General User;
            public string Address { get { return User.UserName + "@Default"; } }

            public Context Call(CommandType command, object tag = null, object parameter = null, object data = null)
            {
                // The user is both User and Entity, and every call goes to the Default database
                // through a new ServiceClient.
                Context context = new Context { Command = command, Tag = tag, Parameter = parameter, Data = data, User = User, Entity = User, Database = "Default" };
                context = new Client.Service.ServiceClient().Execute(context);
                // After a successful Scanning, the user the service returns replaces the local
                // one, so later calls carry the returned user.
                if (command == CommandType.Scanning && context.Result == CommandResult.Success) User = context.User;
                return context;
            }

            public Letter Receive()
            {
                return new Client.Service.ServiceClient().Receive(Address);
            }
        }

        /// <summary>Polls as the messenger's timer does until a letter with a sender comes.</summary>
        static Letter Wait(Func<Letter> receive)
        {
            // This makes at most 50 polls 100 ms apart, about five seconds in all. Null letters
            // and letters with no From are skipped, and null is returned if nothing arrives in
            // time.
            for (int i = 0; i < 50; i++)
            {
                Letter letter = receive();
                if (letter != null && !string.IsNullOrEmpty(letter.From)) return letter;
                Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>As the Welcome screen logs in (asynchronously; the session then takes the user).</summary>
        static void LoginAdmin()
        {
            // The admin's password is sent as Utility.MD5 of the text, whereas the scripted user's
            // calls carry its saved user unchanged.
            U.General user = new U.General { UserName = "admin", Password = Utility.MD5("admin", true) };
            Context context = new Context { Command = CommandType.Scanning, User = user, Entity = user, Database = "Default" };
            ManualResetEvent done = new ManualResetEvent(false);
            // The callback replaces the local context and sets the event, which the test waits on
            // for up to 60 seconds. The Result and User read below are therefore the service's.
            Client.Global.Execute(context, c => { context = c; done.Set(); });
            Assert.True(done.WaitOne(60000));
            Assert.True(context.Result == CommandResult.Success, "admin login " + context.Exception);
            Client.Global.Context.User = context.User;
            Client.Global.Context.Database = context.Database;
        }

        [Fact]
        public void TwoUsersExchangeLettersMakeContactsAndAnOfflineLetterArrivesAtTheNextSignIn()
        {
            Scripted bob = new Scripted { User = NewUser("pw") };
            string admin = "admin@Default";
            Process host = StartHost();
            try
            {
                // Network mode sends Client.Global through the started host. The finally block
                // sets StandAlone back, so the other tests stay stand-alone.
                Client.Global.Context.Client.StandAlone = false;
                // Bob signs in before the admin, so the admin's IsLoggedIn already sees him.
                Assert.Equal(CommandResult.Success, bob.Call(CommandType.Scanning).Result);
                LoginAdmin();
                Client.IM.Messenger messenger = Client.Global.Messenger;
                Assert.True(messenger.IsLoggedIn(bob.Address));

                // a letter from one is received by the other, and back
                Assert.True(messenger.Send(new Letter("你好", admin, bob.Address)));
                Letter got = Wait(bob.Receive);
                Assert.Equal("你好", got.Message);
                // From is compared ignoring case, and the contact checks below match lower-cased
                // addresses.
                Assert.Equal(admin, got.From, StringComparer.OrdinalIgnoreCase);
                Context sent = bob.Call(CommandType.Chat, "Send", null, new Letter("收到", bob.Address, admin));
                // Chat calls report through Value instead of Result. Equals(true, Value) is false
                // both for false and for a null Value.
                Assert.True(Equals(true, sent.Value), "reply sent " + sent.Exception);
                Assert.Equal("收到", Wait(messenger.Receive).Message);
                // a letter whose sender names another user than the one signed in is refused
                Assert.False(Equals(true, bob.Call(CommandType.Chat, "Send", null, new Letter("冒名", admin, bob.Address)).Value), "letter with another sender refused");

                // a contact request: the other is asked (a Request letter) and accepts; each is in the other's contacts
                Assert.True(messenger.AddContact(bob.Address));
                Letter request = Wait(bob.Receive);
                Assert.Equal(Letter.MSG_REQUEST, request.Type);
                // Bob accepts by sending AddContact with the request's From as its parameter.
                // After that, each side's GetContacts holds the other's address.
                Assert.True(Equals(true, bob.Call(CommandType.Chat, "AddContact", request.From).Value), "request accepted");
                Assert.Contains(bob.Address.ToLower(), messenger.GetContacts().Cast<string>());
                Assert.Contains(admin.ToLower(), ((IEnumerable)bob.Call(CommandType.Chat, "GetContacts").Value).Cast<string>());

                // the other signs out; a letter to them waits, through a restart of the service, for their next sign-in
                Assert.Equal(CommandResult.Success, bob.Call(CommandType.SignOut).Result);
                Assert.False(messenger.IsLoggedIn(bob.Address));
                // Send still returns true while the receiver is signed out, and the letter is kept
                // for later.
                Assert.True(messenger.Send(new Letter("离线留言", admin, bob.Address)));
                host.Kill();
                host.WaitForExit();
                // The same host variable now holds the new process, so the finally block kills
                // whichever host is current.
                host = StartHost();
                Assert.Equal(CommandResult.Success, bob.Call(CommandType.Scanning).Result);
                Context offline = bob.Call(CommandType.Chat, "ReceiveOffline");
                Assert.Contains(((IEnumerable)offline.Value).Cast<Letter>(), l => l.Message == "离线留言" && l.From == admin);
                // A second ReceiveOffline returns nothing, so each offline letter is handed out
                // only once.
                Assert.Empty((IEnumerable)bob.Call(CommandType.Chat, "ReceiveOffline").Value);
                Assert.Contains(admin.ToLower(), ((IEnumerable)bob.Call(CommandType.Chat, "GetContacts").Value).Cast<string>());
            }
            finally
            {
                host.Kill();
                Client.Global.Context.Client.StandAlone = true;
            }
        }

        [Fact]
        public void TwoDocumentsHandedToAUserBothTakeTheirEmployeeAndOrganization()
        {
            U.General bob = NewUser("pw", "entity.employee.default", "entity.organization.default");
            // Server.Login signs bob in in-process with the plain password he was saved with.
            Assert.Equal(CommandResult.Success, Server.Login(bob.UserName, "pw").Result);

            // The one MSG_TRANSMIT letter collects both saved trade documents as attachments.
            Letter letter = new Letter("转交单据", "admin@Default", bob.UserName + "@Default", Letter.MSG_TRANSMIT);
            for (int i = 0; i < 2; i++)
            {
                T.Trade.General document = (T.Trade.General)Server.Run(CommandType.Create, new T.Trade.General { ID = "", Namespace = T.Trade.General.NS_PD }).Data;
                document.Name = Server.Unique("转交");
                Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, document).Result);
                letter.Attachments.Add(document);
            }
            // Here the admin sends in-process, with no host. A Value of true means the send was
            // accepted.
            Context sent = Services.Global.Execute(new Context { Command = CommandType.Chat, Tag = "Send", Data = letter, User = Server.Admin, Database = "Default" });
            Assert.Equal(true, sent.Value);
            Assert.Equal(Letter.MSG_TRANSMIT, Services.Global.Receive(bob.UserName + "@Default").Type);

            foreach (T.Trade.General document in letter.Attachments)
            {
                T.Trade.General handed = null;
                // Each document is reloaded up to 50 times, 100 ms apart, because its employee may
                // change only after Send has returned.
                for (int i = 0; i < 50; i++)
                {
                    handed = (T.Trade.General)Server.Run(CommandType.Load, new T.Trade.General { ID = document.ID }).Data;
                    if (handed.Employee == "entity.employee.default") break;
                    Thread.Sleep(100);
                }
                Assert.Equal("entity.employee.default", handed.Employee);
                // The loaded document carries the names of the default employee and organization
                // along with their IDs.
                Assert.Equal("默认员工", handed.EmployeeName);
                Assert.Equal("entity.organization.default", handed.Organization);
                Assert.Equal("总部", handed.OrganizationName);
            }

            // once the user is renamed, a document handed to the old name (no user's now) keeps its employee and organization
            string old = bob.UserName;
            // After the rename is saved, old@Default belongs to no user.
            bob.UserName = Server.Unique("im");
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, bob).Result);
            T.Trade.General first = (T.Trade.General)letter.Attachments[0];
            Letter again = new Letter("转交单据", "admin@Default", old + "@Default", Letter.MSG_TRANSMIT);
            again.Attachments.Add(first);
            Assert.Equal(true, Services.Global.Execute(new Context { Command = CommandType.Chat, Tag = "Send", Data = again, User = Server.Admin, Database = "Default" }).Value);
            T.Trade.General kept = null;
            // This loop waits for a change, not for the expected value. It polls up to 20 times,
            // about two seconds, so any late reassignment has time to show before the check that
            // none happened.
            for (int i = 0; i < 20; i++)
            {
                kept = (T.Trade.General)Server.Run(CommandType.Load, new T.Trade.General { ID = first.ID }).Data;
                if (kept.Employee != "entity.employee.default") break;
                Thread.Sleep(100);
            }
            Assert.Equal(new[] { "entity.employee.default", "entity.organization.default" }, new[] { kept.Employee, kept.Organization });
        }
    }
}
