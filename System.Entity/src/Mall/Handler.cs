/*
 * Handles commands for mall entities of type General: it creates, loads, saves, lists, searches
 * and deletes them in SQL Server. Execute is the entry point; it first offers the context to any
 * attached child handlers and, if none succeeds and no result is set yet, dispatches on the
 * command to one of the On* methods. Each On* method opens a connection from the context, calls
 * the data methods Load, Save, List, Search or the inherited Delete, and records success or the
 * caught exception on the same context before closing the connection. List and Search read paging
 * options from context.Parameter and write the page rows, page count and optional field data back
 * onto the context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Entity.User;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Mall
{
    /// <summary>
    /// Extends the shared entity handler, which supplies connection handling, the base Load, Save
    /// and Delete for the common columns, and LoadFields; this class adds the mall-specific columns
    /// and queries.
    /// </summary>
    public class Handler : System.Entity.Handler, IHandler
    {
        #region .filed
        /// <summary>
        /// Stays null until the IHandlerCollection getter first runs, so Execute skips the child
        /// loop entirely when no caller has ever asked for the collection.
        /// </summary>
        List<IHandler> m_IHandlerCollection = null;
        #endregion
        #region .propertys
        /// <summary>
        /// Created lazily on first access; callers add child handlers to this list so they are
        /// tried before this handler's own logic.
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
        #endregion
        #region .methods
        /// <summary>
        /// Ignores any context whose entity is not a mall General and returns it unchanged, so
        /// other handlers in a chain can take it.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            if (!(context.Entity is General))
            {
                return context;
            }
            if (m_IHandlerCollection != null)
            {
                // Children run in list order against the same context object; the first one whose
                // result comes back Successful ends processing.
                foreach (IHandler handler in m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == CommandResult.Successful)
                    {
                        return context;
                    }
                }
            }
            // A child that ran but left a result other than Undefined, for example Failed, also
            // prevents this handler from acting, because the switch only runs while the result is
            // still Undefined.
            if (context.Result == CommandResult.Undefined)
            {
                // Commands not listed here leave the context untouched, so its result stays
                // Undefined.
                switch (context.Command)
                {
                    case CommandType.New:
                    case CommandType.Create:
                        context = this.OnCreate(context);
                        break;

                    case CommandType.LoadChild:
                    case CommandType.Load:
                    case CommandType.ShortLoad:
                        context = this.OnLoad(context);
                        break;

                    case CommandType.Insert:
                    case CommandType.Save:
                    case CommandType.ShortSave:
                        context = this.OnSave(context);
                        break;

                    case CommandType.List:
                    case CommandType.Comboitems:
                        context = this.OnList(context);
                        break;

                    case CommandType.Search:
                        context = this.OnSearch(context);
                        break;

                    case CommandType.Delete:
                        context = this.OnDelete(context);
                        break;
                }
            }
            return context;
        }

        /// <summary>
        /// Delete comes from the base handler; the result becomes Successful only when it returns
        /// true, otherwise it stays as it was unless an exception marks it Failed.
        /// </summary>
        Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                connection = OpenConnection(context);
                if (Delete(connection, context,false))
                {
                    context.Result = CommandResult.Successful;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failed;
                context.Exception = exception;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }


        /// <summary>
        /// With no Parameter the search is skipped but the result is still Successful, with Data
        /// left unset.
        /// </summary>
        Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null)
                {
                    // Search itself only returns true or throws, so this branch turns a false
                    // return into the Failed path through the catch below.
                    if (!this.Search(connection, context))
                    {
                        throw new Exception("search data failed");
                    }
                }
                context.Result = CommandResult.Successful;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failed;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Same pattern as OnSearch: a null Parameter yields Successful without touching Data.
        /// </summary>
        Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (context.Parameter != null)
                {
                    if (!this.List(connection, context))
                    {
                        throw new Exception("List data failed");
                    }
                }
                context.Result = CommandResult.Successful;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failed;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Builds a new, unsaved entity positioned relative to the one named by the entity's ID,
        /// which falls back to the root when empty.
        /// </summary>
        Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General)context.Entity;
                if (String.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                connection = this.OpenConnection(context);
                // Loads the reference entity first so its Parent and Grouping are known; if the
                // load returns false the result is left as it was and Data is not set.
                if (Load(connection, entity))
                {
                    // If the reference is a group the new item goes inside it; otherwise it
                    // becomes a sibling sharing the reference's parent. Example: loading group G
                    // yields Parent = G, while loading a leaf under G also yields Parent = G.
                    entity.Parent = (entity.Grouping) ? entity.ID : entity.Parent;
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = String.Empty;
                    // Parameter must hold a boxed bool saying whether the new item is itself a
                    // group; any other value makes the cast throw and the result Failed.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    // Marks the entity as new and gives it index 0; the mall columns read by Load
                    // are kept as defaults for the new item.
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    context.Data = entity;
                    context.Result = CommandResult.Successful;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failed;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                // A null, empty or blank ID loads the root.
                if (String.IsNullOrEmpty(entity.ID) || String.IsNullOrEmpty(entity.ID.Trim()))
                {
                    entity.ID = General.ROOT;
                }
                // Data is set only when Load returns true, so a failed load leaves Data unset and
                // the result unchanged.
                if (Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Successful;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failed;
                context.Exception = exception;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General)context.Entity;
                User.General user = context.User;
                // The current user is stamped as editor on every save, overwriting whatever editor
                // the entity carried.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // An empty parent is stored as the root, so top-level items always have a parent
                // value in the database.
                if (String.IsNullOrEmpty(entity.Parent))
                {
                    entity.Parent = General.ROOT;
                }
                if (this.Save(connection, entity))
                {
                    context.Result = CommandResult.Successful;
                }
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failed;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Loads the common columns through the base handler, then fills in the mall-specific
        /// columns from the mall general table.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            try
            {
                // A false from the base load stops here, so the mall columns are never read for an
                // entity the base could not load.
                if (!base.Load(connection, entity))
                {
                    return false;
                }
                SqlCommand cmd = connection.CreateCommand();

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"select * from [system.entity.mall].[general] where [id]=@id";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // When no mall row matches, the entity keeps only its base values and the
                    // method still returns true. Each column is cast directly to String, so a NULL
                    // in any of them would fail the cast and surface as an exception.
                    if (reader.Read())
                    {
                        entity.ID = (String)reader["ID"];
                        entity.Database = (String)reader["Database"];
                        entity.Region = (String)reader["Region"];
                        entity.RegionName = (String)reader["RegionName"];
                        entity.Vocation = (String)reader["Vocation"];
                        entity.VocationName = (String)reader["VocationName"];
                        entity.Currency = (String)reader["Currency"];
                        entity.CurrencyName = (String)reader["CurrencyName"];
                        entity.Language = (String)reader["Language"];
                        entity.LanguageName = (String)reader["LanguageName"];
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Saves the base columns and then calls the mall update procedure in one transaction; a
        /// caller can pass its own transaction to enlist this save in a larger unit of work.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                // ownsTransaction records whether this call started the transaction, so only a
                // self-started transaction is committed or rolled back here and a caller's
                // transaction is left for the caller to finish.
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }
                SqlCommand cmd = connection.CreateCommand();

                cmd.Transaction = transaction;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[system.entity.mall].[update]";
                // Text parameters are sized 38 for identifier columns and 100 for display names.
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@database", SqlDbType.NVarChar, 38).Value = entity.Database;
                cmd.Parameters.Add("@region", SqlDbType.NVarChar, 38).Value = entity.Region;
                cmd.Parameters.Add("@regionname", SqlDbType.NVarChar, 100).Value = entity.RegionName;
                cmd.Parameters.Add("@vocation", SqlDbType.NVarChar, 38).Value = entity.Vocation;
                cmd.Parameters.Add("@vocationname", SqlDbType.NVarChar, 100).Value = entity.VocationName;
                cmd.Parameters.Add("@currency", SqlDbType.NVarChar, 38).Value = entity.Currency;
                cmd.Parameters.Add("@currencyname", SqlDbType.NVarChar, 100).Value = entity.CurrencyName;
                cmd.Parameters.Add("@language", SqlDbType.NVarChar, 38).Value = entity.Language;
                cmd.Parameters.Add("@languagename", SqlDbType.NVarChar, 100).Value = entity.LanguageName;
                cmd.ExecuteNonQuery();
                if ((transaction != null) && (ownsTransaction))
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception exception)
            {
                // On any failure a self-started transaction is rolled back before the exception is
                // rethrown to the caller.
                if ((transaction != null) && (ownsTransaction))
                {
                    transaction.Rollback();
                }
                throw exception;
            }
        }
        #endregion

        /// <summary>
        /// 加载指定目录(下一级目录)中的商场
        /// </summary>
        List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            try
            {
                List<General> list = new List<General>();

                // Selects only visible, undeleted group rows directly under the given parent whose
                // namespace starts with the entity's namespace, since CHARINDEX returns 1 only for
                // a match at the first character.
                SqlCommand cmd = connection.CreateCommand();

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "select a.* from [system.entity.Mall].[view] a ";
                cmd.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                cmd.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                if (String.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@namespace", SqlDbType.NVarChar, 38).Value = entity.Namespace;

                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    var dir = new General
                    {
                        ID = (String)reader["ID"],
                        Name = (String)reader["Name"],
                        Namespace = (String)reader["Namespace"],
                        Parent =(String)reader["Parent"],
                    };
                    // Items whose parent is the root are returned with an empty parent, so callers
                    // see top-level entries as having no parent.
                    if (dir.Parent == General.ROOT) dir.Parent = string.Empty;
                    list.Add(dir);
                }
                reader.Close();
                return list;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Fills one page of visible, undeleted children of the entity into Data, adds a PageCount
        /// entry to the parameters and, on request, field data into Tag; it returns true or throws.
        /// </summary>
        bool List(SqlConnection connection, Context context)
        {
            try
            {
                General entity = (General)context.Entity;
                // Refuses to list the children of an entity that loads successfully but is flagged
                // deleted.
                if (this.Load(connection, entity) && entity.Deleted)
                {
                    throw new Exception("本对象已经被删除,无法浏览");
                }

                // Parameter must be a list of key/value pairs. Find returns a default pair with a
                // null Value for a missing key, so a missing PageIndex or PageSize reaches the
                // query as null and a missing WithFields makes the bool cast below throw.
                List<KeyValuePair<string, object>> parameters = ((List<KeyValuePair<string, object>>)context.Parameter);
                KeyValuePair<string, object> indexparam = parameters.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> sizeparam = parameters.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> fieldsparam = parameters.Find(i => i.Key == "WithFields");
                // Only on the first page are the sub-groups also loaded into context.Value, so a
                // paging client gets the directory entries once rather than with every page.
                if (Microsoft.VisualBasic.Conversion.Val(indexparam.Value) == 1)
                {
                    context.Value = this.LoadDirectory(connection, (General)context.Entity);
                }
                // This inner query picks only ids and sort keys; every supplied value is bound as
                // a parameter and only fixed text is concatenated.
                string sql = @"select a.id,a.[grouping],a.[index] from [system.entity.Mall].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                if (String.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                if (!String.IsNullOrEmpty(entity.ID))
                {
                    sql += " and [parent]=@id ";
                }
                SqlCommand cmd = connection.CreateCommand();
                // Row bounds are derived from the page index and size. Example: PageIndex 3 and
                // PageSize 10 give lower bound 20 and upper bound 30, so rows numbered 21 to 30
                // survive the delete below.
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                // The table variable numbers every matching id from 1 in the final sort order,
                // groups first and then by index and id, so row numbers are stable across pages.
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                cmd.CommandText += "insert into @indextable (id) select id  from (" + sql + ") a order by a.[grouping] desc,a.[index],a.id ";
                // The count of inserted rows is returned as the first result set, before the
                // delete trims the table, so it holds the total match count rather than the page
                // size.
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.Mall].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = indexparam.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = sizeparam.Value;
                // The reader sees two result sets: first the single total count, then, after
                // NextResult, the rows of the requested page.
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int rowcount = (int)reader[0];
                    // The integer division rounds down and the remainder check adds one for a
                    // partial page. Example: 25 rows at size 10 give 2, then 25 % 10 = 5 adds one
                    // for 3 pages; zero rows still report one page.
                    int pagecount = (int)Math.Ceiling((decimal)(rowcount / int.Parse(sizeparam.Value.ToString())));
                    if ((rowcount % int.Parse(sizeparam.Value.ToString())) != 0) pagecount++;
                    if (pagecount < 1) pagecount = 1;
                    // A new PageCount pair is appended rather than replaced, so reusing the same
                    // parameter list across calls accumulates several PageCount entries.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                List<General> list = new List<General>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General general = new General
                        {
                            ID = (String)reader["ID"],
                            Name = (String)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (String)reader["Namespace"],
                            CreatorName = (String)reader["CreatorName"],
                            Parent = (String)reader["Parent"],
                        };
                        // As in LoadDirectory, a root parent is reported as empty.
                        if (general.Parent == General.ROOT) general.Parent = string.Empty;
                        list.Add(general);
                    }
                }
                reader.Close();
                context.Data = list;
                context.Parameter = parameters;
                // WithFields must be present as a bool; when true, field data for the entity's ID
                // and namespace is loaded into Tag.
                if ((bool)fieldsparam.Value)
                {
                    context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works like List but can match by keyword or span all parents; it never checks whether
        /// the entity itself is deleted and never loads sub-groups.
        /// </summary>
        bool Search(SqlConnection connection, Context context)
        {
            try
            {
                General entity = (General)context.Entity;
                List<KeyValuePair<string, object>> parameters = ((List<KeyValuePair<string, object>>)context.Parameter);
                KeyValuePair<string, object> indexparam = parameters.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> sizeparam = parameters.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> fieldsparam = parameters.Find(i => i.Key == "WithFields");
                KeyValuePair<string, object> keywordparam = parameters.Find(i => i.Key == "Keyword");
                KeyValuePair<string, object> includeallparam = parameters.Find(i => i.Key == "IncludeAll");

                string sql = @"select a.id,a.[grouping],a.[index] from [system.entity.mall].[view] a ";
                sql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // A keyword matches any name containing it or an exact id, and this ignores the
                // parent restriction entirely.
                if (keywordparam.Value != null)
                {
                    sql += " and (";
                    sql += "     a.[name]    like '%'+@keyword+'%' ";
                    sql += "  or a.[id] = @keyword ";
                    sql += ")";
                }
                else
                {
                    // Without a keyword, results are limited to the entity's children unless an
                    // IncludeAll entry is present; any non-null IncludeAll value, even false,
                    // removes the parent filter.
                    if (includeallparam.Value == null)
                    {
                        if (String.IsNullOrEmpty(entity.ID))
                        {
                            entity.ID = General.ROOT;
                        }
                        if (!String.IsNullOrEmpty(entity.ID))
                        {
                            sql += " and [parent]=@id ";
                        }
                    }
                }
                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                cmd.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                cmd.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Same paging batch as in List: total count first, then the rows numbered inside
                // the requested page.
                cmd.CommandText += "insert into @indextable (id) select id  from (" + sql + ") a order by a.[grouping] desc,a.[index],a.id ";
                cmd.CommandText += " select @@rowcount ";
                cmd.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                cmd.CommandText += " select a.* from  [system.entity.mall].[view] a,@indextable idx ";
                cmd.CommandText += " where a.id=idx.id ";
                cmd.CommandText += " order by a.[grouping] desc,a.[index]";
                cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                cmd.Parameters.Add("@pageindex", SqlDbType.Int).Value = indexparam.Value;
                cmd.Parameters.Add("@pagesize", SqlDbType.Int).Value = sizeparam.Value;
                if (keywordparam.Value != null)
                {
                    // The keyword is bound as an unbounded nvarchar, since a size of -1 maps to
                    // nvarchar(max), and it is added only when the query text references it.
                    cmd.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = keywordparam.Value;
                }
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int rowcount = (int)reader[0];
                    // Same page count rule as in List: for example, 30 rows at size 10 give
                    // exactly 3 pages with no extra page added.
                    int pagecount = (int)Math.Ceiling((decimal)(rowcount / int.Parse(sizeparam.Value.ToString())));
                    if ((rowcount % int.Parse(sizeparam.Value.ToString())) != 0) pagecount++;
                    if (pagecount < 1) pagecount = 1;
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount));
                }
                List<General> list = new List<General>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General general = new General
                        {
                            ID = (String)reader["ID"],
                            Name = (String)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (String)reader["Namespace"],
                            CreatorName = (String)reader["CreatorName"],
                            Parent = (String)reader["Parent"],
                        };
                        if (general.Parent == General.ROOT) general.Parent = string.Empty;
                        list.Add(general);
                    }
                }
                reader.Close();
                context.Data = list;
                context.Parameter = parameters;
                // As in List, a missing WithFields entry makes this cast throw, which OnSearch
                // reports as Failed.
                if ((bool)fieldsparam.Value)
                {
                    context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }

                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
