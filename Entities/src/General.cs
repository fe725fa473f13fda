/*
 * Defines the base record that entity types derive from, serialized through both
 * DataContractSerializer and XmlSerializer. The XmlInclude attributes let XmlSerializer write and
 * read each listed derived type where a General is declared. The constructor gives a new record a
 * braced GUID as ID, which makes IsReserved false, and marks it Dirty.New. Copy returns a shallow
 * clone, so reference members such as Visibility stay shared with the original.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace System.Entity
{
	[XmlInclude(typeof(Organization.General))]
	[XmlInclude(typeof(Transaction.General))]
	[XmlInclude(typeof(Transaction.Bill.General))]
	[XmlInclude(typeof(Transaction.Voucher.General))]
	[XmlInclude(typeof(Transaction.Transform.General))]
	[XmlInclude(typeof(Transaction.Transfer.General))]
	[XmlInclude(typeof(Transaction.Trade.General))]
	[XmlInclude(typeof(Transaction.Payment.General))]
	[XmlInclude(typeof(Transaction.Order.General))]
	[XmlInclude(typeof(Transaction.Inventory.General))]
	[XmlInclude(typeof(Transaction.Adjustment.General))]
	[XmlInclude(typeof(Repertory.General))]
	[XmlInclude(typeof(Employee.General))]
	[XmlInclude(typeof(Company.General))]
	[XmlInclude(typeof(ChartOfAccount.General))]
	[XmlInclude(typeof(ChartOfAccount.Account.General))]
	[XmlInclude(typeof(ChartOfAccount.Expense.General))]
	[XmlInclude(typeof(Item.General))]
	[XmlInclude(typeof(User.General))]
	[DataContractAttribute]
	public partial class General
	{
		public struct FieldEntry
		{
			public string ID;
			public string Namespace;
			public string Name;
			public Int32 Width;
			public Int32 Index;
			public bool Visible;
			public string User;
			public string Type;
			public string Language;
		}

		public struct PropertyEntry
		{
			public string ID;
			public string Category;
			public string Name;
			public string Type;
			public string Value;
		}

		[DataMemberAttribute()]
		public List<KeyValuePair<KeyValuePair<string, string>, bool>> Visibility { get; set; }

		[DataMemberAttribute()]
		public string ID { get; set; }

		[DataMemberAttribute()]
		public string Name { get; set; }

		[DataMemberAttribute()]
		public string Parent { get; set; }

		[DataMemberAttribute()]
		public string ParentName { get; set; }

		[DataMemberAttribute()]
		public string Namespace { get; set; }

		[DataMemberAttribute()]
		public Int32 Dirty { get; set; }

		[DataMemberAttribute()]
		public Int32 Index { get; set; }

		[DataMemberAttribute()]
		public DateTime CreateTime { get; set; }

		[DataMemberAttribute()]
		public DateTime UpdateTime { get; set; }

		[DataMemberAttribute()]
		public string Creator { get; set; }

		[DataMemberAttribute()]
		public string Editor { get; set; }

		[DataMemberAttribute()]
		public string CreatorName { get; set; }

		[DataMemberAttribute()]
		public string EditorName { get; set; }

		[DataMemberAttribute()]
		public string Description { get; set; }

		[DataMemberAttribute()]
		public bool Enable { get; set; }

		[DataMemberAttribute()]
		public bool Deleted { get; set; }

		[DataMemberAttribute()]
		public bool Visible { get; set; }

		[DataMemberAttribute()]
		public bool Locked { get; set; }

		[DataMemberAttribute()]
		public bool Suspended { get; set; }

		[DataMemberAttribute()]
		public bool Grouping { get; set; }

		[DataMemberAttribute()]
		public bool Shared { get; set; }

		[DataMemberAttribute()]
		public Int32 Attachments { get; set; }

		[DataMemberAttribute()]
		public object Tag { get; set; }

		[DataMemberAttribute()]
		public object Icon { get; set; }

		/// <summary>
		/// Derived from ID alone: an ID starting with "{", as the constructor makes, gives false,
		/// and any other ID, such as "entity.item.default", gives true. ID must not be null here,
		/// since IndexOf is called on it.
		/// </summary>
		[DataMemberAttribute()]
		public bool IsReserved
		{
			get
			{
				if (ID.IndexOf("{") == 0)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			// The empty setter lets the serializer assign this member, but the assigned value is
			// dropped and the result is always recomputed from ID.
			set { }
		}

		public General()
		{
			this.ID = "{" + Guid.NewGuid().ToString() + "}";
			// GetType() gives the runtime type, so a derived record stores its own namespace
			// rather than "System.Entity".
			this.Namespace = this.GetType().Namespace;
			// CreateTime and UpdateTime each read the clock separately, so on a new record they
			// can differ slightly.
			this.CreateTime = DateTime.Now;
			this.UpdateTime = DateTime.Now;
			this.Enable = true;
			this.Visible = true;
			this.Shared = false;
			this.Dirty = System.Entity.Dirty.New;
			this.Parent = string.Empty;
			this.Visibility = new List<KeyValuePair<KeyValuePair<string, string>, bool>>();
		}

		/// <summary>
		/// MemberwiseClone copies references, so the copy shares Visibility and any other list or
		/// object with the original, and adding to one list adds to the other.
		/// </summary>
		public General Copy()
		{
			return this.MemberwiseClone() as General;
		}
	}
}
