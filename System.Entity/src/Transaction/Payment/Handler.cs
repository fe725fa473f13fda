/*
 * Handles payment transactions for a command pipeline, backed by SQL Server. Execute first offers
 * the context to any child handlers, then sends the command to one of the private On* methods.
 * Each On* method opens a connection, does its work and writes the outcome into the shared
 * context: Result, Exception, Data, Value, Tag and the paging parameters. Load and Save build on
 * the base transaction handler. They add the payment header columns and the ordered payment rows,
 * so base.Load or base.Save always runs before the payment-specific SQL. Save takes an optional
 * outer transaction. The caller who opened that transaction is the one who commits it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace System.Entity.Transaction.Payment
{
    /// <summary>
    /// Payment handler that runs inside the handler chain and can hold child handlers of its own.
    /// </summary>
    public class Handler : System.Entity.Transaction.Handler, Infrastructure.IHandler
    {
        /// <summary>
        /// Stays null until the interface property below is first read. Execute checks it for null,
        /// so a handler with no children never builds an empty list.
        /// </summary>
        private List<Infrastructure.IHandler> m_IHandlerCollection;

        /// <summary>
        /// Creates the child list lazily on first access, so callers can add handlers without
        /// setting anything up first.
        /// </summary>
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                    m_IHandlerCollection = new List<Infrastructure.IHandler>();
                return m_IHandlerCollection;
            }
        }

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // Only payment General entities are handled here. Any other entity passes through with
            // its Result and Data left as they are.
            if (!(context.Entity is General))
                return context;

            // Child handlers get the first chance. The first one whose returned context reports
            // Success ends processing, and this handler's own logic is skipped.
            if (m_IHandlerCollection != null)
            {
                foreach (Infrastructure.IHandler handler in this.m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == Infrastructure.CommandResult.Success)
                        return context;
                }
            }

            // The local command runs only when no child has set a result. If a child reported
            // Failure, the context is returned with that failure and nothing is dispatched here.
            if (context.Result == Infrastructure.CommandResult.None)
            {
                // A command with no case below leaves the context unchanged, and its Result stays
                // None.
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Delete:
                        context = this.OnDelete(context);
                        break;
                    // Load and LoadAll share one path; OnLoad decides between them by whether a
                    // parameter list is present.
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.LoadAll:
                        context = this.OnLoad(context);
                        break;
                    case Infrastructure.CommandType.Create:
                        context = this.OnCreate(context);
                        break;
                    case Infrastructure.CommandType.Save:
                        context = this.OnSave(context);
                        break;
                    // List and Browse share the paged listing path.
                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.Browse:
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

        /// <summary>
        /// Deletes the entity through the base Delete on its own connection. Result becomes Success
        /// only when Delete returns true; otherwise it stays None. Any exception is stored on the
        /// context and not rethrown.
        /// </summary>
        private Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                General entity = context.Entity as General;
                connection = this.OpenConnection(context);
                if (this.Delete(connection, context, false))
                    context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                // Runs on every path, including after an exception, so the connection is not left
                // open.
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// 过帐
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Infrastructure.Context OnPosting(Infrastructure.Context context)
        {
            // After a successful posting the entity is reloaded on the same connection, so Data
            // carries its state after posting.
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (this.Posting(connection, context))
                {
                    General entity = context.Entity as General;
                    // Result is still Success if the reload finds nothing; Data is then simply
                    // left unset.
                    if (this.Load(connection, entity))
                        context.Data = entity;
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception e)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// A null Parameter counts as success with no data loaded. A false return from Search
        /// becomes an exception, so it is reported as Failure with that message.
        /// </summary>
        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);

                if (context.Parameter != null)
                    if (Search(connection, context) == false)
                        throw new Exception("search data failed");

                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Same pattern as OnSearch. With no parameter list nothing is queried and Result is
        /// Success; a false List result is turned into a Failure.
        /// </summary>
        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);

                if (context.Parameter != null)
                    if (List(connection, context) == false)
                        throw new Exception("List data failed");

                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Builds a new unsaved payment in memory and does not touch the database. It is marked
        /// New, with Index 0, Type 1 and not posted. Employee, organization, creator and editor all
        /// come from the current user.
        /// </summary>
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            try
            {
                General entity = new General
                {
                    Dirty = System.Entity.Dirty.New,
                    Index = 0,
					Type = 1,
					Posting=false,
		            Employee=context.User.Employee,
			        EmployeeName=context.User.EmployeeName,
		            Organization=context.User.Organization,
			        OrganizationName=context.User.OrganizationName,
            		Creator=context.User.ID,
			        CreatorName=context.User.UserName,
			        Editor=context.User.ID,
			        EditorName=context.User.UserName
                };
                // The caller receives the new entity through Data; it is written only later, by a
                // Save command.
                context.Data = entity;
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = e;
            }
            return context;
        }
        /// <summary>
        /// Has two modes. With no parameter list it reloads context.Entity in place. With a
        /// parameter list it builds a fresh payment from outstanding write-off lines, and that one
        /// is not read from the payment tables.
        /// </summary>
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
            
                if (context.Parameter == null)
                {
                    General entity = context.Entity as General;
                    // Result is set only when the load finds the record. Otherwise it stays None
                    // and Data is not set.
                    if (this.Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = Infrastructure.CommandResult.Success;
                    }
                }
                else
                {
                    // Parameter must be a key/value list here. The private Load overload reads its
                    // optional BillID entry.
                    context.Data = this.Load(connection, context.Parameter as List<KeyValuePair<string, object>>);
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception e)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);

                // The direct cast is safe to reach because Execute already checked that the entity
                // is a General.
                General entity = (General)context.Entity;
			User.General user = context.User;
			// The editor fields are set to the current user just before saving, so every save
			// records who last changed the payment.
			entity.Editor = user.ID;
			entity.EditorName = user.Name;			
                if (this.Save(connection, entity))
                    context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }


 

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private Boolean List(System.Data.SqlClient.SqlConnection connection, Infrastructure.Context context)
        {
            // Returns one page of payment rows for the entity. It also sets a PageCount entry,
            // loads the directory on page 1 and, when asked, loads field definitions into Tag.
            try
            {
                List<General> generalCollection = new List<General>();
                General entity = context.Entity as General;
                // Refreshes the entity first so a deleted parent cannot be browsed. If the record
                // is not found, the listing goes on with the entity as given.
                if (Load(connection, entity))
                    if (entity.Deleted)
                        throw new Exception("本对象已经被删除,无法浏览");

                List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
                // List.Find returns a default pair, whose Value is null, when a key is missing. So
                // every optional key below has to be checked through its Value.
                KeyValuePair<string, object> pageIndex = parameters.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pageSize = parameters.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> date = parameters.Find(i => i.Key == "Date");
                var withFields = parameters.Find(i => i.Key == "WithFields");

                //显示目录
                if (Microsoft.VisualBasic.Conversion.Val(pageIndex.Value) == 1)
                {
		    // The directory goes into context.Value only on the first page, because later pages do
		    // not need it again.
		    context.Value=LoadDirectory(connection,(General)context.Entity);
                }

                //加载数据
                string sql = @"select a.id,a.[datetime] from [system.entity.transaction.Payment].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                // charindex(...)=1 means the row's Namespace starts with the entity's namespace,
                // so rows in nested namespaces are included too.
                sql += " and charindex(@namespace,[Namespace])=1";
                // With no entity ID the listing is optionally narrowed to one calendar day. With
                // an ID it is narrowed to that entity's direct children, and the date is then
                // ignored.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    if (date.Value != null)
                    {
                        // datediff from 0 and then dateadd back truncates @date to midnight. A
                        // value at 15:30 on some day gives a half-open range from that midnight to
                        // the next one.
                        sql += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        sql += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }
                }
                else
                {
                    sql += " and [parent]=@id ";
                }
                // The General scope shows rows from the user's organization and its descendants.
                // It also shows rows with no organization, shared rows, and rows granted to the
                // user in the visibility table.
                if (context.User.DataScope==Entity.User.DataScope.General)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                // The Individual scope limits rows to the user's own employee rows, plus
                // unassigned, shared and explicitly granted rows. Any other scope adds no filter.
                if (context.User.DataScope==Entity.User.DataScope.Individual)
                {
                    sql += " and ([employee]=@employee";
                    sql += " or [employee]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sql += " )";
                }

                SqlCommand command = connection.CreateCommand();
                // The batch pages on the server. Worked example: pageindex 3 and pagesize 20 give
                // lower bound 40 and upper bound 60.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                // The identity column numbers the matches 1, 2, 3 in the order of the insert's
                // datetime desc.
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                // The first result set is the total match count, taken before trimming. It is used
                // for PageCount.
                command.CommandText += " select @@rowcount ";
                // Keeps row numbers from lower+1 to upper. With the numbers above that is rows 41
                // to 60, the third page of 20.
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                // The second result set joins the surviving ids back to the full view to get every
                // column for the page.
                command.CommandText += " select a.* from  [system.entity.transaction.Payment].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";
                // @id is always added even when the SQL does not use it. Extra parameters are
                // harmless to SqlCommand.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                if (date.Value != null)
                    command.Parameters.Add("@Date", SqlDbType.DateTime).Value = date.Value;
                if (context.User.DataScope==Entity.User.DataScope.General)
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                if (context.User.DataScope==Entity.User.DataScope.Individual)
                    command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
			command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                // PageIndex and PageSize are required. They go into the command unconverted and
                // are also parsed below for the page count.
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                // The reader is not in a using block. It is closed explicitly below before
                // LoadFields runs a new command on the same connection.
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    Int32 count = Convert.ToInt32(reader[0]);
                    // Integer division, with the remainder adding a page. Example: 45 rows at 20
                    // per page gives 45/20 = 2, remainder 5, so 3 pages.
                    Int32 pageCount = (Int32)Math.Ceiling((decimal)(count / int.Parse(pageSize.Value.ToString())));
                    if (count % int.Parse(pageSize.Value.ToString()) != 0)
                        ++pageCount;
                    // An empty result still reports one page, so the page count is at least 1.
                    if (pageCount < 1)
                        pageCount = 1;
                    // PageCount is added to the caller's own parameter list, which is handed back
                    // through context.Parameter below.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }
                if (reader.NextResult())
                {
                    // Each page row is built with Grouping forced to false. The inner query
                    // already excludes group rows.
                    while (reader.Read())
                        generalCollection.Add(new General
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
                            Posting = (bool)reader["Posting"],
                            Amount = (decimal)reader["Amount"],
                            AuditorName = (string)reader["AuditorName"],
                            Comment = (string)reader["Comment"],
                            Employee = (string)reader["Employee"],
                            OrganizationName = (string)reader["OrganizationName"],
                            Type = (int)reader["Type"],
                            Attachments = (int)reader["Attachments"],
                            Index = (int)reader["index"],
                            Approved = (bool)reader["approved"]
                        });
                }
                reader.Close();
                context.Data = generalCollection;
                context.Parameter = parameters;
                // WithFields must be present as a boxed bool. A true value loads the field
                // definitions for the entity's namespace into Tag.
                if ((bool)withFields.Value)
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch
            {
                // Rethrows so OnList records the exception on the context.
                throw;
            }
        }

        /// <summary>
        /// Keyword search, paged like List. It also keeps group rows, reads their Grouping flag and
        /// sorts by grouping and then index.
        /// </summary>
        private Boolean Search(System.Data.SqlClient.SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                List<General> generalCollection = new List<General>();
                General entity = context.Entity as General;
                List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
                KeyValuePair<string, object> pageIndex = parameters.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pageSize = parameters.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> date = parameters.Find(i => i.Key == "Date");
                KeyValuePair<string, object> withFields = parameters.Find(i => i.Key == "WithFields");
                // Keyword and IncludeAll are optional. IncludeAll only counts for being present;
                // its value is never read.
                KeyValuePair<string, object> keyword = parameters.Find(i => i.Key == "Keyword");
                KeyValuePair<string, object> includeAll = parameters.Find(i => i.Key == "IncludeAll");

                //加载数据
                string sql = @" select a.id,a.[datetime] from [system.entity.transaction.payment].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                sql += " and charindex(@namespace,a.[Namespace])=1";
                // A keyword matches a substring of the name, or an exact number or ID. It
                // overrides the parent filter, so a keyword search spans the whole namespace
                // prefix.
                if (keyword.Value != null)
                {
                    sql += " and (";
                    sql += "     a.[name]    like '%'+@keyword+'%' ";
                    sql += "  or a.[no]      =  @keyword ";
                    sql += "  or a.[id] = @keyword ";
                    sql += ")";
                }
                else if (includeAll.Value == null && !string.IsNullOrEmpty(entity.ID))
                    sql += " and [parent]=@id ";
                if (context.User.DataScope==Entity.User.DataScope.General)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                if (context.User.DataScope==Entity.User.DataScope.Individual)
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
                // Rows are numbered by datetime descending for paging, but the page itself is
                // ordered by grouping desc and then index.
                command.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.payment].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                if (keyword.Value != null)
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                if (context.User.DataScope == Entity.User.DataScope.General)
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                if (context.User.DataScope == Entity.User.DataScope.Individual)
                    command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
			command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
			

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // @@rowcount is an int, so the direct cast works here.
                    Int32 count = (Int32)reader[0];
                    // Same page arithmetic as in List: the division plus one page for a remainder,
                    // and never fewer than one page.
                    Int32 pageCount = (Int32)Math.Ceiling((decimal)(count / int.Parse(pageSize.Value.ToString())));
                    if (count % int.Parse(pageSize.Value.ToString()) != 0)
                        ++pageCount;
                    if (pageCount < 1)
                        pageCount = 1;
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                        generalCollection.Add(new General
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Posting = (bool)reader["Posting"],
                            Amount = (decimal)reader["Amount"],
                            AuditorName = (string)reader["AuditorName"],
                            Comment = (string)reader["Comment"],
                            Employee = (string)reader["Employee"],
                            OrganizationName = (string)reader["OrganizationName"],
                            Type = (int)reader["Type"],
                            Attachments = (int)reader["Attachments"],
                            Index = (int)reader["index"],
                            Approved = (bool)reader["approved"]
                        });
                }
                reader.Close();
                context.Data = generalCollection;
                context.Parameter = parameters;
                // As in List, WithFields must be a boxed bool and decides whether field
                // definitions are loaded into Tag.
                if ((bool)withFields.Value)
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, String.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the entity in place. Base fields load first, and false means the record was not
        /// found. Group entities stop there. Other entities also get the payment header and their
        /// rows in RowNo order.
        /// </summary>
        public Boolean Load(System.Data.SqlClient.SqlConnection connection, General entity)
        {
            try
            {
                if (!base.Load(connection, entity))
                    return false;
                if (entity.Grouping)
                    return true;

                SqlCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = "select * from [system.entity.transaction.payment].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                // The header reader is closed before the row query runs, because the same command
                // and connection are reused for a second reader.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // If no payment header row exists, the method still returns true with only the
                    // base fields filled.
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.Amount = (decimal)reader["amount"];
                        entity.Type = (Int32)reader["type"];
                        entity.Company = (string)reader["Company"];
                        entity.CompanyName = (string)reader["CompanyName"];
                        reader.Close();
                        // The existing rows are cleared so that repeated loads do not duplicate
                        // them.
                        entity.List.Clear();
                        command.CommandText = "select * from [system.entity.transaction.payment].[list] where [transaction]=@id  order by [rowno] asc";
                        using (SqlDataReader readerList = command.ExecuteReader())
                        {
                            while (readerList.Read())
                            {
                                General.PaymentRow paymentRow = new General.PaymentRow
                                {
                                    ID = (string)readerList["id"],
                                    Transaction = entity.ID,
                                    Reference = (string)readerList["reference"],
                                    Account = (string)readerList["account"],
                                    AccountName = (string)readerList["accountname"],
                                    Explanation = (string)readerList["explanation"],
                                    DC = (int)readerList["dc"],
                                    Amount = (decimal)readerList["amount"],
                                    RowNo = (int)readerList["rowno"],
                                    Currency = (string)readerList["Currency"],
                                    CurrencyName = (string)readerList["CurrencyName"],
                                    ExchangeRate = (decimal)readerList["ExchangeRate"]
                                };
                                entity.List.Add(paymentRow);
                            }
                            readerList.Close();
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
        /// Saves the base transaction fields, the payment header and then all payment rows, inside
        /// one transaction. When the caller passes a transaction, committing and rolling back are
        /// left to the caller.
        /// </summary>
        public Boolean Save(System.Data.SqlClient.SqlConnection connection, General entity, System.Data.SqlClient.SqlTransaction transaction = null)
        {
            // Records whether this call opened the transaction, so that only the owner commits or
            // rolls back.
            Boolean ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }

                // Returns false as soon as the base save reports failure, and the payment-specific
                // SQL is then skipped.
                if (!base.Save(connection, entity, transaction))
                    return false;
      
                // Only non-group entities have a payment header and rows to write.
                if (entity.Grouping == false)
                {
                    SqlCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "[system.entity.transaction.payment].[update]";
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                    command.Parameters.Add("@type", SqlDbType.Int).Value = entity.Type;
                    command.Parameters.Add("@Company", SqlDbType.NVarChar, 38).Value = entity.Company;
                    command.Parameters.Add("@CompanyName", SqlDbType.NVarChar, 100).Value = entity.CompanyName;
                    command.ExecuteNonQuery();

                    // The rows are replaced, not merged. Every stored row is deleted, then the
                    // in-memory list is inserted again, so rows removed in memory disappear from
                    // the table.
                    command.CommandType = CommandType.Text;
                    command.CommandText = "delete from [system.entity.transaction.payment].[list] where [transaction]=@transaction";
                    command.Parameters.Clear();
                    command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.ExecuteNonQuery();
                    int rowNo = 0;
                    // rowNo is renumbered from 1 in list order, and the item's own RowNo is
                    // ignored. Rows held with RowNo 2, 5 and 9 are stored as 1, 2 and 3.
                    foreach (General.PaymentRow listItem in entity.List)
                    {
                        ++rowNo;
                        command.CommandText = "insert [system.entity.transaction.payment].[list] ";
                        command.CommandText += "([id],[transaction],reference,account,accountname,explanation,dc,amount,rowno,Currency,CurrencyName,ExchangeRate) ";
                        command.CommandText += " select @id,@transaction,@reference,@account,@accountname,@explanation,@dc,@amount,@rowno,@currency,@currencyname,@exchangerate";
                        // Parameters are cleared on each pass because the same command object is
                        // reused for every insert.
                        command.Parameters.Clear();
                        command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = listItem.ID;
                        command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        command.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = listItem.Reference;
                        command.Parameters.Add("@account", SqlDbType.NVarChar, 38).Value = listItem.Account;
                        command.Parameters.Add("@accountname", SqlDbType.NVarChar, 100).Value = listItem.AccountName;
                        command.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = listItem.Explanation;
                        command.Parameters.Add("@dc", SqlDbType.Int).Value = listItem.DC;
                        command.Parameters.Add("@amount", SqlDbType.Decimal).Value = listItem.Amount;
                        command.Parameters.Add("@rowno", SqlDbType.Int).Value = rowNo;
                        command.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = listItem.Currency;
                        command.Parameters.Add("@currencyname", SqlDbType.NVarChar, 100).Value = listItem.CurrencyName;
                        command.Parameters.Add("@exchangerate", SqlDbType.Decimal).Value = listItem.ExchangeRate;
                        command.ExecuteNonQuery();
                    }
                }

                // Commits only a transaction this call started. When the transaction came from the
                // caller, it stays open for the caller to commit.
                if (transaction != null && ownsTransaction == true)
                    transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction this call owns, then rethrows so the caller sees
                // the failure.
                if (transaction != null && ownsTransaction == true)
                    transaction.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Builds an unsaved payment whose rows are posted write-off lines that are not fully paid
        /// yet. Apart from its rows, the returned entity keeps only the defaults its constructor
        /// gives.
        /// </summary>
        private General Load(SqlConnection connection, List<KeyValuePair<string, object>> Params)
        {
            // BillID is optional. When it is absent, outstanding lines from every transaction are
            // included.
            KeyValuePair<String, Object> param_BillID = Params.Find(i => i.Key == "BillID");
            General entity = new General();
            SqlCommand command = connection.CreateCommand();
            command.CommandType = CommandType.Text;

            string sql = @" select ID,Account,AccountName,[currency],[currencyname],[exchangerate],DateTime,DC,Amount,Paid,Mem";
            sql += " from [system.entity.transaction.Writeoff].[detail] a";
            // amount<>paid keeps only lines with an open balance, and posting=1 keeps only posted
            // lines.
            sql += " where posting=1 and amount<>paid  ";
            if (param_BillID.Value != null)
            {
                sql += " and [transaction]=@BillID";
                command.Parameters.Add("@BillID", SqlDbType.NVarChar, 38).Value = param_BillID.Value;
            }

            sql += " order by [datetime] asc ";
            command.CommandText = sql;


            SqlDataReader reader = command.ExecuteReader();
            int rowno = 0;
            while (reader.Read())
            {
                General.PaymentRow paymentRow = new General.PaymentRow();
                // Each row gets a new ID, and Reference points back to the source write-off line's
                // id.
                paymentRow.ID = Infrastructure.Utility.NewGUID();
                paymentRow.Reference = (string)reader["id"];
                paymentRow.Explanation = (string)reader["Mem"];
                paymentRow.Account = (string)reader["Account"];
                paymentRow.AccountName = (string)reader["AccountName"];
                paymentRow.Currency = (string)reader["Currency"];
                paymentRow.CurrencyName = (string)reader["CurrencyName"];
                paymentRow.ExchangeRate = (decimal)reader["ExchangeRate"];
                paymentRow.DC = (int)reader["DC"];
                paymentRow.Amount = (decimal)reader["Amount"];
                // The row amount is the open balance. Amount 100 with Paid 30 gives 70.
                paymentRow.Amount = paymentRow.Amount - (decimal)reader["Paid"];
                // Rows are numbered from 1 in ascending datetime order.
                paymentRow.RowNo = ++rowno;
                entity.List.Add(paymentRow);
            }
            reader.Close();
            return entity;
        }
    }
}
