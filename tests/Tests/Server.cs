using System;
using System.Collections.Generic;
using Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>Runs contexts through Services.Global.Execute as the program does, as the admin user.</summary>
    public static class Server
    {
        public static System.Entity.User.General Admin = new System.Entity.User.General
        {
            ID = System.Entity.User.General.ADMIN, Name = "系统管理员", UserName = "admin", DataScope = System.Entity.User.DataScope.Global
        };

        public static Context Run(CommandType command, object entity, object parameter = null, object tag = null)
        {
            Context context = new Context { Command = command, Entity = entity, Parameter = parameter, Tag = tag, User = Admin, Database = "Default" };
            context = Services.Global.Execute(context);
            if (context.Exception != null) throw new Exception(command + " failed", context.Exception);
            return context;
        }

        public static List<KeyValuePair<string, object>> Page(int index, int size, string keyword = null)
        {
            List<KeyValuePair<string, object>> page = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("PageIndex", index), new KeyValuePair<string, object>("PageSize", size),
                new KeyValuePair<string, object>("WithFields", true),
            };
            if (keyword != null) page.Add(new KeyValuePair<string, object>("Keyword", keyword));
            return page;
        }
    }
}
