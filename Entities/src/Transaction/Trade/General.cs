/*
 * Defines the serializable header-and-rows document for trade transactions, extending the shared
 * transaction base with party, repertory, money and write-off fields plus a list of TradeRow
 * lines. The constructor fills strings with empty values and sets the defaults Type "AR", Flag 1
 * and ExchangeRate 1. Copy gives a shallow clone, so the header values are duplicated but the row
 * list is shared. The static NS_ strings build namespace names from this class's own namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Entity;
using System.Runtime.Serialization;

namespace System.Entity.Transaction.Trade
{
	[XmlType(TypeName = "System.Entity.Transaction.Trade.General", Namespace = "http://erp.example/")]
	[DataContractAttribute()]
	public class General : System.Entity.Transaction.General
	{
		/// <summary>
		/// Each value appends a suffix to typeof(General).Namespace, giving for example NS_PD =
		/// "System.Entity.Transaction.Trade.PD". These are public, non-readonly statics, so any
		/// caller can reassign them for the whole process.
		/// </summary>
		public static string NS_PD = typeof(General).Namespace + ".PD";
		public static string NS_PR = typeof(General).Namespace + ".PR";
		public static string NS_SD = typeof(General).Namespace + ".SD";
		public static string NS_SR = typeof(General).Namespace + ".SR";
		/// <summary>
		/// Static initializers run in textual order, so NS_PD_APPAREL becomes
		/// "System.Entity.Transaction.Trade.PD.Apparel". If this line were moved above NS_PD, it
		/// would read null and produce ".Apparel".
		/// </summary>
		public static string NS_PD_APPAREL = NS_PD + ".Apparel";
		public static string NS_SD_APPAREL = NS_SD + ".Apparel";

		/// <summary>
		/// One document line. Strings start empty and decimals start at zero. Nothing in this class
		/// derives Total, Tax, Discount or Amount from Quantity and Price, so each field holds
		/// whatever the caller stores.
		/// </summary>
		[XmlType(Namespace = "http://erp.example/")]
		[DataContractAttribute()]
		public class TradeRow
		{
			[DataMemberAttribute()]
			public string ID = string.Empty;

			[DataMemberAttribute()]
			public string Transaction = string.Empty;

			[DataMemberAttribute()]
			public string Reference = string.Empty;

			[DataMemberAttribute()]
			public string Item = string.Empty;

			[DataMemberAttribute()]
			public string PN = string.Empty;

			[DataMemberAttribute()]
			public string Repertory = string.Empty;

			[DataMemberAttribute()]
			public string RepertoryName = string.Empty;

			[DataMemberAttribute()]
			public decimal Quantity;

			[DataMemberAttribute()]
			public decimal Price;

			[DataMemberAttribute()]
			public decimal Total;

			[DataMemberAttribute()]
			public decimal TaxRate;

			[DataMemberAttribute()]
			public decimal Tax;

			[DataMemberAttribute()]
			public decimal Discount;

			[DataMemberAttribute()]
			public decimal Amount;

			[DataMemberAttribute()]
			public decimal Cost;

			[DataMemberAttribute()]
			public decimal _Cost;

			[DataMemberAttribute()]
			public decimal Cost_;

			[DataMemberAttribute()]
			public decimal Expense;

			[DataMemberAttribute()]
			public decimal ExchangeRate;

			[DataMemberAttribute()]
			public string Explanation = string.Empty;

			[DataMemberAttribute()]
			public string Spec = string.Empty;

			[DataMemberAttribute()]
			public string Database = string.Empty;

			[DataMemberAttribute()]
			public string Color = string.Empty;

			[DataMemberAttribute()]
			public string ColorName = string.Empty;

			[DataMemberAttribute()]
			public string Size = string.Empty;

			[DataMemberAttribute()]
			public string SizeName = string.Empty;
			
			/// <summary>
			/// Carries its own ordinal; the class does not tie it to the row's position in List.
			/// </summary>
			[DataMemberAttribute()]
			public int RowNo;
		}

		/// <summary>
		/// Created in the constructor, so an instance built with new never has a null list.
		/// </summary>
		[DataMemberAttribute()]
		public System.Collections.Generic.List<TradeRow> List { get; set; }

		[DataMemberAttribute()]
		public string Company { get; set; }

		[DataMemberAttribute()]
		public string Repertory { get; set; }

		[DataMemberAttribute()]
		public string CompanyName { get; set; }

		[DataMemberAttribute()]
		public string RepertoryName { get; set; }

		[DataMemberAttribute()]
		public bool IO { get; set; }

		[DataMemberAttribute()]
		public string Contact { get; set; }

		[DataMemberAttribute()]
		public decimal Quantity { get; set; }

		[DataMemberAttribute()]
		public decimal Delivered { get; set; }

		[DataMemberAttribute()]
		public decimal Invoiced { get; set; }

		[DataMemberAttribute()]
		public decimal Returned { get; set; }

		[DataMemberAttribute()]
		public decimal Total { get; set; }

		[DataMemberAttribute()]
		public decimal Tax { get; set; }

		[DataMemberAttribute()]
		public Int32 TaxCode { get; set; }

		[DataMemberAttribute()]
		public decimal Discount { get; set; }

		[DataMemberAttribute()]
		public decimal Amount { get; set; }
		
		[DataMemberAttribute()]
		public decimal WriteOff { get; set; }

		[DataMemberAttribute()]
		public string Type { get; set; }

		[DataMemberAttribute()]
		public Int32 Flag { get; set; }
		
		[DataMemberAttribute()]
		public bool W { get; set; }

		[DataMemberAttribute()]
		public DateTime? WriteOffDate { get; set; }

		[DataMemberAttribute()]
		public string Currency { get; set; }

		[DataMemberAttribute()]
		public string CurrencyName { get; set; }

		[DataMemberAttribute()]
		public decimal ExchangeRate { get; set; }

		[DataMemberAttribute()]
		public string OrderID { get; set; }

		/// <summary>
		/// DataContractSerializer does not run constructors or field initializers when
		/// deserializing, so these defaults apply only to objects built with new. XmlSerializer
		/// does call this constructor.
		/// </summary>
		public General()
		{
			this.List = new List<TradeRow>();
			// Uses the runtime type, so a subclass in another namespace records its own namespace
			// rather than this one.
			this.Namespace = this.GetType().Namespace;
			this.Company = string.Empty;
			this.Repertory = string.Empty;
			this.CompanyName = string.Empty;
			this.RepertoryName = string.Empty;
			this.Contact = string.Empty;
			this.Type = "AR";
			this.Flag = 1;
			this.Currency = string.Empty;
			this.ExchangeRate = 1;
			this.OrderID = string.Empty;
			this.WriteOffDate = null;
		}

		/// <summary>
		/// MemberwiseClone copies fields shallowly: the clone and the original share the same List
		/// instance, so adding or editing rows through one is seen by the other. Because this
		/// method hides the base Copy with new, a call made through a base-class reference runs the
		/// base version.
		/// </summary>
		public new General Copy()
		{
			return this.MemberwiseClone() as General;
		}
	}
}
