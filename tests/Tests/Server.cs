/*
 * Runs each Context through Services.Global.Execute the way the client program would, signed in as
 * a global-scope admin user against the Default database. Run turns an exception on the context
 * into a thrown one, so callers need to check only Result. Cycle chains Create, Save, Load, List,
 * Search and Delete on one entity to cover a whole record life. Page builds the parameter list
 * that List, Search and report queries read. Sql and Unique help tests set up data directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>Runs contexts through Services.Global.Execute as the program does, as the admin user.</summary>
    public static class Server
    {
        /// <summary>
        /// Used as User whenever Run is called without one; it is a static, settable field, so a
        /// change to it carries into every later call.
        /// </summary>
        public static System.Entity.User.General Admin = new System.Entity.User.General
        {
            ID = System.Entity.User.General.ADMIN, Name = "系统管理员", UserName = "admin", DataScope = System.Entity.User.DataScope.Global
        };

        public static Context Run(CommandType command, object entity, object parameter = null, object tag = null, System.Entity.User.General user = null)
        {
            // Every context names the Default database, and a null user falls back to Admin.
            Context context = new Context { Command = command, Entity = entity, Parameter = parameter, Tag = tag, User = user ?? Admin, Database = "Default" };
            context = Services.Global.Execute(context);
            // An exception on the context is rethrown with the command in the message, so a
            // failing call stops the test even when the caller reads only Result.
            if (context.Exception != null) throw new Exception(command + " failed", context.Exception);
            return context;
        }

        /// <summary>The records of a List/Search result.</summary>
        public static List<System.Entity.General> Rows(Context context)
        {
            Assert.Equal(CommandResult.Success, context.Result);
            // Data is taken as any enumerable and each element is cast to the base entity; an
            // element of another type throws here.
            return ((System.Collections.IEnumerable)context.Data).Cast<System.Entity.General>().ToList();
        }

        /// <summary>
        /// Create from the template (create = the create parameter), fill, save, load back (checked), list the
        /// parent's page and search by keyword (both find it), remove (the list no longer has it).
        /// </summary>
        public static T Cycle<T>(T template, object create, Action<T> fill, string keyword, Action<T> check,
            CommandType creation = CommandType.Create, CommandType load = CommandType.Load, CommandType search = CommandType.Search,
            params KeyValuePair<string, object>[] filters)
            where T : System.Entity.General, new()
        {
            Context created = Run(creation, template, create);
            Assert.Equal(CommandResult.Success, created.Result);
            T entity = (T)created.Data;
            fill(entity);
            Assert.Equal(CommandResult.Success, Run(CommandType.Save, entity).Result);
            // Loads by ID alone into a fresh instance, so the check sees what was stored rather
            // than the object just saved.
            Context loaded = Run(load, new T { ID = entity.ID });
            Assert.Equal(CommandResult.Success, loaded.Result);
            T back = (T)loaded.Data;
            Assert.Equal(entity.ID, back.ID);
            Assert.Equal(entity.Name, back.Name);
            check(back);
            // Transactions are listed from an empty parent ID; other records are listed under
            // their own Parent.
            string parent = entity is System.Entity.Transaction.General ? "" : entity.Parent;
            // A page size of 1000 lets the new record be expected on page 1. List runs without a
            // keyword and the search with one, both with the same filters.
            Assert.Contains(Rows(Run(CommandType.List, new T { ID = parent }, Page(1, 1000, null, filters))), r => r.ID == entity.ID);
            Assert.Contains(Rows(Run(search, new T { ID = parent }, Page(1, 1000, keyword, filters))), r => r.ID == entity.ID);
            Assert.Equal(CommandResult.Success, Run(CommandType.Delete, back).Result);
            // After Delete, the same List must no longer contain the ID.
            Assert.DoesNotContain(Rows(Run(CommandType.List, new T { ID = parent }, Page(1, 1000, null, filters))), r => r.ID == entity.ID);
            return back;
        }

        /// <summary>The login the Welcome screen sends (Scanning, the user as User and Entity); a failure is not thrown.</summary>
        public static Context Login(string userName, string password)
        {
            System.Entity.User.General user = new System.Entity.User.General { UserName = userName, Password = password };
            // The user serves as both Entity and User. Unlike Run, the context comes back without
            // its Exception being checked, so a refused login reaches the caller.
            return Services.Global.Execute(new Context { Command = CommandType.Scanning, Entity = user, User = user, Database = "Default" });
        }

        /// <summary>Runs one statement on the database directly, with @p0, @p1, … bound to the values.</summary>
        public static int Sql(string text, params object[] values)
        {
            // The connection is opened through the entity Handler under the Default name and
            // closed by the using block.
            using (System.Data.SqlClient.SqlConnection connection = new System.Entity.Handler().OpenConnection("Default"))
            {
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.CommandText = text;
                // Values bind by position: the first as @p0, the second as @p1, and so on.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>A name no other record has.</summary>
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Every page asks for WithFields, a Keyword is added only when given, and the filters
        /// follow. For example, Page(1, 20, null, x) gives PageIndex 1, PageSize 20, WithFields
        /// true, then x.
        /// </summary>
        public static List<KeyValuePair<string, object>> Page(int index, int size, string keyword = null, params KeyValuePair<string, object>[] filters)
        {
            List<KeyValuePair<string, object>> page = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("PageIndex", index), new KeyValuePair<string, object>("PageSize", size),
                new KeyValuePair<string, object>("WithFields", true),
            };
            if (keyword != null) page.Add(new KeyValuePair<string, object>("Keyword", keyword));
            // A null filters array, passed explicitly by a caller, adds nothing.
            page.AddRange(filters ?? new KeyValuePair<string, object>[0]);
            return page;
        }
    }
}
