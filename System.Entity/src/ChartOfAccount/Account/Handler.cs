/*
 * Handles chart-of-account account entities. A command on a Context first goes through any chained
 * handlers, and only if none of them settles it does it reach a create, load, save, delete, list
 * or search routine. Each routine opens a connection from the context and closes it in a finally
 * block; any exception becomes a Failed result with the exception attached. Listing and searching
 * run a paged SQL batch that returns the total row count and then the page rows. Load and Save add
 * the account columns (bank, number, overdraft, currency) on top of the base handler's work.
 */
namespace System.Entity.ChartOfAccount.Account
{
    using Infrastructure;
    using CommandType = Infrastructure.CommandType;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Entity;
    using System.Entity.ChartOfAccount;
    using System.Entity.Currency;
    using System.Entity.User;

    /// <summary>
    /// Account handler that extends the base chart-of-account handler. Its Load and Save call the
    /// base versions first and then handle the account columns. It is reached through the IHandler
    /// Execute entry point.
    /// </summary>
    public class Handler : System.Entity.ChartOfAccount.Handler, IHandler
    {
        /// <summary>
        /// Optional chain of handlers consulted before the built-in dispatch. It stays null until
        /// the IHandlerCollection getter is first read.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        Context IHandler.Execute(Context context)
        {
            // A context whose entity is not an account General is handed back untouched, so this
            // handler can sit in a shared chain without acting on other entity types.
            if (!(context.Entity is General))
            {
                return context;
            }
            //使用IHandlerCollection中的处理程序处理context
            if (m_IHandlerCollection != null)
            {
                // Every chained handler receives the same context, and the first one that reports
                // Success ends processing. A handler that sets Failed does not stop the loop, but
                // it leaves Result non-None, so the built-in dispatch below is skipped.
                foreach (IHandler handler in m_IHandlerCollection)
                    if (handler.Execute(context).Result == CommandResult.Success)
                        return context;
            }
            //如果IHandlerCollection中的处理程序未处理context，则继续处理
            if (context.Result == CommandResult.None)
            {
                // Commands are grouped by effect. Create and New build a blank account, while
                // Refresh, Load and Browse read one. Submit, Save and Append persist, and List and
                // ListUnpagedData both go to the paged listing. Any other command leaves the
                // context as it is.
                switch (context.Command)
                {
                    case CommandType.Create:
                    case CommandType.New:
                        context = this.OnCreate(context);
                        break;
                    case CommandType.Refresh:
                    case CommandType.Load:
                    case CommandType.Browse:
                        context = this.OnLoad(context);
                        break;
                    case CommandType.Submit:
                    case CommandType.Save:
                    case CommandType.Append:
                        context = this.OnSave(context);
                        break;
                    case CommandType.Delete:
                        context = this.OnDelete(context);
                        break;
                    case CommandType.List:
                    case CommandType.ListUnpagedData:
                        context = this.OnList(context);
                        break;
                    case CommandType.Search:
                        context = this.OnSearch(context);
                        break;
                }
            }
            return context;
        }
        #region IHandler处理方法
        /// <summary>
        /// Success is set only when Delete returns true. A false return leaves Result at its value
        /// on entry, normally None, with no exception recorded.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                connection = this.OpenConnection(context);
                if (Delete(connection, context, false))
                    context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                // This also runs with a null connection when OpenConnection itself threw.
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// With no Parameter the search is skipped but the result is still Success, and Data keeps
        /// its previous value.
        /// </summary>
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null)
                {
                    // A false return from Search is turned into an exception so it lands in the
                    // same Failed path as database errors.
                    if (!Search(connection, context))
                        throw new Exception("search data failed");
                }
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Same pattern as OnSearch, but for listing one folder. A null Parameter skips the query
        /// and still reports Success.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null)
                {
                    if (!List(connection, context))
                        throw new Exception("List data failed");
                }
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Builds a new, unsaved account by loading an existing one as a template and then
        /// resetting it.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                // An empty ID means the template is the root account.
                if (string.IsNullOrEmpty(entity.ID))
                    entity.ID = General.ROOT;
                connection = OpenConnection(context);
                // If the template cannot be loaded, Result stays None and Data is not set.
                if (Load(connection, entity))
                {
                    // If the template is a group, the new account becomes its child; if it is a
                    // leaf, the new account becomes its sibling. For example, loading group G
                    // gives Parent = G, and loading leaf L under G also gives Parent = G.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    // Fields not reset here, such as Bank, No, Overdraft and Currency, keep the
                    // template's values.
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = string.Empty;
                    // Parameter must hold a boxed bool saying whether the new account is a group.
                    // Any other value throws InvalidCastException, and the create is reported as
                    // Failed.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    entity.Initial = 0;
                    entity.Debit = 0;
                    entity.Credit = 0;
                    entity.Balance = 0;

                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General)context.Entity;
                // A whitespace-only ID is treated like an empty one and loads the root.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim()))
                    entity.ID = General.ROOT;
                if (Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General)context.Entity;
                System.Entity.User.General user = context.User;
                // The editor is stamped from the current user on every save, overwriting whatever
                // the client sent.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // An account without a parent is saved directly under the root.
                if (string.IsNullOrEmpty(entity.Parent))
                    entity.Parent = General.ROOT;
                // No transaction is passed, so Save starts, commits or rolls back its own.
                if (Save(connection, entity))
                    context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        #endregion

        /// <summary>
        /// Created lazily so callers can register handlers through the interface. Until then
        /// Execute sees null and skips the chain entirely.
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                    m_IHandlerCollection = new List<IHandler>();
                return m_IHandlerCollection;
            }
        }
        #region Load
        /// <summary>
        /// Returns the visible, non-deleted group accounts directly under entity.ID whose namespace
        /// starts with entity.Namespace. CHARINDEX equal to 1 means the match begins at the first
        /// character. Each row carries only ID, Name, Namespace and Parent.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            try
            {
                List<General> list = new List<General>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText += "select a.* from [System.Entity.ChartOfAccount.Account].[view] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                // This writes the root ID back into the caller's entity, not just into the query
                // parameter.
                if (string.IsNullOrEmpty(entity.ID))
                    entity.ID = General.ROOT;
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    General general = new General() { ID = (string)reader["ID"], Name = (string)reader["Name"], Namespace = (string)reader["Namespace"], Parent = (string)reader["Parent"] };
                    // A root parent is exposed as an empty string, so top-level rows show no
                    // parent.
                    if (general.Parent == General.ROOT) general.Parent = string.Empty;
                    list.Add(general);
                }
                reader.Close();
                return list;
            }
            catch
            {
                throw;
            }
        }
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> list = new List<General>();
                General entity = (General)context.Entity;
                // The folder being listed is loaded first, and listing a deleted folder is refused
                // with an exception. If Load returns false, the listing still proceeds.
                if (Load(connection, entity))
                {
                    if (entity.Deleted)
                        throw new Exception("本对象已经被删除,无法浏览");
                }
                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;
                // List.Find returns a default pair with a null Value when a key is missing, so
                // PageIndex and PageSize must be supplied for the SQL. WithFields must be a boxed
                // bool, or the cast near the end throws.
                KeyValuePair<string, object> pageIndex = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> pageSize = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageSize"; });
                KeyValuePair<string, object> withfields = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "WithFields"; });
                // Only the first page also loads the subfolders into context.Value. Val converts
                // the value to a number, so both "1" and 1 match.
                if (Microsoft.VisualBasic.Conversion.Val(pageIndex.Value) == 1)
                {
                    context.Value = this.LoadDirectory(connection, (General)context.Entity);
                }


                string sql = "select a.id from [System.Entity.ChartOfAccount.Account].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // After this default the ID is never empty, so the parent filter below is always
                // appended.
                if (string.IsNullOrEmpty(entity.ID))
                    entity.ID = General.ROOT;
                if (!string.IsNullOrEmpty(entity.ID))
                {
                    sql += " and [parent]=@id ";
                }
                SqlCommand command = connection.CreateCommand();
                // The batch numbers every matching id in display order in a table variable and
                // returns @@rowcount (the total) as the first result set. It then drops the rows
                // outside the page and returns the full rows of the page. With PageIndex 3 and
                // PageSize 10 the bounds are 20 and 30, so row numbers 21 to 30 are kept.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // a.id in the ORDER BY breaks ties, so row numbers, and therefore page boundaries,
                // stay stable between calls.
                command.CommandText += "insert into @indextable (id) " + sql + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [System.Entity.ChartOfAccount.Account].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // The division is an integer division, so Ceiling changes nothing and the
                    // remainder check does the rounding up. For 25 rows and size 10: 25/10 = 2,
                    // remainder 5 adds one, giving 3. For 30 rows the result is exactly 3. For 0
                    // rows the result is 0, which is raised to 1. A PageSize of zero throws
                    // DivideByZeroException here.
                    int recordCount = (int)reader[0];
                    int pagecount = (int)Math.Ceiling((decimal)(recordCount / int.Parse(pageSize.Value.ToString())));
                    if (recordCount % int.Parse(pageSize.Value.ToString()) != 0)
                        pagecount++;
                    if (pagecount < 1)
                        pagecount = 1;
                    // PageCount is added to the caller's list rather than replaced, so a reused
                    // list gains another PageCount entry on each call.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                // The second result set is the page itself, since the DELETE in the batch produces
                // no rows to read.
                if (reader.NextResult() == true)
                {
                    while (reader.Read())
                    {
                        General general = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Debit = (decimal)reader["Debit"],
                            Credit = (decimal)reader["Credit"],
                            Balance = (decimal)reader["Balance"],
                            Bank = (string)reader["Bank"],
                            No = (string)reader["No"],
                            Currency = new System.Entity.Currency.General((string)reader["Currency"]),
                        };
                        if (general.Parent == General.ROOT) general.Parent = string.Empty;
                        list.Add(general);
                    }
                }
                reader.Close();

                // Currencies are filled only after the reader is closed, because these lookups
                // reuse the same connection.
                System.Entity.Currency.Handler currencyHandler = new System.Entity.Currency.Handler();
                foreach (General constituent in list)
                {
                    currencyHandler.Load(connection, constituent.Currency);
                }
                context.Data = list;
                context.Parameter = parameters;
                // Field metadata is attached to Tag only when the caller asked for it. It is
                // loaded for the listed folder's ID and namespace.
                if ((bool)withfields.Value)
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<General> list = new List<General>();
                General entity = (General)context.Entity;
                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> pageIndex = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> pageSize = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageSize"; });
                KeyValuePair<string, object> withfields = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "WithFields"; });
                // Keyword and IncludeAll are optional, and a missing key shows up as a null Value.
                KeyValuePair<string, object> keyword = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "Keyword"; });
                KeyValuePair<string, object> includeAll = parameters.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "IncludeAll"; });
                string sql = "select a.id from [System.Entity.ChartOfAccount.Account].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // A keyword searches the whole chart by name or number substring, or by exact id,
                // and takes precedence over the folder filter. LIKE wildcards typed in the keyword
                // still act as wildcards.
                if (keyword.Value != null)
                {
                    sql += " and (";
                    sql += "     a.[name]  like '%'+@keyword+'%' ";
                    sql += "  or a.[No]    like '%'+@keyword+'%' ";
                    sql += "  or a.[id] = @keyword ";
                    sql += ")";
                }
                else if (includeAll.Value == null)
                {
                    if (string.IsNullOrEmpty(entity.ID))
                        entity.ID = General.ROOT;
                    if (!string.IsNullOrEmpty(entity.ID))
                    {
                        sql += " and [parent]=@id ";
                    }
                }
                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // This is the same paging batch as in List, so the page count and page rows are
                // read the same way below.
                command.CommandText += "insert into @indextable (id) " + sql + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [System.Entity.ChartOfAccount.Account].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                // @id is bound even when the query text does not reference it, which SQL Server
                // accepts.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                if (keyword.Value != null)
                {
                    // A length of -1 maps to nvarchar(max), so long keywords are not truncated.
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                }

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int recordCount = (int)reader[0];
                    int pagecount = (int)Math.Ceiling((decimal)(recordCount / int.Parse(pageSize.Value.ToString())));
                    if (recordCount % int.Parse(pageSize.Value.ToString()) != 0)
                        pagecount++;
                    if (pagecount < 1)
                        pagecount = 1;
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                if (reader.NextResult() == true)
                {
                    while (reader.Read())
                    {
                        // Unlike List, search rows do not read Debit, Credit or Balance, so those
                        // stay at their defaults.
                        General general = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Bank = (string)reader["Bank"],
                            No = (string)reader["No"],
                            Currency = new System.Entity.Currency.General((string)reader["Currency"]),
                        };
                        if (general.Parent == General.ROOT) general.Parent = string.Empty;
                        list.Add(general);
                    }
                }
                reader.Close();

                System.Entity.Currency.Handler currencyHandler = new System.Entity.Currency.Handler();
                foreach (General constituent in list)
                {
                    currencyHandler.Load(connection, constituent.Currency);
                }
                context.Data = list;
                context.Parameter = parameters;
                if ((bool)withfields.Value)
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Save

        /// <summary>
        /// Fills an account in place. The shared chart-of-account columns come from the base
        /// handler, then the account row, then the currency details.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                // If the base load reports failure, the account columns are not read and false is
                // returned.
                if (!base.Load(connection, entity))
                    return false;
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [System.Entity.ChartOfAccount.Account].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // If no account row exists, the account fields keep their prior values. The
                    // currency lookup below still runs with whatever Currency.ID the entity
                    // already had, and entity.Currency must be non-null.
                    if (reader.Read())
                    {
                        //id, bank, no, overdraft, currency
                        entity.ID = (string)reader["ID"];
                        entity.Bank = (string)reader["bank"];
                        entity.No = (string)reader["No"];
                        entity.Overdraft = (decimal)reader["overdraft"];
                        entity.Currency.ID = (string)reader["Currency"];
                    }
                    reader.Close();
                    // Currency details are loaded after the reader is closed, because the lookup
                    // reuses the connection.
                    new System.Entity.Currency.Handler().Load(connection, entity.Currency);
                }
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // Tracks whether this call started the transaction, because only then may it commit or
            // roll back. A caller-supplied transaction is left for the caller to finish, so the
            // base and account rows can join a larger unit of work.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = (SqlTransaction)connection.BeginTransaction();
                    ownsTransaction = true;
                }

                // The base row is written in the same transaction as the account row, so both
                // parts commit together.
                if (!base.Save(connection, entity, transaction))
                    return false;

                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // The stored procedure writes the account columns keyed by id, and every parameter
                // is bound from the entity, including an empty currency ID.
                command.CommandText ="[System.Entity.ChartOfAccount.Account].[update]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@bank", SqlDbType.NVarChar, 100).Value = entity.Bank;
                command.Parameters.Add("@no", SqlDbType.NVarChar, 100).Value = entity.No;
                command.Parameters.Add("@overdraft", SqlDbType.Decimal).Value = entity.Overdraft;
                command.Parameters.Add("@Currency", SqlDbType.NVarChar, 38).Value = entity.Currency.ID;
                command.ExecuteNonQuery();

                if (transaction != null && ownsTransaction == true)
                    transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On any error an owned transaction is rolled back before rethrowing, so neither
                // the base row nor the account row stays half-written. OnSave then records the
                // failure.
                if (transaction != null && ownsTransaction == true)
                    transaction.Rollback();
                throw ex;
            }
        }
        #endregion
    }
}
