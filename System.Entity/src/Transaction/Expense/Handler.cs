/*
 * Handles expense transactions: it creates, loads, saves, lists, searches, posts and deletes
 * General expense entities stored in SQL Server. Execute first lets any chained handlers try the
 * Context, then sends still-pending commands to one On* method per command. Each On* method opens
 * a connection from the Context, does its work, records Success or Failed plus the exception on
 * the Context, and closes the connection in a finally block. Load and Save read and write a header
 * row and two child lists, expense rows and assign rows. List and Search build a filtered id query
 * and page it on the server, returning the page of rows and a PageCount entry.
 */
using System;
using System.Data ;
using System.Data.SqlClient ;
using System.Security.Cryptography ;
using System.Collections.Generic;
using Infrastructure;
using System.Entity;
using System.Entity.User;
using CommandType = Infrastructure.CommandType;
namespace System.Entity.Transaction.Expense
{
    /// <summary>
    /// Expense handler layered on the base transaction handler; base.Load and base.Save handle the
    /// shared transaction record, and the methods here add the expense-specific header and child
    /// tables.
    /// </summary>
    public class Handler : System.Entity.Transaction.Handler, IHandler
    {
        #region IHandler members
        /// <summary>
        /// Chained handlers. Created on first access through the property, so it stays null if the
        /// property is never read and Execute then skips the chain.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
        List<IHandler> IHandler.IHandlerCollection 
        {
            // Lazy creation means callers can add handlers through the property without checking
            // for null first.
            get
            {
                if (m_IHandlerCollection == null) m_IHandlerCollection = new List<IHandler>();
                return m_IHandlerCollection;
            }
        }
        /// <summary>
        /// Dispatch entry point. The same Context object is passed through the chain and then to
        /// the matching On* method, and that Context is what comes back.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            // Only General expense entities are handled; any other entity returns with its Context
            // untouched, so another handler can process it.
            if (!(context.Entity is General)) return context;
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler i in m_IHandlerCollection)
                {
                    // The first chained handler that reports Success ends processing and this
                    // handler does nothing more. A chained handler that sets Result to a value
                    // other than Progressing, without Success, is caught by the check below.
                    if (i.Execute(context).Result == CommandResult.Success) return context;
                }
            }
            // Work is done only while the Context is still Progressing, so a result already set by
            // a chained handler or by the caller is never overwritten.
            if (context.Result != CommandResult.Progressing) return context;
            switch (context.Command)
            {
                case CommandType.Create: context = this.OnCreate(context); break;
                // Read, Load and Browse all fall through to OnLoad and behave the same way.
                case CommandType.Read:
                case CommandType.Load: case CommandType.Browse: context = this.OnLoad(context); break;
                case CommandType.Save: context = this.OnSave(context); break;
                // TreeView is handled as a paged List.
                case CommandType.List: case CommandType.TreeView: context = this.OnList(context); break;
                case CommandType.Search: context = this.OnSearch(context); break;
                case CommandType.Posting: context = this.OnPosting(context); break;
                case CommandType.Delete: context = this.OnDelete(context); break;
                // Commands not listed here return the Context still Progressing.
                default: break;
            }
            return context;
        }
        /// <summary>
        /// Delete is done by the inherited Delete with false as its third argument. Success is set
        /// only when it returns true; otherwise Result stays Progressing unless an exception sets
        /// Failed.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                connection = this.OpenConnection(context);
                if (this.Delete(connection, context, false)) context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                // Runs on both success and failure, so the connection is released even when
                // OpenConnection or Delete throws.
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Posting is done by the inherited Posting. On success the entity is reloaded so the
        /// caller gets the posted state.
        /// </summary>
        private Context OnPosting(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (this.Posting(connection, context))
                {
                    General entity = (General)context.Entity;
                    // Success is reported even if the reload returns false; in that case Data is
                    // left as it was.
                    if (this.Load(connection, entity)) context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// A null Parameter skips the query but still reports Success, leaving Data unchanged. A
        /// Search that returns false becomes a Failed result with an exception.
        /// </summary>
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null && !this.Search(connection, context)) throw new Exception("search data failed");
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Same pattern as OnSearch. A null Parameter means nothing is listed, yet the result is
        /// Success.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null && !this.List(connection, context)) throw new Exception("List data failed");
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Builds a new unsaved expense in memory and returns it in Data. Nothing is written here;
        /// the connection is only used to look up the account name.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = new General();
                // Marked New with Index 0 and Posting false, so a later Save treats it as a new
                // record.
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
                // When the Context carries a Tag, its string form becomes the assign account, and
                // the account name is looked up through GetName on the open connection.
                if (context.Tag != null)
                {
                    entity.AssignAccount = context.Tag.ToString();
                    entity.AssignAccountName = this.GetName(connection, entity.AssignAccount);
                }
                entity.Posting = false;
                // Employee, organization and creator come from the current user. Editor starts
                // equal to Creator, so both identify the user who created it.
                entity.Employee = context.User.Employee;
                entity.EmployeeName = context.User.EmployeeName;
                entity.Organization = context.User.Organization;
                entity.OrganizationName = context.User.OrganizationName;
                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.UserName;
                entity.Editor = entity.Creator;
                entity.EditorName = entity.CreatorName;
                context.Data = entity;
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Two paths. Without Parameter, the entity in the Context is loaded by its key and Success
        /// is set only if Load finds it. With Parameter, the key/value overload is used and Success
        /// is set unconditionally.
        /// </summary>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter == null)
                {
                    General entity = (General)context.Entity;
                    if (this.Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = CommandResult.Success;
                    }
                }
                else
                {
                    // The as cast yields null if Parameter is not a List<KeyValuePair<string,
                    // object>>, and that null is passed into the overload.
                    context.Data = this.Load(connection, context.Parameter as List<KeyValuePair<string, object>>);
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Stamps the current user as editor and then saves. Save is called without a transaction,
        /// so it opens and commits its own.
        /// </summary>
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General)context.Entity;
                System.Entity.User.General operative = context.User;

                entity.Editor = operative.ID;
                // EditorName comes from User.Name, while OnCreate fills CreatorName from
                // User.UserName.
                entity.EditorName = operative.Name;

                if (this.Save(connection, entity)) context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failed;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        #endregion

        #region Privates
        /// <summary>
        /// Pages the non-group children of one expense, or the whole namespace when the filter has
        /// no ID. Parameter must hold PageIndex, PageSize and WithFields. A PageSize of 0 throws on
        /// division, and a missing WithFields throws on the bool unboxing. Results go into Data,
        /// Parameter (with PageCount added) and optionally Tag and Value.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> recordset = new List<General>();
                General filter = (General)context.Entity;
                // The filter entity is loaded first so that browsing under a deleted parent fails
                // with an exception instead of listing its children.
                if (this.Load(connection, filter) && filter.Deleted) throw new Exception("本对象已经被删除,无法浏览");
                List<KeyValuePair<string, object>> parameter = (List<KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> index = parameter.Find((KeyValuePair<string, object> i) => i.Key == "PageIndex");
                KeyValuePair<string, object> size = parameter.Find((KeyValuePair<string, object> i) => i.Key == "PageSize");
                KeyValuePair<string, object> date = parameter.Find((KeyValuePair<string, object> i) => i.Key == "Date");
                KeyValuePair<string, object> fields = parameter.Find((KeyValuePair<string, object> i) => i.Key == "WithFields");
                // Only the first page also carries the directory, placed in context.Value, so
                // later pages skip that extra load.
                if(Microsoft.VisualBasic.Conversion.Val(index.Value)==1)
                {
                    context.Value = this.LoadDirectory(connection, (General)context.Entity);
                }
                // The inner statement selects only id and datetime. It supplies the ordering and
                // filtering for the paging step, which later rejoins the view for full rows.
                string statement="select a.id,a.[datetime] from [system.entity.transaction.Expense].[view] a ";
                statement += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                // charindex(...)=1 is a prefix match, so rows in the filter's namespace and in any
                // namespace beginning with that text are included.
                statement += " and charindex(@namespace,[Namespace])=1";
                // The Date filter applies only when no parent ID is given; with an ID, the rows
                // are limited to that parent and the date is ignored.
                if (string.IsNullOrEmpty(filter.ID))
                {
                    if (date.Value!=null)
                    {
                        // datediff/dateadd truncates @date to midnight. The two bounds make a
                        // half-open range covering that whole calendar day, from midnight up to
                        // but not including the next midnight.
                        statement += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        statement += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }
                }
                else statement += " and [parent]=@id ";
                // Organization scope: rows in the user's organization or in the set Descendant
                // returns for it, plus rows with no organization, shared rows, and rows explicitly
                // granted to this user in the visibility table.
                if (context.User.DataScope == DataScope.Organization)
                {
                    statement += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    statement += " or [organization]='' or shared=1 ";
                    statement += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    statement += " )";
                }
                // Personal scope works the same way, using the employee in place of the
                // organization set. Other DataScope values add no visibility restriction.
                if (context.User.DataScope == DataScope.Personal)
                {
                    statement += " and ([employee]=@employee";
                    statement += " or [employee]='' or shared=1 ";
                    statement += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    statement += " )";
                }

                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Page bounds: for page 3 with size 20, lower is 40 and upper is 60, so after
                // numbering, rows 41 through 60 are kept.
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Ids are inserted in datetime-descending order, so the identity column numbers
                // rows by that order and the page window picks the newest rows first.
                cmd.CommandText += " insert into @indextable (id) select id  from (" + statement + ") a order by [datetime] desc";
                // The first result set is @@rowcount from the insert, which is the total number of
                // matching rows before paging. It is used to compute PageCount.
                cmd.CommandText += " select @@rowcount ";
                // Rows outside the page window are removed from the table variable, so the join
                // below returns only the requested page.
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.transaction.Expense].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                // Within the page, rows are ordered again by datetime, then sn, with groups before
                // items, then index, because the join does not keep the table variable order.
                cmd.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";
                // @id is always bound, even when filter.ID is empty and the statement does not
                // reference it.
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = filter.ID;
                // @Date is bound whenever a Date value exists. Only the no-ID branch of the
                // statement uses it.
                if (date.Value != null) cmd.Parameters.Add("@Date", SqlDbType.DateTime).Value = date.Value;
                if (context.User.DataScope == DataScope.Organization) cmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                if (context.User.DataScope == DataScope.Personal) cmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = index.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = size.Value;
                cmd.Parameters.Add("@namespace", SqlDbType.NVarChar,-1).Value = filter.Namespace;
                cmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int recordcount = (int)reader[0];
                    // recordcount / size is integer division, so Ceiling has nothing to round. The
                    // remainder check adds the partial page instead: 45 rows with size 20 gives 2,
                    // then 3.
                    int pagecount = (int)System.Math.Ceiling((decimal)(recordcount / int.Parse(size.Value.ToString())));
                    if (recordcount % int.Parse(size.Value.ToString()) != 0) pagecount += 1;
                    // Zero matching rows still reports one page.
                    if (pagecount < 1) pagecount = 1;
                    // PageCount is appended to the caller's parameter list, which goes back
                    // through context.Parameter.
                    parameter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Grouping is set to false rather than read, because the statement already
                        // excludes grouping rows. Each column cast fails if the view returns NULL
                        // for that column.
                        recordset.Add(new General() 
                        {
                            ID =(string)reader["ID"],
                            Name=(string)reader["Name"],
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
                            Attachments = (int)reader["Attachments"],
                            Index = (int)reader["index"],
                            Approved = (bool)reader["approved"]
                        });
                    }
                }
                // The reader must be closed before LoadFields runs another command on the same
                // connection.
                reader.Close();
                context.Data = recordset;
                context.Parameter = parameter;
                // WithFields must be present and boolean. When true, the field definitions for the
                // filter's ID and namespace are put into Tag.
                if ((bool)fields.Value) context.Tag = this.LoadFields(connection, filter.ID, filter.Namespace, String.Empty);

                return true;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Like List, but with keyword matching and group rows included, no date filter, no
        /// deleted-parent check and no directory load. Keyword, Date and IncludeAll are optional,
        /// while PageIndex, PageSize and WithFields must be present.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<General> recordset = new List<General>();
                General filter = (General)context.Entity;
                List<KeyValuePair<string, object>> parameter = (List<KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> index = parameter.Find((KeyValuePair<string, object> i) => i.Key == "PageIndex");
                KeyValuePair<string, object> size = parameter.Find((KeyValuePair<string, object> i) => i.Key == "PageSize");
                KeyValuePair<string, object> date = parameter.Find((KeyValuePair<string, object> i) => i.Key == "Date");
                KeyValuePair<string, object> fields = parameter.Find((KeyValuePair<string, object> i) => i.Key == "WithFields");
                KeyValuePair<string, object> keyword = parameter.Find((KeyValuePair<string, object> i) => i.Key == "Keyword");
                KeyValuePair<string, object> all = parameter.Find((KeyValuePair<string, object> i) => i.Key == "IncludeAll");
                string statement = "select a.id,a.[datetime] from [system.entity.transaction.Expense].[view] a ";
                // Grouping rows are not excluded here, so groups can appear in search results
                // alongside items.
                statement += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                statement += " and charindex(@namespace,a.[Namespace])=1";
                // A keyword matches a substring of name or exactly equals no or id. When a keyword
                // is given, the parent restriction is not applied, so the search spans the whole
                // namespace.
                if (keyword.Value != null)
                {
                    statement += " and (";
                    statement += "     a.[name]    like '%'+@keyword+'%' ";
                    statement += "  or a.[no]      =  @keyword ";
                    statement += "  or a.[id] = @keyword ";
                    statement += ")";
                }
                else if (all.Value == null && !string .IsNullOrEmpty(filter.ID)) statement += " and [parent]=@id ";

                // Same visibility rules as in List for the organization and personal scopes.
                if (context.User.DataScope == DataScope.Organization)
                {
                    statement += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    statement += " or [organization]='' or shared=1 ";
                    statement += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    statement += " )";
                }
                if (context.User.DataScope == DataScope.Personal)
                {
                    statement += " and ([employee]=@employee";
                    statement += " or [employee]='' or shared=1 ";
                    statement += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    statement += " )";
                }
                
                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Paging works as in List: ids are numbered by datetime descending, the total
                // comes from @@rowcount, and the page window is kept.
                cmd.CommandText += " insert into @indextable (id) select id  from (" + statement + ") a order by [datetime] desc";
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.transaction.Expense].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                // Page rows come back with groups first and then by index, not by datetime as in
                // List.
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = filter.ID;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = index.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = size.Value;
                cmd.Parameters.Add("@namespace", SqlDbType.NVarChar,-1).Value = filter.Namespace;
                // @keyword is bound only when the keyword clause was added to the statement.
                if (keyword.Value != null) cmd.Parameters.Add("@keyword", SqlDbType.NVarChar,-1).Value = keyword.Value;
                if (context.User.DataScope == DataScope.Organization) cmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                if (context.User.DataScope == DataScope.Personal) cmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
                cmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int recordcount = (int)reader[0];
                    // Same page count arithmetic as List: integer division plus one for any
                    // remainder, with a minimum of one page.
                    int pagecount = (int)System.Math.Ceiling((decimal)(recordcount / int.Parse(size.Value.ToString())));
                    if (recordcount % int.Parse(size.Value.ToString()) != 0) pagecount += 1;
                    if (pagecount < 1) pagecount = 1;
                    parameter.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Unlike List, Grouping is read from the row, and Datetime, SN and
                        // EmployeeName are not filled.
                        recordset.Add(new General()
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
                            Attachments = (int)reader["Attachments"],
                            Index = (int)reader["index"],
                            Approved = (bool)reader["approved"]
                        });
                    }
                }
                reader.Close();
                context.Data = recordset;
                context.Parameter = parameter;
                // As in List, a missing or non-boolean WithFields fails here.
                if ((bool)fields.Value) context.Tag = this.LoadFields(connection, filter.ID, filter.Namespace,String.Empty);

                return true;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Loads the base record, then for non-group entities the expense header, the expense rows
        /// and the assign rows. Returns false only when base.Load does. If the header row is
        /// missing, it returns true with only the base data filled in.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                if (!base.Load(connection, entity)) return false;
                // Group entities have no expense header or child rows, so loading stops after the
                // base record.
                if (entity.Grouping) return true;
                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "select * from [system.entity.transaction.Expense].[general] where [id]=@id";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // general
                        entity.ID = (string)reader["ID"];
                        entity.Amount = (decimal)reader["amount"];
                        entity.Assign = (decimal)reader["assign"];
                        entity.AssignAccount = (string)reader["AssignAccount"];
                        entity.AssignAccountName = (string)reader["AssignAccountName"];
                        // The header reader is closed before cmd is reused. A connection allows
                        // only one open data reader unless multiple active result sets are
                        // enabled.
                        reader.Close();

                        // expense
                        entity.List.Clear();
                        cmd.CommandText = "select * from [system.entity.transaction.Expense].[list] where [transaction]=@id ";
                        using (SqlDataReader reader1 = cmd.ExecuteReader())
                        {
                            while (reader1.Read())
                            {
                                General.ExpenseRow item = new General.ExpenseRow();
                                item.ID = (string)reader1["id"];
                                // Transaction is set from the entity ID rather than read from the
                                // row. The query already restricts rows to that ID.
                                item.Transaction = entity.ID;
                                item.Expense = (string)reader1["expense"];
                                item.ExpenseName = (string)reader1["expenseName"];
                                item.Explanation = (string)reader1["Explanation"];
                                item.Amount = (decimal)reader1["Amount"];
                                item.Assign = (decimal)reader1["Assign"];
                                entity.List.Add(item);
                            }
                            reader1.Close();
                        }

                        // assign
                        entity.AssignList.Clear();
                        // Assign rows are copied into a temp table with an Expense column set to
                        // zero.
                        cmd.CommandText = "select *,cast(0 as money) Expense into #temp ";
                        cmd.CommandText += " from [system.entity.transaction.expense].[assignlist] ";
                        cmd.CommandText += " where [transaction]=@id";
                        cmd.CommandText += " update #temp ";
                        cmd.CommandText += " set Expense=b.Expense";
                        // The update joins on reference to fill in the Expense figure; rows with
                        // no matching reference keep zero.
                        cmd.CommandText += " from #temp a,[system.entity.transaction].[$ic] b";
                        cmd.CommandText += " where a.reference=b.[id] ";
                        cmd.CommandText += " select * from #temp ";
                        using (SqlDataReader reader1 = cmd.ExecuteReader())
                        {
                            while (reader1.Read())
                            {
                                General.AssignRow item = new General.AssignRow();
                                item.Transaction = (string)reader1["Transaction"];
                                item.Reference = (string)reader1["Reference"];
                                item.Explanation = (string)reader1["Explanation"];
                                item.Item = (string)reader1["Item"];
                                item.Repertory = (string)reader1["Repertory"];
                                item.Organization = (string)reader1["Organization"];
                                item.PN = (string)reader1["PN"];
                                item.DC = (int)reader1["DC"];
                                item.Quantity = (decimal)reader1["Quantity"];
                                item.Amount = (decimal)reader1["Amount"];
                                item.Expense = (decimal)reader1["Expense"];
                                item.Assign = (decimal)reader1["Assign"];
                                entity.AssignList.Add(item);
                            }
                        }
                    }
                }
                // Also reached when the header row is missing, so true does not prove the expense
                // details exist.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Saves the base record and, for non-group entities, the header through a stored procedure
        /// and both child lists by delete and reinsert. When a transaction is passed in, the caller
        /// commits or rolls it back. Otherwise this method opens its own and commits or rolls it
        /// back itself.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // A zero Assign total clears the assign account, its name and all assign rows before
            // anything is written, so no assign data is stored for it.
            if (entity.Assign == 0M)
            {
                entity.AssignAccount = String.Empty;
                entity.AssignAccountName = String.Empty;
                entity.AssignList.Clear();
            }
            // Records whether this call began the transaction, so that only the owner commits or
            // rolls back.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                if (!base.Save(connection, entity, transaction)) return false;
                // Group entities have no expense header or child rows, so only the base record is
                // saved.
                if (!entity.Grouping)
                {
                    SqlCommand cmd = connection.CreateCommand();
                    cmd.Transaction = transaction;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "[system.entity.transaction.Expense].[update]";
                    cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    cmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                    cmd.Parameters.Add("@assign", SqlDbType.Decimal).Value = entity.Assign;
                    cmd.Parameters.Add("@assignaccount", SqlDbType.NVarChar, 38).Value = entity.AssignAccount;
                    cmd.Parameters.Add("@assignaccountname", SqlDbType.NVarChar, 100).Value = entity.AssignAccountName;
                    cmd.ExecuteNonQuery();

                    // Child rows are replaced wholesale: both tables are emptied for this
                    // transaction, then every in-memory row is inserted. Rows removed from the
                    // lists therefore disappear from the database.
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "  delete from [system.entity.transaction.Expense].[list] where [transaction]=@transaction";
                    cmd.CommandText += " delete from [system.entity.transaction.Expense].[AssignList] where [transaction]=@transaction ";
                    // Parameters are cleared before each command because the batches reuse names
                    // such as @id, @amount and @assign with different meanings.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    cmd.ExecuteNonQuery();
                    foreach (General.ExpenseRow item in entity.List)
                    {
                        cmd.CommandText = " insert [system.entity.transaction.Expense].[list] ";
                        cmd.CommandText += " ([id],[transaction],Expense,ExpenseName,explanation,amount,assign)";
                        cmd.CommandText += " select @id,@transaction,@expense,@expensename,@explanation,@amount,@assign";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = item.ID;
                        // Each row is written under its own Transaction value, not entity.ID, so
                        // rows must already carry the entity's ID to be found by Load.
                        cmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = item.Transaction;
                        cmd.Parameters.Add("@expense", SqlDbType.NVarChar, 38).Value = item.Expense;
                        cmd.Parameters.Add("@expensename", SqlDbType.NVarChar, 100).Value = item.ExpenseName;
                        cmd.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = item.Explanation;
                        cmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = item.Amount;
                        cmd.Parameters.Add("@assign", SqlDbType.Decimal).Value = item.Assign;
                        cmd.ExecuteNonQuery();
                    }
                    // Assign rows have no id column. Their identity in the table is just their
                    // transaction plus contents.
                    foreach (General.AssignRow item in entity.AssignList)
                    {
                        cmd.CommandText = " insert [system.entity.transaction.Expense].[AssignList] ";
                        cmd.CommandText += " ([transaction],reference,explanation,item,repertory,organization,pn,dc,quantity,amount,assign)";
                        cmd.CommandText += " select @transaction,@reference,@explanation,@item,@repertory,@organization,@pn,@dc,@quantity,@amount,@assign";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = item.Transaction;
                        cmd.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = item.Reference;
                        cmd.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = item.Explanation;
                        cmd.Parameters.Add("@Item", SqlDbType.NVarChar, 38).Value = item.Item;
                        cmd.Parameters.Add("@Repertory", SqlDbType.NVarChar, 38).Value = item.Repertory;
                        cmd.Parameters.Add("@Organization", SqlDbType.NVarChar, 38).Value = item.Organization;
                        cmd.Parameters.Add("@pn", SqlDbType.NVarChar, 38).Value = item.PN;
                        cmd.Parameters.Add("@dc", SqlDbType.Int).Value = item.DC;
                        cmd.Parameters.Add("@quantity", SqlDbType.Decimal).Value = item.Quantity;
                        cmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = item.Amount;
                        cmd.Parameters.Add("@assign", SqlDbType.Decimal).Value = item.Assign;
                        cmd.ExecuteNonQuery();
                    }
                }
                // Committed only when this call began the transaction, so a caller's wider
                // transaction stays open for its other work.
                if (transaction != null && ownsTransaction) transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction this call began. A caller's transaction is left
                // for the caller to handle after the exception is rethrown.
                if (transaction != null && ownsTransaction) transaction.Rollback();
                throw ex;
            }
        }
        private General Load(SqlConnection connection, List<KeyValuePair<string, object>> Params)
        {

            KeyValuePair<string, object> ID = Params.Find((KeyValuePair<string, object> i) => i.Key == "OrderID");
            return new General();
        }
        /// <summary>
        /// Appends an expense row with a new GUID as its ID, empty explanation and zero Assign. Its
        /// Transaction is the given value, so Save writes it under that transaction.
        /// </summary>
        private void AddExpenseRow(List<General.ExpenseRow> list, string transaction, string expense, string expenseName, decimal amount)
        {
            General.ExpenseRow expenserow = new General.ExpenseRow();
            expenserow.ID = Utility.NewGUID();
            expenserow.Transaction = transaction;
            expenserow.Expense =expense;
            expenserow.ExpenseName = expenseName;
            expenserow.Explanation = string.Empty;
            expenserow.Amount = amount;
            expenserow.Assign = 0M;
            list.Add(expenserow);
        }
        #endregion

    }
}
