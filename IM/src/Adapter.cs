/*
 * Links a user's employee and organization to transactions. Transmit splits an address of the form
 * user@database, looks up the user's employee and organization ids in that database, and resolves
 * their display names through getName on the same connection. For every attachment that is a
 * System.Entity.Transaction.General, it then starts an asynchronous update on a fresh connection
 * that writes those four values onto the transaction row. The looked-up values reach the updates
 * through locals that the anonymous methods capture, so the lookup must finish before any update
 * starts.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using CommandType = System.Data.CommandType;
using System.Entity.IM;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Text.RegularExpressions;

namespace IM {
    class Adapter {
        public static void Transmit(string To, List<object> attachments) {
            int iLength;
            string[] strArray;
            string sTo, DB;
            string Employee = string.Empty;
            string EmployeeName = string.Empty;
            string Organization = string.Empty;
            string OrganizationName = string.Empty;

            // For example, "alice@Sales" gives sTo "alice" and DB "Sales". Both "alice" and
            // "a@b@c" fail the two-part check below, so nothing happens.
            strArray = Regex.Split(To, "@", RegexOptions.IgnoreCase);
            iLength = strArray.Length;
            sTo = strArray[0];
            if(iLength != 2) {
                return;
            }
            DB = (string)strArray[1];

            SqlConnection connection = null;
            try {
                connection = Utility.OpenConnection(DB, true);
                using(SqlCommand command = connection.CreateCommand()) {
                    command.CommandText = string.Empty;
                    command.CommandText += " select employee,organization";
                    command.CommandText += " from [system.entity.user].general ";
                    command.CommandText += " where [UserName]=@username";
                    command.Parameters.Add("@username", SqlDbType.NVarChar, 38).Value = sTo;
                    using(SqlDataReader reader = command.ExecuteReader()) {
                        if(reader.Read()) {
                            Employee = (string)reader["employee"];
                            Organization = (string)reader["organization"];
                        }
                        else {
                            // Returning here still runs the finally block, so the connection is
                            // closed and no attachment is touched when the user is unknown.
                            return;
                        }
                        // The reader is closed before getName runs further commands on the same
                        // connection, because a SqlConnection normally allows only one open reader
                        // at a time.
                        reader.Close();
                        EmployeeName = getName(connection, Employee);
                        OrganizationName = getName(connection, Organization);
                    }
                }
            }
            finally {
                Utility.CloseConnection(connection);
            }

            foreach(object item in attachments) {
                if(item is System.Entity.Transaction.General) {
                    // BeginInvoke runs each update on a thread-pool thread, so Transmit returns
                    // without waiting and the updates may finish in any order.
                    ReceiveTransactionDelegate Delegate = new ReceiveTransactionDelegate(
                        delegate(SqlConnection cnn, string emp, string empName, string org, string orgName, System.Entity.Transaction.General entity) {
                            try {
                                if(cnn.State != ConnectionState.Open) {
                                    cnn.Open();
                                }

                                using(SqlCommand cmd = cnn.CreateCommand()) {
                                    cmd.CommandText = "update [system.entity.transaction].general";
                                    cmd.CommandText += " set employee=@employee";
                                    cmd.CommandText += ",employeename=@employeename";
                                    cmd.CommandText += ",organization=@organization";
                                    cmd.CommandText += ",organizationname=@organizationname";
                                    cmd.CommandText += " from [system.entity.transaction].general ";
                                    // Only rows with posting 0 change. An unknown id or an already
                                    // posted transaction affects zero rows and raises no error.
                                    cmd.CommandText += " where [id]=@id and [posting]=0";

                                    cmd.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = Employee;
                                    cmd.Parameters.Add("@employeename", SqlDbType.NVarChar, 100).Value = EmployeeName;
                                    cmd.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = Organization;
                                    cmd.Parameters.Add("@organizationname", SqlDbType.NVarChar, 100).Value = OrganizationName;
                                    cmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            finally {
                                Utility.CloseConnection(cnn);
                            }
                        });

                    // A separate connection is opened on the calling thread for each transaction
                    // and handed to the update, which opens it if needed and always closes it.
                    Delegate.BeginInvoke(Utility.OpenConnection(DB, false), Employee, EmployeeName, Organization, OrganizationName, item as System.Entity.Transaction.General,
                        delegate(IAsyncResult r) {
                            try {
                                // EndInvoke rethrows on the callback thread any exception raised
                                // by the update.
                                Delegate.EndInvoke(r);
                            }
                            finally {
                            }
                        }, null);
                }
            }
        }

        private delegate void ReceiveTransactionDelegate(SqlConnection connection, string Employee, string EmployeeName, string Organization, string OrganizationName, System.Entity.Transaction.General entity);

        /// <summary>
        /// Reads the name column of the first row in [system.entity].general whose id matches. It
        /// returns an empty string when no row matches, and null when the column holds DBNull,
        /// because of the as cast. The reader is closed in finally so the caller can run its next
        /// command on the same connection.
        /// </summary>
        static string getName(SqlConnection connection, string ID) {
            string retVal = string.Empty;
            SqlDataReader reader = null;
            try {
                SqlCommand command = connection.CreateCommand();
                command.CommandText = "select [name] from [system.entity].general where id=@id";
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = ID;
                reader = command.ExecuteReader();
                if(reader.Read()) {
                    retVal = reader["Name"] as string;
                }
            }
            finally {
                if(reader != null && !reader.IsClosed) {
                    reader.Close();
                }
            }
            return retVal;
        }
    }
}
