/*
 * Runs commands for transfer documents: General entities with source and target repertories and
 * organizations and a list of item lines, stored in SQL Server. Execute offers the context to
 * child handlers first, then routes any still-unresolved command to an On* method. Each On* method
 * opens a connection, calls a data method, sets Success, or Failure plus the exception when
 * something throws, and closes the connection in finally. List and Search page a filtered id query
 * in one batch. Load and Save read and write the header row and its lines. The shared Context
 * carries inputs (Entity, Parameter, User, Command) and results (Data, Value, Tag, Parameter,
 * Result).
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Entity;


namespace System.Entity.Transaction.Transfer
{
    /// <summary>
    /// Connection handling and the Delete, Posting, GetName, LoadDirectory, LoadFields and base
    /// Load/Save steps come from the inherited handler; this class adds the transfer-specific
    /// header and line tables on top of them.
    /// </summary>
    public class Handler : System.Entity.Transaction.Handler, Infrastructure.IHandler
    {
        /// <summary>
        /// Backing list for child handlers, created only on first access through the interface
        /// property, so Execute can see null here when no child was ever registered and then skips
        /// the child loop.
        /// </summary>
        private List<Infrastructure.IHandler> m_IHandlerCollection;

        #region IHandler 成员

        /// <summary>
        /// Explicit interface member, so callers reach it only through an IHandler reference; each
        /// read returns the same lazily created list, and adding to it registers children that
        /// Execute consults before its own dispatch.
        /// </summary>
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                // Lazy creation means a handler with no children never allocates a list.
                if (m_IHandlerCollection == null) m_IHandlerCollection = new List<Infrastructure.IHandler>();
                return m_IHandlerCollection;
            }
        }

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // Entities of any other type pass through untouched, with Result left as it came in,
            // so another handler in a chain can take them.
            if (!(context.Entity is General)) return context;

            // The field is read directly rather than through the property, so this check does not
            // create an empty list.
            if (m_IHandlerCollection != null)
            {
                // The first child whose returned context reports Success stops all further work,
                // and the original context object is returned. A child that fails does not stop
                // the loop, but if it changed context.Result away from Unknow, the switch below is
                // skipped.
                foreach (Infrastructure.IHandler c in m_IHandlerCollection) { if (c.Execute(context).Result == Infrastructure.CommandResult.Success) return context; }
            }

            // Dispatch happens only while no one has decided the outcome yet. Load and LoadView
            // share OnLoad, and List, View and SearchEntity all share OnList.
            if (context.Result == Infrastructure.CommandResult.Unknow)
            {
                // Commands not listed here fall through with the context unchanged and Result
                // still Unknow.
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Delete: context = OnDelete(context); break;
                    case Infrastructure.CommandType.Create: context = OnCreate(context); break;
                    case Infrastructure.CommandType.Load: context = OnLoad(context); break;
                    case Infrastructure.CommandType.LoadView: context = OnLoad(context); break;
                    case Infrastructure.CommandType.Save: context = OnSave(context); break;
                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.View: context = OnList(context); break;
                    case Infrastructure.CommandType.Search: context = OnSearch(context); break;
                    case Infrastructure.CommandType.Posting: context = OnPosting(context); break;
                    case Infrastructure.CommandType.SearchEntity: context = OnList(context); break;
                }
            }
            // The returned context is the same instance the On* methods filled in, since each of
            // them returns the object it was given.
            return context;
        }


        #endregion


        /// <summary>
        /// Success is set only when Delete returns true. A false return leaves Result as Unknow
        /// with no exception, so callers must treat Unknow as "not done". Any exception becomes
        /// Failure with the exception stored on the context.
        /// </summary>
        private Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                // If OpenConnection throws, connection stays null and the finally block still
                // calls CloseConnection with null.
                connection = OpenConnection(context);
                if (Delete(connection, context)) context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception ex) { context.Result = Infrastructure.CommandResult.Failure; context.Exception = ex; }
            finally { CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// Posts the document and then reloads it, so context.Data reflects what the database holds
        /// after posting rather than the caller's copy.
        /// </summary>
        private Infrastructure.Context OnPosting(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // A false result from Posting leaves Result as Unknow and Data unset.
                if (Posting(connection, context))
                {
                    // Success is set even when the reload returns false; in that case Data is
                    // simply not filled in.
                    General entity = (General)context.Entity; if (Load(connection, entity)) { context.Data = entity; }
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception ex) { context.Result = Infrastructure.CommandResult.Failure; context.Exception = ex; }
            finally { CloseConnection(connection); }
            return context;
        }
        /// <summary>
        /// With no Parameter list the search is skipped and Success is reported with Data
        /// untouched, so callers must supply paging parameters to get rows. A false return from
        /// Search is turned into an exception so that it ends up as Failure.
        /// </summary>
        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if ((context.Parameter != null) && (!Search(connection, context))) throw new Exception("search data failed");
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception ex) { context.Result = Infrastructure.CommandResult.Failure; context.Exception = ex; }
            finally { CloseConnection(connection); }
            return context;
        }
        /// <summary>
        /// Same shape as OnSearch: a missing Parameter yields Success with no rows. Exceptions from
        /// List, such as a deleted parent or a missing WithFields entry, become Failure with the
        /// exception attached.
        /// </summary>
        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if ((context.Parameter != null) && (!List(connection, context))) throw new Exception("List data failed");
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception ex) { context.Result = Infrastructure.CommandResult.Failure; context.Exception = ex; }
            finally { CloseConnection(connection); }
            return context;
        }
        /// <summary>
        /// Builds an unsaved template document for the client and places it in context.Data. The
        /// connection is needed only to look up display names for the default repertory and
        /// organization, and nothing is written to the database here.
        /// </summary>
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);

                General entity = new General();
                // Marked New so that a later save of this object is treated as an insert of a
                // fresh document.
                entity.Dirty = System.Entity.Dirty.New;

                entity.Index = 0;

                entity.SourceRepertory = Repertory.General.DEFAULT;
                entity.SourceRepertoryName = GetName(connection, entity.SourceRepertory);
                // Source and target start out equal, so a freshly created transfer moves stock
                // within one default repertory until the user changes the target.
                entity.TargetRepertory = entity.SourceRepertory;
                entity.TargetRepertoryName = entity.SourceRepertoryName;

                entity.SourceOrganization = System.Entity.Organization.General.DEFAULT;
                entity.SourceOrganizationName = GetName(connection, entity.SourceOrganization);
                entity.TargetOrganization = entity.SourceOrganization;
                entity.TargetOrganizationName = entity.SourceOrganizationName;

                entity.I = true;
                entity.O = true;

                entity.Posting = false;

                // The responsible employee and organization come from the signed-in user. These
                // are the same fields the ODS and SDS visibility filters in List and Search
                // compare against.
                entity.Employee = context.User.Employee;
                entity.EmployeeName = context.User.EmployeeName;
                entity.Organization = context.User.Organization;
                entity.OrganizationName = context.User.OrganizationName;

                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.UserName;
                // The creator is also the first editor. OnSave overwrites the editor fields on
                // each save.
                entity.Editor = entity.Creator;
                entity.EditorName = entity.CreatorName;

                context.Data = entity;
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception ex) { context.Result = Infrastructure.CommandResult.Failure; context.Exception = ex; }
            finally { CloseConnection(connection); }
            return context;
        }
        /// <summary>
        /// Shared by Load and LoadView. Data and Success are set only when Load returns true;
        /// otherwise Result stays Unknow. A context entity that is not a General would already have
        /// been filtered out in Execute.
        /// </summary>
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                if (Load(connection, entity)) { context.Data = entity; context.Result = Infrastructure.CommandResult.Success; }
            }
            catch (Exception ex) { context.Result = Infrastructure.CommandResult.Failure; context.Exception = ex; }
            finally { CloseConnection(connection); }
            return context;
        }
        /// <summary>
        /// Passes a null transaction, so Save opens, commits or rolls back its own transaction on
        /// this connection.
        /// </summary>
        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Stamps the saving user as editor before writing. The name comes from User.Name
                // here, while OnCreate uses User.UserName for the creator.
                General entity = (General)context.Entity; { entity.Editor = context.User.ID; entity.EditorName = context.User.Name; }
                if (Save(connection, entity, null)) context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception ex) { context.Result = Infrastructure.CommandResult.Failure; context.Exception = ex; }
            finally { CloseConnection(connection); }
            return context;
        }
        #region 数据处理

        /// <summary>
        /// 提供前端列表
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private bool List(SqlConnection connection, Infrastructure.Context context)
        {
            // The rethrow at the end only passes exceptions up to OnList, which records them as
            // Failure.
            try
            {
                List<General> dataTable = new List<General>();
                // context.Entity is the directory or namespace being browsed. It is loaded first
                // so that browsing a deleted folder is refused; if Load returns false the method
                // carries on without that check.
                General entity = (General)context.Entity;
                if (Load(connection, entity))
                {
                    if (entity.Deleted) throw new Exception("本对象已经被删除,无法浏览");                   
                }              
                // Parameter must be a List of string/object pairs. Find returns a default pair
                // with a null Value for any missing key, which is how an absent Date disables the
                // day filter.
                List<KeyValuePair<string, object>> paraList = (List<KeyValuePair<string, object>>)context.Parameter;
                //分页参数
                KeyValuePair<string, object> pageIndex = paraList.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pageSize = paraList.Find(i => i.Key == "PageSize");

                //其他参数
                KeyValuePair<string, object> dateTime = paraList.Find(i => i.Key == "Date");

                // WithFields must be present, because its Value is cast to bool further down and a
                // null Value would throw there.
                KeyValuePair<string, object> withFields = paraList.Find(i => i.Key == "WithFields");

                // The directory content is loaded into context.Value only for the first page, so
                // later page requests carry rows only.
                if (Microsoft.VisualBasic.Conversion.Val(pageIndex.Value) == 1)
                {
                    context.Value = LoadDirectory(connection, (General)context.Entity);
                }

                // Inner query: ids and dates of live, visible, non-group documents whose Namespace
                // starts with the given namespace, since charindex returning 1 means a prefix
                // match. Its text is spliced into the paging batch below, while all user values go
                // in as parameters.
                string sql = "select a.id,a.[datetime] from [system.entity.transaction.Transfer].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                sql += " and charindex(@namespace,[Namespace])=1";
                // With no folder id the date filter applies; with a folder id, only that folder's
                // direct children are listed and any Date is ignored.
                if (string.IsNullOrEmpty(entity.ID))//非目录
                {
                    if (dateTime.Value != null)//如果有日期条件
                    {
                        // The dateadd/datediff pair truncates @date to midnight, so a value of
                        // 15:30 on some day matches rows from that day's 00:00 up to, but not
                        // including, the next day's 00:00.
                        sql += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        sql += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }
                }
                else//是目录
                {
                    sql += " and [parent]=@id ";
                }
                // Row-level visibility. Under ODS a row is visible if its organization lies under
                // the user's organization, has no organization, is shared, or was granted to the
                // user in the visibility table. SDS applies the same idea to the employee. Any
                // other scope adds no filter.
                if (context.User.DataScope == User.DataScope.ODS)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                else if (context.User.DataScope == User.DataScope.SDS)
                {
                    sql += " and ([employee]=@employee";
                    sql += " or [employee]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sql += " )";
                }

                SqlCommand comm = connection.CreateCommand();
                // One batch returns two result sets: first the total match count, then the rows of
                // the requested page. Example: pageindex 3 and pagesize 20 give bounds 40 and 60,
                // so only row numbers 41 to 60 stay in the table variable.
                comm.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";   
                comm.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                comm.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // The identity column numbers the matches in descending datetime order, which
                // fixes which rows fall on each page.
                comm.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                // @@rowcount right after the insert is the number of matching ids, and it becomes
                // the first result set.
                comm.CommandText += " select @@rowcount ";
                comm.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                comm.CommandText += " select a.* from  [system.entity.transaction.Transfer].[view] a,@indextable idx ";
                comm.CommandText += " where a.id=idx.id ";
                // The final order repeats datetime descending so the page comes back in the same
                // order used to cut it.
                comm.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";

                // @id is always sent even when the text does not use it. @Date is added only when
                // a date was given, which covers every case where the text references it.
                comm.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                if (dateTime.Value != null)
                {
                    comm.Parameters.Add("@Date", SqlDbType.DateTime).Value = dateTime.Value;

                }
                if (context.User.DataScope == User.DataScope.ODS)
                {
                    comm.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.SDS)
                {
                    comm.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                // @userid is needed by both visibility filters and is sent for any scope.
                comm.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                // PageIndex and PageSize are sent unconverted and must be convertible to SQL int.
                comm.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                comm.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                comm.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;

                // The insert and delete statements return no rows, so the reader's first result
                // set is the count and NextResult moves straight to the page rows.
                SqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    int rc = (int)reader[0];
                    // PageSize must be non-zero. The integer division already truncates, so
                    // Ceiling changes nothing and the remainder test supplies the round-up.
                    // Example: 45 rows at 20 per page give 2, the remainder 5 makes it 3, and 0
                    // rows give 0, which is raised to 1.
                    int count = (int)Math.Ceiling((decimal)(rc / int.Parse(pageSize.Value.ToString())));
                    if (rc % int.Parse(pageSize.Value.ToString()) != 0)
                    {
                        count = count + 1;
                    }
                    if (count < 1)
                    {
                        count = 1;
                    }
                    // PageCount is appended rather than replaced, and the updated list is handed
                    // back through context.Parameter.
                    paraList.Add(new KeyValuePair<string, object>("PageCount", count));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Each column is cast directly, so every mapped column must be non-null in
                        // the view. Grouping is fixed to false because the inner query already
                        // excluded group rows.
                        dataTable.Add(new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Namespace = (string)reader["Namespace"],
                            Parent = (string)reader["Parent"],
                            Datetime = (DateTime)reader["Datetime"],
                            SN = (int)reader["SN"],
                            CreatorName = (string)reader["CreatorName"],
                            EmployeeName = (string)reader["EmployeeName"],
                            Grouping = false,
                            Amount = (decimal)reader["Amount"],
                            AuditorName = (string)reader["AuditorName"],
                            Auditor = (string)reader["Auditor"],
                            Creator = (string)reader["Creator"],
                            Employee = (string)reader["Employee"],
                            Organization = (string)reader["organization"],
                            OrganizationName = (string)reader["OrganizationName"],
                            SourceRepertory = (string)reader["SourceRepertory"],
                            SourceRepertoryName = (string)reader["SourceRepertoryName"],
                            TargetRepertory = (string)reader["TargetRepertory"],
                            TargetRepertoryName = (string)reader["TargetRepertoryName"],
                            Posting = (bool)reader["Posting"],
                            Comment = (string)reader["Comment"],
                            Attachments = (int)reader["Attachments"],
                            Index = (int)reader["index"],
                            Approved=(bool)reader["approved"] 
                        });
                    }
                }
                // The reader must be closed before LoadFields issues another command on the same
                // connection.
                reader.Close();
                context.Data = dataTable;
                context.Parameter = paraList;
                // When requested, field metadata for the browsed entity is returned in
                // context.Tag.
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
        /// 查询
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private bool Search(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                // Works like List but filters by keyword instead of by day. It does not check the
                // parent entity or load directory content.
                List<General> dataTable = new List<General>();
                General entity = (General)context.Entity;
                List<KeyValuePair<string, object>> paraList = (List<KeyValuePair<string, object>>)context.Parameter;
                //分页参数
                KeyValuePair<string, object> pageIndex = paraList.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pageSize = paraList.Find(i => i.Key == "PageSize");

                //其他参数
                KeyValuePair<string, object> dateTime = paraList.Find(i => i.Key == "Date");
                KeyValuePair<string, object> withFields = paraList.Find(i => i.Key == "WithFields");
                KeyValuePair<string, object> keyWord = paraList.Find(i => i.Key == "Keyword");
                // Only the presence of IncludeAll matters: any non-null value, even false, removes
                // the parent folder restriction.
                KeyValuePair<string, object> paraS = paraList.Find(i => i.Key == "IncludeAll");

                //查询字符串
                string sql = "select a.id,a.[datetime] from [system.entity.transaction.transfer].[view] a ";
                // The grouping filter is commented out in the SQL text, so unlike List, folder
                // rows can appear in search results.
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                sql += " and charindex(@namespace,a.[Namespace])=1";
                // A keyword takes priority over the folder restriction. It matches a name
                // containing it, or an exact [no] or [id]. % or _ inside the keyword act as LIKE
                // wildcards.
                if (keyWord.Value != null)
                {
                    sql += " and (";
                    sql += "     a.[name]    like '%'+@keyword+'%' ";
                    sql += "  or a.[no]      =  @keyword ";
                    sql += "  or a.[id] = @keyword ";
                    sql += ")";
                }
                else if ((paraS.Value == null) && (!string.IsNullOrEmpty(entity.ID)))
                {
                    sql += " and [parent]=@id ";
                }

                // Same visibility rules as in List, so both methods return only rows the user may
                // see.
                if (context.User.DataScope == User.DataScope.ODS)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                else if (context.User.DataScope == User.DataScope.SDS)
                {
                    sql += " and ([employee]=@employee";
                    sql += " or [employee]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sql += " )";
                }

                //执行查询
                SqlCommand command = connection.CreateCommand();
                // Same two-result-set paging batch as List. Pages are still cut in descending
                // datetime order, but the rows within a page come back ordered by grouping and
                // index.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.transfer].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";               
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;               
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                if (keyWord.Value != null)
                {
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyWord.Value;
                }
                if (context.User.DataScope == User.DataScope.ODS)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.SDS)
                {
                    command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                // Parameters mirror the text: @keyword only when a keyword was given,
                // @organization or @employee only for their scope.
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int rc = (int)reader[0];
                    // Same page count rule as in List: 41 rows at 10 per page give 4 + 1 = 5
                    // pages, and an empty result still reports one page.
                    int count = (int)Math.Ceiling((decimal)(rc / int.Parse(pageSize.Value.ToString())));
                    if (rc % int.Parse(pageSize.Value.ToString()) != 0)
                    {
                        count = count + 1;
                    }
                    if (count < 1)
                    {
                        count = 1;
                    }
                    paraList.Add(new KeyValuePair<string, object>("PageCount", count));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Grouping is read from the row here because search results may mix
                        // folders and documents; all mapped columns must be non-null.
                        dataTable.Add(new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Amount = (decimal)reader["Amount"],
                            AuditorName = (string)reader["AuditorName"],
                            Auditor = (string)reader["Auditor"],
                            Creator = (string)reader["Creator"],
                            Employee = (string)reader["Employee"],
                            Organization = (string)reader["organization"],
                            OrganizationName = (string)reader["OrganizationName"],
                            SourceRepertory = (string)reader["SourceRepertory"],
                            SourceRepertoryName = (string)reader["SourceRepertoryName"],
                            TargetRepertory = (string)reader["TargetRepertory"],
                            TargetRepertoryName = (string)reader["TargetRepertoryName"],
                            Posting = (bool)reader["Posting"],
                            Comment = (string)reader["Comment"],
                            Attachments = (int)reader["Attachments"],
                            Index = (int)reader["index"]  ,
                            Approved=(bool)reader["approved"] 
                        });
                    }
                }
                reader.Close();
                context.Data = dataTable;
                context.Parameter = paraList;
                // WithFields is required here too, since its value is cast to bool.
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
        /// Fills the entity in place. The base class loads the common transaction fields; this
        /// method then adds the transfer header and replaces the item lines. A false return means
        /// the base load found nothing, and exceptions go to the caller.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                if (!base.Load(connection, (System.Entity.Transaction.General)entity)) return false;
                // Group entities are folders with no transfer header or lines, so the base load
                // alone completes them.
                if (entity.Grouping) return true;
                SqlCommand comm = connection.CreateCommand();
                comm.CommandType = CommandType.Text;
                comm.CommandText = "select * from [system.entity.transaction.transfer].[general] where [id]=@id";
                comm.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    // If no header row exists, the method still returns true and leaves the
                    // existing List untouched.
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.SourceOrganization = (String)reader["sourceorganization"];
                        entity.TargetOrganization = (String)reader["targetorganization"];
                        entity.SourceRepertory = (String)reader["sourcerepertory"];
                        entity.TargetRepertory = (String)reader["targetrepertory"];
                        entity.SourceOrganizationName = (String)reader["sourceorganizationname"];
                        entity.TargetOrganizationName = (String)reader["targetorganizationname"];
                        entity.SourceRepertoryName = (String)reader["sourcerepertoryname"];
                        entity.TargetRepertoryName = (String)reader["targetrepertoryname"];
                        entity.Fix = (bool)reader["fix"];
                        entity.O = (bool)reader["o"];
                        entity.I = (bool)reader["i"];
                        entity.Amount = (Decimal)reader["amount"];
                        // The header reader is closed before the command is reused, because a
                        // connection normally allows only one open reader at a time.
                        reader.Close();

                        // Clearing first keeps repeated loads of the same object from duplicating
                        // lines.
                        entity.List.Clear();
                        // The command keeps its @id parameter, which now filters lines by
                        // [transaction]. Ordering by rowno restores the sequence Save wrote.
                        comm.CommandText = "select * from [system.entity.transaction.transfer].[list] where [transaction]=@id  order by [rowno] asc";
                        using (SqlDataReader reader1 = comm.ExecuteReader())
                        {
                            while (reader1.Read())
                            {
                                General.TransferRow item = new General.TransferRow();
                                item.ID = (string)reader1["id"];
                                // The owning id is taken from the header rather than read from the
                                // row.
                                item.Transaction = entity.ID;
                                item.Item = (String)reader1["item"];
                                item.Explanation = (String)reader1["explanation"];
                                item.Spec = (String)reader1["Spec"];
                                item.PN = (String)reader1["pn"];
                                item.Quantity = (Decimal)reader1["quantity"];
                                item.Price = (Decimal)reader1["price"];
                                item.Amount = (Decimal)reader1["amount"];
                                item.Cost = (Decimal)reader1["cost"];
                                item.RowNo = (int)reader1["rowno"];
                                entity.List.Add(item);
                            }
                            reader1.Close();
                        }
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Writes the header through the base class and the update procedure, then replaces all
        /// lines. When a caller supplies a transaction, Save joins it and leaves commit and
        /// rollback to the caller; otherwise it owns one and commits on success or rolls back on
        /// exception.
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
                // If the base save reports false, the method returns false before any transfer
                // rows are written.
                if (!base.Save(connection, entity, transaction)) return false;
                // Folders have only the base record, so their header and lines are skipped.
                if (!entity.Grouping)
                {
                    SqlCommand comm = connection.CreateCommand();
                    comm.Transaction = transaction;
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.CommandText = "[system.entity.transaction.transfer].[update]";
                    comm.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID; 
                    comm.Parameters.Add("@sourceorganization", SqlDbType.NVarChar, 38).Value = entity.SourceOrganization;
                    comm.Parameters.Add("@targetorganization", SqlDbType.NVarChar, 38).Value = entity.TargetOrganization;
                    comm.Parameters.Add("@sourcerepertory", SqlDbType.NVarChar, 38).Value = entity.SourceRepertory;
                    comm.Parameters.Add("@targetrepertory", SqlDbType.NVarChar, 38).Value = entity.TargetRepertory;
                    comm.Parameters.Add("@sourceorganizationname", SqlDbType.NVarChar, 100).Value = entity.SourceOrganizationName;
                    comm.Parameters.Add("@targetorganizationname", SqlDbType.NVarChar, 100).Value = entity.TargetOrganizationName;
                    comm.Parameters.Add("@sourcerepertoryname", SqlDbType.NVarChar, 100).Value = entity.SourceRepertoryName;
                    comm.Parameters.Add("@targetrepertoryname", SqlDbType.NVarChar, 100).Value = entity.TargetRepertoryName;
                    comm.Parameters.Add("@fix", SqlDbType.Bit).Value = entity.Fix;
                    comm.Parameters.Add("@o", SqlDbType.Bit).Value = entity.O;
                    comm.Parameters.Add("@i", SqlDbType.Bit).Value = entity.I;
                    comm.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                    comm.ExecuteNonQuery();
                    // Lines are replaced wholesale: every existing line of this transaction is
                    // deleted, then the in-memory list is inserted again, so removed lines
                    // disappear and edited ones are rewritten.
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = "delete from [system.entity.transaction.transfer].[list] where [transaction]=@transaction";
                    // The command is reused, so earlier parameters must be cleared to match the
                    // new statement's set.
                    comm.Parameters.Clear();
                    comm.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    comm.ExecuteNonQuery();
                    // Row numbers are reassigned from 1 in list order, ignoring each item's own
                    // RowNo; items with RowNo 5, 2 and 9 are stored as 1, 2 and 3.
                    int RowNo = 0;
                    foreach (General.TransferRow item in entity.List)
                    {
                        RowNo++;
                        comm.CommandText = "insert [system.entity.transaction.transfer].[list] ([id],[transaction],item,pn,explanation,spec,quantity,price,amount,[cost],rowno) select @id,@transaction,@item,@pn,@explanation,@spec,@quantity,@price,@amount,@cost,@rowno";
                        comm.Parameters.Clear();
                        comm.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = item.ID;
                        // Each line is written with the header ID as its transaction.
                        comm.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        comm.Parameters.Add("@item", SqlDbType.NVarChar, 38).Value = item.Item;
                        comm.Parameters.Add("@pn", SqlDbType.NVarChar, 38).Value = item.PN;
                        comm.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = item.Explanation;
                        comm.Parameters.Add("@spec", SqlDbType.NVarChar, 100).Value = item.Spec;
                        comm.Parameters.Add("@quantity", SqlDbType.Decimal).Value = item.Quantity;
                        comm.Parameters.Add("@price", SqlDbType.Decimal).Value = item.Price;
                        comm.Parameters.Add("@amount", SqlDbType.Decimal).Value = item.Amount;
                        comm.Parameters.Add("@cost", SqlDbType.Decimal).Value = item.Cost;
                        comm.Parameters.Add("@rowno", SqlDbType.Int).Value = RowNo;
                        comm.ExecuteNonQuery();
                    }
                }
                // Only a transaction opened here is committed; a caller's transaction stays open
                // for the caller's further work.
                if ((transaction != null)&(ownsTransaction)) transaction.Commit();
                return true;
            }
            catch (System.Exception ext)
            {
                // Rollback happens only for an owned transaction, and the exception is then passed
                // up to the On* method that records Failure.
                if ((transaction != null)&(ownsTransaction)) transaction.Rollback();
                throw ext;
            }
        }
        #endregion
    }

}
