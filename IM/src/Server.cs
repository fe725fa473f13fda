/*
 * Runs the messaging service as one shared object. Execute builds the caller's address from the
 * user name, "@" and the database name, then sends each command to a method that passes through to
 * the Database loaded at construction. A letter for a logged-in recipient waits in the in-memory
 * letters list until that user's Receive takes it. Any other letter joins the database's
 * offlineMessages queue, which is capped at 100 and saved, until ReceiveOffline drains it. The
 * Instance singleton lets every caller share one letters list.
 */
using System;
using System.Collections;
using Infrastructure;
using System.Entity.IM;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace IM {
    public class Server : MarshalByRefObject, Infrastructure.IMessenger {
        private static Server _Instance = null;
        private static readonly object _lock = new object();

        private Database database = new Database();
        /// <summary>
        /// Holds letters for online recipients in arrival order. Send appends and Receive removes,
        /// both under a lock on this list, because all callers share it.
        /// </summary>
        private ArrayList letters = new ArrayList();

        //最多保存100条离线消息
        private const int maxOfflineMessages = 100;

        public Server() {
            database.Load();
        }

        public static Server Instance {
            get {
                lock(_lock) {
                    if(_Instance == null) {
                        _Instance = new Server();
                    }
                    return _Instance;
                }
            }
        }

        /// <summary>
        /// Every recognised command is answered with Success, and its return value goes in Value.
        /// An unrecognised Tag falls through the switch, and the context comes back unchanged.
        /// </summary>
        public Context Execute(Context context) {
            string cmd = context.Tag.ToString();//command
            string data = string.Empty;
            if(context.Parameter != null) {
                data = context.Parameter.ToString();
            }
            // Example: user alice on database erp gives "alice@erp". This string is the owner key
            // for the contact and mail commands below.
            string user = context.User.UserName + "@" + context.Database;

            switch(cmd) {
                case "IsLoggedIn":
                    context.Result = CommandResult.Success;
                    context.Value = IsLoggedIn(data);
                    break;
                case "IsVisible":
                    context.Result = CommandResult.Success;
                    context.Value = IsVisible(data);
                    break;
                case "AddContact"://数据要素为联系人
                    context.Result = CommandResult.Success;
                    context.Value = AddContact(user, data);
                    break;
                case "RemoveContact":
                    context.Result = CommandResult.Success;
                    context.Value = RemoveContact(user, data);
                    break;
                case "GetContacts":
                    context.Result = CommandResult.Success;
                    context.Value = GetContacts(user);
                    break;
                case "Send":
                    context.Result = CommandResult.Success;
                    Letter sent = context.Data as Letter;
                    // A letter counts as sent only if it exists, its From matches the caller
                    // ignoring case, and Send accepts it. Because of the && order, Send never runs
                    // for a missing or mismatched letter. In that case Value is false while Result
                    // stays Success.
                    context.Value = sent != null && string.Equals(sent.From, user, StringComparison.OrdinalIgnoreCase) && Send(sent);
                    break;
                case "Receive":
                    context.Result = CommandResult.Success;
                    context.Value = Receive(user);
                    break;
                case "ReceiveOffline":
                    context.Result = CommandResult.Success;
                    context.Value = ReceiveOffline(user);
                    break;
            }
            return context;
        }

        public bool SignUp(string username, string password) {
            return database.Add(username, password);
        }

        public bool SignIn(string username, string password, bool visible) {
            return database.SignIn(username, password, visible);
        }

        public bool SignOut(string username) {
            return database.SignOut(username);
        }

        public bool IsLoggedIn(string username) {
            return database.IsLoggedIn(username);
        }

        public bool IsVisible(string username) {
            return database.IsVisible(username);
        }

        public bool AddContact(string username, string contact) {
            if(database.AddContact(username, contact)) {
                // Checks the reverse direction, whether contact already lists username. So the
                // request letter goes out only when the first of the two users adds the other.
                if(!database.ContactExists(contact, username)) {
                    Send(new Letter(username + " 已添加您为好友!", username, contact, Letter.MSG_REQUEST, string.Empty));
                }
                return true;
            }
            return false;
        }

        public bool RemoveContact(string username, string contact) {
            return database.RemoveContact(username, contact);
        }

        public ArrayList GetContacts(string username) {
            return database.GetContacts(username);
        }

        public bool Send(string message, string from, string to) {
            return Send(new Letter(message, from, to, string.Empty, string.Empty));
        }

        public bool Send(Letter letter) {
            if(!database.ContactExists(letter.To)) {
                return false;
            }

            //转发
            if(letter.Type == Letter.MSG_TRANSMIT) {
                Adapter.Transmit(letter.To, (List<object>)letter.Attachments);
            }

            //寄信
            if(database.IsLoggedIn(letter.To)) {
                //目标用户在线，则直接放入投递信箱等待接收
                lock(letters) {
                    letters.Add(letter);
                }
            }
            else {
                //目标用户不在线，则放入数据库中等待接收
                database.offlineMessages.Add(letter);
                // Keeps at most 100 letters across all users by dropping the oldest. For example,
                // the 101st letter pushes out the first. Save follows each offline letter.
                if(database.offlineMessages.Count > maxOfflineMessages) {
                    database.offlineMessages.RemoveAt(0);
                }
                database.Save();
            }
            return true;
        }

        /// <summary>
        /// Each call removes and returns at most one letter, the oldest for to, compared
        /// case-insensitively. When nothing is waiting, it returns a letter with all-empty fields
        /// rather than null.
        /// </summary>
        public Letter Receive(string to) {
            //读信
            lock(letters) {
                for(int i = 0, ilen = letters.Count; i < ilen; i++) {
                    Letter letter = letters[i] as Letter;
                    if(letter.To.ToLower() == to.ToLower()) {
                        letters.RemoveAt(i);
                        return letter;
                    }
                }
            }
            return new Letter(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        public ArrayList ReceiveOffline(string to) {
            int len = database.offlineMessages.Count;
            ArrayList offlineMessages = new ArrayList();
            // Removing at i and then stepping i and len back re-examines the letter that slid into
            // slot i. Example: with letters for bob at slots 0 and 1, the second letter moves to
            // slot 0 and is checked on the next pass.
            for(int i = 0; i < len; i++) {
                Letter letter = database.offlineMessages[i] as Letter;
                if(letter.To != null && letter.To.ToLower() == to.ToLower()) {
                    offlineMessages.Add(letter);
                    database.offlineMessages.RemoveAt(i);
                    i--;
                    len--;
                }
            }
            if(offlineMessages.Count > 0) {
                database.Save();
            }
            return offlineMessages;
        }
    }
}
