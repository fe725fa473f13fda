/*
 * Base class of every transaction document, serializable both by XmlSerializer and by data
 * contracts. It holds a header (date, number, people, flags, comment) and two row lists, one of
 * account rows and one of element rows. The constructor gives the lists and the listed name
 * strings non-null starting values. Voucher and NO's companions SN and the flags keep their
 * defaults of null, 0 and false. Copy returns a shallow clone of the whole document.
 */
using System;
using System.Xml.Serialization;
using System.Entity;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace System.Entity.Transaction
{
	/// <summary>
	/// Each XmlInclude lets XmlSerializer write and read that derived document wherever this base
	/// type is declared. A derived type left out of this list cannot be serialized through a
	/// General reference.
	/// </summary>
	[XmlInclude(typeof(Bill.General))]
	[XmlInclude(typeof(Voucher.General))]
	[XmlInclude(typeof(Transform.General))]
	[XmlInclude(typeof(Transfer.General))]
	[XmlInclude(typeof(Trade.General))]
	[XmlInclude(typeof(Payment.General))]
	[XmlInclude(typeof(Order.General))]
	[XmlInclude(typeof(Inventory.General))]
	[XmlInclude(typeof(Adjustment.General))]
	[XmlType(TypeName = "System.Entity.Transaction.General", Namespace = "http://erp.example/")]
	[DataContractAttribute()]
	public class General : System.Entity.General
	{
		/// <summary>
		/// The constructor leaves RowsPerPage at 0 and OwnerCompany at null.
		/// </summary>
		[DataMemberAttribute()]
		public System.Int32 RowsPerPage;

		[DataMemberAttribute()]
		public System.Entity.Company.General OwnerCompany;

		[XmlType(Namespace = "http://erp.example/")]
		[DataContractAttribute()]
		public class AccountRow
		{
			[DataMemberAttribute()]
			public string ID = string.Empty;

			[DataMemberAttribute()]
			public string Transaction = string.Empty;

			[DataMemberAttribute()]
			public string Account = string.Empty;

			[DataMemberAttribute()]
			public string AccountName = string.Empty;

			[DataMemberAttribute()]
			public int DC;

			[DataMemberAttribute()]
			public decimal Amount;

			[DataMemberAttribute()]
			public string Mem = string.Empty;

			[DataMemberAttribute()]
			public int RowNo;
			
			[DataMemberAttribute()]
			public string Currency = string.Empty;
			
			[DataMemberAttribute()]
			public string CurrencyName = string.Empty;

			[DataMemberAttribute()]
			public decimal ExchangeRate;
		}

		/// <summary>
		/// Unlike AccountRow, these string fields have no initializer, so they start null.
		/// </summary>
		[XmlType(Namespace = "http://erp.example/")]
		[DataContractAttribute()]
		public class ElementRow
		{
			[DataMemberAttribute()]
			public string ID;

			[DataMemberAttribute()]
			public string Transaction;

			[DataMemberAttribute()]
			public string Element;

			[DataMemberAttribute()]
			public string ElementName;

			[DataMemberAttribute()]
			public int DC;

			[DataMemberAttribute()]
			public decimal Amount;

			[DataMemberAttribute()]
			public string Mem;

			[DataMemberAttribute()]
			public int RowNo;
			
			[DataMemberAttribute()]
			public string Currency;
			
			[DataMemberAttribute()]
			public string CurrencyName;

			[DataMemberAttribute()]
			public decimal ExchangeRate;
		}

		[DataMemberAttribute()]
		public List<AccountRow> AccountList { get; set; }

		[DataMemberAttribute()]
		public List<ElementRow> ElementList { get; set; }

		[DataMemberAttribute()]
		public DateTime Datetime { get; set; }

		[DataMemberAttribute()]
		public bool Posting { get; set; }

		[DataMemberAttribute()]
		public string NO { get; set; }

		[DataMemberAttribute()]
		public int SN { get; set; }

		[DataMemberAttribute()]
		public string Voucher { get; set; }

		[DataMemberAttribute()]
		public string AuditorName { get; set; }

		[DataMemberAttribute()]
		public string Auditor { get; set; }

		[DataMemberAttribute()]
		public string Employee { get; set; }

		[DataMemberAttribute()]
		public string Organization { get; set; }

		[DataMemberAttribute()]
		public string EmployeeName { get; set; }

		[DataMemberAttribute()]
		public string OrganizationName { get; set; }

		[DataMemberAttribute()]
		public bool TickOff { get; set; }

		[DataMemberAttribute()]
		public bool Printed { get; set; }

		[DataMemberAttribute()]
		public bool Approved { get; set; }

		[DataMemberAttribute()]
		public string Comment { get; set; }

		public General()
		{
			// The lists are created here so callers can add rows at once. Copy below shares them
			// instead of duplicating them.
			this.AccountList = new List<AccountRow>();
			this.ElementList = new List<ElementRow>();
			// GetType returns the runtime type, so a derived document records its own namespace
			// and not this one.
			this.Namespace = this.GetType().Namespace;

			this.Datetime = DateTime.Today;
			// NO is the local time written as date, time and milliseconds joined by hyphens. Two
			// documents built within the same millisecond get the same NO.
			this.NO = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
			this.Auditor = string.Empty;
			this.Employee = string.Empty;
			this.Organization = string.Empty;
			this.AuditorName = string.Empty;
			this.EmployeeName = string.Empty;
			this.OrganizationName = string.Empty;
			this.Comment = string.Empty;
		}

		public new General Copy()
		{
			// MemberwiseClone is shallow. The copy shares AccountList, ElementList and
			// OwnerCompany with the original, so a row added to either list shows in both.
			return this.MemberwiseClone() as General;
		}
	}
}
