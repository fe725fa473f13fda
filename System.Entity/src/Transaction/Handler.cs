/*
 * Runs commands against transaction records whose context entity is a General. Execute first
 * offers the context to any child handlers in order. If none reports Success and the result is
 * still Uncertained, it routes the command to a private operation. The database operations open a
 * connection from the context, set Success or Fail (with the exception) on the context, and
 * release the connection afterwards. The connection-level Load and Save build on the base class's
 * handling of the common entity fields. They add the transaction header row and two line tables,
 * account lines and element lines, which Save rewrites inside one SQL transaction. Posting wraps a
 * stored procedure and turns any return value other than 1 into an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;

namespace System.Entity.Transaction
{
    public class Handler : System.Entity.Handler, IHandler
    {
        /// <summary>
        /// Created on first read of IHandlerCollection. Execute treats null as "no child handlers"
        /// and never creates the list itself.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        #region IHandler

        /// <summary>
        /// Returns the same list on every call, so handlers added to it by callers are the ones
        /// Execute tries.
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                // Lazy creation lets callers add child handlers without checking for null first.
                if (this.m_IHandlerCollection == null)
                {
                    this.m_IHandlerCollection = new List<IHandler>();
                }

                return this.m_IHandlerCollection;
            }
        }

        /// <summary>
        /// Every path returns a context; errors inside the database operations are stored on the
        /// context rather than thrown.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            // Contexts for other entity types pass through untouched, so their Result is whatever
            // the caller set.
            if (!(context.Entity is General))
            {
                return context;
            }

            if (this.m_IHandlerCollection != null)
            {
                // Children run in list order, and the first one whose returned context reports
                // Success ends Execute. Only the local context variable is returned, so a child
                // must change this same object for its result to reach the caller.
                foreach (IHandler item in (this.m_IHandlerCollection))
                {
                    if (item.Execute(context).Result == CommandResult.Success)
                    {
                        return context;
                    }
                }
            }

            // Only an Uncertained result is handled here. If a child left Fail or any other value,
            // the context is returned as it is.
            if (context.Result == CommandResult.Uncertained)
            {
                switch (context.Command)
                {

                    // Create, Load and Save set Result and Exception on the context themselves, so
                    // their bool return values are not needed here.
                    case Infrastructure.CommandType.Create:
                        Create(context);
                        break;

                    // Import, Load and LoadForEdit all read the same header and line data from the
                    // database.
                    case Infrastructure.CommandType.Import:
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.LoadForEdit:
                        Load(context);
                        break;

                    case Infrastructure.CommandType.Update:
                    case Infrastructure.CommandType.Save:
                        Save(context);
                        break;

                    // Delete and Reference hand back the context object they were given.
                    case Infrastructure.CommandType.Delete:
                        context = OnDelete(context);
                        break;

                    case Infrastructure.CommandType.Reference:
                        context = OnReference(context);
                        break;

                    // IC and Query do work only when Tag's text is "IC"; otherwise the result
                    // stays Uncertained. A null Tag throws here, outside any try block, so the
                    // exception leaves Execute.
                    case Infrastructure.CommandType.IC:
                    case Infrastructure.CommandType.Query:
                        if (context.Tag.ToString() == "IC")
                        {
                            context = OnIC(context);
                        }
                        break;

                }
            }

            return context;
        }

        #endregion
        #region Handle
        /// <summary>
        /// Reads the rows of [$ic] that belong to one transaction, found by matching the "Key"
        /// parameter against either its number or its id. The rows go into context.Data as a table
        /// named "Data".
        /// </summary>
        private Context OnIC(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                // With no Parameter, nothing is queried, yet the result is still reported as
                // Success and Data is left as it was.
                if (context.Parameter != null)
                {
                    System.Data.DataTable table = new System.Data.DataTable("Data");
                    // Parameter must be a List<KeyValuePair<string, object>>, or the cast throws
                    // and the result becomes Fail. If there is no "Key" entry, Find returns a
                    // default pair whose Value is null. ADO.NET does not send a parameter with a
                    // null Value, so the query fails with a missing-parameter error.
                    KeyValuePair<string, object> kvp = ((List<KeyValuePair<string, object>>)context.Parameter).Find(i => i.Key == "Key");

                    SqlCommand command = connection.CreateCommand();
                    command.CommandText = @" declare @transaction guid ";
                    command.CommandText += @" select @transaction=id from [system.entity.transaction].general ";
                    // If no row matches, @transaction stays NULL and the second select returns no
                    // rows, leaving an empty table in Data.
                    command.CommandText += @" where [no]=@key or [id]=@key ";
                    command.CommandText += @" select * from [system.entity.transaction].[$ic]  where [transaction]=@transaction ";
                    command.Parameters.Add("@key", System.Data.SqlDbType.NVarChar, 38).Value = kvp.Value;
                    // The first select only assigns a variable and produces no result set, so the
                    // reader's first result set is the [$ic] rows.
                    System.Data.SqlClient.SqlDataReader dr = command.ExecuteReader();
                    table.Load(dr);
                    dr.Close();
                    context.Data = table;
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
                // Runs on success and on failure alike. If OpenConnection threw, connection is
                // still null when it is passed here.
                CloseConnection(connection);
            }
            return context;
        }
        /// <summary>
        /// Fills Data with a "Source" table of the entities that reference this one, and Value with
        /// a "Target" table of the entities this one references. Each row holds id, name and
        /// namespace.
        /// </summary>
        private Context OnReference(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                DataTable table = new DataTable("Source");
                // The type check in Execute ensures the entity is a General, so this cast does not
                // yield null on that path.
                General entity = context.Entity as General;
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.CommandText = @" select id,[name],[namespace] ";
                command.CommandText += @" from [system.entity].general ";
                command.CommandText += @" where id in ( ";
                command.CommandText += @"             select [source] ";
                command.CommandText += @"             from [system.entity.transaction].[reference]";
                command.CommandText += @"            where [target]=@id )  ";
                // The sort applies to the outer rows from [system.entity].general, so it orders by
                // those entities' update times.
                command.CommandText += @" order by [updatetime] asc";
                // This parameter stays on the command and is reused by the second query below.
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                table.Load(command.ExecuteReader());
                context.Data = table;


                // The same command object is reused with new text, so @id still carries entity.ID.
                table = new DataTable("Target");
                command.CommandText = @" select id,[name],[namespace] ";
                command.CommandText += @" from [system.entity].general ";
                command.CommandText += @" where id in ( ";
                command.CommandText += @"             select [target] ";
                command.CommandText += @"             from [system.entity.transaction].[reference]";
                command.CommandText += @"            where [source]=@id )  ";
                command.CommandText += @" order by [updatetime] asc";
                table.Load(command.ExecuteReader());
                context.Value = table;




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

        /// <summary>
        /// The base Delete does the work. If it returns false without throwing, Result stays
        /// Uncertained rather than becoming Fail.
        /// </summary>
        private Context OnDelete(Context context)
        {
            SqlConnection connection = null;
            try
            {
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
                CloseConnection(connection);
            }
            return context;
        }


        /// <summary>
        /// Runs the posting stored procedure for one transaction on behalf of an auditor. It
        /// returns true only when the procedure's return value is 1.
        /// </summary>
        private bool Posting(System.Data.SqlClient.SqlConnection connection, string Transaction, string Auditor)
        {
            try
            {
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = @"[system.entity.transaction].[posting]";
                // The return value and the @message output are read after ExecuteNonQuery, so both
                // must be declared with these directions before the call.
                command.Parameters.Add("@return_value", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                command.Parameters.Add("@transaction", System.Data.SqlDbType.NVarChar, 38).Value = Transaction;
                command.Parameters.Add("@auditor", System.Data.SqlDbType.NVarChar, 38).Value = Auditor;

                command.Parameters.Add("@message", System.Data.SqlDbType.NVarChar, 1000).Direction = System.Data.ParameterDirection.Output;

                command.ExecuteNonQuery();
                // The value is compared as text, so a return value of 1 is the only success. Any
                // other value, such as 0 or -1, raises an exception carrying the procedure's
                // message.
                if (command.Parameters["@return_value"].Value.ToString() == "1")
                {
                    return true;
                }
                else
                {
                    throw new Exception(command.Parameters["@message"].Value.ToString());
                }

            }
            catch (Exception)
            {
                // Rethrows with the original stack, so callers see the database or procedure error
                // directly.
                throw;
            }

        }
        #endregion

        #region Function

        /// <summary>
        /// Prepares a new, unsaved entry in memory from the current entity and nothing is written
        /// to the database. The entry is returned in context.Data as the same object that was on
        /// the context.
        /// </summary>
        private bool Create(Context context)
        {
            try
            {
                General entity = new General();
                entity = (General)context.Entity;
                // This must run before the ID is replaced, because it reads the old ID. For
                // example, if the current entity is a group with ID G, the new entry gets Parent
                // G. If it is an ordinary item, the new entry keeps that item's parent and becomes
                // its sibling.
                entity.Parent = entity.Grouping ? entity.ID : entity.Parent;

                entity.ID = Utility.NewGUID();
                entity.Name = string.Empty;

                // Parameter must be a boxed bool that says whether the new entry is a group. Any
                // other value throws, and the catch block turns that into Fail.
                entity.Grouping = (bool)context.Parameter;
                User.General user = context.User;
                entity.Creator = user.ID;
                entity.CreatorName = user.Name;
                entity.Editor = user.ID;
                entity.EditorName = user.Name;
                // Marking the entry New, with index 0 and empty name, lets later code tell it
                // apart from a loaded record.
                entity.Dirty = System.Entity.Dirty.New;
                entity.Index = 0;
                user = null;

                context.Data = entity;
                context.Result = CommandResult.Success;

                return true;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
                context.Exception = ex;

            }
            return false;
        }
        /// <summary>
        /// The voucher on the context is read from the database (header and lines) and returned.
        /// </summary>
        private bool Load(Context context)
        {
            try
            {
                General entity = new General();
                entity = (General)context.Entity;
                // The using block disposes the connection instead of calling CloseConnection, so
                // it is released even when Load throws.
                using (SqlConnection connection = OpenConnection(context)) Load(connection, entity);
                // Data refers to the same entity object that was on the context, now filled from
                // the database.
                context.Data = entity;

                context.Result = CommandResult.Success;
                return true;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
                context.Exception = ex;

            }
            return false;

        }
        /// <summary>
        /// Save through the context writes the voucher (header and lines) and reports success.
        /// </summary>
        private bool Save(Context context)
        {
            try
            {
                // No SQL transaction is passed in, so the connection-level Save begins its own and
                // commits or rolls it back.
                using (SqlConnection connection = OpenConnection(context)) Save(connection, (General)context.Entity);

                context.Result = CommandResult.Success;
                return true;

            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Fail;
                context.Exception = ex;

            }
            return false;

        }

        /// <summary>
        /// Reads the base fields, then the transaction header, then the account and element lines.
        /// Exceptions go to the caller, and the context-level Load turns them into Fail.
        /// </summary>
        protected bool Load(System.Data.SqlClient.SqlConnection connection, General entity)
        {
            try
            {
                // If the base load reports false, the transaction header and lists are left
                // untouched.
                if (!base.Load(connection, entity))
                {
                    return false;
                }
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"select * from [system.entity.transaction].[general] where [id]=@id";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                using (System.Data.SqlClient.SqlDataReader dr = command.ExecuteReader())
                {
                    // If no transaction header row exists, the method still returns true, with
                    // only the base fields loaded and the lists left unchanged.
                    if (dr.Read())
                    {
                        // Each column is cast directly, so a NULL in any of them throws
                        // InvalidCastException. Approved is the only column checked for NULL
                        // first.
                        entity.ID = ((string)(dr["ID"]));
                        entity.Auditor = ((string)(dr["auditor"]));
                        entity.Employee = ((string)(dr["employee"]));
                        entity.Organization = ((string)(dr["organization"]));
                        entity.AuditorName = ((string)(dr["auditorname"]));
                        entity.EmployeeName = ((string)(dr["employeename"]));
                        entity.OrganizationName = ((string)(dr["organizationname"]));
                        entity.Voucher = ((string)(dr["voucher"]));

                        entity.NO = ((string)(dr["No"]));
                        entity.SN = ((int)(dr["SN"]));
                        entity.Datetime = ((System.DateTime)(dr["datetime"]));
                        entity.Posting = ((bool)(dr["posting"]));
                        entity.TickOff = ((bool)(dr["tickoff"]));
                        entity.Printed = ((bool)(dr["printed"]));
                        entity.Comment = ((string)(dr["comment"]));

                        entity.Voucher = ((string)(dr["voucher"]));

                        if (!Convert.IsDBNull(dr["Approved"]))
                        {
                            entity.Approved = ((bool)(dr["Approved"]));
                        }
                        // The header reader must be closed before the same connection can open the
                        // line readers. Without multiple active result sets, a SqlConnection
                        // allows only one open reader.
                        dr.Close();
                        // Lists are cleared first so that loading again into the same entity does
                        // not duplicate rows.
                        entity.AccountList.Clear();
                        command.CommandText = @"select * from [system.entity.transaction].[accountlist] where [transaction]=@id order by [rowno] asc ";
                        using (System.Data.SqlClient.SqlDataReader dr2 = command.ExecuteReader())
                        {
                            while (dr2.Read())
                            {
                                General.AccountRow row = new General.AccountRow();
                                row.ID = ((string)(dr2["id"]));
                                // Each line's Transaction is taken from the entity, not from the
                                // row, so it always matches the loaded header.
                                row.Transaction = entity.ID;
                                row.Account = ((string)(dr2["account"]));
                                row.AccountName = ((string)(dr2["accountname"]));
                                row.DC = ((int)(dr2["dc"]));
                                row.Amount = ((decimal)(dr2["amount"]));
                                row.Mem = ((string)(dr2["mem"]));
                                row.RowNo = ((int)(dr2["rowno"]));
                                row.Currency = ((string)(dr2["Currency"]));
                                row.CurrencyName = ((string)(dr2["CurrencyName"]));
                                row.ExchangeRate = ((decimal)(dr2["ExchangeRate"]));
                                entity.AccountList.Add(row);
                            }
                            dr2.Close();

                        }
                        // The element lines are read the same way as the account lines, reusing
                        // @id and ordering by stored row number.
                        entity.ElementList.Clear();
                        command.CommandText = @"select * from [system.entity.transaction].[elementlist] where [transaction]=@id order by [rowno] asc ";
                        using (System.Data.SqlClient.SqlDataReader dr2 = command.ExecuteReader())
                        {
                            while (dr2.Read())
                            {
                                General.ElementRow row = new General.ElementRow();
                                row.ID = ((string)(dr2["id"]));
                                row.Transaction = entity.ID;
                                row.Element = ((string)(dr2["element"]));
                                row.ElementName = ((string)(dr2["elementname"]));
                                row.DC = ((int)(dr2["dc"]));
                                row.Amount = ((decimal)(dr2["amount"]));
                                row.Mem = ((string)(dr2["mem"]));
                                row.RowNo = ((int)(dr2["rowno"]));

                                row.Currency = ((string)(dr2["Currency"]));
                                row.CurrencyName = ((string)(dr2["CurrencyName"]));
                                row.ExchangeRate = ((decimal)(dr2["ExchangeRate"]));

                                entity.ElementList.Add(row);
                            }
                            dr2.Close();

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
        /// <summary>
        /// When a transaction is passed in, the caller owns it: this method neither commits nor
        /// rolls it back, even when it fails. Only a transaction it begins itself is committed or
        /// rolled back here.
        /// </summary>
        protected bool Save(System.Data.SqlClient.SqlConnection connection, General entity, System.Data.SqlClient.SqlTransaction transaction = null)
        {
            bool ownsTransaction = false;
            try
            {
                if (transaction == null)
                {
                    transaction = connection.BeginTransaction();
                    ownsTransaction = true;

                }

                // Returning false here rolls back a locally begun transaction.
                if (!base.Save(connection, entity, transaction))
                {
                    if (transaction != null & ownsTransaction == true)
                    {
                        transaction.Rollback();
                    }
                    return false;
                }
                // The header is written by the update stored procedure after the base save has
                // succeeded, inside the same transaction.
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = @"[system.entity.transaction].[update]";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@employee", System.Data.SqlDbType.NVarChar, 38).Value = entity.Employee;
                command.Parameters.Add("@employeename", System.Data.SqlDbType.NVarChar, 100).Value = entity.EmployeeName;
                command.Parameters.Add("@organization", System.Data.SqlDbType.NVarChar, 38).Value = entity.Organization;
                // Null organization names and vouchers are sent as empty strings, so the database
                // never receives NULL for them.
                command.Parameters.Add("@organizationname", System.Data.SqlDbType.NVarChar, 100).Value = (entity.OrganizationName == null ? string.Empty : entity.OrganizationName);
                command.Parameters.Add("@no", System.Data.SqlDbType.NVarChar, 38).Value = entity.NO;
                command.Parameters.Add("@datetime", System.Data.SqlDbType.DateTime).Value = entity.Datetime;
                // A size of -1 maps to nvarchar(max), so the comment text has no length limit.
                command.Parameters.Add("@comment", System.Data.SqlDbType.NVarChar, -1).Value = entity.Comment;
                command.Parameters.Add("@approved", System.Data.SqlDbType.Bit).Value = entity.Approved;
                command.Parameters.Add("@Voucher", System.Data.SqlDbType.NVarChar, 38).Value = (entity.Voucher == null ? string.Empty : entity.Voucher);

                command.ExecuteNonQuery();

                // Account lines are replaced as a whole set: every stored line is deleted, then
                // the current list is inserted. Lines removed from the list disappear from the
                // database.
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"delete from [system.entity.transaction].[accountlist] where [transaction]=@transaction";
                command.Parameters.Clear();
                command.Parameters.Add("@transaction", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.ExecuteNonQuery();

                // RowNo is stored as the 1-based position in the list, not the row's own RowNo.
                // For example, rows holding RowNo 5, 2 and 9 in that order are stored as 1, 2 and
                // 3.
                int i = 0;
                foreach (General.AccountRow row in entity.AccountList)
                {
                    i++;
                    command.CommandText = @"insert [system.entity.transaction].[accountlist]([id],[transaction],[Account],[AccountName],[DC],[Amount],Mem,[RowNo],Currency,CurrencyName,ExchangeRate)";
                    command.CommandText += @" select @id,@transaction,@account,@accountname,@dc,@amount,@mem,@rowno,@Currency,@CurrencyName,@ExchangeRate";
                    command.Parameters.Clear();
                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = row.ID;
                    // The row's own Transaction value is inserted, not entity.ID. A line must
                    // therefore carry the entity's ID to be found by the next delete and load,
                    // which filter on entity.ID.
                    command.Parameters.Add("@transaction", System.Data.SqlDbType.NVarChar, 38).Value = row.Transaction;
                    command.Parameters.Add("@account", System.Data.SqlDbType.NVarChar, 38).Value = row.Account;
                    command.Parameters.Add("@accountname", System.Data.SqlDbType.NVarChar, 38).Value = row.AccountName;
                    command.Parameters.Add("@dc", System.Data.SqlDbType.Int).Value = row.DC;
                    command.Parameters.Add("@amount", System.Data.SqlDbType.Decimal).Value = row.Amount;
                    command.Parameters.Add("@mem", System.Data.SqlDbType.NVarChar, 38).Value = row.Mem;
                    command.Parameters.Add("@rowno", System.Data.SqlDbType.Int).Value = i;
                    command.Parameters.Add("@Currency", System.Data.SqlDbType.NVarChar, 38).Value = row.Currency;
                    command.Parameters.Add("@CurrencyName", System.Data.SqlDbType.NVarChar, 100).Value = (row.CurrencyName == null ? string.Empty : row.CurrencyName);
                    command.Parameters.Add("@ExchangeRate", System.Data.SqlDbType.Decimal).Value = row.ExchangeRate;
                    command.ExecuteNonQuery();
                }


                // Element lines follow the same delete-then-insert cycle as the account lines and
                // use the same command.
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"delete from [system.entity.transaction].[elementlist] where [transaction]=@transaction";
                command.Parameters.Clear();
                command.Parameters.Add("@transaction", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.ExecuteNonQuery();

                // The counter restarts so that element lines are also numbered from 1.
                i = 0;
                foreach (General.ElementRow row in entity.ElementList)
                {
                    i++;
                    command.CommandText = @"insert [system.entity.transaction].[elementlist]([id],[transaction],[Element],[ElementName],[DC],[Amount],Mem,[RowNo],Currency,CurrencyName,ExchangeRate)";
                    command.CommandText += @" select @id,@transaction,@element,@elementname,@dc,@amount,@mem,@rowno,@Currency,@CurrencyName,@ExchangeRate";
                    command.Parameters.Clear();
                    command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = row.ID;
                    command.Parameters.Add("@transaction", System.Data.SqlDbType.NVarChar, 38).Value = row.Transaction;
                    command.Parameters.Add("@element", System.Data.SqlDbType.NVarChar, 38).Value = row.Element;
                    command.Parameters.Add("@elementname", System.Data.SqlDbType.NVarChar, 38).Value = row.ElementName;
                    command.Parameters.Add("@dc", System.Data.SqlDbType.Int).Value = row.DC;
                    command.Parameters.Add("@amount", System.Data.SqlDbType.Decimal).Value = row.Amount;
                    command.Parameters.Add("@mem", System.Data.SqlDbType.NVarChar, 38).Value = row.Mem;
                    command.Parameters.Add("@rowno", System.Data.SqlDbType.Int).Value = i;
                    command.Parameters.Add("@Currency", System.Data.SqlDbType.NVarChar, 38).Value = row.Currency;
                    command.Parameters.Add("@CurrencyName", System.Data.SqlDbType.NVarChar, 100).Value = (row.CurrencyName == null ? string.Empty : row.CurrencyName);
                    command.Parameters.Add("@ExchangeRate", System.Data.SqlDbType.Decimal).Value = row.ExchangeRate;
                    command.ExecuteNonQuery();

                }

                // Commit happens only after the header and both line sets have been written, so a
                // locally owned transaction saves all of them or none.
                if (transaction != null & ownsTransaction == true)
                {
                    transaction.Commit();
                }
                return true;

            }
            catch (Exception ex)
            {
                // Rolls back only a transaction this method began, then rethrows so the
                // context-level Save records Fail.
                if (transaction != null & ownsTransaction == true)
                {
                    transaction.Rollback();
                }

                throw ex;
            }
        }

        /// <summary>
        /// Takes the transaction id from the context entity and the auditor from the context user.
        /// If either is not of the expected type, the as cast gives null and reading ID throws.
        /// </summary>
        protected bool Posting(System.Data.SqlClient.SqlConnection connection, Context context)
        {
            string Transaction = (context.Entity as General).ID;
            string Auditor = (context.User as User.General).ID;
            return Posting(connection, Transaction, Auditor);

        }

        /// <summary>
        /// Lists the group entries directly under the given entity whose namespace starts with the
        /// entity's namespace, excluding deleted and hidden entries. Only ID, Name and Namespace
        /// are filled in each result.
        /// </summary>
        protected List<General> LoadDirectory(SqlConnection connection, General entity)
        {
            try
            {

                List<General> list = new List<General>();
                System.Data.SqlClient.SqlCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"select a.* from [system.entity.transaction].[view] a ";
                command.CommandText += @" where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=1 ";
                // CHARINDEX(...)=1 is a prefix test. For example, namespace "A" matches rows in
                // "A" and "A.B", but not "B.A".
                command.CommandText += @" and [parent]=@id and CHARINDEX(@namespace,a.[namespace])=1 ";
                // Newest first by date, then by serial number, with groups ahead of items and then
                // by index.
                command.CommandText += @" order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";
                command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
                command.Parameters.Add("@namespace", System.Data.SqlDbType.NVarChar, 38).Value = entity.Namespace;
                SqlDataReader dr = command.ExecuteReader();
                while (dr.Read())
                {
                    General g = new General();
                    g.ID = ((string)(dr["ID"]));
                    g.Name = ((string)(dr["Name"]));
                    g.Namespace = ((string)(dr["Namespace"]));
                    list.Add(g);
                }

                dr.Close();

                return list;

            }
            catch
            {
                throw;
            }

        }
        #endregion
    }
}
