/*
 * Serves the finance-bill commands carried by a Context. IHandler.Execute checks that the entity
 * is a bill, offers the context to any registered sub-handlers, and otherwise dispatches on the
 * command to an On… method. Each On… method opens its own connection and calls one data method:
 * Load, Save, List, Search, the request query, or the base class's Delete or Posting. It then puts
 * the outcome in Data and Result, keeps any exception and closes the connection. List and Search
 * only build a filter for Page, which binds the parameters that DataScopeFilter's SQL uses. Load
 * reads a bill's header, bill row, write-off rows and row details, and Save replaces them, so a
 * bill saved and loaded again keeps its rows in list order.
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

namespace System.Entity.Transaction.Bill
{
    /// <summary>
    /// 往来账单处理程序: finance bills (receivables, payables and their write-off against each other);
    /// the rows are the write-off rows with their details, the receivable/payable entry is the
    /// document's account line.
    /// </summary>
    public class Handler : Transaction.Handler, IHandler
    {
        /// <summary>
        /// Sub-handler list, created only when the interface property is first read; while it is
        /// still null, Execute goes straight to its own dispatch.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// Gives IHandler access to the sub-handlers and creates an empty list on first access, so
        /// callers can add to it without a null check.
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
        #region IHandler 成员
        /// <summary>
        /// Entities other than a bill are returned untouched. The first sub-handler whose returned
        /// context shows Succeed ends the call, and this context is returned. Otherwise the
        /// handler's own dispatch runs only while context.Result is still PleaseWait.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            if (!(context.Entity is General)) return context;
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler handler in m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == CommandResult.Succeed) return context;
                }
            }
            if (context.Result == CommandResult.PleaseWait)
            {
                // Instance and Load both load, and Update and Save both save. Commands that are
                // not listed fall to default and leave the context as it came in.
                switch (context.Command)
                {
                    // The editor's 保存并新建 creates with Activate.
                    case CommandType.Activate:
                    case CommandType.Create:
                        context = OnCreate(context);
                        break;
                    case CommandType.Instance:
                    case CommandType.Load:
                        context = OnLoad(context);
                        break;
                    case CommandType.Update:
                    case CommandType.Save:
                        context = OnSave(context);
                        break;
                    case CommandType.List:
                        context = OnList(context);
                        break;
                    case CommandType.Search:
                        context = OnSearch(context);
                        break;
                    case CommandType.Posting:
                        context = OnPosting(context);
                        break;
                    case CommandType.Delete:
                        context = OnDelete(context);
                        break;
                    // 选择未结账交易 (TradeID) and 全部加入 (Company, Type, Currency): the trades' rows.
                    case CommandType.Request:
                        context = OnRequest(context);
                        break;
                    default:
                        break;
                }
            }

            return context;
        }
        #endregion
        /// <summary>
        /// Deletes through the base class's Delete, passing false as its third argument. Result
        /// becomes Succeed only when Delete returns true. A false without an exception leaves
        /// Result as it came in, and an exception sets Failed and keeps the exception on the
        /// context.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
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
            finally
            {
                // Runs on every path; connection is still null here if OpenConnection threw.
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Posts the bill ([system.entity.transaction].[posting]) and returns it reloaded.
        /// </summary>
        private Context OnPosting(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // After posting, the bill is reloaded on the same connection so that Data shows
                // the stored state. Result is Succeed even when the reload returns false, and in
                // that case Data is not set.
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
        /// Data = a bill whose rows are the write-off rows of the posted trade TradeID names, or of
        /// every posted trade of Company (AR or AP as Type, in Currency, when given) with something
        /// left to write off. WriteOff is what the other posted bills wrote off, Amount the rest.
        /// </summary>
        private Context OnRequest(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = context.Entity as General;
                // A key the caller did not send gives List.Find's default pair, whose Value is
                // null, so each in… value below is null when absent. The parameter list itself
                // must be present, because Find is called on it directly.
                List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
                KeyValuePair<string, object> inTradeID = parameters.Find(i => i.Key == "TradeID");
                KeyValuePair<string, object> inCompany = parameters.Find(i => i.Key == "Company");
                KeyValuePair<string, object> inType = parameters.Find(i => i.Key == "Type");
                KeyValuePair<string, object> inCurrency = parameters.Find(i => i.Key == "Currency");
                // 全部加入 sends the currency as a Currency.General, the picker as its id.
                string currency = inCurrency.Value is System.Entity.Currency.General ? ((System.Entity.Currency.General)inCurrency.Value).ID : inCurrency.Value as string;

                // For each trade, the writeoff column sums the amounts of write-off rows in posted
                // bills other than this one. @id is the bill's own ID, or an empty string for an
                // unsaved bill, so this bill's own rows are never counted against it.
                SqlCommand command = connection.CreateCommand();
                command.CommandText = "select a.[id],a.[no],a.[name],a.[type],a.[flag],a.[amount],coalesce((select sum(l.[amount])";
                command.CommandText += " from [system.entity.transaction.writeoff].[list] l join [system.entity.transaction].[general] t on t.[id]=l.[transaction]";
                command.CommandText += " where t.[posting]=1 and l.[reference]=a.[id] and l.[transaction]<>@id),0) as [writeoff]";
                // Only trades that are not deleted and are posted are offered.
                command.CommandText += " from [system.entity.transaction.trade].[view] a where a.[deleted]=0 and a.[posting]=1";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID ?? string.Empty;
                // TradeID takes precedence: when it is given, Company, Type and Currency are not
                // applied.
                if (inTradeID.Value != null)
                {
                    command.CommandText += " and a.[id]=@trade";
                    command.Parameters.Add("@trade", SqlDbType.NVarChar, 38).Value = inTradeID.Value;
                }
                else
                {
                    command.CommandText += " and a.[company]=@company";
                    // Without a Company parameter, the bill's own company is used.
                    command.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = inCompany.Value ?? entity.Company;
                    if (inType.Value != null)
                    {
                        command.CommandText += " and a.[type]=@type";
                        command.Parameters.Add("@type", SqlDbType.NVarChar, 10).Value = inType.Value;
                    }
                    // No currency filter is added when the currency is absent or empty, or when
                    // its value is neither a currency nor a string, since the as-cast then yields
                    // null.
                    if (!string.IsNullOrEmpty(currency))
                    {
                        // A trade without a currency is not in another one.
                        command.CommandText += " and (a.[currency]=@currency or a.[currency]='')";
                        command.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = currency;
                    }
                }
                // Oldest trade first, then by sn for trades at the same time, so RowNo follows
                // trade order.
                command.CommandText += " order by a.[datetime],a.[sn]";

                // A new bill that only carries the rows; its header is not filled, and the caller
                // takes the rows from it.
                General data = new General();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        General.WriteOffRow row = new General.WriteOffRow();
                        // Each row gets a new ID and this bill as its transaction, so the rows
                        // become rows of this bill when the bill is saved.
                        row.ID = Utility.NewGUID();
                        row.Transaction = entity.ID;
                        row.Reference = (string)reader["id"];
                        row.Type = (string)reader["type"];
                        // The explanation reads as the trade's name, then " No.", then its number.
                        row.Explanation = (string)reader["name"] + " No." + (string)reader["no"];
                        row.Flag = (int)reader["flag"];
                        row.AMT = (decimal)reader["amount"];
                        row.WriteOff = (decimal)reader["writeoff"];
                        // Worked example: a trade of 1000 on which other posted bills wrote off
                        // 300 gives AMT 1000, WriteOff 300 and Net 700. Amount 700 proposes
                        // writing off the whole remainder.
                        row.Net = row.AMT - row.WriteOff;
                        row.Amount = row.Net;
                        // A trade asked for by id comes even when nothing is left on it.
                        if (row.Net == 0 && inTradeID.Value == null) continue;
                        // RowNo counts only the rows that are kept, so skipped trades leave no
                        // gap: 1, 2, 3 and so on.
                        row.RowNo = data.List.Count + 1;
                        data.List.Add(row);
                    }
                }
                context.Data = data;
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
        /// With no Parameter, Result is Succeed and Data is left as it was. A Search that returns
        /// false becomes a Failed result through the thrown exception, which is caught below.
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
        /// Same shape as OnSearch, but over List: no Parameter means Succeed with nothing loaded,
        /// and a false from List becomes Failed.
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
        /// A new bill for the default company, in the current user's currency, owned by the current
        /// user. Nothing is written until Save.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                // The connection is needed here only to look up the company name and currency
                // name.
                connection = OpenConnection(context);
                General entity = new General();
                // Dirty.New marks the bill as not yet stored. The creator also becomes the first
                // editor.
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
                entity.Name = string.Empty;
                entity.Posting = false;
                entity.Company = Company.General.DEFAULT;
                entity.CompanyName = GetName(connection, entity.Company);
                entity.Currency = context.User.Currency;
                entity.CurrencyName = GetName(connection, entity.Currency);
                entity.Employee = context.User.Employee;
                entity.EmployeeName = context.User.EmployeeName;
                entity.Organization = context.User.Organization;
                entity.OrganizationName = context.User.OrganizationName;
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
        /// Loads the bill that context.Entity identifies into that same object, which is then
        /// returned as Data. A false from Load leaves Result as it came in.
        /// </summary>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = context.Entity as General;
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
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Stamps the current user as editor, then saves context.Entity. On success, the same
        /// object is returned as Data.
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
                // No transaction is passed, so Save begins, commits or rolls back its own.
                if (Save(connection, entity, null))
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
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// The data-scope condition on the documents, as for orders.
        /// </summary>
        private string DataScopeFilter(Context context)
        {
            // Returns SQL beginning with " and", ready to append to a where clause. It is empty
            // when the user's scope is neither Organization nor Employee, so no restriction is
            // added. Page binds @organization and @employee under the same scope tests, and
            // @userid always, so this method and Page must change together.
            string sqltext = string.Empty;
            if (context.User.DataScope == User.DataScope.Organization)
            {
                // Organization scope covers: the user's organization and its descendants
                // (Descendant called with -1), rows with no organization, shared rows, and rows
                // this user is granted in visibility.
                sqltext += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                sqltext += " or [organization]='' or shared=1 ";
                sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                sqltext += " )";
            }
            if (context.User.DataScope == User.DataScope.Employee)
            {
                // Employee scope covers: the user's own rows, rows with no employee, shared rows
                // and rows granted to the user.
                sqltext += " and ([employee]=@employee";
                sqltext += " or [employee]='' or shared=1 ";
                sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                sqltext += " )";
            }
            return sqltext;
        }
        /// <summary>
        /// Lists the bill documents of one namespace. Without a folder ID it can be narrowed to one
        /// day by Date; with an ID it gives that folder's children.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            General entity = context.Entity as General;
            List<KeyValuePair<string, object>> Params = context.Parameter as List<KeyValuePair<string, object>>;
            KeyValuePair<string, object> inPageIndex = Params.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> inPageSize = Params.Find(i => i.Key == "PageSize");
            // The key read here is Date, held in inData.
            KeyValuePair<string, object> inData = Params.Find(i => i.Key == "Date");
            KeyValuePair<string, object> inWithFields = Params.Find(i => i.Key == "WithFields");

            // Val turns the page index into a number whatever its type. On the first page only,
            // the folder tree from LoadDirectory is also returned, in context.Value.
            if (Microsoft.VisualBasic.Conversion.Val(inPageIndex.Value) == 1)
            {
                context.Value = LoadDirectory(connection, entity);
            }

            string sqltext = "select a.id,a.[datetime] from [system.entity.transaction.writeoff].[view] a ";
            sqltext += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
            // charindex(...)=1 keeps rows whose Namespace starts with the bill's namespace.
            sqltext += " and charindex(@namespace,[Namespace])=1";
            if (string.IsNullOrEmpty(entity.ID))
            {
                if (inData.Value != null)
                {
                    // The two bounds cover one calendar day of @date. A @date at 15:30 matches
                    // from 00:00 that day up to, but not including, 00:00 the next day.
                    sqltext += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                    sqltext += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                }
            }
            else
            {
                sqltext += " and [parent]=@id ";
            }
            // Page binds @namespace, @date, @id and the scope parameters that this text refers to.
            sqltext += DataScopeFilter(context);
            // Within a page the order is newest first, then sn, then folders before documents,
            // then index.
            return Page(connection, context, sqltext, " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]", Params, inPageIndex, inPageSize, inWithFields, inData.Value, null);
        }
        /// <summary>
        /// A Keyword searches every visible document of the namespace. Without one, only the
        /// children of context.Entity's folder are searched when it has an ID, unless IncludeAll is
        /// sent.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            General entity = context.Entity as General;
            List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
            KeyValuePair<string, object> inPageIndex = parameters.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> inPageSize = parameters.Find(i => i.Key == "PageSize");
            KeyValuePair<string, object> inWithFields = parameters.Find(i => i.Key == "WithFields");
            KeyValuePair<string, object> inKeyword = parameters.Find(i => i.Key == "Keyword");
            KeyValuePair<string, object> inIncludeAll = parameters.Find(i => i.Key == "IncludeAll");

            string sqltext = "select a.id,a.[datetime] from [system.entity.transaction.writeoff].[view] a ";
            sqltext += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
            sqltext += " and charindex(@namespace,[Namespace])=1";
            // A keyword matches the name, the number, the company's name or the id.
            if (inKeyword.Value != null)
            {
                sqltext += " and (";
                sqltext += "     a.[name]    like '%'+@keyword+'%' ";
                sqltext += "  or a.[companyname] like '%'+@keyword+'%' ";
                sqltext += "  or a.[no]      =  @keyword ";
                sqltext += "  or a.[id] = @keyword ";
                sqltext += ")";
            }
            else if (inIncludeAll.Value == null && !string.IsNullOrEmpty(entity.ID))
            {
                sqltext += " and [parent]=@id ";
            }
            sqltext += DataScopeFilter(context);
            // This order applies only within the page; which documents fall on the page is still
            // decided by datetime in Page.
            return Page(connection, context, sqltext, " order by a.[grouping] desc,a.[index]", parameters, inPageIndex, inPageSize, inWithFields, null, inKeyword.Value);
        }
        /// <summary>
        /// One page, newest first, of the documents that sqltext selects: Data = the documents
        /// (header fields only), Parameter += PageCount, Tag = the list columns when WithFields.
        /// </summary>
        private bool Page(SqlConnection connection, Context context, string sqltext, string order, List<KeyValuePair<string, object>> parameters,
            KeyValuePair<string, object> inPageIndex, KeyValuePair<string, object> inPageSize, KeyValuePair<string, object> inWithFields, object date, object keyword)
        {
            General entity = context.Entity as General;
            List<General> models = new List<General>();
            using (SqlCommand command = connection.CreateCommand())
            {
                // One batch returns two result sets. The IDs of all matching documents go into a
                // numbered table variable, newest first, and @@rowcount returns their total. Rows
                // outside the page are then deleted, and the full view rows of the rest are
                // selected in the given order. Example: page 3 of size 20 gives bounds 40 and 60,
                // so row numbers 41 to 60 stay.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // sqltext must select id and [datetime], because the outer query reads both.
                command.CommandText += " insert into @indextable (id) select id  from (" + sqltext + ") a order by [datetime] desc";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.writeoff].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += order;

                // @id is always bound, because List and Search may refer to it.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                if (date != null) command.Parameters.Add("@Date", SqlDbType.DateTime).Value = date;
                // @Date and @keyword are bound only when a value is passed, matching the clauses
                // that List and Search add.
                if (keyword != null) command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword;
                if (context.User.DataScope == User.DataScope.Organization)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.Employee)
                {
                    command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                // @userid is bound even when no scope filter refers to it.
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = inPageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = inPageSize.Value;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // The first result set is the total count from @@rowcount.
                        int totalCount = (int)reader[0];
                        // Integer division, then one more page for any remainder. Example: 45 rows
                        // in pages of 20 give 45/20 = 2 with remainder 5, so 3 pages; 0 rows give
                        // 0, which is raised to 1. PageSize must parse as a non-zero integer.
                        int pageCount = (int)Math.Ceiling((decimal)(totalCount / int.Parse(inPageSize.Value.ToString())));
                        if ((totalCount % int.Parse(inPageSize.Value.ToString())) != 0)
                            pageCount = pageCount + 1;
                        if (pageCount < 1) pageCount = 1;
                        // PageCount is added to the caller's own parameter list, which is then put
                        // back on the context.
                        parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                    }
                    // The second result set holds the page's documents. Only header columns are
                    // read, so rows and details are not loaded here.
                    if (reader.NextResult())
                    {
                        while (reader.Read())
                        {
                            General model = new General();
                            model.ID = (string)reader["ID"];
                            model.Name = (string)reader["Name"];
                            model.Grouping = (bool)reader["Grouping"];
                            model.Namespace = (string)reader["Namespace"];
                            model.Parent = (string)reader["Parent"];
                            model.CreatorName = (string)reader["CreatorName"];
                            model.Datetime = (DateTime)reader["Datetime"];
                            model.SN = (int)reader["SN"];
                            model.NO = (string)reader["No"];
                            model.EmployeeName = (string)reader["EmployeeName"];
                            model.OrganizationName = (string)reader["OrganizationName"];
                            model.Company = (string)reader["Company"];
                            model.CompanyName = (string)reader["CompanyName"];
                            model.Type = (string)reader["Type"];
                            model.Note = (string)reader["Note"];
                            model.Amount = (decimal)reader["Amount"];
                            model.P = (bool)reader["P"];
                            model.W = (bool)reader["W"];
                            model.PaymentDate = (DateTime)reader["PaymentDate"];
                            model.Currency = (string)reader["Currency"];
                            model.CurrencyName = (string)reader["CurrencyName"];
                            model.ExchangeRate = (decimal)reader["ExchangeRate"];
                            model.Posting = (bool)reader["Posting"];
                            model.Comment = (string)reader["Comment"];
                            model.Attachments = (int)reader["Attachments"];
                            model.Index = (int)reader["index"];
                            model.Approved = (bool)reader["approved"];
                            models.Add(model);
                        }
                    }
                    reader.Close();
                }
            }
            context.Data = models;
            context.Parameter = parameters;
            // WithFields must be present and boolean, because its Value is unboxed directly. When
            // it is true, Tag gets the list columns from LoadFields.
            if ((bool)inWithFields.Value)
            {
                context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
            }
            return true;
        }

        /// <summary>
        /// The header ([system.entity.transaction] with its account lines, and the bill's row), the
        /// write-off rows in order and each row's details. Folders have no bill row.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            // The base class loads the shared document header, and a false from it ends the load
            // with false.
            if (!base.Load(connection, entity)) return false;
            // A folder has no bill row, so only its header is loaded.
            if (entity.Grouping) return true;
            SqlCommand command = connection.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            // The bill row of this document holds the company, type, note, amount, currency and
            // payment fields.
            command.CommandText = "select * from [system.entity.transaction.writeoff].[general] where [id]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // With no bill row, the method returns true before the rows are cleared or read,
                // so entity.List keeps what it held.
                if (!reader.Read()) return true;
                entity.Company = (string)reader["company"];
                entity.CompanyName = (string)reader["companyname"];
                entity.Type = (string)reader["type"];
                entity.Note = (string)reader["note"];
                entity.Amount = (decimal)reader["amount"];
                entity.Currency = (string)reader["currency"];
                entity.CurrencyName = (string)reader["currencyname"];
                entity.ExchangeRate = (decimal)reader["exchangerate"];
                entity.P = (bool)reader["p"];
                entity.W = (bool)reader["w"];
                entity.PaymentDate = (DateTime)reader["paymentdate"];
            }

            // Clearing first lets Load run on an entity that already holds rows, as OnPosting does
            // after posting.
            entity.List.Clear();
            // The same command and its @id parameter are reused for this query and the next.
            command.CommandText = "select * from [system.entity.transaction.writeoff].[list] where [transaction]=@id  order by [rowno] asc";
            using (SqlDataReader rows = command.ExecuteReader())
            {
                while (rows.Read())
                {
                    General.WriteOffRow row = new General.WriteOffRow();
                    row.ID = (string)rows["id"];
                    row.Transaction = entity.ID;
                    row.Reference = (string)rows["reference"];
                    row.Type = (string)rows["type"];
                    row.Explanation = (string)rows["explanation"];
                    row.Mem = (string)rows["mem"];
                    row.AMT = (decimal)rows["amt"];
                    row.WriteOff = (decimal)rows["writeoff"];
                    row.Net = (decimal)rows["net"];
                    row.Amount = (decimal)rows["amount"];
                    row.RowNo = (int)rows["rowno"];
                    row.Flag = (int)rows["flag"];
                    entity.List.Add(row);
                }
            }

            // Details for the whole bill are read in one pass and attached, by their writeoffrow
            // value, to the row with that ID. A detail whose row is not in the list is skipped.
            command.CommandText = "select * from [system.entity.transaction.writeoff].[rowdetail] where [transaction]=@id  order by [rowno] asc";
            using (SqlDataReader details = command.ExecuteReader())
            {
                while (details.Read())
                {
                    General.WriteOffRow row = entity.List.Find(i => i.ID == (string)details["writeoffrow"]);
                    if (row == null) continue;
                    General.WriteOffRow.WriteOffRowDetail detail = new General.WriteOffRow.WriteOffRowDetail();
                    detail.ID = (string)details["id"];
                    detail.Reference = (string)details["reference"];
                    detail.Explanation = (string)details["explanation"];
                    detail.Amount = (decimal)details["amount"];
                    detail.Amt = (decimal)details["amt"];
                    detail.WriteOff = (decimal)details["writeoff"];
                    detail.Net = (decimal)details["net"];
                    row.WriteOfRowDetailCollection.Add(detail);
                }
            }
            return true;
        }
        /// <summary>
        /// The header (with the account lines), then the rows and their details replaced and
        /// numbered in list order, in one transaction (the caller's when given).
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // Commits or rolls back only a transaction this call began; a caller's transaction is
            // left for the caller to finish.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    // Without a caller's transaction, Save begins one on this connection and owns
                    // it.
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // The base class saves the shared header in the same transaction. A false from it
                // ends Save with false before the bill row is written.
                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }
                // Folders store no bill row, rows or details.
                if (!entity.Grouping)
                {
                    // Every statement below carries the transaction, so it commits or rolls back
                    // together with the header.
                    SqlCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // The bill row's fields go through a stored procedure. Note, Currency and
                    // CurrencyName are sent as empty strings when null.
                    command.CommandText = "[system.entity.transaction.writeoff].[update]";
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = entity.Company;
                    command.Parameters.Add("@companyname", SqlDbType.NVarChar, 100).Value = entity.CompanyName;
                    command.Parameters.Add("@type", SqlDbType.NVarChar, 10).Value = entity.Type;
                    command.Parameters.Add("@note", SqlDbType.NVarChar, 100).Value = entity.Note ?? string.Empty;
                    command.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                    command.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = entity.Currency ?? string.Empty;
                    command.Parameters.Add("@currencyname", SqlDbType.NVarChar, 100).Value = entity.CurrencyName ?? string.Empty;
                    command.Parameters.Add("@exchangerate", SqlDbType.Decimal).Value = entity.ExchangeRate;
                    command.Parameters.Add("@p", SqlDbType.Bit).Value = entity.P;
                    command.Parameters.Add("@w", SqlDbType.Bit).Value = entity.W;
                    command.Parameters.Add("@paymentdate", SqlDbType.DateTime).Value = entity.PaymentDate;
                    command.ExecuteNonQuery();

                    // Rows and details are replaced wholesale: everything stored for this bill is
                    // deleted and the list is written again. Rows removed from the list therefore
                    // disappear, and row numbers are reassigned.
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "delete from [system.entity.transaction.writeoff].[list] where [transaction]=@transaction";
                    // Parameters are cleared before each statement because one command is reused
                    // for every step.
                    command.Parameters.Clear();
                    command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.ExecuteNonQuery();
                    command.CommandText = "delete from [system.entity.transaction.writeoff].[rowdetail] where [transaction]=@transaction";
                    command.ExecuteNonQuery();

                    // Row numbers come from the list position, not from row.RowNo, and details
                    // restart at 1 under each row. Example: three rows with two details on the
                    // second are stored as rows 1, 2, 3, with details 1 and 2 under row 2.
                    int no = 0;
                    foreach (General.WriteOffRow row in entity.List)
                    {
                        no++;
                        command.CommandText = "insert [system.entity.transaction.writeoff].[list] ([id],[transaction],[reference],[type],[explanation],[mem],[amt],[writeoff],[net],[amount],[rowno],[flag]) ";
                        command.CommandText += " select @id,@transaction,@reference,@type,@explanation,@mem,@amt,@writeoff,@net,@amount,@rowno,@flag";
                        command.Parameters.Clear();
                        command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = row.ID;
                        command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        command.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = row.Reference ?? string.Empty;
                        command.Parameters.Add("@type", SqlDbType.NVarChar, 10).Value = row.Type ?? string.Empty;
                        command.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = row.Explanation ?? string.Empty;
                        command.Parameters.Add("@mem", SqlDbType.NVarChar, 100).Value = row.Mem ?? string.Empty;
                        command.Parameters.Add("@amt", SqlDbType.Decimal).Value = row.AMT;
                        command.Parameters.Add("@writeoff", SqlDbType.Decimal).Value = row.WriteOff;
                        command.Parameters.Add("@net", SqlDbType.Decimal).Value = row.Net;
                        command.Parameters.Add("@amount", SqlDbType.Decimal).Value = row.Amount;
                        command.Parameters.Add("@rowno", SqlDbType.Int).Value = no;
                        command.Parameters.Add("@flag", SqlDbType.Int).Value = row.Flag;
                        command.ExecuteNonQuery();

                        // A row with no detail collection is stored without details.
                        if (row.WriteOfRowDetailCollection == null) continue;
                        int detailno = 0;
                        foreach (General.WriteOffRow.WriteOffRowDetail detail in row.WriteOfRowDetailCollection)
                        {
                            detailno++;
                            command.CommandText = "insert [system.entity.transaction.writeoff].[rowdetail] ([writeoffrow],[transaction],[id],[reference],[explanation],[amount],[amt],[writeoff],[net],[rowno]) ";
                            command.CommandText += " select @writeoffrow,@transaction,@id,@reference,@explanation,@amount,@amt,@writeoff,@net,@rowno";
                            command.Parameters.Clear();
                            command.Parameters.Add("@writeoffrow", SqlDbType.NVarChar, 38).Value = row.ID;
                            command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = detail.ID ?? string.Empty;
                            command.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = detail.Reference ?? string.Empty;
                            command.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = detail.Explanation ?? string.Empty;
                            command.Parameters.Add("@amount", SqlDbType.Decimal).Value = detail.Amount;
                            command.Parameters.Add("@amt", SqlDbType.Decimal).Value = detail.Amt;
                            command.Parameters.Add("@writeoff", SqlDbType.Decimal).Value = detail.WriteOff;
                            command.Parameters.Add("@net", SqlDbType.Decimal).Value = detail.Net;
                            command.Parameters.Add("@rowno", SqlDbType.Int).Value = detailno;
                            command.ExecuteNonQuery();
                        }
                    }
                }

                // Only a transaction begun here is committed.
                if (transaction != null && ownsTransaction)
                    transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On any failure, a transaction begun here is rolled back and the exception is
                // thrown on, so the On… callers can record it on the context.
                if (transaction != null && ownsTransaction)
                    transaction.Rollback();
                throw ex;
            }
        }
    }
}
