/*
 * Carries out user commands against SQL Server for a command context. Execute sends profile
 * commands straight to OnProfile, gives any registered sub-handlers the first chance at other
 * commands on a General entity, and otherwise dispatches to one On* method per command. Each On*
 * method opens its own connection, records Success, or Failure with the caught exception, in the
 * context, and closes the connection in a finally block. The public Load and Save read and write
 * the base record, the user row and the registry records, and login, create, list and refresh
 * reuse them. Registry values are stored as text and converted back on load; the profile is the
 * subset of records whose keys share one prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using Record = System.Registry.Record;

namespace System.Entity.User
{
    /// <summary>
    /// 用户对象处理程序: login and logout, passwords, the user's registry and profile, and the user
    /// records themselves.
    /// </summary>
    public class Handler : System.Entity.Handler, IHandler
    {
        /// <summary>
        /// The profile (Infrastructure.Registry.Registry) keeps its records among the user's registry
        /// records; its keys start with this.
        /// </summary>
        private const string PROFILE = "Infrastructure.Registry.Registry.";

        /// <summary>
        /// Sub-handlers that Execute consults before the built-in commands. The IHandlerCollection
        /// property creates the list the first time it is read, so it stays null while nothing has
        /// been registered, and Execute checks for that.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        #region IHandler
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (this.m_IHandlerCollection == null) this.m_IHandlerCollection = new List<IHandler>();
                return this.m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Profile commands skip both the General check and the sub-handlers. They need a context
        /// still at CommandResult.None and a user to own the profile. Every other command returns
        /// untouched unless the entity is a General.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            // The profile is the context user's, whatever entity carries the command (the client
            // sends a plain System.Entity.General).
            if (context.Command == CommandType.ReadProfile || context.Command == CommandType.WriteProfile)
            {
                // A result already set by an earlier handler, or no user to own the profile,
                // leaves the context as it is.
                if (context.Result != CommandResult.None || context.User == null) return context;
                return this.OnProfile(context);
            }
            if (!(context.Entity is General))
            {
                return context;
            }
            // Sub-handlers run in order on the same context, and the first that reports Success
            // ends Execute. One that sets Failure does not stop the loop, but its result makes the
            // check below return before the switch is reached.
            if (this.m_IHandlerCollection != null)
                foreach (IHandler handler in this.m_IHandlerCollection)
                    if (handler.Execute(context).Result == CommandResult.Success)
                        return context;
            if (context.Result != CommandResult.None)
            {
                return context;
            }
            // Commands not listed fall to default and come back unchanged, with Result still None.
            switch (context.Command)
            {
                // Scanning and SignUp are the same command.
                case CommandType.Login:
                    return this.OnLogin(context);
                // SignOut is the same command.
                case CommandType.Logout:
                    return this.OnLogout(context);
                // GetByCondition is the same command.
                case CommandType.ChangePassword:
                    return this.OnChangePassword(context);
                case CommandType.LoadRegistry:
                    return this.OnLoad(context);
                case CommandType.New:
                case CommandType.Create:
                    return this.OnCreate(context);
                case CommandType.Load:
                case CommandType.LoadChild:
                    return this.OnLoad(context);
                case CommandType.Insert:
                case CommandType.Save:
                    return this.OnSave(context);
                case CommandType.Delete:
                case CommandType.Remove:
                    return this.OnDelete(context);
                case CommandType.Move:
                    return this.OnMove(context);
                case CommandType.List:
                    return this.OnList(context);
                case CommandType.Search:
                    return this.OnSearch(context);
                default:
                    return context;
            }
        }
        #endregion

        #region 登录
        /// <summary>
        /// Checks the user name and the MD5 password against [system.entity.user].[general]. On
        /// success User, Entity and Data are the loaded user; otherwise the result is Failure with a
        /// message the login screen shows.
        /// </summary>
        private Context OnLogin(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                connection = OpenConnection(context);
                SqlCommand command = connection.CreateCommand();
                command.CommandText = "select a.[id],a.[password] from [system.entity.user].[general] a,[system.entity].[general] b "
                    + " where a.[id]=b.[id] and b.[deleted]=0 and a.[username]=@username";
                // A null user name is sent as empty text rather than as DBNull.
                command.Parameters.Add("@username", SqlDbType.NVarChar, 38).Value = entity.UserName ?? string.Empty;
                string id = null;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // Passwords are stored as upper-case MD5; the comparison ignores case.
                    if (reader.Read() && string.Compare((string)reader["password"], entity.Password, true) == 0)
                    {
                        id = (string)reader["id"];
                    }
                }
                // An unknown user name and a wrong password both end here with the same message,
                // and the catch below turns it into Failure with this exception.
                if (id == null) throw new Exception("用户名或密码错误");

                // The same command object is reused for the update, so the lookup's @username
                // parameter is cleared before the new ones are added.
                command.Parameters.Clear();
                command.CommandText = "update [system.entity.user].[general] set [logintime]=@logintime,[logintimes]=[logintimes]+1 where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = id;
                command.Parameters.Add("@logintime", SqlDbType.DateTime).Value = DateTime.Now;
                command.ExecuteNonQuery();

                // The login counters are updated before the user is loaded, so the returned user
                // already shows the new login time and count. Load also fills the user's registry
                // records.
                General user = new General();
                user.ID = id;
                this.Load(connection, user);
                user.LoggedIn = true;
                context.User = user;
                context.Entity = user;
                context.Data = user;
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Nothing is kept for a session here; Services.Global signs the user out of the messenger.
        /// </summary>
        private Context OnLogout(Context context)
        {
            ((General)context.Entity).LoggedIn = false;
            // The entity is handed back as Data with LoggedIn set to false; the database is not
            // touched.
            context.Data = context.Entity;
            context.Result = CommandResult.Success;
            return context;
        }

        /// <summary>
        /// Stores the entity's password (already MD5) for the entity's user. The user's UpdateTime
        /// moves on, so a client holding that user takes the refreshed one.
        /// </summary>
        private Context OnChangePassword(Context context)
        {
            SqlConnection connection = null;
            SqlTransaction transaction = null;
            try
            {
                General entity = (General)context.Entity;
                connection = OpenConnection(context);
                transaction = connection.BeginTransaction();
                SqlCommand command = connection.CreateCommand();
                // Both updates share this command and transaction, so the password and the update
                // time change together or not at all.
                command.Transaction = transaction;
                command.CommandText = "update [system.entity.user].[general] set [password]=@password where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@password", SqlDbType.NVarChar, 100).Value = entity.Password;
                // A zero row count means no user row has this id, and the exception makes the
                // catch roll the transaction back.
                if (command.ExecuteNonQuery() == 0) throw new Exception("用户不存在");
                // @id stays bound from the first statement, so only @updatetime has to be added
                // for the second one.
                command.CommandText = "update [system.entity].[general] set [updatetime]=@updatetime where [id]=@id";
                command.Parameters.Add("@updatetime", SqlDbType.DateTime).Value = DateTime.Now;
                command.ExecuteNonQuery();
                transaction.Commit();
                // Clearing the reference after Commit means the catch block only ever rolls back a
                // transaction that has not been committed.
                transaction = null;
                context.Data = entity;
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                if (transaction != null) transaction.Rollback();
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// ReadProfile: Value = the profile records of the context user. WriteProfile: the records in
        /// Value replace the stored ones with the same keys, then Value = the profile read back.
        /// </summary>
        private Context OnProfile(Context context)
        {
            SqlConnection connection = null;
            SqlTransaction transaction = null;
            try
            {
                connection = OpenConnection(context);
                // The write happens only for WriteProfile with a List<Record> in Value. Any other
                // Value, or ReadProfile, goes straight to the read below.
                List<Record> recordset = context.Value as List<Record>;
                if (context.Command == CommandType.WriteProfile && recordset != null)
                {
                    transaction = connection.BeginTransaction();
                    // The records are saved as given, keyed by their own IDs. Only the read-back
                    // below is limited to keys starting with PROFILE, so a record with another key
                    // is stored but not returned.
                    this.SaveRegistry(connection, context.User.ID, recordset, transaction);
                    transaction.Commit();
                    transaction = null;
                }
                // The whole registry of the user is loaded and then filtered in memory. For
                // example, of stored keys "Infrastructure.Registry.Registry.A" and "Other.B", only
                // the first comes back in Value.
                context.Value = this.LoadRegistry(connection, context.User.ID).FindAll(i => i.ID.StartsWith(PROFILE));
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                if (transaction != null) transaction.Rollback();
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Reloads the context's user from the database after a command, so that a client sees
        /// what changed (a newer UpdateTime).
        /// </summary>
        public Context RefreshUser(Context context)
        {
            // A missing user or a blank ID returns at once. There is no catch here, so a database
            // error reaches the caller instead of being stored in the context.
            if (context.User == null || string.IsNullOrEmpty(context.User.ID)) return context;
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Load refills the same User object in place, so every holder of context.User sees
                // the reloaded values.
                Load(connection, context.User);
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        #endregion

        #region 用户资料
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Delete is inherited. When it returns false the result stays None, and an
                // exception becomes Failure.
                if (Delete(connection, context, false))
                {
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// The root and an empty target are refused.
        /// </summary>
        private Context OnMove(Context context)
        {
            // string.Format turns a null Parameter into empty text, so a missing target is refused
            // along with ROOT. For example, a null Parameter gives "" and Failure, while any other
            // id goes on to onMove.
            if (string.Format("{0}", context.Parameter) == General.ROOT || string.Format("{0}", context.Parameter) == string.Empty)
            {
                context.Result = CommandResult.Failure;
                return context;
            }
            return onMove(context);
        }

        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // With a null Parameter nothing is searched and the result is still Success, with
                // Data left as it was.
                if (context.Parameter != null)
                    if (!this.Search(connection, context))
                    {
                        throw new Exception("search data failed");
                    }
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // As in OnSearch, a null Parameter yields Success without listing anything.
                if (context.Parameter != null)
                    if (!this.List(connection, context))
                    {
                        throw new Exception("List data failed");
                    }
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// A new user beside the given one, or inside it when it is a folder (ROOT when no ID);
        /// Parameter is the boxed bool "grouping". Nothing is written until Save.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                // With no ID the root is loaded as the reference, so the new user is placed under
                // ROOT.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                connection = OpenConnection(context);
                // If the reference entity is not found, Result stays None and Data is not set.
                if (this.Load(connection, entity))
                {
                    // The reference decides the parent. A folder becomes the parent, and a plain
                    // user lends its own parent, so the new user is its sibling. Grouping is read
                    // here, before it is overwritten below.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = string.Empty;
                    entity.UserName = string.Empty;
                    // Parameter must be a boxed bool; anything else makes the cast throw, and the
                    // command fails.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    // Dirty.New and a fresh GUID mark the entity as unsaved. Nothing reaches the
                    // database until a Save or Insert command.
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    entity.LoginTimes = 0;
                    // Load filled Registry from the reference user, so clearing it keeps that
                    // user's records, such as its rights, from carrying over to the new one.
                    entity.Registry.Clear();

                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Load and LoadRegistry: the user with its registry records in Data.
        /// </summary>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                // A null, empty or whitespace-only ID loads the root.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = General.ROOT;
                // When Load finds no base record, Result stays None and Data is not set.
                if (this.Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                // The editor is always the context user, whatever the client sent, so context.User
                // must not be null here.
                entity.Editor = context.User.ID;
                entity.EditorName = context.User.Name;
                // An entity without a parent is saved under ROOT.
                if (string.IsNullOrEmpty(entity.Parent)) entity.Parent = General.ROOT;
                // Passing null lets Save open and commit its own transaction.
                if (this.Save(connection, entity, null))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Returns the visible, undeleted folders directly under the entity, limited to namespaces
        /// that begin with the entity's namespace; CHARINDEX equal to 1 means a prefix match. Only
        /// ID, Name, Namespace and Parent are filled in.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            List<General> result = new List<General>();
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "select a.* from [system.entity.user].[view] a ";
            command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
            command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
            command.CommandText += " order by a.[grouping] desc,a.[index]";
            // An empty ID is written back as ROOT on the entity itself, so later queries on the
            // same entity also use ROOT.
            if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    General item = new General
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"],
                    };
                    // A ROOT parent is handed out as empty text; Page does the same for its rows.
                    if (item.Parent == General.ROOT) item.Parent = string.Empty;
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// The data-scope condition on the users listed: Local sees the users of the user's
        /// organization and below, Personally only itself; both also see shared users and those
        /// granted in [visibility].
        /// </summary>
        private string DataScopeFilter(Context context)
        {
            // Any scope other than Local or Personally gives an empty filter and no restriction.
            // The text refers to @organization and @userid, which Page binds; Page adds
            // @organization only for Local, the only branch that uses it.
            string filter = string.Empty;
            if (context.User.DataScope == DataScope.Local)
            {
                filter += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                filter += " or [organization]='' or shared=1 ";
                filter += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                filter += " )";
            }
            if (context.User.DataScope == DataScope.Personally)
            {
                filter += " and ([id]=@userid or shared=1 ";
                filter += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                filter += " )";
            }
            return filter;
        }

        private bool List(SqlConnection connection, Context context)
        {
            General entity = (General)context.Entity;
            // Listing a deleted entity is refused. If Load finds nothing, the listing still goes
            // on with the entity as it was given.
            if (this.Load(connection, entity))
                if (entity.Deleted) throw new Exception("本对象已经被删除,无法浏览");

            // Parameter must be a list of key/value pairs. For a missing key, List.Find returns a
            // default pair whose Value is null.
            List<KeyValuePair<string, object>> parameter = (List<KeyValuePair<string, object>>)context.Parameter;
            KeyValuePair<string, object> pageindex = parameter.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> pagesize = parameter.Find(i => i.Key == "PageSize");
            KeyValuePair<string, object> withfields = parameter.Find(i => i.Key == "WithFields");

            // Val reads the leading number of the value's text, so both 1 and "1" count. Only the
            // first page also carries the subfolders, in Value.
            if (Microsoft.VisualBasic.Conversion.Val(pageindex.Value) == 1)
            {
                context.Value = this.LoadDirectory(connection, entity);
            }

            string cmdText = "select a.id from [system.entity.user].[view] a ";
            // The commented-out condition leaves folders and plain users together in the listing;
            // Page sorts folders first.
            cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
            if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
            cmdText += " and [parent]=@id ";
            cmdText += this.DataScopeFilter(context);
            // List passes no keyword, so @keyword is never bound for it.
            return this.Page(connection, context, cmdText, parameter, pageindex, pagesize, withfields, null);
        }

        private bool Search(SqlConnection connection, Context context)
        {
            General entity = (General)context.Entity;
            List<KeyValuePair<string, object>> parameter = (List<KeyValuePair<string, object>>)context.Parameter;
            KeyValuePair<string, object> pageindex = parameter.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> pagesize = parameter.Find(i => i.Key == "PageSize");
            KeyValuePair<string, object> withfields = parameter.Find(i => i.Key == "WithFields");
            KeyValuePair<string, object> keyword = parameter.Find(i => i.Key == "Keyword");
            // Only the presence of IncludeAll matters: any non-null value, even false, lists every
            // user without a parent condition.
            KeyValuePair<string, object> includeall = parameter.Find(i => i.Key == "IncludeAll");

            string cmdText = "select a.id from [system.entity.user].[view] a ";
            cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
            // A keyword searches every user by name, user name or id; without one the children of
            // the current folder, or every user with IncludeAll.
            if (keyword.Value != null)
            {
                cmdText += " and (";
                // The keyword goes in as a parameter and is joined to the wildcards inside SQL, so
                // "ann" matches names or user names containing "ann". The id must match exactly.
                cmdText += "     a.[name]    like '%'+@keyword+'%' ";
                cmdText += "  or a.[username] like '%'+@keyword+'%' ";
                cmdText += "  or a.[id] = @keyword ";
                cmdText += ")";
            }
            else if (includeall.Value == null)
            {
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                cmdText += " and [parent]=@id ";
            }
            // The data-scope filter applies in all three cases, including a keyword search.
            cmdText += this.DataScopeFilter(context);
            return this.Page(connection, context, cmdText, parameter, pageindex, pagesize, withfields, keyword.Value);
        }

        /// <summary>
        /// One page of the users that cmdText selects: Data = the users, Parameter += PageCount, Tag
        /// = the list columns when WithFields.
        /// </summary>
        private bool Page(SqlConnection connection, Context context, string cmdText, List<KeyValuePair<string, object>> parameter,
            KeyValuePair<string, object> pageindex, KeyValuePair<string, object> pagesize, KeyValuePair<string, object> withfields, object keyword)
        {
            // The batch below runs in one round trip. It numbers every matching id in the table
            // variable in listing order, returns the total, deletes the rows outside the page and
            // joins the rest with the view. For example, PageIndex 3 and PageSize 10 give bounds
            // 20 and 30, so rows 21 to 30 are kept.
            General entity = (General)context.Entity;
            List<General> collection = new List<General>();
            SqlCommand command = connection.CreateCommand();
            command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
            command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
            command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
            command.CommandText += "insert into @indextable (id) " + cmdText + " order by a.[grouping] desc,a.[index],a.id ";
            // @@rowcount is the number of ids just inserted, which is all matches before paging,
            // and it forms the first result set.
            command.CommandText += " select @@rowcount ";
            command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
            command.CommandText += " select a.* from  [system.entity.user].[view] a,@indextable idx ";
            command.CommandText += " where a.id=idx.id ";
            command.CommandText += " order by a.[grouping] desc,a.[index]";

            // @id is bound whether or not cmdText uses it.
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
            command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
            if (keyword != null) command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword;
            if (context.User.DataScope == DataScope.Local)
            {
                command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
            }
            command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

            using (SqlDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    int totalCounts = (int)reader[0];
                    // For example, 25 users with PageSize 10: integer division gives 2, and the
                    // remainder 5 adds one, for 3 pages. 0 users gives 0, which is raised to 1, so
                    // there is always at least one page.
                    int pagecount = (int)Math.Ceiling((decimal)(totalCounts / int.Parse(pagesize.Value.ToString())));
                    if (totalCounts % int.Parse(pagesize.Value.ToString()) != 0) pagecount++;
                    if (pagecount < 1) pagecount = 1;
                    // PageCount is appended to the caller's own list, which is then handed back as
                    // Parameter.
                    parameter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                // The second result set is the page itself, and each cast expects the view column
                // to be non-NULL.
                if (reader.NextResult())
                    while (reader.Read())
                    {
                        General item = new General
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            UserName = (string)reader["UserName"],
                            Employee = (string)reader["Employee"],
                            EmployeeName = (string)reader["EmployeeName"],
                            Organization = (string)reader["Organization"],
                            OrganizationName = (string)reader["OrganizationName"],
                            DataScope = (DataScope)(int)reader["DataScope"],
                            LoginTime = (DateTime)reader["LoginTime"],
                            LoginTimes = (int)reader["LoginTimes"],
                        };
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        collection.Add(item);
                    }
            }
            context.Data = collection;
            context.Parameter = parameter;
            // WithFields must hold a boxed bool. When it is true, the list columns from LoadFields
            // go into Tag.
            if ((bool)withfields.Value)
            {
                context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
            }
            return true;
        }

        /// <summary>
        /// The common record, the user's row (names of organization, employee and currency from the
        /// view) and its registry records; false when there is no common record.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            // The base record is read first. When it is missing, nothing else is read and the
            // method returns false.
            if (!base.Load(connection, entity)) return false;
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "select * from [system.entity.user].[view] where [id]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // When there is no user row, the user fields stay as they were, but the registry
                // is still loaded and true is returned.
                if (reader.Read())
                {
                    entity.UserName = (string)reader["username"];
                    entity.Password = (string)reader["password"];
                    entity.Employee = (string)reader["employee"];
                    entity.EmployeeName = (string)reader["employeename"];
                    entity.Organization = (string)reader["organization"];
                    entity.OrganizationName = (string)reader["organizationname"];
                    entity.Currency = (string)reader["currency"];
                    entity.CurrencyName = (string)reader["currencyname"];
                    entity.DataScope = (DataScope)(int)reader["datascope"];
                    entity.Language = (string)reader["language"];
                    entity.StartUp = (string)reader["startup"];
                    entity.LoginTime = (DateTime)reader["logintime"];
                    entity.LoginTimes = (int)reader["logintimes"];
                    entity.Comment = (string)reader["comment"];
                }
            }
            // Registry is replaced by a new list each time, not merged with the old one.
            entity.Registry = this.LoadRegistry(connection, entity.ID);
            return true;
        }

        /// <summary>
        /// Writes the common record, the user's row and its registry records (the rights). A blank
        /// password keeps the stored one.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // Save commits or rolls back only a transaction it began itself. A transaction passed
            // in by the caller is left for the caller to finish.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // If the base save returns false, Save returns false before the user row is
                // written.
                if (!base.Save(connection, entity, transaction)) return false;

                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                // The user row goes through a stored procedure. Every null field is sent as empty
                // text, except the password.
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.user].[update]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@username", SqlDbType.NVarChar, 38).Value = entity.UserName ?? string.Empty;
                // A null or empty password is sent as DBNull.
                command.Parameters.Add("@password", SqlDbType.NVarChar, 100).Value = string.IsNullOrEmpty(entity.Password) ? (object)DBNull.Value : entity.Password;
                command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = entity.Employee ?? string.Empty;
                command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = entity.Organization ?? string.Empty;
                command.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = entity.Currency ?? string.Empty;
                command.Parameters.Add("@datascope", SqlDbType.Int).Value = (int)entity.DataScope;
                command.Parameters.Add("@language", SqlDbType.NVarChar, 10).Value = entity.Language ?? string.Empty;
                command.Parameters.Add("@startup", SqlDbType.NVarChar, 100).Value = entity.StartUp ?? string.Empty;
                command.Parameters.Add("@comment", SqlDbType.NVarChar, -1).Value = entity.Comment ?? string.Empty;
                command.ExecuteNonQuery();
                // Registry records are written in the same transaction as the user row, so all of
                // them commit or roll back together.
                this.SaveRegistry(connection, entity.ID, entity.Registry, transaction);

                if (ownsTransaction) transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On failure, a transaction that Save began is rolled back and the exception goes
                // on to the caller. The On* methods, by contrast, store it in the context.
                if (ownsTransaction) transaction.Rollback();
                throw ex;
            }
        }
        #endregion

        #region 注册表
        /// <summary>
        /// The registry records of an owner (a user id). A value comes back as the type named in
        /// the record when that is a simple .NET type, else as the stored text.
        /// </summary>
        private List<Record> LoadRegistry(SqlConnection connection, string owner)
        {
            // Records come back ordered by id.
            List<Record> recordset = new List<Record>();
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "select * from [system.registry].[record] where [owner]=@owner order by [id]";
            command.Parameters.Add("@owner", SqlDbType.NVarChar, 38).Value = owner;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Record record = new Record();
                    record.ID = (string)reader["id"];
                    record.Parent = (string)reader["parent"];
                    record.Name = (string)reader["name"];
                    record.Grouping = (bool)reader["grouping"];
                    record.Type = (string)reader["type"];
                    record.Value = reader["value"] is DBNull ? null : (string)reader["value"];
                    // GetType with false returns null instead of throwing for an unknown name, and
                    // the value then stays as text.
                    System.Type type = string.IsNullOrEmpty(record.Type) ? null : System.Type.GetType(record.Type, false);
                    // Only IConvertible types other than string are converted, using the invariant
                    // culture. For example, type "System.Int32" with text "42" gives the int 42,
                    // while an unknown type name keeps "42" as a string.
                    if (record.Value != null && type != null && type != typeof(string) && typeof(IConvertible).IsAssignableFrom(type))
                    {
                        record.Value = Convert.ChangeType(record.Value, type, CultureInfo.InvariantCulture);
                    }
                    recordset.Add(record);
                }
            }
            return recordset;
        }

        /// <summary>
        /// Each record replaces the owner's stored record of the same key; values are kept as text
        /// with their type's name.
        /// </summary>
        private void SaveRegistry(SqlConnection connection, string owner, List<Record> recordset, SqlTransaction transaction)
        {
            // One command serves every record. Its parameters are cleared at the top of each pass
            // because the insert adds five more than the delete uses.
            SqlCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            foreach (Record record in recordset)
            {
                command.Parameters.Clear();
                // Deleting then inserting replaces a record by owner and id. Stored records whose
                // ids are not in the list are left untouched.
                command.CommandText = "delete from [system.registry].[record] where [owner]=@owner and [id]=@id";
                command.Parameters.Add("@owner", SqlDbType.NVarChar, 38).Value = owner;
                command.Parameters.Add("@id", SqlDbType.NVarChar, 200).Value = record.ID;
                command.ExecuteNonQuery();
                command.CommandText = "insert into [system.registry].[record]([owner],[id],[parent],[name],[grouping],[type],[value])"
                    + " values(@owner,@id,@parent,@name,@grouping,@type,@value)";
                command.Parameters.Add("@parent", SqlDbType.NVarChar, 200).Value = record.Parent ?? string.Empty;
                command.Parameters.Add("@name", SqlDbType.NVarChar, 200).Value = record.Name ?? string.Empty;
                command.Parameters.Add("@grouping", SqlDbType.Bit).Value = record.Grouping;
                // An explicit Type wins. Otherwise the runtime type's full name is used, and a
                // null value gets empty text. For example, Value 42 with no Type is stored as
                // "System.Int32" with the text "42".
                command.Parameters.Add("@type", SqlDbType.NVarChar, 200).Value
                    = !string.IsNullOrEmpty(record.Type) ? record.Type : record.Value == null ? string.Empty : record.Value.GetType().FullName;
                command.Parameters.Add("@value", SqlDbType.NVarChar, -1).Value
                    = record.Value == null ? (object)DBNull.Value : Convert.ToString(record.Value, CultureInfo.InvariantCulture);
                command.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
