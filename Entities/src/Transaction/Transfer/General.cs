/*
 * Defines the serializable transfer document, which moves TransferRow lines from a source
 * organization and repertory to a target one. Each Source field has a matching Target field, and
 * each code has a matching Name field. The constructor sets every one of these strings to empty.
 * Copy returns a shallow clone that shares the row list with the original.
 */
using System.Xml.Serialization;
using System.Entity;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace System.Entity.Transaction.Transfer
{
	[XmlType(TypeName = "System.Entity.Transaction.Transfer.General", Namespace = "http://erp.example/")]
	[DataContractAttribute()]
	public class General : System.Entity.Transaction.General
	{
		/// <summary>
		/// Transfer line with item, quantity, price, amount and cost. Nothing here computes Amount
		/// from Quantity and Price. Strings default to empty and numbers to zero.
		/// </summary>
		[XmlType(Namespace = "http://erp.example/")]
		[DataContractAttribute()]
		public class TransferRow
		{
			[DataMemberAttribute()]
			public string ID = string.Empty;

			[DataMemberAttribute()]
			public string Transaction = string.Empty;

			[DataMemberAttribute()]
			public string Item = string.Empty;

			[DataMemberAttribute()]
			public string PN = string.Empty;

			[DataMemberAttribute()]
			public decimal Quantity;

			[DataMemberAttribute()]
			public decimal Price;

			[DataMemberAttribute()]
			public decimal Amount;

			[DataMemberAttribute()]
			public decimal Cost;

			[DataMemberAttribute()]
			public string Explanation = string.Empty;

			[DataMemberAttribute()]
			public string Spec = string.Empty;

			[DataMemberAttribute()]
			public int RowNo;
		}

		/// <summary>
		/// Set in the constructor, so it is non-null after new but not after a constructor-skipping
		/// deserialization.
		/// </summary>
		[DataMemberAttribute()]
		public System.Collections.Generic.List<TransferRow> List { get; set; }

		[DataMemberAttribute()]
		public string SourceOrganization { get; set; }

		[DataMemberAttribute()]
		public string TargetOrganization { get; set; }

		[DataMemberAttribute()]
		public string SourceRepertory { get; set; }

		[DataMemberAttribute()]
		public string TargetRepertory { get; set; }

		[DataMemberAttribute()]
		public bool Fix { get; set; }

		[DataMemberAttribute()]
		public string SourceOrganizationName { get; set; }

		[DataMemberAttribute()]
		public string TargetOrganizationName { get; set; }

		[DataMemberAttribute()]
		public string SourceRepertoryName { get; set; }

		[DataMemberAttribute()]
		public string TargetRepertoryName { get; set; }

		[DataMemberAttribute()]
		public bool I { get; set; }

		[DataMemberAttribute()]
		public bool O { get; set; }

		[DataMemberAttribute()]
		public decimal Amount { get; set; }

		/// <summary>
		/// Leaves Fix, I, O and Amount at their language defaults: false, false, false and zero.
		/// </summary>
		public General()
		{
			this.List = new List<TransferRow>();
			// Takes the namespace of the runtime type, so subclasses report their own.
			this.Namespace = this.GetType().Namespace;
			this.SourceOrganization = string.Empty;
			this.TargetOrganization = string.Empty;
			this.SourceRepertory = string.Empty;
			this.TargetRepertory = string.Empty;
			this.SourceOrganizationName = string.Empty;
			this.TargetOrganizationName = string.Empty;
			this.SourceRepertoryName = string.Empty;
			this.TargetRepertoryName = string.Empty;
		}

		/// <summary>
		/// Shallow clone: List and its rows are shared with the original.
		/// </summary>
		public new General Copy()
		{
			return this.MemberwiseClone() as General;
		}
	}
}
