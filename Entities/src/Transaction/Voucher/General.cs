/*
 * Defines the serializable voucher document: a Word string, a total Amount and a list of
 * Journalize lines, each holding an account, an integer DC, an amount and two booleans. The
 * constructor creates the list and sets Word to empty. Copy returns a shallow clone.
 */
using System.Xml.Serialization;
using System.Entity.Transaction;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace System.Entity.Transaction.Voucher
{
	[XmlType(TypeName = "System.Entity.Transaction.Voucher.General", Namespace = "http://erp.example/")]
	[DataContractAttribute()]
	public class General : System.Entity.Transaction.General
	{
		/// <summary>
		/// Posting and TickOff default to false, and DC and Amount default to zero. Nothing here
		/// checks that line amounts add up to the header Amount.
		/// </summary>
		[XmlType(Namespace = "http://erp.example/")]
		[DataContractAttribute()]
		public class Journalize
		{
			[DataMemberAttribute()]
			public string ID = string.Empty;

			[DataMemberAttribute()]
			public string Voucher = string.Empty;

			[DataMemberAttribute()]
			public string Transaction = string.Empty;

			[DataMemberAttribute()]
			public string Reference = string.Empty;

			[DataMemberAttribute()]
			public string Account = string.Empty;

			[DataMemberAttribute()]
			public string AccountName = string.Empty;

			[DataMemberAttribute()]
			public int DC;

			[DataMemberAttribute()]
			public string Explanation = string.Empty;

			[DataMemberAttribute()]
			public decimal Amount;

			[DataMemberAttribute()]
			public bool Posting;

			[DataMemberAttribute()]
			public bool TickOff;

			[DataMemberAttribute()]
			public int RowNo;
		}

		[DataMemberAttribute()]
		public List<Journalize> List { get; set; }

		[DataMemberAttribute()]
		public decimal Amount { get; set; }

		[DataMemberAttribute()]
		public string Word { get; set; }

		/// <summary>
		/// Amount is left at zero; it is not computed from the lines.
		/// </summary>
		public General()
		{
			this.List = new List<Journalize>();
			this.Namespace = this.GetType().Namespace;
			this.Word = string.Empty;
		}

		/// <summary>
		/// Clone and original share the same List of Journalize rows.
		/// </summary>
		public new General Copy()
		{
			return this.MemberwiseClone() as General;
		}
	}
}
