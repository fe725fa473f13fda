/*
 * Handles commands for expense accounts in a chart of accounts, reading and writing them in SQL
 * Server. The explicit Execute first offers the context to any registered sub-handlers. If none of
 * them returns OK and the context result is still Invalid, it maps the command type onto one of
 * six private On methods. Each of those opens a connection through the base class, records OK or
 * Fail plus the exception on the shared Context, and closes the connection in a finally block.
 * Load and Save extend the base versions with the expense-specific No column, while List and
 * Search share one paging query that also reports a page count.
 */
namespace System.Entity.ChartOfAccount.Expense
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Entity;
    using System.Entity.ChartOfAccount;
    using System.Entity.User;
    using System.Runtime.CompilerServices;
    using Infrastructure;
    using Microsoft.VisualBasic;

    /// <summary>
    /// Adds expense-specific loading, saving, paging and searching on top of the general
    /// chart-of-account handler, and joins the handler pipeline through the explicitly implemented
    /// interface members.
    /// </summary>
    public class Handler : System.Entity.ChartOfAccount.Handler, Infrastructure.IHandler
    {
        /// <summary>
        /// Sub-handlers consulted before this handler's own dispatch; the IHandlerCollection getter
        /// creates the list lazily, so it stays null until that getter is first read.
        /// </summary>
        private List<Infrastructure.IHandler> m_IHandlerCollection;

        Context Infrastructure.IHandler.Execute(Context context)
        {
            // Contexts whose entity is not an expense General are returned untouched, with their
            // Result left as it was.
            General entity = context.Entity as General;
            if (entity == null)
            {
                return context;
            }
            List<Infrastructure.IHandler> iHandlerCollection = this.m_IHandlerCollection;
            if (iHandlerCollection != null)
            {
                // Handlers run in list order, and the first one whose returned context reports OK
                // ends processing, skipping the remaining handlers and this handler's own
                // dispatch.
                foreach (Infrastructure.IHandler handler in iHandlerCollection)
                {
                    if (handler.Execute(context).Result == CommandResult.OK)
                    {
                        return context;
                    }
                }
            }
            // Dispatch happens only while the result is still Invalid, so a sub-handler that set
            // Fail or any other result also stops the built-in command handling. Commands not
            // named in the switch fall through, and the context comes back unchanged.
            if (context.Result == CommandResult.Invalid)
            {
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Create:
                    case Infrastructure.CommandType.New:
                    case Infrastructure.CommandType.GetNew:
                        context = this.OnCreate(context);
                        break;

                    case Infrastructure.CommandType.Export:
                    case Infrastructure.CommandType.Read:
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.Reload:
                        context = this.OnLoad(context);
                        break;

                    case Infrastructure.CommandType.Commit:
                    case Infrastructure.CommandType.Write:
                    case Infrastructure.CommandType.Save:
                    case Infrastructure.CommandType.SaveAs:
                        context = this.OnSave(context);
                        break;

                    case Infrastructure.CommandType.Remove:
                    case Infrastructure.CommandType.Delete:
                        context = this.OnDelete(context);
                        break;

                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.Directory:
                        context = this.OnList(context);
                        break;

                    case Infrastructure.CommandType.Search:
                        context = this.OnSearch(context);
                        break;
                }
            }
            return context;
        }

        /// <summary>
        /// Deletes through the base class Delete with the last argument false; Result becomes OK
        /// only when that call returns true, otherwise it keeps its incoming value.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection con = null;
            try
            {
                con = this.OpenConnection(context);

                if (this.Delete(con, context, false))
                {
                    context.Result = CommandResult.OK;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// A null Parameter skips the query and still reports OK, leaving Data untouched; a Search
        /// that returns false is turned into an exception so it lands in the same Fail path as a
        /// thrown error.
        /// </summary>
        private Context OnSearch(Context context)
        {
            SqlConnection con = null;
            try
            {
                con = this.OpenConnection(context);
                if ((context.Parameter != null) && !this.Search(con, context))
                {
                    throw new Exception("search data failed");
                }
                context.Result = CommandResult.OK;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// Follows the same pattern as OnSearch: List either fills Data and Parameter or throws,
        /// and any exception, including one for a deleted account or a bad paging value, becomes
        /// Fail with the exception stored.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection con = null;
            try
            {
                con = this.OpenConnection(context);
                if ((context.Parameter != null) && !this.List(con, context))
                {
                    throw new Exception("List data failed");
                }
                context.Result = CommandResult.OK;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// Builds a blank child account from an existing one without inserting anything: the
        /// entity's ID selects the template, which is loaded and then rewritten in place as the new
        /// record returned in Data.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection con = null;
            try
            {
                General parent = context.Entity as General;
                if (string.IsNullOrEmpty(parent.ID))
                {
                    parent.ID = General.ROOT;
                }
                con = this.OpenConnection(context);
                // When Load returns false the entity is not rewritten, Data stays unset and Result
                // keeps its incoming value.
                if (this.Load(con, parent))
                {
                    // Must run before ID is replaced. If the loaded account is a group, the new
                    // one goes inside it; otherwise it becomes a sibling under the same parent.
                    // For example, loading group G gives a child of G, and loading leaf L that
                    // sits under G also gives a child of G.
                    parent.Parent = parent.Grouping ? parent.ID : parent.Parent;

                    parent.ID = Utility.NewGUID();
                    parent.Name = string.Empty;
                    // Parameter is unboxed as a bool that chooses whether the new account is a
                    // group; a null or non-bool Parameter throws, and the call ends in Fail.
                    parent.Grouping = (bool)context.Parameter;
                    parent.Visible = true;

                    parent.Creator = context.User.ID;
                    parent.CreatorName = context.User.Name;
                    parent.Editor = context.User.ID;
                    parent.EditorName = context.User.Name;
                    parent.Dirty = System.Entity.Dirty.New;
                    parent.Index = 0;

                    // The amounts loaded from the template account are cleared so the new account
                    // starts at zero.
                    parent.Initial = Decimal.Zero;
                    parent.Debit = Decimal.Zero;
                    parent.Credit = Decimal.Zero;
                    parent.Balance = Decimal.Zero;

                    context.Data = parent;
                    context.Result = CommandResult.OK;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        private Context OnLoad(Context context)
        {
            SqlConnection con = null;
            try
            {
                con = this.OpenConnection(context);
                General entity = context.Entity as General;

                // A null, blank or all-space ID loads the root.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim()))
                {
                    entity.ID = General.ROOT;
                }
                // Data is the same object as Entity, which Load fills in place.
                if (this.Load(con, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.OK;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// Stamps the current user as editor, then saves inside a transaction that Save opens and
        /// commits by itself because none is passed.
        /// </summary>
        private Context OnSave(Context context)
        {
            SqlConnection con = null;
            try
            {
                con = this.OpenConnection(context);
                General entity = context.Entity as General;
                System.Entity.User.General user = context.User;

                entity.Editor = user.ID;
                entity.EditorName = user.Name;

                // A missing parent places the account at the root, so an account saved here
                // without a parent is stored under ROOT.
                if (string.IsNullOrEmpty(entity.Parent))
                {
                    entity.Parent = General.ROOT;
                }
                if (this.Save(con, entity))
                {
                    context.Result = CommandResult.OK;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// Returns the visible, undeleted group accounts directly under entity's ID whose namespace
        /// starts with entity's namespace, sorted by index; only ID, Name, Namespace and Parent are
        /// filled.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            try
            {
                List<General> list = new List<General>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [System.Entity.ChartOfAccount.Expense].[view] a ";
                command.CommandText = command.CommandText + " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX equal to 1 means the row's namespace begins with @namespace, so longer
                // namespaces that share that prefix match too.
                command.CommandText = command.CommandText + " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText = command.CommandText + " order by a.[grouping] desc,a.[index]";
                // An empty ID is replaced with ROOT on the passed entity itself, so the caller
                // sees the change.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;

                SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    General item = new General
                    {
                        ID = (string) reader["ID"],
                        Name = (string) reader["Name"],
                        Namespace = (string) reader["Namespace"],
                        Parent = (string) reader["Parent"]
                    };
                    // Rows directly under the root report an empty Parent rather than the ROOT
                    // marker; List and Search apply the same mapping.
                    if (item.Parent == General.ROOT)
                    {
                        item.Parent = string.Empty;
                    }
                    list.Add(item);
                }
                reader.Close();
                return list;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills one page of the children of the context entity. Parameter must be a list of
        /// key/value pairs holding PageIndex, PageSize and WithFields. A PageCount entry is
        /// appended to that same list, which is handed back in Parameter. On page 1 the sub-group
        /// directory also goes into Value, and with WithFields true the LoadFields result goes into
        /// Tag.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> list = new List<General>();
                General entity = context.Entity as General;

                // Load runs first so the entity's data, including Deleted, is current; browsing a
                // deleted account throws, while a failed load just continues with the entity as
                // given.
                if (this.Load(connection, entity) && entity.Deleted)
                {
                    throw new Exception("本对象已经被删除,无法浏览");
                }

                var paras = (List<KeyValuePair<string, object>>)context.Parameter;
                // Find returns a default pair with a null Value when a key is missing, so absent
                // keys surface later as null parameter values or failing casts.
                var pageIndex = paras.Find(i => i.Key == "PageIndex");
                var pageSize = paras.Find(i => i.Key == "PageSize");
                var withFields = paras.Find(i => i.Key == "WithFields");

                // Conversion.Val reads the value as a number, so only a page index of 1 also loads
                // the directory of sub-groups into Value.
                if (Conversion.Val(pageIndex.Value) == 1)
                {
                    context.Value = LoadDirectory(connection, (General)context.Entity);
                }
                string indexSelect = "select a.id from [System.Entity.ChartOfAccount.Expense].[view] a ";
                indexSelect += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // An empty ID means the root, so the listing is always restricted to one parent's
                // direct children.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                if (!string.IsNullOrEmpty(entity.ID))
                {
                    indexSelect += " and [parent]=@id ";
                }

                SqlCommand command = connection.CreateCommand();
                // One batch returning two result sets. It numbers all matching ids in a table
                // variable in display order, selects the total through @@rowcount, deletes rows
                // outside the page and selects the rest. With pageindex 3 and pagesize 10, the
                // lower bound is 20 and the upper 30, so row numbers 21 to 30 survive.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText = command.CommandText + " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText = command.CommandText + " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // The id tiebreak gives rows with equal grouping and index a fixed order, so row
                // numbers repeat from call to call.
                command.CommandText = command.CommandText + "insert into @indextable (id) select v.id from [System.Entity.ChartOfAccount.Expense].[view] v where v.id in (" + indexSelect + ") order by v.[grouping] desc,v.[index],v.[id] ";
                command.CommandText = command.CommandText + " select @@rowcount ";
                command.CommandText = command.CommandText + " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText = command.CommandText + " select a.* from  [System.Entity.ChartOfAccount.Expense].[view] a,@indextable idx ";
                command.CommandText = command.CommandText + " where a.id=idx.id ";
                command.CommandText = command.CommandText + " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;

                //receive data
                SqlDataReader reader = command.ExecuteReader();
                // The first result set is the total match count. PageCount is integer division
                // plus one for any remainder, with a minimum of one. For example, 25 rows at size
                // 10 give 2, then 3; 0 rows give 0, raised to 1. A page size of 0 throws a
                // division error.
                if (reader.Read())
                {
                    int m = (int)reader[0];
                    int c = (int)Math.Ceiling((decimal)(m / int.Parse(pageSize.Value.ToString())));
                    if ((m % int.Parse(pageSize.Value.ToString())) != 0) { c++; }
                    if (c < 1) { c = 1; }
                    // PageCount is appended, not replaced, in the caller's list.
                    paras.Add(new KeyValuePair<string, object>("PageCount", c));
                }

                // The second result set holds the page's rows, already ordered groups first and
                // then by index.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General item = new General
                        {
                            ID = (string) reader["ID"],
                            Name = (string) reader["Name"],
                            Grouping = (bool) reader["Grouping"],
                            Namespace = (string) reader["Namespace"],
                            CreatorName = (string) reader["CreatorName"],
                            Parent=(string)reader["Parent"],
                            Debit = (decimal) reader["Debit"],
                            Credit = (decimal) reader["Credit"],
                            Balance = (decimal) reader["Balance"],
                            No = (string) reader["No"]
                        };

                        if (item.Parent == General.ROOT)
                        {
                            item.Parent = string.Empty;
                        }
                        list.Add(item);
                    }
                }
                reader.Close();
                context.Data = list;
                context.Parameter = paras;
                // WithFields is unboxed as a bool, so it must be present with a bool value, or the
                // call throws after the rows have been read.
                if ((bool)withFields.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pages through accounts like List but without the deleted check or directory load. A
        /// non-null Keyword searches every parent for a name or No containing it, or an id equal to
        /// it. Without a keyword, a missing IncludeAll limits results to the entity's direct
        /// children, and any non-null IncludeAll lifts that limit.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<General> list = new List<General>();

                General entity = context.Entity as General;
                var paras = (List<KeyValuePair<string, object>>)context.Parameter;
                var pageIndex = paras.Find(i => i.Key == "PageIndex");
                var pageSize = paras.Find(i => i.Key == "PageSize");
                var withFields = paras.Find(i => i.Key == "WithFields");
                var key = paras.Find(i => i.Key == "Keyword");
                var includeAll = paras.Find(i => i.Key == "IncludeAll");

                string indexSelect = "select a.id from [System.Entity.ChartOfAccount.Expense].[view] a ";
                indexSelect += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                if (key.Value != null)
                {
                    indexSelect += " and (";
                    // The wildcards are joined to the parameter inside SQL, so the keyword stays a
                    // parameter value, though any % or _ in it still act as LIKE wildcards.
                    indexSelect += "     a.[name]  like '%'+@keyword+'%' ";
                    indexSelect += "  or a.[No]    like '%'+@keyword+'%' ";
                    indexSelect += "  or a.[id] = @keyword ";
                    indexSelect += ")";
                }
                else if (includeAll.Value == null)
                {
                    if (string.IsNullOrEmpty(entity.ID))
                    {
                        entity.ID = General.ROOT;
                    }
                    if (!string.IsNullOrEmpty(entity.ID))
                    {
                        indexSelect += " and [parent]=@id ";
                    }
                }

                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText = command.CommandText + " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText = command.CommandText + " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText = command.CommandText + "insert into @indextable (id) select v.id from [System.Entity.ChartOfAccount.Expense].[view] v where v.id in (" + indexSelect + ") order by v.[grouping] desc,v.[index],v.[id] ";
                command.CommandText = command.CommandText + " select @@rowcount ";
                command.CommandText = command.CommandText + " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText = command.CommandText + " select a.* from  [System.Entity.ChartOfAccount.Expense].[view] a,@indextable idx ";
                command.CommandText = command.CommandText + " where a.id=idx.id ";
                command.CommandText = command.CommandText + " order by a.[grouping] desc,a.[index]";

                // @id is always supplied, even when the keyword or IncludeAll branch leaves it
                // unused in the query.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                if (key.Value != null)
                {
                    // Size -1 maps to nvarchar(max), so the keyword is passed at full length.
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = key.Value;
                }

                //receive data
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int m = (int)reader[0];
                    int c = (int)Math.Ceiling((decimal)(m / int.Parse(pageSize.Value.ToString())));
                    if ((m % int.Parse(pageSize.Value.ToString())) != 0) { c++; }
                    if (c < 1) { c = 1; }
                    paras.Add(new KeyValuePair<string, object>("PageCount", c));
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Unlike List, search rows leave Debit, Credit and Balance at their
                        // defaults.
                        General item = new General
                        {
                            ID = (string) reader["ID"],
                            Name = (string) reader["Name"],
                            Grouping = (bool) reader["Grouping"],
                            Namespace = (string) reader["Namespace"],
                            CreatorName = (string) reader["CreatorName"],
                            Parent=(string)reader["Parent"],
                            No = (string) reader["No"]
                        };
                        if (item.Parent == General.ROOT)
                        {
                            item.Parent = string.Empty;
                        }

                        list.Add(item);
                    }
                }
                reader.Close();

                context.Data = list;
                context.Parameter = paras;
                if ((bool)withFields.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gives the pipeline the sub-handler list, creating it on first access so callers can add
        /// handlers directly; Execute reads the field itself and skips the loop while it is still
        /// null.
        /// </summary>
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                if (this.m_IHandlerCollection == null)
                {
                    this.m_IHandlerCollection = new List<Infrastructure.IHandler>();
                }
                return this.m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Loads the shared account data through the base class, then overlays ID and No from the
        /// expense table. Returns false only when the base load does; if the expense table has no
        /// row, it returns true with No left as it was.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                if (!base.Load(connection, entity))
                {
                    return false;
                }

                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [System.Entity.ChartOfAccount.Expense].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity.ID = (string) reader["ID"];
                        entity.No = (string) reader["No"];
                    }
                    reader.Close();
                }
                return true;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Saves the base record and then the expense-specific No through the update procedure in
        /// one transaction. When the caller passes a transaction, this method only enlists in it
        /// and leaves commit or rollback to the caller; otherwise it begins, commits and, on an
        /// exception, rolls back its own.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }

                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }
                SqlCommand command = connection.CreateCommand();
                // The command must join the transaction explicitly, since SqlClient rejects
                // commands on a connection with a pending local transaction unless they are
                // assigned to it.
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[System.Entity.ChartOfAccount.Expense].[update]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@no", SqlDbType.NVarChar, 100).Value = entity.No;

                command.ExecuteNonQuery();

                if ((transaction != null) && ownsTransaction)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception exception)
            {
                if ((transaction != null) && ownsTransaction)
                {
                    transaction.Rollback();
                }
                throw exception;
            }
        }
    }
}
