using System;
using System.Data.SqlClient;
using System.Text;

namespace Infrastructure
{
    public enum Pattern
    {
        Number
    }

    public static class Utility
    {
        /// <summary>A new id in the braced 38-character form the code stores.</summary>
        public static string NewGUID()
        {
            return Guid.NewGuid().ToString("B");
        }

        /// <summary>
        /// MD5 of the text's UTF-8 bytes in upper-case hex: the 32-character digest (as
        /// System.Entity.User.General stores a password) when full, else its middle 16 characters.
        /// </summary>
        public static string MD5(string text, bool full)
        {
            string digest = System.Entity.General.Utility.MD5.Hash(text);
            return full ? digest : digest.Substring(8, 16);
        }

        public static string GetPatternString(Pattern pattern)
        {
            return @"\d+";
        }

        /// <summary>
        /// A connection to the named database, from the connection-string setting of the server
        /// handlers (System.Entity's Properties/Settings, "{0}" standing for the database).
        /// </summary>
        public static SqlConnection OpenConnection(string database, bool open)
        {
            Type settings = Type.GetType("System.Entity.Properties.Settings, System.Entity", true);
            object instance = settings.GetProperty("Default").GetValue(null, null);
            string format = (string)((System.Configuration.SettingsBase)instance)["ConnectionString"];
            SqlConnection connection = new SqlConnection(string.Format(format, database));
            if (open) connection.Open();
            return connection;
        }

        public static void CloseConnection(SqlConnection connection)
        {
            if (connection != null) connection.Close();
        }
    }
}
