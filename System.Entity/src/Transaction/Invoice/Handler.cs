/*
 * Handles invoice entities of type General against SQL Server. Execute first offers the context to
 * any child handlers, then sends the command to an On* method. Each On* method opens a connection,
 * does the work, records Success or Failure (with the exception) on the same context, and closes
 * the connection in a finally block. List and Search build a filtered id query, page it in one SQL
 * batch, and return the page rows plus a PageCount added to the caller's parameter list. Load and
 * Save read and write a header row and its detail rows. A second Load overload builds a new,
 * unsaved invoice from posted trades that are not yet fully invoiced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Infrastructure;

namespace System.Entity.Transaction.Invoice
{
    /// <summary>
    /// Unqualified calls such as OpenConnection, CloseConnection, Delete, Posting, GetName,
    /// LoadDirectory and LoadFields are not declared here, so they resolve to members inherited
    /// from Transaction.Handler.
    /// </summary>
    public class Handler : Transaction.Handler, Infrastructure.IHandler
    {
        #region IHandler 成员

        /// <summary>
        /// Created lazily by the property below. While it stays null, Execute skips the
        /// child-handler step entirely, so handlers only take part once something has read the
        /// property.
        /// </summary>
        List<IHandler> m_IHandlerCollection = null;
        List<IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                // The first access allocates the list, so callers can add handlers straight into
                // the returned collection.
                if (m_IHandlerCollection == null)
                {
                    m_IHandlerCollection = new List<IHandler>();
                }
                return m_IHandlerCollection;
            }
        }

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {

            // A context holding any other entity type is returned untouched, without running child
            // handlers or changing Result.
            if (!(context.Entity is General)) return context;

            if (m_IHandlerCollection != null)
            {
                // Child handlers run in list order on the same context. The first one that reports
                // Success ends processing, and the built-in command handling below is skipped. A
                // handler that does not succeed may still have changed the context before the next
                // one runs.
                foreach (IHandler handler in m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == CommandResult.Success)
                    {
                        return context;
                    }
                }
            }

            //执行处理程序
            if (context.Result == CommandResult.Running)
            {
                // Only a context still Running after the child handlers is dispatched. Commands
                // not listed in this switch leave the context exactly as it came in.
                switch (context.Command)
                {

                    case Infrastructure.CommandType.Delete: context = this.OnDelete(context); break;

                    case Infrastructure.CommandType.Create:
                        context = this.OnCreate(context);
                        break;
                    // Read, Load and Browse share OnLoad. It either reloads the given entity or,
                    // when a parameter list is present, builds a new invoice from open trades.
                    case Infrastructure.CommandType.Read:
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.Browse:
                        context = this.OnLoad(context);
                        break;
                    case Infrastructure.CommandType.Save:
                        context = this.OnSave(context);
                        break;
                    // Filter and List share OnList; Search has its own path, which adds keyword
                    // matching.
                    case Infrastructure.CommandType.Filter:
                    case Infrastructure.CommandType.List:
                        context = this.OnList(context);
                        break;
                    case Infrastructure.CommandType.Search:
                        context = this.OnSearch(context);
                        break;
                    case Infrastructure.CommandType.Posting:
                        context = this.OnPosting(context);
                        break;
                }
            }

            return context;
        }

        #region 删除
        /// <summary>
        /// Deletes through the inherited Delete. A false return leaves Result unchanged rather than
        /// setting Failure; only an exception sets Failure and stores the exception.
        /// </summary>
        Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            // Declared outside the try so the finally block can close it. If OpenConnection
            // throws, CloseConnection is called with null.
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
                CloseConnection(connection);
            }

            return context;

        }
        #endregion

        #region 过帐
        Infrastructure.Context OnPosting(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // After the inherited Posting succeeds, the entity is read back so context.Data
                // carries its stored state. Success is set even when that reload returns false, in
                // which case Data is left unset.
                if (Posting(connection, context))
                {
                    var entity=context.Entity as General;
                    if (this.Load(connection, entity)) context.Data = entity;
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
        #endregion

        #region 搜索
        Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Without a parameter list there are no paging values, so the command reports
                // Success with Data untouched. A false return from Search is turned into an
                // exception so it ends as Failure.
                if (context.Parameter != null)
                {
                    if (!this.Search(connection, context))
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
        #endregion

        #region 列表
        Infrastructure.Context OnList(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Same pattern as OnSearch: with no parameter list the command succeeds and
                // returns no data.
                if (context.Parameter != null)
                {
                    if (!this.List(connection, context))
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
        #endregion

        #region 新增
	    Infrastructure.Context OnCreate(Infrastructure.Context context)
		{
			SqlConnection connection = null;
			try
			{
				// The connection is needed here only for GetName, which looks up the name of the
				// default company.
				connection = OpenConnection(context);

				// Builds a New invoice in memory with zero amount, empty note, not posted, the
				// default company, and the current user's employee and organization. Nothing is
				// written to the database until a later Save.
				General entity = new General();
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
				entity.Company = Entity.Company.General.DEFAULT;
				entity.CompanyName = this.GetName(connection, entity.Company);
				entity.Amount = decimal.Zero;
				entity.Note = string.Empty;

				entity.Posting = false;
				entity.Employee = context.User.Employee;
				entity.EmployeeName = context.User.EmployeeName;
				entity.Organization = context.User.Organization;
				entity.OrganizationName = context.User.OrganizationName;

				//系统属性

				entity.Creator = context.User.ID;
				entity.CreatorName = context.User.UserName;
				// For a new record the editor starts out equal to the creator.
				entity.Editor = entity.Creator;
				entity.EditorName = entity.CreatorName;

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
				CloseConnection(connection);
			}

			return context;
		}
        #endregion

        #region 加载
        Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = context.Entity as General;
                // With no parameters, the entity in the context is reloaded by its ID; if Load
                // returns false, Result stays as it was. With parameters, a new invoice proposal
                // is built from open trades and returned as Data in place of the context entity.
                if (context.Parameter == null)
                {
                    if (this.Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = CommandResult.Success;
                    }
                }
                else
                {
                    context.Data = Load(connection, context.Parameter as List<KeyValuePair<string,object>>);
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
        #endregion

        #region 保存
        Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // The editor fields are stamped from the current user before saving, so they are
                // written together with the rest of the entity.
                General entity = context.Entity as General;

                //设置系统属性
                Entity.User.General user = context.User;
                entity.Editor = user.ID;
                entity.EditorName = user.Name;


                // No transaction is passed, so Save opens, commits or rolls back its own. A false
                // return leaves Result unchanged.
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
        #endregion  

        #region 获取列表
        /// <summary>
        /// Lists invoices below the entity's namespace, one page at a time. When the entity has an
        /// ID, only its direct children are listed. When it has none, an optional Date limits the
        /// list to entries dated on that day. Rows are further restricted by the user's data scope.
        /// The method either returns true or throws. Results go to context.Data, PageCount is
        /// appended to the parameter list, and when WithFields is true the LoadFields result goes
        /// to context.Tag.
        /// </summary>
        private bool List(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                List<General> list = new List<General>();
                General entity = context.Entity as General;
                //先取得本对象的信息
                if (this.Load(connection, entity))
                {
                    if (entity.Deleted) throw new Exception("本对象已经被删除,无法浏览");
                }
                List<KeyValuePair<string, object>> args = context.Parameter as List<KeyValuePair<string, object>>;
                // List.Find returns a default pair with a null Value when a key is missing. That
                // null Value is how the Date check below detects that no date was given.
                KeyValuePair<string, object> PageIndex = args.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> PageSize = args.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> Date = args.Find(i => i.Key == "Date");
                KeyValuePair<string, object> WithFields = args.Find(i => i.Key == "WithFields");
                // Val turns the page index into a number, for example "1" gives 1. Only the first
                // page also fills context.Value through LoadDirectory.
                if (Microsoft.VisualBasic.Conversion.Val(PageIndex.Value) == 1d) context.Value = this.LoadDirectory(connection, context.Entity as General);

                // The inner query selects only id and datetime of visible, non-deleted, non-group
                // rows. The full rows are fetched after paging, by joining on the kept ids.
                string sql = "select a.id,a.[datetime] from [system.entity.transaction.Invoice].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                // charindex(@namespace,[Namespace])=1 holds when Namespace starts with the
                // entity's namespace. So a namespace a.b also matches rows in a.b.c.
                sql += " and charindex(@namespace,[Namespace])=1";
                if (string.IsNullOrEmpty(entity.ID))
                {
                    if (Date.Value != null)
                    {
                        // These bounds cover the whole calendar day of @date. The datediff/dateadd
                        // pair truncates @date to midnight, and rows from that midnight up to but
                        // not including the next one match. A value of 15:30 therefore selects the
                        // entire day.
                        sql += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        sql += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }

                }
                else
                {

                    // With an ID, only direct children of that entity are listed, and any Date in
                    // the parameters does not narrow the list.
                    sql += " and [parent]=@id ";
                }
                // PartPermission keeps rows in the user's organization subtree returned by
                // [Descendant], rows with an empty organization, shared rows, and rows granted to
                // this user in [visibility]. A scope other than the two tested here adds no
                // restriction.
                if (context.User.DataScope == User.DataScope.PartPermission)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";

                }
                // PersonalPermission applies the same rule by employee instead of organization.
                if (context.User.DataScope == User.DataScope.PersonalPermission)
                {
                    sql += " and ([employee]=@employee";
                    sql += " or [employee]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sql += " )";
                }
                SqlCommand command = connection.CreateCommand();


                // Paging is done in one batch. The lower bound is (pageindex-1)*pagesize and the
                // upper bound is lower+pagesize, so page 3 of size 20 keeps row numbers 41 to 60.
                // Ids are numbered by datetime descending in the table variable, and @@rowcount
                // returns the total match count as the first result set. Rows outside the page are
                // then deleted, and the final select returns the full rows for the kept ids.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.Invoice].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                // The join with the table variable does not guarantee any row order, so the page
                // is sorted again here.
                command.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";
                // @id, @userid and the paging values are always bound. @Date, @organization and
                // @employee are bound only in the same cases that add the SQL condition using
                // them.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                if (Date.Value != null)
                {
                    command.Parameters.Add("@Date", SqlDbType.DateTime).Value = Date.Value;
                }
                if (context.User.DataScope == User.DataScope.PartPermission)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.PersonalPermission)
                {
                    command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = PageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = PageSize.Value;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                SqlDataReader reader = command.ExecuteReader();
                // The first result set is the total row count, and the page count rounds it up.
                // With 25 rows and size 10, 25/10 gives 2 and the remainder adds 1, for 3 pages.
                // Zero rows gives 0, which is raised to 1. Math.Ceiling receives an already
                // truncated integer quotient, so the remainder check does the rounding.
                if (reader.Read())
                {
                    int rows = (int)reader[0];
                    int pageCount = (int)Math.Ceiling((decimal)(rows / int.Parse(PageSize.Value.ToString())));
                    if (rows % int.Parse(PageSize.Value.ToString()) != 0) pageCount++;
                    if (pageCount < 1) pageCount = 1;
                    // PageCount is appended to the caller's own list, which is then handed back as
                    // context.Parameter.
                    args.Add(new KeyValuePair<string, object>("PageCount", pageCount));

                }
                // The second result set holds the page rows. Grouping is set to false because the
                // inner query excluded group rows.
                if (reader.NextResult())
                {

                    while (reader.Read())
                    {
                        General item = new General();
                        item.ID = (string)reader["ID"];
                        item.Name = (string)reader["Name"];
                        item.Namespace = (string)reader["Namespace"];
                        item.Parent = (string)reader["Parent"];
                        item.Datetime = (DateTime)reader["Datetime"];
                        item.SN = (int)reader["SN"];
                        item.CreatorName = (string)reader["CreatorName"];
                        item.EmployeeName = (string)reader["EmployeeName"];
                        item.Grouping = false;
                        item.Amount = (decimal)reader["Amount"];
                        item.AuditorName = (string)reader["AuditorName"];
                        item.CompanyName = (string)reader["CompanyName"];
                        item.Company = (string)reader["Company"];
                        item.Creator = (string)reader["Creator"];
                        item.OrganizationName = (string)reader["OrganizationName"];
                        item.Posting = (bool)reader["Posting"];
                        item.Attachments = (int)reader["Attachments"];
                        item.Index = (int)reader["index"];
                        item.Approved = (bool)reader["approved"];
                        list.Add(item);
                    }
                }

                // The reader is closed before LoadFields runs its own query on the same
                // connection.
                reader.Close();

                context.Data = list;
                context.Parameter = args;
                if ((bool)WithFields.Value)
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
        #endregion

        #region 搜索
        /// <summary>
        /// Works like List, with these differences. A Keyword matches names containing it, or a No
        /// or ID equal to it, and drops the parent restriction. Group rows are included, and
        /// Grouping is read from each row. The page is ordered with groups first, then by index.
        /// Results go to the same context members as in List.
        /// </summary>
        private bool Search(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                List<General> list = new List<General>();
                General entity = context.Entity as General;
                List<KeyValuePair<string, object>> args = context.Parameter as List<KeyValuePair<string, object>>;
                KeyValuePair<string, object> PageIndex = args.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> PageSize = args.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> Date = args.Find(i => i.Key == "Date");
                KeyValuePair<string, object> WithFields = args.Find(i => i.Key == "WithFields");
                KeyValuePair<string, object> Keyword = args.Find(i => i.Key == "Keyword");
                KeyValuePair<string, object> IncludeAll = args.Find(i => i.Key == "IncludeAll");

                string sql = "select a.id,a.[datetime] from [system.entity.transaction.Invoice].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                sql += " and charindex(@namespace,a.[Namespace])=1";
                // The keyword is wrapped in % for LIKE, so "abc" matches any name containing abc.
                // Any wildcard characters inside the keyword keep their LIKE meaning.
                if (Keyword.Value != null)
                {
                    sql += " and (";
                    sql += "     a.[name]    like '%'+@keyword+'%' ";
                    sql += "  or a.[no]      =  @keyword ";
                    sql += "  or a.[id] = @keyword ";
                    sql += ")";
                }
                else
                {
                    // IncludeAll is tested only for presence. A pair whose value is false still
                    // counts, and it widens the search to the whole namespace.
                    if (IncludeAll.Value == null && !string.IsNullOrEmpty(entity.ID))
                    {
                        sql += " and [parent]=@id ";
                    }
                }




                if (context.User.DataScope == User.DataScope.PartPermission)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";

                }
                if (context.User.DataScope == User.DataScope.PersonalPermission)
                {
                    sql += " and ([employee]=@employee";
                    sql += " or [employee]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sql += " )";
                }
                SqlCommand command = connection.CreateCommand();


                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.Invoice].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                // grouping desc puts group rows (1) before entries (0) within the page; each set
                // is then sorted by index.
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = PageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = PageSize.Value;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                if (Keyword.Value != null)
                {
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = Keyword.Value;
                }
                if (context.User.DataScope == User.DataScope.PartPermission)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.PersonalPermission)
                {
                    command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader reader = command.ExecuteReader();
                // Same row-count result and page rounding as in List; PageCount is appended to the
                // caller's list.
                if (reader.Read())
                {
                    int rows = (int)reader[0];
                    int pageCount = (int)Math.Ceiling((decimal)(rows / int.Parse(PageSize.Value.ToString())));
                    if (rows % int.Parse(PageSize.Value.ToString()) != 0) pageCount++;
                    if (pageCount < 1) pageCount = 1;
                    args.Add(new KeyValuePair<string, object>("PageCount", pageCount));

                }
                if (reader.NextResult())
                {

                    while (reader.Read())
                    {
                        General item = new General();
                        item.ID = (string)reader["ID"];
                        item.Name = (string)reader["Name"];

                        // Unlike List, Grouping comes from the row, because group rows can appear
                        // in search results.
                        item.Grouping = (bool)reader["Grouping"];

                        item.Namespace = (string)reader["Namespace"];

                        item.CreatorName = (string)reader["CreatorName"];

                        item.Parent = (string)reader["Parent"];

                        item.Amount = (decimal)reader["Amount"];
                        item.AuditorName = (string)reader["AuditorName"];
                        item.CompanyName = (string)reader["CompanyName"];
                        item.Company = (string)reader["Company"];
                        item.Creator = (string)reader["Creator"];
                        item.OrganizationName = (string)reader["OrganizationName"];
                        item.Posting = (bool)reader["Posting"];
                        item.Attachments = (int)reader["Attachments"];
                        item.Index = (int)reader["index"];
                        item.Approved = (bool)reader["approved"];

                        list.Add(item);
                    }
                }

                reader.Close();

                context.Data = list;
                context.Parameter = args;
                if ((bool)WithFields.Value)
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
        #endregion

        #endregion

        #region Public method
        #region 装载销售开票资料
        /// <summary>
        /// base.Load fills the shared fields first, and its false result, meaning nothing was
        /// loaded, is passed on. Group entities stop there. Otherwise the header comes from the
        /// general table, and detail rows in rowno order replace entity.List. If no header row
        /// exists, the method returns true and leaves List unchanged.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                if (!base.Load(connection, entity)) { return false; }
                if (entity.Grouping) //不装载
                {
                    return true;
                }
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.transaction.Invoice].[general] where [id]=@id";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.Company = (string)reader["company"];
                        entity.CompanyName = (string)reader["companyname"];

                        entity.Type = (string)reader["type"];
                        entity.Note = (string)reader["note"];
                        
                        entity.Amount = (decimal)reader["amount"];
                        // The header reader is closed before the command runs again on the same
                        // connection. The @id parameter stays in place, so only the text changes
                        // for the detail query.
                        reader.Close();
                        entity.List.Clear();
                        command.CommandText = "select * from [system.entity.transaction.Invoice].[list] where [transaction]=@id order by [rowno] asc";
                        using (SqlDataReader sqlReader = command.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                General.InvoiceRow listEntity = new General.InvoiceRow();
                                listEntity.ID = (string)sqlReader["id"];
                                // The owner link is taken from the parent entity rather than read
                                // from the row.
                                listEntity.Transaction = entity.ID;
                                listEntity.Reference = (string)sqlReader["reference"];
                                listEntity.Type = (string)sqlReader["type"];
                                listEntity.Explanation= (string)sqlReader["explanation"];
                                listEntity.AMT = (decimal)sqlReader["amt"];
                                listEntity.Invoiced = (decimal)sqlReader["Invoiced"];
                                listEntity.Amount = (decimal)sqlReader["amount"];
                                listEntity.Mem = (string)sqlReader["mem"];
                                listEntity.RowNo= (int)sqlReader["rowno"];
                                listEntity.Flag= (int)sqlReader["Flag"];
                               
                                entity.List.Add(listEntity);
                            }
                            sqlReader.Close();

                        }


                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 保存销售开票资料
        /// <summary>
        /// Writes the shared part through base.Save, then, for non-group entities, the header and
        /// detail rows, all in one transaction. A caller-supplied transaction is used as is and
        /// left for the caller to commit. When none is passed, Save owns its transaction and
        /// commits or rolls it back itself.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                //未传入事务时，这里开启事务
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // base.Save runs inside the same transaction, so a later failure here rolls back
                // its writes too when Save owns the transaction.
                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }
                // Group entities carry only the shared part, so they have no header or detail rows
                // here.
                if (!entity.Grouping) //不保存明细
                {
                    SqlCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "[system.entity.transaction.Invoice].[update]";
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                    command.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = entity.Company;
                    command.Parameters.Add("@companyName", SqlDbType.NVarChar, 100).Value = entity.CompanyName;

                    command.Parameters.Add("@Type", SqlDbType.NVarChar, 10).Value = entity.Type;
                    command.Parameters.Add("@Note", SqlDbType.NVarChar, 100).Value = entity.Note;
                   
                    command.Parameters.Add("@Amount", SqlDbType.Decimal).Value = entity.Amount;
                    // The header goes through a stored procedure. The detail rows are then
                    // replaced as a whole: all rows are deleted and the kept ones are inserted
                    // again, so rows removed from List disappear from the table.
                    command.ExecuteNonQuery();
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "delete from [system.entity.transaction.Invoice].[list] where [transaction]=@transaction";
                    // The same command is reused with different parameter sets, so its parameters
                    // are cleared before each new statement.
                    command.Parameters.Clear();
                    command.Parameters.Add("@transaction", SqlDbType.NVarChar,38).Value= entity.ID;
                    command.ExecuteNonQuery();
                    int i = 0;
                    foreach (General.InvoiceRow sqlEntity in entity.List)
                    {
                        // Rows with zero Amount are skipped, and rowno is renumbered over the kept
                        // rows. Amounts 5, 0 and 7 are stored as rowno 1 and 2, so the stored
                        // numbers can differ from the RowNo values in memory.
                        if (sqlEntity.Amount == decimal.Zero)
                        {
                            continue;
                        }
                        i++;
                        command.CommandText = "insert [system.entity.transaction.Invoice].[list] ([id],[transaction],reference,[type],explanation,amt,invoiced,amount,mem,rowno,flag) select @id,@transaction,@reference,@type,@explanation,@amt,@invoiced,@amount,@mem,@rowno,@flag";
                        command.Parameters.Clear();
                        command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = sqlEntity.ID;
                        command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        command.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = sqlEntity.Reference;
                        command.Parameters.Add("@type", SqlDbType.Char, 10).Value = sqlEntity.Type;
                        command.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = sqlEntity.Explanation;
                        command.Parameters.Add("@amt", SqlDbType.Decimal).Value = sqlEntity.AMT;
                        command.Parameters.Add("@invoiced", SqlDbType.Decimal).Value = sqlEntity.Invoiced;
                        command.Parameters.Add("@amount", SqlDbType.Decimal).Value = sqlEntity.Amount;
                        // A null memo is stored as an empty string.
                        command.Parameters.Add("@mem", SqlDbType.NVarChar, 100).Value = sqlEntity.Mem == null ? string.Empty : sqlEntity.Mem;
                        command.Parameters.Add("@rowno", SqlDbType.Int).Value = i;
                        command.Parameters.Add("@flag", SqlDbType.Int).Value = sqlEntity.Flag;
                        
                        command.ExecuteNonQuery();
                    }
                }
                // Commits only a transaction this method opened; a caller's transaction stays
                // open.
                if (transaction != null & ownsTransaction)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back only an owned transaction, leaving a caller's transaction to the
                // caller, and rethrows the exception.
                if (transaction != null & ownsTransaction)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
            
        }

        /// <summary>
        /// Builds a new invoice proposal from trades that are posted, have tax above zero and are
        /// not fully invoiced, oldest first. Company, Type and TradeID are optional filters. Each
        /// trade becomes a row with Amount 0 for the user to fill in, and Save later drops rows
        /// still at zero.
        /// </summary>
        General Load(SqlConnection connection,List<KeyValuePair<string,object>> Params)
        {
            KeyValuePair<string, object> Company = Params.Find(i => i.Key == "Company");
            KeyValuePair<string, object> TradeID = Params.Find(i => i.Key == "TradeID");
            KeyValuePair<string, object> Type= Params.Find(i => i.Key == "Type");
            General sql = new General();
            // Convert.ToString returns an empty string for a null value, so a missing Type yields
            // an empty Type here.
            sql.Type = Convert.ToString(Type.Value);
            try
            {
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                string condition = "select [id],[type]";
                // The explanation prefixes the trade NO with a label chosen by type AR or AP. For
                // any other type the case has no else branch and gives NULL.
                condition+=" ,(case [type] when 'AR' then '销售' when 'AP' then '采购' end+[NO]) explanation";
                // The trade and invoiced amounts are converted by its exchange rate, so AMT,
                // Invoiced and Net are in the converted currency. Example: 100 at a rate of 6.5
                // gives AMT 650.
                condition+=" ,Amount*ExchangeRate Amount,Invoiced*ExchangeRate Invoiced,company,companyname,flag";
                condition += " from [system.entity.transaction.trade].[view] a";
                condition+=" where amount<>invoiced and posting=1 and tax>0 ";
                // Each filter is added only when its key has a non-null value, and its parameter
                // is bound together with the condition.
                if (Company.Value != null)
                {
                    condition += " and [company]=@company";
                    command.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = Company.Value;
                }
                if (Type.Value != null)
                {
                    condition += " and [type]=@type";
                    command.Parameters.Add("@type", SqlDbType.NVarChar, 2).Value = Type.Value;
                }
                if (TradeID.Value != null)
                {
                    condition += " and [id]=@TradeID";
                    command.Parameters.Add("@TradeID", SqlDbType.NVarChar, 38).Value = TradeID.Value;
                }
                condition+=" order by [datetime] asc ";

                command.CommandText= condition;
                SqlDataReader reader= command.ExecuteReader();
                int rowNo = 0;
                while (reader.Read())
                {
                    // The header company fields are overwritten for each trade, so the result
                    // keeps the last trade's values. With a Company filter, all rows share that
                    // company anyway.
                    sql.Company= (string)reader["company"];
                    sql.CompanyName = (string)reader["companyname"];
                    Invoice.General.InvoiceRow data = new General.InvoiceRow();
                    // New GUIDs mean that saving inserts fresh detail rows rather than reusing
                    // trade ids; the trade id is kept in Reference.
                    data.ID = Utility.NewGUID();
                    data.Reference = (string)reader["id"];
                    data.Type = (string)reader["type"];
                    data.Explanation = (string)reader["explanation"];
                    data.AMT = (decimal)reader["amount"];
                    data.Invoiced = (decimal)reader["invoiced"];
                    // Net is the part still to invoice. AMT 650 with Invoiced 200 gives Net 450.
                    data.Net = data.AMT - data.Invoiced;
                    data.Amount = 0;
                    data.Flag = (int)reader["Flag"];
                    // RowNo counts 1, 2, 3 and so on in trade date order.
                    rowNo++;
                    data.RowNo = rowNo;
                    sql.List.Add(data);
                }
                // When no trades match, the returned invoice has an empty list, and its company
                // fields are never assigned by this method.
                reader.Close();
            }
            catch
            {
                throw;
            }
            return sql;
        }

        #endregion
        #endregion


    }
}
