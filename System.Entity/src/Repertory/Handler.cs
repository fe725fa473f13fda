/*
 * Serves repertory records to the command pipeline. Execute receives a Context, lets any
 * registered child handlers try it first, and otherwise maps the command type to one of the On*
 * methods. Each On* method opens a SqlConnection through the base class and calls a worker (Load,
 * Save, List, Search or the base Delete). It turns any exception into CommandResult.Fail with
 * context.Exception set, and closes the connection in finally. Load and Save add the repertory
 * table on top of the base entity load and save, and the base call runs first and decides whether
 * the extra step happens. List and Search share one paged SQL batch, and their paging options go
 * in and come back through context.Parameter as a list of key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System;
using System.Entity;
using System.Entity.Repertory;
using Infrastructure;

namespace System.Entity.Repertory
{
    public class Handler : Entity.Handler, IHandler
    {

        /// <summary>
        /// Created lazily by the IHandlerCollection getter; Execute checks it for null so an unused
        /// handler never allocates the list.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null) m_IHandlerCollection = new List<IHandler>();
                return m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Returns the same context it was given, updated in place by whichever branch handles it.
        /// </summary>
        Infrastructure.Context IHandler.Execute(Infrastructure.Context context)
        {
            // Contexts whose entity is not a repertory General pass through untouched, so other
            // handlers in a chain can own them.
            if (!(context.Entity is General)) return context;
            // Child handlers get the first chance, in list order; the first one whose returned
            // context reports Successful ends processing and the built-in handling below is
            // skipped.
            if (m_IHandlerCollection != null)
                foreach (IHandler i in m_IHandlerCollection)
                    if (i.Execute(context).Result == CommandResult.Successful) return context;

            // Built-in handling runs only while the result is still Unknow, so a child that set
            // Fail (or any other result) also suppresses it. Commands not listed in the switch
            // leave the context unchanged.
            if (context.Result == CommandResult.Unknow)
                switch (context.Command)
                {
                    case CommandType.New:
                    case CommandType.Init:
                    case CommandType.Create:
                    case CommandType.Add:
                        context = OnCreate(context);
                        break;
                    case CommandType.Reload:
                    case CommandType.LoadChild:
                    case CommandType.Load:
                        context = OnLoad(context);
                        break;
                    case CommandType.Insert:
                    case CommandType.Save:
                    case CommandType.Update:
                        context = OnSave(context);
                        break;
                    case CommandType.Browse:
                    case CommandType.List:
                        context = OnList(context);
                        break;
                    case  CommandType.Search:
                        context = OnSearch(context);
                        break;
                    case CommandType.Delete:
                    case CommandType.Remove:
                        context = OnDelete(context);
                        break;
                }
            return context;
        }

        private Context OnDelete(Context context)
        {
            SqlConnection connection=null;
            try
            {
                General entity = (General)context.Entity;
                connection = OpenConnection(context);
                // Delete comes from the base handler and receives the whole context; when it
                // returns false the result stays Unknow rather than Fail.
                if (Delete(connection, context, false)) context.Result = CommandResult.Successful;
            }
            catch (System.Exception oe)
            {
                context.Result = CommandResult.Fail;
                context.Exception = oe;
            }
            finally { CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// 处理SEARCH命令
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnSearch(Context context) {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // A null Parameter skips the query entirely yet still reports Successful with no
                // Data set; a false return from Search is turned into an exception so it lands in
                // the Fail branch below.
                if (context.Parameter != null && !Search(connection, context))
                    throw new System.Exception("search data failed");
                context.Result = CommandResult.Successful;
            }
            catch (System.Exception oe)
            {
                context.Result = CommandResult.Fail;
                context.Exception = oe;
            }
            finally { CloseConnection(connection); }
            return context;
        }

        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Same rule as OnSearch: no Parameter means an empty but successful listing, and a
                // false List result becomes a Fail via the thrown exception.
                if (context.Parameter != null && !List(connection, context))
                    throw new System.Exception("List data failed");
                context.Result = CommandResult.Successful;
            }
            catch (System.Exception oe)
            {
                context.Result = CommandResult.Fail;
                context.Exception = oe;
            }
            finally { CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// Builds a blank template for a new record from the record named by the context's entity,
        /// and returns it in context.Data without writing anything to the database.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;

                // An empty ID means "create under the root", so the root record is loaded as the
                // starting point.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                connection = OpenConnection(context);
                // If the starting record cannot be loaded, no template is built and the result
                // stays Unknow.
                if (Load(connection, entity))
                {
                    // When the loaded record is a group, the new record becomes its child;
                    // otherwise it becomes a sibling sharing the loaded record's parent. Example:
                    // loading group G gives Parent = G, while loading leaf L under G also gives
                    // Parent = G.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    // The same entity object is reused, so every loaded field not reset below
                    // (such as the limits and prices) carries over from the starting record into
                    // the template.
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = string.Empty;
                    // Parameter must be a boxed bool saying whether the new record is a group;
                    // anything else throws InvalidCastException and the command fails.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    entity.AR = decimal.Zero;
                    entity.AP = decimal.Zero;
                    entity.Afloat = decimal.Zero;
                    entity.Reserve = decimal.Zero;
                    entity.Inventory = decimal.Zero;
                    context.Data = entity;
                    context.Result = CommandResult.Successful;
                }
            }
            catch (System.Exception oe)
            {
                context.Result = CommandResult.Fail;
                context.Exception = oe;
            }
            finally { CloseConnection(connection); }
            return context;
        }

        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                // A null, empty or blank ID loads the root.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = General.ROOT;
                // A false Load leaves Data unset and the result Unknow, not Fail.
                if (Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Successful;
                }
            }
            catch (System.Exception oe)
            {
                context.Result = CommandResult.Fail;
                context.Exception = oe;
            }
            finally { CloseConnection(connection); }
            return context;
        }

        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                User.General user = context.User;

                // Editor is always stamped from the current user before saving; Creator is not
                // touched here.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // Records without a parent are stored under the root, matching how List and Search
                // translate a root parent back to empty.
                if (string.IsNullOrEmpty(entity.Parent)) entity.Parent = General.ROOT;
                if (Save(connection, entity)) context.Result = CommandResult.Successful;
            }
            catch (System.Exception oe)
            {
                context.Result = CommandResult.Fail;
                context.Exception = oe;
            }
            finally { CloseConnection(connection); }
            return context;
        }


        /// <summary>
        /// Returns the visible, non-deleted group records directly under the entity, limited to
        /// those whose namespace starts with the entity's namespace, for use as a directory beside
        /// a listing.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            try
            {
                List<General> result = new List<General>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.Repertory].[view] a ";

                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX(...)=1 makes this a prefix match: a namespace of "a.b" matches rows in
                // "a.b" and "a.b.c" but not "x.a.b".
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                // This writes ROOT into the caller's entity, so the defaulted ID stays visible to
                // the caller after the call.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, 38).Value = entity.Namespace;
                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    General item = new General()
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"]
                    };
                    // ROOT is reported to callers as an empty parent, so a top-level item looks
                    // parentless.
                    if (item.Parent == General.ROOT) item.Parent = string.Empty;
                    result.Add(item);
                }
                reader.Close();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills context.Data with one page of the entity's direct children and adds a PageCount
        /// entry to the paging list. Callers must pass context.Parameter as a
        /// List&lt;KeyValuePair&lt;string, object&gt;&gt; holding PageIndex, PageSize and
        /// WithFields; otherwise a null list or a null cast throws and the command fails.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> data = new List<General>();
                General entity = (General)context.Entity;
                // Loading here also refreshes the entity's fields; browsing a deleted record is
                // refused, while a record that fails to load is still listed by its ID.
                if (Load(connection, entity) && entity.Deleted)
                    throw new System.Exception("本对象已经被删除,无法浏览");


                List<KeyValuePair<string, object>> pagefilter = (context.Parameter as List<KeyValuePair<string, object>>);
                // Find returns a default pair with a null Value when a key is missing, which only
                // fails later where that value is used.
                KeyValuePair<string, object> pageindex = pagefilter.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pagesize = pagefilter.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> withfields = pagefilter.Find(i => i.Key == "WithFields");

                // Only the first page also carries the group directory, in context.Value; Val
                // treats a missing index as 0, so no directory is loaded then.
                if (Microsoft.VisualBasic.Conversion.Val(pageindex.Value) == 1) context.Value = this.LoadDirectory(connection, (General)context.Entity);

                string listsql = "select a.id,a.[grouping],a.[index] from [system.entity.Repertory].[view] a ";
                listsql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                // The ID was defaulted to ROOT just above, so the parent filter is always applied.
                if (!string.IsNullOrEmpty(entity.ID)) listsql += " and [parent]=@id ";

                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Bounds for page 3 with size 20: lower = 40, upper = 60, and after the delete
                // below rows 41 to 60 remain.
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                // The identity column numbers rows in the insert's ORDER BY order, which gives
                // each row its page position; ordering by id as well keeps positions stable when
                // grouping and index tie.
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) select id  from (" + listsql + ") a order by a.[grouping] desc,a.[index],a.id ";
                // The insert's row count becomes the first result set, read below as the total
                // before paging.
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.Repertory].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = pagesize.Value;
                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int total = (int)reader[0];
                    // Integer division already truncates, so the next line adds one for any
                    // remainder. Example: total 45, size 20 gives 2, remainder 5 makes 3; total 0
                    // gives 0, then the lower bound makes 1. A page size of 0 throws
                    // DivideByZeroException here.
                    int pagecount = (int)Math.Ceiling((decimal)(total / int.Parse(pagesize.Value.ToString())));
                    if (total % int.Parse(pagesize.Value.ToString()) != 0) pagecount++;
                    if (pagecount < 1) pagecount = 1;
                    // Added rather than replaced, so a list that already holds PageCount ends up
                    // with two entries.
                    pagefilter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                // The second result set is the page itself.
                if (reader.NextResult())
                    while (reader.Read())
                    {
                        General item = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Afloat = (decimal)reader["Afloat"],
                            Inventory = (decimal)reader["Inventory"],
                            Reserve = (decimal)reader["Reserve"]
                        };
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        data.Add(item);
                    }

                reader.Close();
                context.Data = data;
                context.Parameter = pagefilter;
                // WithFields must be present as a boxed bool; a missing entry unboxes null and
                // throws, failing the command after the page was already read.
                if ((bool)withfields.Value) context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查询当前条件下的库存对象
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<General> data = new List<General>();
                General entity = (General)context.Entity;
                List<KeyValuePair<string, object>> pagefilter = (context.Parameter as List<KeyValuePair<string, object>>);
                KeyValuePair<string, object> pageindex = pagefilter.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pagesize = pagefilter.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> withfields = pagefilter.Find(i => i.Key == "WithFields");
                KeyValuePair<string, object> keyword = pagefilter.Find(i => i.Key == "Keyword");
                KeyValuePair<string, object> includeall = pagefilter.Find(i => i.Key == "IncludeAll");

                string listsql = "select a.id,a.[grouping],a.[index] from [system.entity.repertory].[view] a ";
                listsql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";

                // A keyword search ignores the parent, so matches come from every level.
                if (keyword.Value != null)
                {
                    listsql += " and (";
                    listsql += "     a.[name]    like '%'+@keyword+'%' ";
                    listsql += "  or a.[id] = @keyword ";
                    listsql += ")";
                }
                else if (includeall.Value == null)
                {
                    if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;

                    if (!string.IsNullOrEmpty(entity.ID)) listsql += " and [parent]=@id ";
                }

                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) select id  from (" + listsql + ") a order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.repertory].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = pagesize.Value;
                // Size -1 maps to nvarchar(max), so the keyword length is not capped; the LIKE
                // pattern is built in SQL around the parameter.
                if (keyword.Value != null) command.Parameters.Add("@keyword", System.Data.SqlDbType.NVarChar, -1).Value = keyword.Value;
                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int total = (int)reader[0];
                    int pagecount = (int)Math.Ceiling((decimal)(total / int.Parse(pagesize.Value.ToString())));
                    if (total % int.Parse(pagesize.Value.ToString()) != 0) pagecount++;
                    if (pagecount < 1) pagecount = 1;
                    // Same page-count rule as List: total 45 with size 20 gives 3, and 0 records
                    // still report one page.
                    pagefilter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                if (reader.NextResult())
                    while (reader.Read())
                    {
                        General item = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Afloat = (decimal)reader["Afloat"],
                            Inventory = (decimal)reader["Inventory"],
                            Reserve = (decimal)reader["Reserve"]
                        };
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        data.Add(item);
                    }

                reader.Close();
                context.Data = data;
                context.Parameter = pagefilter;
                // Fields are loaded for the entity's own ID and namespace, not for the search
                // matches.
                if ((bool)withfields.Value) context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The base load decides the outcome: if it fails, nothing more is read and false is
        /// returned. A missing repertory row still returns true, with the entity's repertory fields
        /// left as they were.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                if (base.Load(connection, (Entity.General)entity))
                {
                    System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "select * from [system.entity.repertory].[general] where [id]=@id";
                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                    using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Each column is cast directly, so a NULL in any of them throws
                            // InvalidCastException.
                            entity.ID = (string)reader["ID"];
                            entity.Inventory = (decimal)reader["Inventory"];
                            entity.Inventory_MAX = (decimal)reader["inventory_max"];
                            entity.Inventory_MIN = (decimal)reader["inventory_min"];
                            entity.Reserve = (decimal)reader["reserve"];
                            entity.Afloat = (decimal)reader["afloat"];
                            entity.AR = (decimal)reader["ar"];
                            entity.AP = (decimal)reader["ap"];
                            entity.AR_MAX = (decimal)reader["ar_max"];
                            entity.AP_MAX = (decimal)reader["ap_max"];
                            entity.IRP_MAX = (decimal)reader["irp_max"];
                            entity.RP_MAX = (decimal)reader["rp_max"];
                            entity.Purchase = (decimal)reader["purchase"];
                            entity.Sale = (decimal)reader["sale"];
                            entity.Cost = (decimal)reader["cost"];
                            entity._Cost = (decimal)reader["_cost"];
                            entity.Cost_ = (decimal)reader["cost_"];
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (System.Exception oe)
            {
                throw oe;
            }
        }



        /// <summary>
        /// Runs the base save and the repertory update in one transaction. When no transaction is
        /// passed in, this method owns one and commits or rolls it back itself; a caller-supplied
        /// transaction is left for the caller to finish.
        /// </summary>
        public bool Save(SqlConnection connection, General entity,SqlTransaction transaction=null)
        {
            bool ownsTransaction=false;
            try
            {
                if (transaction == null) { transaction = connection.BeginTransaction(); ownsTransaction = true; }
                // The base save runs first inside the transaction; its false result skips the
                // repertory update.
                if (base.Save(connection, entity, transaction))
                {
                    SqlCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only the limit columns are sent; balances such as Inventory, AR, AP and the
                    // prices are not written by this call.
                    command.CommandText = "[system.entity.repertory].[update]";
                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@inventory_max", System.Data.SqlDbType.Decimal).Value = entity.Inventory_MAX;
                    command.Parameters.Add("@inventory_min", System.Data.SqlDbType.Decimal).Value = entity.Inventory_MIN;
                    command.Parameters.Add("@ar_max", System.Data.SqlDbType.Decimal).Value = entity.AR_MAX;
                    command.Parameters.Add("@ap_max", System.Data.SqlDbType.Decimal).Value = entity.AP_MAX;
                    command.Parameters.Add("@irp_max", System.Data.SqlDbType.Decimal).Value = entity.IRP_MAX;
                    command.Parameters.Add("@rp_max", System.Data.SqlDbType.Decimal).Value = entity.RP_MAX;
                    command.ExecuteNonQuery();
                    // Commit happens only after both statements succeed, so a failing update
                    // leaves neither change in place for an owned transaction.
                    if (transaction != null && ownsTransaction) transaction.Commit();
                    return true;
                }
                return false;
            }
            catch (System.Exception oe)
            {
                // A caller-supplied transaction is not rolled back here; the exception is rethrown
                // so the caller can decide.
                if (transaction != null && ownsTransaction) transaction.Rollback();
                throw oe;
            }
        }
    }
}
