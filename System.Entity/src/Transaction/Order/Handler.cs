/*
 * Serves order commands for General entities. Execute first offers the context to any registered
 * sub-handlers. If none of them reports Succeed and the result is still PleaseWait, it dispatches
 * on the command to a private On* method. Each On* method opens a connection, runs one operation,
 * stores Succeed (or Failed plus the caught exception) on the context, and closes the connection
 * in finally. List and Search page a filtered id query inside one SQL batch and map view rows into
 * General models. Load and Save read and write the order header and its rows on top of the base
 * class's general record, and Save keeps all of its writes in one transaction.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using Transaction = System.Entity.Transaction;
using Company = System.Entity.Company;
using User = System.Entity.User;
using System.Entity;
namespace System.Entity.Transaction.Order
{
    /// <summary>
    /// IHandler is implemented explicitly, so Execute and IHandlerCollection are reachable only
    /// through an IHandler reference. Load and Save are public so that callers which already hold a
    /// connection can use them.
    /// </summary>
    public class Handler : Transaction.Handler, IHandler
    {
        /// <summary>
        /// Backing list for sub-handlers. It stays null until the collection is first read through
        /// the interface, so Execute skips the sub-handler loop when nothing was ever registered.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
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
        #region IHandler 成员
        /// <summary>
        /// Returns the same context it receives, except where an On* method assigns a new one.
        /// Callers read Result, Data, Value, Tag, Parameter and Exception from it afterwards.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            // Contexts for any other entity type are returned untouched, with Result exactly as it
            // came in.
            if (!(context.Entity is General)) return context;
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler handler in m_IHandlerCollection)
                {
                    // The first sub-handler whose returned context reports Succeed ends the call,
                    // so later sub-handlers and the built-in commands do not run. A sub-handler
                    // that fails or waits does not stop the loop.
                    if (handler.Execute(context).Result == CommandResult.Succeed) return context;
                }
            }
            // Only a context that is still waiting is served here. If a sub-handler set Failed or
            // any other result, the switch is skipped and that result is returned.
            if (context.Result == CommandResult.PleaseWait)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                        context = OnCreate(context);
                        break;
                    // Instance and Load share OnLoad. With no parameters it reloads the entity;
                    // with parameters it builds a copy of a posted order.
                    case CommandType.Instance:
                    case CommandType.Load:
                        context = OnLoad(context);
                        break;
                    case CommandType.Update:
                        context = OnUpdate(context);
                        break;
                    case CommandType.Save:
                        context = OnSave(context);
                        break;
                    // PartsPrice gets no handling of its own and is served as a plain paged List.
                    case CommandType.PartsPrice:
                    case CommandType.List:
                        context = OnList(context);
                        break;
                    // The folders search with Search: the same paged keyword search as Query.
                    case CommandType.Search:
                    case CommandType.Query:
                        context = OnSearch(context);
                        break;
                    case CommandType.Posting:
                        context = OnPosting(context);
                        break;
                    case CommandType.Delete:
                        context = OnDelete(context);
                        break;
                    // Any other command leaves Result at PleaseWait.
                    default:
                        break;
                }
            }

            return context;
        }
        #endregion
        /// <summary>
        /// Deletes through the base class's Delete. When Delete returns false, Result is left as it
        /// came in rather than set to Failed; only an exception produces Failed.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = context.Entity as General;
                connection = OpenConnection(context);
                if (Delete(connection, context,false))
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
                // If OpenConnection threw, connection is still null when it reaches
                // CloseConnection.
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Posts through the base class, then reloads the order so the caller receives its state
        /// after posting. Result is Succeed once posting succeeds, even if the reload returns
        /// false, in which case Data keeps its earlier value.
        /// </summary>
        private Context OnPosting(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (Posting(connection, context))
                {
                    General entity = context.Entity as General;
                    if (Load(connection, entity))
                    {
                        context.Data = entity;
                    }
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
        /// <summary>
        /// Runs the keyword search used by both Search and Query. With no Parameter, no query runs
        /// and Result is Succeed with Data unchanged. Any exception from Search, including the one
        /// thrown on a false return, is stored on the context with Result Failed.
        /// </summary>
        private Context OnSearch(Context context)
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
                context.Result = CommandResult.Succeed;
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
        /// <summary>
        /// Runs the paged folder or date listing. As in OnSearch, a null Parameter skips the query
        /// but still reports Succeed.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);

                if (context.Parameter != null)
                    if (!List(connection, context))
                        throw new Exception("List data failed");
                context.Result = CommandResult.Succeed;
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
        /// <summary>
        /// Builds a blank order in memory for the client to fill in. The connection is opened and
        /// closed, but nothing is read or written, so the order exists only as context.Data until a
        /// Save command stores it. Employee, organization, creator and editor come from the current
        /// user, and the company starts as Company.General.DEFAULT.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);

                General entity = new General();
                // A purchase (.PO) or sale (.SO) order, as the folder asks.
                if (!string.IsNullOrEmpty((context.Entity as General).Namespace)) entity.Namespace = (context.Entity as General).Namespace;
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
                entity.Name = string.Empty;
                entity.Posting = false;
                entity.Company = Company.General.DEFAULT;
                entity.CompanyName = string.Empty;
                entity.EndUser = string.Empty;
                entity.EndUserName = string.Empty;
                entity.Employee = context.User.Employee;
                entity.EmployeeName = context.User.EmployeeName;
                entity.Organization = context.User.Organization;
                entity.OrganizationName = context.User.OrganizationName;



                // The editor starts equal to the creator. OnSave overwrites it with whoever saves.
                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.UserName;
                entity.Editor = entity.Creator;
                entity.EditorName = entity.CreatorName;
                context.Data = entity;
                context.Result = CommandResult.Succeed;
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
        /// <summary>
        /// Has two modes, chosen by whether context.Parameter is null.
        /// </summary>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = context.Entity as General;

                // With no parameters, the entity passed in is reloaded by its ID. When Load
                // returns false, Data is not set and Result stays as it came in.
                if (context.Parameter == null)
                {
                    if (Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = CommandResult.Succeed;
                    }
                }
                else
                {
                    // With parameters, Data becomes a new unsaved copy of a posted order, or null
                    // when no OrderID was given. Result is Succeed in both cases.
                    List<KeyValuePair<string, object>> Params = context.Parameter as List<KeyValuePair<string, object>>;

                    context.Data = Load(connection, Params);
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
        /// <summary>
        /// Handles only the suspend toggle. Tag must read "Change" and Parameter must read
        /// "Suspended". Any other pair leaves Result as it came in. The connection is opened from
        /// context.Database rather than from the whole context.
        /// </summary>
        private Context OnUpdate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = context.Entity as General;
                connection = OpenConnection(context.Database);
                // Both Tag and Parameter are read with ToString, so a null in either throws here,
                // and the exception is recorded as Failed.
                if (context.Tag.ToString() == "Change" && context.Parameter.ToString() == "Suspended")
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        // The batch reads the current flag into @suspended, sets suspended to its
                        // negation and selects ~@suspended as context.Value. If no row has this
                        // ID, @suspended stays NULL and ~NULL is NULL, so ExecuteScalar returns
                        // DBNull while Result is still Succeed.
                        command.CommandText = "declare @suspended bit ";
                        command.CommandText += "update [system.entity].[general] set @suspended=suspended,suspended=~@suspended where [id]=@id ";
                        command.CommandText += " select ~@suspended ";
                        command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                        context.Value = command.ExecuteScalar();
                        context.Result = CommandResult.Succeed;
                    }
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
        /// <summary>
        /// Stamps the current user as editor, then calls Save with no outer transaction, so Save
        /// begins and commits its own. EditorName comes from user.Name, whereas OnCreate uses
        /// UserName. A false return from Save leaves Result as it came in.
        /// </summary>
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = context.Entity as General;

                User.General user = context.User;
                entity.Editor = user.ID;
                entity.EditorName = user.Name;


                if (Save(connection, entity, null))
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
        /// <summary>
        /// Fills context.Data with one page of orders. The page covers the folder in
        /// context.Entity, or a single day's orders when the entity has no ID. It also appends
        /// PageCount to the parameter list. Page 1 additionally puts LoadDirectory's result into
        /// context.Value, and WithFields puts LoadFields' result into context.Tag. The method
        /// returns true or throws; it never returns false.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> models = new List<General>();
                General entity = context.Entity as General;
                // The entity is the folder being browsed. A folder that loads and is marked
                // Deleted stops the listing with an exception. A folder that fails to load is not
                // treated as an error, and listing goes on with the fields it already had.
                if (Load(connection, entity))
                {
                    if (entity.Deleted)
                    {
                        throw new Exception("本对象已经被删除,无法浏览");
                    }
                }

                List<KeyValuePair<string, object>> Params = context.Parameter as List<KeyValuePair<string, object>>;
                // Find returns a default pair whose Value is null for an absent key, and each
                // optional filter below treats null as not given. PageIndex and PageSize are
                // always bound for paging. PageSize must parse as a non-zero integer for the page
                // count further down.
                KeyValuePair<string, object> inPageIndex = Params.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> inPageSize = Params.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> inData = Params.Find(i => i.Key == "Date");
                KeyValuePair<string, object> inWithFields = Params.Find(i => i.Key == "WithFields");
                KeyValuePair<string, object> inStatus = Params.Find(i => i.Key == "Status");
                KeyValuePair<string, object> inCompleted = Params.Find(i => i.Key == "Completed");

                // Val accepts a boxed number or numeric text, so both 1 and "1" count as the first
                // page. Only the first page carries the directory.
                if (Microsoft.VisualBasic.Conversion.Val(inPageIndex.Value) == 1)
                {
                    context.Value = LoadDirectory(connection, context.Entity as General);
                }

                // The inner query returns only ids and datetimes; full view rows are fetched later
                // for the current page's ids. Rows with grouping set are excluded, so the list
                // holds orders only, not folders.
                string sqltext = "select a.id,a.[datetime] from [system.entity.transaction.order].[view] a ";
                sqltext += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";

                // CHARINDEX equal to 1 is a prefix test. A @namespace of "X" matches "X" and
                // "X.Y", and also "XY".
                sqltext += " and charindex(@namespace,[Namespace])=1";
                // Without a folder ID the list is filtered by date. With a folder ID it is
                // filtered by parent, and the Date parameter is ignored even if given.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    if (inData.Value != null)
                    {
                        // DATEADD(d, DATEDIFF(d, 0, @date), 0) truncates @date to midnight. The
                        // two bounds therefore keep the whole calendar day: a @date of 15:30 keeps
                        // rows from 00:00 that day up to, but not including, 00:00 the next day.
                        sqltext += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        sqltext += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }
                }
                else
                {
                    sqltext += " and [parent]=@id ";
                }

                if (inStatus.Value != null)
                {
                    sqltext += " and [status]=@status ";
                }
                if (inCompleted.Value != null)
                {
                    sqltext += " and [completed]=@completed";
                }


                // Organization scope admits rows from the user's organization and the ids
                // [Descendant] returns for it with -1, rows with no organization, shared rows, and
                // rows granted to the user in [visibility]. A DataScope other than Organization or
                // Employee adds no restriction at all.
                if (context.User.DataScope == User.DataScope.Organization)
                {
                    sqltext += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sqltext += " or [organization]='' or shared=1 ";
                    sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sqltext += " )";
                }
                // Employee scope admits the user's own rows, rows with no employee, shared rows,
                // and rows granted to the user in [visibility].
                if (context.User.DataScope == User.DataScope.Employee)
                {
                    sqltext += " and ([employee]=@employee";
                    sqltext += " or [employee]='' or shared=1 ";
                    sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sqltext += " )";
                }
                using (SqlCommand command = connection.CreateCommand())
                {
                    // The whole paging runs in one batch that returns two result sets, so only one
                    // page of full rows crosses the connection.
                    command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                    command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                    command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                    // The identity column numbers the matches 1..n in datetime-descending order.
                    // @@ROWCOUNT, read right after the insert, is the total match count and
                    // becomes the first result set.
                    command.CommandText += " insert into @indextable (id) select id  from (" + sqltext + ") a order by [datetime] desc";
                    command.CommandText += " select @@rowcount ";
                    // Keeps row numbers PageLowerBound+1 through PageUpperBound. For example,
                    // PageIndex 3 with PageSize 20 gives bounds 40 and 60, so rows 41 to 60
                    // remain. A page past the end keeps nothing, and the second result set is
                    // empty.
                    command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                    // The second result set joins the kept ids back to the view. It reorders them
                    // by datetime, then sn, grouping and index.
                    command.CommandText += " select a.* from  [system.entity.transaction.order].[view] a,@indextable idx ";
                    command.CommandText += " where a.id=idx.id ";
                    command.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";


                    // @id and @userid are bound on every call, even when the built SQL has no
                    // parent filter or no scope clause that uses them.
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    if (inData.Value != null) command.Parameters.Add("@Date", SqlDbType.DateTime).Value = inData.Value;
                    if (inStatus.Value != null) command.Parameters.Add("@Status", SqlDbType.NVarChar, 100).Value = inStatus.Value;
                    if (inCompleted.Value != null) command.Parameters.Add("@Completed", SqlDbType.Bit).Value = inCompleted.Value;

                    if (context.User.DataScope == User.DataScope.Organization)
                    {
                        command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                    }
                    if (context.User.DataScope == User.DataScope.Employee)
                    {
                        command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                    }
                    command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                    command.Parameters.Add("@pageindex", SqlDbType.Int).Value = inPageIndex.Value;
                    command.Parameters.Add("@pagesize", SqlDbType.Int).Value = inPageSize.Value;
                    // A size of -1 makes @namespace an NVARCHAR(MAX) parameter.
                    command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // totalCount / pageSize is integer division, so Math.Ceiling has
                            // nothing left to round, and the remainder check adds the partial
                            // page. For 45 rows at 20 per page, 45/20 = 2 with remainder 5, giving
                            // 3 pages. Zero rows give 0, which is raised to 1, so there is always
                            // at least one page.
                            int totalCount = (int)reader[0];
                            int pageCount = (int)Math.Ceiling((decimal)(totalCount / int.Parse(inPageSize.Value.ToString())));
                            if ((totalCount % int.Parse(inPageSize.Value.ToString())) != 0)
                                pageCount = pageCount + 1;
                            if (pageCount < 1) pageCount = 1;
                            // PageCount is appended to the caller's own list, which is handed back
                            // as context.Parameter. Calling again with the same list adds a second
                            // PageCount entry, and Find would return the first one.
                            Params.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                        }
                        if (reader.NextResult())
                        {
                            while (reader.Read())
                            {

                                // Every column is cast directly, so a NULL in any of these view
                                // columns throws InvalidCastException and the whole listing fails.
                                General model = new General();

                                model.ID = (string)reader["ID"];
                                model.Name = (string)reader["Name"];
                                model.Namespace = (string)reader["Namespace"];
                                model.Parent = (string)reader["Parent"];
                                model.Datetime = (DateTime)reader["Datetime"];
                                model.SN = (int)reader["SN"];
                                model.NO = (string)reader["No"];
                                model.CreatorName = (string)reader["CreatorName"];
                                model.EmployeeName = (string)reader["EmployeeName"];
                                // Grouping is fixed to false here because the inner query already
                                // excluded grouping rows.
                                model.Grouping = false;
                                model.Company = (string)reader["Company"];
                                model.CompanyName = (string)reader["CompanyName"];
                                model.Status = (string)reader["Status"];
                                model.Contact = (string)reader["Contact"];

                                model.Total = (decimal)reader["Total"];
                                model.Amount = (decimal)reader["Amount"];
                                model.Discount = (decimal)reader["Discount"];

                                model.Tax = (decimal)reader["Tax"];

                                model.Web = (bool)reader["Web"];
                                model.Posting = (bool)reader["Posting"];
                                model.Comment = (string)reader["Comment"];
                                model.Completed = (bool)reader["Completed"];


                                model.Quantity = (decimal)reader["Quantity"];

                                model.ARR = (decimal)reader["ARR"];
                                model.APR = (decimal)reader["APR"];
                                model.CurrencyName = (string)reader["CurrencyName"];
                                model.ExchangeRate = (decimal)reader["ExchangeRate"];
                                model.Attachments = (int)reader["Attachments"];

                                model.Index = (int)reader["index"];

                                model.Suspended = (bool)reader["Suspended"];
                                model.Approved = (bool)reader["approved"];
                                models.Add(model);
                            }
                        }
                        reader.Close();
                    }
                }

                context.Data = models;
                context.Parameter = Params;
                // WithFields must be present with a bool value. A missing key leaves Value null,
                // and unboxing it throws.
                if ((bool)inWithFields.Value)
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
        /// Works like List but filters by keyword, and it can return folders as well as orders.
        /// With a Keyword, it matches across the whole namespace prefix. Without one, results stay
        /// inside the folder unless IncludeAll is present. There is no date, status or completed
        /// filter, no deleted-folder check and no directory load.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<General> resources = new List<General>();

                General entity = context.Entity as General;

                List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
                KeyValuePair<string, object> inPageIndex = parameters.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> inPageSize = parameters.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> inData = parameters.Find(i => i.Key == "Date");
                KeyValuePair<string, object> inWithFields = parameters.Find(i => i.Key == "WithFields");


                KeyValuePair<string, object> inKeyword = parameters.Find(i => i.Key == "Keyword");
                KeyValuePair<string, object> inIncludeAll = parameters.Find(i => i.Key == "IncludeAll");


                string sqltext = "select a.id,a.[datetime] from [system.entity.transaction.order].[view] a ";
                // The grouping filter is inside a SQL comment, so folder rows can appear beside
                // orders.
                sqltext += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";

                sqltext += " and charindex(@namespace,[Namespace])=1";

                if (inKeyword.Value != null)
                {

                    sqltext += " and (";
                    // The keyword is concatenated into the LIKE pattern, so % and _ inside it act
                    // as wildcards. The no and id tests need an exact match.
                    sqltext += "     a.[name]    like '%'+@keyword+'%' ";
                    sqltext += "  or a.[no]      =  @keyword ";
                    sqltext += "  or a.[id] = @keyword ";
                    sqltext += ")";
                }
                else if (inIncludeAll.Value == null && !string.IsNullOrEmpty(entity.ID))
                {
                    sqltext += " and [parent]=@id ";
                }



                if (context.User.DataScope == User.DataScope.Organization)
                {
                    sqltext += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sqltext += " or [organization]='' or shared=1 ";
                    sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sqltext += " )";
                }
                if (context.User.DataScope == User.DataScope.Employee)
                {
                    sqltext += " and ([employee]=@employee";
                    sqltext += " or [employee]='' or shared=1 ";
                    sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sqltext += " )";
                }
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                    command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                    command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                    command.CommandText += " insert into @indextable (id) select id  from (" + sqltext + ") a order by [datetime] desc";
                    command.CommandText += " select @@rowcount ";
                    command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                    command.CommandText += " select a.* from  [system.entity.transaction.order].[view] a,@indextable idx ";
                    command.CommandText += " where a.id=idx.id ";
                    // As in List, the page is chosen by datetime descending. Unlike List, the page
                    // is displayed with folders first and then by index.
                    command.CommandText += " order by a.[grouping] desc,a.[index]";


                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                    command.Parameters.Add("@pageindex", SqlDbType.Int).Value = inPageIndex.Value;
                    command.Parameters.Add("@pagesize", SqlDbType.Int).Value = inPageSize.Value;
                    command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                    if (inKeyword.Value != null) command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = inKeyword.Value;

                    if (context.User.DataScope == User.DataScope.Organization)
                    {
                        command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                    }
                    if (context.User.DataScope == User.DataScope.Employee)
                    {
                        command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                    }
                    command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            int totalCount = (int)reader[0];
                            int pageCount = (int)Math.Ceiling((decimal)(totalCount / int.Parse(inPageSize.Value.ToString())));
                            if ((totalCount % int.Parse(inPageSize.Value.ToString())) != 0)
                                pageCount = pageCount + 1;
                            if (pageCount < 1) pageCount = 1;
                            parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                        }
                        if (reader.NextResult())
                        {
                            while (reader.Read())
                            {

                                General model = new General();

                                model.ID = (string)reader["ID"];
                                model.Name = (string)reader["Name"];
                                // Grouping is read from the row here, since folder rows are not
                                // filtered out. EndUser and EndUserName are mapped; Datetime and
                                // EmployeeName are not.
                                model.Grouping = (bool)reader["Grouping"];
                                model.Namespace = (string)reader["Namespace"];
                                model.CreatorName = (string)reader["CreatorName"];
                                model.Parent = (string)reader["Parent"];
                                model.Company = (string)reader["Company"];
                                model.CompanyName = (string)reader["CompanyName"];
                                model.EndUser = (string)reader["EndUser"];
                                model.EndUserName = (string)reader["EndUserName"];
                                model.Status = (string)reader["Status"];

                                model.SN = (int)reader["SN"];
                                model.NO = (string)reader["No"];
                                model.Contact = (string)reader["Contact"];

                                model.Total = (decimal)reader["Total"];
                                model.Amount = (decimal)reader["Amount"];
                                model.Discount = (decimal)reader["Discount"];

                                model.Tax = (decimal)reader["Tax"];

                                model.Web = (bool)reader["Web"];
                                model.Posting = (bool)reader["Posting"];
                                model.Comment = (string)reader["Comment"];
                                model.Completed = (bool)reader["Completed"];


                                model.Quantity = (decimal)reader["Quantity"];

                                model.ARR = (decimal)reader["ARR"];
                                model.APR = (decimal)reader["APR"];
                                model.CurrencyName = (string)reader["CurrencyName"];
                                model.ExchangeRate = (decimal)reader["ExchangeRate"];
                                model.Attachments = (int)reader["Attachments"];

                                model.Index = (int)reader["index"];

                                model.Suspended = (bool)reader["Suspended"];
                                model.Approved = (bool)reader["approved"];
                                resources.Add(model);
                            }
                        }
                        reader.Close();
                    }
                }
                context.Data = resources;
                context.Parameter = parameters;
                // Same precondition as in List: WithFields must be present as a bool, or the
                // unboxing throws.
                if ((bool)inWithFields.Value)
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
        /// Loads one order in full. The base class loads the common general record first. For a
        /// non-folder entity, this method then reads the order header and replaces entity.List with
        /// the stored rows in rowno order. It returns false only when the base load fails. A
        /// missing header row still returns true, leaving the header fields and List as they were.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {

            try
            {
                if (!base.Load(connection, entity)) return false;
                // Folders carry no order header or rows, so the base record is all there is to
                // load for them.
                if (entity.Grouping) return true;
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.transaction.order].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.Company = (string)reader["company"];
                        entity.CompanyName = (string)reader["companyname"];
                        entity.Contact = (string)reader["contact"];
                        entity.Status = (string)reader["status"];
                        entity.TaxCode = (int)reader["taxcode"];
                        entity.Tax = (decimal)reader["tax"];
                        entity.Total = (decimal)reader["total"];
                        entity.Discount = (decimal)reader["discount"];
                        entity.Amount = (decimal)reader["amount"];
                        entity.Web = (bool)reader["web"];
                        entity.Currency = (string)reader["Currency"];
                        entity.CurrencyName = (string)reader["CurrencyName"];
                        entity.ExchangeRate = (decimal)reader["ExchangeRate"];

                        entity.Quantity = (decimal)reader["Quantity"];
                        entity.ARR = (decimal)reader["ARR"];
                        entity.APR = (decimal)reader["APR"];

                        // The header reader is closed before the same command runs the row query.
                        // Without multiple active result sets, a connection allows only one open
                        // reader at a time.
                        reader.Close();

                        // Clearing first means a reload replaces the rows instead of appending a
                        // second copy of them.
                        entity.List.Clear();
                        command.CommandText = "select * from [system.entity.transaction.order].[list] where [transaction]=@id  order by [rowno] asc";
                        using (SqlDataReader rows = command.ExecuteReader())
                        {
                            while (rows.Read())
                            {
                                General.OrderRow row = new General.OrderRow();
                                row.ID = (string)rows["id"];
                                // Transaction is set from the entity rather than read from the
                                // row, which ties each row to its loaded order in memory.
                                row.Transaction = entity.ID;

                                row.Item = (string)rows["item"];
                                row.Explanation = (string)rows["explanation"];
                                row.Spec = (string)rows["Spec"];
                                row.PN = (string)rows["pn"];

                                row.Quantity = (decimal)rows["quantity"];
                                row.Price = (decimal)rows["price"];
                                row.Total = (decimal)rows["total"];
                                row.Tax = (decimal)rows["tax"];
                                row.TaxRate = (decimal)rows["taxrate"];
                                row.Discount = (decimal)rows["discount"];
                                row.ARR = (decimal)rows["arr"];
                                row.APR = (decimal)rows["apr"];
                                row.Amount = (decimal)rows["amount"];
                                row.Currency = (string)rows["Currency"];
                                row.CurrencyName = (string)rows["CurrencyName"];
                                row.Color = (string)rows["Color"];
                                row.ColorName = (string)rows["ColorName"];
                                row.Size = (string)rows["Size"];
                                row.SizeName = (string)rows["SizeName"];
                                
                                row.ExchangeRate = (decimal)rows["exchangerate"];
                                row.RowNo = (int)rows["rowno"];
                                row.Database = (string)rows["Database"];
                                
                                
                                entity.List.Add(row);
                            }
                            rows.Close();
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
        /// <summary>
        /// Writes the base general record first. For a non-folder entity it then writes the header
        /// through the [update] stored procedure and replaces every stored row with the current
        /// list. When no transaction is passed, Save begins one, commits it at the end and rolls it
        /// back on an exception. A passed transaction is used but never committed or rolled back
        /// here; that stays with the caller.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                // ownsTransaction records whether this call began the transaction. The commit and
                // rollback below apply only in that case.
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }
                if (!entity.Grouping)
                {
                    // One command object is reused for the header, the delete and every insert. It
                    // carries the transaction, which each command needs while the connection has a
                    // transaction open.
                    System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "[system.entity.transaction.order].[update]";
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = entity.Company;
                    command.Parameters.Add("@companyname", SqlDbType.NVarChar, 100).Value = entity.CompanyName;
                    command.Parameters.Add("@enduser", SqlDbType.NVarChar, 38).Value = entity.EndUser;
                    command.Parameters.Add("@enduserName", SqlDbType.NVarChar, 100).Value = entity.EndUserName;
                    command.Parameters.Add("@contact", SqlDbType.NVarChar, -1).Value = entity.Contact;
                    command.Parameters.Add("@status", SqlDbType.NVarChar, 100).Value = entity.Status;
                    command.Parameters.Add("@taxcode", SqlDbType.Int).Value = entity.TaxCode;
                    command.Parameters.Add("@Quantity", SqlDbType.Decimal).Value = entity.Quantity;
                    command.Parameters.Add("@total", SqlDbType.Decimal).Value = entity.Total;
                    command.Parameters.Add("@tax", SqlDbType.Decimal).Value = entity.Tax;
                    command.Parameters.Add("@discount", SqlDbType.Decimal).Value = entity.Discount;
                    command.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                    command.Parameters.Add("@web", SqlDbType.Bit).Value = entity.Web;
                    command.Parameters.Add("@Currency", SqlDbType.NVarChar, 38).Value = entity.Currency;
                    command.Parameters.Add("@CurrencyName", SqlDbType.NVarChar, 100).Value = entity.CurrencyName;
                    command.Parameters.Add("@ExchangeRate", SqlDbType.Decimal).Value = entity.ExchangeRate;
                    command.ExecuteNonQuery();



                    command.CommandType = System.Data.CommandType.Text;
                    // Deleting and then inserting makes the stored rows match entity.List exactly.
                    // An empty list leaves the order with no rows.
                    command.CommandText = "delete from [system.entity.transaction.order].[list] where [transaction]=@transaction";
                    command.Parameters.Clear();
                    command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.ExecuteNonQuery();

                    // Row numbers are reassigned 1..n in list order, so the stored rowno ignores
                    // row.RowNo. A list of three rows is saved with rownos 1, 2 and 3.
                    int no = 0;

                    foreach (General.OrderRow orderRow in entity.List)
                    {
                        no++;
                        command.CommandText = "insert [system.entity.transaction.order].[list] ([id],[transaction],item,pn,explanation,spec,quantity,price,total,tax,taxrate,discount,amount,[currency],[currencyname],exchangerate,rowno,[database],Color,ColorName,Size,SizeName) ";
                        command.CommandText += " select @id,@transaction,@item,@pn,@explanation,@spec,@quantity,@price,@total,@tax,@taxrate,@discount,@amount,@currency,@currencyname,@exchangerate,@rowno,@database,@Color,@ColorName,@Size,@SizeName";

                        // Clearing on each pass leaves only the current row's values on the reused
                        // command.
                        command.Parameters.Clear();
                        command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = orderRow.ID;
                        command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = orderRow.Transaction;
                        command.Parameters.Add("@item", SqlDbType.NVarChar, 38).Value = orderRow.Item;
                        command.Parameters.Add("@pn", SqlDbType.NVarChar, 38).Value = orderRow.PN;
                        command.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = orderRow.Explanation;
                        command.Parameters.Add("@spec", SqlDbType.NVarChar, 100).Value = orderRow.Spec;
                        command.Parameters.Add("@quantity", SqlDbType.Decimal).Value = orderRow.Quantity;
                        command.Parameters.Add("@price", SqlDbType.Decimal).Value = orderRow.Price;
                        command.Parameters.Add("@total", SqlDbType.Decimal).Value = orderRow.Total;
                        command.Parameters.Add("@tax", SqlDbType.Decimal).Value = orderRow.Tax;
                        command.Parameters.Add("@taxrate", SqlDbType.Decimal).Value = orderRow.TaxRate;
                        command.Parameters.Add("@discount", SqlDbType.Decimal).Value = orderRow.Discount;
                        command.Parameters.Add("@amount", SqlDbType.Decimal).Value = orderRow.Amount;
                        // Currency and currency name are written as empty strings on every row,
                        // whatever the row holds.
                        command.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = string.Empty;
                        command.Parameters.Add("@currencyname", SqlDbType.NVarChar, 100).Value = string.Empty;

                        command.Parameters.Add("@Color", SqlDbType.NVarChar, 38).Value = orderRow.Color;
                        command.Parameters.Add("@ColorName", SqlDbType.NVarChar, 100).Value = orderRow.ColorName;
                        command.Parameters.Add("@Size", SqlDbType.NVarChar, 38).Value = orderRow.Size;
                        command.Parameters.Add("@SizeName", SqlDbType.NVarChar, 100).Value = orderRow.SizeName;


                        // AddWithValue infers the SQL type from the boxed value, here a decimal.
                        command.Parameters.AddWithValue("@exchangerate", orderRow.ExchangeRate);
                        command.Parameters.Add("@rowno", SqlDbType.Int).Value = no;
                        // A null Database is stored as an empty string.
                        command.Parameters.Add("@database", SqlDbType.NVarChar, 38).Value = orderRow.Database == null ? "" : orderRow.Database;
                        command.ExecuteNonQuery();
                    }

                }

                if (transaction != null && ownsTransaction)
                    transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On failure, a transaction begun here is rolled back before the exception is
                // rethrown. A caller's transaction is left for the caller to roll back.
                if (transaction != null && ownsTransaction)
                    transaction.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Builds an unsaved copy of a posted order; OnLoad takes this path when parameters are
        /// given. OrderID names the source order. The source must load and be posted, otherwise
        /// this throws. The copy keeps the source's lines and amounts but gets a new ID, an empty
        /// company and contact, and Posting false. It takes a new Namespace when one is given.
        /// Nothing is written to the database here.
        /// </summary>
        private General Load(SqlConnection connection, List<KeyValuePair<string,object>> Params)
        {
            KeyValuePair<string, object> inNamespace = Params.Find(i => i.Key == "Namespace");
            KeyValuePair<string, object> inOrderID = Params.Find(i => i.Key == "OrderID");

            // A missing OrderID key is not an error. The caller receives null as Data, with Result
            // Succeed.
            if (inOrderID.Value == null) return null;

            General entity = new General();
            try
            {
                
                entity.ID = inOrderID.Value.ToString();
                // Posting is checked only after a successful load, so a source that exists but is
                // not posted is refused in the same way as one that does not exist.
                if (Load(connection, entity) && entity.Posting)
                {
                    if (inNamespace.Value != null)
                    {
                        // A given Namespace replaces the source's, so the copy can land in a
                        // different namespace from the order it was made from.
                        entity.Namespace = inNamespace.Value.ToString();
                    }
                    
                    // The new ID is assigned before the rows are updated, so each row's
                    // Transaction points at the copy and not at the source order.
                    entity.ID = Utility.NewGUID();
                    entity.Company = string.Empty;
                    entity.CompanyName = string.Empty;
                    entity.Contact = string.Empty;
                    entity.Posting = false;
                    foreach (General.OrderRow row in entity.List)
                    {
                        // Rows get new IDs too, because Save inserts each row under its own ID.
                        row.ID = Utility.NewGUID();
                        row.Transaction = entity.ID;
                    }
                }
                else
                {
                    throw new Exception("原订单不存在或者未审核");
                }
            }
            catch
            {
                throw;
            }
            return entity;
        }
    }
}
