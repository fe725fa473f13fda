/*
 * Keeps IM accounts, each with a password, login flag, visibility flag and contact list, in a
 * Hashtable keyed by lower-cased user name, plus a list of offline messages. The whole object is
 * persisted with BinaryFormatter to IM.dat in the application base directory. The constructor
 * loads that file. Creating an account or changing a contact list saves at once. Sign-in and
 * sign-out flags and password updates only change memory until the next save.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Entity.IM;

namespace IM
{
	[Serializable]
	class Database
	{
		/// <summary>
		/// Because the class is Serializable, this path is written into the file along with the
		/// data.
		/// </summary>
		private string m_strFile = AppDomain.CurrentDomain.BaseDirectory + "IM.dat";
		private Hashtable database;
		internal ArrayList offlineMessages;
		
		public Database() 
		{
			database = new Hashtable();
			offlineMessages = new ArrayList();
			Load();
		}

		/// <summary>
		/// Returns true only for a new user whose save succeeded. An existing user always yields
		/// false.
		/// </summary>
		internal bool Add(string username, string password)
		{
			username = username.ToLower();
			if (database.Contains(username))
			{
				//用户已存于 IM.dat：登录已由服务校验，口令随之更新
				((ContactInfo)database[username]).password = password;
				return false;
			}
			else
			{
				database.Add(username, new ContactInfo(password, false));
				return Save();
			}
		}

		/// <summary>
		/// Returns false for an unknown user or a wrong password. Only a match sets the login and
		/// visibility flags.
		/// </summary>
		internal bool SignIn(string username, string password, bool visible)
		{
			username = username.ToLower();
			if (database.Contains(username))
			{
				if (((ContactInfo)database[username]).password == password)
				{
					((ContactInfo)database[username]).isLoggedIn = true;
					((ContactInfo)database[username]).visible = visible;
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}

		internal bool SignOut(string username)
		{
			username = username.ToLower();
			if (database.Contains(username))
			{
				((ContactInfo)database[username]).isLoggedIn = false;
				((ContactInfo)database[username]).visible = false;
				return true;
			}
			else
				return false;
		}

		internal bool ContactExists(string username)
		{
			username = username.ToLower();
			return database.Contains(username);
		}

		/// <summary>
		/// True only when both accounts exist and contact is already in the user's list.
		/// </summary>
		internal bool ContactExists(string username, string contact)
		{
			username = username.ToLower();
			contact = contact.ToLower();
			return (database.Contains(username)
				&& database.Contains(contact)
				&& ((ContactInfo)database[username]).contacts.Contains(contact));
		}

		internal bool IsLoggedIn(string username)
		{
			username = username.ToLower();
			return (database.Contains(username) && ((ContactInfo)database[username]).isLoggedIn);
		}

		internal bool IsVisible(string username)
		{
			username = username.ToLower();
			return database.Contains(username) && ((ContactInfo)database[username]).visible;
		}

		/// <summary>
		/// Fails when the user is unknown, the contact is already listed, or the contact has no
		/// account of its own. Otherwise it adds the contact and returns the result of Save.
		/// </summary>
		internal bool AddContact(string username, string contact)
		{
			username = username.ToLower();
			contact = contact.ToLower();
			if (database.Contains(username))
			{
				if (((ContactInfo)database[username]).contacts.Contains(contact))
					return false;
				else
				{
					if (database.Contains(contact))
					{
						if (!((ContactInfo)database[username]).contacts.Contains(contact))
							((ContactInfo)database[username]).contacts.Add(contact);
						return Save();
					}
				}
			}
			return false;
		}

		internal bool RemoveContact(string username, string contact)
		{
			username = username.ToLower();
			contact = contact.ToLower();
			if (database.Contains(username) && ((ContactInfo)database[username]).contacts.Contains(contact))
			{
				((ContactInfo)database[username]).contacts.Remove(contact);
				return Save();
			}
			else
				return false;
		}

		/// <summary>
		/// Returns the stored list itself, so changes made by a caller alter the live data but are
		/// not saved.
		/// </summary>
		internal ArrayList GetContacts(string username)
		{
			username = username.ToLower();
			if (database.Contains(username))
			{
				return ((ContactInfo)database[username]).contacts;
			}
			else
				return null;
		}

		/// <summary>
		/// Both collections are reset first, so a missing or unreadable file leaves empty tables
		/// and returns false.
		/// </summary>
		internal bool Load()
		{
			database = new Hashtable();
			offlineMessages = new ArrayList();
			try
			{
				FileStream fsOrder = new FileStream(m_strFile, FileMode.Open);
				BinaryFormatter format = new BinaryFormatter();
				// BinaryFormatter does not run the constructor of the object it rebuilds. Only its
				// two collections are copied into this instance.
				Database db = (Database)format.Deserialize(fsOrder);
				this.database = db.database;
				this.offlineMessages = db.offlineMessages;
				fsOrder.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		internal bool Save()
		{
			try
			{
				// FileMode.Create replaces any existing file, so every save rewrites the whole
				// state.
				FileStream fsOrder = new FileStream(m_strFile, FileMode.Create);
				BinaryFormatter format = new BinaryFormatter();
				format.Serialize(fsOrder, this); 
				fsOrder.Close();
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				return false;
			}
		}
	}
}
