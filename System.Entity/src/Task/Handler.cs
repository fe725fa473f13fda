/*
 * Handles task records of type General against SQL Server. Execute first offers the context to
 * chained child handlers; if none succeeds and the result is still undefined, it maps the command
 * to one private operation. Each operation opens a connection, does its work, records Succeed or
 * Failed with the exception on the context, and closes the connection in a finally block. Load and
 * Save add task-specific columns on top of the base class's own Load and Save, and Save can either
 * join a caller's transaction or run its own. List and Search share one paged batch query that
 * returns a total count and then the rows of the requested page.
 */
using Infrastructure;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Entity.User;
using Microsoft.VisualBasic;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Task
{
    /// <summary>
    /// Derives from System.Entity.Handler, whose Load and Save run before the task-specific steps
    /// of this class's Load and Save.
    /// </summary>
    public class Handler : System.Entity.Handler, IHandler
    {
        /// <summary>
        /// Child handlers tried before this handler's own dispatch; it stays null until the
        /// interface property is read.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        #region IHandler Members
        /// <summary>
        /// Creates the list on first access, so callers can add child handlers without a null
        /// check. Execute reads the field directly, so if this property was never touched the child
        /// chain is skipped.
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection { get { if (m_IHandlerCollection == null) { m_IHandlerCollection = new List<IHandler>(); } return m_IHandlerCollection; } }

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // Contexts whose entity is not a task General are returned untouched, with no result
            // set, so another handler can take them.
            if (!(context.Entity is General)) return context;

            // The null check matches the lazy property: no list means no child handlers to try.
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler item in m_IHandlerCollection)
                {
                    // The first child whose returned context reports Succeed ends processing, and
                    // the original context object is returned. A child that sets Failed instead
                    // also stops the dispatch below, because only an Undefined result reaches the
                    // switch.
                    if (item.Execute(context).Result == CommandResult.Succeed) return context;
                }
            }

            // Dispatch runs only when nothing earlier has decided the outcome.
            if (context.Result == CommandResult.Undefined)
            {
                switch (context.Command)
                {
                    // Several commands share one operation: Read, Load and Reload all load;
                    // Update, Save and Refresh all save; List and AdvanceSearch both list.
                    case CommandType.Create:
                        context = OnCreate(context); break;
                    // load data from database to entity
                    case CommandType.Read:
                    case CommandType.Load:
                        context = OnLoad(context); break;
                    // save data from entity to database
                    case CommandType.Update:
                    case CommandType.Save:
                        context = OnSave(context); break;
                    // delete data from database
                    case CommandType.Delete:
                        context = OnDelete(context); break;
                    // list data from database to entity
                    case CommandType.List:
                        context = OnList(context); break;
                    case CommandType.Search: context = OnSearch(context); break;
                    case CommandType.Move: context = OnMove(context); break;
                    case CommandType.Reload: context = OnLoad(context); break;
                    case CommandType.Refresh: context = OnSave(context); break;
                    case CommandType.AdvanceSearch: context = OnList(context); break;
                    // Unknown commands leave the context with its Undefined result.
                    default: break;
                }
            }
            // Every branch returns the context it was given or the one the operation returned.
            return context;
        }
        /// <summary>
        /// Succeed is set only when Delete returns true; a false return leaves the result as it was
        /// (Undefined on the normal path), while an exception sets Failed.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = context.Entity as General;
                connection = OpenConnection(context);
                // The third argument is passed as false.
                if (Delete(connection, context, false))
                {
                    context.Result = CommandResult.Succeed;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally { CloseConnection(connection); }
            return context;
        }

        private Infrastructure.Context OnMove(Infrastructure.Context context)
        {
            // Null, empty and ROOT parameters are rejected with Failed before onMove runs. No
            // exception is stored and no connection is opened.
            if (context.Parameter == null || context.Parameter.ToString() == General.ROOT || context.Parameter.ToString() == string.Empty)
            {
                context.Result = CommandResult.Failed;
                return context;
            }
            else
            {
                // Validation is the only step done here; the move itself is left to onMove.
                return onMove(context);
            }
        }
        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // With a null parameter no query runs, yet the result is still Succeed and
                // context.Data is left unchanged.
                if (context.Parameter != null)
                    if (!Search(connection, context)) throw new Exception("search data failed");
                context.Result = CommandResult.Succeed;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally { CloseConnection(connection); }
            return context;
        }
        /// <summary>
        /// Same flow as OnSearch, but over the unfiltered listing. The parameter must be the
        /// key/value list that List expects, or the cast inside List throws and the result is
        /// Failed.
        /// </summary>
        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if ((context.Parameter) != null)
                    if (!List(connection, context)) throw new Exception("List data failed");
                context.Result = CommandResult.Succeed;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally { CloseConnection(connection); }
            return context;
        }
        /// <summary>
        /// Builds a new, unsaved task in memory only; the database is not touched, and the
        /// connection variable is never opened. The entity gets a fresh GUID id, no parent, empty
        /// name, index 0, and the current user as both creator and editor.
        /// </summary>
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                entity.Parent = string.Empty;
                entity.ID = Utility.NewGUID();
                entity.Name = string.Empty;
                // The parameter must be a boxed bool. A null or non-bool parameter throws while
                // unboxing, so the catch records Failed.
                entity.Grouping = (bool)(context.Parameter);
                entity.Visible = true;
                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.Name;
                entity.Editor = context.User.ID;
                entity.EditorName = context.User.Name;
                // Marks the entity as New, so later saving code can tell it apart from a loaded
                // record.
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;

                // The same entity object goes into Data as the created result.
                context.Data = entity;
                context.Result = CommandResult.Succeed;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally { CloseConnection(connection); }
            return context;
        }
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                // The connection is opened before the id is checked, so even a root load needs a
                // working connection.
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                // A null, blank or whitespace id loads the root record.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = General.ROOT;
                // Data and Succeed are set only when Load returns true. A false return from the
                // base load leaves the result Undefined and Data untouched.
                if (Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Succeed;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally { CloseConnection(connection); }
            return context;
        }
        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                // The editor fields are overwritten with the current user before saving, so the
                // stored editor is always whoever ran this save, whatever the entity held.
                User.General user = context.User;
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // Save is called without a transaction, so it opens and commits its own.
                if (Save(connection, entity))
                {
                    context.Result = CommandResult.Succeed;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        #endregion

        /// <summary>
        /// Returns only the direct child groups (folders) of the entity. A row qualifies when it is
        /// not deleted, is visible, has grouping set, has the entity id as parent, and has a
        /// namespace that starts with the entity's namespace (CHARINDEX returning 1 means a prefix
        /// match). Results are ordered by index.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            try
            {
                List<General> entities = new List<General>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.task].[view] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                // A blank id is replaced with ROOT on the caller's entity itself, so the change is
                // visible after the call.
                if (string.IsNullOrEmpty(entity.ID)) { entity.ID = General.ROOT; }
                // Both values go in as typed parameters, so the query text itself never changes.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;
                SqlDataReader dr = command.ExecuteReader();
                while (dr.Read())
                {
                    General item = new General()
                    {
                        ID = (string)dr["ID"]
                        , Name = (string)dr["Name"]
                        , Namespace = (string)dr["Namespace"]
                        , Parent = (string)dr["Parent"]
                    };
                    // A parent of ROOT becomes empty, so top-level folders appear with no parent
                    // to callers.
                    if (item.Parent == General.ROOT) { item.Parent = string.Empty; }
                    entities.Add(item);
                }
                // The reader must be closed before this connection can run another command.
                dr.Close();
                return entities;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Expects context.Parameter to be a list of key/value pairs with PageIndex, PageSize and
        /// WithFields. Find returns a default pair whose Value is null when a key is missing. A
        /// missing WithFields therefore throws at the unboxing below, and a missing or zero
        /// PageSize throws in the page count.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> entities = new List<General>();
                General entity = (General)context.Entity;
                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> pageIndex = parameters.Find((i) => i.Key == "PageIndex");
                KeyValuePair<string, object> pageSize = parameters.Find((i) => i.Key == "PageSize");
                KeyValuePair<string, object> withfield = parameters.Find(i => i.Key == "WithFields");

                // Only the first page also carries the folder list, in context.Value;
                // Conversion.Val accepts the value as a number or a numeric string.
                if (Conversion.Val(pageIndex.Value) == 1)
                    context.Value = LoadDirectory(connection, (General)context.Entity);

                // The page spans every non-deleted, visible row of the view, not only children of
                // the entity, because the condition filters nothing else.
                string condition = "select a.id from [system.entity.task].[view] a ";
                condition += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                string order = " order by a.[grouping] desc,a.[index]";

                SqlCommand countCommand = connection.CreateCommand();
                // One batch yields two result sets. The first is the total match count from
                // @@rowcount after filling the numbered table. The second holds the rows of the
                // requested page, after the table is trimmed to that page's row numbers. With
                // pageindex 3 and pagesize 10, the bounds are 20 and 30, so rows numbered 21 to 30
                // remain.
                countCommand.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                countCommand.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                countCommand.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Ordering by grouping, index and then id gives each row a stable row number, so
                // pages neither overlap nor skip rows.
                countCommand.CommandText += "insert into @indextable (id) select b.id from [system.entity.task].[view] b where b.id in (" + condition + ") order by b.[grouping] desc,b.[index],b.id ";
                countCommand.CommandText += " select @@rowcount ";
                countCommand.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                countCommand.CommandText += " select a.* from  [system.entity.task].[view] a,@indextable idx ";
                countCommand.CommandText += " where a.id=idx.id ";
                countCommand.CommandText += order;

                countCommand.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                countCommand.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                SqlDataReader dr = countCommand.ExecuteReader();

                if (dr.Read())
                {
                    int resultCount = (int)(dr[0]);

                    // The division is integer division, so Ceiling changes nothing, and the
                    // remainder check adds the partial page. For 25 rows at size 10: 25/10 is 2,
                    // the remainder 5 makes it 3. For 0 rows the count is 0 and is then raised to
                    // 1.
                    int pageCount = (int)Math.Ceiling((decimal)(resultCount / int.Parse(pageSize.Value.ToString())));

                    if (resultCount % int.Parse(pageSize.Value.ToString()) != 0)
                    { pageCount++; }
                    if (pageCount < 1) { pageCount = 1; }

                    // PageCount is appended rather than replaced, so a parameter list reused
                    // across calls gains another PageCount entry each time.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }
                // NextResult moves to the page rows. The direct casts require every listed column
                // to be non-null, or the cast throws and the whole call fails.
                if (dr.NextResult())
                {
                    while (dr.Read())
                    {
                        General item = new General()
                        {
                            ID = (string)dr["ID"]
                            , Name = (string)dr["Name"]
                            , Grouping = (bool)dr["Grouping"]
                            , Namespace = (string)dr["Namespace"]
                            , CreatorName = (string)dr["CreatorName"]
                            , Parent = (string)dr["Parent"]

                            , BeginDate = (DateTime)dr["BeginDate"]
                            , EndDate = (DateTime)dr["EndDate"]
                            , Status = (string)dr["Status"]
                            , Prior = (string)dr["Prior"]
                            , Progress = (string)dr["Progress"]
                            , Content = (string)dr["Content"]
                            , Private = (bool)dr["Private"]
                            , Checked = (bool)dr["Checked"]
                        };
                        // Same ROOT-to-empty parent mapping as LoadDirectory, so folders and page
                        // rows agree.
                        if (item.Parent == General.ROOT) { item.Parent = string.Empty; }
                        entities.Add(item);
                    }
                }
                dr.Close();

                // The page rows go into Data, and the updated parameter list, now holding
                // PageCount, goes back into Parameter.
                context.Data = entities;
                context.Parameter = parameters;
                if ((bool)withfield.Value)
                {
                    // With WithFields true, the result of LoadFields for the entity's id and
                    // namespace is stored in context.Tag.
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
        /// Same paged batch and result handling as List, with an optional keyword filter.
        /// PageIndex, PageSize and WithFields follow List's rules, and Keyword may be absent.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<General> entities = new List<General>();
                General entity = (General)context.Entity;
                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> pageIndex = parameters.Find((i) => i.Key == "PageIndex");
                KeyValuePair<string, object> pageSize = parameters.Find((i) => i.Key == "PageSize");
                KeyValuePair<string, object> withfield = parameters.Find(i => i.Key == "WithFields");
                KeyValuePair<string, object> keyword = parameters.Find(i => i.Key == "Keyword");
                KeyValuePair<string, object> includeAll = parameters.Find(i => i.Key == "IncludeAll");

                string condition = "select a.id from [system.entity.task].[view] a ";
                condition += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";

                // A keyword matches when the name or content contains it, or the id equals it
                // exactly. Without a keyword the search returns the same rows as List.
                if (keyword.Value != null)
                {
                    condition += " and (";
                    condition += "     a.[name]    like '%'+@keyword+'%' ";
                    condition += "  or a.[content] like '%'+@keyword+'%' ";
                    // Only fixed text is added to the condition; the keyword itself travels as the
                    // @keyword parameter added below.
                    condition += "  or a.[id] = @keyword ";
                    condition += ")";
                }
                string order = " order by a.[grouping] desc,a.[index]";
                SqlCommand countCommand = connection.CreateCommand();
                countCommand.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                countCommand.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                countCommand.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                countCommand.CommandText += "insert into @indextable (id) select b.id from [system.entity.task].[view] b where b.id in (" + condition + ") order by b.[grouping] desc,b.[index],b.id ";
                countCommand.CommandText += " select @@rowcount ";
                countCommand.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                countCommand.CommandText += " select a.* from  [system.entity.task].[view] a,@indextable idx ";
                countCommand.CommandText += " where a.id=idx.id ";
                countCommand.CommandText += order;

                countCommand.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                countCommand.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                if (keyword.Value != null)
                {
                    // Size -1 makes the parameter nvarchar(max), so long keywords are not cut
                    // short.
                    countCommand.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                }
                SqlDataReader dr = countCommand.ExecuteReader();

                // Page count arithmetic as in List: 7 matches at page size 5 give 7/5 = 1, plus 1
                // for the remainder, so 2 pages.
                if (dr.Read())
                {
                    int resultCount = (int)(dr[0]);

                    int pageCount = (int)Math.Ceiling((decimal)(resultCount / int.Parse(pageSize.Value.ToString())));

                    if (resultCount % int.Parse(pageSize.Value.ToString()) != 0)
                    { pageCount++; }
                    if (pageCount < 1) { pageCount = 1; }

                    parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }
                if (dr.NextResult())
                {
                    while (dr.Read())
                    {
                        General item = new General()
                        {
                            ID = (string)dr["ID"]
                            , Name = (string)dr["Name"]
                            , Grouping = (bool)dr["Grouping"]
                            , Namespace = (string)dr["Namespace"]
                            , CreatorName = (string)dr["CreatorName"]
                            , Parent = (string)dr["Parent"]

                            , BeginDate = (DateTime)dr["BeginDate"]
                            , EndDate = (DateTime)dr["EndDate"]
                            , Status = (string)dr["Status"]
                            , Prior = (string)dr["Prior"]
                            , Progress = (string)dr["Progress"]
                            , Content = (string)dr["Content"]
                            , Private = (bool)dr["Private"]
                            , Checked = (bool)dr["Checked"]
                        };
                        if (item.Parent == General.ROOT) { item.Parent = string.Empty; }
                        entities.Add(item);
                    }
                }
                dr.Close();

                context.Data = entities;
                context.Parameter = parameters;
                if ((bool)withfield.Value)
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
        /// Runs the base load first and stops with false if it fails. It then fills the task-only
        /// columns from the general table. When no task row exists, the entity keeps its base
        /// values and the method still returns true.
        /// </summary>
        public bool Load(SqlConnection connection, Task.General entity)
        {
            try
            {
                if (!(base.Load(connection, entity))) { return false; }
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.task].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                // The using block closes the reader even when a cast throws, so the connection
                // stays usable for the caller.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        entity.ID = (string)dr["ID"];
                        entity.BeginDate = (DateTime)dr["BeginDate"];
                        entity.EndDate = (DateTime)dr["EndDate"];
                        entity.Status = (string)dr["Status"];
                        entity.Prior = (string)dr["Prior"];
                        entity.Progress = (string)dr["Progress"];
                        entity.Content = (string)dr["Content"];
                        entity.Private = (bool)dr["Private"];
                        entity.Checked = (bool)dr["Checked"];

                    }
                }
                return true;
            }
            catch(Exception ex) { throw ex; }
        }
        /// <summary>
        /// Writes the base record and then the task columns through the update procedure. When the
        /// caller passes a transaction, both writes join it, and committing or rolling back is left
        /// to the caller. Otherwise this method begins, commits and rolls back its own.
        /// </summary>
        public bool Save(SqlConnection connection, Task.General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    // The flag makes commit and rollback happen only here, and only for a
                    // transaction this method began.
                    ownsTransaction = true;
                }

                // A failed base save returns false before the task procedure runs.
                if (!base.Save(connection, entity, transaction)) { return false; }

                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.task].[update]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@Begindate", SqlDbType.DateTime).Value = entity.BeginDate;
                command.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = entity.EndDate;
                command.Parameters.Add("@Status", SqlDbType.NVarChar, 100).Value = entity.Status;
                command.Parameters.Add("@Prior", SqlDbType.NVarChar, 100).Value = entity.Prior;
                command.Parameters.Add("@Progress", SqlDbType.NVarChar, 100).Value = entity.Progress;
                // Content uses size -1, the nvarchar(max) form, so long task text fits, while
                // status, priority and progress are limited to 100 characters.
                command.Parameters.Add("@Content", SqlDbType.NVarChar, -1).Value = entity.Content;
                command.Parameters.Add("@Private", SqlDbType.Bit).Value = entity.Private;
                command.Parameters.Add("@Checked", SqlDbType.Bit).Value = entity.Checked;
                command.ExecuteNonQuery();

                // Commits only a transaction this method began, leaving a caller's transaction
                // open for its further work.
                if (transaction != null & ownsTransaction) { transaction.Commit(); }
                return true;
            }
            catch (Exception ex)
            {
                // On error, a transaction this method began is rolled back so that neither the
                // base nor the task write persists; the exception is then thrown on.
                if (transaction != null & ownsTransaction) { transaction.Rollback(); }
                throw ex;
            }
        }
    }
}
