/*
 * Carries out data commands on records held in the [system.entity.company] tables and view of a
 * SQL Server database, one command per call. Execute is reached through Infrastructure.IHandler.
 * It ignores contexts whose entity is not a General and lets each chained handler try first,
 * stopping at the first Success. Otherwise, while Result is still None, it sends the command to
 * one of the private On methods. Each On method opens a connection, calls Load, Save, Delete, List
 * or Search, sets Result to Success or records the exception as Error, and closes the connection
 * in finally. List and Search page a filtered id query in one T-SQL batch and return the rows in
 * context.Data, adding a PageCount entry to the caller's parameter list. Load and Save are public
 * and work on the caller's open connection, and Save either joins a given transaction or runs its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Infrastructure;
using Microsoft.VisualBasic;

namespace System.Entity.Company
{
    /// <summary>
    /// Execute and IHandlerCollection are explicit Infrastructure.IHandler members, so they are
    /// reachable only through that interface. Load and Save are public and take an already open
    /// connection, the same way this class calls Currency.Handler and Organization.Handler.
    /// </summary>
    public class Handler : System.Entity.Handler,Infrastructure.IHandler
    {
        /// <summary>
        /// Backing list for chained handlers. It stays null until the interface property is first
        /// read, and while it is null Execute skips the chain entirely.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// There is no setter: callers add handlers to the list this getter returns, and reading
        /// the property once is enough to create an empty list.
        /// </summary>
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null) { m_IHandlerCollection = new List<IHandler>(); }
                return m_IHandlerCollection;
            }
        }

        /// <summary>
        /// The result is always the context object passed in, or the one an On method hands back;
        /// each On method returns the object it was given.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            // The `is` test is false for a null Entity as well as for other types, so such
            // contexts come back untouched with Result unchanged.
            if (!(context.Entity is General)) { return context; }
            if (m_IHandlerCollection != null)
            {
                // The first chained handler whose returned context reports Success ends
                // processing, and the caller gets this method's context rather than the handler's
                // return value. A handler that reports anything else lets the loop continue,
                // though it may already have changed context.Result.
                foreach (Infrastructure.IHandler handler in m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == Infrastructure.CommandResult.Success) { return context; }
                }
            }
            // Built-in handling runs only if nothing has set Result yet. If a chained handler left
            // Error or any other non-None value on this context, the default command is skipped.
            // Commands missing from the switch leave the context as it came.
            if (context.Result == Infrastructure.CommandResult.None)
            {
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Create:
                        context = this.OnCreate(context);
                        break;
                    // LoadForEdit, Load and View share one path and behave identically here.
                    case Infrastructure.CommandType.LoadForEdit:
                    case Infrastructure.CommandType.Load:case Infrastructure.CommandType.View:
                        context=this.OnLoad(context);
                        break;
                    case Infrastructure.CommandType.Save:case Infrastructure.CommandType.Update:
                        context=this.OnSave(context);
                        break;
                    case Infrastructure.CommandType.List:case Infrastructure.CommandType.Browse:
                        context = this.OnList(context);
                        break;
                    // Delete and Remove are synonyms and both go to OnDelete.
                    case Infrastructure.CommandType.Delete:
                    case Infrastructure.CommandType.Remove:
                        context = this.OnDelete(context);
                        break;
                    case Infrastructure.CommandType.Search:
                        context = this.OnSearch(context);
                        break;
                }
            }
            return context;
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnDelete(Context context)
        {
            // connection starts as null so that the finally block can run even when OpenConnection
            // throws before assigning it.
            SqlConnection connection = null;
            try
            {
                // Execute has already checked the entity type, so this cast does not fail when
                // reached through Execute.
                General entity = (General)context.Entity;
                connection = this.OpenConnection(context);

                // A false return from Delete leaves Result untouched (None when called from
                // Execute), so a refused delete is told apart from a thrown error, which becomes
                // Error.
                if (Delete(connection, context, false))
                {
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (System.Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Error;
                context.Exception = ex;
            }
            finally { this.CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// 搜索数据内容
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                // A null Parameter skips the query but still reports Success, and context.Data is
                // left as it was. Search only returns true or throws, so its failures arrive at
                // the catch as its own exception.
                if (context.Parameter != null && !this.Search(connection, context))
                {
                    throw new System.Exception("search data failed");
                }
                // Success is set after the search completes; any exception thrown above jumps past
                // this line to the Error branch.
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (System.Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Error;
                context.Exception = ex;
            }
            finally { this.CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// 列表数据内容
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                // As in OnSearch: with no Parameter the listing is skipped yet reported as
                // Success, and List's own exceptions become Error below.
                if (context.Parameter != null && !this.List(connection, context))
                {
                    throw new System.Exception("List data failed");
                }
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (System.Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Error;
                context.Exception = ex;
            }
            finally { this.CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// 根据名称内容创建一个新的对象
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                // The entity passed in acts as a template: its ID names the record the new one is
                // derived from.
                General entity = (General)context.Entity;
                // An empty ID makes the root record the template.
                if (string.IsNullOrEmpty(entity.ID)) { entity.ID = General.ROOT; }

                connection = OpenConnection(context);
                // The loaded template supplies every field not reset below, so values such as
                // code, email, currency and organization carry over into the new object. The
                // Parent line that follows places the new record inside the template when the
                // template is a group, otherwise next to it. Example: template G with Grouping
                // true gives Parent = G; a plain record whose Parent is P gives Parent = P. If
                // Load returns false, Result stays None and Data is not set.
                if (this.Load(connection, entity))
                {
                    //保留信息
                    entity.Parent = entity.Grouping ? entity.ID:entity.Parent;
                    
                    //重新设置系统参数
                    entity.ID = Utility.NewGUID();
                    // Name is cleared so the copy does not keep the template's name. The Grouping
                    // line below unboxes context.Parameter, so Parameter must be a boxed bool; a
                    // null or any other type throws and ends as an Error result.
                    entity.Name = string.Empty;
                    //保留分类信息
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    //用户信息
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    // Creator and editor both start as the current user; OnSave later rewrites
                    // only the editor.
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;

                    //系统初始化
                    entity.Address = string.Empty;
                    entity.Phone = string.Empty;
                    entity.Contact = string.Empty;
                    // Dirty.New marks the object as not yet stored, replacing whatever state Load
                    // left on the template.
                    entity.Dirty = System.Entity.Dirty.New;
                    // Index and all balance totals are zeroed so the new record does not inherit
                    // the template's amounts or position.
                    entity.Index = 0;
                    entity.AR = 0; entity.AP = 0;
                    entity.AFC = 0; entity.PTS = 0;
                    entity.ART = 0; entity.APT = 0;


                    // Data carries the prepared object only; nothing is written to the database by
                    // Create.
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (System.Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Error;
                context.Exception = ex;
            }
            finally { this.CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// 加载对象内容
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General)context.Entity;
                // Null and whitespace-only IDs are treated as empty and fall back to the root record.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) { entity.ID = General.ROOT; }
                //判断内容对象并提供默认加载
                if (this.Load(connection, entity))
                {

                    // Load returns true whenever the base record loads, even if the company table
                    // has no row for this ID, so Success here guarantees only the base part was
                    // found.
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (System.Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Error;
                context.Exception = ex;
            }
            finally { this.CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;

                Entity.User.General user=context.User;
                // The editor fields are always overwritten with the calling user, whatever the
                // client sent.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // An empty Parent is stored as the ROOT marker; LoadDirectory, List and Search
                // turn ROOT back into an empty Parent when reading, so the two forms map onto each
                // other.
                if (string.IsNullOrEmpty(entity.Parent)) { entity.Parent = General.ROOT; }

                // No transaction is passed, so Save begins, commits or rolls back its own. A false
                // return leaves Result unchanged rather than setting Error.
                if (Save(connection, (General)entity))
                {
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Exception = ex;
                context.Result = CommandResult.Error;
            }
            finally { this.CloseConnection(connection); }
            return context;
        }

        /// <summary>
        /// 层次目录
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        private List<General> LoadDirectory(SqlConnection connection,General entity)
        {
            // Returns only the grouping rows directly under entity.ID whose Namespace starts with
            // entity.Namespace, and fills just ID, Name, Namespace and Parent. CHARINDEX(...)=1 is
            // a prefix test: with @namespace 'a.b', the namespaces 'a.b' and 'a.b.c' match and
            // 'x.a.b' does not. Deleted and hidden rows are excluded, and the catch only rethrows.
            try
            {
                List<General> entities = new List<General>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.Company].[view] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                
                //系统根目录标示
                if(string.IsNullOrEmpty(entity.ID)){entity.ID=General.ROOT;}
                
                // The ROOT fallback just above changes the caller's entity too, and that change
                // stays after this method returns.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;
                SqlDataReader reader=command.ExecuteReader();
                while(reader.Read())
                {
                    //显示顶级内容
                    General instance = new General()
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent=(string)reader["Parent"],
                    };
                    // ROOT is shown as an empty Parent so that top-level groups read as having no
                    // parent.
                    if (instance.Parent == General.ROOT) { instance.Parent=string.Empty; }
                    entities.Add(instance);
                }
                // The reader must be closed before the caller runs another command on this
                // connection, as List does right after calling this method.
                reader.Close();
                return entities;
            }
            catch { throw; }
        }

        /// <summary>
        /// Lists one page of the visible, non-deleted children of entity.ID, narrowed by optional
        /// attribute and visit-date filters and by the user's data scope. It puts the page in
        /// context.Data, appends PageCount to the parameter list, and on page 1 also puts the child
        /// groups in context.Value. It returns true or throws; it never returns false.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> entities = new List<General>();
                General entity = (General)context.Entity;
                // A record that loads but is marked deleted stops the listing with an exception. A
                // false Load does not stop it, and the listing still runs under entity.ID.
                if (this.Load(connection, entity) && entity.Deleted) { throw new Exception("本对象已经被删除,无法浏览"); }
                
                //get and filter the index
                List<System.Collections.Generic.KeyValuePair<string, object>> param = (List<System.Collections.Generic.KeyValuePair<string, object>>)context.Parameter;
                // List.Find returns default(KeyValuePair) when a key is absent, so a missing
                // option shows up as a null Value, and every optional filter below tests for that
                // null. PageIndex, PageSize and WithFields are used unconditionally and must be
                // supplied.
                KeyValuePair<string, object> pageindex = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> pagesize = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "PageSize"; });
                KeyValuePair<string, object> withfields = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "WithFields"; });
                KeyValuePair<string, object> level = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "Level"; });
                KeyValuePair<string, object> status = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "Status"; });
                KeyValuePair<string, object> source = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "Source"; });
                KeyValuePair<string, object> region = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "Region"; });
                KeyValuePair<string, object> creditrating = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "CreditRating"; });
                KeyValuePair<string, object> vocation = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "Vocation"; });
                KeyValuePair<string, object> type = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "Type"; });
                KeyValuePair<string, object> visittype = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "VisitType"; });
                // Conversion.Val reads the page index loosely, so both a string "1" and a numeric
                // 1 select the first page. Only then is the directory of child groups loaded, into
                // context.Value and apart from the paged Data.
                if (Conversion.Val(pageindex.Value) == 1)
                {
                    context.Value = this.LoadDirectory(connection, (General)context.Entity);
                }
                // The inner query yields only id, grouping and index; the batch below numbers
                // these rows to cut out a page.
                string command = "select a.id,a.[grouping],a.[index] from [system.entity.Company].[view] a ";
                command += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // ID is forced non-empty here, so the check below always adds [parent]=@id, and
                // List never spans more than one level of the tree.
                if (string.IsNullOrEmpty(entity.ID)) { entity.ID = General.ROOT; }
                if (!string.IsNullOrEmpty(entity.ID))
                {
                    command += " and [parent]=@id ";
                }
                // Each attribute filter also adds [grouping]=0, so setting any filter drops group
                // rows and leaves only plain records. With no filters, groups and plain records
                // are listed together.
                if (status.Value != null) { command += " and [status]=@status and [grouping]=0 "; }
                if (source.Value != null) { command += " and [source]=@source and [grouping]=0 "; }
                if (region.Value != null) { command += " and [region]=@region and [grouping]=0 "; }
                if (creditrating.Value != null) { command += " and [creditrating]=@creditrating and [grouping]=0 "; }
                if (vocation.Value != null) { command += " and [vocation]=@vocation and [grouping]=0 "; }
                if (type.Value != null) { command += " and [type]=@type and [grouping]=0 "; }
                if (level.Value != null) { command += " and [level]=@level and [grouping]=0 "; }
                DateRange daterange = null;
                // Only the nine VisitType members tested below add a date clause. Any other value
                // leaves daterange null, so no date parameters are bound.
                if (visittype.Value != null)
                {
                    // Each visit type picks a column and a date window. Yesterday and Tomorrow
                    // compare for exact equality with the day before or after @BeginDate, Today takes the whole day after
                    // @BeginDate, and the week and month variants use the half-open range
                    // [BeginDate, EndDate).
                    if ((VisitType)visittype.Value == VisitType.Yesterday)
                    {
                        // The three day-based cases take a default DateRange, and their SQL uses
                        // only @BeginDate, shifting it with DateAdd on the server.
                        daterange = new DateRange();
                        command += " and [LastVisit]=DateAdd(d,-1,@BeginDate) and [grouping]=0";
                    }
                    if ((VisitType)visittype.Value == VisitType.Tomorrow)
                    {
                        daterange = new DateRange();
                        command += " and [NextVisit]=DateAdd(d,1,@BeginDate) and [grouping]=0";
                    }
                    if ((VisitType)visittype.Value == VisitType.Today)
                    {
                        daterange = new DateRange();
                        command += " and [CreateTime]>=@BeginDate and [createTime]<DateAdd(d,1,@BeginDate) and [grouping]=0";
                    }

                    if ((VisitType)visittype.Value == VisitType.WeekBefore)
                    {
                        // The week cases use DateRange.ThisWeek: LastVisit for visits made,
                        // NextVisit for planned visits, CreateTime for records created in the
                        // window. The month cases below repeat this with ThisMonth.
                        daterange = DateRange.ThisWeek;
                        command += " and [LastVisit]>=@BeginDate and [LastVisit]<@EndDate and [grouping]=0";
                    }
                    if ((VisitType)visittype.Value == VisitType.WeekRecent)
                    {
                        daterange = DateRange.ThisWeek;
                        command += " and [NextVisit]>=@BeginDate and [NextVisit]<@EndDate and [grouping]=0";
                    }
                    if ((VisitType)visittype.Value == VisitType.WeekContact)
                    {
                        daterange = DateRange.ThisWeek;
                        command += " and [CreateTime]>=@BeginDate and [CreateTime]<@EndDate and [grouping]=0";
                    }

                    if ((VisitType)visittype.Value == VisitType.MonthBefore)
                    {
                        daterange = DateRange.ThisMonth;
                        command += " and [LastVisit]>=@BeginDate and [LastVisit]<@EndDate and [grouping]=0";
                    }
                    if ((VisitType)visittype.Value == VisitType.MonthRecent)
                    {
                        daterange = DateRange.ThisMonth;
                        command += " and [NextVisit]>=@BeginDate and [NextVisit]<@EndDate and [grouping]=0";
                    }
                    if ((VisitType)visittype.Value == VisitType.MonthContact)
                    {
                        daterange = DateRange.ThisMonth;
                        command += " and [CreateTime]>=@BeginDate and [CreateTime]<@EndDate and [grouping]=0";
                    }

                }

                #region 此处需要作用户数据权限过滤

                // Subordinated users see records whose organization is in the set
                // [System.Entity].[Descendant] returns for their own organization, plus records
                // with no organization, shared records, and records granted to them in the
                // visibility table.
                if (context.User.DataScope == User.DataScope.Subordinated)
                {
                   

                    command += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    command += " or [organization]='' or shared=1 ";
                    command += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    command += " )";
                    

                }
                // Own users see records assigned to their employee, unassigned records, shared
                // records and those granted in the visibility table. Any other DataScope adds no
                // clause and sees every matching record.
                if (context.User.DataScope == User.DataScope.Own)
                {
                    command += " and ([employee]=@employee";
                    command += " or [employee]='' or shared=1 ";
                    command += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    command += " )";

                }

                #endregion 

                 // The batch numbers all matching ids in the final sort order inside a table
                 // variable. It returns the total match count as the first result set, trims the
                 // table to the requested page, and returns the full view rows for that page as
                 // the second result set. The id column breaks ties so that numbering stays stable
                 // from page to page.
                 SqlCommand cmd = connection.CreateCommand();
                //这里先处理分页内容再处理过滤内容
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Worked example: page 3 with size 20 gives a lower bound of 40 and an upper bound
                // of 60.
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                cmd.CommandText += "insert into @indextable (id) select id  from (" + command + ") a order by a.[grouping] desc,a.[index],a.id ";
                // @@rowcount must directly follow the insert; any statement placed between them
                // would change the count returned as the total.
                cmd.CommandText += " select @@rowcount ";
                // The rows kept satisfy lower < rownumber <= upper, so the example above keeps
                // rows 41 to 60.
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.Company].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                // The page is re-sorted with groups first, then by index, the same order used
                // for the row numbering that cuts it.
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                // Every parameter name used in the built string needs a binding here. The
                // conditions below mirror the ones that added each clause, and @BeginDate and
                // @EndDate are bound whenever a visit type set daterange.
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                // Status, Source, Region, CreditRating and Vocation are matched as text, so each
                // enum value is sent by its member name; Type and Level are sent as integers.
                if (status.Value != null) { cmd.Parameters.Add("@status", SqlDbType.NVarChar, 100).Value = ((Company.Status)status.Value).ToString(); }
                if (source.Value != null) { cmd.Parameters.Add("@source", SqlDbType.NVarChar, 100).Value = ((Company.Source)source.Value).ToString(); }
                if (region.Value != null) { cmd.Parameters.Add("@region", SqlDbType.NVarChar, 100).Value = ((Company.Region)region.Value).ToString(); }
                if (creditrating.Value != null) { cmd.Parameters.Add("@creditrating", SqlDbType.NVarChar, 100).Value = ((Company.CreditRating)creditrating.Value).ToString(); }
                if (vocation.Value != null) { cmd.Parameters.Add("@vocation", SqlDbType.NVarChar, 100).Value = ((Company.Vocation)vocation.Value).ToString(); }
                if (type.Value != null) { cmd.Parameters.Add("@type", SqlDbType.Int).Value = type.Value; }
                if (level.Value != null) { cmd.Parameters.Add("@level", SqlDbType.Int).Value = level.Value; }
                if (daterange != null)
                {
                    cmd.Parameters.Add("@BeginDate", SqlDbType.DateTime).Value = daterange.BeginDate;
                    cmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = daterange.EndDate;
                }
                if (context.User.DataScope == User.DataScope.Subordinated)
                {
                    cmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = (string)context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.Own)
                {
                    cmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = (string)context.User.Employee;
                }
                // @userid is bound for every scope, including those whose SQL never references it.
                cmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = (string)context.User.ID;

                SqlDataReader reader = cmd.ExecuteReader();
                //页数
                if (reader.Read())
                {
                    // The first result set is the @@rowcount select: the number of matching rows
                    // before the page was cut.
                    int count = (int)reader[0];
                    // count / pagesize is integer division, so Math.Ceiling has nothing left to
                    // round, and the remainder test below does the rounding up. Example: 45 rows
                    // with size 20 give 45/20 = 2 and 45 % 20 = 5, hence 3 pages. Zero rows give
                    // 0, which is raised to 1. A page size of 0 throws DivideByZeroException,
                    // which OnList reports as Error.
                    int pagecount = (int)Math.Ceiling((decimal)(count / int.Parse(pagesize.Value.ToString())));
                    if (count % int.Parse(pagesize.Value.ToString()) != 0) { pagecount++; }
                    if (pagecount < 1) { pagecount = 1; }
                    // PageCount is appended to the caller's list, and that same list goes back out
                    // through context.Parameter.
                    param.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }

                //指定查询内容
                if (reader.NextResult())
                {
                    // The delete between the two selects returns no result set, so NextResult
                    // moves straight to the page rows.
                    while (reader.Read())
                    {
                        // Columns are cast directly, so a NULL in any of them throws
                        // InvalidCastException. Currency is created from its ID only and filled in
                        // after the reader closes.
                        General instance = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Address = (string)reader["Address"],
                            AFC = (decimal)reader["AFC"],
                            AP = (decimal)reader["AP"],
                            AR = (decimal)reader["AR"],
                            Code = (string)reader["Code"],
                            Mobile = (string)reader["Mobile"],
                            Contact = (string)reader["Contact"],
                            Cost = (decimal)reader["Cost"],
                            Email = (string)reader["Email"],
                            Fax = (string)reader["Fax"],
                            IM = (string)reader["IM"],
                            LTP = (DateTime)reader["LTP"],
                            LTS = (DateTime)reader["LTS"],
                            Phone = (string)reader["Phone"],
                            PostCode = (string)reader["PostCode"],
                            PTS = (decimal)reader["PTS"],
                            Sale = (decimal)reader["Sale"],
                            URL = (string)reader["URL"],
                            Currency = new Entity.Currency.General((string)reader["Currency"]),
                            Organization = new Entity.Organization.General((string)reader["Organization"], (string)reader["OrganizationName"]),
                            ART = (decimal)reader["art"],
                            APT = (decimal)reader["apt"],
                            TLR = (int)reader["TLR"],
                            TLP = (int)reader["TLP"],
                            Stock = (decimal)reader["Stock"],
                            Employee = (string)reader["Employee"],
                            EmployeeName = (string)reader["EmployeeName"],
                            CommercialNO = (int)reader["CommercialNo"],
                        };
                        // As in LoadDirectory, ROOT is shown as an empty Parent.
                        if (instance.Parent == General.ROOT) { instance.Parent = string.Empty; }
                        entities.Add(instance);
                    }
                }
                // The reader must be closed before the currency loop, because each
                // Currency.Handler.Load issues its own command on this same connection.
                reader.Close();

                // Currency details are loaded with one Load call per row on the page.
                Currency.Handler handler_c = new Currency.Handler();
                foreach (General instance in entities)
                {
                    handler_c.Load(connection, instance.Currency);
                }
                context.Data = entities;
                context.Parameter = param;
                //子字段传递
                if ((bool)withfields.Value)
                {
                    // This runs only when WithFields is true. WithFields must be present: a
                    // missing key leaves Value null, and the unboxing cast above throws. Fields
                    // are loaded for the listed parent's ID and Namespace, not for each row.
                    context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }

                // Success is signalled only by returning true; every failure reaches OnList as an
                // exception.
                return true;
            }
            catch { throw; }

        }

        /// <summary>
        /// 按关键字搜索数据内容
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private bool Search(SqlConnection connection, Context context)
        {
            // Finds one page of visible, non-deleted records by keyword, paged and scope-filtered
            // exactly as in List. Unlike List, it does not check whether the context entity is
            // deleted, does not load a directory, and applies no attribute or visit filters. It
            // returns true or throws.
            try
            {
                List<General> entities = new List<General>();
                General entity = (General)context.Entity;

                //get and filter the index
                List<System.Collections.Generic.KeyValuePair<string, object>> param = (List<System.Collections.Generic.KeyValuePair<string, object>>)context.Parameter;
                KeyValuePair<string, object> pageindex = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });
                KeyValuePair<string, object> pagesize = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "PageSize"; });
                KeyValuePair<string, object> withfields = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "WithFields"; });
                KeyValuePair<string, object> keyword = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "Keyword"; });
                KeyValuePair<string, object> includeall = param.Find(delegate(KeyValuePair<string, object> i) { return i.Key == "IncludeAll"; });

                string command = "select a.id,a.[grouping],a.[index] from [system.entity.company].[view] a ";
                command += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // With a keyword, no parent filter is applied, so the search spans every level of
                // the tree. The keyword matches as a substring of name, code, address, phone,
                // mobile, contact, email or fax, or exactly equals the id.
                if (keyword.Value != null)
                {
                    command += " and (";
                    command += "     a.[name]    like '%'+@keyword+'%' ";
                    command += "  or a.[code]    like '%'+@keyword+'%' ";
                    command += "  or a.[address] like '%'+@keyword+'%' ";
                    command += "  or a.[phone]   like '%'+@keyword+'%' ";
                    command += "  or a.[mobile]  like '%'+@keyword+'%' ";
                    command += "  or a.[contact] like '%'+@keyword+'%' ";
                    command += "  or a.[email]   like '%'+@keyword+'%' ";
                    command += "  or a.[fax]     like '%'+@keyword+'%' ";
                    command += "  or a.[id] = @keyword ";
                    command += ")";
                }
                else
                {
                    // Without a keyword, IncludeAll is tested only for presence. Any non-null
                    // value, even false, lifts the parent restriction and lists every visible
                    // record the scope allows.
                    if (includeall.Value== null)
                    {
                        // If neither option is given, the ID falls back to ROOT, so the [parent]
                        // clause is always added in that case.
                        if (string.IsNullOrEmpty(entity.ID)) { entity.ID = General.ROOT; }
                        if (!string.IsNullOrEmpty(entity.ID)) { command += " and [parent]=@id "; }
                    }
                }

                #region 此处需要作用户数据权限过滤

                // The scope clauses are the same as in List; see there for which records each
                // scope sees.
                if (context.User.DataScope == User.DataScope.Subordinated)
                {
                    command += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    command += " or [organization]='' or shared=1 ";
                    command += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    command += " )";

                }
                if (context.User.DataScope == User.DataScope.Own)
                {
                    command += " and ([employee]=@employee";
                    command += " or [employee]='' or shared=1 ";
                    command += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                    command += " )";

                }

                #endregion 

                // This is the same paging batch as List, with the same bounds, the same @@rowcount
                // rule and the same two result sets.
                SqlCommand cmd = connection.CreateCommand();
                //这里先处理分页内容再处理过滤内容
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                cmd.CommandText += "insert into @indextable (id) select id  from (" + command + ") a order by a.[grouping] desc,a.[index],a.id ";
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.company].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                // @id is bound even when no [parent] clause uses it, such as during a keyword
                // search.
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                // Size -1 maps to NVarChar(MAX), so the keyword is bound at full length.
                if (keyword.Value != null) { cmd.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value; }

                if (context.User.DataScope == User.DataScope.Subordinated)
                {
                    cmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = (string)context.User.Organization;
                }
                if (context.User.DataScope == User.DataScope.Own)
                {
                    cmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = (string)context.User.Employee;
                }
                cmd.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = (string)context.User.ID;

                SqlDataReader reader = cmd.ExecuteReader();
                //页数
                if (reader.Read())
                {
                    int count = (int)reader[0];
                    // This uses the same page-count arithmetic as List: 45 rows at size 20 give 3
                    // pages, zero rows give 1, and a size of 0 throws.
                    int pagecount = (int)Math.Ceiling((decimal)(count / int.Parse(pagesize.Value.ToString())));
                    if ((count % int.Parse(pagesize.Value.ToString())) != 0) { pagecount++; }
                    if (pagecount < 1) { pagecount = 1; }
                    param.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }

                //指定查询内容
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General instance = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Address = (string)reader["Address"],
                            AFC = (decimal)reader["AFC"],
                            AP = (decimal)reader["AP"],
                            AR = (decimal)reader["AR"],
                            Code = (string)reader["Code"],
                            Mobile = (string)reader["Mobile"],
                            Contact = (string)reader["Contact"],
                            Cost = (decimal)reader["Cost"],
                            Email = (string)reader["Email"],
                            Fax = (string)reader["Fax"],
                            IM = (string)reader["IM"],
                            LTP = (DateTime)reader["LTP"],
                            LTS = (DateTime)reader["LTS"],
                            Phone = (string)reader["Phone"],
                            PostCode = (string)reader["PostCode"],
                            PTS = (decimal)reader["PTS"],
                            Sale = (decimal)reader["Sale"],
                            URL = (string)reader["URL"],
                            Currency = new Entity.Currency.General((string)reader["Currency"]),
                            Organization = new Entity.Organization.General((string)reader["Organization"], (string)reader["OrganizationName"]),
                            ART = (decimal)reader["art"],
                            APT = (decimal)reader["apt"],
                            TLR = (int)reader["TLR"],
                            TLP = (int)reader["TLP"],
                            Stock = (decimal)reader["Stock"],
                            Employee = (string)reader["Employee"],
                            EmployeeName = (string)reader["EmployeeName"],
                            CommercialNO = (int)reader["CommercialNo"],
                        };
                        if (instance.Parent == General.ROOT) { instance.Parent = string.Empty; }
                        entities.Add(instance);
                    }
                }
                reader.Close();

                Currency.Handler handler_c = new Currency.Handler();
                foreach (General instance in entities)
                {
                    handler_c.Load(connection, instance.Currency);
                }
                context.Data = entities;
                context.Parameter = param;
                // As in List, WithFields must be present as a bool, and fields are loaded for the
                // context entity, not for each row.
                if ((bool)withfields.Value)
                {
                    context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                return true;
            }
            catch { throw; }

        }
        /// <summary>
        /// 底层数据库处理
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Load(SqlConnection connection, General entity)
        {
            // Fills a General from the base tables and then from the company table, using the
            // caller's open connection. It returns false only when the base load fails, and
            // otherwise true, even when no company row exists. Exceptions are rethrown to the
            // caller, which in the On methods turns them into Error.
            try
            {
                // If the base record does not load, the company table is never queried.
                if (!base.Load(connection, (System.Entity.General)entity)) { return false; }
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.company].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                // With a using block, the reader is also disposed if a cast below throws.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // With no matching row, the company fields keep their previous values, yet the
                    // currency and organization loads below still run and the method still returns
                    // true.
                    if (reader.Read())
                    {
                        // Every column except comment is cast directly, so a NULL in any of them
                        // throws InvalidCastException.
                        entity.ID = (string)reader["ID"];
                        entity.AOR = (string)reader["aor"];
                        entity.AOP = (string)reader["aop"];
                        entity.AOPTS = (string)reader["aopts"];
                        entity.AOAFC = (string)reader["aoafc"];
                        entity.Quotation = (string)reader["quotation"];
                        entity.Employee = (string)reader["employee"];
                        entity.EmployeeName = (string)reader["EmployeeName"];
                        // Unboxing a column value to an enum requires the column to hold the
                        // enum's underlying type, so level and Type must come back as that exact
                        // type.
                        entity.Level = (Company.Level)reader["level"];

                        entity.Code = (string)reader["code"];
                        entity.Address = (string)reader["address"];
                        entity.Phone = (string)reader["phone"];
                        entity.Mobile = (string)reader["mobile"];
                        entity.Contact = (string)reader["contact"];
                        entity.PostCode = (string)reader["postcode"];
                        entity.Fax = (string)reader["fax"];
                        entity.Email = (string)reader["email"];
                        entity.IM = (string)reader["im"];
                        entity.QQ = (string)reader["qq"];
                        entity.MSN = (string)reader["msn"];
                        entity.Fetion = (string)reader["fetion"];
                        entity.URL = (string)reader["url"];

                        entity.AR = (decimal)reader["ar"];
                        entity.AR_Original = (decimal)reader["ar_original"];
                        entity.AP = (decimal)reader["ap"];
                        entity.AP_Original = (decimal)reader["ap_original"];
                        entity.PTS = (decimal)reader["pts"];
                        entity.PTS_Original = (decimal)reader["pts_original"];
                        entity.AFC = (decimal)reader["afc"];
                        entity.AFC_Original = (decimal)reader["afc_original"];
                        entity.AR_MAX = (decimal)reader["ar_max"];
                        entity.AP_MAX = (decimal)reader["ap_max"];
                        entity.AFC_MAX = (decimal)reader["afc_max"];
                        entity.PTS_MAX = (decimal)reader["pts_max"];
                        entity.RP_MAX = (decimal)reader["rp_max"];
                        entity.ART = (decimal)reader["art"];
                        entity.APT = (decimal)reader["apt"];
                        entity.RFAR = (decimal)reader["rfar"];
                        entity.RFAP = (decimal)reader["rfap"];
                        entity.Purchase = (decimal)reader["purchase"];
                        entity.Sale = (decimal)reader["sale"];
                        entity.Cost = (decimal)reader["cost"];
                        entity._Cost = (decimal)reader["_cost"];
                        entity.Cost_ = (decimal)reader["cost_"];

                        entity.TLR = (int)reader["tlr"];
                        entity.TLP = (int)reader["tlp"];
                        entity.UserName = (string)reader["username"];
                        entity.Password = (string)reader["password"];
                        entity.LoginTime = (DateTime)reader["logintime"];
                        entity.LoginTimes = (int)reader["logintimes"];
                        entity.LTS = (DateTime)reader["lts"];
                        entity.LTP = (DateTime)reader["ltp"];
                        entity.Question = (string)reader["question"];
                        entity.Answer = (string)reader["answer"];
                        entity.Clients = (int)reader["clients"];
                        entity.LifeCycle = (int)reader["lifecycle"];
                        entity.StartDate = (DateTime)reader["startdate"];
                        entity.TaxCode = (string)reader["TaxCode"];
                        entity.BankName = (string)reader["BankName"];
                        entity.BankNo = (string)reader["BankNo"];
                        entity.FullName = (string)reader["FullName"];
                        entity.Source = (string)reader["Source"];
                        entity.CompanyType = (Company.Type)reader["Type"];
                        entity.Vocation = (string)reader["Vocation"];
                        entity.Region = (string)reader["Region"];
                        entity.LastVisit = (DateTime)reader["LastVisit"];
                        entity.NextVisit = (DateTime)reader["NextVisit"];
                        entity.Status = (string)reader["Status"];
                        entity.CreditRating = (string)reader["CreditRating"];

                        // Only the IDs of currency and organization are taken from this row, so
                        // Currency and Organization must already be non-null objects. Their
                        // details come from the handler calls after the reader closes.
                        entity.Currency.ID = (string)reader["Currency"];
                        entity.Organization.ID = (string)reader["Organization"];
                        entity.Database = (string)reader["Database"];
                        entity.CommercialNO = (int)reader["CommercialNo"];
                        entity.Stock = (decimal)reader["Stock"];

                        //判断处理null数据问题

                        if (!Convert.IsDBNull(reader["comment"]))
                        {
                            entity.Comment = (string)reader["comment"];
                        }

                    }
                    // Closing here frees the connection for the handler calls below; the using
                    // block alone would close the reader only after those calls.
                    reader.Close();

                    Currency.Handler handler_c = new Currency.Handler();
                    // Currency and Organization are loaded into the objects the entity already
                    // holds, so the caller sees their filled details.
                    handler_c.Load(connection, entity.Currency);

                    Organization.Handler handler_o = new Organization.Handler();
                    handler_o.Load(connection, entity.Organization);

                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 保存对象内容
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // This flag records whether this call began the transaction. Only then does Save
            // commit or roll back; a transaction the caller passed in is left for the caller to
            // finish, which lets Save join a wider unit of work or stand alone as in OnSave.
            bool ownsTransaction = false;
            try
            {
                //开启事务处理
                if (transaction == null) { transaction = connection.BeginTransaction(); ownsTransaction = true; }
                // The base record is saved first in the same transaction, so when this call owns
                // the transaction, the base and company writes commit together.
                if (!base.Save(connection, (System.Entity.General)entity, transaction)) { return false; }
                SqlCommand command = connection.CreateCommand();
                // SqlClient requires a command on a connection with a pending local transaction to
                // carry that transaction, or it throws InvalidOperationException.
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.company].[update]";
                // Only the fields bound here reach the procedure. Balances and totals such as AR,
                // AP, PTS and AFC and their _Original values, along with Question, Answer,
                // Quotation, Database, Stock and CommercialNO, are not sent, so this method does
                // not write them.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@aor", SqlDbType.NVarChar, 38).Value = entity.AOR;
                command.Parameters.Add("@aop", SqlDbType.NVarChar, 38).Value = entity.AOP;
                command.Parameters.Add("@aopts", SqlDbType.NVarChar, 38).Value = entity.AOPTS;
                command.Parameters.Add("@aoafc", SqlDbType.NVarChar, 38).Value = entity.AOAFC;
                command.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = entity.Employee;
                command.Parameters.Add("@code", SqlDbType.NVarChar, 38).Value = entity.Code;
                command.Parameters.Add("@address", SqlDbType.NVarChar, 38).Value = entity.Address;
                command.Parameters.Add("@phone", SqlDbType.NVarChar, 38).Value = entity.Phone;
                command.Parameters.Add("@mobile", SqlDbType.NVarChar, 38).Value = entity.Mobile;
                command.Parameters.Add("@contact", SqlDbType.NVarChar, 38).Value = entity.Contact;
                command.Parameters.Add("@postcode", SqlDbType.NVarChar, 38).Value = entity.PostCode;
                command.Parameters.Add("@fax", SqlDbType.NVarChar, 38).Value = entity.Fax;
                command.Parameters.Add("@email", SqlDbType.NVarChar, 38).Value = entity.Email;
                command.Parameters.Add("@im", SqlDbType.NVarChar, 38).Value = entity.IM;
                command.Parameters.Add("@qq", SqlDbType.NVarChar, 38).Value = entity.QQ;
                command.Parameters.Add("@msn", SqlDbType.NVarChar, 38).Value = entity.MSN;
                command.Parameters.Add("@fetion", SqlDbType.NVarChar, 38).Value = entity.Fetion;
                command.Parameters.Add("@url", SqlDbType.NVarChar, 100).Value = entity.URL;
                command.Parameters.Add("@ar_max", SqlDbType.Decimal).Value = entity.AR_MAX;
                command.Parameters.Add("@ap_max", SqlDbType.Decimal).Value = entity.AP_MAX;
                command.Parameters.Add("@rp_max", SqlDbType.Decimal).Value = entity.RP_MAX;
                command.Parameters.Add("@pts_max", SqlDbType.Decimal).Value = entity.PTS_MAX;
                command.Parameters.Add("@afc_max", SqlDbType.Decimal).Value = entity.AFC_MAX;
                command.Parameters.Add("@tlr", SqlDbType.Int).Value = entity.TLR;
                command.Parameters.Add("@tlp", SqlDbType.Int).Value = entity.TLP;
                command.Parameters.Add("@username", SqlDbType.NVarChar, 20).Value = entity.UserName;
                command.Parameters.Add("@password", SqlDbType.NVarChar, 100).Value = entity.Password;
                // Size -1 maps to NVarChar(MAX), so Comment is bound without a length limit.
                command.Parameters.Add("@comment", SqlDbType.NVarChar, -1).Value = entity.Comment;
                command.Parameters.Add("@clients", SqlDbType.Int).Value = entity.Clients;
                command.Parameters.Add("@lifecycle", SqlDbType.Int).Value = entity.LifeCycle;
                command.Parameters.Add("@startdate", SqlDbType.DateTime).Value = entity.StartDate;
                command.Parameters.Add("@TaxCode", SqlDbType.NVarChar, 100).Value = entity.TaxCode;
                command.Parameters.Add("@BankName", SqlDbType.NVarChar, 100).Value = entity.BankName;
                command.Parameters.Add("@BankNo", SqlDbType.NVarChar, 100).Value = entity.BankNo;
                command.Parameters.Add("@FullName", SqlDbType.NVarChar, 100).Value = entity.FullName;
                command.Parameters.Add("@Source", SqlDbType.NVarChar, 100).Value = entity.Source;
                // Type and Level are bound as Int, so their enum values travel as numbers,
                // matching how Load unboxes them.
                command.Parameters.Add("@Type", SqlDbType.Int).Value = (Company.Type)entity.CompanyType;
                command.Parameters.Add("@Vocation", SqlDbType.NVarChar, 100).Value = entity.Vocation;
                command.Parameters.Add("@Region", SqlDbType.NVarChar, 100).Value = entity.Region;
                command.Parameters.Add("@LastVisit", SqlDbType.DateTime).Value = entity.LastVisit;
                command.Parameters.Add("@NextVisit", SqlDbType.DateTime).Value = entity.NextVisit;
                command.Parameters.Add("@Status", SqlDbType.NVarChar, 100).Value = entity.Status;
                command.Parameters.Add("@CreditRating", SqlDbType.NVarChar, 100).Value = entity.CreditRating;
                command.Parameters.Add("@Level", SqlDbType.Int, 100).Value = (Company.Level)entity.Level;
                command.Parameters.Add("@Currency", SqlDbType.NVarChar, 38).Value = entity.Currency.ID;
                command.Parameters.Add("@Organization", SqlDbType.NVarChar, 38).Value = entity.Organization.ID;


                command.ExecuteNonQuery();
                // The & evaluates both sides. With ownsTransaction true the transaction is never
                // null, so the commit happens exactly when this call began the transaction.
                if (transaction != null & ownsTransaction) { transaction.Commit(); }
                return true;
            }
            catch (System.Exception ex)
            {
                // transaction is null here only if BeginTransaction itself threw, and the check
                // keeps Rollback from running in that case. A caller-supplied transaction is left
                // for the caller to roll back.
                if (transaction != null & ownsTransaction) { transaction.Rollback(); }
                throw ex;
            }
        }
    }
}
