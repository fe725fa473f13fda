/*
 * Routes item commands from an Infrastructure.Context to SQL Server reads and writes of item
 * records, their groups and their stock. Execute first tries each registered child handler in
 * order, then, if none succeeded and the result is still None, dispatches on the command to an On*
 * method. Each On* method opens a connection, does its work, records Success or Fail and any
 * caught exception on the context, and closes the connection in a finally block. The public Load
 * and Save read and write one General item with its price, associate and company lists. List and
 * Search return one page of rows, a total page count, and optionally field definitions.
 */
namespace System.Entity.Item
{
    using Entity;
    using Infrastructure;
    using Microsoft.VisualBasic;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using User;
    using CommandType = System.Data.CommandType;

    /// <summary>
    /// Item-level command handler layered over the base entity handler, whose Load, Save, Delete,
    /// OpenConnection, CloseConnection and LoadFields it calls.
    /// </summary>
    public class Handler : System.Entity.Handler, IHandler
    {
        /// <summary>
        /// Child handlers consulted before this handler's own logic; stays null until the interface
        /// property is first read.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        /// <summary>
        /// Creates the list on first access so callers can add child handlers without a null check,
        /// while Execute can skip the loop when the field was never touched.
        /// </summary>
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
        /// Returns the same context it was given, possibly reassigned by an On* method, with
        /// Result, Data and Exception filled in for the caller to inspect.
        /// </summary>
        Infrastructure.Context IHandler.Execute(Infrastructure.Context context)
        {
            // Entities of any other type pass through untouched with their Result unchanged, so
            // another handler in a chain can deal with them.
            if (!(context.Entity is General))
            {
                return context;
            }
            // The field is read directly, so no child handlers run unless IHandlerCollection was
            // read at least once and handlers were added to it.
            if (this.m_IHandlerCollection != null)
            {
                foreach (IHandler handler in this.m_IHandlerCollection)
                {
                    // The first child that returns Success ends processing, and later children and
                    // the built-in dispatch are skipped; a child that returns Fail does not stop
                    // the loop.
                    if (handler.Execute(context).Result == Infrastructure.CommandResult.Success)
                    {
                        return context;
                    }
                }
            }
            // Built-in handling runs only if no child set a result, so a child that set Fail on
            // the shared context suppresses it.
            if (context.Result == Infrastructure.CommandResult.None)
            {
                // Commands not listed here leave the context unchanged with Result still None.
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Create:
                        context = this.OnCreate(context);
                        break;
                    // Load and Refresh share one path, so a refresh is a full reload from the
                    // database.
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.Refresh:
                        context = this.OnLoad(context);
                        break;
                    // Submit, Save and SaveAs all persist the entity as it stands; SaveAs gets no
                    // new ID here.
                    case Infrastructure.CommandType.Submit:
                    case Infrastructure.CommandType.Save:
                    case Infrastructure.CommandType.SaveAs:
                        context = this.OnSave(context);
                        break;
                    // List and Browse both go through the paged listing.
                    case Infrastructure.CommandType.List:
                    case Infrastructure.CommandType.Browse:
                        context = this.OnList(context);
                        break;
                    case Infrastructure.CommandType.Search:
                        context = this.OnSearch(context);
                        break;
                    case Infrastructure.CommandType.Delete:
                        context = this.OnDelete(context);
                        break;
                    case Infrastructure.CommandType.Pick:
                        context = this.OnPick(context);
                        break;
                }
            }
            return context;
        }

        /// <summary>
        /// Builds a blank item in memory from the entity named by ID, which acts as a template, and
        /// leaves it in context.Data; nothing is written to the database.
        /// </summary>
        private Infrastructure.Context OnCreate(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                General entity = (General) context.Entity;
                // With no ID the template is the root, so a new item with no context starts under
                // the root.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                connection = this.OpenConnection(context);
                // If the template cannot be loaded, the result stays None and context.Data is not
                // set.
                if (this.Load(connection, entity))
                {
                    // If the template is a group, the new item goes inside it; otherwise it
                    // becomes a sibling that shares the template's parent. This must run before ID
                    // and Grouping are overwritten below.
                    entity.Parent = entity.Grouping ? entity.ID : entity.Parent;
                    // The fresh ID makes the later save treat this as a new record rather than the
                    // template's.
                    entity.ID = Infrastructure.Utility.NewGUID();
                    entity.Name = string.Empty;
                    // context.Parameter must be a boxed bool saying whether the new entry is a
                    // group; anything else throws and ends as Fail.
                    entity.Grouping = (bool) context.Parameter;
                    entity.Visible = true;
                    entity.Creator = context.User.ID;
                    entity.CreatorName = context.User.Name;
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                    // Marks the entity New so the base Save can tell it apart from an existing
                    // record.
                    entity.Dirty = System.Entity.Dirty.New;
                    entity.Index = 0;
                    entity.Quantity = 0M;
                    entity.Inventory = 0M;
                    entity.Price = decimal.Zero;
                    entity.AR = decimal.Zero;
                    entity.AP = decimal.Zero;
                    entity.AFC = decimal.Zero;
                    entity.PTS = decimal.Zero;
                    // Load filled these lists from the template; clearing them keeps the
                    // template's prices, associates and companies off the new item.
                    entity.PriceList.Clear();
                    entity.AssociateList.Clear();
                    entity.CompanyList.Clear();
                    context.Data = entity;
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// The base Delete decides the outcome; when it returns false and does not throw, Result
        /// stays None.
        /// </summary>
        private Infrastructure.Context OnDelete(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                if (this.Delete(connection, context, false))
                {
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Pages through the children of context.Entity; context.Parameter must be the key/value
        /// list that List reads.
        /// </summary>
        private Infrastructure.Context OnList(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                // A null Parameter skips the query entirely, yet the call still reports Success
                // with no Data set.
                if ((context.Parameter != null) && !this.List(connection, context))
                {
                    throw new Exception("List data failed");
                }
                // Reached only when List returned true or was skipped; a false return is turned
                // into an exception so the caller sees Fail.
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Has two modes: with no Parameter it loads the single entity; with a key/value list it
        /// returns stock records or prices, as chosen by the private Load.
        /// </summary>
        private Infrastructure.Context OnLoad(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General) context.Entity;
                // A null, empty or blank ID means the root.
                if (string.IsNullOrEmpty(entity.ID) || string.IsNullOrEmpty(entity.ID.Trim()))
                {
                    entity.ID = General.ROOT;
                }
                // Only this branch can leave Result as None, when the base load of the entity
                // returns false.
                if (context.Parameter == null)
                {
                    if (this.Load(connection, entity))
                    {
                        context.Data = entity;
                        context.Result = Infrastructure.CommandResult.Success;
                    }
                }
                else
                {
                    // A Parameter of another type becomes null through the as-cast, the lookup
                    // inside Load then throws, and the call ends as Fail. A null return from Load,
                    // when there is no Item key, still counts as Success.
                    context.Data = this.Load(connection, context.Parameter as List<KeyValuePair<string, object>>);
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Looks up one item for a document line, choosing the query by the document kind in
        /// context.Tag, and writes the result back into context.Entity.
        /// </summary>
        private Infrastructure.Context OnPick(Infrastructure.Context context)
        {
            General entity = (General) context.Entity;
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                SqlCommand selectCommand = connection.CreateCommand();
                // The text starts empty because each branch below appends to it; the Tag values
                // are distinct, so at most one branch runs and adds to it.
                selectCommand.CommandText = string.Empty;
                // A null Tag throws here and ends as Fail. A Tag that matches neither branch
                // leaves Result as None.
                if ((context.Tag.ToString() == "Trade") || (context.Tag.ToString() == "Order"))
                {
                    selectCommand.CommandText = selectCommand.CommandText + "[System.Entity.Item].[PickItemByLastTime]";
                    selectCommand.CommandType = CommandType.StoredProcedure;
                    // For trades and orders, context.Value carries the company and
                    // context.Parameter the type code passed to the stored procedure.
                    selectCommand.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                    selectCommand.Parameters.Add("@company", SqlDbType.NVarChar, 0x26).Value = context.Value;
                    selectCommand.Parameters.Add("@type", SqlDbType.NVarChar, 2).Value = context.Parameter;
                    // Only the first row is used; with no row the entity is unchanged and Result
                    // stays None.
                    using (SqlDataReader reader = selectCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            entity.ID = (string) reader["ID"];
                            entity.Name = (string) reader["Name"];
                            entity.TaxRate = (decimal) reader["TaxRate"];
                            entity.Price = (decimal) reader["Price"];
                            entity.PriceForSupplier = (decimal) reader["PRICE_FOR_SUPPLIER"];
                            entity.PriceForCustomer = (decimal) reader["PRICE_FOR_CUSTOMER"];
                            entity.PriceForSupplierMax = (decimal) reader["PRICE_FOR_SUPPLIER_MAX"];
                            entity.PriceForCustomerMin = (decimal) reader["PRICE_FOR_CUSTOMER_MIN"];
                            context.Entity = entity;
                            context.Result = Infrastructure.CommandResult.Success;
                        }
                        reader.Close();
                    }
                }
                // Stock-moving documents read quantity and amount for the item in one warehouse
                // and organization.
                if (((context.Tag.ToString() == "Inventory") || (context.Tag.ToString() == "Adjustment")) || ((context.Tag.ToString() == "Transfer") || (context.Tag.ToString() == "Transform")))
                {
                    // The first part of the union reads stock rows limited to the warehouse and
                    // organization, and to a PN when context.Data holds one.
                    selectCommand.CommandText = selectCommand.CommandText + " SELECT a.item,a.quantity,a.amount,a.ItemName";
                    selectCommand.CommandText = selectCommand.CommandText + " FROM [system.entity.item].[@inventory] a,[system.entity.item].[general] b ";
                    selectCommand.CommandText = selectCommand.CommandText + " WHERE a.[item]=b.id and a.[repertory]=@repertory and a.[organization]=@organization";
                    // context.Data is the optional PN filter here; the same null test below
                    // decides whether @PN is bound, so text and parameters stay in step.
                    if (context.Data != null)
                    {
                        selectCommand.CommandText = selectCommand.CommandText + " and a.PN=@PN ";
                    }
                    // One entered value is matched against the item ID, code and barcode, which is
                    // why the same entity.ID feeds all three parameters below.
                    selectCommand.CommandText = selectCommand.CommandText + " AND ( a.[Item]=@id or b.[code]=@code or b.[BarCode]=@barcode)";
                    // The second part of the union reads the item's totals from the view with no
                    // warehouse filter, giving a row even when the item has no stock record in
                    // that warehouse.
                    selectCommand.CommandText = selectCommand.CommandText + " union all select id,quantity,inventory,name ";
                    selectCommand.CommandText = selectCommand.CommandText + " from [system.entity.item].[view] ";
                    selectCommand.CommandText = selectCommand.CommandText + " where ( [id]=@id or [code]=@code or [BarCode]=@barcode)";
                    // context.Value is the warehouse and context.Parameter the organization in
                    // this mode.
                    selectCommand.Parameters.Add("@repertory", SqlDbType.NVarChar, 0x26).Value = context.Value;
                    selectCommand.Parameters.Add("@organization", SqlDbType.NVarChar, 0x26).Value = context.Parameter;
                    if (context.Data != null)
                    {
                        selectCommand.Parameters.Add("@PN", SqlDbType.NVarChar, 0x26).Value = context.Data;
                    }
                    selectCommand.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                    selectCommand.Parameters.Add("@code", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                    selectCommand.Parameters.Add("@barcode", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                    using (SqlDataReader reader2 = selectCommand.ExecuteReader())
                    {
                        // Only the first row returned is read; the query has no ORDER BY across
                        // the union.
                        if (reader2.Read())
                        {
                            entity.ID = (string) reader2["item"];
                            entity.Name = (string) reader2["itemname"];
                            entity.Quantity = (decimal) reader2["quantity"];
                            entity.Inventory = (decimal) reader2["amount"];
                            // Price is the average unit amount: amount 150 over quantity 3 gives
                            // 50. With zero quantity the division is skipped and Price takes the
                            // whole amount.
                            if (entity.Quantity != decimal.Zero)
                            {
                                entity.Price = entity.Inventory / entity.Quantity;
                            }
                            else
                            {
                                entity.Price = entity.Inventory;
                            }
                            context.Entity = entity;
                            context.Result = Infrastructure.CommandResult.Success;
                        }
                        reader2.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Persists context.Entity through the public Save, which opens and commits its own
        /// transaction because none is passed.
        /// </summary>
        private Infrastructure.Context OnSave(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                General entity = (General) context.Entity;
                // The current user is stamped as editor on every save, whether the item is new or
                // existing.
                entity.Editor = context.User.ID;
                entity.EditorName = context.User.Name;
                // An item with no parent is stored under the root.
                if (string.IsNullOrEmpty(entity.Parent))
                {
                    entity.Parent = General.ROOT;
                }
                // A false return without an exception leaves Result as None.
                if (this.Save(connection, entity, null))
                {
                    context.Result = Infrastructure.CommandResult.Success;
                }
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Same control flow as OnList, but runs the keyword search instead of the child listing.
        /// </summary>
        private Infrastructure.Context OnSearch(Infrastructure.Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = this.OpenConnection(context);
                // A null Parameter skips the search and still reports Success.
                if ((context.Parameter != null) && !this.Search(connection, context))
                {
                    throw new Exception("search data failed");
                }
                context.Result = Infrastructure.CommandResult.Success;
            }
            catch (Exception exception)
            {
                context.Result = Infrastructure.CommandResult.Fail;
                context.Exception = exception;
            }
            finally
            {
                this.CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Runs one T-SQL batch that returns two result sets: the total count of matching children,
        /// then the rows of the requested page. It also writes PageCount back into the parameter
        /// list.
        /// </summary>
        private bool List(SqlConnection connection, Infrastructure.Context context)
        {
            bool flag;
            try
            {
                List<General> list = new List<General>();
                General entity = (General) context.Entity;
                // Loading also fills entity fields such as Namespace, which LoadDirectory and
                // LoadFields use below; a deleted entity stops the listing with an exception.
                if (this.Load(connection, entity) && entity.Deleted)
                {
                    throw new Exception("本对象已经被删除,无法浏览");
                }
                // List<T>.Find returns a default pair with a null Value when a key is missing.
                // PageIndex and PageSize must be present, and WithFields must be present and
                // boolean, or the code below throws.
                List<KeyValuePair<string, object>> List = (List<KeyValuePair<string, object>>) context.Parameter;
                KeyValuePair<string, object> item = List.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pair2 = List.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> pair3 = List.Find(i => i.Key == "WithFields");
                // On the first page only, the child groups are loaded into context.Value for a
                // directory view.
                if (Conversion.Val(item.Value) == 1.0)
                {
                    context.Value = this.LoadDirectory(connection, (General) context.Entity);
                }
                // This query selects only IDs; it is embedded below to fill the row-number table
                // in sort order.
                string str = "select a.id from [system.entity.Item].[view] a ";
                str = str + " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
                // This runs after the Load above, so a blank ID still maps to the root. The ID is
                // then never empty, so the parent filter that follows is always added.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                if (!string.IsNullOrEmpty(entity.ID))
                {
                    str = str + " and [parent]=@id ";
                }
                // With organization scope a user sees rows of their organization or its
                // descendants, rows with no organization, shared rows, and rows granted to them
                // through the visibility table.
                if (context.User.DataScope == User.DataScope.Organization)
                {
                    str = (((str + " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))") + " or [organization]='' or shared=1 ") + " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)") + " )";
                }
                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                // Example: page 3 of size 10 gives lower bound 20 and upper bound 30, so rows 21
                // to 30 are kept.
                command.CommandText = command.CommandText + " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                // The identity column numbers matching IDs 1, 2, 3 and so on in the ORDER BY
                // sequence, which makes the page bounds select a stable slice.
                command.CommandText = command.CommandText + " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText = command.CommandText + "insert into @indextable (id) " + str + " order by a.[grouping] desc,a.[index],a.id ";
                // @@ROWCOUNT after the insert is the total number of matches; it comes back as the
                // first result set, before any rows are trimmed.
                command.CommandText = command.CommandText + " select @@rowcount ";
                // Trims the numbered table to the requested page, so the final select returns only
                // that page.
                command.CommandText = command.CommandText + " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                // Joins the page's IDs back to the view for full rows, then re-sorts them by
                // grouping and index.
                command.CommandText = command.CommandText + " select a.* from  [system.entity.Item].[view] a,@indextable idx ";
                command.CommandText = command.CommandText + " where a.id=idx.id ";
                command.CommandText = command.CommandText + " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = item.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pair2.Value;
                if (context.User.DataScope == User.DataScope.Organization)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 0x26).Value = context.User.Organization;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 0x26).Value = context.User.ID;
                // The reader yields two result sets, the count and then the rows, and must be
                // consumed in that order.
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int num = (int) reader[0];
                    // The integer division truncates, so Ceiling changes nothing and the remainder
                    // test below rounds up: 25 rows at size 10 gives 2, then 3. A PageSize of zero
                    // throws here.
                    int num2 = (int) Math.Ceiling((decimal) (num / int.Parse(pair2.Value.ToString())));
                    if ((num % int.Parse(pair2.Value.ToString())) != 0)
                    {
                        num2++;
                    }
                    // With no matching rows the count is 0, which is raised to 1 so callers always
                    // see at least one page.
                    if (num2 < 1)
                    {
                        num2 = 1;
                    }
                    // PageCount is appended to the caller's own list, which is also handed back
                    // below as context.Parameter.
                    List.Add(new KeyValuePair<string, object>("PageCount", num2));
                }
                // Moves from the count result set to the page rows.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General item2 = new General {
                            ID = (string) reader["ID"],
                            Name = (string) reader["Name"],
                            Spec = (string) reader["Spec"],
                            Grouping = (bool) reader["Grouping"],
                            Namespace = (string) reader["Namespace"],
                            CreatorName = (string) reader["CreatorName"],
                            Parent = (string) reader["Parent"],
                            _Price = (decimal) reader["_Price"],
                            AP = (decimal) reader["AP"],
                            AR = (decimal) reader["AR"],
                            BarCode = (string) reader["BarCode"],
                            Code = (string) reader["Code"],
                            Cost = (decimal) reader["Cost"],
                            Inventory = (decimal) reader["Inventory"],
                            LTP = (DateTime) reader["LTP"],
                            LTS = (DateTime) reader["LTS"],
                            Price = (decimal) reader["Price"],
                            PriceForCustomer = (decimal) reader["PRICE_FOR_CUSTOMER"],
                            PriceForCustomerMin = (decimal) reader["PRICE_FOR_CUSTOMER_MIN"],
                            PriceForSupplier = (decimal) reader["PRICE_FOR_SUPPLIER"],
                            PriceForSupplierMax = (decimal) reader["PRICE_FOR_SUPPLIER_MAX"],
                            Purchase = (decimal) reader["Purchase"],
                            Quantity = (decimal) reader["Quantity"],
                            Sale = (decimal) reader["Sale"],
                            TaxRate = (decimal) reader["TaxRate"],
                            Stock = (decimal) reader["Stock"],
                            Organization = new Organization.General((string) reader["Organization"])
                        };
                        item2.Brand = new Brand();
                        item2.Brand.ID = (string) reader["Brand"];
                        item2.Brand.Name = (string) reader["BrandName"];
                        item2.Color = new Color();
                        item2.Color.ID = (string) reader["Color"];
                        item2.Color.Name = (string) reader["ColorName"];
                        item2.Size = new Size();
                        item2.Size.ID = (string) reader["Size"];
                        item2.Size.Name = (string) reader["SizeName"];
                        // Children of the root are reported with an empty Parent.
                        if (item2.Parent == General.ROOT)
                        {
                            item2.Parent = string.Empty;
                        }
                        list.Add(item2);
                    }
                }
                // The reader is closed before LoadFields runs, since a SqlConnection without MARS
                // allows only one open reader at a time.
                reader.Close();
                context.Data = list;
                context.Parameter = List;
                // WithFields true also returns field definitions for the entity in context.Tag.
                if ((bool) pair3.Value)
                {
                    context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                flag = true;
            }
            catch
            {
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Returns the visible, undeleted groups directly under the entity whose namespace starts
        /// with the entity's namespace, with only ID, Name, Namespace and Parent filled.
        /// </summary>
        private List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            List<General> list;
            try
            {
                List<General> list2 = new List<General>();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = "select a.* from [system.entity.Item].[view] a ";
                command.CommandText = command.CommandText + " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX(...)=1 is a prefix match: namespace "A.B" matches "A.B" and "A.B.C"
                // but not "X.A.B".
                command.CommandText = command.CommandText + " and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                command.CommandText = command.CommandText + " order by a.[grouping] desc,a.[index]";
                // A blank ID is replaced with the root on the caller's entity object as well,
                // since the entity is changed in place.
                if (string.IsNullOrEmpty(entity.ID))
                {
                    entity.ID = General.ROOT;
                }
                command.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                command.Parameters.Add("@namespace", SqlDbType.NVarChar, 0x26).Value = entity.Namespace;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    General item = new General {
                        ID = (string) reader["ID"],
                        Name = (string) reader["Name"],
                        Namespace = (string) reader["Namespace"],
                        Parent = (string) reader["Parent"]
                    };
                    // Root children get an empty Parent, as in the listings.
                    if (item.Parent == General.ROOT)
                    {
                        item.Parent = string.Empty;
                    }
                    list2.Add(item);
                }
                reader.Close();
                list = list2;
            }
            catch
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Reads lookup keys from a key/value list; the keys present decide whether stock records
        /// or prices are returned.
        /// </summary>
        private object Load(SqlConnection connection, List<KeyValuePair<string, object>> Params)
        {
            // Missing keys give default pairs whose Value is null, and every test below relies on
            // that.
            KeyValuePair<string, object> item = Params.Find(i => i.Key == "Item");
            KeyValuePair<string, object> pair2 = Params.Find(i => i.Key == "Organization");
            KeyValuePair<string, object> pair3 = Params.Find(i => i.Key == "Warehouse");
            KeyValuePair<string, object> pair4 = Params.Find(i => i.Key == "PN");
            KeyValuePair<string, object> pair5 = Params.Find(i => i.Key == "Company");
            KeyValuePair<string, object> pair6 = Params.Find(i => i.Key == "Type");
            // Without an Item key there is nothing to look up, and OnLoad still reports Success
            // with null Data.
            if (item.Value == null)
            {
                return null;
            }
            // When both Company and Type are given, prices for that company take priority and the
            // warehouse filters are ignored.
            if ((pair5.Value != null) && (pair6.Value != null))
            {
                return this.Load(connection, item.Value.ToString(), pair5.Value.ToString(), pair6.Value.ToString());
            }
            // Otherwise the result is a list of stock records for the item, one per matching
            // organization, warehouse and PN row.
            List<General.InventoryRecord> list = new List<General.InventoryRecord>();
            try
            {
                SqlCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                string str = " SELECT * ";
                // Each optional filter adds its clause and binds its parameter in the same branch,
                // so the SQL text and the parameter list always agree.
                str = (str + " FROM [system.entity.item].[@inventory] a ") + " WHERE [Item]=@item ";
                if (pair2.Value != null)
                {
                    str = str + " and a.[Organization]=@Organization ";
                    command.Parameters.Add("@Organization", SqlDbType.NVarChar, 0x26).Value = pair2.Value;
                }
                if (pair3.Value != null)
                {
                    str = str + " and a.[Repertory]=@Warehouse ";
                    command.Parameters.Add("@warehouse", SqlDbType.NVarChar, 0x26).Value = pair3.Value;
                }
                if (pair4.Value != null)
                {
                    str = str + " and a.[PN]=@PN ";
                    command.Parameters.Add("@PN", SqlDbType.NVarChar, 0x26).Value = pair4.Value;
                }
                command.CommandText = str;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // InventoryRecord is filled field by field starting from the default value.
                    General.InventoryRecord item2 = default(General.InventoryRecord);
                    item2.Organization = (string) reader["Organization"];
                    item2.Repertory = (string) reader["Repertory"];
                    item2.Item = (string) reader["Item"];
                    item2.PN = (string) reader["PN"];
                    item2.OrganizationName = (string) reader["OrganizationName"];
                    item2.RepertoryName = (string) reader["RepertoryName"];
                    item2.ItemName = (string) reader["ItemName"];
                    item2.Quantity = (decimal) reader["Quantity"];
                    item2.Price = (decimal) reader["Price"];
                    item2.Amount = (decimal) reader["Amount"];
                    item2.Reserve = (decimal) reader["Reserve"];
                    item2.Afloat = (decimal) reader["Afloat"];
                    list.Add(item2);
                }
                reader.Close();
            }
            catch
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Loads the full item into the given entity after the base load; returns false only when
        /// the base load does, and true even if the item row itself is missing.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            bool flag;
            try
            {
                // The base load runs first; when it fails, no item data is read.
                if (!base.Load(connection, entity))
                {
                    return false;
                }
                SqlCommand select = connection.CreateCommand();
                select.CommandType = CommandType.Text;
                select.CommandText = "select * from [system.entity.item].[general] where [id]=@id";
                select.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                using (SqlDataReader reader2 = select.ExecuteReader())
                {
                    // Columns read with a direct cast must be non-null; only the columns guarded
                    // below with IsDBNull may be null, and for those a null leaves the entity's
                    // existing value.
                    if (reader2.Read())
                    {
                        entity.ID = (string) reader2["ID"];
                        entity.AOS = (string) reader2["aos"];
                        entity.AOI = (string) reader2["aoi"];
                        entity.AOC = (string) reader2["aoc"];
                        entity.Brand = new Brand();
                        entity.Brand.ID = (string) reader2["Brand"];
                        entity.Brand.Name = (string) reader2["BrandName"];
                        entity.Color = new Color();
                        entity.Color.ID = (string) reader2["Color"];
                        entity.Color.Name = (string) reader2["ColorName"];
                        entity.Size = new Size();
                        entity.Size.ID = (string) reader2["Size"];
                        entity.Size.Name = (string) reader2["SizeName"];
                        entity.Spec = (string) reader2["Spec"];
                        entity.Tax = (decimal) reader2["tax"];
                        entity.TaxRate = (decimal) reader2["taxrate"];
                        entity.PriceForSupplier = (decimal) reader2["price_for_supplier"];
                        entity.PriceForCustomer = (decimal) reader2["price_for_customer"];
                        entity.PriceForSupplierMax = (decimal) reader2["price_for_supplier_max"];
                        entity.PriceForCustomerMin = (decimal) reader2["price_for_customer_min"];
                        entity.PriceForWebMedium = (decimal) reader2["price_for_web_medium"];
                        entity.PriceForWebMember = (decimal) reader2["price_for_web_member"];
                        entity._Price = (decimal) reader2["_price"];
                        entity.Price = (decimal) reader2["price"];
                        entity.Quantity = (decimal) reader2["quantity"];
                        entity.Inventory = (decimal) reader2["inventory"];
                        entity.Reserve = (decimal) reader2["reserve"];
                        entity.Afloat = (decimal) reader2["afloat"];
                        entity.AR = (decimal) reader2["ar"];
                        entity.AP = (decimal) reader2["ap"];
                        entity.Quantity_MIN = (decimal) reader2["quantity_min"];
                        entity.Quantity_MAX = (decimal) reader2["quantity_max"];
                        entity.Inventory_MIN = (decimal) reader2["inventory_min"];
                        entity.Inventory_MAX = (decimal) reader2["inventory_max"];
                        entity.AR_MAX = (decimal) reader2["ar_max"];
                        entity.AP_MAX = (decimal) reader2["ap_max"];
                        entity.IRP_MAX = (decimal) reader2["irp_max"];
                        entity.RP_MAX = (decimal) reader2["rp_max"];
                        entity.Purchase = (decimal) reader2["purchase"];
                        entity.Sale = (decimal) reader2["sale"];
                        entity.Cost = (decimal) reader2["cost"];
                        entity._Cost = (decimal) reader2["_cost"];
                        entity.Cost_ = (decimal) reader2["cost_"];
                        entity.LTSP = (decimal) reader2["ltsp"];
                        entity.LTPP = (decimal) reader2["ltpp"];
                        entity.RFAR = (decimal) reader2["rfar"];
                        entity.RFAP = (decimal) reader2["rfap"];
                        entity.TLE = (int) reader2["tle"];
                        entity.ClickCount = (int) reader2["clickcount"];
                        entity.ShowOnWeb = (bool) reader2["show_on_web"];
                        entity.Method = (string) reader2["method"];
                        entity.Code = (string) reader2["code"];
                        entity.BarCode = (string) reader2["barcode"];
                        entity.LTS = (DateTime) reader2["lts"];
                        entity.LTP = (DateTime) reader2["ltp"];
                        entity.Stock = (decimal) reader2["Stock"];
                        entity.Organization.ID = (string) reader2["Organization"];
                        if (!Convert.IsDBNull(reader2["PointRate"]))
                        {
                            entity.PointRate = (decimal) reader2["PointRate"];
                        }
                        if (!Convert.IsDBNull(reader2["CommissionRate"]))
                        {
                            entity.CommissionRate = (decimal) reader2["CommissionRate"];
                        }
                        if (!Convert.IsDBNull(reader2["Choice"]))
                        {
                            entity.Choice = (bool) reader2["Choice"];
                        }
                        if (!Convert.IsDBNull(reader2["Cheep"]))
                        {
                            entity.Cheep = (bool) reader2["Cheep"];
                        }
                        if (!Convert.IsDBNull(reader2["Recommend"]))
                        {
                            entity.Recommend = (bool) reader2["Recommend"];
                        }
                        if (!Convert.IsDBNull(reader2["Popular"]))
                        {
                            entity.Popular = (bool) reader2["Popular"];
                        }
                        if (!Convert.IsDBNull(reader2["imagepath"]))
                        {
                            entity.ImagePath = (string) reader2["imagepath"];
                        }
                        if (!Convert.IsDBNull(reader2["category"]))
                        {
                            entity.Category = (string) reader2["category"];
                        }
                        if (!Convert.IsDBNull(reader2["comment"]))
                        {
                            entity.Comment = (string) reader2["comment"];
                        }
                        if (!Convert.IsDBNull(reader2["database"]))
                        {
                            entity.Database = (string) reader2["database"];
                        }
                        // The reader is closed before the organization load and the list queries,
                        // because the connection allows only one open reader.
                        reader2.Close();
                        // Fills the entity's organization from the ID just read, using the same
                        // open connection.
                        new Organization.Handler().Load(connection, entity.Organization);
                        // The lists are cleared before refilling, so repeated loads of the same
                        // entity do not duplicate entries.
                        entity.PriceList.Clear();
                        // The command and its @id parameter are reused; only the text changes for
                        // each child list.
                        select.CommandText = "select * from [system.entity.item].[pricelist] where [item]=@id ";
                        using (SqlDataReader reader3 = select.ExecuteReader())
                        {
                            while (reader3.Read())
                            {
                                General.PriceEntry item;
                                item = new General.PriceEntry {
                                    Item = (string) reader3["item"],
                                    Type = (string) reader3["Type"],
                                    Value = (decimal) reader3["Value"],
                                    Explanation = (string) reader3["Explanation"]
                                };
                                entity.PriceList.Add(item);
                            }
                            reader3.Close();
                        }
                        // Associate rows are keyed by [id], while price and company rows are keyed
                        // by [item].
                        entity.AssociateList.Clear();
                        select.CommandText = "select * from [system.entity.item].[associatelist] where [id]=@id ";
                        using (SqlDataReader reader4 = select.ExecuteReader())
                        {
                            while (reader4.Read())
                            {
                                General.AssociateEntry item;
                                item = new General.AssociateEntry {
                                    ID = (string) reader4["ID"],
                                    Item = (string) reader4["item"],
                                    ItemName = (string) reader4["itemname"],
                                    Type = (string) reader4["Type"]
                                };
                                entity.AssociateList.Add(item);
                            }
                            reader4.Close();
                        }
                        entity.CompanyList.Clear();
                        select.CommandText = "select * from [system.entity.item].[companylist] where [item]=@id ";
                        using (SqlDataReader reader5 = select.ExecuteReader())
                        {
                            while (reader5.Read())
                            {
                                General.CompanyEntry item;
                                item = new General.CompanyEntry {
                                    Item = (string) reader5["item"],
                                    ItemName = (string) reader5["itemname"],
                                    Company = (string) reader5["company"],
                                    CompanyName = (string) reader5["companyname"],
                                    Type = (string) reader5["Type"]
                                };
                                entity.CompanyList.Add(item);
                            }
                            reader5.Close();
                        }
                    }
                }
                // Also reached when no item row matched, so true means the base load succeeded.
                flag = true;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return flag;
        }

        /// <summary>
        /// Returns a new General holding only the tax rate and price fields from the stored
        /// procedure; its ID is not set.
        /// </summary>
        private General Load(SqlConnection connection, string Item, string Company, string Type)
        {
            // With no row returned, the caller gets an item whose fields hold their default
            // values.
            General general = new General();
            try
            {
                SqlCommand command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = " [System.Entity.Item].[PickItemByLastTime]  ";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = Item;
                command.Parameters.Add("@company", SqlDbType.NVarChar, 0x26).Value = Company;
                command.Parameters.Add("@type", SqlDbType.NVarChar, 2).Value = Type;
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    general.TaxRate = (decimal) reader["TaxRate"];
                    general.Price = (decimal) reader["Price"];
                    general.PriceForSupplier = (decimal) reader["PRICE_FOR_SUPPLIER"];
                    general.PriceForCustomer = (decimal) reader["PRICE_FOR_CUSTOMER"];
                    general.PriceForSupplierMax = (decimal) reader["PRICE_FOR_SUPPLIER_MAX"];
                    general.PriceForCustomerMin = (decimal) reader["PRICE_FOR_CUSTOMER_MIN"];
                }
                reader.Close();
            }
            catch
            {
                throw;
            }
            return general;
        }

        /// <summary>
        /// Writes the item row and then replaces its price, associate and company lists, all in one
        /// transaction. A transaction passed in is used but neither committed nor rolled back here.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                // ownsTransaction records ownership of the transaction. It starts as false, so
                // this test reduces to whether a transaction was passed in.
                if ((transaction == null) && !ownsTransaction)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;
                }
                // The base record is saved first in the same transaction; a false return ends the
                // save before any item data is written.
                if (!base.Save(connection, entity, transaction))
                {
                    return false;
                }
                // The command is bound to the transaction; on a connection with an open
                // transaction SqlClient rejects commands that are not bound to it.
                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "[system.entity.item].[update]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                command.Parameters.Add("@aos", SqlDbType.NVarChar, 0x26).Value = entity.AOS;
                command.Parameters.Add("@aoi", SqlDbType.NVarChar, 0x26).Value = entity.AOI;
                command.Parameters.Add("@aoc", SqlDbType.NVarChar, 0x26).Value = entity.AOC;
                command.Parameters.Add("@brand", SqlDbType.NVarChar, 0x26).Value = entity.Brand.ID;
                command.Parameters.Add("@BrandName", SqlDbType.NVarChar, 100).Value = entity.Brand.Name;
                command.Parameters.Add("@Color", SqlDbType.NVarChar, 0x26).Value = entity.Color.ID;
                command.Parameters.Add("@ColorName", SqlDbType.NVarChar, 100).Value = entity.Color.Name;
                command.Parameters.Add("@Size", SqlDbType.NVarChar, 0x26).Value = entity.Size.ID;
                command.Parameters.Add("@SizeName", SqlDbType.NVarChar, 100).Value = entity.Size.Name;
                command.Parameters.Add("@taxrate", SqlDbType.Decimal).Value = entity.TaxRate;
                command.Parameters.Add("@price_for_supplier", SqlDbType.Decimal).Value = entity.PriceForSupplier;
                command.Parameters.Add("@price_for_customer", SqlDbType.Decimal).Value = entity.PriceForCustomer;
                command.Parameters.Add("@price_for_supplier_max", SqlDbType.Decimal).Value = entity.PriceForSupplierMax;
                command.Parameters.Add("@price_for_customer_min", SqlDbType.Decimal).Value = entity.PriceForCustomerMin;
                command.Parameters.Add("@price_for_web_medium", SqlDbType.Decimal).Value = entity.PriceForWebMedium;
                command.Parameters.Add("@price_for_web_member", SqlDbType.Decimal).Value = entity.PriceForWebMember;
                command.Parameters.Add("@price", SqlDbType.Decimal).Value = entity.Price;
                command.Parameters.Add("@quantity_min", SqlDbType.Decimal).Value = entity.Quantity_MIN;
                command.Parameters.Add("@quantity_max", SqlDbType.Decimal).Value = entity.Quantity_MAX;
                command.Parameters.Add("@inventory_min", SqlDbType.Decimal).Value = entity.Inventory_MIN;
                command.Parameters.Add("@inventory_max", SqlDbType.Decimal).Value = entity.Inventory_MAX;
                command.Parameters.Add("@ar_max", SqlDbType.Decimal).Value = entity.AR_MAX;
                command.Parameters.Add("@ap_max", SqlDbType.Decimal).Value = entity.AP_MAX;
                command.Parameters.Add("@irp_max", SqlDbType.Decimal).Value = entity.IRP_MAX;
                command.Parameters.Add("@rp_max", SqlDbType.Decimal).Value = entity.RP_MAX;
                command.Parameters.Add("@tle", SqlDbType.Int).Value = entity.TLE;
                command.Parameters.Add("@clickcount", SqlDbType.Int).Value = entity.ClickCount;
                command.Parameters.Add("@show_on_web", SqlDbType.Bit).Value = entity.ShowOnWeb;
                command.Parameters.Add("@choice", SqlDbType.Bit).Value = entity.Choice;
                command.Parameters.Add("@cheep", SqlDbType.Bit).Value = entity.Cheep;
                command.Parameters.Add("@Recommend", SqlDbType.Bit).Value = entity.Recommend;
                command.Parameters.Add("@Popular", SqlDbType.Bit).Value = entity.Popular;
                command.Parameters.Add("@method", SqlDbType.NVarChar, 4).Value = entity.Method;
                command.Parameters.Add("@code", SqlDbType.NVarChar, 100).Value = entity.Code;
                command.Parameters.Add("@barcode", SqlDbType.NVarChar, 100).Value = entity.BarCode;
                command.Parameters.Add("@imagepath", SqlDbType.NVarChar, -1).Value = entity.ImagePath;
                command.Parameters.Add("@category", SqlDbType.NVarChar, 100).Value = entity.Category;
                command.Parameters.Add("@comment", SqlDbType.NVarChar, -1).Value = entity.Comment;
                command.Parameters.Add("@CommissionRate", SqlDbType.Decimal).Value = entity.CommissionRate;
                command.Parameters.Add("@PointRate", SqlDbType.Decimal).Value = entity.PointRate;
                command.Parameters.Add("@Spec", SqlDbType.NVarChar, 100).Value = entity.Spec;
                command.Parameters.Add("@Organization", SqlDbType.NVarChar, 0x26).Value = entity.Organization.ID;
                // The stored procedure takes every editable column at once, so each field must be
                // set on the entity, including the Brand, Color, Size and Organization objects.
                command.ExecuteNonQuery();
                // The same command is reused for the child lists, so its type is reset to text and
                // its parameters cleared before each statement.
                command.CommandType = CommandType.Text;
                // Each child list is replaced wholesale: every existing row is deleted, then every
                // entry in memory is inserted, so entries removed in memory disappear from the
                // database.
                command.CommandText = "delete from [system.entity.item].[pricelist] where [item]=@item";
                command.Parameters.Clear();
                command.Parameters.Add("@item", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                command.ExecuteNonQuery();
                // Inserted rows take their key from each entry; Load reads price rows back by this
                // item's ID.
                foreach (General.PriceEntry entry in entity.PriceList)
                {
                    command.CommandText = "insert [system.entity.item].[pricelist]([item],[type],[value],[explanation]) select @item,@type,@value,@explanation";
                    command.Parameters.Clear();
                    command.Parameters.Add("@item", SqlDbType.NVarChar, 0x26).Value = entry.Item;
                    command.Parameters.Add("@type", SqlDbType.NVarChar, 100).Value = entry.Type;
                    command.Parameters.Add("@value", SqlDbType.Decimal).Value = entry.Value;
                    command.Parameters.Add("@explanation", SqlDbType.NVarChar, -1).Value = entry.Explanation;
                    command.ExecuteNonQuery();
                }
                // Associate rows are matched on [id], as in Load.
                command.CommandType = CommandType.Text;
                command.CommandText = "delete from [system.entity.item].[associatelist] where [id]=@id";
                command.Parameters.Clear();
                command.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                command.ExecuteNonQuery();
                foreach (General.AssociateEntry entry2 in entity.AssociateList)
                {
                    command.CommandText = "insert [system.entity.item].[associatelist]([id],[item],[itemname],[type]) select @id,@item,@itemname,@type";
                    command.Parameters.Clear();
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entry2.ID;
                    command.Parameters.Add("@item", SqlDbType.NVarChar, 0x26).Value = entry2.Item;
                    command.Parameters.Add("@itemname", SqlDbType.NVarChar, 100).Value = entry2.ItemName;
                    command.Parameters.Add("@type", SqlDbType.NVarChar, 100).Value = entry2.Type;
                    command.ExecuteNonQuery();
                }
                // Company rows are matched on [item], as in Load.
                command.CommandType = CommandType.Text;
                command.CommandText = "delete from [system.entity.item].[companylist] where [item]=@item";
                command.Parameters.Clear();
                command.Parameters.Add("@item", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                command.ExecuteNonQuery();
                foreach (General.CompanyEntry entry3 in entity.CompanyList)
                {
                    command.CommandText = "insert [system.entity.item].[companylist]([item],[itemname],[company],[companyname],[type]) select @item,@itemname,@company,@companyname,@type";
                    command.Parameters.Clear();
                    command.Parameters.Add("@item", SqlDbType.NVarChar, 0x26).Value = entry3.Item;
                    command.Parameters.Add("@itemname", SqlDbType.NVarChar, 100).Value = entry3.ItemName;
                    command.Parameters.Add("@company", SqlDbType.NVarChar, 0x26).Value = entry3.Company;
                    command.Parameters.Add("@companyname", SqlDbType.NVarChar, 100).Value = entry3.CompanyName;
                    command.Parameters.Add("@type", SqlDbType.NVarChar, 100).Value = entry3.Type;
                    command.ExecuteNonQuery();
                }
                // Commits only a transaction this method began; one passed in is left to the
                // caller.
                if ((transaction != null) & ownsTransaction)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception exception)
            {
                // Rolls back only a transaction this method began, then rethrows so OnSave records
                // Fail.
                if ((transaction != null) & ownsTransaction)
                {
                    transaction.Rollback();
                }
                throw exception;
            }
        }

        /// <summary>
        /// Same two-result-set paging as List, but selects only non-group items and can filter by
        /// keyword instead of by parent. Unlike List, it does not load the entity first.
        /// </summary>
        private bool Search(SqlConnection connection, Infrastructure.Context context)
        {
            bool flag;
            try
            {
                List<General> list = new List<General>();
                General entity = (General) context.Entity;
                List<KeyValuePair<string, object>> List = (List<KeyValuePair<string, object>>) context.Parameter;
                KeyValuePair<string, object> item = List.Find(i => i.Key == "PageIndex");
                KeyValuePair<string, object> pair2 = List.Find(i => i.Key == "PageSize");
                KeyValuePair<string, object> pair3 = List.Find(i => i.Key == "WithFields");
                // Keyword and IncludeAll are optional; a missing key gives a null Value, which
                // decides the filter below.
                KeyValuePair<string, object> pair4 = List.Find(i => i.Key == "Keyword");
                KeyValuePair<string, object> pair5 = List.Find(i => i.Key == "IncludeAll");
                // Only non-group rows are searched, so groups never appear in search results.
                string str = "select a.id from [system.entity.Item].[view] a ";
                str = str + " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
                // A keyword searches all visible items by name, code, barcode and spec substring
                // or exact ID, and the parent filter is not applied.
                if (pair4.Value != null)
                {
                    str = str + " and (";
                    // The keyword is bound as a parameter and joined with the % wildcards inside
                    // SQL, so it matches anywhere in the text.
                    str = (((str + "    a.[name]     like '%'+@keyword+'%' ") + " or a.[code]     like '%'+@keyword+'%' ") + " or a.[barcode]  like '%'+@keyword+'%' ") + " or a.[spec]     like '%'+@keyword+'%' " + " or a.[id] = @keyword " + ")";
                }
                else if (pair5.Value == null)
                {
                    // With neither Keyword nor IncludeAll, the search is limited to direct
                    // children of the entity, or of the root when no ID is set; any non-null
                    // IncludeAll drops that limit.
                    if (string.IsNullOrEmpty(entity.ID))
                    {
                        entity.ID = General.ROOT;
                    }
                    if (!string.IsNullOrEmpty(entity.ID))
                    {
                        str = str + " and [parent]=@id ";
                    }
                }
                // Uses the same organization-scope visibility rule as List.
                if (context.User.DataScope == User.DataScope.Organization)
                {
                    str = (((str + " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))") + " or [organization]='' or shared=1 ") + " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)") + " )";
                }
                // The batch matches List's: fill a numbered table, return the total count, trim to
                // the page, then return the full rows.
                SqlCommand command = connection.CreateCommand();
                command.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
                command.CommandText = command.CommandText + " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
                command.CommandText = command.CommandText + " declare @indextable table(rownumber int identity(1,1),id guid) ";
                command.CommandText = command.CommandText + "insert into @indextable (id) " + str + " order by a.[grouping] desc,a.[index],a.id ";
                command.CommandText = command.CommandText + " select @@rowcount ";
                command.CommandText = command.CommandText + " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
                command.CommandText = command.CommandText + " select a.* from  [system.entity.Item].[view] a,@indextable idx ";
                command.CommandText = command.CommandText + " where a.id=idx.id ";
                command.CommandText = command.CommandText + " order by a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 0x26).Value = entity.ID;
                command.Parameters.Add("@pageindex", SqlDbType.Int).Value = item.Value;
                command.Parameters.Add("@pagesize", SqlDbType.Int).Value = pair2.Value;
                // @keyword is bound only when the keyword clause was added to the text.
                if (pair4.Value != null)
                {
                    command.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = pair4.Value;
                }
                if (context.User.DataScope == User.DataScope.Organization)
                {
                    command.Parameters.Add("@organization", SqlDbType.NVarChar, 0x26).Value = context.User.Organization;
                }
                command.Parameters.Add("@userid", SqlDbType.NVarChar, 0x26).Value = context.User.ID;
                SqlDataReader reader = command.ExecuteReader();
                // The first result set is the total count, turned into a page count the same way
                // as in List: 0 rows gives 1 page, 25 rows at size 10 gives 3.
                if (reader.Read())
                {
                    int num = (int) reader[0];
                    int num2 = (int) Math.Ceiling((decimal) (num / int.Parse(pair2.Value.ToString())));
                    if ((num % int.Parse(pair2.Value.ToString())) != 0)
                    {
                        num2++;
                    }
                    if (num2 < 1)
                    {
                        num2 = 1;
                    }
                    List.Add(new KeyValuePair<string, object>("PageCount", num2));
                }
                // The row result set omits the supplier and customer price columns that List
                // reads.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        General item2 = new General {
                            ID = (string) reader["ID"],
                            Name = (string) reader["Name"],
                            Spec = (string) reader["Spec"],
                            Grouping = (bool) reader["Grouping"],
                            Namespace = (string) reader["Namespace"],
                            CreatorName = (string) reader["CreatorName"],
                            Parent = (string) reader["Parent"],
                            _Price = (decimal) reader["_Price"],
                            AP = (decimal) reader["AP"],
                            AR = (decimal) reader["AR"],
                            BarCode = (string) reader["BarCode"],
                            Code = (string) reader["Code"],
                            Cost = (decimal) reader["Cost"],
                            Inventory = (decimal) reader["Inventory"],
                            LTP = (DateTime) reader["LTP"],
                            LTS = (DateTime) reader["LTS"],
                            Price = (decimal) reader["Price"],
                            Purchase = (decimal) reader["Purchase"],
                            Quantity = (decimal) reader["Quantity"],
                            Sale = (decimal) reader["Sale"],
                            TaxRate = (decimal) reader["TaxRate"],
                            Stock = (decimal) reader["Stock"],
                            Organization = new Organization.General((string) reader["Organization"])
                        };
                        item2.Brand = new Brand();
                        item2.Brand.ID = (string) reader["Brand"];
                        item2.Brand.Name = (string) reader["BrandName"];
                        item2.Color = new Color();
                        item2.Color.ID = (string) reader["Color"];
                        item2.Color.Name = (string) reader["ColorName"];
                        item2.Size = new Size();
                        item2.Size.ID = (string) reader["Size"];
                        item2.Size.Name = (string) reader["SizeName"];
                        // Root children get an empty Parent, as in List.
                        if (item2.Parent == General.ROOT)
                        {
                            item2.Parent = string.Empty;
                        }
                        list.Add(item2);
                    }
                }
                reader.Close();
                // Data gets the page of items, and Parameter gets back the caller's list, now
                // holding PageCount.
                context.Data = list;
                context.Parameter = List;
                // As in List, WithFields must be present and boolean; true puts field definitions
                // in context.Tag.
                if ((bool) pair3.Value)
                {
                    context.Tag = this.LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
                }
                flag = true;
            }
            catch
            {
                throw;
            }
            return flag;
        }
    }
}
