/*
 * Handles commands for organization units. Execute first offers a context holding an organization
 * General to any registered sub-handlers, then routes it by command to private workers that load,
 * create, save, delete, list or search units. Each On* method opens a connection from the context
 * and runs one worker. It records Success when the worker succeeds, or Fail with the exception,
 * and closes the connection in finally, so callers read outcomes from the context rather than
 * catching. List and Search wrap an id filter in a paging batch: the first result set is the total
 * row count and the second holds the page rows, and a PageCount entry is appended to the caller's
 * parameter list. Load and Save add the organization table's balances, limits and manager to the
 * base entity handler's row, and Save either joins the caller's transaction or owns its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using System.Entity.User;
using System.Linq;
using Utility = Infrastructure.Utility;

namespace System.Entity.Organization
{
    /// <summary>
    /// Extends the base entity handler with organization-specific rows; the only state an instance
    /// keeps is its sub-handler list.
    /// </summary>
    public class Handler : Entity.Handler, IHandler
    {
        /// <summary>
        /// Created lazily by the interface property. Execute reads the field directly, so if the
        /// property was never touched, the null field just means there are no sub-handlers to run.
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
            // Contexts whose entity is not an organization General are returned untouched, with
            // Result and Data left as they arrived.
            if (!(context.Entity is General))
            {
                return context;
            }
            // Sub-handlers run in list order on the same context. The first one whose returned
            // context reports Success ends processing, and this handler's own logic is then
            // skipped.
            if (this.m_IHandlerCollection != null)
                foreach (IHandler handler in this.m_IHandlerCollection)
                    if (handler.Execute(context).Result == CommandResult.Success)
                        return context;
            // A sub-handler that set any result other than None without returning Success, for
            // example Fail, also stops dispatch and leaves its result and exception in place.
            if (context.Result != CommandResult.None)
            {
                return context;
            }
            // Several commands share a worker: New and Create build a blank template, Insert, Save
            // and Update persist, Select, Load, LoadChild and Open read one unit, and List and
            // Browse page children. Unknown commands return the context unchanged.
            switch (context.Command)
            {
                case CommandType.Select:
                    return this.OnLoad(context);
                case CommandType.New:
                case CommandType.Create:
                    return this.OnCreate(context);
                case CommandType.Insert:
                case CommandType.Save:
                    return this.OnSave(context);
                case CommandType.Delete:
                    return this.OnDelete(context);
                case CommandType.List:
                    return this.OnList(context);
                case CommandType.Search:
                    return this.OnSearch(context);
                case CommandType.Load:
                case CommandType.LoadChild:
                case CommandType.Open:
                    return this.OnLoad(context);
                case CommandType.Update:
                    return this.OnSave(context);
                case CommandType.Browse:
                    return this.OnList(context);
                default:
                    return context;
            }
        }

        /// <summary>
        /// Result becomes Success only when Delete returns true. A false return sets no exception
        /// and leaves Result as it arrived, which is None when called through Execute because of
        /// the guard above.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                var entity = context.Entity;
                connection = OpenConnection(context);
                if (Delete(connection, context, false))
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
                // Runs whether or not opening succeeded, so connection may still be null when it
                // is passed here.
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
                // A null Parameter skips the query entirely yet still reports Success, leaving
                // Data as it was. A false return from Search is turned into an exception so it
                // surfaces as Fail.
                if (context.Parameter != null)
                    if (!Search(connection, context))
                    {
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
                // As in OnSearch, a missing parameter list means Success without a query, and a
                // false List result becomes Fail through the thrown exception.
                if (context.Parameter != null)
                    if (!List(connection, context))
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

        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                // Builds an unsaved template for a new unit, using the unit named by entity.ID as
                // the position the user is creating from.
                General entity = (General)context.Entity;
                // An empty id means creating from the root unit.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                connection = OpenConnection(context);
                // Load overwrites entity with the stored row. If it returns false, no template is
                // built and Result stays as it came in.
                if (Load(connection, entity))
                {
                    // If the loaded unit is a grouping, the new unit goes inside it; otherwise it
                    // becomes a sibling that shares the loaded unit's parent. Example: creating
                    // from grouping G gives Parent G, and creating from leaf L under G also gives
                    // Parent G.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    // The id, name, audit users and balances taken from the template row are
                    // replaced below. Fields not reset here, such as Namespace and the MAX and MIN
                    // limits, keep the loaded values.
                    entity.ID = Utility.NewGUID();
                    entity.Name = string.Empty;
                    // context.Parameter must be a boxed bool saying whether the new unit is a
                    // grouping. A null or non-bool value makes the cast throw, and the command
                    // reports Fail.
                    entity.Grouping=(bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    entity.Inventory = 0;
                    entity.AR = 0;
                    entity.AP = 0;
                    entity.AFC = 0;
                    entity.PTS = 0;
                    entity.APT = 0;
                    entity.ART = 0;

                    // The template is returned in Data only; nothing is written to the database by
                    // this method.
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
                // A null, blank or whitespace id loads the root unit.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = General.ROOT;
                {
                    // Result becomes Success with the loaded entity in Data only when Load returns
                    // true; otherwise Result is left as it came in.
                    if (Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = CommandResult.Success;
                    }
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
                Entity.User.General user = context.User;
                // The editor fields are stamped from the calling user before saving, so each save
                // records who last changed the unit.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // A unit without a parent is saved under the root.
                if (string.IsNullOrEmpty(entity.Parent)) entity.Parent = General.ROOT;
                // Passing null lets Save start, commit or roll back its own transaction.
                if (Save(connection, entity ,null))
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
        /// Returns the visible, non-deleted grouping children of the given unit whose namespace
        /// starts with that unit's namespace. List puts this result into context.Value on the first
        /// page.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection,General entity)
        {
            try
            {
                List<General> result = new List<General>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.Organization].[view] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX(@namespace, a.[namespace]) = 1 holds only when the row's namespace
                // begins with @namespace, so this is a prefix match rather than equality.
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                // Defaulting to the root also writes back to the caller's entity, which List
                // relies on later.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;

                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Only id, name, namespace and parent are filled; the other properties keep
                    // General's defaults.
                    General item = new General
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"],
                    };
                    // Children of the root report an empty parent, so items in this list never
                    // carry the root id as their parent.
                    if (item.Parent == General.ROOT) item.Parent = string.Empty;
                    result.Add(item);
                }
                // The reader has to be closed before the connection runs another command; List
                // issues its paging batch right after this returns.
                reader.Close();
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pages the direct children of context.Entity for browsing. It loads the unit first so
        /// that a unit flagged as deleted is refused with an exception.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<General> collection = new List<General>();
                General entity = (General)context.Entity;
                // A false Load skips the deleted check, and the listing goes on with the entity as
                // given.
                if (Load(connection, entity))
                    if (entity.Deleted) throw new Exception("本对象已经被删除,无法浏览");

                // Parameter must be this exact list type. A missing key comes back from Find as a
                // default pair whose Value is null.
                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;
                var pageindex = parameters.Find(i => { return i.Key == "PageIndex"; });
                var pagesize = parameters.Find(i => { return i.Key == "PageSize"; });
                var WithFields = parameters.Find(i => { return i.Key == "WithFields"; });

                // Val converts the boxed page index to a number. Only page 1 also carries the
                // grouping children in context.Value, so later pages have no directory.
                if (Microsoft.VisualBasic.Conversion.Val(pageindex.Value) == 1)
                {
                    context.Value = LoadDirectory(connection, (General)context.Entity);
                }

                string cmdText = "select a.id from [system.entity.Organization].[view] a ";
                cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";

                // Because the id is defaulted first, the following test always passes and the
                // parent filter is always appended, limiting rows to direct children.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                if (!string.IsNullOrEmpty(entity.ID))
                {
                    cmdText += " and [parent]=@id ";
                }

                // Users with one of these two scopes only see units in the Descendant result for
                // their organization, rows with an empty id, shared rows, and units granted to
                // them in the visibility table. Other scopes get no such filter.
                if (context.User.DataScope == DataScope.BelongedAndSubordinate || context.User.DataScope == DataScope.OnlySubordinate)
                {
                    cmdText += " and ([id] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    cmdText += " or [id]='' or shared=1";
                    cmdText += " or [id] in (select EntityID from [system.entity].[visibility] where userid=@userid)";
                    cmdText += " )";
                }
                SqlCommand command = connection.CreateCommand();
                // Each matching id is numbered in display order in a table variable, the count is
                // returned, and only the requested window is kept. Example: pageindex 3 and
                // pagesize 20 give bounds 40 and 60, so row numbers 41 to 60 survive the delete.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // The join orders by grouping descending, then index, then id, so the identity row
                // numbers follow the order the final select returns them in.
                command.CommandText += "insert into @indextable (id) select b.id  from (" + cmdText + ") a inner join [system.entity.Organization].[view] b on b.id=a.id order by b.[grouping] desc,b.[index],b.id ";
                // @@rowcount taken right after the insert is the total number of matches before
                // paging, and it becomes the first result set.
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.Organization].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                if (context.User.DataScope == DataScope.BelongedAndSubordinate || context.User.DataScope == DataScope.OnlySubordinate)
                {
                    // @Organization is only added when the scope filter refers to it; @userid is
                    // added in every case.
                    command.Parameters.Add("@Organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int totalCounts = (int)reader[0];
                    // Integer division floors the count, and the remainder test rounds it up.
                    // Example: 45 rows with page size 20 give 45/20 = 2 with remainder 5, so 3
                    // pages; zero rows give 0, which is then raised to 1.
                    int pagecount = (int)Math.Ceiling((decimal)(totalCounts / int.Parse(pagesize.Value.ToString())));
                    if (totalCounts % int.Parse(pagesize.Value.ToString()) != 0) pagecount++;

                    //分页控制/*必须放在读取集合之前，否则集合被清空*/
                    if (pagecount < 1) pagecount = 1;
                    // The count is appended to the caller's own list, so each call adds a new
                    // PageCount entry rather than replacing an earlier one.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }


                // The second result set holds only the current page's rows, already in display
                // order.
                if (reader.NextResult())
                    while (reader.Read())
                    {
                        // Each cast requires a non-null column. A NULL value raises
                        // InvalidCastException, which OnList turns into Fail.
                        General item = new General
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            AFC = (decimal)reader["AFC"],
                            AP = (decimal)reader["AP"],
                            AR = (decimal)reader["AR"],
                            Cost = (decimal)reader["Cost"],
                            Inventory = (decimal)reader["Inventory"],
                            PTS = (decimal)reader["PTS"],
                            Purchase = (decimal)reader["Purchase"],
                            Sale = (decimal)reader["Sale"],
                            Manager = new Entity.Employee.General((string)reader["Manager"]),
                        };
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        collection.Add(item);
                    }
                reader.Close();
                context.Data = collection;//赋值放到pageindex后面
                context.Parameter = parameters;//赋值放到pageindex后面

                // WithFields must be present and hold a bool. A missing entry unboxes null and
                // throws, which fails the whole command even though the page was already read.
                if ((bool)WithFields.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same paging batch as List, adding keyword matching. It does not load the unit
        /// first, check deletion or build a directory.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<General> collection = new List<General>();
                General entity = (General)context.Entity;

                List<KeyValuePair<string, object>> parameters = (List<KeyValuePair<string, object>>)context.Parameter;
                var pageindex = parameters.Find(i => { return i.Key == "PageIndex"; });
                var pagesize = parameters.Find(i => { return i.Key == "PageSize"; });
                var WithFields = parameters.Find(i => { return i.Key == "WithFields"; });
                // Keyword and IncludeAll are optional, and their absence shows up as a null Value.
                var keyword = parameters.Find(i => { return i.Key == "Keyword"; });
                var includeall = parameters.Find(i => { return i.Key == "IncludeAll"; });

                string cmdText = "select a.id from [system.entity.organization].[view] a ";
                cmdText += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // A keyword searches the whole tree, matching a name that contains it or an id
                // equal to it, with no parent filter. Example: keyword sal matches any visible
                // unit whose name contains sal.
                if (keyword.Value != null)
                {
                    cmdText += " and (";
                    cmdText += "     a.[name]    like '%'+@keyword+'%' ";
                    cmdText += "  or a.[id] = @keyword ";
                    cmdText += ")";
                }
                else
                {
                    // Without a keyword, any non-null IncludeAll value lists every visible unit;
                    // otherwise only the direct children of entity.ID are listed, using the root
                    // when the id is empty.
                    if (includeall.Value == null)
                    {
                        if (string.IsNullOrEmpty(entity.ID)) entity.ID = General.ROOT;
                        if (!string.IsNullOrEmpty(entity.ID))
                        {
                            cmdText += " and [parent]=@id ";
                        }
                    }
                }


                if (context.User.DataScope == DataScope.BelongedAndSubordinate || context.User.DataScope == DataScope.OnlySubordinate)
                {
                    cmdText += " and ([id] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    cmdText += " or [id]='' or shared=1";
                    cmdText += " or [id] in (select EntityID from [system.entity].[visibility] where userid=@userid)";
                    cmdText += ")";
                }
                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) select b.id  from (" + cmdText + ") a inner join [system.entity.organization].[view] b on b.id=a.id order by b.[grouping] desc,b.[index],b.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.organization].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = pageindex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pagesize.Value;
                if (keyword.Value != null)
                {
                    // Size -1 sends the keyword as nvarchar(max), so long keywords are passed
                    // whole to the LIKE pattern.
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keyword.Value;
                }
                if (context.User.DataScope == DataScope.BelongedAndSubordinate || context.User.DataScope == DataScope.OnlySubordinate)
                {
                    command.Parameters.Add("@Organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int totalCounts = (int)reader[0];
                    // Same rounding as List: 40 rows with page size 20 give exactly 2 pages
                    // because the remainder is 0.
                    int pagecount = (int)Math.Ceiling((decimal)(totalCounts / int.Parse(pagesize.Value.ToString())));
                    if (totalCounts % int.Parse(pagesize.Value.ToString()) != 0) pagecount++;

                    //分页控制/*必须放在读取集合之前，否则集合被清空*/
                    if (pagecount < 1) pagecount = 1;
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }


                if (reader.NextResult())
                    while (reader.Read())
                    {
                        General item = new General
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            AFC = (decimal)reader["AFC"],
                            AP = (decimal)reader["AP"],
                            AR = (decimal)reader["AR"],
                            Cost = (decimal)reader["Cost"],
                            Inventory = (decimal)reader["Inventory"],
                            PTS = (decimal)reader["PTS"],
                            Purchase = (decimal)reader["Purchase"],
                            Sale = (decimal)reader["Sale"],
                            Manager = new Entity.Employee.General((string)reader["Manager"]),
                        };
                        if (item.Parent == General.ROOT) item.Parent = string.Empty;
                        collection.Add(item);

                    }
                reader.Close();
                context.Data = collection;//赋值放到pageindex后面
                context.Parameter = parameters;//赋值放到pageindex后面

                if ((bool)WithFields.Value)
                {
                    context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills a unit in steps. base.Load reads the shared entity row, then this method reads the
        /// organization table's balances, limits and manager id, and finally the manager is loaded
        /// through the base handler.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                // When base.Load returns false, this returns false before any organization data is
                // read; OnLoad and OnCreate then leave Result unset.
                if (!base.Load(connection, entity)) return false;
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.organization].[general] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // If no organization row exists, the balances, limits and Manager keep
                    // whatever values entity already had.
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.Inventory = (decimal)reader["inventory"];
                        entity.AR = (decimal)reader["ar"];
                        entity.AP = (decimal)reader["ap"];
                        entity.PTS = (decimal)reader["pts"];
                        entity.AFC = (decimal)reader["afc"];
                        entity.Inventory_MAX = (decimal)reader["inventory_max"];
                        entity.Inventory_MIN = (decimal)reader["inventory_min"];
                        entity.AR_MAX = (decimal)reader["ar_max"];
                        entity.AP_MAX = (decimal)reader["ap_max"];
                        entity.PTS_MAX = (decimal)reader["pts_max"];
                        entity.AFC_MAX = (decimal)reader["afc_max"];
                        entity.IRP_MAX = (decimal)reader["irp_max"];
                        entity.RP_MAX = (decimal)reader["rp_max"];
                        entity.Purchase = (decimal)reader["purchase"];
                        entity.Sale = (decimal)reader["sale"];
                        entity.Cost = (decimal)reader["cost"];
                        entity._Cost = (decimal)reader["_cost"];
                        entity.Cost_ = (decimal)reader["cost_"];
                        entity.RFAR = (decimal)reader["rfar"];
                        entity.RFAP = (decimal)reader["rfap"];
                        entity.Afloat = (decimal)reader["afloat"];
                        entity.Reserve = (decimal)reader["reserve"];
                        
                        // A fresh Employee.General holds only the manager id here. The cast to
                        // Entity.Handler after the reader closes calls the base Load for it, since
                        // this class's Load accepts only organization units.
                        entity.Manager = new Entity.Employee.General();
                        entity.Manager.ID = (string)reader["Manager"];
                    }
                    // The reader is closed before the manager query because, without multiple
                    // active result sets, a connection can have only one open reader at a time.
                    reader.Close();
                    ((Entity.Handler)new Handler()).Load(connection, entity.Manager);

                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the base entity row, then the organization limits and manager through the update
        /// procedure. It uses the caller's transaction when one is passed, or otherwise one it
        /// starts and later commits or rolls back itself.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                // ownsTransaction records that this call started the transaction, so a transaction
                // passed in by the caller is never committed or rolled back here.
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }

                // Both writes share the transaction, so when it is owned, a failing procedure call
                // also undoes the base row.
                if (!base.Save(connection, entity, transaction)) return false;

                
                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.organization].[update]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                command.Parameters.Add("@inventory_max", SqlDbType.Decimal).Value = entity.Inventory_MAX;
                command.Parameters.Add("@inventory_min", SqlDbType.Decimal).Value = entity.Inventory_MIN;
                command.Parameters.Add("@ar_max", SqlDbType.Decimal).Value = entity.AR_MAX;
                command.Parameters.Add("@ap_max", SqlDbType.Decimal).Value = entity.AP_MAX;
                command.Parameters.Add("@irp_max", SqlDbType.Decimal).Value = entity.IRP_MAX;
                command.Parameters.Add("@rp_max", SqlDbType.Decimal).Value = entity.RP_MAX;
                command.Parameters.Add("@pts_max", SqlDbType.Decimal).Value = entity.PTS_MAX;
                command.Parameters.Add("@afc_max", SqlDbType.Decimal).Value = entity.AFC_MAX;

                // entity.Manager must be set. A null manager throws here, which rolls back an
                // owned transaction and rethrows.
                command.Parameters.Add("@manager", SqlDbType.NVarChar, 38).Value = entity.Manager.ID;
                command.ExecuteNonQuery();

                if ((transaction != null) & ownsTransaction)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only an owned transaction is rolled back. With a caller's transaction the
                // exception propagates and the caller settles the outcome.
                if ((transaction != null) & ownsTransaction)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
        }
    }
}
