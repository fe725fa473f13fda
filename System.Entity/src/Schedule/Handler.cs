/*
 * Handles commands for schedule entries stored in SQL Server, working on a shared context object
 * that carries the entity, the command, its parameters and the outcome. Execute first offers the
 * context to any registered child handlers, then sends the command to one of the private On*
 * methods. Each of those opens a connection, calls the data methods (Load, Save, List, Search or
 * the base Delete and move logic), and records Success or Failure plus any exception on the
 * context. List and Search fill one page of rows, add the page count to the caller's parameter
 * list and may attach field data in Tag. Save opens and finishes its own transaction unless the
 * caller passes one in.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Entity;
using System.Data;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Schedule
{
    /// <summary>
    /// Schedule handler that adds schedule-specific columns and paged queries on top of the general
    /// entity handler, and takes part in the handler chain through IHandler.
    /// </summary>
    public class Handler : Entity.Handler,IHandler
    {
        #region Implements
        //Infrastructure.IHandler
        List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// The child handler list is created on first access, so a handler whose list was never
        /// read or filled has a null field and skips the child loop in Execute.
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection
        {
            get 
            {
                if (m_IHandlerCollection == null)
                {
                    m_IHandlerCollection = new List<IHandler>();
                }
                return m_IHandlerCollection;
            }
        }
        /// <summary>
        /// Returns the same context it was given, with Result, Data, Parameter, Value, Tag or
        /// Exception changed by whichever step handled the command.
        /// </summary>
        Infrastructure.Context IHandler.Execute(Infrastructure.Context context)
        {
            // Any entity that is not a schedule entry is passed back untouched, leaving it for
            // other handlers.
            if (!(context.Entity is Entity.Schedule.General)) return context;

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler handler in this.m_IHandlerCollection)
                {
                    // Children run in list order, and the first one that reports Success ends the
                    // call. A child that reports Failure without success does not stop the loop,
                    // but its result still blocks the built-in dispatch below.
                    if (handler.Execute(context).Result == CommandResult.Success) return context;
                }
            }
            
            // The built-in handling runs only while no child has set a result, so a child can
            // claim a command by setting Failure as well.
            if (context.Result == CommandResult.None)
            {
                // Several commands share one path: Create, Construct and Add build a new entry;
                // Load, Read and Refresh load one; Save and Update persist; List and BatchList
                // page by date. A command not listed here leaves the context unchanged.
                switch (context.Command)
                {
                    case CommandType.Create:
                    case CommandType.Construct:
                    case CommandType.Add : context = OnCreate(context);break;
                    case CommandType.Load:
                    case CommandType.Read: context = OnLoad(context); break;
                    case CommandType.Refresh: context = OnLoad(context); break;
                    case CommandType.Save: context = OnSave(context); break;
                    case CommandType.Update: context = OnSave(context); break;
                    case CommandType.Delete: context = OnDelete(context); break;
                    case CommandType.List: context = OnList(context); break;
                    case CommandType.BatchList: context = OnList(context); break;
                    case CommandType.Search: context = OnSearch(context); break;
                    case CommandType.Move: context = OnMove(context); break;
                }
            }
            

            return context;
        }
        //-----------------------------------------------
        //ORM
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                Entity.Schedule.General entity = (Entity.Schedule.General)context.Entity;
                connection = OpenConnection(context);
                // Delete comes from the base handler. When it returns false no exception is raised
                // and Result is left as it was, normally None.
                if (this.Delete(connection, context, false))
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
        private Context OnMove(Context context)
        {
            // Moving requires a target. An empty target or the root marker fails without touching
            // the database, and so does a null Parameter.
            if (context.Parameter == null || context.Parameter.ToString() == General.ROOT || context.Parameter.ToString() == string.Empty)
            {
                context.Result = CommandResult.Failure;
                return context;
            }

            // Only reached with a non-empty target that is not the root marker; the move itself is
            // done by the base handler's onMove.
            return onMove(context);
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // With a null Parameter no query runs and the result is still Success with Data
                // unchanged. Search only returns true or throws, so the false branch turns any
                // false into the same Failure path as an exception.
                if (context.Parameter != null && !this.Search(connection, context))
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
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// 列出指定节点下的列表
        /// 指定 PageIndex/PageSize 则进行分页
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Same rule as search: a null Parameter skips the query yet reports Success, and a
                // false return is turned into an exception so it is recorded as Failure.
                if (context.Parameter != null && !this.List(connection, context))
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
                this.CloseConnection(connection);
            }
            return context;
        }
        //CRUD
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                // Builds a new, unsaved entry in memory only; no connection is opened here, and
                // the entry must be saved later to reach the database.
                Entity.Schedule.General entity = (Entity.Schedule.General)context.Entity;
                entity.Parent = string.Empty;
                // A fresh identifier is assigned here, so each Create call yields a different ID
                // even for identical input.
                entity.ID = Infrastructure.Utility.NewGUID();
                entity.Name = string.Empty;
                // Parameter must hold a boxed bool telling whether the new entry is a group;
                // anything else makes the cast throw and the command ends as Failure.
                entity.Grouping = (bool)context.Parameter;
                entity.Visible = true;
                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.Name;
                entity.Editor = context.User.ID;
                entity.EditorName = context.User.Name;
                // Marked New so a later save can tell this entry was never stored.
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
                context.Data = entity;
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                // The connection is still null here because create never opens one.
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// 指定ID加载记录
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Entity.Schedule.General entity = (Entity.Schedule.General)context.Entity;
                // A null or blank ID loads the root entry.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = General.ROOT;
                // The base load runs first and this handler's Load adds the schedule columns. A
                // false return leaves Result untouched, so a missing record is not reported as
                // Failure.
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
        /// <summary>
        /// Stamps the current user as editor and persists the entry in a transaction that Save
        /// opens and finishes itself, since none is passed in.
        /// </summary>
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Entity.Schedule.General entity = (Entity.Schedule.General)context.Entity;
                Entity.User.General user = context.User;
                // The editor fields are set before saving, so they are written even though the
                // caller did not change them; creator fields are left as they are.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // A false return from Save leaves Result as it was rather than setting Failure.
                if (this.Save(connection, entity))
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
        //-----------------------------------------------
        #endregion
        //私有方法列表
        private List<Entity.Schedule.General> LoadDirectory(SqlConnection connection, Entity.Schedule.General entity)
        {
            try
            {
                List<Entity.Schedule.General> list = new List<General>();

                SqlCommand command = connection.CreateCommand();
                //load child as directory
                
                command.CommandType = System.Data.CommandType.Text;
                // Loads the visible, non-deleted group entries directly under the given entry,
                // used as folders on the first page of a list.
                command.CommandText = "select a.* from [system.entity.schedule].[view] a ";
                
                command.CommandText +=" where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX(...)=1 keeps rows whose namespace starts with the entity's namespace,
                // so a namespace of A.B also matches A.B.C.
                command.CommandText +=" and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";

                command.CommandText +=" order by a.[grouping] desc,a.[index]";

                // An empty ID means the root, and the change is made on the passed entity itself,
                // so the caller's entity keeps the root ID afterwards.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;

                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Entity.Schedule.General node = new Entity.Schedule.General();
                    node.ID = (string)reader["ID"];
                    node.Name = (string)reader["Name"];
                    node.Namespace = (string)reader["Namespace"];
                    node.Parent = (string)reader["Parent"];
                    // The root marker is turned into an empty Parent, so callers see top-level
                    // entries as having no parent.
                    if (node.Parent == General.ROOT) node.Parent = string.Empty;
                    list.Add(node);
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
        /// Pages through schedule entries for one date. Parameters are read from a key-value list
        /// that needs PageIndex, PageSize, Date and WithFields; results go to Data, the page count
        /// is appended to the list, folders go to Value on page 1 and field data to Tag when asked.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<Entity.Schedule.General> list = new List<General>();
                Entity.Schedule.General entity = (Entity.Schedule.General)context.Entity;
                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;

                // List.Find returns a default pair, with null Key and Value, when a key is absent,
                // so a missing parameter surfaces later as a null value rather than here.
                KeyValuePair<string, object> pageindex = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "PageIndex"; }
                    );
                KeyValuePair<string, object> pagesize = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "PageSize"; }
                    );
                KeyValuePair<string, object> date = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "Date"; }
                    );
                KeyValuePair<string, object> withfields = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "WithFields"; }
                    );

                // Folders are loaded only for the first page, so later pages leave context.Value
                // as it was.
                if (Microsoft.VisualBasic.Conversion.Val(pageindex.Value) == 1)
                {
                    //Load Directory
                    context.Value = this.LoadDirectory(connection, (Entity.Schedule.General)context.Entity);
                }

                // Inner query that picks the ids to page over; it is spliced into the batch below
                // and filters on the single date.
                string from = "select a.id from [system.entity.schedule].[view] a ";
                from += " where a.[deleted]=0 and a.[visible]=1 and a.[date]=@date  /*and a.[grouping]=0*/ ";

                SqlCommand command = connection.CreateCommand();

                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Converts the 1-based page number into a row range: page 3 with size 10 gives
                // lower bound 20 and upper bound 30, keeping row numbers 21 to 30.
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                // The identity column numbers the inserted ids from 1 upward in insert order,
                // which is what the page bounds are measured against.
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // The rows are numbered in the same order the final order by shows them in.
                command.CommandText += "insert into @indextable (id) " + from + " order by a.[grouping] desc,a.[index],a.id ";
                // Returns the number of matched rows before trimming as the first result set; the
                // reader depends on it coming before the page rows.
                command.CommandText += " select @@rowcount ";
                // Drops every numbered row outside the current page, so only the page's ids remain
                // to join against the view.
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.schedule].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                
                command.Parameters.Add("@Date", SqlDbType.DateTime).Value = date.Value;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;

                // The batch yields two result sets, read in order: first the total row count, then
                // the page rows.
                SqlDataReader reader = command.ExecuteReader();

                //get recordCount
                if (reader.Read())
                {
                    int RecordCount = (int)reader[0];
                    // Integer division truncates before Math.Ceiling sees the value, so the
                    // increment below does the rounding up: 25 rows with size 10 gives 2, then 3.
                    // A PageSize of 0 throws a divide-by-zero, which ends the command as Failure.
                    int PageCount = int.Parse(Math.Ceiling((decimal)(RecordCount / int.Parse(pagesize.Value.ToString()))).ToString());
                    if (RecordCount % int.Parse(pagesize.Value.ToString()) != 0) PageCount++;
                    // No matches still reports one page, so 0 rows gives PageCount 1.
                    if (PageCount < 1) PageCount = 1;
                    // PageCount is appended to the same list the caller passed in, so the caller
                    // sees it through that list as well as through Parameter.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", PageCount));
                }

                // Moves past the count result to the page rows; if the batch produced no second
                // set, Data becomes an empty list.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Entity.Schedule.General node = new Entity.Schedule.General();

                        // Each column is cast directly, so a NULL in any of these columns makes
                        // the cast throw and the whole command ends as Failure.
                        node.ID = (string)reader["ID"];
                        node.Name = (string)reader["Name"];
                        node.Grouping = (bool)reader["Grouping"];
                        node.Namespace = (string)reader["Namespace"];
                        node.CreatorName = (string)reader["CreatorName"];
                        node.Parent = (string)reader["Parent"];
                        node.Date = (DateTime)reader["Date"];
                        node.BeginTime = (int)reader["BeginTime"];
                        node.EndTime = (int)reader["EndTime"];
                        node.Content = (string)reader["Content"];
                        node.Private = (bool)reader["Private"];
                        if (node.Parent == General.ROOT) node.Parent = string.Empty;
 
                        list.Add(node);
                    }
                }
                reader.Close();

                // Data receives the page in the order the final query returned it.
                context.Data = list;
                context.Parameter = parameters;
                // WithFields must be present as a bool; a missing key leaves a null value and
                // unboxing it throws. When true, field data for the listed entry is stored in Tag.
                if ((bool)withfields.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID,entity.Namespace,string.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same paging and output as List, but filtered by an optional keyword instead of a date
        /// and without loading folders for the first page.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<Entity.Schedule.General> list = new List<General>();
                Entity.Schedule.General entity = (Entity.Schedule.General)context.Entity;
                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;

                KeyValuePair<string, object> pageindex = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "PageIndex"; }
                    );
                KeyValuePair<string, object> pagesize = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "PageSize"; }
                    );
                KeyValuePair<string, object> withfields = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "WithFields"; }
                    );
                
                KeyValuePair<string, object> keyword = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "Keyword"; }
                    );

                KeyValuePair<string, object> includeall = parameters.Find(
                        delegate(KeyValuePair<string, object> i) { return i.Key == "IncludeAll"; }
                    );

                string from = "select a.id from [system.entity.schedule].[view] a ";
                from += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                
                    // With no Keyword value every visible, non-deleted entry matches. Otherwise an
                    // entry matches when its name or content contains the keyword, or its id
                    // equals it exactly.
                    if (keyword.Value != null)
                    {
                        from += " and (";
                        from += "     a.[name]    like '%'+@keyword+'%' ";
                        from += "  or a.[content] like '%'+@keyword+'%' ";
                        from += "  or a.[id] = @keyword ";
                        from += ")";
                    }

                SqlCommand command = connection.CreateCommand();

                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) " + from + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.schedule].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;

                if (keyword.Value != null)
                {
                    // The keyword is bound as a parameter of unlimited length, so it is never
                    // spliced into the SQL; inside LIKE, any % or _ it contains still works as a
                    // wildcard.
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                }

                SqlDataReader reader = command.ExecuteReader();
                
                //PageCount
                if (reader.Read())
                {
                    // Page count works as in List: 7 rows with size 5 gives 1 from the division,
                    // then 2 after the remainder check.
                    int RecordCount = (int)reader[0];
                    int PageCount = int.Parse(Math.Ceiling((decimal)(RecordCount / int.Parse(pagesize.Value.ToString()))).ToString());
                    if (RecordCount % int.Parse(pagesize.Value.ToString()) != 0) PageCount++;
                    if (PageCount < 1) PageCount = 1;
                    parameters.Add(new KeyValuePair<string, object>("PageCount", PageCount));
                }
                
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Entity.Schedule.General node = new Entity.Schedule.General();

                        node.ID = (string)reader["ID"];
                        node.Name = (string)reader["Name"];
                        node.Grouping = (bool)reader["Grouping"];
                        node.Namespace = (string)reader["Namespace"];
                        node.CreatorName = (string)reader["CreatorName"];
                        node.Parent = (string)reader["Parent"];
                        node.Date = (DateTime)reader["Date"];
                        node.BeginTime = (int)reader["BeginTime"];
                        node.EndTime = (int)reader["EndTime"];
                        node.Content = (string)reader["Content"];
                        node.Private = (bool)reader["Private"];
                        if (node.Parent == General.ROOT) node.Parent = string.Empty;

                        list.Add(node);
                    }
                }
                reader.Close();

                context.Data = list;
                context.Parameter = parameters;
                if ((bool)withfields.Value)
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
        /// Fills the general fields through the base handler, then the schedule fields from the
        /// schedule table by ID.
        /// </summary>
        public bool Load(SqlConnection connection, Entity.Schedule.General entity)
        {
            try
            {
                // If the base record cannot be loaded the schedule columns are not read and false
                // is returned.
                if (!base.Load(connection, (Entity.General)entity)) return false;
                
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.schedule].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // When no schedule row exists the schedule fields keep their previous values,
                    // yet the method still returns true.
                    if (reader.Read())
                    {
                        entity.ID=(string)reader["ID"];
                        entity.Date=(DateTime)reader["Date"];
                        entity.BeginTime=(int)reader["BeginTime"];
                        entity.EndTime=(int)reader["EndTime"];
                        entity.Content=(string)reader["Content"];
                        entity.Private=(bool)reader["Private"];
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
        /// Saves the general fields through the base handler and then the schedule fields through a
        /// stored procedure, both on one transaction. A caller that passes its own transaction must
        /// commit or roll it back itself.
        /// </summary>
        public bool Save(SqlConnection connection, Entity.Schedule.General entity, SqlTransaction transaction =null)
        {
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    // A transaction is opened here only when none was given. The ownsTransaction
                    // flag marks that this method must also end it.
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // The base save runs on the same transaction, so the general and schedule rows are
                // committed or rolled back together.
                if (!base.Save(connection, (Entity.General)entity, transaction))
                {
                    return false;
                }

                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                // The stored procedure receives the schedule columns; the general columns were
                // already written by the base save.
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.schedule].[update]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@Date", SqlDbType.DateTime).Value = entity.Date;
                command.Parameters.Add("@Begintime", SqlDbType.Int).Value = entity.BeginTime;
                command.Parameters.Add("@Endtime", SqlDbType.Int).Value = entity.EndTime;
                command.Parameters.Add("@Content", SqlDbType.NVarChar, -1).Value = entity.Content;
                command.Parameters.Add("@Private", SqlDbType.Bit).Value = entity.Private;

                command.ExecuteNonQuery();

                // Commits only a transaction opened by this method, leaving a caller's transaction
                // open for the caller to finish.
                if (transaction != null && ownsTransaction)
                {
                    transaction.Commit();
                }

                return true;
            }
            catch (Exception ex)
            {
                // On any error an owned transaction is rolled back before the exception is
                // rethrown, while a caller's transaction is left for the caller to handle.
                if (transaction != null && ownsTransaction)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
        }
    }
}
