/*
 * Routes commands for Brand entities to database operations: create, load, save, delete, list and
 * search. Execute first lets any registered sub-handlers take the context, then dispatches on
 * context.Command when the result is still Undefined. Each On* method opens a connection through
 * the base class and records Success or Failure with the caught exception on the shared Context.
 * The connection is always closed in a finally block. List and Search share a T-SQL paging batch
 * that writes the total page count back into the caller's parameter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Infrastructure;
using System.Entity;
using User = System.Entity.User;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Item
{
    /// <summary>
    /// Handles only contexts whose Entity is a Brand; any other entity is returned untouched, so
    /// this handler can sit in a chain with handlers for other types.
    /// </summary>
    public class BrandHandler : Handler, IHandler
    {
        /// <summary>
        /// Created on first access through IHandler.IHandlerCollection; until then it stays null
        /// and Execute runs no sub-handlers.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (this.m_IHandlerCollection == null)
                {
                    this.m_IHandlerCollection = new List<IHandler>();
                }
                return this.m_IHandlerCollection;
            }
        }
        /// <summary>
        /// Sub-handlers get the first chance: the first one whose returned context reports Success
        /// ends processing. Otherwise the built-in handling runs only if the original context's
        /// Result is still Undefined.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            if (!(context.Entity is Brand))
            {
                return context;
            }
            if (this.m_IHandlerCollection != null)
            {
                foreach (IHandler handler in this.m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == CommandResult.Success)
                    {
                        return context;
                    }
                }
            }
            // A sub-handler that set Failure or any other non-Undefined result on the shared
            // context suppresses the built-in command handling below.
            if (context.Result == CommandResult.Undefined)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                        context = this.OnCreate(context);
                        return context;

                    // Modify and Refresh reuse the load path, so opening an entity for editing
                    // simply reloads it.
                    case CommandType.Modify:
                    case CommandType.Load:
                    case CommandType.Refresh:
                        context = this.OnLoad(context);
                        return context;

                    // ChangeParent goes through the ordinary save, which writes whatever Parent
                    // value the entity now carries.
                    case CommandType.Update:
                    case CommandType.Save:
                    case CommandType.ChangeParent:
                        context = this.OnSave(context);
                        return context;

                    case CommandType.Delete:
                        context = this.OnDelete(context);
                        return context;

                    case CommandType.List:
                    case CommandType.Browse:
                        context = this.OnList(context);
                        return context;

                    case CommandType.Search:
                        context = this.OnSearch(context);
                        // An unrecognised command falls through and returns the context with its
                        // result unchanged.
                        return context;
                }
            }
            return context;
        }
        /// <summary>
        /// The actual delete is done by the inherited Delete. When it returns false, Result is left
        /// as it was rather than set to Failure; only an exception yields Failure.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (this.Delete(connection, context, false))
                {
                    context.Result = CommandResult.Success;
                    return context;
                }
                return context;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
                return context;
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }
        /// <summary>
        /// When context.Parameter is null the search is skipped entirely and Success is still
        /// reported, with Data left unset.
        /// </summary>
        private Context OnSearch(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                // Search only returns true or throws, so the thrown "search data failed" exception
                // is a guard for a false return.
                if (((context.Parameter != null) && !this.Search(connection, context)))
                {
                    throw new Exception("search data failed");
                }
                context.Result = CommandResult.Success;
                return context;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
                return context;
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }
        /// <summary>
        /// This mirrors OnSearch: with a null Parameter nothing is listed, yet the result is
        /// Success.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (((context.Parameter != null) && !this.List(connection, context)))
                {
                    throw new Exception("List data failed");
                }
                context.Result = CommandResult.Success;
                return context;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
                return context;
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }

        /// <summary>
        /// Builds a blank Brand positioned relative to the entity named by ID, which defaults to
        /// the root.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection connection = null;
            try
            {
                Brand entity = (Brand)context.Entity;
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = Brand.ROOT;
                }
                connection = this.OpenConnection(context);
                // If the reference entity loads and is a grouping, the new brand becomes its
                // child. Otherwise it becomes a sibling under the same parent. For example,
                // creating from group G gives Parent = G, while creating from an item under G also
                // gives Parent = G.
                if (this.Load(connection, entity))
                {
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    entity.ID = Utility.NewGUID();
                    entity.Name = string.Empty;
                    // context.Parameter must hold a boxed bool telling whether the new brand is
                    // itself a grouping. A null or other type throws here and the context reports
                    // Failure.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    // The entity is only prepared in memory and marked New; nothing is written
                    // until a later Save command.
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;

                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
                // If Load returned false, Data is not set and Result stays as it was.
                return context;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
                return context;
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Brand entity = (Brand)context.Entity;
                // A null, empty or blank ID means the root.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim()))
                    entity.ID = Brand.ROOT;

                if (this.Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
                return context;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
                return context;
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }

        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                Brand entity = (Brand)context.Entity;

                // The editor fields are stamped from the current user on every save, before the
                // parent default is applied.
                User.General user = context.User;
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                if (string.IsNullOrEmpty(entity.Parent))
                {
                    entity.Parent = Brand.ROOT;
                }
                // No transaction is passed, so Save opens, commits or rolls back its own.
                if (this.Save(connection, entity))
                {
                    context.Result = CommandResult.Success;
                }
                return context;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
                return context;
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }

        /// <summary>
        /// Returns the visible, non-deleted grouping brands directly under entity.ID.
        /// CHARINDEX(...)=1 keeps only rows whose namespace starts with entity.Namespace. An empty
        /// ID is replaced by Brand.ROOT on the passed entity itself.
        /// </summary>
        private List<Brand> LoadDirectory(SqlConnection connection, Brand entity)
        {
            try
            {
                List<Brand> result = new List<Brand>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.Item].[BrandView] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = Brand.ROOT;
                }
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace"
                    , SqlDbType.NVarChar, 38).Value = entity.Namespace;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Brand rsEntity = new Brand
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"]
                    };

                    // Children of the root are reported with an empty Parent, so callers see
                    // top-level groups as having no parent.
                    if (rsEntity.Parent == Brand.ROOT)
                        rsEntity.Parent = string.Empty;

                    result.Add(rsEntity);
                }
                reader.Close();
                return result;
            }
            catch
            {
                throw ;
            }
        }

        /// <summary>
        /// Expects context.Parameter to be a list of key/value pairs with PageIndex, PageSize and
        /// WithFields. A missing key yields a default pair with a null Value. A missing WithFields
        /// therefore throws at the final bool cast.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<Brand> entities = new List<Brand>();
                Brand entity = (Brand)context.Entity;
                // A loaded entity flagged Deleted cannot be browsed, so this throws and OnList
                // reports Failure.
                if (this.Load(connection, entity) && entity.Deleted)
                {
                    throw new Exception("本对象已经被删除,无法浏览");
                }

                List<KeyValuePair<string, object>> parameters
                    = (List<KeyValuePair<string, object>>)context.Parameter;

                KeyValuePair<string, object> innerParameterPageIndex = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });

                KeyValuePair<string, object> innerParameterPageSize = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "PageSize"; });

                KeyValuePair<string, object> innerParameterWithFields = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "WithFields"; });

                // Conversion.Val turns the page index into a number. Only the first page also
                // loads the child group list into context.Value, for example to build a directory
                // tree once.
                if (Conversion.Val(innerParameterPageIndex.Value) == 1)
                {
                    context.Value = this.LoadDirectory(connection, (Brand)(context.Entity));
                }

                string strSql = "select a.id from [system.entity.Item].[Brandview] a ";
                strSql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";

                // After this defaulting ID is never empty, so the parent filter below is always
                // added.
                if (string.IsNullOrEmpty(entity.ID))
                    entity.ID = Brand.ROOT;

                if (!string.IsNullOrEmpty(entity.ID))
                    strSql += " and [parent]=@id ";


                // Group-scoped users see only rows owned by their organization or its descendants,
                // rows with no organization, shared rows, or rows granted to them in the
                // visibility table.
                if (context.User.DataScope == User.DataScope.Group)
                {
                    strSql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    strSql += " or [organization]='' or shared=1 ";
                    strSql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    strSql += " )";
                }

                SqlCommand command = connection.CreateCommand();
                // The batch numbers all matching ids in order in a table variable and returns the
                // total with @@rowcount. It then deletes rows outside the page and returns the
                // page. For example, pageindex 3 and pagesize 10 give bounds 20 and 30, so row
                // numbers 21 to 30 are kept.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) " + strSql + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.Item].[Brandview] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = innerParameterPageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = innerParameterPageSize.Value;
                if (context.User.DataScope == User.DataScope.Group)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                SqlDataReader reader = command.ExecuteReader();
                // The first result set read is the total from select @@rowcount. The page rows
                // come in the next one, reached through NextResult.
                if (reader.Read())
                {
                    int rowCount = (int)reader[0];
                    // Integer division happens first, and the remainder check then adds the
                    // partial page. For example, 25 rows at size 10 give 2 + 1 = 3 pages. 0 rows
                    // give 0, clamped to 1. A page size of 0 throws DivideByZeroException.
                    int pageCount = (int)Math.Ceiling((decimal)(rowCount / int.Parse(innerParameterPageSize.Value.ToString())));
                    if (rowCount % int.Parse(innerParameterPageSize.Value.ToString()) != 0) pageCount += 1;
                    if (pageCount < 1) pageCount = 1;

                    // Each call appends a new PageCount entry to the caller's list; nothing
                    // removes an earlier one.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Brand rsEntity = new Brand
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"]
                            ,Code =  (string)reader["Code"]
                        };

                        // As in LoadDirectory, a root parent is shown as empty.
                        if (rsEntity.Parent == Brand.ROOT)
                            rsEntity.Parent = string.Empty;
                        entities.Add(rsEntity);
                    }
                }
                reader.Close();

                context.Data = entities;
                context.Parameter = parameters;

                // When WithFields is true, the inherited LoadFields result is attached as
                // context.Tag, keyed by the entity ID and its namespace plus ".brand".
                if ((bool)innerParameterWithFields.Value)
                {
                    context.Tag = base.LoadFields(connection, entity.ID, entity.Namespace + ".brand", string.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Uses the same paging batch and result handling as List, but chooses the filter from the
        /// Keyword and IncludeAll parameters. Unlike List, it does not load the entity first or
        /// fill context.Value.
        /// </summary>
        private bool Search(SqlConnection connection, Context context)
        {
            try
            {
                List<Brand> entities = new List<Brand>();
                Brand entity = (Brand)context.Entity;
                List<KeyValuePair<string, object>> parameters
                    = (List<KeyValuePair<string, object>>)context.Parameter;

                KeyValuePair<string, object> innerParameterPageIndex = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "PageIndex"; });

                KeyValuePair<string, object> innerParameterPageSize = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "PageSize"; });

                KeyValuePair<string, object> innerParameterWithFields = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "WithFields"; });

                KeyValuePair<string, object> innerParameterKeyword = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "Keyword"; });
                KeyValuePair<string, object> innerParameterKeyword2 = parameters.Find(
                    delegate (KeyValuePair<string, object> i) { return i.Key == "IncludeAll"; });

                string strSql = "select a.id from [system.entity.Item].[Brandview] a ";
                strSql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";

                // A keyword searches every visible, non-deleted brand whose name or code contains
                // it, ignoring the parent. Any % or _ in the keyword acts as a LIKE wildcard.
                if (innerParameterKeyword.Value != null)
                {
                    strSql += " and (";
                    strSql += "    a.[name]     like '%'+@keyword+'%' ";
                    strSql += " or a.[code]     like '%'+@keyword+'%' ";
                    strSql += ")";
                }
                else
                {
                    // Only presence matters here: an IncludeAll entry with any non-null value,
                    // even false, removes the parent filter. Without it, the search is limited to
                    // children of entity.ID or of the root.
                    if (innerParameterKeyword2.Value==null)
                    {
                        if (string.IsNullOrEmpty(entity.ID))
                            entity.ID = Brand.ROOT;

                        if (!string.IsNullOrEmpty(entity.ID))
                            strSql += " and [parent]=@id ";
                    }
                }

                if (context.User.DataScope == User.DataScope.Group)
                {
                    strSql += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    strSql += " or [organization]='' or shared=1 ";
                    strSql += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    strSql += " )";
                }

                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) " + strSql + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.Item].[brandview] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = innerParameterPageIndex.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = innerParameterPageSize.Value;
                if (innerParameterKeyword.Value != null)
                {
                    // Size -1 declares nvarchar(max), so long keywords are not truncated.
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value
                        = innerParameterKeyword.Value;
                }
                if (context.User.DataScope == User.DataScope.Group)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int rowCount = (int)reader[0];
                    // Same page-count rule as List: for example 7 rows at size 5 give 1 + 1 = 2
                    // pages, and an empty result still reports 1 page.
                    int pageCount = (int)Math.Ceiling((decimal)(rowCount / int.Parse(innerParameterPageSize.Value.ToString())));
                    if (rowCount % int.Parse(innerParameterPageSize.Value.ToString()) != 0) pageCount += 1;
                    if (pageCount < 1) pageCount = 1;

                    parameters.Add(new KeyValuePair<string, object>("PageCount", pageCount));
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Brand rsEntity = new Brand
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"]
                            ,Code = (string)reader["Code"]
                        };

                        if (rsEntity.Parent == Brand.ROOT)
                            rsEntity.Parent = string.Empty;

                        entities.Add(rsEntity);
                    }
                }
                reader.Close();

                context.Data = entities;
                context.Parameter = parameters;

                if ((bool)innerParameterWithFields.Value)
                {
                    context.Tag = base.LoadFields(connection, entity.ID, entity.Namespace + ".brand", string.Empty);
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the common fields through base.Load and then the brand-specific Code. A false base
        /// result stops here. When no brand row matches, it still returns true and leaves Code as
        /// it was.
        /// </summary>
        public bool Load(SqlConnection connection, Brand entity)
        {
            try
            {
                if (!base.Load(connection, entity)) return false;

                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.item].[brand] where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // The ID is reread from the row, so the entity carries the stored form of
                        // the identifier.
                        entity.ID = (string)reader["ID"];
                        entity.Code = (string)reader["code"];
                        reader.Close();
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
        /// If the caller supplies a transaction, the caller must commit or roll it back. Otherwise
        /// this method starts one and is responsible for ending it.
        /// </summary>
        public bool Save(SqlConnection connection, Brand entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }

                // The common fields are saved first, inside the same transaction, so both writes
                // commit or roll back together when this method owns the transaction.
                if (!base.Save(connection, entity, transaction)) return false;

                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                // The brand-specific columns are written by the updatebrand stored procedure,
                // which receives only the id and a code of up to 100 characters.
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "[system.entity.item].[updatebrand]";

                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;

                command.Parameters.Add("@code", SqlDbType.NVarChar, 100).Value = entity.Code;
                command.ExecuteNonQuery();

                if (ownsTransaction && transaction != null)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception exception)
            {
                // Only a transaction started here is rolled back; a caller's transaction is left
                // for the caller, and the exception is rethrown either way.
                if (ownsTransaction && transaction != null)
                {
                    transaction.Rollback();
                }
                throw exception;
            }
        }
    }
}
