/*
 * Handles employee records (General entities) for the entity command pipeline: creating, loading,
 * saving, deleting, moving, listing and searching. Each command opens its own connection, closes
 * it in a finally block, and reports back through the context's Result, Data, Value, Parameter,
 * Tag and Exception. Sub-handlers in IHandlerCollection get the first chance at every command.
 * List and Search build a SQL filter of employee ids, add the DataScopeFilter condition, and hand
 * it to Page, which binds the parameters that filter names, reads one page in a single batch and
 * appends PageCount to the parameter list. Load and Save extend the base common-record load and
 * save with the employee view row and the [system.entity.employee].[update] procedure, and Save
 * opens its own transaction only when none is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using System.Entity.User;

namespace System.Entity.Employee
{
    /// <summary>
    /// 员工资料处理程序
    /// </summary>
    public class Handler : Entity.Handler, IHandler
    {
        /// <summary>
        /// Created only when the interface getter is first read; until then it stays null and
        /// Execute skips the sub-handler loop.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (this.m_IHandlerCollection == null) this.m_IHandlerCollection = new List<IHandler>();
                return this.m_IHandlerCollection;
            }
        }

        Context IHandler.Execute(Context context)
        {
            // Only General entities are handled here; any other entity passes through with its
            // Result untouched, so another handler can take it.
            if (!(context.Entity is General))
            {
                return context;
            }
            // Each registered sub-handler gets the same context in turn. The first one that
            // reports Success ends the call, and the handlers after it are not run.
            if (this.m_IHandlerCollection != null)
                foreach (IHandler handler in this.m_IHandlerCollection)
                    if (handler.Execute(context).Result == CommandResult.Success)
                        return context;
            // A sub-handler that set any other result, such as Fail, also stops the call here, so
            // the built-in handling runs only while Result is still None.
            if (context.Result != CommandResult.None)
            {
                return context;
            }
            // Several command names map to each action. Commands not listed leave the context
            // unchanged, with Result still None.
            switch (context.Command)
            {
                case CommandType.New:
                case CommandType.Create:
                    return this.OnCreate(context);
                case CommandType.Load:
                case CommandType.LoadChild:
                case CommandType.Open:
                case CommandType.Select:
                    return this.OnLoad(context);
                case CommandType.Insert:
                case CommandType.Save:
                case CommandType.Update:
                    return this.OnSave(context);
                case CommandType.Delete:
                case CommandType.Remove:
                    return this.OnDelete(context);
                case CommandType.Move:
                    return this.OnMove(context);
                case CommandType.List:
                case CommandType.Browse:
                    return this.OnList(context);
                case CommandType.Search:
                    return this.OnSearch(context);
                default:
                    return context;
            }
        }

        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // Delete is called with false as its third argument. When it returns false, Result
                // stays None rather than Fail, so callers must test for Success, not only for
                // Fail.
                if (Delete(connection, context, false))
                {
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes Fail, and the exception is kept on the context rather than
                // rethrown.
                context.Result = CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                // Reached even when OpenConnection threw, in which case connection is still null
                // when it is passed here.
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// The root and an empty target are refused.
        /// </summary>
        private Context OnMove(Context context)
        {
            // string.Format("{0}", ...) turns a null Parameter into an empty string, so a null
            // target is refused just like an empty one. This Fail carries no Exception.
            if (string.Format("{0}", context.Parameter) == General.ROOT || string.Format("{0}", context.Parameter) == string.Empty)
            {
                context.Result = CommandResult.Fail;
                return context;
            }
            // Any other target is passed to onMove, and its context is returned as is.
            return onMove(context);
        }

        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // With no Parameter the search is skipped, yet Result is still Success and Data is
                // left as it was.
                if (context.Parameter != null)
                    if (!this.Search(connection, context))
                    {
                        // A false from Search is turned into an exception so that the catch below
                        // records Fail.
                        throw new Exception("search data failed");
                    }
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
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
                // Same rule as OnSearch: with no Parameter nothing is listed, but the call still
                // reports Success.
                if (context.Parameter != null)
                    if (!this.List(connection, context))
                    {
                        throw new Exception("List data failed");
                    }
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// A new employee beside the given one, or inside it when it is a folder (ROOT when no ID);
        /// Parameter is the boxed bool "grouping". The balances start at zero; nothing is written
        /// until Save.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                // An empty ID makes the root the reference record.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                connection = OpenConnection(context);
                // The given ID names a reference record. It is loaded into entity, and then the
                // same object is overwritten to become the new one. If it cannot be loaded, Result
                // stays None and no Data is set.
                if (this.Load(connection, entity))
                {
                    // Example: loading folder F (Grouping true) gives Parent = F, so the new
                    // employee goes inside it. Loading a plain employee whose Parent is P gives
                    // Parent = P, which makes it a sibling. This reads the loaded Grouping, so it
                    // must run before Grouping is replaced below.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = string.Empty;
                    // Parameter must be a boxed bool. Null or any other type makes the cast throw,
                    // and the call ends as Fail.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    // Only these balances are reset. Other amounts loaded from the reference
                    // record, such as Cost, Accept and the limits, stay on the new entity.
                    entity.AR = 0;
                    entity.AP = 0;
                    entity.PTS = 0;
                    entity.AFC = 0;
                    entity.Purchase = 0;
                    entity.Sale = 0;
                    entity.Expense = 0;
                    entity.Income = 0;

                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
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
                General entity = (General)context.Entity;
                // A null, empty or blank ID loads the root record.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = General.ROOT;
                // When Load returns false (no common record), Data is not set and Result stays
                // None.
                if (this.Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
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
                General entity = (General)context.Entity;
                // The editor is always the current user, whatever the entity carried.
                entity.Editor = context.User.ID;
                entity.EditorName = context.User.Name;
                // An entity with no parent is saved under the root.
                if (string.IsNullOrEmpty(entity.Parent)) entity.Parent = General.ROOT;
                // No transaction is passed, so Save opens and commits its own. If Save rolls back
                // and rethrows, the catch below records Fail.
                if (this.Save(connection, entity, null))
                {
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Returns the visible, undeleted folders (grouping=1) directly under entity whose
        /// namespace starts with entity.Namespace; CHARINDEX(...)=1 requires the match at the first
        /// character. Only ID, Name, Namespace and Parent are filled.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            List<General> result = new List<General>();
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "select a.* from [system.entity.employee].[view] a ";
            command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
            command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
            command.CommandText += " order by a.[grouping] desc,a.[index]";
            // This sets the caller's entity ID as well, not just the query value.
            if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    General item = new General
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"],
                    };
                    // A root parent is reported as an empty string, as Page also does, so callers
                    // see empty rather than ROOT for top-level items.
                    if (item.Parent == General.ROOT) item.Parent = string.Empty;
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// The data-scope condition: an organization-wide user sees the employees of its organization
        /// and below, a personal one only its own employee record; both also see shared ones and
        /// those granted in [visibility].
        /// </summary>
        private string DataScopeFilter(Context context)
        {
            // Builds SQL text only. The @organization, @employee and @userid it names are bound in
            // Page, which adds the first two under the same DataScope tests, so both places must
            // change together. Any other scope gets an empty filter and adds no restriction.
            string filter = string.Empty;
            if (context.User.DataScope == DataScope.Organization)
            {
                filter += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                // Employees with no organization and shared ones pass the organization test too.
                filter += " or [organization]='' or shared=1 ";
                filter += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                filter += " )";
            }
            if (context.User.DataScope == DataScope.Employee)
            {
                filter += " and ([id]=@employee or shared=1 ";
                filter += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                filter += " )";
            }
            return filter;
        }

        private bool List(SqlConnection connection, Context context)
        {
            General entity = (General)context.Entity;
            // A deleted record throws, which OnList records as Fail. If Load returns false,
            // listing still goes on with the ID as given.
            if (this.Load(connection, entity))
                if (entity.Deleted) throw new Exception("本对象已经被删除,无法浏览");

            // Parameter must be a list of key/value pairs. Find returns a default pair (null key
            // and value) for a missing key, so a missing PageIndex makes Val give 0 and the folder
            // list is not loaded.
            List<KeyValuePair<string, object>> parameter = (List<KeyValuePair<string, object>>)context.Parameter;
            KeyValuePair<string, object> pageindex = parameter.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> pagesize = parameter.Find(i => i.Key == "PageSize");
            KeyValuePair<string, object> withfields = parameter.Find(i => i.Key == "WithFields");

            // Val reads a leading number, so 1 or "1" loads the folder list into Value on the
            // first page only. With PageIndex 2, Value is left untouched.
            if (Microsoft.VisualBasic.Conversion.Val(pageindex.Value) == 1)
            {
                context.Value = this.LoadDirectory(connection, entity);
            }

            string cmdText = "select a.id from [system.entity.employee].[view] a ";
            // The grouping test is commented out, so folders and employees are paged together
            // here.
            cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
            // The ID is bound in Page as @id, so an empty one must become the root first.
            if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
            cmdText += " and [parent]=@id ";
            cmdText += this.DataScopeFilter(context);
            // No keyword is passed, so Page does not bind @keyword, and this text never names it.
            return this.Page(connection, context, cmdText, parameter, pageindex, pagesize, withfields, null);
        }

        private bool Search(SqlConnection connection, Context context)
        {
            General entity = (General)context.Entity;
            List<KeyValuePair<string, object>> parameter = (List<KeyValuePair<string, object>>)context.Parameter;
            KeyValuePair<string, object> pageindex = parameter.Find(i => i.Key == "PageIndex");
            KeyValuePair<string, object> pagesize = parameter.Find(i => i.Key == "PageSize");
            KeyValuePair<string, object> withfields = parameter.Find(i => i.Key == "WithFields");
            // Keys missing from the list come back with null values, which the tests below rely
            // on.
            KeyValuePair<string, object> keyword = parameter.Find(i => i.Key == "Keyword");
            KeyValuePair<string, object> includeall = parameter.Find(i => i.Key == "IncludeAll");

            string cmdText = "select a.id from [system.entity.employee].[view] a ";
            cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
            // A keyword searches every employee by name, code, phone or id; without one the children
            // of the current folder, or every employee with IncludeAll.
            if (keyword.Value != null)
            {
                cmdText += " and (";
                cmdText += "     a.[name]    like '%'+@keyword+'%' ";
                cmdText += "  or a.[code]    like '%'+@keyword+'%' ";
                cmdText += "  or a.[mobile]  like '%'+@keyword+'%' ";
                cmdText += "  or a.[id] = @keyword ";
                cmdText += ")";
            }
            else if (includeall.Value == null)
            {
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                cmdText += " and [parent]=@id ";
            }
            cmdText += this.DataScopeFilter(context);
            // Page binds @keyword only when it is non-null. Page also binds @id even when this
            // text does not use it.
            return this.Page(connection, context, cmdText, parameter, pageindex, pagesize, withfields, keyword.Value);
        }

        /// <summary>
        /// One page of the employees that cmdText selects: Data = the employees, Parameter +=
        /// PageCount, Tag = the list columns when WithFields.
        /// </summary>
        private bool Page(SqlConnection connection, Context context, string cmdText, List<KeyValuePair<string, object>> parameter,
            KeyValuePair<string, object> pageindex, KeyValuePair<string, object> pagesize, KeyValuePair<string, object> withfields, object keyword)
        {
            General entity = (General)context.Entity;
            List<General> collection = new List<General>();
            SqlCommand command = connection.CreateCommand();
            // The batch returns two result sets: first the total match count, then the rows of the
            // requested page.
            command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
            // PageIndex is 1-based. Example: index 3 with size 10 gives bounds 20 and 30, so rows
            // 21 to 30 are kept. Index 0 gives -10 and 0, which removes every row.
            command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
            command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
            // rownumber numbers the ids in insert order. The order includes a.id, so rows that tie
            // on grouping and index keep a fixed place from page to page.
            command.CommandText += "insert into @indextable (id) " + cmdText + " order by a.[grouping] desc,a.[index],a.id ";
            // Read right after the insert, @@rowcount is the total number of matches, not just one
            // page.
            command.CommandText += " select @@rowcount ";
            command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
            command.CommandText += " select a.* from  [system.entity.employee].[view] a,@indextable idx ";
            command.CommandText += " where a.id=idx.id ";
            // The final order drops a.id, so rows on one page that tie on grouping and index may
            // come back in either order.
            command.CommandText += " order by a.[grouping] desc,a.[index]";

            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
            // pagesize is also parsed in C# below through ToString, so it must be an integer or
            // integer text.
            command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
            if (keyword != null) command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword;
            // These conditional parameters mirror the tests in DataScopeFilter and must stay in
            // step with it.
            if (context.User.DataScope == DataScope.Organization)
            {
                command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
            }
            if (context.User.DataScope == DataScope.Employee)
            {
                command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
            }
            command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

            using (SqlDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    int totalCounts = (int)reader[0];
                    // Example: 25 rows with page size 10 give 2 by integer division, and the
                    // remainder 5 adds one, for 3 pages. 0 rows give 0, which is raised to 1
                    // below. A page size of 0 makes the division throw.
                    int pagecount = (int)Math.Ceiling((decimal)(totalCounts / int.Parse(pagesize.Value.ToString())));
                    if (totalCounts % int.Parse(pagesize.Value.ToString()) != 0) pagecount++;
                    if (pagecount < 1) pagecount = 1;
                    parameter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                // NextResult moves from the count to the page rows.
                if (reader.NextResult())
                    while (reader.Read())
                    {
                        // Direct casts: a NULL in any of these columns throws
                        // InvalidCastException, which OnList or OnSearch records as Fail.
                        General item = new General
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Title = (string)reader["Title"],
                            Sex = (string)reader["Sex"],
                            Code = (string)reader["Code"],
                            Phone = (string)reader["Phone"],
                            Mobile = (string)reader["Mobile"],
                            Email = (string)reader["Email"],
                            AR = (decimal)reader["AR"],
                            AP = (decimal)reader["AP"],
                            PTS = (decimal)reader["PTS"],
                            AFC = (decimal)reader["AFC"],
                            Purchase = (decimal)reader["Purchase"],
                            Sale = (decimal)reader["Sale"],
                        };
                        item.Organization.ID = (string)reader["Organization"];
                        item.Organization.Name = (string)reader["OrganizationName"];
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        collection.Add(item);
                    }
            }
            // Data is replaced with the page. Parameter is the same list, now ending with
            // PageCount, so a second call on that list appends another PageCount.
            context.Data = collection;
            context.Parameter = parameter;
            // WithFields must be present as a boxed bool, because a missing key gives a null
            // value, which cannot be unboxed.
            if ((bool)withfields.Value)
            {
                // The list columns are looked up for the current folder and namespace and returned
                // in Tag.
                context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
            }
            return true;
        }

        /// <summary>
        /// The common record and the employee's row; the organization comes with its id and name
        /// only. False when there is no common record.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            // The common record is loaded first. If it is missing, false is returned and the
            // employee view is not queried.
            if (!base.Load(connection, entity)) return false;
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "select * from [system.entity.employee].[view] where [id]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // If the view has no row, the particulars are left as they were and the method
                // still returns true.
                if (reader.Read())
                {
                    entity.Title = (string)reader["title"];
                    entity.Sex = (string)reader["sex"];
                    entity.Education = (string)reader["education"];
                    entity.Code = (string)reader["code"];
                    entity.Address = (string)reader["address"];
                    entity.Phone = (string)reader["phone"];
                    entity.Mobile = (string)reader["mobile"];
                    entity.Email = (string)reader["email"];
                    entity.IM = (string)reader["im"];
                    entity.QQ = (string)reader["qq"];
                    entity.MSN = (string)reader["msn"];
                    entity.Fetion = (string)reader["fetion"];
                    entity.Contact = (string)reader["contact"];
                    entity.PostCode = (string)reader["postcode"];
                    entity.Fax = (string)reader["fax"];
                    entity.URL = (string)reader["url"];
                    entity.Manager = (string)reader["manager"];
                    entity.ManagerName = (string)reader["managername"];
                    entity.Comment = (string)reader["comment"];
                    entity.AR = (decimal)reader["ar"];
                    entity.AP = (decimal)reader["ap"];
                    entity.PTS = (decimal)reader["pts"];
                    entity.AFC = (decimal)reader["afc"];
                    entity.Purchase = (decimal)reader["purchase"];
                    entity.Sale = (decimal)reader["sale"];
                    entity.Cost = (decimal)reader["cost"];
                    entity._Cost = (decimal)reader["_cost"];
                    entity.Cost_ = (decimal)reader["cost_"];
                    entity.Expense = (decimal)reader["expense"];
                    entity.Income = (decimal)reader["income"];
                    entity.Accept = (decimal)reader["accept"];
                    entity.Issue = (decimal)reader["issue"];
                    entity.ART = (decimal)reader["art"];
                    entity.APT = (decimal)reader["apt"];
                    entity.RFAR = (decimal)reader["rfar"];
                    entity.RFAP = (decimal)reader["rfap"];
                    entity.AR_MAX = (decimal)reader["ar_max"];
                    entity.AP_MAX = (decimal)reader["ap_max"];
                    entity.PTS_MAX = (decimal)reader["pts_max"];
                    entity.AFC_MAX = (decimal)reader["afc_max"];
                    entity.RP_MAX = (decimal)reader["rp_max"];
                    entity.LTS = (DateTime)reader["lts"];
                    entity.LTP = (DateTime)reader["ltp"];
                    // Organization is replaced by a new object that holds only its ID and name.
                    entity.Organization = new Organization.General();
                    entity.Organization.ID = (string)reader["organization"];
                    entity.Organization.Name = (string)reader["organizationname"];
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the common record, the particulars and the limits; the balances are the posting's.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // Commit and rollback happen here only for a transaction opened here. With a caller's
            // transaction, committing is left to the caller, and a failure is only rethrown.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // The common record is written in the same transaction, so it commits or rolls
                // back together with the particulars.
                if (!base.Save(connection, entity, transaction)) return false;

                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.employee].[update]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                // Null strings are sent as empty strings. A size of -1, as for @comment, means
                // nvarchar(max).
                command.Parameters.Add("@title", SqlDbType.NVarChar, 100).Value = entity.Title ?? string.Empty;
                command.Parameters.Add("@sex", SqlDbType.NVarChar, 10).Value = entity.Sex ?? string.Empty;
                command.Parameters.Add("@education", SqlDbType.NVarChar, 100).Value = entity.Education ?? string.Empty;
                command.Parameters.Add("@code", SqlDbType.NVarChar, 100).Value = entity.Code ?? string.Empty;
                command.Parameters.Add("@address", SqlDbType.NVarChar, 200).Value = entity.Address ?? string.Empty;
                command.Parameters.Add("@phone", SqlDbType.NVarChar, 100).Value = entity.Phone ?? string.Empty;
                command.Parameters.Add("@mobile", SqlDbType.NVarChar, 100).Value = entity.Mobile ?? string.Empty;
                command.Parameters.Add("@email", SqlDbType.NVarChar, 100).Value = entity.Email ?? string.Empty;
                command.Parameters.Add("@im", SqlDbType.NVarChar, 100).Value = entity.IM ?? string.Empty;
                command.Parameters.Add("@qq", SqlDbType.NVarChar, 100).Value = entity.QQ ?? string.Empty;
                command.Parameters.Add("@msn", SqlDbType.NVarChar, 100).Value = entity.MSN ?? string.Empty;
                command.Parameters.Add("@fetion", SqlDbType.NVarChar, 100).Value = entity.Fetion ?? string.Empty;
                command.Parameters.Add("@contact", SqlDbType.NVarChar, 100).Value = entity.Contact ?? string.Empty;
                command.Parameters.Add("@postcode", SqlDbType.NVarChar, 100).Value = entity.PostCode ?? string.Empty;
                command.Parameters.Add("@fax", SqlDbType.NVarChar, 100).Value = entity.Fax ?? string.Empty;
                command.Parameters.Add("@url", SqlDbType.NVarChar, 200).Value = entity.URL ?? string.Empty;
                command.Parameters.Add("@manager", SqlDbType.NVarChar, 38).Value = entity.Manager ?? string.Empty;
                // An entity with no Organization, or one without an ID, is saved with an empty
                // organization.
                command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value
                    = entity.Organization == null ? string.Empty : entity.Organization.ID ?? string.Empty;
                command.Parameters.Add("@comment", SqlDbType.NVarChar, -1).Value = entity.Comment ?? string.Empty;
                // Only the limits go to the procedure. The balance fields are never sent from
                // here.
                command.Parameters.Add("@ar_max", SqlDbType.Decimal).Value = entity.AR_MAX;
                command.Parameters.Add("@ap_max", SqlDbType.Decimal).Value = entity.AP_MAX;
                command.Parameters.Add("@pts_max", SqlDbType.Decimal).Value = entity.PTS_MAX;
                command.Parameters.Add("@afc_max", SqlDbType.Decimal).Value = entity.AFC_MAX;
                command.Parameters.Add("@rp_max", SqlDbType.Decimal).Value = entity.RP_MAX;
                command.ExecuteNonQuery();

                if (ownsTransaction) transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The owned transaction is rolled back before rethrowing, and OnSave turns the
                // exception into Fail.
                if (ownsTransaction) transaction.Rollback();
                throw ex;
            }
        }
    }
}
