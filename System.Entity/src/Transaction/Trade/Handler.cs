/*
 * Serves trade documents: it answers Create, Instance/Load, Update/Save, List, Search, Posting and
 * Delete for a General entity, each on a connection it opens and closes itself. Execute first
 * offers the context to any added sub-handlers and runs its own branch only while the result is
 * still PleaseWait. Each branch opens a connection, calls a worker, sets Data and Result, and
 * records any exception as Failed. List and Search build a WHERE clause for Page, which numbers
 * the matches on the server and reads one page of headers. Load and Save pair the base transaction
 * header with the trade row and its item rows.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using Transaction = System.Entity.Transaction;
using Company = System.Entity.Company;
using Repertory = System.Entity.Repertory;
using User = System.Entity.User;

namespace System.Entity.Transaction.Trade
{
    /// <summary>
    /// 购销单据处理程序: purchase and sale deliveries and their returns (namespace .PD/.PR/.SD/.SR).
    /// </summary>
    public class Handler : Transaction.Handler, IHandler
    {
        /// <summary>
        /// Created only on first access through IHandlerCollection; while it stays null, Execute
        /// skips the sub-handler step entirely.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// Gives callers the list to register sub-handlers in; the getter creates it on first use,
        /// so reading it never returns null.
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
        /// Entry point for every command; the returned context is the one passed in, possibly with
        /// Data, Result, Exception, Parameter, Value or Tag changed by the branch that ran.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            // Any entity other than a trade General passes through untouched, leaving the result
            // for another handler.
            if (!(context.Entity is General)) return context;
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler handler in m_IHandlerCollection)
                {
                    // Sub-handlers run in registration order and the first to report Succeed ends
                    // the call; one that sets Result to anything other than PleaseWait, for
                    // example Failed, also keeps the switch below from running.
                    if (handler.Execute(context).Result == CommandResult.Succeed) return context;
                }
            }
            // Only a context still waiting is handled here, so a result already set by a
            // sub-handler is kept.
            if (context.Result == CommandResult.PleaseWait)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                        context = OnCreate(context);
                        break;
                    // Instance and Load share one branch: both read the stored document by the
                    // entity's ID.
                    case CommandType.Instance:
                    case CommandType.Load:
                        context = OnLoad(context);
                        break;
                    // Update and Save share one branch: both stamp the current user as editor and
                    // write the whole document.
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
                    // Any other command leaves the context exactly as it came.
                    default:
                        break;
                }
            }

            return context;
        }
        #endregion
        /// <summary>
        /// Deletes the document through the base class; Result becomes Succeed only when Delete
        /// reports true, otherwise it stays as it was unless an exception marks it Failed.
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
                // Exceptions are not rethrown; the caller reads Failed and the stored Exception
                // instead.
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                // Runs on success and failure alike, so every branch gives its connection back
                // even when a worker throws.
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Posts the document ([system.entity.transaction].[posting]: stock and the company's
        /// receivable or payable) and returns it reloaded.
        /// </summary>
        private Context OnPosting(Context context)
        {
            // A false return from Posting leaves Result unchanged; only a successful posting is
            // reloaded and reported.
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (Posting(connection, context))
                {
                    General entity = context.Entity as General;
                    // Reloading picks up the values the posting changed in the database; if the
                    // reload fails, Result is still Succeed but Data is left unset.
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
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Without parameters there is nothing to search for, so the call succeeds with no
                // Data set.
                if (context.Parameter != null)
                {
                    // A false return is turned into an exception so that it ends up as Failed with
                    // a message in the catch below.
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
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Same shape as OnSearch: a missing parameter list gives Succeed with no Data, and
                // a false from List becomes an exception and then Failed.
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
        /// A new document of the namespace the given one has (purchase .PD/.PR pays, type AP; sale
        /// .SD/.SR receives, type AR), for the default company and warehouse and the current user.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Builds a fresh document in memory only; the connection serves just to look up
                // the company and warehouse names.
                General entity = new General();
                // The request entity only supplies the namespace, so it must be a General with a
                // Namespace set; otherwise the property access throws and the result is Failed.
                entity.Namespace = (context.Entity as General).Namespace;
                // The side follows the namespace prefix: one starting with NS_PD or NS_PR gets
                // "AP", every other, such as an NS_SD or NS_SR one, gets "AR".
                entity.Type = (entity.Namespace.StartsWith(General.NS_PD) || entity.Namespace.StartsWith(General.NS_PR)) ? "AP" : "AR";
                // Starts as New with index 0, an empty name and not posted.
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
                entity.Name = string.Empty;
                entity.Posting = false;
                // Company and warehouse start at their DEFAULT ids, with display names fetched
                // from the database so the form shows them at once.
                entity.Company = Company.General.DEFAULT;
                entity.CompanyName = GetName(connection, entity.Company);
                entity.Repertory = Repertory.General.DEFAULT;
                entity.RepertoryName = GetName(connection, entity.Repertory);
                // Employee and organization come from the logged-in user; these are the values the
                // data-scope conditions compare against once the document is stored.
                entity.Employee = context.User.Employee;
                entity.EmployeeName = context.User.EmployeeName;
                entity.Organization = context.User.Organization;
                entity.OrganizationName = context.User.OrganizationName;
                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.UserName;
                // On a new document the editor is the creator; OnSave overwrites the editor with
                // whoever saves.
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
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = context.Entity as General;
                // If Load returns false the result stays unchanged and no Data is set.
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
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = context.Entity as General;
                User.General user = context.User;
                // The editor is stamped in memory before saving, so the stored header records who
                // saved last.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // A null transaction makes Save open, commit or roll back its own.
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
            // Returns an empty string for any scope other than Organization and Employee, so for
            // such users the query gets no visibility condition.
            string sqltext = string.Empty;
            if (context.User.DataScope == User.DataScope.Organization)
            {
                // Organization scope: documents whose organization is among those Descendant
                // returns for the user's organization, plus unassigned, shared, or listed for the
                // user in [visibility].
                sqltext += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                sqltext += " or [organization]='' or shared=1 ";
                sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                sqltext += " )";
            }
            // Employee scope: the user's own documents plus unassigned, shared, or listed ones;
            // @organization, @employee and @userid used here are added in Page under the same
            // scope checks, so both places must change together.
            if (context.User.DataScope == User.DataScope.Employee)
            {
                sqltext += " and ([employee]=@employee";
                sqltext += " or [employee]='' or shared=1 ";
                sqltext += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                sqltext += " )";
            }
            return sqltext;
        }
        /// <summary>
        /// Lists documents under a namespace for the list view: either one day's documents or a
        /// folder's content, with optional company, pending and currency filters, then one page via
        /// Page.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            General entity = context.Entity as General;
            List<KeyValuePair<string, object>> Params = context.Parameter as List<KeyValuePair<string, object>>;
            // A key that is absent yields the default pair, whose Value is null, so each filter
            // below tests Value before use.
            KeyValuePair<string, object> inPageIndex = Params.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> inPageSize = Params.Find(i => i.Key == "PageSize");
            KeyValuePair<string, object> inData = Params.Find(i => i.Key == "Date");
            KeyValuePair<string, object> inWithFields = Params.Find(i => i.Key == "WithFields");
            KeyValuePair<string, object> inCompany = Params.Find(i => i.Key == "Company");
            KeyValuePair<string, object> inPend = Params.Find(i => i.Key == "Pend");
            KeyValuePair<string, object> inCurrency = Params.Find(i => i.Key == "Currency");

            // Only a request for the first page also fetches the directory into context.Value, so
            // later pages do not reload it.
            if (Microsoft.VisualBasic.Conversion.Val(inPageIndex.Value) == 1)
            {
                context.Value = LoadDirectory(connection, entity);
            }

            // The inner select yields id and datetime because Page orders the matches by
            // [datetime] when it numbers them.
            string sqltext = "select a.id,a.[datetime] from [system.entity.transaction.trade].[view] a ";
            sqltext += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
            // charindex(...)=1 means the stored namespace starts with the requested one, so
            // documents in longer namespaces under the same prefix match too.
            sqltext += " and charindex(@namespace,[Namespace])=1";
            // Without an entity ID the list is by date; with one, the folder's children are listed
            // and any Date is not used in the condition.
            if (string.IsNullOrEmpty(entity.ID))
            {
                if (inData.Value != null)
                {
                    // The two bounds cover the whole calendar day of @date: a value at 15:30
                    // becomes midnight of that day up to, but not including, midnight of the next.
                    sqltext += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                    sqltext += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                }
            }
            else
            {
                // Lists the documents whose parent is this folder.
                sqltext += " and [parent]=@id ";
            }
            // The invoice and the bill pick the company's documents; pending ones are posted and
            // not yet fully invoiced.
            if (inCompany.Value != null) sqltext += " and a.[company]=@company";
            // Pend counts only when its value is a boolean true; then amount 100 with 60 invoiced
            // is listed, while 100 with 100 invoiced is not.
            if (inPend.Value is bool && (bool)inPend.Value) sqltext += " and a.[posting]=1 and a.[amount]<>a.[invoiced]";
            // The bill's picker: the documents in the bill's currency (or in none).
            if (!string.IsNullOrEmpty(inCurrency.Value as string)) sqltext += " and (a.[currency]=@currency or a.[currency]='')";
            // The scope condition is appended last so it narrows whatever the filters above
            // selected.
            sqltext += DataScopeFilter(context);
            // Newest first, ties broken by sn, folders before documents, then index; the date goes
            // on for @Date and no keyword is passed.
            return Page(connection, context, sqltext, " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]", Params, inPageIndex, inPageSize, inWithFields, inData.Value, null);
        }
        /// <summary>
        /// Searches a namespace for the picker and search box: a keyword search over all documents
        /// under the namespace, or else a folder's content, paged through Page.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            General entity = context.Entity as General;
            List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
            // Missing keys give a null Value, as in List.
            KeyValuePair<string, object> inPageIndex = parameters.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> inPageSize = parameters.Find(i => i.Key == "PageSize");
            KeyValuePair<string, object> inWithFields = parameters.Find(i => i.Key == "WithFields");
            KeyValuePair<string, object> inKeyword = parameters.Find(i => i.Key == "Keyword");
            KeyValuePair<string, object> inIncludeAll = parameters.Find(i => i.Key == "IncludeAll");

            string sqltext = "select a.id,a.[datetime] from [system.entity.transaction.trade].[view] a ";
            // No grouping condition applies here, so folders can match as well as documents.
            sqltext += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
            sqltext += " and charindex(@namespace,[Namespace])=1";
            // A keyword matches the name, the number, the company's name or the id.
            if (inKeyword.Value != null)
            {
                // The keyword is passed as a parameter, never spliced into the SQL text; inside
                // LIKE, % and _ typed by the user still act as wildcards.
                sqltext += " and (";
                // Name and company name match on any substring; number and id only on the exact
                // value.
                sqltext += "     a.[name]    like '%'+@keyword+'%' ";
                sqltext += "  or a.[companyname] like '%'+@keyword+'%' ";
                sqltext += "  or a.[no]      =  @keyword ";
                sqltext += "  or a.[id] = @keyword ";
                sqltext += ")";
            }
            else if (inIncludeAll.Value == null && !string.IsNullOrEmpty(entity.ID))
            {
                // Without a keyword and without IncludeAll, a set ID narrows the search to that
                // folder's children; with IncludeAll present, whatever its value, or with no ID,
                // the whole namespace is searched.
                sqltext += " and [parent]=@id ";
            }
            sqltext += DataScopeFilter(context);
            // Folders come first and then index order within the page; the keyword goes to Page
            // for @keyword and no date is passed.
            return Page(connection, context, sqltext, " order by a.[grouping] desc,a.[index]", parameters, inPageIndex, inPageSize, inWithFields, null, inKeyword.Value);
        }
        /// <summary>
        /// One page, newest first, of the documents that sqltext selects: Data = the documents
        /// (header fields only), Parameter += PageCount, Tag = the list columns when WithFields.
        /// </summary>
        private bool Page(SqlConnection connection, Context context, string sqltext, string order, List<KeyValuePair<string, object>> parameters,
            KeyValuePair<string, object> inPageIndex, KeyValuePair<string, object> inPageSize, KeyValuePair<string, object> inWithFields, object date, object keyword)
        {
            // Serves both List and Search; each passes SQL that exposes id and datetime, plus the
            // parameter list it took from the context.
            General entity = context.Entity as General;
            List<General> models = new List<General>();
            using (SqlCommand command = connection.CreateCommand())
            {
                // The whole paging runs in one batch with two result sets: first the total match
                // count, then the page's rows.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Page bounds: index 3 with size 10 gives lower 20 and upper 30, so rows 21 to 30
                // are kept; index 1 keeps rows 1 to 10.
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                // A table variable with an identity column numbers the matching ids 1, 2, 3 and so
                // on in insertion order.
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Rows are numbered newest first whatever order the caller passes, so page
                // boundaries always follow [datetime] descending.
                command.CommandText += " insert into @indextable (id) select id  from (" + sqltext + ") a order by [datetime] desc";
                // @@rowcount right after the insert is the number of matches, returned as the
                // first result set.
                command.CommandText += " select @@rowcount ";
                // Leaves only the ids whose number lies above the lower bound and at or below the
                // upper one.
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                // Joining the view to the remaining ids returns full header rows for just this
                // page, sorted by the caller's order clause.
                command.CommandText += " select a.* from  [system.entity.transaction.trade].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += order;

                // @id is always supplied; the SQL uses it only when the caller added a parent
                // condition.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                if (date != null) command.Parameters.Add("@Date", SqlDbType.DateTime).Value = date;
                if (keyword != null) command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword;
                // Company and currency are read again from the list, matching the conditions List
                // may have added to sqltext.
                KeyValuePair<string, object> company = parameters.Find(i => i.Key == "Company");
                if (company.Value != null) command.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = company.Value;
                KeyValuePair<string, object> currency = parameters.Find(i => i.Key == "Currency");
                if (currency.Value is string) command.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = currency.Value;
                // The scope parameters mirror DataScopeFilter: each is added under the same check
                // that adds its condition, while @userid is added for every user.
                if (context.User.DataScope == User.DataScope.Organization)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.Employee)
                {
                    command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                // PageIndex and PageSize go in as they are, so both must be present and integral;
                // PageSize is also parsed below for the page count, where zero would divide by
                // zero.
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = inPageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = inPageSize.Value;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // The first result set holds the single total count.
                    if (reader.Read())
                    {
                        int totalCount = (int)reader[0];
                        // Integer division first, then the remainder check adds a partial page: 25
                        // matches at size 10 give 25/10 = 2 with remainder 5, so 3 pages; 20
                        // matches give exactly 2.
                        int pageCount = (int)Math.Ceiling((decimal)(totalCount / int.Parse(inPageSize.Value.ToString())));
                        if ((totalCount % int.Parse(inPageSize.Value.ToString())) != 0)
                            pageCount = pageCount + 1;
                        // No matches still report one page: 0/10 is 0 with no remainder, raised to
                        // 1.
                        if (pageCount < 1) pageCount = 1;
                        // PageCount is appended to the caller's own parameter list, which goes
                        // back as context.Parameter.
                        parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                    }
                    // The second result set holds the page's documents.
                    if (reader.NextResult())
                    {
                        while (reader.Read())
                        {
                            // Each column is cast directly, so the view must return non-null
                            // values of these types; a DBNull throws and the command ends as
                            // Failed. Item rows are not read here.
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
                            model.Repertory = (string)reader["Repertory"];
                            model.RepertoryName = (string)reader["RepertoryName"];
                            model.Type = (string)reader["Type"];
                            model.Flag = (int)reader["Flag"];
                            model.Quantity = (decimal)reader["Quantity"];
                            model.Total = (decimal)reader["Total"];
                            model.Tax = (decimal)reader["Tax"];
                            model.Discount = (decimal)reader["Discount"];
                            model.Amount = (decimal)reader["Amount"];
                            model.Invoiced = (decimal)reader["Invoiced"];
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
            // Data becomes the page as a List of General, in the order the SQL returned.
            context.Data = models;
            context.Parameter = parameters;
            // WithFields must be present as a boolean; when true, the list's column definitions
            // are loaded into Tag.
            if ((bool)inWithFields.Value)
            {
                context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
            }
            return true;
        }

        /// <summary>
        /// The header ([system.entity.transaction] and the trade's row with the invoiced amount) and
        /// the rows in order. Folders have no trade row.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            // The base class reads the shared transaction header first; its failure ends the load
            // with false.
            if (!base.Load(connection, entity)) return false;
            // Folders have only the header, so they return here with no trade fields and no rows.
            if (entity.Grouping) return true;
            // One command serves both queries below, keeping @id for the row query.
            SqlCommand command = connection.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "select * from [system.entity.transaction.trade].[view] where [id]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            // The reader is disposed before the next ExecuteReader, since a connection serves one
            // open reader at a time unless multiple active result sets are enabled.
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // With no trade row the header still counts as loaded: true is returned with the
                // rows left as they were.
                if (!reader.Read()) return true;
                entity.Company = (string)reader["company"];
                entity.CompanyName = (string)reader["companyname"];
                entity.Repertory = (string)reader["repertory"];
                entity.RepertoryName = (string)reader["repertoryname"];
                entity.IO = (bool)reader["io"];
                entity.Contact = (string)reader["contact"];
                entity.Type = (string)reader["type"];
                entity.Flag = (int)reader["flag"];
                entity.Quantity = (decimal)reader["quantity"];
                entity.Delivered = (decimal)reader["delivered"];
                entity.Invoiced = (decimal)reader["invoiced"];
                entity.Returned = (decimal)reader["returned"];
                entity.Total = (decimal)reader["total"];
                entity.Tax = (decimal)reader["tax"];
                entity.TaxCode = (int)reader["taxcode"];
                entity.Discount = (decimal)reader["discount"];
                entity.Amount = (decimal)reader["amount"];
                entity.WriteOff = (decimal)reader["writeoff"];
                entity.W = (bool)reader["w"];
                // A missing write-off date comes back as null rather than a default date.
                entity.WriteOffDate = reader["writeoffdate"] is DBNull ? (DateTime?)null : (DateTime)reader["writeoffdate"];
                entity.Currency = (string)reader["currency"];
                entity.CurrencyName = (string)reader["currencyname"];
                entity.ExchangeRate = (decimal)reader["exchangerate"];
                entity.OrderID = (string)reader["orderid"];
            }

            // The rows are cleared first so a reload replaces, not appends to, what the entity
            // held.
            entity.List.Clear();
            // Rows come back in rowno order, the numbering Save writes as 1..n.
            command.CommandText = "select * from [system.entity.transaction.trade].[list] where [transaction]=@id  order by [rowno] asc";
            using (SqlDataReader rows = command.ExecuteReader())
            {
                while (rows.Read())
                {
                    General.TradeRow row = new General.TradeRow();
                    row.ID = (string)rows["id"];
                    // The row's transaction is set from the entity rather than read back.
                    row.Transaction = entity.ID;
                    row.Reference = (string)rows["reference"];
                    row.Item = (string)rows["item"];
                    row.PN = (string)rows["pn"];
                    row.Repertory = (string)rows["repertory"];
                    row.RepertoryName = (string)rows["repertoryname"];
                    row.Quantity = (decimal)rows["quantity"];
                    row.Price = (decimal)rows["price"];
                    row.Total = (decimal)rows["total"];
                    row.TaxRate = (decimal)rows["taxrate"];
                    row.Tax = (decimal)rows["tax"];
                    row.Discount = (decimal)rows["discount"];
                    row.Amount = (decimal)rows["amount"];
                    row.Cost = (decimal)rows["cost"];
                    row._Cost = (decimal)rows["_cost"];
                    row.Cost_ = (decimal)rows["cost_"];
                    row.Expense = (decimal)rows["expense"];
                    row.ExchangeRate = (decimal)rows["exchangerate"];
                    row.Explanation = (string)rows["explanation"];
                    row.Spec = (string)rows["spec"];
                    row.Database = (string)rows["database"];
                    row.Color = (string)rows["color"];
                    row.ColorName = (string)rows["colorname"];
                    row.Size = (string)rows["size"];
                    row.SizeName = (string)rows["sizename"];
                    row.RowNo = (int)rows["rowno"];
                    entity.List.Add(row);
                }
            }
            return true;
        }
        /// <summary>
        /// The header, then the rows replaced and numbered 1..n in list order, in one transaction
        /// (the caller's when given).
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // Records whether this call started the transaction, so it commits or rolls back only
            // its own and leaves a caller's to the caller.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // The header is written through the base class inside the same transaction; if
                // that returns false, the trade part is not written.
                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }
                // Folders keep only the header; documents also write the trade row and their item
                // rows.
                if (!entity.Grouping)
                {
                    SqlCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // The stored procedure receives the trade header fields; Invoiced is not among
                    // its parameters.
                    command.CommandText = "[system.entity.transaction.trade].[update]";
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = entity.Company;
                    command.Parameters.Add("@companyname", SqlDbType.NVarChar, 100).Value = entity.CompanyName;
                    command.Parameters.Add("@repertory", SqlDbType.NVarChar, 38).Value = entity.Repertory;
                    command.Parameters.Add("@repertoryname", SqlDbType.NVarChar, 100).Value = entity.RepertoryName;
                    command.Parameters.Add("@io", SqlDbType.Bit).Value = entity.IO;
                    command.Parameters.Add("@contact", SqlDbType.NVarChar, -1).Value = entity.Contact;
                    command.Parameters.Add("@type", SqlDbType.NVarChar, 10).Value = entity.Type;
                    command.Parameters.Add("@flag", SqlDbType.Int).Value = entity.Flag;
                    command.Parameters.Add("@quantity", SqlDbType.Decimal).Value = entity.Quantity;
                    command.Parameters.Add("@delivered", SqlDbType.Decimal).Value = entity.Delivered;
                    command.Parameters.Add("@returned", SqlDbType.Decimal).Value = entity.Returned;
                    command.Parameters.Add("@total", SqlDbType.Decimal).Value = entity.Total;
                    command.Parameters.Add("@tax", SqlDbType.Decimal).Value = entity.Tax;
                    command.Parameters.Add("@taxcode", SqlDbType.Int).Value = entity.TaxCode;
                    command.Parameters.Add("@discount", SqlDbType.Decimal).Value = entity.Discount;
                    command.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                    command.Parameters.Add("@writeoff", SqlDbType.Decimal).Value = entity.WriteOff;
                    command.Parameters.Add("@w", SqlDbType.Bit).Value = entity.W;
                    // A null write-off date is sent as DBNull so the column stores NULL.
                    command.Parameters.Add("@writeoffdate", SqlDbType.DateTime).Value = entity.WriteOffDate.HasValue ? (object)entity.WriteOffDate.Value : DBNull.Value;
                    // Null currency and order id are stored as empty strings, which the currency
                    // filter in List accepts as documents in no currency.
                    command.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = entity.Currency ?? string.Empty;
                    command.Parameters.Add("@currencyname", SqlDbType.NVarChar, 100).Value = entity.CurrencyName ?? string.Empty;
                    command.Parameters.Add("@exchangerate", SqlDbType.Decimal).Value = entity.ExchangeRate;
                    command.Parameters.Add("@orderid", SqlDbType.NVarChar, 38).Value = entity.OrderID ?? string.Empty;
                    command.ExecuteNonQuery();

                    // The same command is switched to plain text for the row statements; clearing
                    // Parameters drops the procedure's parameters so names like @id can be reused.
                    command.CommandType = System.Data.CommandType.Text;
                    // All stored rows are deleted and the list reinserted, so rows removed from
                    // the list disappear and every kept row is written anew.
                    command.CommandText = "delete from [system.entity.transaction.trade].[list] where [transaction]=@transaction";
                    command.Parameters.Clear();
                    command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.ExecuteNonQuery();

                    // Row numbers are reassigned from 1 in list order: rows stored as 2, 5 and 9
                    // are saved as 1, 2 and 3.
                    int no = 0;
                    foreach (General.TradeRow row in entity.List)
                    {
                        no++;
                        command.CommandText = "insert [system.entity.transaction.trade].[list] ([id],[transaction],[reference],[item],[pn],[repertory],[repertoryname],[quantity],[price],[total],[taxrate],[tax],[discount],[amount],[cost],[_cost],[cost_],[expense],[exchangerate],[explanation],[spec],[database],[color],[colorname],[size],[sizename],[rowno]) ";
                        command.CommandText += " select @id,@transaction,@reference,@item,@pn,@repertory,@repertoryname,@quantity,@price,@total,@taxrate,@tax,@discount,@amount,@cost,@_cost,@cost_,@expense,@exchangerate,@explanation,@spec,@database,@color,@colorname,@size,@sizename,@rowno";
                        // Each row starts with empty parameters so no value carries over from the
                        // row before.
                        command.Parameters.Clear();
                        command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = row.ID;
                        command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        command.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = row.Reference ?? string.Empty;
                        command.Parameters.Add("@item", SqlDbType.NVarChar, 38).Value = row.Item ?? string.Empty;
                        command.Parameters.Add("@pn", SqlDbType.NVarChar, 38).Value = row.PN ?? string.Empty;
                        command.Parameters.Add("@repertory", SqlDbType.NVarChar, 38).Value = row.Repertory ?? string.Empty;
                        command.Parameters.Add("@repertoryname", SqlDbType.NVarChar, 100).Value = row.RepertoryName ?? string.Empty;
                        command.Parameters.Add("@quantity", SqlDbType.Decimal).Value = row.Quantity;
                        command.Parameters.Add("@price", SqlDbType.Decimal).Value = row.Price;
                        command.Parameters.Add("@total", SqlDbType.Decimal).Value = row.Total;
                        command.Parameters.Add("@taxrate", SqlDbType.Decimal).Value = row.TaxRate;
                        command.Parameters.Add("@tax", SqlDbType.Decimal).Value = row.Tax;
                        command.Parameters.Add("@discount", SqlDbType.Decimal).Value = row.Discount;
                        command.Parameters.Add("@amount", SqlDbType.Decimal).Value = row.Amount;
                        command.Parameters.Add("@cost", SqlDbType.Decimal).Value = row.Cost;
                        command.Parameters.Add("@_cost", SqlDbType.Decimal).Value = row._Cost;
                        command.Parameters.Add("@cost_", SqlDbType.Decimal).Value = row.Cost_;
                        command.Parameters.Add("@expense", SqlDbType.Decimal).Value = row.Expense;
                        command.Parameters.Add("@exchangerate", SqlDbType.Decimal).Value = row.ExchangeRate;
                        command.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = row.Explanation ?? string.Empty;
                        command.Parameters.Add("@spec", SqlDbType.NVarChar, 100).Value = row.Spec ?? string.Empty;
                        command.Parameters.Add("@database", SqlDbType.NVarChar, 38).Value = row.Database ?? string.Empty;
                        command.Parameters.Add("@color", SqlDbType.NVarChar, 38).Value = row.Color ?? string.Empty;
                        command.Parameters.Add("@colorname", SqlDbType.NVarChar, 100).Value = row.ColorName ?? string.Empty;
                        command.Parameters.Add("@size", SqlDbType.NVarChar, 38).Value = row.Size ?? string.Empty;
                        command.Parameters.Add("@sizename", SqlDbType.NVarChar, 100).Value = row.SizeName ?? string.Empty;
                        command.Parameters.Add("@rowno", SqlDbType.Int).Value = no;
                        command.ExecuteNonQuery();
                    }
                }

                // Commits only when this call opened the transaction; a caller's transaction stays
                // open for the caller.
                if (transaction != null && ownsTransaction)
                    transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On any failure an own transaction is rolled back and the exception passed on,
                // which OnSave turns into Failed; a caller's transaction is left for the caller to
                // roll back.
                if (transaction != null && ownsTransaction)
                    transaction.Rollback();
                throw ex;
            }
        }
    }
}
