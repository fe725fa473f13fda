/*
 * Handles Create/New, Load/Refresh/Edit/View, Save/Submit, List/Move, Search and Delete commands
 * for Size entities against SQL Server, and writes each outcome back onto the shared Context.
 * Execute first lets any registered child handlers try the context and stops at the first one that
 * reports Success. Otherwise, while Result is still None, it dispatches to one of the On* methods.
 * Each On* method opens a connection through the base class, runs a data routine (Load, Save,
 * List, Search or the inherited Delete), turns any exception into Failure plus Context.Exception,
 * and closes the connection in a finally block. List and Search send one paged SQL batch whose
 * first result is the total row count and whose second is the requested page of rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using System.Data.SqlClient;
using System.Data;

namespace System.Entity.Item
{
    /// <summary>
    /// Command handler for Size entities; the inherited Handler supplies the connection helpers,
    /// Delete, LoadFields and the shared parts of Load and Save.
    /// </summary>
    public class SizeHandler : Handler, IHandler
    {
        /// <summary>
        /// Backing list for the child handlers; it stays null until the interface getter is first
        /// read.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                // The list is created lazily on first access, so callers can add children without
                // initialising it themselves.
                if (m_IHandlerCollection == null)
                {
                    m_IHandlerCollection = new List<IHandler>();
                }
                return m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Contexts whose Entity is not a Size pass through untouched, so several handlers can
        /// share one pipeline.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            if (!(context.Entity is Size))
            {
                return context;
            }

            // This reads the field, not the property, so a handler that never had children skips
            // the loop without allocating a list.
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler item in m_IHandlerCollection)
                {
                    // The first child whose returned context reports Success ends processing and
                    // the built-in handling below is skipped; children that do not succeed fall
                    // through to the next one.
                    if (item.Execute(context).Result == CommandResult.Success)
                    {
                        return context;
                    }
                }
            }

            // Dispatch happens only while Result is still None, so a child that set Failure or any
            // other value without returning Success also prevents the built-in handling.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                    case CommandType.New:
                        context = OnCreate(context);
                        break;
                    case CommandType.Load:
                    case CommandType.Refresh:
                    case CommandType.Edit:
                    case CommandType.View:
                        context = OnLoad(context);
                        break;
                    case CommandType.Save:
                    case CommandType.Submit:
                        context = OnSave(context);
                        break;
                    case CommandType.List:
                    case CommandType.Move:
                        context = OnList(context);
                        break;
                    case CommandType.Search:
                        context = OnSearch(context);
                        break;
                    case CommandType.Delete:
                        context = OnDelete(context);
                        break;
                    // Commands not listed here leave the context unchanged, Result included.
                    default:
                        break;
                }
            }
            return context;
        }
        /// <summary>
        /// Result becomes Success only when Delete returns true; a false return leaves Result as it
        /// was, usually None, with no exception recorded.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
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
                // The connection is closed on both the success and failure paths; it may still be
                // null if OpenConnection itself threw.
                base.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// A null Parameter is treated as an empty search: Result is set to Success and Data is
        /// left untouched.
        /// </summary>
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (context.Parameter != null)
                {
                    // Search either returns true or throws, so this branch turns a false return
                    // into a Failure with the given message.
                    if (!Search(connection, context))
                    {
                        throw new Exception("search data failed");
                    }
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
                base.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Mirrors OnSearch: without a Parameter list nothing is queried, yet the command still
        /// reports Success.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (context.Parameter != null)
                {
                    if (!List(connection, context))
                    {
                        throw new Exception("List data failed");
                    }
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
                base.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Builds an unsaved Size next to or under an existing one; the incoming entity's ID names
        /// the reference node, and an empty ID means the root.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                Size entity = (Size)context.Entity;
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = Size.ROOT;
                }
                connection = OpenConnection(context);
                // If the reference node cannot be loaded, Result stays None and Data is not set.
                if (Load(connection, entity))
                {
                    // Placement rule: when the loaded reference is a group the new item goes
                    // inside it, otherwise it becomes a sibling under the same parent. Example:
                    // loading group G gives Parent = G, while loading a plain item under G also
                    // gives Parent = G.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    // From here the same object is recycled as the new item, so the ID, name and
                    // audit fields loaded above are overwritten.
                    entity.ID = Utility.NewGUID();
                    entity.Name = string.Empty;
                    // Context.Parameter must hold a boolean for New/Create; it decides whether the
                    // new item is a group or a leaf.
                    entity.Grouping = (Boolean)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    // The object is only marked as new and handed back in Data; nothing is written
                    // to the database here.
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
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
                base.CloseConnection(connection);
            }
            return context;
        }
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Size entity = (Size)context.Entity;
                // IsNullOrWhiteSpace is used here, so an ID made only of spaces also falls back to
                // the root, unlike the empty-only checks elsewhere.
                if (string.IsNullOrWhiteSpace(entity.ID))
                {
                    entity.ID = Size.ROOT;
                }
                // On success the loaded entity itself becomes Data; a false Load leaves Result as
                // None.
                if (Load(connection, entity))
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
                base.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// The current user is stamped as editor before saving, whatever editor values the entity
        /// carried.
        /// </summary>
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Size entity = (Size)context.Entity;
                User.General user = context.User;
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // The list queries turn a stored ROOT parent into an empty string for display, so
                // an empty parent is mapped back to ROOT here before it is written.
                if (string.IsNullOrEmpty(entity.Parent))
                {
                    entity.Parent = Size.ROOT;
                }
                // No transaction is passed, so Save opens and commits its own.
                if (Save(connection, entity, null))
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
                base.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Returns the visible, undeleted group nodes directly under entity.ID whose namespace
        /// begins with entity.Namespace, ordered by index, for use as a directory tree.
        /// </summary>
        private List<Size> LoadDirectory(SqlConnection connection, Size entity)
        {
            try
            {
                List<Size> sizes = new List<Size>();
                //构建命令集
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.Item].[SizeView] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX(...)=1 matches only where the namespace column starts with the given
                // namespace, which makes this a prefix filter.
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                // An empty ID defaults to the root; the caller's entity is changed as a side
                // effect.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = Size.ROOT;
                }
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, 38).Value = entity.Namespace;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Only ID, Name, Namespace and Parent are read, so the other fields of these
                    // directory items keep their defaults.
                    Size item = new Size
                    {
                        ID = (String)reader["ID"],
                        Name = (String)reader["Name"],
                        Namespace = (String)reader["Namespace"],
                        Parent = (String)reader["Parent"]
                    };
                    // Items whose parent is the root get an empty Parent, so top-level entries
                    // carry no parent reference.
                    if (item.Parent == Size.ROOT)
                    {
                        item.Parent = string.Empty;
                    }
                    sizes.Add(item);
                }
                reader.Close();
                return sizes;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Context.Parameter must be a List of string/object pairs with PageIndex, PageSize and
        /// WithFields (a boolean); the result list goes to Data, the page count is appended to the
        /// parameters, and the directory tree is added when the first page is asked for.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                System.Collections.Generic.List<Size> sizes = new System.Collections.Generic.List<Size>();
                Size entity = (Size)context.Entity;
                // Load refreshes the entity from the database first so that a deleted folder is
                // refused; a failed Load is not fatal and listing continues with the values passed
                // in.
                if (Load(connection, entity))
                {
                    if (entity.Deleted)
                    {
                        throw new System.Exception("本对象已经被删除,无法浏览");
                    }
                }
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, Object>> parameters = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, Object>>)context.Parameter;
                // A missing key makes Find return a default pair whose Value is null.
                System.Collections.Generic.KeyValuePair<String, Object> PageIndex = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "PageIndex"; });
                System.Collections.Generic.KeyValuePair<String, Object> PageSize = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "PageSize"; });
                System.Collections.Generic.KeyValuePair<String, Object> WithFields = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "WithFields"; });
                // The directory tree goes into Context.Value only for page 1, so later pages do
                // not repeat that query.
                if (Microsoft.VisualBasic.Conversion.Val(PageIndex.Value) == 1)
                {
                    context.Value = LoadDirectory(connection, (Size)context.Entity);
                }
                // This inner query selects only IDs; the batch below numbers them and then fetches
                // full rows for the requested page.
                String sql = "select a.id from [system.entity.Item].[Sizeview] a ";
                //前提
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                //父节点限制
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = Size.ROOT;
                }
                // After the root fallback just above, the ID is never empty, so the parent filter
                // is always added.
                if (!string.IsNullOrEmpty(entity.ID))
                {
                    sql += " and [parent]=@id ";
                }
                //组织机构限制
                if (context.User.DataScope == User.DataScope.Company)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                SqlCommand command = connection.CreateCommand();
                //返回分页信息
                {
                    command.CommandText = " declare @PageLowerBound int,@PageUpperBound int "; 
                    // The bounds form a window on the row numbers. Example: pageindex 3 with
                    // pagesize 10 gives lower 20 and upper 30, so rows 21 to 30 are kept.
                    command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize "; 
                    // The identity column numbers the IDs in insert order, which follows the ORDER
                    // BY of the inner select.
                    command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                    command.CommandText += "insert into @indextable (id) " + sql + " order by a.[grouping] desc,a.[index],a.[id] "; 
                    // @@rowcount right after the insert gives the total number of matches before
                    // trimming; this is the first result set read below.
                    command.CommandText += " select @@rowcount ";
                    // Rows outside the window are removed, so the final select returns only the
                    // requested page as the second result set.
                    command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound "; 
                    command.CommandText += " select a.* from  [system.entity.Item].[Sizeview] a,@indextable idx ";
                    command.CommandText += " where a.id=idx.id ";
                    command.CommandText += " order by a.[grouping] desc,a.[index]";
                }
                {
                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = PageIndex.Value;
                    command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = PageSize.Value;
                    if (context.User.DataScope == User.DataScope.Company)
                    {
                        command.Parameters.Add("@organization", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Organization;
                    }
                    // @userid is always added, even when the company-scope clause that uses it is
                    // absent; an unused parameter does no harm to the batch.
                    command.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 38).Value = ((Entity.General)context.User).ID;
                }
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    Int32 count = (Int32)reader[0];
                    // The integer division has already truncated, so the ceiling changes nothing
                    // and the remainder check below rounds up. Example: count 25, size 10 gives 2,
                    // and the remainder 5 raises it to 3.
                    Int32 pagecount = (Int32)Math.Ceiling((decimal)(count / int.Parse(PageSize.Value.ToString())));
                    if ((count % int.Parse(PageSize.Value.ToString())) != 0)
                    {
                        pagecount++;
                    }
                    // With zero matches the count works out to 0, and it is clamped so there is
                    // always at least one page.
                    if (pagecount < 1)
                    {
                        pagecount = 1;
                    }
                    // PageCount is appended to the caller's own list, which is then given back
                    // through Context.Parameter.
                    parameters.Add(new System.Collections.Generic.KeyValuePair<string, object>("PageCount", pagecount));
                }
                // Moves on to the second result set, the trimmed page of full rows.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Size item = new Size
                        {
                            ID = (String)reader["ID"],
                            Name = (String)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (String)reader["Namespace"],
                            CreatorName = (String)reader["CreatorName"],
                            Parent = (String)reader["Parent"],
                            Code = (String)reader["Code"],
                        };
                        if (item.Parent == Size.ROOT)
                        {
                            item.Parent = string.Empty;
                        }
                        sizes.Add(item);
                    }
                }
                reader.Close();
                context.Data = sizes;
                context.Parameter = parameters;
                // WithFields must be present and boolean; when true, the field definitions for
                // this node and the namespace with ".size" appended are placed in Context.Tag.
                if ((Boolean)WithFields.Value)
                {
                    context.Tag = LoadFields(connection,entity.ID, entity.Namespace + ".size", string.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same paging batch and output as List, but the keyword and the IncludeAll flag decide
        /// which parent filter applies; the directory tree is never loaded and the entity is not
        /// reloaded.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                System.Collections.Generic.List<Size> sizes = new System.Collections.Generic.List<Size>();
                Size entity = (Size)context.Entity;
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, Object>> parameters = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, Object>>)context.Parameter;
                System.Collections.Generic.KeyValuePair<String, Object> PageIndex = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "PageIndex"; });
                System.Collections.Generic.KeyValuePair<String, Object> PageSize = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "PageSize"; });
                System.Collections.Generic.KeyValuePair<String, Object> WithFields = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "WithFields"; });
                System.Collections.Generic.KeyValuePair<String, Object> Keyword = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "Keyword"; });
                // Besides the List keys, Keyword and IncludeAll are optional; absent keys give
                // null values.
                System.Collections.Generic.KeyValuePair<String, Object> IncludeAll = parameters.Find(delegate(System.Collections.Generic.KeyValuePair<String, Object> i) { return i.Key == "IncludeAll"; });
                String sql = "select a.id from [system.entity.Item].[Sizeview] a ";
                //前提
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                //关键字限制
                if (Keyword.Value != null)
                {
                    sql += " and (" ;
                    sql += "    a.[name]     like '%'+@keyword+'%' " ;
                    sql += " or a.[code]     like '%'+@keyword+'%' " ;
                    sql += ")" ;
                }
                else if (IncludeAll.Value == null) // 本目录范围限制
                {
                    //父节点范围限制
                    if (string.IsNullOrEmpty(entity.ID))
                    {
                        entity.ID = Size.ROOT;
                    }
                    if (!string.IsNullOrEmpty(entity.ID))
                    {
                        sql += " and [parent]=@id ";
                    }
                }
                //组织机构限制
                if (context.User.DataScope == User.DataScope.Company)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                SqlCommand command = connection.CreateCommand();
                //返回分页信息
                {
                    command.CommandText = " declare @PageLowerBound int,@PageUpperBound int "; 
                    command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize "; 
                    command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                    command.CommandText += "insert into @indextable (id) " + sql + " order by a.[grouping] desc,a.[index],a.[id] "; 
                    command.CommandText += " select @@rowcount ";
                    command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound "; 
                    command.CommandText += " select a.* from  [system.entity.Item].[Sizeview] a,@indextable idx ";
                    command.CommandText += " where a.id=idx.id ";
                    command.CommandText += " order by a.[grouping] desc,a.[index]";
                }
                {
                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = PageIndex.Value;
                    command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = PageSize.Value;
                    if (Keyword.Value != null)
                    {
                        // Size -1 declares the parameter as NVARCHAR(MAX), so the keyword length
                        // is not capped.
                        command.Parameters.Add("@keyword", System.Data.SqlDbType.NVarChar, -1).Value = Keyword.Value;
                    }
                    if (context.User.DataScope == User.DataScope.Company)
                    {
                        command.Parameters.Add("@organization", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Organization;
                    }
                    command.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 38).Value = ((Entity.General)context.User).ID;
                }
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    Int32 count = (Int32)reader[0];
                    // Page count is worked out as in List: rounded up, with zero matches giving
                    // one page.
                    Int32 pagecount = (Int32)Math.Ceiling((decimal)(count / int.Parse(PageSize.Value.ToString())));
                    if ((count % int.Parse(PageSize.Value.ToString())) != 0)
                    {
                        pagecount++;
                    }
                    if (pagecount < 1)
                    {
                        pagecount = 1;
                    }
                    parameters.Add(new System.Collections.Generic.KeyValuePair<string, object>("PageCount", pagecount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Size item = new Size
                        {
                            ID = (String)reader["ID"],
                            Name = (String)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (String)reader["Namespace"],
                            CreatorName = (String)reader["CreatorName"],
                            Parent = (String)reader["Parent"],
                            Code = (String)reader["Code"],
                        };
                        if (item.Parent == Size.ROOT)
                        {
                            item.Parent = string.Empty;
                        }
                        sizes.Add(item);
                    }
                }
                reader.Close();
                context.Data = sizes;
                context.Parameter = parameters;
                if ((Boolean)WithFields.Value)
                {
                    context.Tag = LoadFields(connection,entity.ID, entity.Namespace + ".size", string.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the shared entity fields through the base class first, then reads the
        /// Size-specific code from the Size table.
        /// </summary>
        public bool Load(SqlConnection connection, Size entity)
        {
            try
            {
                if (!base.Load(connection, entity))
                {
                    // If the base load fails, the Size table is not queried and false is returned.
                    return false;
                }
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.item].[Size] where [id]=@id";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // A missing Size row still returns true, leaving Code as it was.
                    if (reader.Read())
                    {
                        entity.ID = (String)reader["ID"];
                        entity.Code = (String)reader["code"];
                        reader.Close();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the shared fields through the base class and then the Size-specific code through a
        /// stored procedure, both in the same transaction.
        /// </summary>
        public bool Save(SqlConnection connection, Size entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                // When the caller passes no transaction, one is started here and this method
                // commits or rolls it back; a transaction passed in is left for the caller to
                // finish.
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                if (!base.Save(connection, entity, transaction))
                {
                    // A false return from the base save ends the method before the stored
                    // procedure runs.
                    return false;
                }
                //构建命令集
                SqlCommand command = connection.CreateCommand();
                // The command joins the same transaction as the base save, so both writes commit
                // or roll back together.
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.item].[updateSize]";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@code", System.Data.SqlDbType.NVarChar, 100).Value = entity.Code;
                command.ExecuteNonQuery();
                if (transaction != null & ownsTransaction)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only a transaction started in this method is rolled back here; the exception
                // then goes to the caller, whose catch records it on the context.
                if (transaction != null & ownsTransaction)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
        }
    }

}
