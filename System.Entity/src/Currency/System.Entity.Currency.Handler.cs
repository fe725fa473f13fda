/*
 * Handles currency commands for the entity framework. The IHandler entry point first offers each
 * command to any registered extension handlers. If none of them reports success and the result is
 * still None, it dispatches the command to a private routine for create, load, save, delete, list,
 * search or move. Each On* wrapper opens a SqlConnection from the context, runs one data routine,
 * records SUCCESS or ERROR with the caught exception on the context, and closes the connection in
 * a finally block. Load and Save add the currency columns (code, symbol, exchange rate, local
 * flag) on top of the base entity's Load and Save, and List and Search page rows with one SQL
 * batch that returns the total count and then the page itself.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Infrastructure;
using System.Data;

namespace System.Entity.Currency
{
    /// <summary>
    /// 货币处理器基类：
    /// 提供货币的创建、保存、浏览、检索、删除的基本方法，此类可继承或扩展业
    /// 务相关的方法
    /// </summary>
    public class Handler : Entity.Handler, Infrastructure.IHandler
    {
        //扩展命令处理者
        private List<Infrastructure.IHandler> m_IHandlerCollection;
        /// <summary>
        /// Extension handlers are created lazily on first access to this explicit interface
        /// property. Execute reads the backing field directly, so when nothing has ever asked for
        /// the collection the field is null and the extension loop is skipped.
        /// </summary>
        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
	            if(m_IHandlerCollection==null)
                {
                    m_IHandlerCollection=new System.Collections.Generic.List<Infrastructure.IHandler>();
                }
	            return m_IHandlerCollection;
            }
        }
        //命令执行入口
        Context Infrastructure.IHandler.Execute(Context context)
        {
            // Only General entities are handled here; any other entity returns the context
            // untouched.
            if (!(context.Entity is General)) return context;
            if (m_IHandlerCollection != null)
            {
                // Extensions run in list order, and the first one whose returned context carries
                // SUCCESS ends processing, so later extensions and the built-in commands are
                // skipped.
                foreach (var i in m_IHandlerCollection)
                {
                    if (i.Execute(context).Result == CommandResult.SUCCESS) return context;
                }
            }
            //只有在扩展命令未处理时才会继续执行
            #region [DoCommand]
            if (context.Result == CommandResult.None)
            {
                // The built-in switch runs only while the result is still None, so an extension
                // that set ERROR or any other result also suppresses it. Several command names
                // share one routine: for example Create, CreateNew and CREATE all go to OnCreate,
                // and REMOVE_USER_DEFINE_ENTITY is treated as a save. Commands not listed leave
                // the context unchanged.
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Create:
                    case Infrastructure.CommandType.CreateNew:
                    case Infrastructure.CommandType.CREATE: context = OnCreate(context); break;
                    case Infrastructure.CommandType.LOAD: case Infrastructure.CommandType.NAVIGATE: context = OnLoad(context); break;
                    case Infrastructure.CommandType.Save:
                    case Infrastructure.CommandType.Submit:
                    case Infrastructure.CommandType.SAVE: case Infrastructure.CommandType.REMOVE_USER_DEFINE_ENTITY: context = OnSave(context); break;
                    case Infrastructure.CommandType.Delete:
                    case Infrastructure.CommandType.DELETE: context = Delete(context); break;
                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.LIST: case Infrastructure.CommandType.REFRESH: context = OnList(context); break;
                    case Infrastructure.CommandType.SEARCH: context = OnSearch(context); break;
                    case Infrastructure.CommandType.MOVE: context = OnMove(context); break;
                }
            }
            #endregion
            return context;
        }

        /// <summary>
        /// 删除货币对象
        /// </summary>
        /// <param name="context">上下文对象</param>
        /// <returns>返回context</returns>
        private Context Delete(Context context)
        {
            // db starts null so the finally block runs the same way whether or not OpenConnection
            // succeeded. When the three-argument Delete returns false, the result is left as it
            // was rather than set to ERROR.
            SqlConnection db = null;
            try
            {
                db = OpenConnection(context);
                //执行删除
                if (Delete(db, context, false))
                {
                    context.Result = CommandResult.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.ERROR;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(db);
            }
            return context;
        }
        /// <summary>
        /// 移动货币至参数指定的目标
        /// </summary>
        /// <param name="context">Context</param>
        /// <returns>Context</returns>
        private Context OnMove(Context context)
        {
            // The target comes from Parameter formatted as text, so a null Parameter becomes an
            // empty string. Moving to the root or to nothing is refused with ERROR and no
            // exception; anything else is passed to onMove.
            if (string.Format("{0}", context.Parameter) == General.ROOT || string.Format("{0}", context.Parameter) == string.Empty)
            {
                context.Result = CommandResult.ERROR; return context;
            }
            else
                return onMove(context);
        }
        /// <summary>
        /// 检索货币数据
        /// </summary>
        /// <param name="context">执行命令的上下文</param>
        /// <returns>返回的上下文</returns>
        private Context OnSearch(Context context)
        {
            SqlConnection db = null;
            try
            {
                db = OpenConnection(context);
                // Without a Parameter list no query runs, yet the result is still SUCCESS. A
                // Search that returns false is turned into an exception so it is reported as ERROR
                // with context.Exception set.
                if (context.Parameter != null && !Search(db, context))
                    throw new System.Exception("search data failed");
                context.Result = CommandResult.SUCCESS;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.ERROR;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(db);
            }
            return context;
        }
        /// <summary>
        /// 列举货币数据
        /// </summary>
        /// <param name="context">执行命令的上下文</param>
        /// <returns>返回的上下文</returns>
        private Context OnList(Context context)
        {
            SqlConnection db = null;
            try
            {
                db = OpenConnection(context);
                // Same pattern as OnSearch: a null Parameter skips List entirely and still reports
                // SUCCESS.
                if (context.Parameter != null && !List(db, context))
                    throw new System.Exception("List data failed");
                context.Result = CommandResult.SUCCESS;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.ERROR;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(db);
            }
            return context;
        }
        /// <summary>
        /// 创建货币
        /// </summary>
        /// <param name="context">包含创建货币的上下文数据结构</param>
        /// <returns>返回创建的货币</returns>
        private Context OnCreate(Context context)
        {
            SqlConnection db = null;
            try
            {
                // A non-General entity would make this cast throw and end as ERROR, but Execute
                // has already returned early for those.
                General entity = (General)context.Entity;
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                // If Load returns false, no fields are reset, Data is not set and the result is
                // left as it was.
                db = OpenConnection(context);
                //创建对象时：先以参数指定的ID为依据加载，如果加载成功，就以加载的对象创建为新
                if (Load(db, entity))
                {
                    // The new object is placed relative to the one just loaded. If that was a
                    // group, the group becomes the parent; otherwise the new object becomes its
                    // sibling by keeping its parent. For example, loading group G gives Parent =
                    // G, and loading plain currency C that sits under G also gives Parent = G.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    // Everything else is reset, so the loaded values serve only as a template. The
                    // fresh GUID and Dirty.New mark this as a new object, distinct from the loaded
                    // one.
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = string.Empty;
                    // Parameter must be a boxed bool saying whether to create a group. A null or
                    // any other type throws on unboxing, and the command ends as ERROR.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    // A new currency starts at an exchange rate of 1, the same rate
                    // LoadLocalCurrency assigns to the local currency.
                    entity.ExchangeRate = 1m;
                    context.Data = entity;
                    context.Result = CommandResult.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.ERROR;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(db);
            }
            return context;
        }
        /// <summary>
        /// 加载货币
        /// </summary>
        /// <param name="context">上下文数据结构体</param>
        /// <returns>货币对象</returns>
        private Context OnLoad(Context context)
        {
            SqlConnection db = null;
            try
            {
                db = OpenConnection(context);
                General entity = (General)context.Entity;
                // Unlike OnCreate, ID is trimmed here; a null ID also falls back to ROOT.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim()))
                    entity.ID = General.ROOT;
                // Data is set to the same entity object that was passed in, now filled by Load. A
                // false Load leaves both Data and Result unchanged.
                if (Load(db, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.ERROR;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(db);
            }
            return context;
        }
        /// <summary>
        ///  查询并保存货币
        /// </summary>
        /// <param name="context">要执行的上下文</param>
        /// <returns>返回的上下文</returns>
        private Context OnSave(Context context)
        {
            SqlConnection db = null;
            try
            {
                db = OpenConnection(context);
                General entity = (General)context.Entity;
                // The editor is always stamped from the current user before saving, while the
                // creator fields are kept as they came in.
                entity.Editor = context.User.ID;
                entity.EditorName = context.User.Name;
                // An empty parent is stored as ROOT, the reverse of List and LoadDirectory, which
                // turn a ROOT parent back into an empty string for callers.
                if (string.IsNullOrEmpty(entity.Parent))
                    entity.Parent = General.ROOT;
                // No transaction is passed, so Save begins and commits its own.
                if (Save(db, entity))
                {
                     context.Result = CommandResult.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.ERROR;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(db);
            }
            return context;
        }

        /// <summary>
        /// 加载本地货币对象的数据
        /// </summary>
        /// <param name="connection">数据连接</param>
        /// <returns>本地货币对象</returns>
        public static General LoadLocalCurrency(SqlConnection connection)
        {
            // This object is returned even when no row matches or any error occurs, because the
            // catch swallows every exception. Callers therefore get an unfilled General rather
            // than null or an exception.
            var r = new General();
            try
            {
                var cmd = connection.CreateCommand();
                cmd.CommandText = "select id,[name],code,symbol from [system.entity.currency].[view] where [local]=1";
                var reader = cmd.ExecuteReader();
                // Only the first row with [local]=1 is read, and its exchange rate is fixed at 1
                // instead of being taken from the view.
                if (reader.Read())
                {
                    r.ID = (string)reader["id"];
                    r.Name = (string)reader["name"];
                    r.Code = (string)reader["code"];
                    r.Symbol = (string)reader["symbol"];
                    r.ExchangeRate = 1.0m;
                    r.Local = true;
                }
                reader.Close();
            }
            catch  { }
            return r;
        }
        /// <summary>
        /// 完整浏览对象时的处理,用于父类别型对象的完整浏览
        /// </summary>
        /// <param name="connection">数据连接</param>
        /// <param name="entity">货币</param>
        /// <returns>返回货币的集合</returns>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            try
            {
                var r = new List<General>();
                var cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                // Returns only visible, undeleted groups (grouping=1) directly under entity.ID.
                // The CHARINDEX(...)=1 test keeps rows whose namespace text starts with the
                // entity's namespace.
                cmd.CommandText = "select a.* from [system.entity.currency].[view] a ";
                cmd.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                cmd.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                // Defaulting the ID here writes ROOT back into the caller's entity, not just into
                // the query parameter.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;
                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    var item = new General()
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"]
                    };
                    // ROOT parents are reported as empty strings, so consumers see top-level items
                    // as having no parent. Only ID, Name, Namespace and Parent are filled for
                    // these directory entries.
                    if (item.Parent == General.ROOT) item.Parent = string.Empty;
                    r.Add(item);
                }
                reader.Close();
                return r;
            }
            catch { throw; }
        }
        /// <summary>
        /// 列举货币数据
        /// </summary>
        /// <param name="context">执行命令的上下文</param>
        /// <returns>返回的上下文</returns>
        private bool List(SqlConnection connection, Context context)
        {
            #region [CODE]
            try
            {
                var r = new List<General>();
                var entity = (General)context.Entity;
                // The deleted check is reached only when Load succeeds. When Load returns false,
                // listing continues with the entity's current ID.
                if (Load(connection, entity) && entity.Deleted) throw new System.Exception("本对象已经被删除,无法浏览");
                // Parameter must be a List of key/value pairs. For a missing key, Find returns the
                // default pair, whose Value is null.
                var param = (List<KeyValuePair<string, object>>)context.Parameter;
                var pageIndex = param.Find(i => i.Key == "PageIndex");
                var pageSize = param.Find(i => i.Key == "PageSize");
                var withFields = param.Find(i => i.Key == "WithFields");
                //目录项：只有在PageIndex=1时包含目录项
                if ((double)Microsoft.VisualBasic.Conversion.Val(pageIndex.Value) == 1) context.Value = LoadDirectory(connection, (General)context.Entity);
                // This inner query selects only IDs and is spliced into the paging batch below.
                // The parent filter limits the list to direct children of entity.ID.
                var cmdText = "select a.id from [system.entity.currency].[view] a ";
                cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                if (!string.IsNullOrEmpty(entity.ID)) cmdText += " and [parent]=@id ";

                var cmd = connection.CreateCommand();
                // The batch works in steps. It computes the page window and numbers every matching
                // ID in order through the table variable's identity column. It returns the total
                // as its first result set via @@rowcount, deletes rows outside the window, and
                // returns the remaining full rows as the second result set. For PageIndex 3 and
                // PageSize 10 the bounds are 20 and 30, so rows 21 to 30 remain.
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Groups come before plain currencies, then rows sort by index, with id as the
                // last key so every row gets a fixed number.
                cmd.CommandText += "insert into @indextable (id) " + cmdText + " order by a.[grouping] desc,a.[index],a.id ";
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.currency].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // @@rowcount is taken right after the insert, so recordCount is the total
                    // number of matching rows, not the size of the page.
                    int recordCount = (int)reader[0];
                    // Integer division truncates before Ceiling sees the value, so the remainder
                    // test below adds the partial last page. 25 records at 10 per page give 2,
                    // then 25 % 10 = 5 makes it 3. Zero records give 0, which is raised to 1. A
                    // PageSize of 0 makes the integer division throw.
                    int pageCount = (int)System.Math.Ceiling((decimal)(recordCount / int.Parse(pageSize.Value.ToString())));
                    if (recordCount % int.Parse(pageSize.Value.ToString()) != 0) pageCount++;
                    if (pageCount < 1) pageCount = 1;
                    // PageCount is appended to the caller's own parameter list, which is how the
                    // count travels back through context.Parameter.
                    param.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        var item = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Code = (string)reader["Code"],
                            Symbol = (string)reader["Symbol"],
                            ExchangeRate = (decimal)reader["ExchangeRate"],
                            Local = (bool)reader["Local"]
                        };
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        r.Add(item);
                    }
                }
                reader.Close();
                // Data holds only the current page, while the directory entries from page 1 stay
                // in context.Value.
                context.Data = r;
                context.Parameter = param;
                // WithFields must be present and boolean, since unboxing a null Value throws after
                // Data has already been set. When it is true, field definitions for the entity's
                // ID and namespace go into context.Tag.
                if ((bool)withFields.Value) context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch { throw; }
            #endregion
        }
        /// <summary>
        /// 检索本类型的对象
        /// </summary>
        /// <param name="context">包含检索条件的上下文</param>
        /// <returns>本类型对象集合</returns>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                var r = new List<General>();
                var entity = (General)context.Entity;
                var param = (List<KeyValuePair<string, object>>)context.Parameter;
                var pageIndex = param.Find(i => i.Key == "PageIndex");
                var pageSize = param.Find(i => i.Key == "PageSize");
                var withFields = param.Find(i => i.Key == "WithFields");

                // Keyword and IncludeAll are optional; their absence shows up as the null Value of
                // Find's default pair.
                var keyword = param.Find(i => i.Key == "Keyword");
                var includeAll = param.Find(i => i.Key == "IncludeAll");
                var cmdText = "select a.id from [system.entity.currency].[view] a ";
                cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // With a keyword the search spans all parents. Name and code match as substrings,
                // while symbol and id must match exactly. For keyword "US", a currency coded "USD"
                // matches, but one whose symbol is "US$" matches only through its name or code.
                if (keyword.Value != null)
                {
                    //如果包含全部，则针对全部对象检索，否则，只针对指定的[parent]对象下检索
                    cmdText += " and (";
                    //检索这些信息：
                    cmdText += "     a.[name]    like '%'+@keyword+'%' ";//名称
                    cmdText += "  or a.[code]    like '%'+@keyword+'%' ";//代码
                    cmdText += "  or a.[symbol]  = @keyword";//符号
                    cmdText += "  or a.[id] = @keyword ";//ID
                    cmdText += ")";
                }
                else if (includeAll.Value == null)
                {
                    // Without a keyword the parent filter applies unless IncludeAll is supplied.
                    // Any non-null IncludeAll value, even false, lists every visible, undeleted
                    // currency.
                    if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                    if (!string.IsNullOrEmpty(entity.ID)) cmdText += " and [parent]=@id ";
                }
                var cmd = connection.CreateCommand();
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                cmd.CommandText += "insert into @indextable (id) " + cmdText + " order by a.[grouping] desc,a.[index],a.id ";
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.currency].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                // @id is always supplied, even when the command text has no parent filter; SQL
                // Server accepts parameters the text does not use.
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageIndex.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = pageSize.Value;
                if (keyword.Value != null)
                {
                    // Size -1 maps to nvarchar(max), and the % wildcards are joined to the
                    // parameter inside SQL, so the keyword never becomes part of the command text.
                    cmd.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                }
                var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int recordCount = (int)reader[0];
                    // Same page arithmetic as List: 40 rows at 20 per page give exactly 2 pages,
                    // because the remainder is 0 and nothing is added.
                    int pageCount = (int)System.Math.Ceiling((decimal)(recordCount / int.Parse(pageSize.Value.ToString())));
                    if (recordCount % int.Parse(pageSize.Value.ToString()) != 0) pageCount++;
                    if (pageCount < 1) pageCount = 1;
                    ((List<KeyValuePair<string, object>>)param).Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        var item = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Code = (string)reader["Code"],
                            Symbol = (string)reader["Symbol"],
                            ExchangeRate = (decimal)reader["ExchangeRate"],
                            Local = (bool)reader["Local"]
                        };
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        r.Add(item);
                    }
                }
                reader.Close();
                context.Data = r;
                context.Parameter = param;
                if ((bool)withFields.Value) context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch { throw; }
        }
        #region [DoCommand]
        /// <summary>
        /// 加载货币对象
        /// </summary>
        /// <param name="connection">数据连接</param>
        /// <param name="entity">货币对象</param>
        /// <returns>true/false</returns>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                // Base entity fields are loaded first. If the base Load fails, the currency table
                // is not queried and false is returned.
                if (!base.Load(connection, entity)) return false;
                var cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "select * from [system.entity.currency].[general] where [id]=@id";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (var reader = cmd.ExecuteReader())
                {
                    // When the currency table has no row for this ID, the method still returns
                    // true and leaves the currency fields as they were.
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.Code = (string)reader["Code"];
                        entity.Symbol = (string)reader["Symbol"];
                        entity.ExchangeRate = (decimal)reader["ExchangeRate"];
                        entity.Local = (bool)reader["Local"];
                    }
                }
                return true;
            }
            catch (System.Exception ex) { throw ex; }
        }
        /// <summary>
        /// 保存货币对象
        /// </summary>
        /// <param name="connection">数据连接</param>
        /// <param name="entity">货币对象</param>
        /// <param name="transaction">SQL事务对象</param>
        /// <returns>true/false</returns>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            // ownsTransaction records whether this call began the transaction, so commit and
            // rollback happen here only for a transaction it created. A caller-supplied
            // transaction is left for the caller to finish.
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // Base fields are saved first on the same transaction, so the base save and the
                // currency update commit or roll back together.
                if (!base.Save(connection, entity, transaction)) return false;
                var cmd = connection.CreateCommand();
                cmd.Transaction = transaction;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The stored procedure receives only the currency values; code and symbol
                // parameters are declared with a size of 100.
                cmd.CommandText = "[system.entity.currency].[update]";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@code", SqlDbType.NVarChar, 100).Value = entity.Code;
                cmd.Parameters.Add("@symbol", SqlDbType.NVarChar, 100).Value = entity.Symbol;
                cmd.Parameters.Add("@exchangeRate", SqlDbType.Decimal).Value = entity.ExchangeRate;
                cmd.Parameters.Add("@Local", SqlDbType.Bit).Value = entity.Local;
                cmd.ExecuteNonQuery();
                if (transaction != null && ownsTransaction) transaction.Commit();
                return true;
            }
            catch (System.Exception ex) { if (transaction != null && ownsTransaction) transaction.Rollback(); throw ex; }
        }
        #endregion
    }
}
