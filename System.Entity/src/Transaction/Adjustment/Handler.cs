/*
 * Runs create, load, save, delete, posting, list and search commands for adjustment transactions
 * against SQL Server, on a context object that carries the entity, the user, the parameters and
 * the result. Execute first gives each registered sub-handler the context and stops at the first
 * that reports success. Otherwise it sends the command to one of the On* methods. Each of these
 * opens a connection, calls a worker method that builds parameterised SQL, maps any exception to a
 * Failure result and closes the connection. Load and Save call the base transaction handler for
 * the shared header first and then read or write this type's own header fields and detail rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Entity.Transaction.Adjustment;
using System.Entity.Repertory;

namespace System.Entity.Transaction.Adjustment
{
    public class Handler:Transaction.Handler, IHandler
    {
        /// <summary>
        /// Backing list for the interface property, created only when that property is first read;
        /// Execute checks it for null so that running a command never creates it.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
        List<IHandler> IHandler.IHandlerCollection { get { if (m_IHandlerCollection == null) { m_IHandlerCollection = new List<IHandler>(); } return m_IHandlerCollection; } }
        /// <summary>
        /// Returns the context unchanged when the entity is not an adjustment General. Otherwise
        /// sub-handlers come first: if any returns a context whose Result is Success, that ends the
        /// call. Built-in handling then runs only while Result is still Unkown, so a sub-handler
        /// that sets Failure or any other result blocks the switch below.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            if (!(context.Entity is General)) { return context; }
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler handler in m_IHandlerCollection) { if (handler.Execute(context).Result == CommandResult.Success) { return context; } }
            }
            if (context.Result == CommandResult.Unkown)
            {
                switch (context.Command)
                {
                        // 编辑
                    // The editor's 保存并新建 creates with Fill.
                    case CommandType.Fill:
                    // Both commands produce a fresh unsaved entity in context.Data and write
                    // nothing to the database.
                    case CommandType.Create: context = OnCreate(context); break;
                        // 加载
                    case CommandType.Read:
                    // Read, Load and Preload (next case) all take the same path and reload the
                    // entity in place.
                    case CommandType.Load: context = OnLoad(context); break;
                        // 预载
                    case CommandType.Preload:context = OnLoad(context);break;
                        // 保存
                    // The editor saves with Update.
                    case CommandType.Update:
                    case CommandType.Save: context = OnSave(context); break;
                        // 删除
                    case CommandType.Delete: context = OnDelete(context); break;
                        // 浏览
                    case CommandType.Edit:
                    case CommandType.Audit:
                    case CommandType.Approve:
                    case CommandType.Voucher:
                        // These commands are accepted but do nothing here, so Result stays Unkown
                        // for the caller to handle.
                        break;
                    case CommandType.List: context = OnList(context); break;
                    case CommandType.Search: context = OnSearch(context); break;
                    case CommandType.Posting: context = OnPosting(context); break;

                    // 浏览单据
                    case CommandType.ListBill: context = OnList(context); break;
                }
            }
            return context;
        }

        /// <summary>
        /// Hands the context to the base Delete on one open connection and sets Success only when
        /// that call returns true; a false result leaves Result as it was.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = context.Entity as General;
                connection = OpenConnection(context);
                if (Delete(connection, context, false)) { context.Result = CommandResult.Success; }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Posts the transaction through the base Posting and, on success, reloads the entity on
        /// the same connection so that context.Data shows the posted state. Success is set even if
        /// the reload returns false, and in that case Data is left unchanged.
        /// </summary>
        private Context OnPosting(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (Posting(connection, context))
                {
                    Adjustment.General entity = context.Entity as Adjustment.General;
                    if (Load(connection, entity)) { context.Data = entity; }
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// A null Parameter skips the query and still reports Success, leaving Data unset; a Search
        /// that returns false is turned into an exception so that it ends as Failure.
        /// </summary>
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (context.Parameter != null) { if (!Search(connection, context)) { throw new Exception("search data failed"); } }
                context.Result = CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Works like OnSearch: with no parameter list nothing is queried, and Success is reported
        /// with no data.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                if (context.Parameter != null) { if (!List(connection, context)) { throw new Exception("List data failed"); } }
                context.Result = CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// The connection is opened only to look up the display name of the default repertory. The
        /// entity is built in memory with Dirty set to New, index 0, IO true and not posted, and
        /// stamps the current user as creator and editor.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Adjustment.General entity = new Adjustment.General()
                {
                    Dirty=System.Entity.Dirty.New,
                    Index=0, 
                    IO = true,
                    Repertory =System.Entity.Repertory.General.DEFAULT,
                    RepertoryName = GetName(connection, System.Entity.Repertory.General.DEFAULT),
                    Posting = false,
                    Employee = context.User.Employee,
                    EmployeeName = context.User.EmployeeName,
                    Organization = context.User.Organization,
                    OrganizationName = context.User.OrganizationName,
                    Creator = context.User.ID,
                    CreatorName = context.User.UserName,
                    Editor = context.User.ID,
                    EditorName = context.User.UserName,
                };
                context.Data = entity;
                context.Result = CommandResult.Success;
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Loads into the entity object the caller passed in and returns that same object as Data;
        /// if Load returns false, Result and Data stay untouched.
        /// </summary>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Adjustment.General entity = context.Entity as Adjustment.General;
                if (Load(connection, entity)) { context.Data = entity; context.Result = CommandResult.Success; }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Stamps the current user as editor before saving. Save gets no transaction here, so it
        /// opens, commits or rolls back its own.
        /// </summary>
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Adjustment.General entity = context.Entity as Adjustment.General;
				System.Entity.User.General user= context.User;
                // The editor name comes from user.Name here, while OnCreate uses UserName.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // A false result from Save leaves Result unchanged rather than setting Failure.
                if (Save(connection, entity)) { context.Result = CommandResult.Success; }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failure;
                context.Exception = e;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Builds one page of adjustments, newest first, plus a total page count, and writes the
        /// rows to context.Data and the updated parameter list back to context.Parameter. Any
        /// exception goes up to OnList, which records it as Failure.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<Adjustment.General> data = new List<Adjustment.General>();
                Adjustment.General entity = context.Entity as Adjustment.General;
                // The entity in the context supplies the parent ID and namespace used as filters;
                // browsing under an entity that loads and is flagged deleted is refused.
                if (Load(connection, entity) && entity.Deleted) { throw new Exception("本对象已经被删除,无法浏览"); }
                KeyValuePair<String, Object> pageindex;
                KeyValuePair<String, Object> pagesize;
                KeyValuePair<String, Object> date;
                KeyValuePair<String, Object> withFields;
                // The parameter list must be a List of string/object pairs. List.Find returns a
                // default pair, whose Value is null, for a key that is absent, so each missing
                // option reads as null below.
                List<KeyValuePair<String, Object>> parameter = context.Parameter as List<KeyValuePair<String, Object>>;
                pageindex = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("PageIndex"); });
                pagesize = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("PageSize"); });
                date = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("Date"); });
                withFields = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("WithFields"); });

                // Only the first page also loads the directory into context.Value, so later pages
                // do not repeat that query.
                if (Conversion.Val(pageindex.Value) == 1) { context.Value = LoadDirectory(connection, context.Entity as General); }
                String sql = "select a.id,a.[datetime] from [system.entity.transaction.adjustment].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                // charindex(...)=1 is a prefix match: only rows whose Namespace starts with the
                // entity's namespace qualify.
                sql += " and charindex(@namespace,[Namespace])=1";
                // With no entity ID the list covers all top-level rows, optionally limited to the
                // single calendar day of @date: from midnight of that day up to, but not
                // including, midnight of the next. With an ID only the children of that parent are
                // listed and the date is ignored.
                if (String.IsNullOrEmpty(entity.ID))
                {
                    if (date.Value != null)
                    {
                        sql += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        sql += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }
                }
                else { sql += " and [parent]=@id "; }
                // Organization scope shows rows from the user's organization and its descendants,
                // rows with no organization, shared rows, and rows granted to the user in the
                // visibility table.
                if (context.User.DataScope == System.Entity.User.DataScope.Organization)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                // Employee scope is the same rule keyed on the user's own employee ID instead of
                // the organization tree.
                if (context.User.DataScope == System.Entity.User.DataScope.Employee)
                {
                    sql += " and ([employee]=@employee";
                    sql += " or [employee]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    sql += " )";
                }
                SqlCommand command = connection.CreateCommand();
                // The batch returns two result sets: the total number of matching rows, then the
                // rows of the requested page.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Page bounds are zero-based offsets: page 3 with size 10 gives lower 20 and upper
                // 30, and the delete below keeps rownumbers 21 to 30.
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // The identity column numbers the matches from 1 in descending datetime order,
                // which fixes the page boundaries.
                command.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                // @@rowcount right after the insert is the full match count before any rows are
                // dropped for paging.
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.adjustment].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                // Within the page, rows are ordered again by datetime, then serial number, with
                // group rows ahead of detail rows, then index.
                command.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";
                // @id and the other fixed parameters are always added even when the SQL does not
                // use them; @Date is only added when a date was given, which the day filter
                // requires.
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                if (date.Value != null) { command.Parameters.Add("@Date", System.Data.SqlDbType.DateTime).Value = date.Value; }
                if (context.User.DataScope == System.Entity.User.DataScope.Organization) { command.Parameters.Add("@organization", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Organization; }
                if (context.User.DataScope == System.Entity.User.DataScope.Employee) { command.Parameters.Add("@employee", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Employee; }
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = pagesize.Value;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, -1).Value = entity.Namespace;
                command.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 38).Value = context.User.ID;

                // The reader is closed at the end of this method before LoadFields can run a
                // further command on the same connection.
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int count = (int)reader[0];
                    // Page count is the ceiling of count / size: 25 rows at size 10 gives 2 from
                    // the integer division, the remainder of 5 adds one for 3, and 0 rows is
                    // raised to 1.
                    int pagecount = (int)System.Math.Ceiling((decimal)(count / int.Parse(pagesize.Value.ToString())));
                    if (count % int.Parse(pagesize.Value.ToString()) != 0) { pagecount += 1; }
                    if (pagecount < 1) { pagecount = 1; }
                    // PageCount is appended to the caller's parameter list, which is then written
                    // back to context.Parameter.
                    parameter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // List rows never carry grouping rows, since the SQL filters grouping=0,
                        // so Grouping is fixed to false.
                        data.Add(new Adjustment.General()
                        {
                            ID = (String)reader["ID"],
                            Name = (String)reader["Name"],
							Namespace = (String)reader["Namespace"],
                            Parent = (String)reader["Parent"],
                            Datetime = (DateTime)reader["Datetime"],
                            SN = (int)reader["SN"],
                            CreatorName = (String)reader["CreatorName"],
                            EmployeeName = (String)reader["EmployeeName"],
                            Grouping = false,
                            Amount = (decimal)reader["Amount"],
                            AuditorName = (String)reader["AuditorName"],
                            Creator = (String)reader["Creator"],
                            Employee = (String)reader["Employee"],
                            Organization = (String)reader["Organization"],
                            OrganizationName = (String)reader["OrganizationName"],
                            RepertoryName = (String)reader["RepertoryName"],
                            Posting = (bool)reader["Posting"],
                            Comment = (String)reader["Comment"],
                            Attachments = (int)reader["Attachments"],
							Index = (int)reader["index"],
							Approved = (bool)reader["approved"]

                        });
                    }
                }
                reader.Close();
                context.Data = data;
                context.Parameter = parameter;
                // WithFields is read with a direct bool cast, so callers are expected to send it;
                // when true, field definitions for the entity go to context.Tag.
                if ((bool)withFields.Value) { context.Tag = LoadFields(connection, entity.ID, entity.Namespace); }
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// Same paging batch as List, but it filters by keyword instead of date and includes group
        /// rows. Results go to context.Data and the updated parameter list, with PageCount added,
        /// goes back to context.Parameter.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<Adjustment.General> data = new List<Adjustment.General>();
                Adjustment.General entity = context.Entity as Adjustment.General;
                KeyValuePair<String, Object> pageindex;
                KeyValuePair<String, Object> pagesize;
                KeyValuePair<String, Object> date;
                KeyValuePair<String, Object> withFields;
                KeyValuePair<String, Object> keyword;
                KeyValuePair<String, Object> includeall;
                List<KeyValuePair<String, Object>> parameter = context.Parameter as List<KeyValuePair<String, Object>>;
                pageindex = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("PageIndex"); });
                pagesize = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("PageSize"); });
                date = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("Date"); });
                withFields = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("WithFields"); });
                keyword = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("Keyword"); });
                includeall = parameter.Find(delegate(KeyValuePair<String, Object> i) { return i.Key.Equals("IncludeAll"); });
                String sql = "select a.id,a.[datetime] from [system.entity.transaction.adjustment].[view] a ";
                // Unlike List, grouping rows are not filtered out here, so groups and their
                // members can both match.
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                sql += " and charindex(@namespace,a.[Namespace])=1";
                // A keyword matches any name containing it, or an exact document number or ID,
                // across the whole namespace. It takes precedence over the parent filter, which
                // applies only when there is no keyword, IncludeAll is absent and the entity has
                // an ID.
                if (keyword.Value != null)
                {
                    sql += " and (";
                            sql += "     a.[name]    like '%'+@keyword+'%' ";
                            sql += "  or a.[no]      =  @keyword ";
                            sql += "  or a.[id] = @keyword ";
                    sql += ")";
                }
                else if (includeall.Value == null && !String.IsNullOrEmpty(entity.ID)) { sql += " and [parent]=@id "; }
                if (context.User.DataScope == System.Entity.User.DataScope.Organization)
                {
                    sql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    sql += " or [organization]='' or shared=1 ";
                    sql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    sql += " )";
                }
                if (context.User.DataScope == System.Entity.User.DataScope.Employee)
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
                // The page is cut in descending datetime order, as in List, before the final sort
                // below.
                command.CommandText += " insert into @indextable (id) select id  from (" + sql + ") a order by [datetime] desc";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.adjustment].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                // Within the page, groups sort ahead of detail rows and then by index, with no
                // datetime ordering.
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = pagesize.Value;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, -1).Value = entity.Namespace;
                if (keyword.Value != null) { command.Parameters.Add("@keyword", System.Data.SqlDbType.NVarChar, -1).Value = keyword.Value; }
                if (context.User.DataScope == System.Entity.User.DataScope.Organization) { command.Parameters.Add("@organization", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Organization; }
                if (context.User.DataScope == System.Entity.User.DataScope.Employee) { command.Parameters.Add("@employee", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Employee; }
                command.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int count = (int)reader[0];
                    // Same page-count arithmetic as in List: 7 matches at size 5 gives 1, plus 1
                    // for the remainder, so 2 pages.
                    int pagecount = (int)System.Math.Ceiling((decimal)(count / int.Parse(pagesize.Value.ToString())));
                    if (count % int.Parse(pagesize.Value.ToString()) != 0) { pagecount += 1; }
                    if (pagecount < 1) { pagecount = 1; }
                    parameter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        data.Add(new Adjustment.General()
                        {
                            ID=(String)reader["ID"],
                            Name=(String)reader["Name"],
                            Grouping=(bool)reader["Grouping"],
                            Namespace=(String)reader["Namespace"],
                            CreatorName=(String)reader["CreatorName"],
                            Parent=(String)reader["Parent"],
                            Amount=(decimal)reader["Amount"],
                            AuditorName=(String)reader["AuditorName"],
                            Creator=(String)reader["Creator"],
                            Employee=(String)reader["Employee"],
                            Organization=(String)reader["Organization"],
                            OrganizationName=(String)reader["OrganizationName"],
                            RepertoryName=(String)reader["RepertoryName"],
                            Posting=(bool)reader["Posting"],
                            Comment=(String)reader["Comment"],
                            Attachments=(int)reader["Attachments"],
                            Index=(int)reader["index"],
                            Approved=(bool)reader["approved"]
                        });
                    }
                }
                reader.Close();
                context.Data = data;
                context.Parameter = parameter;
                if ((bool)withFields.Value) { context.Tag = LoadFields(connection, entity.ID, entity.Namespace); }
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// Fills the entity passed in, so the caller's object is updated. The base Load reads the
        /// shared header first; false from it means nothing was found. Group entries carry no
        /// adjustment data and stop after the base load.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                if (!base.Load(connection, entity)) { return false; }
                if (entity.Grouping) { return true; }
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                // The adjustment header holds the repertory, total amount and IO direction for
                // this transaction ID.
                command.CommandText = "select * from [system.entity.transaction.adjustment].[general] where [id]=@id";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity.ID = (String)reader["ID"];
                        entity.Repertory = (String)reader["repertory"];
                        entity.RepertoryName = (String)reader["repertoryname"];
                        entity.Amount = (decimal)reader["amount"];
                        entity.IO = (bool)reader["io"];
                        // The command object is reused for the detail rows, so this reader is
                        // closed before the second query runs on it.
                        reader.Close();
                        // Clearing first means loading twice into the same entity does not
                        // duplicate its rows.
                        entity.List.Clear();
                        // Rows come back in stored rownumber order, which Save assigns from list
                        // order.
                        command.CommandText = "select * from [system.entity.transaction.adjustment].[list] where [transaction]=@id  order by [rowno] asc";
                        using (SqlDataReader list = command.ExecuteReader())
                        {
                            while (list.Read())
                            {
                                // Each row's Transaction is set to the parent entity's ID rather
                                // than read from the row.
                                General.AdjustmentRow item = new General.AdjustmentRow();
                                item.ID = (String)list["id"];
                                item.Transaction = entity.ID;
                                item.Item = (String)list["item"];
                                item.Explanation = (String)list["explanation"];
                                item.Spec = (String)list["Spec"];
                                item.PN = (String)list["pn"];
                                item._Quantity = (decimal)list["_quantity"];
                                item.Quantity = (decimal)list["quantity"];
                                item._Price = (decimal)list["_price"];
                                item.Price = (decimal)list["price"];
                                item._Amount = (decimal)list["_amount"];
                                item.Amount = (decimal)list["amount"];
								item.RowNo=(int)list["rowno"];
                                entity.List.Add(item);
                            }
                            list.Close();
                        }
                        return true;
                    }
                    // A missing adjustment header still counts as a successful load, leaving only
                    // the base fields filled.
                    return true;
                }

            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Writes the base header, then this type's header, then replaces all detail rows, all
        /// inside one transaction. When the caller passes a transaction it stays in charge of
        /// commit and rollback. Otherwise this method begins one, commits it at the end and rolls
        /// it back on any exception before rethrowing.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction=null)
        {
            bool ownsTransaction = false;
            try
            {
                // ownsTransaction records who started the transaction, so only a transaction begun
                // here is committed or rolled back here.
                if (transaction == null) { transaction = connection.BeginTransaction(); ownsTransaction = true; }
                // The base save shares the transaction; if it returns false, this method returns
                // false before any adjustment data is written or committed.
                if (!base.Save(connection, entity, transaction: transaction)) { return false; }
                if (!entity.Grouping)
                {
                    // A blank repertory name is filled from the repertory ID before storing, so
                    // saved rows always carry a display name when the lookup finds one.
                    if (String.IsNullOrEmpty(entity.RepertoryName.Trim())) { entity.RepertoryName = GetName(connection, entity.Repertory); }
                    SqlCommand command = connection.CreateCommand();
                    command.Transaction=transaction;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // The header goes through a stored procedure, while the detail rows below use
                    // plain SQL on the same command, so CommandType and parameters are reset
                    // before reuse.
                    command.CommandText = "[system.entity.transaction.adjustment].[update]";
                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@repertory", System.Data.SqlDbType.NVarChar, 38).Value = entity.Repertory;
                    command.Parameters.Add("@repertoryname", System.Data.SqlDbType.NVarChar, 100).Value = entity.RepertoryName;
                    command.Parameters.Add("@amount", System.Data.SqlDbType.Decimal).Value = entity.Amount;
                    command.Parameters.Add("@io", System.Data.SqlDbType.Bit).Value = entity.IO;
                    command.ExecuteNonQuery();

                    command.CommandType = System.Data.CommandType.Text;
                    // Detail rows are replaced wholesale: all existing rows for this transaction
                    // are deleted, then the current list is inserted, so rows removed in the
                    // editor disappear.
                    command.CommandText = "delete from [system.entity.transaction.adjustment].[list] where [transaction]=@transaction";
                    command.Parameters.Clear();
                    command.Parameters.Add("@transaction", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.ExecuteNonQuery();

					// Row numbers are renumbered 1, 2, 3 … in the current list order, and any
					// RowNo already on the items is ignored; Load then returns rows in this order.
					int rowno=0;
                    foreach (Adjustment.General.AdjustmentRow item in entity.List)
                    {
						rowno+=1;
                        command.CommandText = "insert [system.entity.transaction.adjustment].[list] ([id],[transaction],item,pn,explanation,spec,_quantity,quantity,_price,price,_amount,amount,rowno) select @id,@transaction,@item,@pn,@explanation,@spec,@_quantity,@quantity,@_price,@price,@_amount,@amount,@rowno";
                        // Parameters are cleared on every pass because the same names are added
                        // again for each row.
                        command.Parameters.Clear();
                        command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = item.ID;
                        // Each row is stored under its own Transaction value; rows read by Load
                        // carry the entity's ID there.
                        command.Parameters.Add("@transaction", System.Data.SqlDbType.NVarChar, 38).Value = item.Transaction;
                        command.Parameters.Add("@item", System.Data.SqlDbType.NVarChar, 38).Value = item.Item;
                        command.Parameters.Add("@pn", System.Data.SqlDbType.NVarChar, 38).Value = item.PN;
                        command.Parameters.Add("@explanation", System.Data.SqlDbType.NVarChar, 100).Value = item.Explanation;
                        command.Parameters.Add("@spec", System.Data.SqlDbType.NVarChar, 100).Value = item.Spec;
                        command.Parameters.Add("@_quantity", System.Data.SqlDbType.Decimal).Value = item._Quantity;
                        command.Parameters.Add("@quantity", System.Data.SqlDbType.Decimal).Value = item.Quantity;
                        command.Parameters.Add("@_price", System.Data.SqlDbType.Decimal).Value = item._Price;
                        command.Parameters.Add("@price", System.Data.SqlDbType.Decimal).Value = item.Price;
                        command.Parameters.Add("@_amount", System.Data.SqlDbType.Decimal).Value = item._Amount;
                        command.Parameters.Add("@amount", System.Data.SqlDbType.Decimal).Value = item.Amount;
						command.Parameters.Add("@rowno", System.Data.SqlDbType.Int).Value = rowno;
                        command.ExecuteNonQuery();
                    }
                }
                // Reached only after every statement succeeded; an outer transaction is left open
                // for its owner.
                if (transaction != null &&  ownsTransaction) { transaction.Commit(); }
                return true;
            }
            catch (Exception exc)
            {
                // Rolls back only a transaction begun here, then rethrows so that the caller, such
                // as OnSave, records the failure.
                if (transaction != null && ownsTransaction) { transaction.Rollback(); }
                throw exc;
            }
        }
    }
}
