/*
 * Describes an item record that extends the shared base entity with stock, price, cost and account
 * fields, plus price, associate and company lists of small struct entries and nested organization,
 * brand, color and size objects. Every public property is a data member, so serializers carry the
 * whole graph. The constructor fills each list and nested object with a fresh empty instance and
 * sets string and account defaults, so new objects need no null checks. Copy gives a shallow clone
 * that still shares those lists and objects with the original.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace System.Entity.Item
{
    [XmlType(TypeName = "System.Entity.Item.General", Namespace = "http://erp.example/")]
    [DataContract()]
    public class General : Entity.General
    {
        [DataMember()]
        //价格表
        public List<PriceEntry> PriceList { get; set; }

        [DataMember()]
        //关联表
        public List<AssociateEntry> AssociateList { get; set; }
        /// <summary>
        /// Value type: entries are copied into and out of the lists, so PriceList[i].Value = 5 does
        /// not compile; assign a whole changed entry back to PriceList[i].
        /// </summary>
        public struct PriceEntry
        {
            public string Item;
            public string Type;
            public decimal Value;
            public string Explanation;
        }
        /// <summary>
        /// Mutable struct: assigning it copies every field, so a change made through a copy never
        /// reaches the record it came from.
        /// </summary>
        public struct InventoryRecord
        {
            public string Organization;
            public string Repertory;
            public string Item;
            public string PN;
            public string OrganizationName;
            public string RepertoryName;
            public string ItemName;
            public decimal Quantity;
            public decimal Price;
            public decimal Amount;
            public decimal Reserve;
            public decimal Afloat;
        }
        public struct AssociateEntry
        {
            public string ID;
            public string Item;
            public string ItemName;
            public string Type;
        }
        public struct CompanyEntry
        {
            public string Item;
            public string Company;
            public string ItemName;
            public string CompanyName;
            public string Type;
        }

        [DataMember()]
        //关联表
        public List<CompanyEntry> CompanyList { get; set; }

        [DataMember()]
        public string Spec { get; set; }

        [DataMember()]
        public string BarCode { get; set; }

        [DataMember()]
        public string Method { get; set; }

        /// <summary>
        /// Stored separately from Price; nothing in this class derives either one from the other.
        /// </summary>
        [DataMember()]
        public decimal _Price { get; set; }

        [DataMember()]
        public decimal Price { get; set; }

        [DataMember()]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Bounds are only stored here; no code in this class checks Quantity against them, and
        /// both start at zero.
        /// </summary>
        [DataMember()]
        public decimal Quantity_MIN { get; set; }

        [DataMember()]
        public decimal Quantity_MAX { get; set; }

        [DataMember()]
        public decimal PriceForSupplier { get; set; }

        [DataMember()]
        public decimal PriceForCustomer { get; set; }

        [DataMember()]
        public decimal PriceForSupplierMax { get; set; }

        [DataMember()]
        public decimal PriceForCustomerMin { get; set; }

        [DataMember()]
        public decimal PriceForWebMedium { get; set; }

        [DataMember()]
        public decimal PriceForWebMember { get; set; }

        [DataMember()]
        public string ImagePath { get; set; }

        [DataMember()]
        public string Category { get; set; }

        [DataMember()]
        public string Comment { get; set; }

        [DataMember()]
        public int ClickCount { get; set; }

        [DataMember()]
        public bool ShowOnWeb { get; set; }

        [DataMember()]
        public bool AllowZeroQty { get; set; }

        [DataMember()]
        public bool AllowNegativeQty { get; set; }

        [DataMember()]
        public string AOS { get; set; }

        [DataMember()]
        public string AOI { get; set; }

        [DataMember()]
        public string AOC { get; set; }

        [DataMember()]
        public decimal Reserve { get; set; }

        [DataMember()]
        public decimal Afloat { get; set; }

        [DataMember()]
        public decimal TaxRate { get; set; }

        [DataMember()]
        public int TLE { get; set; }

        [DataMember()]
        public decimal LTPP { get; set; }

        [DataMember()]
        public decimal LTSP { get; set; }

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public decimal AR { get; set; }

        [DataMember()]
        public decimal AP { get; set; }

        [DataMember()]
        public decimal Purchase { get; set; }

        [DataMember()]
        public decimal Sale { get; set; }

        [DataMember()]
        public decimal Cost { get; set; }

        /// <summary>
        /// _Cost and Cost_ are kept alongside Cost as separate values; none is computed from
        /// another in this class.
        /// </summary>
        [DataMember()]
        public decimal _Cost { get; set; }

        [DataMember()]
        public decimal Cost_ { get; set; }

        [DataMember()]
        public decimal PTS { get; set; }

        [DataMember()]
        public decimal AFC { get; set; }

        [DataMember()]
        public decimal Stock { get; set; }

        [DataMember()]
        public decimal Inventory { get; set; }

        [DataMember()]
        public decimal Tax { get; set; }

        [DataMember()]
        public decimal AR_MAX { get; set; }

        [DataMember()]
        public decimal AP_MAX { get; set; }

        [DataMember()]
        public decimal PTS_MAX { get; set; }

        [DataMember()]
        public decimal AFC_MAX { get; set; }

        [DataMember()]
        public decimal Inventory_MIN { get; set; }

        [DataMember()]
        public decimal Inventory_MAX { get; set; }

        [DataMember()]
        public decimal IRP_MAX { get; set; }

        [DataMember()]
        public decimal RP_MAX { get; set; }

        [DataMember()]
        public decimal ART { get; set; }

        [DataMember()]
        public decimal APT { get; set; }

        [DataMember()]
        public decimal RFAR { get; set; }

        [DataMember()]
        public decimal RFAP { get; set; }

        /// <summary>
        /// Starts at DateTime.MinValue because the constructor leaves it unset; LTP below does the
        /// same.
        /// </summary>
        [DataMember()]
        public DateTime LTS { get; set; }

        [DataMember()]
        public DateTime LTP { get; set; }

        [DataMember()]
        public string Database { get; set; }

        /// <summary>
        /// Created by the constructor; Copy shares this instance with the clone rather than copying
        /// it.
        /// </summary>
        [DataMember()]
        public Organization.General Organization { get; set; }

        [DataMember()]
        public Brand Brand { get; set; }

        [DataMember()]
        public Color Color { get; set; }

        [DataMember()]
        public Size Size { get; set; }

        [DataMember()]
        public decimal CommissionRate { get; set; }

        [DataMember()]
        public decimal PointRate { get; set; }

        [DataMember()]
        public bool Choice { get; set; }

        [DataMember()]
        public bool Cheep { get; set; }

        [DataMember()]
        public bool Recommend { get; set; }

        [DataMember()]
        public bool Popular { get; set; }

        /// <summary>
        /// Plain static fields, not readonly: DEFAULT is built once at type initialization as
        /// "entity.item.default", so assigning ROOT later leaves DEFAULT unchanged.
        /// </summary>
        public static string ROOT = "entity.item";
        public static string DEFAULT = ROOT + ".default";

        /// <summary>
        /// Deserialization through the data-contract serializer skips constructors, so a
        /// deserialized item does not get these defaults: a member absent from the data stays null
        /// or zero.
        /// </summary>
        public General() : base()
        {
            // Runs after the base constructor, so it replaces any Namespace value set there; for a
            // plain General this gives "System.Entity.Item", while a subclass reports its own
            // namespace.
            this.Namespace = this.GetType().Namespace;//得到命名空间名
            // Nested objects and lists start as fresh instances so callers can fill them without
            // null checks.
            Organization = new Organization.General();
            this.Brand = new Brand();
            this.Color = new Color();
            this.Size = new Size();
            PriceList = new List<PriceEntry>();
            AssociateList = new List<AssociateEntry>();
            CompanyList = new List<CompanyEntry>();
            // AOC starts on the sales cost account, AOS on the revenue account and AOI on the
            // inventory account.
            AOC = ChartOfAccount.General.SALES_COST;
            AOS = "entity.chartofaccount.revenue.income";
            AOI = "entity.chartofaccount.assets.inventory";
            Method = "LILO";
            // Strings start empty rather than null so callers can concatenate or compare them
            // directly; numeric and flag members keep their type defaults, such as Price 0 and
            // ShowOnWeb false.
            Code = string.Empty;
            BarCode = string.Empty;
            Category = string.Empty;
            Comment = string.Empty;
            Spec = string.Empty;
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy: value members like Price are copied, but
        /// PriceList, the other lists, Organization, Brand, Color and Size are shared, so adding to
        /// copy.PriceList also changes the original.
        /// </summary>
        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }
    }
}
