/*
 * Handles commands for stock transaction entities by dispatching on the command type to create,
 * load, save, delete, post, list or search them against SQL Server. Execute is the single entry
 * point: it ignores non-General entities, lets registered child handlers try first, and only then
 * routes the shared Context to one of the On* methods. Each On* method opens a connection, calls a
 * data method (Load, Save, List, Search, or the inherited Delete and Posting), records Success or
 * Fail plus any exception on the Context, and closes the connection in a finally block. Save
 * writes the header and then replaces all detail rows inside one transaction, which it commits
 * itself only when it started that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.Entity.User;
using System.Entity.Item;

namespace System.Entity.Transaction.Stock
{
    /// <summary>
    /// Extends the shared transaction handler with the stock header fields (repertory, company,
    /// type) and the stock detail rows, and implements IHandler so it can sit in a handler chain.
    /// </summary>
    public class Handler : System.Entity.Transaction.Handler,Infrastructure.IHandler
    {
        /// <summary>
        /// Backing list for the child handlers; stays null until the property is first read, so
        /// Execute can skip the loop without allocating a list.
        /// </summary>
        private List<Infrastructure.IHandler> m_IHandlerCollection;
        /// <summary>
        /// Lazily created on first access, so callers can add child handlers without creating the
        /// list first.
        /// </summary>
        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                if (this.m_IHandlerCollection == null)
                {
                    this.m_IHandlerCollection = new List<Infrastructure.IHandler>();
                }
                return m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Returns the same Context it was given (or the one an On* method returns), with Result,
        /// Data, Exception, Value, Tag or Parameter filled in by whichever path ran.
        /// </summary>
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // Any entity that is not a stock General is passed through untouched, with Result left
            // as it was.
            if ((context.Entity is General) == false)
            {
                return context;
            }

            if (this.m_IHandlerCollection != null)
            {
                // Child handlers run in registration order and the first one whose returned Result
                // is Success ends processing, so the built-in handling below is skipped for that
                // command.
                foreach (Infrastructure.IHandler i in this.m_IHandlerCollection)
                {
                    if (i.Execute(context).Result == Infrastructure.CommandResult.Success)
                    {
                        return context;
                    }
                }                
            }

            // Built-in handling runs only if no child handler touched Result; a child that set
            // Fail or any other non-None value also suppresses it.
            if (context.Result == Infrastructure.CommandResult.None)
            {
                // Command types not listed here fall through with Result still None.
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Create:
                        context = this.OnCreate(context);
                        break;
                    case Infrastructure.CommandType.Read:
                    // Read, Load and Copy share one path; OnLoad decides between loading the
                    // entity itself and building one from parameters by whether Parameter is null.
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.Copy:
                        context = this.OnLoad(context);
                        break;
                    case Infrastructure.CommandType.Delete:
                        context = this.OnDelete(context);
                        break;
                    case Infrastructure.CommandType.Save:
                        context = this.OnSave(context);
                        break;
                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.Select:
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
        #region 命令过程
        /// <summary>
        /// Delete is inherited; Success is set only when it returns true, otherwise Result stays
        /// None unless an exception turns it into Fail.
        /// </summary>
        private Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            SqlConnection connection=null;
            try
            {
                General entity = context.Entity as General;
                connection = this.OpenConnection(context);
                if (this.Delete(connection, context, false))
                {
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }

            return context;
        }

        /// <summary>
        /// After a successful posting the entity is reloaded so Data carries the state the database
        /// now holds.
        /// </summary>
        private Infrastructure.Context OnPosting(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (this.Posting(connection, context))
                {
                    General general = context.Entity as General;
                    // A failed reload still reports Success because the posting itself went
                    // through; Data is then left unset.
                    if (this.Load(connection, general))
                    {
                        context.Data = general;
                    }
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }

            return context;
        }

        /// <summary>
        /// With no Parameter the method reports Success without querying, leaving Data as it was; a
        /// Search that returns false becomes a Fail through the thrown exception.
        /// </summary>
        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            SqlConnection connection=null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null && !this.Search(connection, context))
                {
                    throw new Exception("search data failed");
                }
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Same shape as OnSearch: a null Parameter means Success with no query, otherwise List
        /// must return true or the thrown exception marks the context as Fail.
        /// </summary>
        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            SqlConnection connection=null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null && !this.List(connection, context))
                {
                    throw new Exception("List data failed");
                }
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }


        /// <summary>
        /// Builds a new unsaved entity in memory only; the connection is opened just so GetName can
        /// resolve display names for the default repertory and company.
        /// </summary>
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            SqlConnection connection=null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = new General();
                entity.Dirty = System.Entity.Dirty.New;
                // Index and Type start at fixed values and Posting at false, so a new document
                // begins unposted.
                entity.Index = 0;
                entity.Type = 1;
                entity.Repertory = System.Entity.Repertory.General.DEFAULT;
                entity.RepertoryName = this.GetName(connection, entity.Repertory);
                entity.Company = System.Entity.Company.General.DEFAULT;
                entity.CompanyName = this.GetName(connection, entity.Company);
                entity.Posting = false;
                // Employee, organization and creator come from the current user, and the editor
                // starts equal to the creator until OnSave overwrites it.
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
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }

            return context;
        }

        /// <summary>
        /// When Parameter is null the entity is loaded by its own ID; otherwise a fresh entity is
        /// built from the parameter list by the private Load overload.
        /// </summary>
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            SqlConnection connection=null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = context.Entity as General;
                if (context.Parameter == null)
                {
                    // Success and Data are set only if the entity was found; a false return leaves
                    // Result as None.
                    if (this.Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = Infrastructure.CommandResult.Success;
                    }
                }
                else
                {
                    // Parameter must be a list of string/object pairs for this overload to be
                    // chosen; the entity in context.Entity is not used on this path.
                    context.Data = this.Load(connection, context.Parameter as List<KeyValuePair<string, object>>);
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            SqlConnection connection=null;
            try
            {
                connection=this.OpenConnection(context);;
                General entity = context.Entity as General;
                System.Entity.User.General user = context.User;
                // The editor is stamped from the calling user before saving, replacing whatever
                // editor the entity carried.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // Called without a transaction, so Save starts, commits or rolls back its own.
                if (this.Save(connection, entity))
                {
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }

            return context;
        }

        #endregion
        /// <summary>
        /// Returns one page of non-grouping stock transactions visible to the user, writes the rows
        /// to Data and the total page count into the parameter list, and on the first page also the
        /// directory into Value.
        /// </summary>
        private bool List(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {

                List<General> list = new List<General>();

                General general = context.Entity as General;
                // Load fills in the entity (including Deleted); browsing under an entity that
                // exists but is flagged deleted is refused by throwing, which OnList turns into
                // Fail.
                if (this.Load(connection, general) && general.Deleted)
                {
                    throw new Exception("本对象已经被删除,无法浏览");
                }

                List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
                // Find returns a default pair with a null Value when a key is missing, so
                // PageIndex and PageSize must be present for the paging parameters and the
                // page-count division below to work.
                KeyValuePair<string, object> pageindex = parameters.Find((i) => { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> pagesize = parameters.Find((i) => { return i.Key == "PageSize"; });
                KeyValuePair<string, object> date = parameters.Find((i) => { return i.Key == "Date"; });
                KeyValuePair<string, object> WithFields = parameters.Find((i) => { return i.Key == "WithFields"; });

                // Val turns the page index into a number leniently; only page 1 triggers the
                // directory load into context.Value.
                if (Microsoft.VisualBasic.Conversion.Val(pageindex.Value) == 1)
                {
                    context.Value = this.LoadDirectory(connection, context.Entity as General);
                }

                // The inner query only selects ids and datetimes of matching rows; the full
                // columns are fetched afterwards for the selected page only.
                string sqlCmd = "select a.id,a.[datetime] from [system.entity.transaction.Stock].[view] a ";
                sqlCmd += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                // charindex(...)=1 keeps rows whose Namespace begins with the entity's namespace,
                // so entities in nested namespaces under it are included.
                sqlCmd += " and charindex(@namespace,[Namespace])=1";

                // Without an entity ID the list is a date browse; with one it is restricted to
                // children of that entity and the date filter is not applied.
                if (String.IsNullOrEmpty(general.ID))
                {
                    if (date.Value != null)
                    {
                        // Truncating @date to midnight and comparing against the next midnight
                        // keeps every row whose datetime falls anywhere on that calendar day.
                        sqlCmd += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        sqlCmd += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }
                }
                else
                {
                    sqlCmd += " and [parent]=@id ";
                }
                // SameOrg limits rows to the user's organization and its descendants, plus rows
                // with no organization, shared rows, and rows granted to the user in the
                // visibility table.
                if (context.User.DataScope == DataScope.SameOrg)
                {
                    sqlCmd += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sqlCmd += " or [organization]='' or shared=1 ";
                    sqlCmd += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sqlCmd += " )";
                }
                // SelfOnly limits rows to the user's own employee, unowned rows, shared rows and
                // explicitly granted rows; any other DataScope adds no restriction.
                if (context.User.DataScope == DataScope.SelfOnly)
                {
                    sqlCmd += " and ([employee]=@employee";
                    sqlCmd += " or [employee]='' or shared=1 ";
                    sqlCmd += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sqlCmd += " )";
                }

                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Bounds are zero-based: page 2 with size 10 gives lower 10 and upper 20, so the
                // delete below keeps row numbers 11 through 20.
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // The identity column numbers the matches in descending datetime order, which
                // fixes which rows belong to which page.
                cmd.CommandText += " insert into @indextable (id) select id  from (" + sqlCmd + ") a order by [datetime] desc";
                // The first result set is the number of rows just inserted, i.e. the total match
                // count before paging.
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                // The second result set joins the surviving page ids back to the view for the full
                // columns, re-sorted by datetime, sequence number, grouping and index.
                cmd.CommandText += " select a.* from  [system.entity.transaction.Stock].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                cmd.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";

                // Every filter value is bound as a parameter; the concatenated SQL above contains
                // only fixed text.
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = general.ID;

                if (date.Value != null)
                {
                    cmd.Parameters.Add("@Date", SqlDbType.DateTime).Value = date.Value;
                }

                // The scope parameters are added under the same conditions as their SQL clauses,
                // so each referenced parameter exists.
                if (context.User.DataScope == DataScope.SameOrg)
                {
                    cmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == DataScope.SelfOnly)
                {
                    cmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                cmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                // Page index and size are passed through as given; they must convert to int or
                // ExecuteReader fails.
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                cmd.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = general.Namespace;

                SqlDataReader datareader = cmd.ExecuteReader();
                if (datareader.Read())
                {
                    // This value is the total row count from @@rowcount, not a page count.
                    int pageCount = (int)datareader[0];
                    // The integer division truncates before Ceiling, so the remainder check adds
                    // the partial page: 25 rows at size 10 gives 2, then 25 % 10 = 5 makes it 3.
                    int count = (int)Math.Ceiling((decimal)(pageCount / int.Parse(pagesize.Value.ToString())));
                    if (pageCount % int.Parse(pagesize.Value.ToString()) != 0)
                    {
                        count++;
                    }
                    // Zero matches yields zero pages, which is raised to 1 so callers always see
                    // at least one page.
                    if (count < 1)
                    {
                        count = 1;
                    }
                    // The count is appended to the caller's own parameter list; passing the same
                    // list again adds another PageCount pair, and Find would return the first one.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", count));
                }
                // Every column read below is cast directly, so a NULL in any of them fails with an
                // invalid cast and the whole List call throws.
                if (datareader.NextResult())
                {
                    while (datareader.Read())
                    {
                        General row = new General();
                        row.ID = (string)datareader["ID"];
                        row.Name = (string)datareader["Name"];
                        row.Namespace = (string)datareader["Namespace"];
                        row.Parent = (string)datareader["Parent"];
                        row.Datetime = (DateTime)datareader["Datetime"];
                        row.SN = (int)datareader["SN"];
                        row.CreatorName = (string)datareader["CreatorName"];
                        row.EmployeeName = (string)datareader["EmployeeName"];
                        // The SQL filter grouping=0 guarantees these rows are not groups, so the
                        // flag is set rather than read.
                        row.Grouping = false;
                        row.Posting = (bool)datareader["Posting"];
                        row.AuditorName = (string)datareader["AuditorName"];
                        row.Creator = (string)datareader["Creator"];
                        row.OrganizationName = (string)datareader["OrganizationName"];
                        row.Repertory = (string)datareader["Repertory"];
                        row.RepertoryName = (string)datareader["RepertoryName"];
                        row.Company = (string)datareader["Company"];
                        row.CompanyName = (string)datareader["CompanyName"];
                        row.Type = (int)datareader["Type"];
                        row.Comment = (string)datareader["Comment"];
                        row.Attachments = (int)datareader["Attachments"];
                        row.Index = (int)datareader["index"];
                        row.Approved = (bool)datareader["approved"];
                        list.Add(row);
                    }
                }
                // The reader must be closed before LoadFields runs another command on the same
                // connection.
                datareader.Close();

                context.Data = list;
                context.Parameter = parameters;
                // WithFields is unboxed directly, so it must be present and hold a bool; true
                // attaches the field definitions to Tag.
                if ((bool)WithFields.Value)
                {
                    context.Tag = this.LoadFields(connection, general.ID, general.Namespace, String.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Like List but driven by a keyword: it returns one page of matching rows, writes
        /// PageCount into the parameter list, and optionally loads fields into Tag, without the
        /// deleted-parent check or directory load.
        /// </summary>
        private bool Search(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {

                List<General> list = new List<General>();

                General general = context.Entity as General;


                List<KeyValuePair<string, object>> parameters = context.Parameter as List<KeyValuePair<string, object>>;
                KeyValuePair<string, object> pageindex = parameters.Find((i) => { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> pagesize = parameters.Find((i) => { return i.Key == "PageSize"; });
                KeyValuePair<string, object> date = parameters.Find((i) => { return i.Key == "Date"; });
                KeyValuePair<string, object> WithFields = parameters.Find((i) => { return i.Key == "WithFields"; });
                KeyValuePair<string, object> keyword = parameters.Find((i) => { return i.Key == "Keyword"; });
                KeyValuePair<string, object> includeall = parameters.Find((i) => { return i.Key == "IncludeAll"; });

                string sqlCmd = "select a.id,a.[datetime] from [system.entity.transaction.Stock].[view] a ";
                // Unlike List, grouping rows are not excluded here, which is why Grouping is read
                // from each row below.
                sqlCmd += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                sqlCmd += " and charindex(@namespace,a.[Namespace])=1";

                // A keyword matches a partial name, an exact document number or an exact ID; in
                // that case the parent restriction is not applied.
                if (keyword.Value != null)
                {
                    sqlCmd += " and (";
                    sqlCmd += "     a.[name]    like '%'+@keyword+'%' ";
                    sqlCmd += "  or a.[no]      =  @keyword ";
                    sqlCmd += "  or a.[id] = @keyword ";
                    sqlCmd += ")";
                }
                else if (includeall.Value == null && !String.IsNullOrEmpty(general.ID))
                {
                    // Reached only without a keyword; any non-null IncludeAll value, whatever it
                    // is, lifts the restriction to children of the current entity.
                    sqlCmd += " and [parent]=@id ";
                }
                // The same visibility rules as List apply, keyed by the user's DataScope.
                if (context.User.DataScope == DataScope.SameOrg)
                {
                    sqlCmd += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sqlCmd += " or [organization]='' or shared=1 ";
                    sqlCmd += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sqlCmd += " )";
                }
                if (context.User.DataScope == DataScope.SelfOnly)
                {
                    sqlCmd += " and ([employee]=@employee";
                    sqlCmd += " or [employee]='' or shared=1 ";
                    sqlCmd += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sqlCmd += " )";
                }
                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                cmd.CommandText += " insert into @indextable (id) select id  from (" + sqlCmd + ") a order by [datetime] desc";
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.transaction.Stock].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                // Page membership is still decided by descending datetime, but rows within the
                // page come back with groups first and then by index.
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";

                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = general.ID;

                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                cmd.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = general.Namespace;

                // @keyword is added only when the keyword clause was appended, keeping the SQL and
                // its parameters in step.
                if (keyword.Value != null)
                {
                    cmd.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                }

                if (context.User.DataScope == DataScope.SameOrg)
                {
                    cmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == DataScope.SelfOnly)
                {
                    cmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                cmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader datareader = cmd.ExecuteReader();
                if (datareader.Read())
                {
                    // Same page-count derivation as List: total rows divided by page size, plus
                    // one for a remainder, and at least 1.
                    int pageCount = (int)datareader[0];
                    int count = (int)Math.Ceiling((decimal)(pageCount / int.Parse(pagesize.Value.ToString())));
                    if (pageCount % int.Parse(pagesize.Value.ToString()) != 0)
                    {
                        count++;
                    }
                    if (count < 1)
                    {
                        count = 1;
                    }
                    parameters.Add(new KeyValuePair<string, object>("PageCount", count));
                }
                if (datareader.NextResult())
                {
                    while (datareader.Read())
                    {
                        General row = new General();
                        row.ID = (string)datareader["ID"];
                        row.Name = (string)datareader["Name"];
                        // Rows keep only the fields the search display needs; datetime, SN,
                        // employee name and attachments are not read here.
                        row.Grouping = (bool)datareader["Grouping"];
                        row.Namespace = (string)datareader["Namespace"];

                        row.CreatorName = (string)datareader["CreatorName"];
                        row.Parent = (string)datareader["Parent"];
                        row.Posting = (bool)datareader["Posting"];
                        row.AuditorName = (string)datareader["AuditorName"];
                        row.Creator = (string)datareader["Creator"];
                        row.OrganizationName = (string)datareader["OrganizationName"];
                        row.Repertory = (string)datareader["Repertory"];
                        row.RepertoryName = (string)datareader["RepertoryName"];
                        row.Company = (string)datareader["Company"];
                        row.CompanyName = (string)datareader["CompanyName"];
                        row.Type = (int)datareader["Type"];
                        row.Comment = (string)datareader["Comment"];
                        row.Index = (int)datareader["index"];
                        row.Approved = (bool)datareader["approved"];
                        list.Add(row);
                    }
                }
                datareader.Close();

                context.Data = list;
                context.Parameter = parameters;
                // WithFields must be a bool here as well, since the unboxing happens regardless of
                // the search outcome.
                if ((bool)WithFields.Value)
                {
                    context.Tag = this.LoadFields(connection, general.ID, general.Namespace, String.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        } 

        /// <summary>
        /// Fills an existing entity in place: the base fields first, then the stock header and its
        /// ordered detail rows; returns false only when the base load finds nothing.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                if (!base.Load(connection, entity))
                {
                    return false;
                }
                // Grouping entities carry no stock header or rows, so they are complete once the
                // base fields are loaded.
                if (entity.Grouping)
                {
                    return true;
                }
                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                // A missing header row still returns true, leaving the stock fields and List as
                // they were.
                cmd.CommandText = "select * from [system.entity.transaction.Stock].[general] where [id]=@id";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                using (SqlDataReader datareader = cmd.ExecuteReader())
                {
                    if (datareader.Read())
                    {
                        entity.ID = (string)datareader["ID"];
                        entity.Repertory = (string)datareader["repertory"];
                        entity.RepertoryName = (string)datareader["repertoryname"];
                        entity.Company = (string)datareader["Company"];
                        entity.CompanyName = (string)datareader["CompanyName"];
                        entity.Type = (int)datareader["type"];
                        // The header reader is closed before the same command runs again, since a
                        // connection can have only one open reader by default.
                        datareader.Close();

                        // Clearing first means reloading an entity replaces its rows instead of
                        // appending duplicates.
                        entity.List.Clear();
                        // The command keeps its @id parameter, so the detail query reuses the
                        // entity ID bound above.
                        cmd.CommandText = "select * from [system.entity.transaction.Stock].[list] where [transaction]=@id order by [rowno] asc";
                        using (SqlDataReader stockrows = cmd.ExecuteReader())
                        {
                            while (stockrows.Read())
                            {
                                General.StockRow row = new General.StockRow();
                                row.ID = (string)stockrows["id"];
                                // The owning transaction is taken from the entity rather than read
                                // from the row.
                                row.Transaction = entity.ID;
                                row.Reference = (string)stockrows["reference"];
                                row.Item = (string)stockrows["item"];
                                row.Explanation = (string)stockrows["explanation"];
                                row.Spec = (string)stockrows["Spec"];
                                row.PN = (string)stockrows["pn"];
                                row.DC = (int)stockrows["dc"];
                                row.Quantity = (decimal)stockrows["quantity"];
                                row.RowNo = (int)stockrows["rowno"];
                                entity.List.Add(row);
                            }
                            stockrows.Close();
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
        /// Writes the base record, then for non-grouping entities the stock header and a full
        /// replacement of the detail rows; a caller passing its own transaction is responsible for
        /// committing or rolling it back.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                // When no transaction is supplied one is started here and ownsTransaction records
                // that this method must finish it.
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                } 
                // If the base save refuses, nothing of the stock part is written.
                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }

                // Grouping entities have no stock header or rows, so only the base save applies to
                // them.
                if (!entity.Grouping)
                {
                    SqlCommand cmd = connection.CreateCommand();
                    cmd.Transaction = transaction;

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // The header fields are written through a stored procedure keyed by the entity
                    // ID.
                    cmd.CommandText = "[system.entity.transaction.Stock].[update]";
                    cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    cmd.Parameters.Add("@repertory", SqlDbType.NVarChar, 38).Value = entity.Repertory;
                    cmd.Parameters.Add("@repertoryname", SqlDbType.NVarChar, 100).Value = entity.RepertoryName;
                    cmd.Parameters.Add("@company", SqlDbType.NVarChar, 38).Value = entity.Company;
                    cmd.Parameters.Add("@companyname", SqlDbType.NVarChar, 100).Value = entity.CompanyName;
                    cmd.Parameters.Add("@type", SqlDbType.Int).Value = entity.Type;

                    cmd.ExecuteNonQuery();

                    cmd.CommandType = System.Data.CommandType.Text;

                    // All existing rows of this transaction are deleted and reinserted, so rows
                    // removed from entity.List disappear from the database.
                    cmd.CommandText = "delete from [system.entity.transaction.Stock].[list] where [transaction]=@transaction";
                    // The command object is reused, so the parameter set is cleared before each
                    // new statement to avoid leftover or duplicate names.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    cmd.ExecuteNonQuery();

                    // Row numbers are reassigned from list order rather than taken from row.RowNo:
                    // rows holding RowNo 5, 2, 9 are stored as 1, 2, 3.
                    int index = 0;
                    foreach (General.StockRow row in entity.List)
                    {
                        index++;
                        cmd.CommandText = "insert [system.entity.transaction.Stock].[list] ";
                        cmd.CommandText += "([id],[transaction],reference,item,pn,explanation,spec,dc,quantity,rowno)";
                        cmd.CommandText += "select @id,@transaction,@reference,@item,@pn,@explanation,@spec,@dc,@quantity,@rowno";

                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = row.ID;
                        cmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        cmd.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = row.Reference;
                        cmd.Parameters.Add("@item", SqlDbType.NVarChar, 38).Value = row.Item;
                        cmd.Parameters.Add("@pn", SqlDbType.NVarChar, 38).Value = row.PN;
                        cmd.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = row.Explanation;
                        cmd.Parameters.Add("@spec", SqlDbType.NVarChar, 100).Value = row.Spec;
                        cmd.Parameters.Add("@dc", SqlDbType.Int).Value = row.DC;
                        cmd.Parameters.Add("@quantity", SqlDbType.Decimal).Value = row.Quantity;
                        cmd.Parameters.Add("@rowno", SqlDbType.Int).Value = index;
                        cmd.ExecuteNonQuery();

                    }
                }               
                // Only a transaction started here is committed; a caller's transaction stays open
                // for the caller.
                if (transaction != null && ownsTransaction)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // On any failure an owned transaction is rolled back so no partial header or row
                // changes remain, and the exception is rethrown to the On* method.
                if (transaction!=null && ownsTransaction)
                {
                    transaction.Rollback();                
                }
                throw ex;
            }
        }

        /// <summary>
        /// Builds a new entity whose rows are the outstanding quantities of cached item records,
        /// optionally limited to one transaction via the TransactionID parameter.
        /// </summary>
        private General Load(SqlConnection connection, List<KeyValuePair<string, object>> Params)
        {
            // A missing TransactionID gives a null Value, which drops the transaction filter and
            // includes every outstanding cache record.
            KeyValuePair<string, object> criteria_transaction = Params.Find((i) => { return i.Key == "TransactionID"; });
            General entity = new General();
            try
            {

                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                String sqlCmd = @" SELECT a.[ID],a.[repertory],a.[repertoryname],a.[Item],a.[ItemName],a.[PN],a.DC";
                // Remaining quantity and a proportional amount: quantity 10, finished 4, amount 50
                // gives quantity 6 and amount 50 - 4*50/10 = 30.
                sqlCmd += @",a.[Quantity]-a.[Finished] as quantity,a.amount-a.finished*a.amount/a.quantity AS [Amount] ";
                sqlCmd += @",a.[Organization],a.[OrganizationName]";
                sqlCmd += @" FROM [system.entity.item].[@cache]  a ";
                // Records that are fully finished (quantity equal to finished) are left out.
                sqlCmd += @" WHERE (a.[Quantity]<>a.[Finished]) ";
                if (criteria_transaction.Value != null)
                {
                    sqlCmd += " and a.[transaction]=@TransactionID";
                    cmd.Parameters.Add("@TransactionID", SqlDbType.NVarChar, 38).Value = criteria_transaction.Value;
                }
                // Rows are read oldest first, which also sets the row numbering order.
                sqlCmd += " order by [datetime] asc ";
                cmd.CommandText = sqlCmd;

                SqlDataReader storageitemrows = cmd.ExecuteReader();
                int rowno = 0;
                while (storageitemrows.Read())
                {
                    // Header fields are overwritten by every row, so the last (latest) row's
                    // repertory and organization win; with no rows they stay unset.
                    entity.Repertory = (string)storageitemrows["repertory"];
                    entity.RepertoryName = (string)storageitemrows["repertoryname"];
                    entity.Organization = (string)storageitemrows["Organization"];
                    entity.OrganizationName = (string)storageitemrows["OrganizationName"];
                    General.StockRow row = new General.StockRow();
                    // Each generated row gets a fresh ID, while Reference keeps the ID of the
                    // cache record it came from.
                    row.ID=Infrastructure.Utility.NewGUID();
                    row.Reference = (string)storageitemrows["ID"];
                    row.DC = (int)storageitemrows["DC"];
                    row.Item = (string)storageitemrows["item"];
                    row.Explanation = (string)storageitemrows["ItemName"];
                    row.Quantity = (decimal)storageitemrows["Quantity"];
                    row.PN = (string)storageitemrows["PN"];
                    // Row numbers run 1, 2, 3 in reading order.
                    rowno++;
                    row.RowNo = rowno;
                    entity.List.Add(row);
                }
                storageitemrows.Close();
            }
            catch
            {
                throw;
            }
            // The returned entity exists only in memory; nothing is written to the database here.
            return entity;
        }
    }
}
