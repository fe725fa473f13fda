/*
 * Loads, creates, saves, deletes, lists and searches chart-of-account records stored in SQL
 * Server, on behalf of a command context. Execute first gives any registered sub-handlers the
 * context. It then dispatches on the command to one private On* method. Each On* method opens its
 * own connection, calls the protected Load/Save or the private List/Search/LoadDirectory helpers,
 * and closes the connection in a finally block. The outcome is reported only through the context:
 * Result, Exception, Data, Value, Tag and the Parameter list. Load and Save run the inherited base
 * step first and then read or write the chart-of-account-specific columns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace System.Entity.ChartOfAccount
{
    /// <summary>
    /// 会计科目对象处理程序
    /// </summary>
    public class Handler : System.Entity.Handler, Infrastructure.IHandler
    {
        /// <summary>
        /// Backing list for the sub-handler chain; it stays null until the explicit interface
        /// property is first read, so Execute has to test it for null.
        /// </summary>
        private System.Collections.Generic.List<Infrastructure.IHandler> m_IHandlerCollection = null;
        /// <summary>
        /// Lazily creates the list on first access, so callers can add handlers to it without a
        /// separate setup call.
        /// </summary>
        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                    m_IHandlerCollection = new System.Collections.Generic.List<Infrastructure.IHandler>();
                return m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Only contexts whose Entity is a chart-of-account General are handled; any other entity
        /// is returned untouched so that other handlers can act on it.
        /// </summary>
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            if (!(context.Entity is System.Entity.ChartOfAccount.General)) return context;
            if (m_IHandlerCollection != null)
            {
                foreach (Infrastructure.IHandler item in m_IHandlerCollection)
                {
                    // Sub-handlers run in order, and the first one whose returned context reports
                    // OK ends processing; the built-in command handling is then skipped entirely.
                    if (item.Execute(context).Result == Infrastructure.CommandResult.OK) return context;
                }
            }

            // The built-in handling only runs while no sub-handler has set a result, so a
            // sub-handler that records Failure also blocks it.
            if (context.Result == Infrastructure.CommandResult.Unknown)
            {
                // Several command names share one path: Create, LoadDefault and New all build a
                // blank record, and Save, Submit and Saveas all persist. Commands not listed here
                // leave the context unchanged with an Unknown result.
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Create:
                    case Infrastructure.CommandType.LoadDefault:
                    case Infrastructure.CommandType.New: context = OnCreate(context); break;
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.Open:
                    case Infrastructure.CommandType.Refresh: context = OnLoad(context); break;
                    case Infrastructure.CommandType.Submit:
                    case Infrastructure.CommandType.Save:
                    case Infrastructure.CommandType.Saveas: context = OnSave(context); break;
                    case Infrastructure.CommandType.Delete: context = OnDelete(context); break;
                    case Infrastructure.CommandType.AllList:
                    case Infrastructure.CommandType.List: context = OnList(context); break;
                    case Infrastructure.CommandType.Search: context = OnSearch(context); break;
                    case Infrastructure.CommandType.Move: context = OnMove(context); break;
                }
            }
            return context;
        }

        /// <summary>
        /// 删除
        /// </summary>
        private Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                System.Entity.ChartOfAccount.General entity = (System.Entity.ChartOfAccount.General)context.Entity;
                connection = OpenConnection(context);
                // Removal is left to the inherited Delete. Only a true return sets OK; a false
                // return leaves the result as it was, and an exception is recorded as Failure.
                if (this.Delete(connection, context, false)) context.Result = Infrastructure.CommandResult.OK;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        private Infrastructure.Context OnMove(Infrastructure.Context context)
        {
            // The Parameter is the move target. A null, empty or root target is refused with
            // Failure, so the root never becomes the target of a move.
            if (context.Parameter == null || context.Parameter.ToString() == System.Entity.ChartOfAccount.General.ROOT || context.Parameter.ToString() == string.Empty)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                return context;
            }
            else
            {
                // Any other target is passed on to onMove, which produces the returned context.
                return onMove(context);
            }
        }

        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // With no Parameter the query is skipped, yet the result is still OK and Data is
                // not set. A false return from Search is turned into an exception so the catch
                // block records Failure.
                if (context.Parameter != null && !Search(connection, context))
                    throw new Exception("search data failed");
                context.Result = Infrastructure.CommandResult.OK;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // The same rule as in OnSearch: a null Parameter gives OK with no data, and a
                // failed listing goes through the exception path to Failure.
                if (context.Parameter != null && !List(connection, context))
                    throw new Exception("List data failed");
                context.Result = Infrastructure.CommandResult.OK;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// 创建
        /// </summary>
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                // The incoming entity acts as a template. It is loaded from the database and then
                // overwritten field by field into a new record.
                System.Entity.ChartOfAccount.General entity = (System.Entity.ChartOfAccount.General)context.Entity;
                // Without a template ID (the folder of the type) the new record goes under the root.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = System.Entity.ChartOfAccount.General.ROOT;
                connection = OpenConnection(context);
                // If the template cannot be loaded, nothing is set, so the result stays Unknown
                // without an exception.
                if (this.Load(connection, entity))
                {
                    // When the template is a folder (Grouping), the new record becomes its child.
                    // Otherwise it becomes a sibling sharing the template's parent. For example, a
                    // template folder with ID F gives Parent F, while a leaf under F also gives
                    // Parent F.
                    entity.Parent = (entity.Grouping ? entity.ID : entity.Parent);
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = string.Empty;
                    // Parameter must be a boxed bool that says whether the new record is a folder;
                    // a null or other type throws and is reported as Failure.
                    entity.Grouping = (bool)context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    // Marks the record as new with a fresh GUID. The category, code and DC values
                    // copied from the template are kept, while the amounts below are reset.
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;

                    //字段初始化            
                    entity.Initial = decimal.Zero;
                    entity.Debit = decimal.Zero;
                    entity.Credit = decimal.Zero;
                    entity.Balance = decimal.Zero;

                    context.Data = entity;
                    context.Result = Infrastructure.CommandResult.OK;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// 打开
        /// </summary>
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                System.Entity.ChartOfAccount.General entity = (System.Entity.ChartOfAccount.General)context.Entity;
                // A blank or whitespace-only ID opens the root record instead.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim())) entity.ID = General.ROOT;
                if (Load(connection, entity))
                {
                    context.Data = entity;
                    context.Result = Infrastructure.CommandResult.OK;
                }
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            System.Data.SqlClient.SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                System.Entity.ChartOfAccount.General entity = (System.Entity.ChartOfAccount.General)context.Entity;
                System.Entity.User.General user = context.User;
                // The editor is stamped on the entity before it is persisted, so the base save
                // receives the current user.
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // A false return from Save leaves Result unchanged; only an exception produces
                // Failure.
                if (this.Save(connection, entity)) context.Result = Infrastructure.CommandResult.OK;
            }
            catch (Exception ex)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Returns the visible, non-deleted folders directly under the entity whose Namespace
        /// starts with the entity's Namespace. List uses it to fill context.Value for the first
        /// page.
        /// </summary>
        private System.Collections.Generic.List<General> LoadDirectory(System.Data.SqlClient.SqlConnection connection, General entity)
        {
            try
            {
                System.Collections.Generic.List<General> directory = new System.Collections.Generic.List<General>();
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "select a.* from [system.entity.chartofaccount].[view] a ";
                command.CommandText += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX(...)=1 is a prefix test. For example, a namespace of "a.b" matches
                // "a.b" and "a.b.c" but not "x.a.b".
                command.CommandText += " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";
                // An empty ID is replaced with ROOT on the caller's entity itself, so the change
                // remains visible after this call.
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = System.Entity.ChartOfAccount.General.ROOT;
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, 38).Value = entity.Namespace;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    General directoryentity = new General()
                    {
                        ID = (string)reader["ID"],
                        Name = (string)reader["Name"],
                        Namespace = (string)reader["Namespace"],
                        Parent = (string)reader["Parent"],
                    };
                    // Children of the root get an empty Parent, so callers see top-level items as
                    // having no parent.
                    if (directoryentity.Parent == General.ROOT) directoryentity.Parent = string.Empty;
                    directory.Add(directoryentity);
                }
                reader.Close();
                return directory;
            }
            catch
            {
                throw;
            }
        }

        private bool List(System.Data.SqlClient.SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                System.Collections.Generic.List<General> entityset = new System.Collections.Generic.List<General>();
                System.Entity.ChartOfAccount.General entity = (System.Entity.ChartOfAccount.General)context.Entity;
                // A record that loads but is flagged deleted cannot be browsed and throws. If the
                // load fails, listing still goes on using the entity's current ID.
                if (Load(connection, entity))
                {
                    if (entity.Deleted) throw new Exception("本对象已经被删除,无法浏览");
                }

                // Parameter is a list of name/value pairs. PageIndex and PageSize must be
                // integers, and WithFields must be a boxed bool. Find returns an empty pair for a
                // missing key, so a missing WithFields fails at the unboxing further down.
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, Object>> sql = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, Object>>)context.Parameter;
                System.Collections.Generic.KeyValuePair<string, Object> itemPageIndex = sql.Find(i => i.Key == "PageIndex");
                System.Collections.Generic.KeyValuePair<string, Object> itemPageSize = sql.Find(i => i.Key == "PageSize");
                System.Collections.Generic.KeyValuePair<string, Object> itemWithFields = sql.Find(i => i.Key == "WithFields");
                // The folder list is attached only when the page index converts to 1, so later
                // pages carry no directory data in Value.
                if (Microsoft.VisualBasic.Conversion.Val(itemPageIndex.Value) == 1) context.Value = LoadDirectory(connection, (System.Entity.ChartOfAccount.General)context.Entity);

                // This inner query selects the ids of visible, non-deleted children of one parent,
                // both folders and leaves. The commented-out grouping filter has no effect.
                string rawsql = "select a.id from [system.entity.chartofaccount].[view] a ";
                rawsql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                if (string.IsNullOrEmpty(entity.ID)) entity.ID = System.Entity.ChartOfAccount.General.ROOT;
                if (!string.IsNullOrEmpty(entity.ID)) rawsql += " and [parent]=@id ";

                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                // The batch pages on the server. It computes bounds from the page number, numbers
                // every matching id in a table variable, returns the total count, trims the table
                // to one page and joins back to the view.
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // For example, page 3 with size 10 gives a lower bound of 20 and an upper bound of
                // 30, so the delete keeps row numbers 21 through 30.
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                // The identity column numbers rows in the order of this insert: folders first,
                // then by index, with id breaking ties, so paging stays stable between calls.
                command.CommandText += "insert into @indextable (id) " + rawsql + " order by a.[grouping] desc,a.[index],a.id ";
                // @@rowcount is read straight after the insert, so the first result set holds the
                // total number of matching rows, not just one page.
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.ChartOfAccount].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = itemPageIndex.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = itemPageSize.Value;

                // The reader sees the count as its first result set. The delete statement returns
                // no rows, so NextResult lands on the page rows.
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int count = (int)reader[0];
                    // Pages are counted from the total. For example, 25 rows with size 10 gives
                    // 25/10 = 2, plus one for the remainder of 5, making 3 pages. A page size of 0
                    // throws here.
                    int pages = (int)Math.Ceiling((decimal)(count / int.Parse(itemPageSize.Value.ToString())));
                    if (count % int.Parse(itemPageSize.Value.ToString()) != 0) pages++;
                    // An empty result still reports one page, so a pager always has at least page
                    // 1.
                    if (pages < 1) pages = 1;
                    // PageCount is appended to the caller's Parameter list, which is written back
                    // to context.Parameter below.
                    sql.Add(new System.Collections.Generic.KeyValuePair<string, Object>("PageCount", pages));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General record = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                            Debit = (decimal)reader["Debit"],
                            Credit = (decimal)reader["Credit"],
                            Balance = (decimal)reader["Balance"],
                            Code = (string)reader["Code"],
                        };
                        // The root parent is shown as empty here too, matching LoadDirectory.
                        if (record.Parent == General.ROOT) record.Parent = string.Empty;
                        entityset.Add(record);
                    }
                }
                reader.Close();
                context.Data = entityset;
                context.Parameter = sql;
                // Field metadata for the current folder is attached to Tag only when WithFields is
                // true.
                if ((bool)itemWithFields.Value) context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }

        private bool Search(System.Data.SqlClient.SqlConnection connection, Infrastructure.Context context)
        {
            try
            {
                System.Collections.Generic.List<General> entityset = new System.Collections.Generic.List<General>();
                System.Entity.ChartOfAccount.General entity = (System.Entity.ChartOfAccount.General)context.Entity;

                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, Object>> sql = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, Object>>)context.Parameter;
                System.Collections.Generic.KeyValuePair<string, Object> itemPageIndex = sql.Find(i => i.Key == "PageIndex");
                System.Collections.Generic.KeyValuePair<string, Object> itemPageSize = sql.Find(i => i.Key == "PageSize");
                System.Collections.Generic.KeyValuePair<string, Object> itemWithFields = sql.Find(i => i.Key == "WithFields");
                // Keyword and IncludeAll are tested only for presence: any non-null IncludeAll
                // value, even false, widens the search.
                System.Collections.Generic.KeyValuePair<string, Object> itemKeyword = sql.Find(i => i.Key == "Keyword");
                System.Collections.Generic.KeyValuePair<string, Object> itemIncludeAll = sql.Find(i => i.Key == "IncludeAll");

                string rawsql = "select a.id from [system.entity.chartofaccount].[view] a ";
                rawsql += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // A keyword searches the whole tree by substring of name or code, or by exact id,
                // and ignores the parent folder.
                if (itemKeyword.Value != null)
                {
                    rawsql += " and (";
                    rawsql += "     a.[name]    like '%'+@keyword+'%' ";
                    rawsql += "  or a.[code]    like '%'+@keyword+'%' ";
                    rawsql += "  or a.[id] = @keyword ";
                    rawsql += ")";
                }
                else
                {
                    // With neither a keyword nor IncludeAll, the search falls back to the children
                    // of the entity, just as List does.
                    if (itemIncludeAll.Value == null)
                    {
                        if (string.IsNullOrEmpty(entity.ID)) entity.ID = System.Entity.ChartOfAccount.General.ROOT;
                        if (!string.IsNullOrEmpty(entity.ID)) rawsql += " and [parent]=@id ";
                    }
                }
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText += "insert into @indextable (id) " + rawsql + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText += " select @@rowcount ";
                command.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText += " select a.* from  [system.entity.chartofaccount].[view] a,@indextable idx ";
                command.CommandText += " where a.id=idx.id ";
                command.CommandText += " order by a.[grouping] desc,a.[index]";

                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@pageindex", System.Data.SqlDbType.Int).Value = itemPageIndex.Value;
                command.Parameters.Add("@pagesize", System.Data.SqlDbType.Int).Value = itemPageSize.Value;
                if (itemKeyword.Value != null)
                {
                    // Size -1 makes the keyword an nvarchar(max) parameter. It is added only when
                    // the SQL refers to it.
                    command.Parameters.Add("@keyword", System.Data.SqlDbType.NVarChar, -1).Value = itemKeyword.Value;
                }

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int count = (int)reader[0];
                    // The page count is worked out the same way as in List: the quotient plus one
                    // for any remainder, and at least 1.
                    int pages = (int)Math.Ceiling((decimal)(count / int.Parse(itemPageSize.Value.ToString())));
                    if (count % int.Parse(itemPageSize.Value.ToString()) != 0) pages++;
                    if (pages < 1) pages = 1;
                    sql.Add(new System.Collections.Generic.KeyValuePair<string, Object>("PageCount", pages));
                }
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General record = new General()
                        {
                            ID = (string)reader["ID"],
                            Name = (string)reader["Name"],
                            Grouping = (bool)reader["Grouping"],
                            Namespace = (string)reader["Namespace"],
                            CreatorName = (string)reader["CreatorName"],
                            Parent = (string)reader["Parent"],
                        };
                        // Search rows carry fewer columns than List rows; the amounts and Code are
                        // not filled in.
                        if (record.Parent == General.ROOT) record.Parent = string.Empty;
                        entityset.Add(record);
                    }
                }
                reader.Close();
                context.Data = entityset;
                context.Parameter = sql;
                // As in List, WithFields must be present as a bool, and field metadata goes to Tag
                // only when it is true.
                if ((bool)itemWithFields.Value) context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the entity in two steps. The inherited Load reads the common fields, then the
        /// chart-of-account row adds category, code, DC and the amounts.
        /// </summary>
        protected bool Load(System.Data.SqlClient.SqlConnection connection, System.Entity.ChartOfAccount.General entity)
        {
            try
            {
                // If the base record is not found, the method returns false before querying the
                // chart-of-account table.
                if (!base.Load(connection, entity)) return false;

                SqlCommand pGet = connection.CreateCommand();
                pGet.CommandType = System.Data.CommandType.Text;
                pGet.CommandText = "select * from [system.entity.chartofaccount].[general] where [id]=@id";
                pGet.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                using (SqlDataReader reader = pGet.ExecuteReader())
                {
                    // A missing chart-of-account row is not an error. The entity keeps its
                    // existing values for these fields and the method still returns true.
                    if (reader.Read())
                    {
                        entity.ID = (string)reader["ID"];

                        entity.Category = (string)reader["category"];

                        entity.Code = (string)reader["code"];

                        // The dc column is parsed through its string form into an sbyte, so a
                        // value outside -128..127 throws.
                        entity.DC = sbyte.Parse(reader["dc"].ToString());

                        entity.Initial = (decimal)reader["initial"];

                        entity.Debit = (decimal)reader["debit"];

                        entity.Credit = (decimal)reader["credit"];

                        entity.Temp = (decimal)reader["temp"];

                        entity.Balance = (decimal)reader["balance"];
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
        /// Saves the base record and then the chart-of-account columns through the update
        /// procedure, in one transaction. A caller-supplied transaction is used as it is and left
        /// for the caller to commit or roll back.
        /// </summary>
        protected bool Save(System.Data.SqlClient.SqlConnection connection, System.Entity.ChartOfAccount.General entity, System.Data.SqlClient.SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                // The handler begins its own transaction only when none is passed, and remembers
                // that it owns it.
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // The base step runs first on the same transaction. A false result returns before
                // the stored procedure runs.
                if (!base.Save(connection, entity, transaction)) return false;
                SqlCommand pSave = connection.CreateCommand();
                pSave.Transaction = transaction;
                pSave.CommandType = System.Data.CommandType.StoredProcedure;
                pSave.CommandText = "[system.entity.chartofaccount].[update]";
                pSave.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;

                pSave.Parameters.Add("@category", System.Data.SqlDbType.NVarChar, 100).Value = entity.Category;

                pSave.Parameters.Add("@code", System.Data.SqlDbType.NVarChar, 100).Value = entity.Code;

                // DC is sent as an int, widening the sbyte that Load produces.
                pSave.Parameters.Add("@dc", System.Data.SqlDbType.Int).Value = entity.DC;
                pSave.ExecuteNonQuery();
                // Only a transaction this method began is committed here; an outer transaction is
                // committed by its owner.
                if (transaction != null && ownsTransaction) transaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On any error an owned transaction is rolled back before the exception goes up to
                // the On* method, which records it as Failure.
                if (transaction != null && ownsTransaction) transaction.Rollback();
                throw ex;
            }
        }
    }
}
