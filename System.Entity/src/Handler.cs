/*
 * Keeps the shared record of every entity in [system.entity].[general], with its visibility rows
 * and custom property rows. It is also the base class whose connection and record helpers entity
 * handlers inherit, and, when built as root, the dispatcher of commands. Execute passes the
 * context through each child handler in list order, and the first one to set a Result ends the
 * loop; otherwise the root answers the common commands for any General entity itself. The action
 * name is taken before any handler runs, and a work-log row is written once the command ends in
 * Success. Each command step opens its own connection and closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity
{
    /// <summary>
    /// 实体处理程序: the base of every server handler (the common record in [system.entity].[general],
    /// connections, field lists) and, built with Handler(true), the root that Services.Global runs:
    /// it hands a context to the handler of its entity type, subtypes before their base types.
    /// </summary>
    public class Handler : IHandler
    {
        /// <summary>
        /// Child handlers, tried in order by Execute. The list stays null for a handler built
        /// without root until the interface getter creates it.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        public Handler()
        {
        }

        public Handler(bool root)
        {
            // With root false this constructor does nothing, so the object behaves like the
            // parameterless one.
            if (!root) return;
            // Order matters because Execute stops at the first child that sets a Result. A handler
            // for a subtype must therefore come before a handler that also answers its base type,
            // such as Transaction.Handler or Report.Handler.
            m_IHandlerCollection = new List<IHandler>
            {
                new ChartOfAccount.Account.Handler(), new ChartOfAccount.Expense.Handler(), new ChartOfAccount.Handler(),
                new Company.Handler(), new Currency.Handler(),
                new Item.Handler(), new Item.BrandHandler(), new Item.ColorHandler(), new Item.SizeHandler(),
                new Mall.Handler(), new Organization.Handler(), new Repertory.Handler(), new Schedule.Handler(), new Task.Handler(),
                new User.Handler(), new Employee.Handler(),
                new Transaction.Adjustment.Handler(), new Transaction.Expense.Handler(), new Transaction.Inventory.Handler(),
                new Transaction.Invoice.Handler(), new Transaction.Order.Handler(), new Transaction.Payment.Handler(),
                new Transaction.Stock.Handler(), new Transaction.Transfer.Handler(), new Transaction.Transform.Handler(),
                new Transaction.Voucher.Handler(), new Transaction.Trade.Handler(), new Transaction.Bill.Handler(),
                new Transaction.Handler(),
                new Report.Order.Handler(), new Report.Trade.Handler(), new Report.Bill.Handler(), new Report.Payment.Handler(), new Report.Voucher.Handler(), new Report.Stock.Handler(), new Report.Inventory.Handler(), new Report.Transfer.Handler(), new Report.Adjustment.Handler(), new Report.Transform.Handler(), new Report.Handler(),
            };
        }

        #region IHandler
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                // The list is created on first access, so children added through the interface are
                // run by Execute even on a handler that was not built as root.
                if (m_IHandlerCollection == null) m_IHandlerCollection = new List<IHandler>();
                return m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Each child in turn, until one has set a result; then what belongs to every entity. A
        /// command that changed the entity and succeeded is written to its work log.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            // With no child list, the context is returned untouched and Result stays as it came
            // in.
            if (m_IHandlerCollection == null) return context;
            // The action is taken before the children run because Save resets Dirty to 0. Reading
            // it afterwards would turn a first save ("新建") into "保存".
            string action = Action(context);
            foreach (IHandler handler in m_IHandlerCollection)
            {
                // Each child receives the context returned by the previous one, so a child may
                // replace it as well as mark it.
                context = handler.Execute(context);
                // A Failure from a child also ends the loop here, and Record then writes nothing
                // because it logs only Success.
                if (context.Result != CommandResult.None) return Record(context, action);
            }
            // A non-General entity that no child answered is returned with Result still None.
            if (!(context.Entity is General)) return context;
            switch (context.Command)
            {
                case CommandType.Move:
                    // string.Format turns a null Parameter into an empty string, so both null and
                    // "" fail without an Exception being set.
                    if (string.Format("{0}", context.Parameter) == string.Empty) context.Result = CommandResult.Failure;
                    else context = onMove(context);
                    break;
                case CommandType.Load:
                case CommandType.Open:
                case CommandType.Select:
                case CommandType.Delete:
                case CommandType.Recycle:
                case CommandType.RestoreFromRecycle:
                    // Only commands listed in this switch are answered here; any other command
                    // leaves Result as None.
                    context = OnGeneral(context);
                    break;
                case CommandType.Update:
                    // 自定义属性 (EntityProperty) sends Update for any record: where the record's
                    // own handler does not answer it, the common record is saved with its
                    // properties.
                    context = OnUpdate(context);
                    break;
                case CommandType.Worklog:
                    context = OnWorklog(context);
                    break;
            }
            // The log entry is written only after a successful common-record step, using the
            // action captured before the step ran.
            return Record(context, action);
        }

        /// <summary>
        /// 日志: what a command that changes the entity does, taken before it runs (a save of a
        /// record never saved creates it, a posting of a posted document un-posts it); null for
        /// the others.
        /// </summary>
        private static string Action(Context context)
        {
            // A non-General entity has no ID to log against, so no action is returned.
            General entity = context.Entity as General;
            if (entity == null) return null;
            Transaction.General document = entity as Transaction.General;
            switch (context.Command)
            {
                case CommandType.Posting:
                case CommandType.Submit:
                    // A Posting or Submit on a General entity that is not a transaction document
                    // is logged like a save.
                    if (document != null) return document.Posting ? "反审核" : "审核";
                    return entity.Dirty == System.Entity.Dirty.New ? "新建" : "保存";
                case CommandType.Save:
                case CommandType.Update:
                    return entity.Dirty == System.Entity.Dirty.New ? "新建" : "保存";
                case CommandType.Delete:
                case CommandType.Recycle:
                    return "删除";
                case CommandType.RestoreFromRecycle:
                    return "恢复";
                case CommandType.Move:
                    return "移动";
            }
            // Load, Open, Select, Worklog and any other command yield null, which Record treats as
            // nothing to log.
            return null;
        }

        /// <summary>
        /// 日志: one entry (time, user, source, what was done) when the command succeeded.
        /// </summary>
        private Context Record(Context context, string action)
        {
            // Both a null action and any Result other than Success skip the database work
            // entirely.
            if (action == null || context.Result != CommandResult.Success) return context;
            SqlConnection connection = null;
            try
            {
                // A separate connection is used, so the log row is written outside any transaction
                // the command itself used.
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                SqlCommand command = connection.CreateCommand();
                command.CommandText = "insert into [system.entity].[worklog]([entityid],[datetime],[user],[source],[description])"
                    + " values(@id,@datetime,@user,@source,@description)";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@datetime", SqlDbType.DateTime).Value = DateTime.Now;
                // A user with no name is logged with an empty string.
                command.Parameters.Add("@user", SqlDbType.NVarChar, 200).Value = context.User.Name ?? string.Empty;
                // Which label is stored depends on whether the client runs stand-alone.
                command.Parameters.Add("@source", SqlDbType.NVarChar, 200).Value = context.Client.StandAlone ? "本机访问" : "网络访问";
                // Trim removes the separator when the name is empty. For example, action "保存" with
                // name "Red" gives "保存 Red", while action "保存" with an empty name gives "保存".
                command.Parameters.Add("@description", SqlDbType.NVarChar, -1).Value = (action + " " + entity.Name).Trim();
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failure to write the log sets Exception but leaves Result as it was, so the
                // command still reports Success.
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// 日志: a page of the entity's entries, newest first, in a table (Tag "List"); Tag
        /// "Delete" (清除) removes them all.
        /// </summary>
        private Context OnWorklog(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                SqlCommand command = connection.CreateCommand();
                // The entity must be a General; Execute only reaches this method after checking
                // that.
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = ((General)context.Entity).ID;
                // Formatting the Tag makes a null Tag fall through to the listing branch instead
                // of throwing.
                if (string.Format("{0}", context.Tag) == "Delete")
                {
                    command.CommandText = "delete from [system.entity].[worklog] where [entityid]=@id";
                    command.ExecuteNonQuery();
                }
                else
                {
                    // Parameter must be a list of key/value pairs. A missing key yields a default
                    // pair whose Value is null.
                    List<KeyValuePair<string, object>> parameter = (List<KeyValuePair<string, object>>)context.Parameter;
                    // The sn column breaks ties between entries with the same timestamp, so paging
                    // stays stable. For example, PageIndex 2 with PageSize 20 keeps rows 21 to 40.
                    command.CommandText = "select * from (select [datetime],[user],[source],[description],"
                        + "row_number() over(order by [datetime] desc,[sn] desc) [rownumber] from [system.entity].[worklog] where [entityid]=@id) a"
                        + " where [rownumber]>(@pageindex-1)*@pagesize and [rownumber]<=@pageindex*@pagesize order by [rownumber]";
                    command.Parameters.Add("@pageindex", SqlDbType.Int).Value = parameter.Find(i => i.Key == "PageIndex").Value;
                    command.Parameters.Add("@pagesize", SqlDbType.Int).Value = parameter.Find(i => i.Key == "PageSize").Value;
                    DataTable table = new DataTable("worklog");
                    // The table is named "worklog", and its columns are the four selected fields
                    // plus rownumber.
                    new SqlDataAdapter(command).Fill(table);
                    context.Data = table;
                }
                // Success is reported for the clear even when no rows existed, and for a page that
                // comes back empty.
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Opens the common record, sends it to the recycle bin or brings it back.
        /// </summary>
        private Context OnGeneral(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                bool done;
                // Delete and Recycle both call Delete with physically left false, so both only set
                // the deleted flag.
                if (context.Command == CommandType.Delete || context.Command == CommandType.Recycle)
                {
                    done = Delete(connection, context);
                }
                else if (context.Command == CommandType.RestoreFromRecycle)
                {
                    SqlCommand command = connection.CreateCommand();
                    // Restoring clears the flag only. It does not check that the record was
                    // deleted, and it does not change updatetime.
                    command.CommandText = "update [system.entity].[general] set [deleted]=@deleted where [id]=@id";
                    command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                    command.Parameters.Add("@deleted", SqlDbType.Bit).Value = false;
                    // No matching ID means zero rows affected, which reports Failure.
                    done = command.ExecuteNonQuery() > 0;
                }
                else
                {
                    // Data is set even when Load finds no row, so callers must check Result before
                    // using it.
                    done = Load(connection, entity);
                    context.Data = entity;
                }
                // A false from a step gives Failure with no Exception, unlike a thrown error.
                context.Result = done ? CommandResult.Success : CommandResult.Failure;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Saves the common record (with its visibility and properties) in one transaction.
        /// </summary>
        private Context OnUpdate(Context context)
        {
            SqlConnection connection = null;
            SqlTransaction transaction = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                // Without a user, the editor fields keep whatever the entity already holds.
                if (context.User != null)
                {
                    entity.Editor = context.User.ID;
                    entity.EditorName = context.User.Name;
                }
                // Save writes up to three tables, and the transaction makes the record, visibility
                // and properties land together or not at all.
                transaction = connection.BeginTransaction();
                Save(connection, entity, transaction);
                transaction.Commit();
                context.Data = entity;
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                // A committed or rolled-back SqlTransaction has a null Connection. This check
                // therefore rolls back only a transaction that is still open, for example when
                // Save threw partway through.
                if (transaction != null && transaction.Connection != null) transaction.Rollback();
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }
        #endregion

        #region 连接
        public SqlConnection OpenConnection(Context context)
        {
            // Context.Database chooses which database the connection string points at.
            return OpenConnection(context.Database);
        }

        public SqlConnection OpenConnection(string database)
        {
            // The configured connection string has the database name formatted into its {0}
            // placeholder. Open throws if the server cannot be reached, and the caller's catch
            // turns that into Failure.
            SqlConnection connection = new SqlConnection(string.Format(Properties.Settings.Default.ConnectionString, database));
            connection.Open();
            return connection;
        }

        public void CloseConnection(SqlConnection connection)
        {
            // Null is accepted because OpenConnection may throw before the caller's variable is
            // assigned.
            if (connection != null) connection.Close();
        }
        #endregion

        #region 公共记录
        /// <summary>
        /// Reads the common record of the entity's ID (with its visibility and properties) into it;
        /// false when there is none.
        /// </summary>
        public bool Load(SqlConnection connection, General entity)
        {
            SqlCommand command = connection.CreateCommand();
            // The parent, creator and editor names are looked up in the same table by ID, so they
            // are only found when those IDs are themselves records there.
            command.CommandText = "select a.*,(select [name] from [system.entity].[general] where [id]=a.[parent]) parentname,"
                + "(select [name] from [system.entity].[general] where [id]=a.[creator]) creatorname,"
                + "(select [name] from [system.entity].[general] where [id]=a.[editor]) editorname"
                + " from [system.entity].[general] a where a.[id]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // False means no row has this ID, and the entity is left unchanged in that case.
                if (!reader.Read()) return false;
                // The direct casts require these columns to be non-null; a NULL would throw
                // InvalidCastException.
                entity.Name = (string)reader["name"];
                entity.Parent = (string)reader["parent"];
                // When the parent is not found, ParentName becomes null, whereas CreatorName and
                // EditorName below fall back to an empty string.
                entity.ParentName = reader["parentname"] as string;
                entity.Namespace = (string)reader["namespace"];
                entity.Index = (int)reader["index"];
                entity.CreateTime = (DateTime)reader["createtime"];
                entity.UpdateTime = (DateTime)reader["updatetime"];
                entity.Creator = (string)reader["creator"];
                entity.Editor = (string)reader["editor"];
                entity.CreatorName = (reader["creatorname"] as string) ?? string.Empty;
                entity.EditorName = (reader["editorname"] as string) ?? string.Empty;
                entity.Description = (string)reader["description"];
                entity.Enable = (bool)reader["enable"];
                entity.Deleted = (bool)reader["deleted"];
                entity.Visible = (bool)reader["visible"];
                entity.Locked = (bool)reader["locked"];
                entity.Suspended = (bool)reader["suspended"];
                entity.Grouping = (bool)reader["grouping"];
                entity.Shared = (bool)reader["shared"];
                entity.Attachments = (int)reader["attachments"];
            }
            // Visibility is rebuilt from scratch. Each stored user row becomes a pair whose flag
            // is true, which matches Save writing only flagged users.
            entity.Visibility = new List<KeyValuePair<KeyValuePair<string, string>, bool>>();
            command.CommandText = "select a.[userid],(select [name] from [system.entity].[general] where [id]=a.[userid]) username"
                + " from [system.entity].[visibility] a where a.[entityid]=@id";
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The key pairs the user ID with the user name, using an empty name when that
                    // user has no record.
                    entity.Visibility.Add(new KeyValuePair<KeyValuePair<string, string>, bool>(
                        new KeyValuePair<string, string>((string)reader["userid"], (reader["username"] as string) ?? string.Empty), true));
                }
            }
            // Properties are read back in the position order that Save wrote them in. Each entry's
            // ID is filled from entityid, not from the position column.
            entity.Properties = new List<General.PropertyEntry>();
            command.CommandText = "select * from [system.entity].[property] where [entityid]=@id order by [id]";
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    entity.Properties.Add(new General.PropertyEntry
                    {
                        ID = (string)reader["entityid"], Category = (string)reader["category"], Name = (string)reader["name"],
                        Type = (string)reader["type"], Value = (string)reader["value"],
                    });
                }
            }
            // Dirty 0 marks the entity as matching the database.
            entity.Dirty = 0;
            return true;
        }

        /// <summary>
        /// Writes the common record (a new one when Dirty is below 0), its visibility and its
        /// properties inside the transaction.
        /// </summary>
        public bool Save(SqlConnection connection, General entity, SqlTransaction transaction)
        {
            SqlCommand command = connection.CreateCommand();
            // A command on a connection with an open transaction must carry that transaction, or
            // SqlCommand throws. A null leaves the command outside any transaction.
            command.Transaction = transaction;
            // A negative Dirty means the record was never saved, so it is inserted. Any other
            // value updates the existing row by ID.
            if (entity.Dirty < 0)
            {
                // Both time columns of a new row take the same @updatetime value.
                command.CommandText = "insert into [system.entity].[general]([id],[name],[parent],[namespace],[type],[index],[createtime],[updatetime],"
                    + "[creator],[editor],[description],[enable],[deleted],[visible],[locked],[suspended],[grouping],[shared],[attachments])"
                    + " values(@id,@name,@parent,@namespace,@type,@index,@updatetime,@updatetime,@creator,@editor,@description,"
                    + "@enable,@deleted,@visible,@locked,@suspended,@grouping,@shared,@attachments)";
                entity.CreateTime = DateTime.Now;
            }
            else
            {
                // The update leaves creator and createtime out, so they keep their stored values.
                command.CommandText = "update [system.entity].[general] set [name]=@name,[parent]=@parent,[namespace]=@namespace,[type]=@type,"
                    + "[index]=@index,[updatetime]=@updatetime,[editor]=@editor,[description]=@description,[enable]=@enable,[deleted]=@deleted,"
                    + "[visible]=@visible,[locked]=@locked,[suspended]=@suspended,[grouping]=@grouping,[shared]=@shared,[attachments]=@attachments"
                    + " where [id]=@id";
            }
            // UpdateTime is stamped on the entity as well, so the caller sees the time just
            // written.
            entity.UpdateTime = DateTime.Now;
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            command.Parameters.Add("@name", SqlDbType.NVarChar, 100).Value = entity.Name ?? string.Empty;
            command.Parameters.Add("@parent", SqlDbType.NVarChar, 38).Value = entity.Parent ?? string.Empty;
            command.Parameters.Add("@namespace", SqlDbType.NVarChar, 100).Value = entity.Namespace ?? string.Empty;
            // The runtime type's full name is stored, so a subclass records its own type rather
            // than General.
            command.Parameters.Add("@type", SqlDbType.NVarChar, 100).Value = entity.GetType().FullName;
            command.Parameters.Add("@index", SqlDbType.Int).Value = entity.Index;
            command.Parameters.Add("@updatetime", SqlDbType.DateTime).Value = entity.UpdateTime;
            command.Parameters.Add("@creator", SqlDbType.NVarChar, 38).Value = entity.Creator ?? string.Empty;
            command.Parameters.Add("@editor", SqlDbType.NVarChar, 38).Value = entity.Editor ?? string.Empty;
            command.Parameters.Add("@description", SqlDbType.NVarChar, -1).Value = entity.Description ?? string.Empty;
            command.Parameters.Add("@enable", SqlDbType.Bit).Value = entity.Enable;
            command.Parameters.Add("@deleted", SqlDbType.Bit).Value = entity.Deleted;
            command.Parameters.Add("@visible", SqlDbType.Bit).Value = entity.Visible;
            command.Parameters.Add("@locked", SqlDbType.Bit).Value = entity.Locked;
            command.Parameters.Add("@suspended", SqlDbType.Bit).Value = entity.Suspended;
            command.Parameters.Add("@grouping", SqlDbType.Bit).Value = entity.Grouping;
            command.Parameters.Add("@shared", SqlDbType.Bit).Value = entity.Shared;
            command.Parameters.Add("@attachments", SqlDbType.Int).Value = entity.Attachments;
            command.ExecuteNonQuery();

            // A null Visibility leaves the stored rows untouched. An empty list removes them all.
            if (entity.Visibility != null)
            {
                // The record's parameters are cleared and @id is added again so the reused command
                // carries only what the next statements use.
                command.Parameters.Clear();
                command.CommandText = "delete from [system.entity].[visibility] where [entityid]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                command.ExecuteNonQuery();
                command.CommandText = "insert into [system.entity].[visibility]([entityid],[userid]) values(@id,@userid)";
                // One parameter object is reused, and its value is changed for each insert.
                SqlParameter user = command.Parameters.Add("@userid", SqlDbType.NVarChar, 38);
                foreach (KeyValuePair<KeyValuePair<string, string>, bool> item in entity.Visibility)
                {
                    // Only pairs flagged true are stored. For example, three entries with one
                    // false write two rows.
                    if (!item.Value) continue;
                    user.Value = item.Key.Key;
                    command.ExecuteNonQuery();
                }
            }

            // 自定义属性: written anew, numbered in their order.
            command.Parameters.Clear();
            // Properties are always replaced, so Properties must not be null or Count throws. An
            // empty list deletes them all.
            command.CommandText = "delete from [system.entity].[property] where [entityid]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
            command.ExecuteNonQuery();
            command.CommandText = "insert into [system.entity].[property]([entityid],[id],[category],[name],[type],[value])"
                + " values(@id,@index,@category,@name,@type,@value)";
            // This @index is the entry's position in the list, not the record's Index, which was
            // cleared with the earlier parameters.
            SqlParameter index = command.Parameters.Add("@index", SqlDbType.Int);
            SqlParameter category = command.Parameters.Add("@category", SqlDbType.NVarChar, 200);
            SqlParameter name = command.Parameters.Add("@name", SqlDbType.NVarChar, 200);
            SqlParameter type = command.Parameters.Add("@type", SqlDbType.NVarChar, 20);
            SqlParameter value = command.Parameters.Add("@value", SqlDbType.NVarChar, -1);
            for (int i = 0; i < entity.Properties.Count; i++)
            {
                General.PropertyEntry property = entity.Properties[i];
                // Positions start at 0, so three properties are stored with ids 0, 1 and 2, and
                // Load reads them back in that order.
                index.Value = i;
                category.Value = property.Category ?? string.Empty;
                name.Value = property.Name ?? string.Empty;
                type.Value = property.Type ?? string.Empty;
                value.Value = property.Value ?? string.Empty;
                command.ExecuteNonQuery();
            }
            // Dirty 0 makes a later Save update rather than insert. The method either returns true
            // or throws.
            entity.Dirty = 0;
            return true;
        }

        /// <summary>
        /// Deletes the context's entity: to the recycle bin (deleted), or for good when physically.
        /// </summary>
        public bool Delete(SqlConnection connection, Context context, bool physically = false)
        {
            SqlCommand command = connection.CreateCommand();
            // By default the row is only flagged as deleted, so it can be restored. A physical
            // delete removes only the general row.
            command.CommandText = physically ? "delete from [system.entity].[general] where [id]=@id"
                : "update [system.entity].[general] set [deleted]=@deleted,[updatetime]=@updatetime where [id]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = ((General)context.Entity).ID;
            // Both @deleted and @updatetime are added in either case; the physical delete text
            // uses only @id.
            command.Parameters.Add("@deleted", SqlDbType.Bit).Value = true;
            command.Parameters.Add("@updatetime", SqlDbType.DateTime).Value = DateTime.Now;
            // True when a row with the ID existed; false when none did.
            return command.ExecuteNonQuery() > 0;
        }

        /// <summary>
        /// Moves the context's entity under the folder named by the parameter.
        /// </summary>
        public Context onMove(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                SqlCommand command = connection.CreateCommand();
                command.CommandText = "update [system.entity].[general] set [parent]=@parent,[updatetime]=@updatetime where [id]=@id";
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = ((General)context.Entity).ID;
                // The parameter's text becomes the new parent ID. A null Parameter throws here and
                // is reported as Failure.
                command.Parameters.Add("@parent", SqlDbType.NVarChar, 38).Value = context.Parameter.ToString();
                command.Parameters.Add("@updatetime", SqlDbType.DateTime).Value = DateTime.Now;
                // No matching ID gives Failure without an Exception.
                context.Result = command.ExecuteNonQuery() > 0 ? CommandResult.Success : CommandResult.Failure;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        public string GetName(SqlConnection connection, string id)
        {
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "select [name] from [system.entity].[general] where [id]=@id";
            command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = id;
            // ExecuteScalar gives null when no row matches and DBNull when the name is NULL; "as
            // string" turns both into an empty string.
            return (command.ExecuteScalar() as string) ?? string.Empty;
        }

        /// <summary>
        /// The list columns defined for a namespace (the user's own before the common ones).
        /// </summary>
        public List<General.FieldEntry> LoadFields(SqlConnection connection, string id, string ns, string user = "")
        {
            List<General.FieldEntry> fields = new List<General.FieldEntry>();
            SqlCommand command = connection.CreateCommand();
            // Sorting by user descending puts the user's own rows before the common rows with an
            // empty user. Both sets are returned, so a field defined in both appears twice. An
            // empty user returns only the common rows.
            command.CommandText = "select * from [system.entity].[field] where [namespace]=@namespace and ([user]=@user or [user]='') order by [user] desc,[index]";
            command.Parameters.Add("@namespace", SqlDbType.NVarChar, 100).Value = ns ?? string.Empty;
            command.Parameters.Add("@user", SqlDbType.NVarChar, 38).Value = user ?? string.Empty;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    fields.Add(new General.FieldEntry
                    {
                        ID = (string)reader["id"], Namespace = (string)reader["namespace"], Name = (string)reader["name"],
                        Width = (int)reader["width"], Index = (int)reader["index"], Visible = (bool)reader["visible"],
                        User = (string)reader["user"], Type = (string)reader["type"], Language = (string)reader["language"],
                    });
                }
            }
            // An unknown namespace gives an empty list rather than null.
            return fields;
        }
        #endregion
    }
}
