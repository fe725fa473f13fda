/*
 * Runs inventory-transaction commands for General entities. Execute first lets any child handlers
 * try, stopping at the first that reports OK; while the context is still Ready it then routes the
 * command to one of the private On* methods. Each On* method opens a connection from the context,
 * calls one worker, sets OK when the worker succeeds or Failed plus the exception when it throws,
 * and closes the connection in finally. List, Search and Pend build a filtered id query, number
 * the matches in a table variable, return the total count and one page of rows, and write
 * PageCount back into the caller's parameter list. Load and Save add an inventory header row and
 * ordered line rows to the base transaction record, and the parameter overload of Load drafts a
 * new, unsaved transaction from item-cache lines that are not yet finished.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Entity.Transaction.Inventory;
namespace System.Entity.Transaction.Inventory
{
    /// <summary>
    /// Every command path returns the Context it was given, with Result, Data, Exception,
    /// Parameter, Tag or Value filled in. The class keeps no per-call state of its own; its only
    /// field is the child-handler list.
    /// </summary>
    public class Handler : System.Entity.Transaction.Handler, Infrastructure.IHandler
    {
        //使用List<T>,少用数组
        private List<Infrastructure.IHandler> m_IHandlerCollection;
        //Another IHandler's Collection
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                // The list is created lazily on the first read of the property. Execute checks the
                // field directly, so no child handlers run until someone has read
                // IHandlerCollection.
                if (m_IHandlerCollection == null)
                {
                    m_IHandlerCollection = new List<Infrastructure.IHandler>();
                }
                return m_IHandlerCollection;
            }
        }
        //Handler
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            //实体类型不正确，放弃处理权
            if (!(context.Entity is General)) { return context; }

            //Handle Event Execute Another Handler	
            if (m_IHandlerCollection != null)
            {
                // Children run in list order against the same context. The first child whose
                // returned context has Result OK ends Execute at once, which skips the later
                // children and this handler's own dispatch. The original context, not the child's
                // return value, is what gets returned.
                foreach (Infrastructure.IHandler handler in m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == Infrastructure.CommandResult.OK)
                    {
                        return context;//如果返回OK，其它处理程序短路(suspend)
                    }
                }
            }

            // Dispatch happens only while Result is still Ready. A child that set Failed or any
            // other state without returning OK therefore also stops this handler, and the context
            // passes through untouched.
            if (context.Result == Infrastructure.CommandResult.Ready)
            {
                // Each On* method mutates and returns the same context object, so these
                // reassignments keep the same reference.
                switch (context.Command)
                {
                    // The editor's 保存并新建 creates with NewEntity.
                    case Infrastructure.CommandType.NewEntity:
                    // NewEntity and Create both produce an unsaved draft in Data; nothing is
                    // written to the database on this path.
                    case Infrastructure.CommandType.Create:
                        context = OnCreate(context);
                        break;
                    // These commands share OnLoad. A context with no Parameter reloads the entity
                    // by its ID, while a parameter list drafts a new entity from open cache lines.
                    case Infrastructure.CommandType.Instance:
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.Refresh:
                    // 按单据: Browse with TransactionID reads that pending document's open lines.
                    case Infrastructure.CommandType.Browse:
                        context = OnLoad(context);
                        break;
                    case Infrastructure.CommandType.Delete:
                        context = OnDelete(context);
                        break;
                    case Infrastructure.CommandType.Save:
                        context = OnSave(context);
                        break;
                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.Directory:
                        context = OnList(context);
                        break;
                    case Infrastructure.CommandType.Search:
                        context = OnSearch(context);
                        break;
                    case Infrastructure.CommandType.Posting:
                        context = OnPosting(context);
                        break;
                    // These commands are accepted but not handled, so Result stays Ready for the
                    // caller to act on.
                    case Infrastructure.CommandType.Advanced:
                    case Infrastructure.CommandType.Field:
                    case Infrastructure.CommandType.Group:
                    case Infrastructure.CommandType.Modify:
                    default:
                        break;
                }
                return context;
            }
            else
            {
                return context;
            }
        }
        //Delete
        private Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            // Result becomes OK only when Delete reports true. A false return leaves Result at
            // Ready with no exception, so callers must treat anything other than OK as "not
            // deleted".
            SqlConnection connection = null;
            try
            {
                General entity = (General)(context.Entity);
                connection = this.OpenConnection(context);
                if (this.Delete(connection, context, false))
                {
                    context.Result = Infrastructure.CommandResult.OK;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failed; context.Exception = ex;
            }
            finally
            {
                // This runs on every path. If OpenConnection threw, connection is still null when
                // it is handed to CloseConnection.
                this.CloseConnection(connection);
            }

            return context;
        }
        //Posting
        private Infrastructure.Context OnPosting(Infrastructure.Context context)
        {
            // After posting, the entity is reloaded on the same connection so that Data shows the
            // stored state. Result is OK whenever Posting returns true, even if the reload returns
            // false and Data is left unset. A false Posting leaves Result at Ready.
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (this.Posting(connection, context))
                {
                    General entity = (General)(context.Entity);
                    if (this.Load(connection, entity))
                    {
                        context.Data = entity;
                    };
                    context.Result = Infrastructure.CommandResult.OK;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failed; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        //Search
        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                // With no Parameter the search is skipped, yet Result is still set to OK and Data
                // keeps whatever it held before.
                if (context.Parameter != null)
                {
                    if (!this.Search(connection, context))
                    {
                        throw new Exception("search data failed");
                    }
                }
                context.Result = Infrastructure.CommandResult.OK;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failed; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        //Listing a Directory Or Namespace,Support Paging
        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);

                // A null Parameter skips both queries but still reports OK with no Data.
                if (context.Parameter != null)
                {
                    // KeyValuePair equality compares both key and value. Only an entry keyed
                    // exactly "Pend" whose value is a boxed bool true selects Pend; Pend=false,
                    // the string "true", or no entry falls through to List. A Parameter of any
                    // other type makes this cast throw, which ends as Failed.
                    if (((List<KeyValuePair<string, object>>)context.Parameter).Contains(new KeyValuePair<string, object>("Pend", true)))
                    {
                        if (!this.Pend(connection, context))
                        {
                            throw new Exception("读取未到款账单失败!");
                        }
                    }
                    else
                    {
                        if (!this.List(connection, context))
                        {
                            throw new Exception("List data failed");
                        }
                    }
                }
                context.Result = Infrastructure.CommandResult.OK;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failed; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        //Create a new entity instance
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            // The connection is needed here only to look up the default repertory's name. The
            // draft goes back in Data with Dirty set to New and is not saved by this method.
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = new General();

                //input params
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;

                entity.Type = 1;//默认

                entity.Repertory = System.Entity.Repertory.General.DEFAULT;
                entity.RepertoryName = this.GetName(connection, entity.Repertory);

                entity.Posting = false;
                // Employee and organization default to the current user's values. List and Search
                // match exactly these columns when filtering by the Employee and Organization data
                // scopes.
                entity.Employee = context.User.Employee;
                entity.EmployeeName = context.User.EmployeeName;
                entity.Organization = context.User.Organization;
                entity.OrganizationName = context.User.OrganizationName;
                entity.Creator = context.User.ID;
                entity.CreatorName = context.User.UserName;
                // Editor starts out equal to the creator; OnSave overwrites it with the user who
                // saves.
                entity.Editor = entity.Creator;
                entity.EditorName = entity.CreatorName;

                //output result
                context.Data = entity;
                context.Result = Infrastructure.CommandResult.OK;
            }
            catch (Exception e) { context.Result = Infrastructure.CommandResult.Failed; context.Exception = e; }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        //Load entity
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            // There are two modes, told apart only by whether Parameter is null.
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General)context.Entity;
                //根据ID读取
                if (context.Parameter == null)
                {
                    // A false Load leaves Result at Ready and Data unset.
                    if (this.Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = Infrastructure.CommandResult.OK;
                    };
                }
                else//其他方式读取
                {
                    // The as-cast yields null for a non-list Parameter, and the draft Load then
                    // throws NullReferenceException on Params.Find, which ends as Failed. Result
                    // is OK even when no open lines match; Data then holds a draft with an empty
                    // List.
                    context.Data = this.Load(connection, (context.Parameter as List<KeyValuePair<string, object>>));
                    context.Result = Infrastructure.CommandResult.OK;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failed; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        //Save Dataset
        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                // The saving user is stamped as Editor before writing. Passing null for the
                // transaction makes Save begin, commit or roll back its own transaction.
                connection = this.OpenConnection(context);
                General entity = (General)context.Entity;
                Entity.User.General user = context.User;
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // Save returns false only when the base save does, and Result then stays Ready.
                if (this.Save(connection, entity, null))
                {
                    context.Result = Infrastructure.CommandResult.OK;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failed; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Lists one page of non-grouping transactions under the entity's namespace, newest first,
        /// filtered by the user's data scope. It returns true or throws. Along the way it appends
        /// PageCount to the parameter list, sets Data to the page, and may set Value and Tag.
        /// </summary>
        private bool List(SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                List<General> list = new List<General>();
                General entity = (General)context.Entity;
                // The entity is loaded first so its Deleted flag can be checked; a deleted entity
                // cannot be browsed. If Load returns false, the entity's incoming values are used
                // unchanged.
                if (this.Load(connection, entity) && entity.Deleted) { throw new Exception("本对象已经被删除,无法浏览"); }

                List<KeyValuePair<string, object>> Parm = (List<KeyValuePair<string, object>>)context.Parameter;
                // Find returns default(KeyValuePair) when a key is missing, so an absent entry
                // reads as a null Value instead of throwing.
                KeyValuePair<string, object> PageIndexEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> PageSizeEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageSize"; });
                KeyValuePair<string, object> DateEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "Date"; });
                KeyValuePair<string, object> WithFieldsEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "WithFields"; });

                //Import取列表 
                if (Conversion.Val(PageIndexEntity.Value) == 1)
                {
                    // Conversion.Val parses the value as a number, so 1 and "1" both count as the
                    // first page. Only on that page is the directory loaded into Value; later
                    // pages leave Value untouched.
                    context.Value = this.LoadDirectory(connection, (General)(context.Entity));
                }

                // The inner query returns only ids and datetimes.
                // charindex(@namespace,[Namespace])=1 keeps rows whose Namespace begins with
                // @namespace, so the whole subtree is included. Grouping rows are excluded here,
                // which is why the mapping below hard-codes Grouping to false.
                string temp = "select a.id,a.[datetime] from [system.entity.transaction.Inventory].[view] a ";
                temp += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                temp += " and charindex(@namespace,[Namespace])=1";

                //返回目录下的结点
                if (string.IsNullOrEmpty(entity.ID))//list(undefined) or list('')
                {
                    // With no ID, an optional Date keeps only that calendar day.
                    // dateadd(d,datediff(d,0,@date),0) truncates @date to midnight, so a 2 p.m.
                    // value yields the half-open range from that midnight up to the next one.
                    if (DateEntity.Value != null)
                    {
                        temp += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                        temp += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                    }
                }
                else
                {
                    // With an ID, only direct children of that entity are listed and Date is
                    // ignored.
                    temp += " and [parent]=@id ";
                }
                // Organization scope admits rows from the user's organization subtree, rows with
                // an empty organization, shared rows, and rows granted to the user in the
                // visibility table. The alternatives sit in one parenthesised OR so they cannot
                // loosen the earlier AND conditions.
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    temp += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    temp += " or [organization]='' or shared=1 ";
                    temp += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    temp += " )";
                }
                // Employee scope applies the same test keyed on the user's employee. Any other
                // scope adds no filter.
                if (context.User.DataScope == Entity.User.DataScope.Employee)
                {
                    temp += " and ([employee]=@employee";
                    temp += " or [employee]='' or shared=1 ";
                    temp += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    temp += " )";
                }

                SqlCommand command = connection.CreateCommand();
                // The batch returns two result sets: the total match count, then the requested
                // page. Bounds are (pageindex-1)*pagesize and that plus pagesize; for PageIndex 3
                // and PageSize 20 they are 40 and 60, so rows 41 to 60 survive the delete below.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Row numbers are assigned in datetime-descending order by the identity column,
                // which fixes which rows land on which page.
                command.CommandText += " insert into @indextable (id) select id  from (" + temp + ") a order by [datetime] desc";
                // @@rowcount here counts the rows just inserted, meaning every match before
                // paging, and forms the first result set.
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.Inventory].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                // The page is re-sorted for display. sn, grouping and index only break ties
                // between equal datetimes.
                command.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";

                // @id is always added. SQL Server ignores a parameter the text does not reference,
                // so @Date below can be added even when the ID branch skipped the date filter.
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;

                if (DateEntity.Value != null) { command.Parameters.Add("@Date", System.Data.SqlDbType.DateTime).Value = DateEntity.Value; }

                // Scope parameters are added under the same conditions that put their references
                // into the SQL, keeping the text and the parameters in step.
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    command.Parameters.Add("@organization", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == Entity.User.DataScope.Employee)
                {
                    command.Parameters.Add("@employee", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }

                command.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 38).Value = context.User.ID;
                // PageIndex and PageSize are required. A missing entry leaves Value null, which
                // SqlClient treats as an unsupplied parameter, so the command fails.
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = PageIndexEntity.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = PageSizeEntity.Value;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, -1).Value = entity.Namespace;
                SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    int Rec_Count = (int)reader[0];//得到查询记录总条数
                    // Integer division runs first, so Math.Ceiling sees a whole number, and the
                    // remainder check adds the partial page. For example, 45 rows at 20 per page
                    // give 45/20 = 2 with remainder 5, so 3 pages. A PageSize of 0 throws
                    // DivideByZeroException here.
                    int Total_PageCount = (int)Math.Ceiling((decimal)(Rec_Count / int.Parse(PageSizeEntity.Value.ToString())));
                    if (Rec_Count % System.Int32.Parse(PageSizeEntity.Value.ToString()) != 0) { Total_PageCount = Total_PageCount + 1; }
                    // Zero matches give 0 pages, which is raised to 1 so the caller always sees at
                    // least one page.
                    if (Total_PageCount < 1) { Total_PageCount = 1; }
                    // PageCount is appended to the caller's own list, which is also
                    // context.Parameter. Reusing that list for another call adds a second
                    // PageCount entry.
                    Parm.Add(new KeyValuePair<string, object>("PageCount", Total_PageCount));
                };

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Columns are cast directly, so a NULL in any mapped column throws
                        // InvalidCastException and the whole listing fails.
                        list.Add(new General()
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
                            Creator = (string)reader["Creator"],
                            OrganizationName = (string)reader["OrganizationName"],
                            Repertory = (string)reader["Repertory"],
                            RepertoryName = (string)reader["RepertoryName"],
                            Type = (int)reader["Type"],
                            Comment = (string)reader["Comment"],
                            Attachments = (int)reader["Attachments"],
                            Index = (int)reader["index"],
                            Approved = (bool)reader["approved"],
                        });
                    }
                }
                // The reader must be closed before LoadFields sends another command on this
                // connection. SqlClient allows only one open reader per connection unless MARS is
                // enabled.
                reader.Close();
                context.Data = list;
                context.Parameter = Parm;
                // WithFields must be present with a bool value. Unboxing a missing (null) entry
                // throws NullReferenceException, and this happens after Data has already been set.
                if ((bool)WithFieldsEntity.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                return true;
            }
            catch { throw; }
        }
        //List transactions for pend
        private bool Pend(SqlConnection connection, Infrastructure.Context context)
        {
            // Lists one page of transactions that still have item-cache lines where quantity
            // differs from finished, with no namespace restriction. Unlike List and Search, it
            // pages over the general transaction view and orders by grouping and index, not by
            // date.
            try
            {
                List<General> list = new List<General>();
                General entity = (General)(context.Entity);

                List<KeyValuePair<string, object>> Parm = (List<KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> PageIndexEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> PageSizeEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageSize"; });
                KeyValuePair<string, object> WithFieldsEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "WithFields"; });

                KeyValuePair<string, object> KeywordEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "Keyword"; });
                KeyValuePair<string, object> RepertoryEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "Repertory"; });
                KeyValuePair<string, object> OrganizationEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "Organization"; });

                // distinct collapses a transaction's many open lines into one id, so each
                // transaction appears once in the page.
                string temp = "select distinct [transaction] ";
                temp += " from [system.entity.item].[@cache] a";
                temp += " where quantity<>[finished]  ";
                if (KeywordEntity.Value != null)
                {
                    temp += " and (";
                    // The keyword is bound as a parameter, but % and _ inside it still act as LIKE
                    // wildcards because it is concatenated into the pattern on the server.
                    temp += " a.[mem] like '%'+@keyword+'%' ";
                    temp += ")";
                }
                if (RepertoryEntity.Value != null)
                {
                    temp += " and a.[Repertory]=@Repertory";
                }
                if (OrganizationEntity.Value != null)
                {
                    temp += " and a.[Organization]=@Organization ";
                }
                //仅返回当前用户管理范围内的单据
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    // The scope filter is applied through the transaction view by id, so it limits
                    // which transactions' open lines are counted.
                    temp += " and a.[transaction] in (select id from [system.entity.transaction].[view] where [organization] in (select id from [System.Entity].[Descendant](@userorganization,-1))";
                    temp += " or [organization]='' or shared=1 ";
                    temp += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    temp += " )";
                }
                if (context.User.DataScope == Entity.User.DataScope.Employee)
                {
                    temp += " and a.[transaction] in (select id from [system.entity.transaction].[view] where [employee]=@employee";
                    temp += " or [employee]='' or shared=1 ";
                    temp += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    temp += " )";
                }

                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @LowerBound int,@UpperBound int ";
                command.CommandText += " select @LowerBound=(@pageindex-1)*@pagesize,@UpperBound=@LowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Rows are numbered in the display order below, so pages follow it.
                command.CommandText += " insert into @indextable (id) select v.id from [system.entity.transaction].[view] v where v.id in (" + temp + ") order by v.[grouping] desc,v.[index],v.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@LowerBound or rownumber>@UpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = PageIndexEntity.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = PageSizeEntity.Value;

                // Optional filter parameters are added only under the same null checks that added
                // their SQL.
                if (KeywordEntity.Value != null) { command.Parameters.Add("@keyword", System.Data.SqlDbType.NVarChar, -1).Value = KeywordEntity.Value; }
                if (RepertoryEntity.Value != null) { command.Parameters.Add("@Repertory", System.Data.SqlDbType.NVarChar, 38).Value = RepertoryEntity.Value; }
                if (OrganizationEntity.Value != null) { command.Parameters.Add("@Organization", System.Data.SqlDbType.NVarChar, 38).Value = OrganizationEntity.Value; }
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    command.Parameters.Add("@userorganization", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == Entity.User.DataScope.Employee)
                {
                    command.Parameters.Add("@employee", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }
                command.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 38).Value = context.User.ID;


                SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    int Rec_Count = (int)reader[0];//得到查询记录总条数
                    // The page count uses the same arithmetic as List: 41 transactions at 20 per
                    // page give 2 full pages plus one partial page, so 3.
                    int Total_PageCount = (int)Math.Ceiling((decimal)(Rec_Count / int.Parse(PageSizeEntity.Value.ToString())));
                    if (Rec_Count % System.Int32.Parse(PageSizeEntity.Value.ToString()) != 0) { Total_PageCount = Total_PageCount + 1; }
                    if (Total_PageCount < 1) { Total_PageCount = 1; }
                    Parm.Add(new KeyValuePair<string, object>("PageCount", Total_PageCount));
                };

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // Only header-level fields are mapped here; amount, repertory and type are
                        // not read.
                        list.Add(new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Posting = (bool)reader["Posting"],
                            AuditorName = (string)reader["AuditorName"],
                            Creator = (string)reader["Creator"],
                            OrganizationName = (string)reader["OrganizationName"],
                            Comment = (string)reader["Comment"],
                            Approved = (bool)reader["approved"]
                        });
                    }
                }
                reader.Close();
                context.Data = list;
                context.Parameter = Parm;
                // As in List, WithFields must be present as a bool, or the unboxing throws.
                if ((bool)WithFieldsEntity.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                return true;
            }
            catch { throw; }
        }
        //Search dataset using keyword
        private bool Search(SqlConnection connection, Infrastructure.Context context)
        {
            // Runs a keyword search over the inventory view within the entity's namespace subtree,
            // paged like List. Grouping rows are not filtered out here, so they appear with their
            // own Grouping flag.
            try
            {
                List<General> list = new List<General>();
                General entity = (General)(context.Entity);

                List<KeyValuePair<string, object>> Parm = (List<KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> PageIndexEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> PageSizeEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "PageSize"; });
                KeyValuePair<string, object> DateEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "Date"; });
                KeyValuePair<string, object> WithFieldsEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "WithFields"; });

                KeyValuePair<string, object> KeywordEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "Keyword"; });
                KeyValuePair<string, object> IncludeAllEntity = Parm.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "IncludeAll"; });

                string temp = "select a.id,a.[datetime] from [system.entity.transaction.inventory].[view] a ";
                temp += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                temp += " and charindex(@namespace,a.[Namespace])=1";
                if (KeywordEntity.Value != null)//有查询关键字
                {
                    // A keyword matches a substring of name, or equals no or id exactly. When a
                    // keyword is given it replaces the parent filter, so the search spans the
                    // whole subtree.
                    temp += " and (";
                    temp += "     a.[name]    like '%'+@keyword+'%' ";
                    temp += "  or a.[no]      =  @keyword ";
                    temp += "  or a.[id] = @keyword ";
                    temp += ")";
                }
                else if (IncludeAllEntity.Value == null && !string.IsNullOrEmpty(entity.ID))//返回目录下的结点
                {
                    // Without a keyword, only direct children of the entity are searched unless
                    // IncludeAll is present. Any non-null IncludeAll value, even false, widens the
                    // search to the whole subtree.
                    temp += " and [parent]=@id ";
                };
                //仅返回当前用户管理范围内的单据
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    temp += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    temp += " or [organization]='' or shared=1 ";
                    temp += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    temp += " )";
                }
                if (context.User.DataScope == Entity.User.DataScope.Employee)
                {
                    temp += " and ([employee]=@employee";
                    temp += " or [employee]='' or shared=1 ";
                    temp += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    temp += " )";
                }

                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Pages are cut in datetime-descending order, but each page is then displayed by
                // grouping and index. Row order within a page can therefore differ from the order
                // that selected it.
                command.CommandText += " insert into @indextable (id) select id  from (" + temp + ") a order by [datetime] desc";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.transaction.inventory].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = PageIndexEntity.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = PageSizeEntity.Value;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, -1).Value = entity.Namespace;

                if (KeywordEntity.Value != null) { command.Parameters.Add("@keyword", System.Data.SqlDbType.NVarChar, -1).Value = KeywordEntity.Value; }
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    command.Parameters.Add("@organization", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                if (context.User.DataScope == Entity.User.DataScope.Employee)
                {
                    command.Parameters.Add("@employee", System.Data.SqlDbType.NVarChar, 38).Value = context.User.Employee;
                }

                command.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    int Rec_Count = (int)reader[0];//得到查询记录总条数
                    // The page count follows the List arithmetic, including the minimum of one
                    // page and the failure on a PageSize of 0.
                    int Total_PageCount = (int)Math.Ceiling((decimal)(Rec_Count / int.Parse(PageSizeEntity.Value.ToString())));
                    if (Rec_Count % System.Int32.Parse(PageSizeEntity.Value.ToString()) != 0) { Total_PageCount = Total_PageCount + 1; }
                    if (Total_PageCount < 1) { Total_PageCount = 1; }
                    Parm.Add(new KeyValuePair<string, object>("PageCount", Total_PageCount));
                };

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        list.Add(new General()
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
                            Creator = (string)reader["Creator"],
                            OrganizationName = (string)reader["OrganizationName"],
                            Repertory = (string)reader["Repertory"],
                            RepertoryName = (string)reader["RepertoryName"],
                            Type = (int)reader["Type"],
                            Comment = (string)reader["Comment"],
                            Index = (int)reader["index"],
                            Approved = (bool)reader["approved"],
                        });
                    }
                }
                reader.Close();
                context.Data = list;
                context.Parameter = Parm;
                // WithFields is required as a bool here too.
                if ((bool)WithFieldsEntity.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                return true;
            }
            catch { throw; }

        }
        //load entity
        public bool Load(SqlConnection connection, General entity)
        {
            // Returns false only when the base load does. Grouping entities stop after the base
            // record because they carry no inventory header or lines. If the inventory header row
            // is missing, it still returns true with the base fields filled and List left as it
            // was.
            try
            {
                if (!base.Load(connection, entity)) { return false; }
                if (entity.Grouping) { return true; }
                //加载数据行
                SqlCommand command = connection.CreateCommand();//with connection
                command.CommandType = System.Data.CommandType.Text;

                command.CommandText = "select * from [system.entity.transaction.inventory].[general] where [id]=@id";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.Repertory = (string)reader["repertory"];
                        entity.RepertoryName = (string)reader["repertoryname"];
                        entity.Amount = (decimal)reader["amount"];
                        entity.Type = (int)reader["type"];

                        // The header reader is closed before the command is reused for the lines,
                        // because the connection holds only one open reader unless MARS is
                        // enabled. The using block then disposes an already closed reader.
                        reader.Close();
                        // Clearing first means a reload replaces the lines instead of appending
                        // duplicates.
                        entity.List.Clear();
                        // The @id parameter from the header query is reused. Lines come back
                        // ordered by rowno, which is the sequence Save writes.
                        command.CommandText = "select * from [system.entity.transaction.inventory].[list] where [transaction]=@id  order by [rowno] asc";
                        using (SqlDataReader data = command.ExecuteReader())
                        {
                            while (data.Read())
                            {
                                General.InventoryRow row = new General.InventoryRow();
                                row.ID = (string)data["id"];
                                // Transaction is taken from the entity, since the query already
                                // matched on it.
                                row.Transaction = entity.ID;
                                row.Reference = (string)data["reference"];
                                row.Item = (string)data["item"];
                                row.Explanation = (string)data["explanation"];
                                row.Spec = (string)data["Spec"];
                                row.PN = (string)data["pn"];
                                row.DC = (int)data["dc"];
                                row.Quantity = (decimal)data["quantity"];
                                row.Price = (decimal)data["price"];
                                row.Amount = (decimal)data["amount"];
                                row.RowNo = (int)data["rowno"];
                                entity.List.Add(row);
                            }
                            data.Close();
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
        //save
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // Saves the base record, the inventory header and all lines as one unit. With no
            // transaction passed in, Save begins its own, commits it, and rolls it back on
            // failure. With a caller's transaction, Save only enlists its commands, and the caller
            // commits or rolls back.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null) { transaction = connection.BeginTransaction(); ownsTransaction = true; }
                // A false base save returns false before any inventory row is written.
                if (!base.Save(connection, entity, transaction)) { return false; }
                // Grouping entities have no inventory rows, so only the base record is saved for
                // them.
                if (!entity.Grouping)
                {
                    SqlCommand command = connection.CreateCommand();
                    // Each command must carry the transaction explicitly; SqlClient rejects a
                    // command on a connection with a pending local transaction unless it is
                    // attached.
                    command.Transaction = transaction;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "[system.entity.transaction.inventory].[update]";

                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@repertory", System.Data.SqlDbType.NVarChar, 38).Value = entity.Repertory;
                    command.Parameters.Add("@repertoryname", System.Data.SqlDbType.NVarChar, 100).Value = entity.RepertoryName;
                    command.Parameters.Add("@amount", System.Data.SqlDbType.Decimal).Value = entity.Amount;
                    command.Parameters.Add("@type", System.Data.SqlDbType.Int).Value = entity.Type;

                    command.ExecuteNonQuery();

                    // The same command is reused. Switching to Text and clearing Parameters keeps
                    // the stored-procedure arguments from being sent with the delete.
                    command.CommandType = CommandType.Text;
                    // Lines are replaced, not merged: every stored line of this transaction is
                    // deleted and the current List is inserted. A line removed from List therefore
                    // disappears from the table.
                    command.CommandText = "delete from [system.entity.transaction.inventory].[list] where [transaction]=@transaction";
                    command.Parameters.Clear();
                    command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.ExecuteNonQuery();

                    // rowno is renumbered from 1 in List order, and row.RowNo is ignored. Lines
                    // held with RowNo 2, 5 and 9 are stored as 1, 2 and 3.
                    int rowno = 0;
                    foreach (General.InventoryRow row in entity.List)
                    {
                        rowno++;

                        command.CommandText = "insert [system.entity.transaction.inventory].[list] ([id],[transaction],reference,item,pn,explanation,spec,dc,quantity,price,amount,rowno) select @id,@transaction,@reference,@item,@pn,@explanation,@spec,@dc,@quantity,@price,@amount,@rowno";
                        // Parameters are cleared for each row so every insert binds only that
                        // row's values.
                        command.Parameters.Clear();
                        // Line ids come from row.ID, so a line keeps its id across saves.
                        command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = row.ID;
                        // Uses entity.ID, the same owner the old lines were deleted by.
                        command.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = entity.ID;
                        command.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = row.Reference;
                        command.Parameters.Add("@item", SqlDbType.NVarChar, 38).Value = row.Item;
                        command.Parameters.Add("@pn", SqlDbType.NVarChar, 38).Value = row.PN;
                        command.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = row.Explanation;
                        command.Parameters.Add("@spec", SqlDbType.NVarChar, 100).Value = row.Spec;
                        command.Parameters.Add("@dc", SqlDbType.Int).Value = row.DC;
                        command.Parameters.Add("@quantity", SqlDbType.Decimal).Value = row.Quantity;
                        command.Parameters.Add("@price", SqlDbType.Decimal).Value = row.Price;
                        command.Parameters.Add("@amount", SqlDbType.Decimal).Value = row.Amount;
                        command.Parameters.Add("@rowno", SqlDbType.Int).Value = rowno;
                        command.ExecuteNonQuery();

                    }
                }
                if ((transaction != null) && ownsTransaction) { transaction.Commit(); }
                return true;
            }
            catch (Exception ex)
            {
                // Only a transaction that Save began is rolled back. A caller's transaction is
                // left to the caller, who receives the rethrown exception.
                if ((transaction != null) && ownsTransaction) { transaction.Rollback(); }
                throw ex;
            }
        }
        //Load List 
        private General Load(SqlConnection connection, List<KeyValuePair<string, object>> Params)
        {
            // Builds an unsaved draft from item-cache lines whose quantity is not yet finished,
            // optionally limited to one source transaction by TransactionID. Without
            // TransactionID, every open cache line is read.
            KeyValuePair<string, object> TransactionIDEntity = Params.Find(delegate (KeyValuePair<string, object> i) { return i.Key == "TransactionID"; });
            General entity = new General();
            try
            {
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                string temp = " SELECT a.[ID],a.[repertory],a.[repertoryname],a.[Item],a.[ItemName],a.[PN],a.DC";
                // Remaining quantity is Quantity-Finished, and the remaining amount is the
                // unfinished share of the line amount. For quantity 10, finished 4 and amount 250,
                // this gives 6 and 250-4*250/10 = 150.
                temp += ",a.[Quantity]-a.[Finished] as quantity,a.amount-a.finished*a.amount/a.quantity AS [Amount] ";
                temp += ",a.[Organization],a.[OrganizationName]";
                temp += " FROM [system.entity.item].[@cache]  a ";
                temp += " WHERE (a.[Quantity]<>a.[Finished]) ";
                if (TransactionIDEntity.Value != null)
                {
                    temp += " and a.[transaction]=@TransactionID";
                    command.Parameters.Add("@TransactionID", SqlDbType.NVarChar, 38).Value = TransactionIDEntity.Value;
                }
                temp += " order by [datetime] asc ";
                command.CommandText = temp;

                SqlDataReader reader = command.ExecuteReader();
                int i = 0;
                while (reader.Read())
                {
                    // Repertory and organization are overwritten on every row, so the draft ends
                    // up with the last row's values in datetime order. With no rows this method
                    // never sets them, and List stays empty.
                    entity.Repertory = (string)reader["repertory"];
                    entity.RepertoryName = (string)reader["repertoryname"];
                    entity.Organization = (string)reader["Organization"];
                    entity.OrganizationName = (string)reader["OrganizationName"];

                    General.InventoryRow row = new General.InventoryRow();
                    // Each draft line gets a fresh id. Reference keeps the cache row's id so the
                    // new line can be traced back to its source.
                    row.ID = Infrastructure.Utility.NewGUID();
                    row.Reference = (string)reader["ID"];
                    row.DC = (int)reader["DC"];
                    row.Item = (string)reader["item"];
                    row.Explanation = (string)reader["ItemName"];
                    row.Quantity = (decimal)reader["Quantity"];
                    row.Amount = (decimal)reader["Amount"];
                    // Price starts as Amount so that a zero remaining quantity avoids dividing by
                    // zero.
                    row.Price = row.Amount;

                    // Otherwise the unit price is Amount/Quantity, for example 150/6 = 25.
                    // Math.Round(decimal, 2) then rounds a midpoint to the even digit, so 2.125
                    // becomes 2.12 and 2.135 becomes 2.14.
                    if (row.Quantity != 0) { row.Price = row.Amount / row.Quantity; }
                    //四舍五入,保留两位小数
                    row.Price = Math.Round(row.Price, 2);

                    row.PN = (string)reader["PN"];
                    i = i + 1;
                    // RowNo counts from 1 in the order rows are read, which matches the numbering
                    // Save stores.
                    row.RowNo = i;
                    entity.List.Add(row);
                }
                reader.Close();
            }
            catch { throw; }
            return entity;
        }
    }//class Handler
}
