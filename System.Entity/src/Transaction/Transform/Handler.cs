/*
 * Handles commands for transform transaction documents and serves them from SQL Server. Execute
 * first lets registered child handlers try the context, then sends Ready contexts to an On* method
 * chosen by the command. Each On* method opens a connection, calls a worker (List, Search, Load,
 * Save, Posting, Delete), records Success or Failure and the exception on the context, and closes
 * the connection in a finally block. List and Search share one paged SQL pattern plus data-scope
 * filters; Load and Save handle the header row and the detail rows together.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Entity;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using System.Entity.Transaction.Transform;
using System.Entity.User;

#endregion
namespace System.Entity.Transaction.Transform
{
    public class Handler : System.Entity.Transaction.Handler, Infrastructure.IHandler
    {
        #region IHandler Members
        /// <summary>
        /// Child handlers, created lazily by the interface property; Execute skips the loop while
        /// this is still null, so nothing is allocated until a caller asks for the collection.
        /// </summary>
        System.Collections.Generic.List<Infrastructure.IHandler> m_IHandlerCollection;
        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                    m_IHandlerCollection = new System.Collections.Generic.List<Infrastructure.IHandler>();
                return m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Contexts whose entity is not a transform General are passed back untouched so other
        /// handlers in the chain can take them.
        /// </summary>
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            if (!(context.Entity is System.Entity.Transaction.Transform.General))
                return context;

            // Child handlers run in order; the first one reporting Success ends processing here,
            // and any changes it made to the shared context stay in place.
            if (m_IHandlerCollection != null)
                foreach (Infrastructure.IHandler i in m_IHandlerCollection)
                    if (i.Execute(context).Result == Infrastructure.CommandResult.Success)
                        return context;
            // Only a context still in the Ready state is dispatched; a context already failed or
            // completed by a child handler is returned as it is.
            if (context.Result == Infrastructure.CommandResult.Ready)
                switch (context.Command)
                {
                    // Delete, Discard, Purge and Postout fall through to a plain break, so this
                    // handler leaves those commands to others, while Remove is the command that
                    // reaches OnDelete.
                    case Infrastructure.CommandType.Delete:
                    case Infrastructure.CommandType.Discard:
                    case Infrastructure.CommandType.Purge:
                    case Infrastructure.CommandType.Postout: break;
                    case Infrastructure.CommandType.Create:
                        context = OnCreate(context);
                        break;
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.LoadForEdit:
                    case Infrastructure.CommandType.Browse:
                    case Infrastructure.CommandType.Read:
                        context = OnLoad(context);
                        break;
                    case Infrastructure.CommandType.Save:
                        context = OnSave(context);
                        break;
                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.ListItem:
                    case Infrastructure.CommandType.ListPost:
                        context = OnList(context);
                        break;
                    case Infrastructure.CommandType.Search:
                        context = OnSearch(context);
                        break;
                    case Infrastructure.CommandType.Submit:
                    case Infrastructure.CommandType.Posting:
                        context = OnPosting(context);
                        break;

                    case Infrastructure.CommandType.Remove:
                        context = OnDelete(context);
                        break;
                    default: break;
                }
            return context;
        }

        /// <summary>
        /// Result becomes Success only when Delete returns true; on a false return the result keeps
        /// its earlier value, and an exception sets Failure with the exception attached.
        /// </summary>
        private Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                var entity = context.Entity;
                connection = OpenConnection(context);
                if (Delete(connection, context, false))
                    context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = exception;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Runs Posting and then reloads the entity so the caller receives its stored state; Data
        /// is set only if that reload succeeds, but Result is set to Success either way once
        /// Posting returns true.
        /// </summary>
        private Infrastructure.Context OnPosting(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (Posting(connection, context))
                {
                  var o= context.Entity as System.Entity.Transaction.Transform.General;
                  if ( Load(connection, o) )
                      context.Data = o;
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = exception;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// With no Parameter the search is skipped and the result is still Success with Data
        /// unchanged; a false return from Search becomes an exception so it lands in the Failure
        /// path.
        /// </summary>
        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (context.Parameter != null)
                {
                    if (!Search(connection, context))
                        throw new Exception("search data failed");
                }
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = exception;
            }
            finally {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Same shape as OnSearch: a null Parameter skips listing but reports Success, and a false
        /// return from List is turned into a thrown exception.
        /// </summary>
        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (context.Parameter != null)
                {
                    if (!List(connection, context))
                        throw new Exception("List data failed");
                }
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = exception;
            }
            finally {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Builds a new unsaved document in memory and writes nothing; the connection is needed
        /// only to look up the default repertory's display name.
        /// </summary>
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Dirty.New marks the entity for insertion on a later Save, and Index 0, IO true
                // and Posting false are the starting values for a fresh document.
                var entity = new System.Entity.Transaction.Transform.General();
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
                entity.Repertory = Repertory.General.DEFAULT;
                entity.RepertoryName = GetName(connection, entity.Repertory);
                entity.IO = true;
                entity.Posting = false;
                // Owner fields come from the current user, and the editor starts out equal to the
                // creator.
                entity.Employee = context.User.Employee;
                entity.EmployeeName = context.User.EmployeeName;
                entity.Organization = context.User.Organization;
                entity.OrganizationName = context.User.OrganizationName;
                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.UserName;
                entity.Editor = entity.Creator;
                entity.EditorName = entity.CreatorName;
                context.Data = entity;
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = exception;
            }
            finally {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Loads the entity named in the context; when Load returns false, Data and Result stay as
        /// they were and no exception is raised.
        /// </summary>
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                var entity = context.Entity as System.Entity.Transaction.Transform.General;
                if (Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = exception;
            }
            finally {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// The editor is stamped from the current user before saving, overwriting whatever the
        /// entity carried; Success is set only when Save returns true.
        /// </summary>
        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                var entity = context.Entity as System.Entity.Transaction.Transform.General;
                var parameter = context.User;
                entity.Editor = parameter.ID;
                entity.EditorName = parameter.Name;
                if (Save(connection, entity)) 
                    context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = exception;
            }
            finally {
                CloseConnection(connection);
            }
            return context;
        }




        #endregion

        /// <summary>
        /// Lists one page of documents under the context entity's namespace, puts the rows in Data,
        /// adds PageCount to the parameter list, and optionally puts field definitions in Tag.
        /// Every exception is rethrown to the caller, which records the failure.
        /// </summary>
        private bool List(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                var list = new System.Collections.Generic.List<System.Entity.Transaction.Transform.General>();
                var entity = context.Entity as System.Entity.Transaction.Transform.General;
                // The context entity is loaded first so a folder or document flagged as deleted
                // cannot be browsed; if loading fails, listing goes on with the entity as
                // supplied.
                if (Load(connection, entity))
                    if (entity.Deleted )
                        throw new Exception("本对象已经被删除,无法浏览" );

                // The parameter list must hold key/value pairs; a missing key gives a default pair
                // whose Value is null. PageIndex and PageSize must be present for the paging
                // arithmetic, and WithFields must hold a bool.
                var parameter = context.Parameter as System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>;
                var pageindex = parameter.Find(i => i.Key == "PageIndex");
                var pagesize = parameter.Find(i => i.Key == "PageSize");
                var date = parameter.Find(i => i.Key == "Date");
                var withfields = parameter.Find(i => i.Key == "WithFields");

                // The directory tree is loaded only for the first page, so later pages do not
                // repeat that work; Val turns the boxed page index into a number.
                if (Microsoft.VisualBasic.Conversion.Val(pageindex.Value) == 1)
                    context.Value = LoadDirectory(connection, context.Entity as System.Entity.Transaction.Transform.General);

                // Inner query that selects only the ids and dates of matching rows; it keeps
                // visible, non-deleted, non-grouping rows whose Namespace starts with the entity's
                // namespace (charindex equal to 1 means a prefix match).
                string sqlWhere =
                    "select a.id,a.[datetime] from [system.entity.transaction.Transform].[view] a ";
                sqlWhere += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                sqlWhere += " and charindex(@namespace,[Namespace])=1";
                // With no entity ID the list can be narrowed to one calendar day: the two
                // dateadd/datediff bounds cover midnight of @date up to, but not including, the
                // next midnight. With an ID, only the direct children of that parent are listed.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    if (date.Value != null)
                    {
                        sqlWhere += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        sqlWhere += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }

                }
                else
                {
                    sqlWhere +=
                        " and [parent]=@id ";
                }
                // Department scope admits rows from the user's organization or its descendants,
                // rows with no organization, shared rows, and rows explicitly made visible to this
                // user.
                if (context.User.DataScope == DataScope.DEPARTMENT)
                    sqlWhere += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))" +
                        " or [organization]='' or shared=1 " +
                        " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)" +
                        " )";
                // Self scope does the same with the employee in place of the organization. The
                // @organization and @employee parameters are added further down only for the
                // matching scope, so the SQL text and the parameters must change together.
                if (context.User.DataScope == DataScope.SELF)
                    sqlWhere += " and ([employee]=@employee" +
                        " or [employee]='' or shared=1 "+
                        " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) "+
                         " )";

                // One batch returns two result sets: the total match count, then the rows of the
                // requested page.
                SqlCommand sqlcmd = connection.CreateCommand();
                sqlcmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Page bounds are exclusive below and inclusive above. For example, page 3 with
                // size 10 gives lower 20 and upper 30, so rows numbered 21 to 30 are kept.
                sqlcmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                // The table variable numbers the matches 1, 2, 3 and so on through its identity
                // column in date-descending order, which fixes page membership before the final
                // sort.
                sqlcmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                sqlcmd.CommandText += " insert into @indextable (id) select id  from (" + sqlWhere + ") a order by [datetime] desc";
                // @@rowcount right after the insert is the total number of matches, and it is read
                // below as the first result set.
                sqlcmd.CommandText += " select @@rowcount ";
                sqlcmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                sqlcmd.CommandText += " select a.* from  [system.entity.transaction.Transform].[view] a,@indextable idx ";
                sqlcmd.CommandText += " where a.id=idx.id ";
                // Rows inside the page are shown newest first, then by sn, with grouping rows
                // ahead of others and ordered by index.
                sqlcmd.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";

                // @id is always bound, even when empty and unused by the SQL text, and @Date is
                // bound only when a date was supplied, matching the condition that adds the date
                // filter.
                sqlcmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                if (date.Value != null)
                    sqlcmd.Parameters.Add("@Date", SqlDbType.DateTime).Value = date.Value;
                if (context.User.DataScope == DataScope.DEPARTMENT)
                    sqlcmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                if (context.User.DataScope == DataScope.SELF)
                    sqlcmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                sqlcmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                sqlcmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                sqlcmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                sqlcmd.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                SqlDataReader sqldr = sqlcmd.ExecuteReader();
                if (sqldr.Read())
                {
                    // Page count is the truncated quotient plus one for any remainder. For
                    // example, 25 rows at size 10 gives 2 plus 1, so 3 pages; 0 rows gives 0,
                    // which is raised to 1.
                    int value = (int)sqldr[0];
                    int pageCount = (int)Math.Ceiling((decimal)(value / int.Parse(pagesize.Value.ToString())));
                    if (value % int.Parse(pagesize.Value.ToString()) != 0)
                        pageCount += 1;
                    if (pageCount < 1)
                        pageCount = 1;
                    // PageCount is appended to the caller's parameter list, which is also written
                    // back to context.Parameter below.
                    parameter.Add(new System.Collections.Generic.KeyValuePair<string, object>("PageCount", pageCount));
                }
                // The second result set holds the page rows. Each column is cast directly, so a
                // NULL in any mapped column would make the cast throw.
                if (sqldr.NextResult())
                {
                    while (sqldr.Read())
                        list.Add(new System.Entity.Transaction.Transform.General
                        {
                            ID = (string)sqldr["ID"],
                            Name = (string)sqldr["Name"],
                            Namespace = (string)sqldr["Namespace"],
                            Parent = (string)sqldr["Parent"],
                            Datetime = (DateTime)sqldr["Datetime"],
                            SN = (int)sqldr["SN"],
                            CreatorName = (string)sqldr["CreatorName"],
                            EmployeeName = (string)sqldr["EmployeeName"],
                            Grouping = false,
                            Posting = (bool)sqldr["Posting"],
                            Amount = (decimal)sqldr["Amount"],
                            Auditor = (string)sqldr["Auditor"],
                            AuditorName = (string)sqldr["AuditorName"],
                            Creator = (string)sqldr["Creator"],
                            Employee = (string)sqldr["Employee"],
                            Organization = (string)sqldr["Organization"],
                            OrganizationName = (string)sqldr["OrganizationName"],
                            Repertory = (string)sqldr["Repertory"],
                            RepertoryName = (string)sqldr["RepertoryName"],
                            Comment = (string)sqldr["Comment"],
                            Attachments = (int)sqldr["Attachments"],
                            Index = (int)sqldr["index"],
                            Approved = (bool)sqldr["approved"],
                        });
                }
                // The reader is closed before LoadFields runs on the same connection, since a
                // connection allows only one open reader unless MARS is enabled.
                sqldr.Close();
                context.Data = list;
                context.Parameter = parameter;
                // WithFields is unboxed as a bool, so the key must be present with a non-null bool
                // value.
                if ((bool)withfields.Value)
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch { throw; }
        }


        /// <summary>
        /// Same paging batch as List, with keyword matching and without the grouping and date
        /// filters; it rethrows every exception to OnSearch.
        /// </summary>
        private bool Search(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                var list = new System.Collections.Generic.List<System.Entity.Transaction.Transform.General>();
                var entity = context.Entity as System.Entity.Transaction.Transform.General;
                var parameter = context.Parameter as System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>;
                var pageindex = parameter.Find(i => i.Key == "PageIndex");
                var pagesize = parameter.Find(i => i.Key == "PageSize");
                var date = parameter.Find(i => i.Key == "Date");
                var withfields = parameter.Find(i => i.Key == "WithFields");
                var keyword = parameter.Find(i => i.Key == "Keyword");
                var includeall = parameter.Find(i => i.Key == "IncludeAll");
                string sqlWhere =
                    "select a.id,a.[datetime] from [system.entity.transaction.transform].[view] a ";
                sqlWhere += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                sqlWhere += " and charindex(@namespace,a.[Namespace])=1";
                // A keyword matches a name substring, an exact number or an exact id. Without a
                // keyword, and with no IncludeAll key, a context entity with an ID limits results
                // to its direct children; any IncludeAll value, even false, searches the whole
                // namespace.
                if (keyword.Value != null)
                {
                    sqlWhere += " and (";
                    sqlWhere += "     a.[name]    like '%'+@keyword+'%' ";
                    sqlWhere += "  or a.[no]      =  @keyword ";
                    sqlWhere += "  or a.[id] = @keyword ";
                    sqlWhere += ")";
                }
                else if (includeall.Value == null)
                    if (!string.IsNullOrEmpty(entity.ID))
                        sqlWhere += " and [parent]=@id ";

                if (context.User.DataScope == DataScope.DEPARTMENT)
                    sqlWhere += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))" +
                        " or [organization]='' or shared=1 " +
                        " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)" +
                        " )";
                if (context.User.DataScope == DataScope.SELF)
                    sqlWhere += " and ([employee]=@employee" +
                         " or [employee]='' or shared=1 " +
                        " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) " +
                         " )";
                SqlCommand sqlcmd = connection.CreateCommand();
                sqlcmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                sqlcmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                sqlcmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                sqlcmd.CommandText += " insert into @indextable (id) select id  from (" + sqlWhere + ") a order by [datetime] desc";
                sqlcmd.CommandText += " select @@rowcount ";
                sqlcmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                sqlcmd.CommandText += " select a.* from  [system.entity.transaction.transform].[view] a,@indextable idx ";
                sqlcmd.CommandText += " where a.id=idx.id ";
                // Unlike List, the page rows are sorted with grouping rows first and then by
                // index, while page membership is still chosen by date, newest first.
                sqlcmd.CommandText += " order by a.[grouping] desc,a.[index]";
                sqlcmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                sqlcmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                sqlcmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                sqlcmd.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                // @keyword is bound only when the keyword clause was added to the SQL text.
                if (keyword.Value != null)
                    sqlcmd.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                if (context.User.DataScope == DataScope.DEPARTMENT)
                    sqlcmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                if (context.User.DataScope == DataScope.SELF)
                    sqlcmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                sqlcmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                SqlDataReader sqldr = sqlcmd.ExecuteReader();
                // Page count uses the same truncated-quotient-plus-remainder rule as List, with a
                // minimum of 1.
                if (sqldr.Read())
                {
                    int value = (int)sqldr[0];
                    int pageCount = (int)Math.Ceiling((decimal)(value / int.Parse(pagesize.Value.ToString())));
                    if (value % int.Parse(pagesize.Value.ToString()) != 0)
                        pageCount += 1;
                    if (pageCount < 1)
                        pageCount = 1;
                    parameter.Add(new System.Collections.Generic.KeyValuePair<string, object>("PageCount", pageCount));
                }
                // Grouping is read from the row here, because search results can include grouping
                // rows that List filters out.
                if (sqldr.NextResult())
                {
                    while (sqldr.Read())
                        list.Add(new System.Entity.Transaction.Transform.General
                        {
                            ID = (string)sqldr["ID"],
                            Name = (string)sqldr["Name"],
                            Grouping = (bool)sqldr["Grouping"],
                            Namespace = (string)sqldr["Namespace"],
                            CreatorName = (string)sqldr["CreatorName"],
                            Parent = (string)sqldr["Parent"],
                            Posting = (bool)sqldr["Posting"],
                            Amount = (decimal)sqldr["Amount"],
                            Auditor = (string)sqldr["Auditor"],
                            AuditorName = (string)sqldr["AuditorName"],
                            Creator = (string)sqldr["Creator"],
                            Employee = (string)sqldr["Employee"],
                            Organization = (string)sqldr["Organization"],
                            OrganizationName = (string)sqldr["OrganizationName"],
                            Repertory = (string)sqldr["Repertory"],
                            RepertoryName = (string)sqldr["RepertoryName"],
                            Comment = (string)sqldr["Comment"],
                            Attachments = (int)sqldr["Attachments"],
                            Index = (int)sqldr["index"],
                            Approved = (bool)sqldr["approved"],
                        });
                }
                sqldr.Close();
                context.Data = list;
                context.Parameter = parameter;
                if ((bool)withfields.Value)
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch { throw; }
        }
        /// <summary>
        /// The base class loads the shared transaction fields first; a false return from it means
        /// the entity was not found, and no detail is read.
        /// </summary>
        public bool Load(SqlConnection connection, System.Entity.Transaction.Transform.General entity)
        {
            try
            {
                if (!base.Load(connection, entity))
                    return false;
                // Grouping documents have no transform header or rows, so loading stops after the
                // base fields.
                if (entity.Grouping)//用于汇总单
                    return true;
                var cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                // If the header row is missing, the method still returns true with the entity's
                // List left unchanged.
                cmd.CommandText = "select * from [system.entity.transaction.transform].[general] where [id]=@id";
                cmd.Parameters.Add("ID", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        entity.ID = (string)dr["ID"];
                        entity.Repertory = (string)dr["repertory"];
                        entity.RepertoryName = (string)dr["repertoryname"];
                        entity.Amount = (decimal)dr["amount"];
                        entity.IO = (bool)dr["io"];
                        // The header reader is closed before the same command runs the row query,
                        // because only one reader can be open on the connection.
                        dr.Close();
                        // The rows are cleared and rebuilt from the database ordered by rowno, so
                        // a reload replaces any unsaved edits to the rows.
                        entity.List.Clear();
                        cmd.CommandText = "select * from [system.entity.transaction.transform].[list] where [transaction]=@id  order by [rowno] asc";
                        using (SqlDataReader sqlDataReader = cmd.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                var rowEntity = new System.Entity.Transaction.Transform.General.TransformRow();
                                rowEntity.ID = (string)sqlDataReader["id"] ;
                                // Each row's Transaction is set from the loaded entity's ID
                                // instead of being read from the row.
                                rowEntity.Transaction = entity.ID;
                                rowEntity.Item = (string)sqlDataReader["item"];
                                rowEntity.Explanation = (string)sqlDataReader["explanation"];
                                rowEntity.Spec = (string)sqlDataReader["Spec"];
                                rowEntity.PN = (string)sqlDataReader["pn"];
                                rowEntity.Quantity = (decimal)sqlDataReader["quantity"];
                                rowEntity.Price = (decimal)sqlDataReader["price"];
                                rowEntity.Amount = (decimal)sqlDataReader["amount"];
                                rowEntity.Flag = (int)sqlDataReader["flag"];
                                rowEntity.RowNo = (int)sqlDataReader["rowno"];
                                entity.List.Add(rowEntity);
                            }
                            sqlDataReader.Close();
                        }
                    }
                }
                return true;
            }
            catch (Exception exception) { throw exception; }
        }


        /// <summary>
        /// Saves the header through the base class and the update procedure, then replaces every
        /// detail row. It uses the caller's transaction if one is passed; otherwise it opens its
        /// own transaction and commits or rolls it back itself.
        /// </summary>
        public bool Save(SqlConnection connection, System.Entity.Transaction.Transform.General entity,SqlTransaction transaction=null)
        {
            // Records whether this call started the transaction, so a transaction supplied by the
            // caller is never committed or rolled back here and is left for the caller to finish.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                if (!base.Save(connection, entity, transaction))
                    return false;
                // Grouping documents store no transform header or rows, so only the base save
                // applies to them.
                if (!entity.Grouping)
                {
                    var cmd = connection.CreateCommand();
                    cmd.Transaction = transaction;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "[system.entity.transaction.transform].[update]";
                    cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    cmd.Parameters.Add("@repertory", SqlDbType.NVarChar, 38).Value = entity.Repertory;
                    cmd.Parameters.Add("@repertoryname", SqlDbType.NVarChar, 100).Value = entity.RepertoryName;
                    cmd.Parameters.Add("@io", SqlDbType.Bit).Value = entity.IO;
                    cmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                    cmd.ExecuteNonQuery();
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Existing rows are deleted and all current rows inserted again inside the
                    // same transaction, so a failure partway through rolls back to the previous
                    // set of rows.
                    cmd.CommandText = "delete from [system.entity.transaction.transform].[list] where [transaction]=@transaction";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    cmd.ExecuteNonQuery();
                    // Row numbers are reassigned as 1, 2, 3 and so on in List order, ignoring each
                    // row's stored RowNo; three rows always get 1 to 3, and Load returns them in
                    // that order.
                    int rowNo = 0;
                    foreach (System.Entity.Transaction.Transform.General.TransformRow transformRow in entity.List)
                    {
                        rowNo += 1;
                        cmd.CommandText = "insert [system.entity.transaction.transform].[list] ([id],[transaction],item,pn,explanation,spec,quantity,price,amount,[flag],rowno) select @id,@transaction,@item,@pn,@explanation,@spec,@quantity,@price,@amount,@flag,@rowno";
                        // Parameters are cleared each time because the same command object is
                        // reused for every insert.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = transformRow.ID;
                        // The document's own ID is written for every row, so Load (which filters
                        // by entity.ID) returns all of them.
                        cmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        cmd.Parameters.Add("@item", SqlDbType.NVarChar, 38).Value = transformRow.Item;
                        cmd.Parameters.Add("@pn", SqlDbType.NVarChar, 38).Value = transformRow.PN;
                        cmd.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = transformRow.Explanation;
                        cmd.Parameters.Add("@spec", SqlDbType.NVarChar, 100).Value = transformRow.Spec;
                        cmd.Parameters.Add("@quantity", SqlDbType.Decimal).Value = transformRow.Quantity;
                        cmd.Parameters.Add("@price", SqlDbType.Decimal).Value = transformRow.Price;
                        cmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = transformRow.Amount;
                        cmd.Parameters.Add("@flag", SqlDbType.Int).Value = transformRow.Flag;
                        cmd.Parameters.Add("@rowno", SqlDbType.Int).Value = rowNo;
                        cmd.ExecuteNonQuery();
                    }
                }
                // Commit happens only after the header and every row have been written without
                // error.
                if (transaction != null && ownsTransaction) transaction.Commit();
                return true;
            }
            catch (Exception exception) { 
                // Rollback applies only to a transaction this call opened; the exception is
                // rethrown so OnSave records the failure.
                if (transaction != null && ownsTransaction) transaction.Rollback();
                throw exception; 
            }
        }
    }
}
