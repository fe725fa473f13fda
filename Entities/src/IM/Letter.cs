/*
 * Defines the message passed between messenger users: sender, recipient, copy line, a kind string,
 * the text, and a list of attached objects. The class is marked for two serializers.
 * DataContractSerializer writes every member, including Attachments, and relies on the KnownType
 * list to resolve each attachment's runtime type. Binary serialization through the Serializable
 * attribute skips the Attachments backing field. The constructor fills all five strings and
 * creates the attachment list, and the static MSG_ strings supply names for message kinds that
 * callers can put into Type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace System.Entity.IM
{
    // Attachments is a List<object>, so DataContractSerializer can only write or read an
    // attachment whose runtime type appears in this KnownType list. Sending any unlisted type,
    // including a List<T> of a listed type, makes serialization fail. Add both the type and its
    // List<T> form before attaching it.
    [XmlType(TypeName = "System.Entity.IM.Letter", Namespace = "http://erp.example/")]
    [KnownType(typeof(System.DBNull))]
    [KnownType(typeof(System.NullReferenceException))]
    [KnownType(typeof(System.Version))]
    [KnownType(typeof(System.Exception))]
    [KnownType(typeof(List<string>))]
    [KnownType(typeof(List<KeyValuePair<string, object>>))]
    [KnownType(typeof(List<KeyValuePair<KeyValuePair<string, string>, bool>>))]
    [KnownType(typeof(Entity.ChartOfAccount.General))]
    [KnownType(typeof(Entity.ChartOfAccount.Account.General))]
    [KnownType(typeof(Entity.ChartOfAccount.Expense.General))]
    [KnownType(typeof(Entity.Company.General))]
    [KnownType(typeof(Entity.Employee.General))]
    [KnownType(typeof(Entity.Item.General))]
    [KnownType(typeof(Entity.Item.Brand))]
    [KnownType(typeof(Entity.Item.Color))]
    [KnownType(typeof(Entity.Item.Size))]
    [KnownType(typeof(Entity.Mall.General))]
    [KnownType(typeof(Entity.Organization.General))]
    [KnownType(typeof(Entity.Repertory.General))]
    [KnownType(typeof(Entity.Task.General))]
    [KnownType(typeof(Entity.Schedule.General))]
    [KnownType(typeof(Entity.Currency.General))]
    [KnownType(typeof(Entity.IM.Letter))]
    [KnownType(typeof(Entity.IM.ContactInfo))]
    [KnownType(typeof(Entity.Report.General))]
    [KnownType(typeof(Entity.Report.Adjustment.Detail))]
    [KnownType(typeof(Entity.Report.Adjustment.Gather))]
    [KnownType(typeof(Entity.Report.Bill.Detail))]
    [KnownType(typeof(Entity.Report.Bill.Gather))]
    [KnownType(typeof(Entity.Report.Inventory.Detail))]
    [KnownType(typeof(Entity.Report.Inventory.Gather))]
    [KnownType(typeof(Entity.Report.Stock.Detail))]
    [KnownType(typeof(Entity.Report.Stock.Gather))]
    [KnownType(typeof(Entity.Report.Order.Detail))]
    [KnownType(typeof(Entity.Report.Order.Gather))]
    [KnownType(typeof(Entity.Report.Payment.Detail))]
    [KnownType(typeof(Entity.Report.Payment.Gather))]
    [KnownType(typeof(Entity.Report.Trade.Detail))]
    [KnownType(typeof(Entity.Report.Trade.Gather))]
    [KnownType(typeof(Entity.Report.Transfer.Detail))]
    [KnownType(typeof(Entity.Report.Transfer.Gather))]
    [KnownType(typeof(Entity.Report.Transform.Detail))]
    [KnownType(typeof(Entity.Report.Transform.Gather))]
    [KnownType(typeof(Entity.Report.Voucher.Detail))]
    [KnownType(typeof(Entity.Report.Voucher.Gather))]
    [KnownType(typeof(Entity.Transaction.General))]
    [KnownType(typeof(Entity.Transaction.General.AccountRow))]
    [KnownType(typeof(Entity.Transaction.General.ElementRow))]
    [KnownType(typeof(Entity.Transaction.Adjustment.General))]
    [KnownType(typeof(Entity.Transaction.Adjustment.General.AdjustmentRow))]
    [KnownType(typeof(Entity.Transaction.Bill.General))]
    [KnownType(typeof(Entity.Transaction.Bill.General.WriteOffRow))]
    [KnownType(typeof(Entity.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail))]
    [KnownType(typeof(Entity.Transaction.Invoice.General))]
    [KnownType(typeof(Entity.Transaction.Invoice.General.InvoiceRow))]
    [KnownType(typeof(Entity.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail))]
    [KnownType(typeof(Entity.Transaction.Expense.General))]
    [KnownType(typeof(Entity.Transaction.Expense.General.ExpenseRow))]
    [KnownType(typeof(Entity.Transaction.Expense.General.AssignRow))]
    [KnownType(typeof(Entity.Transaction.Inventory.General))]
    [KnownType(typeof(Entity.Transaction.Inventory.General.InventoryRow))]
    [KnownType(typeof(Entity.Transaction.Stock.General))]
    [KnownType(typeof(Entity.Transaction.Stock.General.StockRow))]
    [KnownType(typeof(Entity.Transaction.Order.General))]
    [KnownType(typeof(Entity.Transaction.Order.General.OrderRow))]
    [KnownType(typeof(Entity.Transaction.Payment.General))]
    [KnownType(typeof(Entity.Transaction.Payment.General.PaymentRow))]
    [KnownType(typeof(Entity.Transaction.Trade.General))]
    [KnownType(typeof(Entity.Transaction.Trade.General.TradeRow))]
    [KnownType(typeof(Entity.Transaction.Transfer.General))]
    [KnownType(typeof(Entity.Transaction.Transfer.General.TransferRow))]
    [KnownType(typeof(Entity.Transaction.Transform.General))]
    [KnownType(typeof(Entity.Transaction.Transform.General.TransformRow))]
    [KnownType(typeof(Entity.Transaction.Voucher.General))]
    [KnownType(typeof(Entity.Transaction.Voucher.General.Journalize))]
    [KnownType(typeof(Entity.User.General))]
    [KnownType(typeof(Entity.General))]
    [KnownType(typeof(Entity.General.PropertyEntry))]
    [KnownType(typeof(Entity.General.FieldEntry))]
    [KnownType(typeof(List<Entity.General>))]
    [KnownType(typeof(List<Entity.General.FieldEntry>))]
    [KnownType(typeof(List<Entity.ChartOfAccount.General>))]
    [KnownType(typeof(List<Entity.ChartOfAccount.Account.General>))]
    [KnownType(typeof(List<Entity.ChartOfAccount.Expense.General>))]
    [KnownType(typeof(List<Entity.Company.General>))]
    [KnownType(typeof(List<Entity.Employee.General>))]
    [KnownType(typeof(List<Entity.Item.General>))]
    [KnownType(typeof(List<Entity.Item.Brand>))]
    [KnownType(typeof(List<Entity.Item.Color>))]
    [KnownType(typeof(List<Entity.Item.Size>))]
    [KnownType(typeof(List<Entity.Mall.General>))]
    [KnownType(typeof(List<Entity.Organization.General>))]
    [KnownType(typeof(List<Entity.Repertory.General>))]
    [KnownType(typeof(List<Entity.Report.General>))]
    [KnownType(typeof(List<Entity.Report.Order.Detail>))]
    [KnownType(typeof(List<Entity.Report.Trade.Detail>))]
    [KnownType(typeof(List<Entity.Report.Bill.Detail>))]
    [KnownType(typeof(List<Entity.Report.Inventory.Detail>))]
    [KnownType(typeof(List<Entity.Report.Payment.Detail>))]
    [KnownType(typeof(List<Entity.Report.Transfer.Detail>))]
    [KnownType(typeof(List<Entity.Report.Transform.Detail>))]
    [KnownType(typeof(List<Entity.Report.Adjustment.Detail>))]
    [KnownType(typeof(List<Entity.Report.Voucher.Detail>))]
    [KnownType(typeof(List<Entity.Report.Order.Gather>))]
    [KnownType(typeof(List<Entity.Report.Trade.Gather>))]
    [KnownType(typeof(List<Entity.Report.Bill.Gather>))]
    [KnownType(typeof(List<Entity.Report.Inventory.Gather>))]
    [KnownType(typeof(List<Entity.Report.Payment.Gather>))]
    [KnownType(typeof(List<Entity.Report.Transfer.Gather>))]
    [KnownType(typeof(List<Entity.Report.Transform.Gather>))]
    [KnownType(typeof(List<Entity.Report.Adjustment.Gather>))]
    [KnownType(typeof(List<Entity.Report.Voucher.Gather>))]
    [KnownType(typeof(List<Entity.User.General>))]
    [KnownType(typeof(List<Entity.Transaction.General>))]
    [KnownType(typeof(List<Entity.Transaction.Order.General>))]
    [KnownType(typeof(List<Entity.Transaction.Trade.General>))]
    [KnownType(typeof(List<Entity.Transaction.Bill.General>))]
    [KnownType(typeof(List<Entity.Transaction.Invoice.General>))]
    [KnownType(typeof(List<Entity.Transaction.Expense.General>))]
    [KnownType(typeof(List<Entity.Transaction.Inventory.General>))]
    [KnownType(typeof(List<Entity.Transaction.Stock.General>))]
    [KnownType(typeof(List<Entity.Transaction.Payment.General>))]
    [KnownType(typeof(List<Entity.Transaction.Transfer.General>))]
    [KnownType(typeof(List<Entity.Transaction.Transform.General>))]
    [KnownType(typeof(List<Entity.Transaction.Adjustment.General>))]
    [KnownType(typeof(List<Entity.Transaction.Voucher.General>))]
    [KnownType(typeof(List<Registry.Record>))]
    [KnownType(typeof(List<Entity.Task.General>))]
    [KnownType(typeof(List<Entity.Schedule.General>))]
    [KnownType(typeof(List<Entity.Currency.General>))]
    [DataContract()]
    [Serializable]
    public class Letter
    {
        // type and cc default to empty strings rather than null. Attachments is created empty only
        // here. A deserialized Letter keeps whatever the payload held, because the constructor is
        // not run.
        public Letter(string message, string from, string to, string type = "", string cc = "")
        {
            // Message, From and To are stored exactly as passed, with no null or empty check, so a
            // null argument leaves a null property. Any check on these values has to happen before
            // construction.
            Message = message;
            From = from;
            To = to;
            // The this. prefix changes nothing here, because the property names Type and CC differ
            // in case from the parameters type and cc. Omitting a type gives Type the empty string
            // "", not null.
            this.Type = type;
            this.CC = cc;
            // Each instance gets its own list, so attaching an object to one Letter never shows up
            // on another. Under binary serialization the Attachments backing field is
            // NonSerialized, so a Letter read back that way has Attachments null rather than
            // empty. Code on that path must check for null before adding to it.
            Attachments = new List<object>();
        }

        // These are plain static strings outside the contract and are not serialized. They are
        // also not readonly, so reassigning one changes it for every caller in the process.
        public static string MSG_BUZZ = "BUZZ";
        // Unlike MSG_BUZZ, which is all capitals, these two use mixed case. An ordinal comparison
        // therefore treats "request" and "Request" as different values, and whoever compares them
        // must match the casing exactly.
        public static string MSG_REQUEST = "Request";
        public static string MSG_TRANSMIT = "Transmit";


        // Any object may be attached, but only the types listed on this class survive a trip
        // through the serializer.
        // Not kept in the messenger's file (IM.dat): the documents attached are not serializable.
        [DataMember()]
        [field: NonSerialized]
        public List<object> Attachments { get; set; }

        // No Name or Order is given on any DataMember, so each element takes its property name.
        // DataContractSerializer writes them alphabetically: Attachments, CC, From, Message, To,
        // Type. Renaming a property changes both its element name and its position, and breaks
        // reading between peers built from different definitions.
        [DataMember()]
        public string Message { get; set; }

        // From is a free string that the class does not relate to any ContactInfo. Whatever the
        // sender sets is carried unchanged.
        [DataMember()]
        public string From { get; set; }

        // To holds one string as given, and the class does nothing to split it into recipients or
        // to resolve it.
        [DataMember()]
        public string To { get; set; }

        // Nothing in this class ties Type to the MSG_ constants. Any string is accepted, including
        // the constructor's empty default, so a receiver has to handle values outside that set.
        [DataMember()]
        public string Type { get; set; }

        // The constructor stores the value as given, and the shown code does not split it into
        // separate recipients.
        [DataMember()]
        public string CC { get; set; }
    }
}
