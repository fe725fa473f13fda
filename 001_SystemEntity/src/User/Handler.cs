using System;
using System.Data.SqlClient;
using Infrastructure;

namespace System.Entity.User
{
    /// <summary>
    /// 用户对象处理程序
    /// </summary>
    public class Handler : System.Entity.Handler
    {
        /// <summary>
        /// Reloads the context's user from the database after a command, so that a client sees
        /// what changed (a newer UpdateTime).
        /// </summary>
        public Context RefreshUser(Context context)
        {
            if (context.User == null || string.IsNullOrEmpty(context.User.ID)) return context;
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Load(connection, context.User);
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
    }
}
