/*
 * Handles commands for Color entities that are kept in a parent/child tree in SQL Server. The
 * Execute method first offers the context to any child handlers, then sends the command to one of
 * the On* methods. Each On* method opens a connection, does its work, records Success or Failure
 * on the context and closes the connection in a finally block. Load and Save add the Color table's
 * Code column to whatever the base class reads and writes. List and Search share one paging query
 * that writes a total row count back into the parameter list along with the page of rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using System.Entity;
using Infrastructure;

namespace System.Entity.Item
{
    public class ColorHandler : Handler,IHandler
    {
        /// <summary>
        /// Backing list for the child handlers, created the first time the interface property is
        /// read; Execute reads the field directly, so when no one has read the property there are
        /// no children to consult.
        /// </summary>
        List<IHandler> _IHandlerCollection; 
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                // Lazy creation means reading the property always gives a list that callers can
                // add to, never null.
                if (this._IHandlerCollection == null)
                {
                    this._IHandlerCollection = new List<IHandler>();
                }
                return this._IHandlerCollection;
            }
        }
        Context IHandler.Execute(Context context)
        {
            // Any entity that is not a Color passes through untouched, which lets this handler sit
            // in a chain with handlers for other types.
            if (!(context.Entity is Item.Color)) return context;
            // Child handlers get the context first, in list order; the first one whose returned
            // context reports Success ends the call, and later children and this class's own logic
            // are skipped.
            if (_IHandlerCollection != null)
            {
                foreach ( IHandler h in _IHandlerCollection)
                {
                    if (h.Execute(context).Result == CommandResult.Success) return context;
                }
            }

            // This handler acts only when nothing has set a result yet, so a child that left
            // Failure on the context also stops the built-in handling.
            if (context.Result == CommandResult.None)
            {
                // Several commands share one path: Refresh, Modify and Load all reload the entity,
                // and Approve, Update and Save all persist it. A command with no case here leaves
                // the context unchanged.
                switch (context.Command)
                {
                    case CommandType.Create:
                        context = this.OnCreate(context);
                        break;
                    case CommandType.Refresh:
                    case CommandType.Modify:
                    case CommandType.Load:
                        context = this.OnLoad(context);
                        break;
                    case CommandType.Delete:
                        context = this.OnDelete(context);
                        break;
                    case CommandType.Approve:
                    case CommandType.Update:
                    case CommandType.Save:
                        context = this.OnSave(context);
                        break;
                    case CommandType.List:
                    case CommandType.Browse:
                        context = this.OnList(context);
                        break;
                    case CommandType.Search:
                        context = this.OnSearch(context);
                        break;
                }
            }
            return context;
        }

        /// <summary>
        /// Delete reports Success only when the base Delete returns true; a false return leaves the
        /// result as None.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                // The third argument passed to the inherited Delete is false.
                if (this.Delete(connection, context, false))
                {
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }
        
        /// <summary>
        /// With no Parameter the search is skipped, but the result is still Success and no Data is
        /// set.
        /// </summary>
        private Context OnSearch(Context context)
        {
            SqlConnection con = null;
            try
            {
                con = this.OpenConnection(context);
                // Search either returns true or throws, so the message here is only used if it
                // ever returns false.
                if (context.Parameter != null && !this.Search(con, context)) 
                    throw new Exception("search data failed");
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// Same shape as OnSearch: a null Parameter gives Success without touching Data; otherwise
        /// List fills Data and the paging values.
        /// </summary>
        private Context OnList(Context context)
        {
            SqlConnection con = null;
            try
            {
                con = this.OpenConnection(context);
                if (context.Parameter != null && !this.List(con, context))
                    throw new Exception("List data failed");
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// Builds a blank Color under the entity named in the context and returns it without saving
        /// it; the caller must save it later.
        /// </summary>
        private Context OnCreate(Context context)
        {
            SqlConnection con = null;
            try
            {
                Color entity = ((Color)context.Entity);
                // An empty ID is treated as the tree root, so creating with no selection makes a
                // top-level item.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = Color.ROOT;
                con = this.OpenConnection(context);
                // The current record is loaded first so that its Grouping and Parent values can
                // decide where the new item goes.
                if (this.Load(con, entity))
                {
                    // When the loaded record is a group, the new item becomes its child; otherwise
                    // it becomes a sibling under the same parent. For example, loading group G
                    // gives Parent = G, while loading leaf L under G also gives Parent = G.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent; 
                    entity.ID = Utility.NewGUID();
                    entity.Name = string.Empty; 
                    // context.Parameter must be a boxed bool stating whether the new item is
                    // itself a group; anything else throws here and is reported as Failure.
                    entity.Grouping = (bool)context.Parameter; 
                    entity.Visible = true;
                    entity.Creator = context.User.ID;  
                    entity.CreatorName = context.User.Name; 
                    entity.Editor = context.User.ID; 
                    entity.EditorName = context.User.Name;
                    // Marking the item New tells later save logic that this is a fresh record.
                    // Index 0 puts it first among items of the same grouping in the list order.
                    entity.Dirty = System.Entity.Dirty.New; 
                    entity.Index = 0;
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(con);
            }
            return context;
        }

        /// <summary>
        /// Loads the Color named by the context's entity and, on success, returns the same entity
        /// object in Data.
        /// </summary>
        private Context OnLoad(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                Color entity = (Color)context.Entity; 
                // A null or blank ID loads ROOT.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = Color.ROOT;
                // A false return from Load leaves Result as None rather than Failure.
                if (this.Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Stamps the current user as editor and saves the entity. Creator fields are left as they
        /// are.
        /// </summary>
        private Context OnSave(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                Color entity = (Color)context.Entity; 
                System.Entity.User.General creator = context.User;
                entity.Editor = creator.ID; 
                entity.EditorName = creator.Name;
                // An empty parent is stored as the root marker; List and Search turn the marker
                // back into an empty string when they read rows.
                if(string.IsNullOrEmpty(entity.Parent)) entity.Parent = Color.ROOT;
                // Passing no transaction makes Save open, commit or roll back its own.
                if (this.Save(connection, entity, null))
                {
                    context.Result = CommandResult.Success;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure; context.Exception = ex;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Returns the visible, non-deleted groups directly under entity.ID whose namespace starts
        /// with the entity's namespace, because CHARINDEX(...)=1 only matches at the first
        /// character.
        /// </summary>
        private List<Color> LoadDirectory(SqlConnection connection, Color entity)
        {
            try
            {
                List<Color> array = new List<Color>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.Item].[ColorView] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 "; 
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                // An empty ID is set to the root before binding, so a blank entity lists the
                // top-level groups.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = Color.ROOT; 
                command.Parameters.Add("@id", Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", Data.SqlDbType.NVarChar, 38).Value = entity.Namespace;

                // Only ID, Name, Namespace and Parent are filled on each item here; other
                // properties keep their defaults.
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Color item = new Color()
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"],
                    }; 
                    // The root marker is shown to callers as an empty parent.
                    if(item.Parent == Color.ROOT) item.Parent = string.Empty;
                    array.Add(item);
                }
                reader.Close();
                return array;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists one page of the children of entity.ID. It writes the rows to Data, adds PageCount
        /// to the parameter list, and on page 1 also puts the folder groups in Value.
        /// </summary>
        private bool List(SqlConnection connection, Context context)
        {
            try
            {
                List<Color> array = new List<Color>();
                Color entity = ((Color)context.Entity);

                // The entity is reloaded first so its Deleted flag is current; browsing a deleted
                // record throws, and OnList turns that into Failure.
                if (this.Load(connection, entity) && entity.Deleted) 
                    throw new Exception("本对象已经被删除,无法浏览");

                // Parameter must be a list of name/value pairs; keys that are missing come back
                // from Find as a pair with a null Value.
                List<KeyValuePair<string, object>> parameters = ((List<KeyValuePair<string, object>>)context.Parameter);
                KeyValuePair<string, object> keyValuePair = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "PageIndex";
                });

                KeyValuePair<string, object> pagesize = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "PageSize";
                });

                KeyValuePair<string, object> withfields = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "WithFields";
                });

                // Only the first page also carries the group directory, so callers paging forward
                // do not fetch it again.
                if (Microsoft.VisualBasic.Conversion.Val(keyValuePair.Value) == 1)
                {
                    context.Value = this.LoadDirectory(connection, (Color)context.Entity);
                }
                string q;
                q = "select a.id from [system.entity.Item].[Colorview] a ";
                q += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // Because an empty ID is replaced by the root here, the next test always passes
                // and the query is always limited to direct children.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = Color.ROOT;
                if (!string.IsNullOrEmpty(entity.ID)) q += " and [parent]=@id "; 
                // For organization-scoped users a row is visible if its organization is the user's
                // own or a descendant of it, if it has no organization, if it is shared, or if the
                // visibility table lists it for this user.
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    q += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    q += " or [organization]='' or shared=1 ";
                    q += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    q += " )";
                }
                SqlCommand command = connection.CreateCommand();
                // The batch numbers every matching id in a table variable, returns the total
                // count, removes rows outside the page, then returns the full rows for the ids
                // that remain. For example, PageIndex 3 and PageSize 10 give bounds 20 and 30,
                // which keep row numbers 21 to 30.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // Ordering by id last gives rows with equal grouping and index a fixed order, so
                // page boundaries are stable from one request to the next.
                command.CommandText += "insert into @indextable (id) " + q + " order by a.[grouping] desc,a.[index],a.id "; 
                // This select is the first result set: the number of rows inserted, which is the
                // total number of matches before paging.
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.Item].[Colorview] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", Data.SqlDbType.NVarChar, 38).Value = entity.ID;

                command.Parameters.Add("@pageindex", Data.SqlDbType.Int).Value = keyValuePair.Value;
                command.Parameters.Add("@pagesize", Data.SqlDbType.Int).Value = pagesize.Value;
                // @organization is only bound when the scope filter that uses it was added to the
                // query.
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                    command.Parameters.Add("@organization", Data.SqlDbType.NVarChar, 38).Value = context.User.Organization;
                command.Parameters.Add("@userid", Data.SqlDbType.NVarChar, 38).Value = context.User.ID;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int pagecount = (int)reader.GetInt32(0);
                    // The page count is rounded up by hand. For 25 rows and PageSize 10, 25/10 is
                    // 2 and the remainder 5 adds one, giving 3. Zero rows gives 0, which the next
                    // check raises to 1.
                    int pagecount2 = (int)Math.Ceiling((decimal)(pagecount / int.Parse(pagesize.Value.ToString())));
                    if ((pagecount % int.Parse(pagesize.Value.ToString())) != 0) pagecount2++;
                    if (pagecount2 < 1) pagecount2 = 1;
                    // PageCount is appended to the caller's own list, so the same list that came
                    // in goes back out through context.Parameter.
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount2));
                }
                // The second result set holds the rows for the page, in grouping-then-index order.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Color item = new Color()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"], 
                            Grouping = (bool)reader["Grouping"], 
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Code = (string)reader["Code"]
                        };
                        if (item.Parent == Color.ROOT) item.Parent = string.Empty;
                        array.Add(item);
                    }
                }
                reader.Close();

                context.Data = array;
                context.Parameter = parameters; 
                // WithFields must be present as a bool. When it is true, the field definitions for
                // this entity's namespace plus ".color" are loaded into Tag.
                if ((bool)withfields.Value) context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace + ".color", string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }
    
        /// <summary>
        /// Works like List but can filter by keyword. It skips List's deleted-entity check and the
        /// page-1 directory.
        /// </summary>
        private bool Search(SqlConnection connection,Context context)
        {
            try
            {
                List<Color> array = new List<Color>();
                Color entity = (Color)context.Entity;

                List<KeyValuePair<string, object>> parameters = ((List<KeyValuePair<string, object>>)context.Parameter);
                KeyValuePair<string, object> keyValuePair = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "PageIndex";
                });

                KeyValuePair<string, object> pagesize = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "PageSize";
                });

                KeyValuePair<string, object> withfields = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "WithFields";
                });

                KeyValuePair<string, object> keyword = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "Keyword";
                });

                KeyValuePair<string, object> includeall = parameters.Find(delegate(KeyValuePair<string, object> item)
                {
                    return item.Key == "IncludeAll";
                });

                string q;
                q = "select a.id from [system.entity.Item].[Colorview] a ";
                q += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // A keyword matches name or code anywhere in the text and searches the whole tree
                // without a parent filter. With no keyword, an IncludeAll entry of any value also
                // drops the parent filter; otherwise only direct children of entity.ID are
                // searched.
                if (keyword.Value != null)
                {
                    q += " and (";
                    q += "    a.[name]     like '%'+@keyword+'%' ";
                    q += " or a.[code]     like '%'+@keyword+'%' ";
                    q += ")";
                }
                else if (includeall.Value == null)
                {
                    if (string.IsNullOrEmpty(entity.ID)) entity.ID = Color.ROOT;
                    if (!string.IsNullOrEmpty(entity.ID)) q += " and [parent]=@id ";  
                }
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                {
                    q += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                    q += " or [organization]='' or shared=1 ";
                    q += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                    q += " )";
                }
                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) " + q + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.Item].[Colorview] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", Data.SqlDbType.NVarChar, 38).Value = entity.ID;

                command.Parameters.Add("@pageindex", Data.SqlDbType.Int).Value = keyValuePair.Value;
                command.Parameters.Add("@pagesize", Data.SqlDbType.Int).Value = pagesize.Value;
                if (keyword.Value != null)
                {
                    // Size -1 binds the keyword as nvarchar(max), so long keywords are not cut
                    // short.
                    command.Parameters.Add("@keyword", Data.SqlDbType.NVarChar, -1).Value = keyword.Value;
                }
                if (context.User.DataScope == Entity.User.DataScope.Organization)
                    command.Parameters.Add("@organization", Data.SqlDbType.NVarChar, 38).Value = context.User.Organization;
                command.Parameters.Add("@userid", Data.SqlDbType.NVarChar, 38).Value = context.User.ID;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // Same round-up page count as List: 7 rows with PageSize 5 gives 1 plus 1 for
                    // the remainder, so 2 pages.
                    int pagecount = (int)reader.GetInt32(0);
                    int pagecount2 = (int)Math.Ceiling((decimal)(pagecount / int.Parse(pagesize.Value.ToString())));
                    if ((pagecount % int.Parse(pagesize.Value.ToString())) != 0) pagecount2++;
                    if (pagecount2 < 1) pagecount2 = 1;
                    parameters.Add(new KeyValuePair<string, object>("PageCount", pagecount2));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Color item = new Color()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"], 
                            Grouping = (bool)reader["Grouping"], 
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Code = (string)reader["Code"]
                        };
                        if (item.Parent == Color.ROOT) item.Parent = string.Empty;
                        array.Add(item);
                    }
                }
                reader.Close();

                context.Data = array;
                context.Parameter = parameters;
                // As in List, WithFields must be a bool when it is read here.
                if ((bool)withfields.Value) context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace + ".color", string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Loads the common fields through the base class, then adds Code from the Color table. If
        /// the base load fails it returns false.
        /// </summary>
        public bool Load(SqlConnection connection, Color entity)
        {
            try
            {
                if (!(base.Load(connection, entity))) return false;
                SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select * from [system.entity.item].[Color] where [id]=@id";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;

                // If no Color row exists for the ID, the method still returns true and Code keeps
                // its previous value.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];
                        entity.Code = (string)reader["code"];
                        reader.Close();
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
        /// Saves the base fields and then the Code through a stored procedure in one transaction.
        /// It only commits or rolls back a transaction it started itself; a caller's transaction is
        /// left to the caller.
        /// </summary>
        public bool Save(SqlConnection connection, Color entity, SqlTransaction transaction=null)
        {
            bool ownsTransaction = false;
            try
            {
                // ownsTransaction records whether this call started the transaction, so that only
                // that case is committed here.
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                if(!(base.Save(connection,entity,transaction))) 
                    return false;
                SqlCommand command = connection.CreateCommand();
                // The command must join the transaction, because SqlClient rejects a command
                // without one on a connection that has a pending transaction.
                command.Transaction = transaction;
                command.CommandType = System.Data.CommandType.StoredProcedure;

                command.CommandText = "[system.entity.item].[updateColor]";

                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@code", System.Data.SqlDbType.NVarChar, 100).Value = entity.Code;
                command.ExecuteNonQuery();

                if (transaction != null && ownsTransaction) transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On any error an owned transaction is rolled back before the exception is thrown
                // again, so the base row and the Code update are undone together.
                if (transaction != null && ownsTransaction) transaction.Rollback();
                throw ex;
            }
        }

    }
}
