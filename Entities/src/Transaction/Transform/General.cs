/*
 * Defines the serializable transform document: a single repertory header with a list of
 * TransformRow lines, each carrying its own integer Flag. The constructor sets up the list and the
 * empty repertory strings. Copy returns a shallow clone whose list is shared.
 */
using System.Xml.Serialization;
using System.Entity;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace System.Entity.Transaction.Transform
{
	[XmlType(TypeName = "System.Entity.Transaction.Transform.General", Namespace = "http://erp.example/")]
	[DataContractAttribute()]
	public class General : System.Entity.Transaction.General
	{
		/// <summary>
		/// Unlike the trade and transfer rows, this row has a per-line Flag, which defaults to zero
		/// like the other numeric fields.
		/// </summary>
		[XmlType(Namespace = "http://erp.example/")]
		[DataContractAttribute()]
		public class TransformRow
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
			public string Explanation = string.Empty;

			[DataMemberAttribute()]
			public string Spec = string.Empty;

			[DataMemberAttribute()]
			public int Flag;

			[DataMemberAttribute()]
			public int RowNo;
		}

		[DataMemberAttribute()]
		public System.Collections.Generic.List<TransformRow> List { get; set; }

		[DataMemberAttribute()]
		public string Repertory { get; set; }

		[DataMemberAttribute()]
		public string RepertoryName { get; set; }

		[DataMemberAttribute()]
		public decimal Amount { get; set; }

		[DataMemberAttribute()]
		public bool IO { get; set; }

		public General()
		{
			// IO and Amount are left at false and zero.
			this.List = new List<TransformRow>();
			this.Namespace = this.GetType().Namespace;
			this.Repertory = string.Empty;
			this.RepertoryName = string.Empty;
		}

		/// <summary>
		/// MemberwiseClone does not copy List, so edits to rows through the copy affect the
		/// original.
		/// </summary>
		public new General Copy()
		{
			return this.MemberwiseClone() as General;
		}
	}
}
