using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Client;
using Infrastructure;

using UI.Win.Forms.Popup.ReportSetting;

using Report = System.Entity.Report;

namespace UI.Win.Reports
{
    /// <summary>
    /// 报表：one shape key of a navigation diagram (Program.Load*DiagramModel), the ReportSetting
    /// dialog it opens, and how the dialog's criteria run: the report entity, the client handler
    /// (Client.Entity.Report.*), the command and the tag the server's report handler answers.
    /// </summary>
    public class ReportEntry
    {
        #region 属性

        /// <summary>The shape key (PODetail, POGather, ...).</summary>
        public string Key;

        /// <summary>The report's name (the shape's label).</summary>
        public string Text;

        /// <summary>The ReportSetting dialog (a Form with Current and Apply).</summary>
        public Type Dialog;

        /// <summary>The report entity from the dialog's Current (the shape fixes type, flag and groups).</summary>
        public Func<object, Report.General> Criteria;

        /// <summary>The client handler that checks the right; null for the finance statements, which
        /// Client.Entity.Report.Handler does not serve: their right is checked here (Right).</summary>
        public Func<IHandler> Handler;

        public CommandType Command;

        /// <summary>The Cross report's name (context.Tag).</summary>
        public string Tag;

        /// <summary>The right of a report without a client handler.</summary>
        public Func<Client.Registry.Entity> Right;

        #endregion

        #region 运行

        /// <summary>
        /// Runs the criteria through the client handler (Global.Execute); the answer is a DataTable
        /// in context.Data.
        /// </summary>
        public Context Run(Report.General criteria)
        {
            Context context = new Context();
            context.Command = this.Command;
            context.Entity = criteria;
            context.Tag = this.Tag;
            if (this.Tag == "ReportCA" || this.Tag == "ReportCAGather")
            {
                // 往来账: the account type (应收款 when none is chosen) travels as the parameter Type.
                if (string.IsNullOrEmpty(criteria.Type)) criteria.Type = "AR";
                List<KeyValuePair<string, object>> parameter = new List<KeyValuePair<string, object>>();
                parameter.Add(new KeyValuePair<string, object>("Type", criteria.Type));
                context.Parameter = parameter;
            }
            if (this.Handler != null)
            {
                context.ActiveHandler = this.Handler();
            }
            else
            {
                Client.Registry.Entity right = this.Right();
                bool allow;
                if (right.Value == null || !bool.TryParse(right.Value.ToString(), out allow) || !allow)
                {
                    context.Result = CommandResult.Failure;
                    context.Exception = new Exception(string.Format("没有'{0}'的权限", right.Name));
                    return context;
                }
            }
            return Global.Execute(context);
        }

        #endregion

        #region 报表目录

        private static Dictionary<string, ReportEntry> _Entries;

        /// <summary>
        /// Every report a diagram shape or a report folder names. The dedicated dialogs give their own
        /// entity; the shapes without one take the general dialogs (ReportSettingForm: company,
        /// warehouse, item and account type; ReportSettingForm2: warehouse, item and PN;
        /// ReportSettingForm3: account), their criteria copied into the report's entity.
        /// </summary>
        public static Dictionary<string, ReportEntry> Entries
        {
            get
            {
                if (_Entries != null) return _Entries;
                _Entries = new Dictionary<string, ReportEntry>();

                //采购、销售
                foreach (string type in new string[] { "AP", "AR" })
                {
                    string p = type == "AP" ? "P" : "S";
                    string name = type == "AP" ? "采购" : "销售";
                    string t = type;
                    Add(p + "ODetail", name + "订单明细表", typeof(OrderDetail), c => { Report.Order.Detail r = (Report.Order.Detail)c; r.Type = t; return r; }, () => new Client.Entity.Report.Order.Handler(), CommandType.Detail);
                    Add(p + "OGather", name + "订单汇总表", typeof(ReportSettingForm), c => Copy(c, new Report.Order.Gather { Type = t, ByCompany = true, ByItem = true }), () => new Client.Entity.Report.Order.Handler(), CommandType.Gather);
                    foreach (bool flag in new bool[] { false, true })
                    {
                        string d = p + (flag ? "R" : "D");
                        string n = name + (flag ? "退货" : "开单");
                        bool f = flag;
                        Add(d + "Detail", n + "明细表", typeof(ReportSettingForm), c => Copy(c, new Report.Trade.Detail { Type = t, Flag = f }), () => new Client.Entity.Report.Trade.Handler(), CommandType.Detail);
                        Add(d + "Gather", n + "汇总表", typeof(ReportSettingForm), c => Copy(c, new Report.Trade.Gather { Type = t, Flag = f, ByCompany = true, ByItem = true }), () => new Client.Entity.Report.Trade.Handler(), CommandType.Gather);
                    }
                }

                //仓库
                Add("InventoryDetail", "收发货明细表", typeof(InventoryDetail), c => (Report.General)c, () => new Client.Entity.Report.Inventory.Handler(), CommandType.Detail);
                Add("InventoryGather", "收发货汇总表", typeof(ReportSettingForm2), c => Copy(c, new Report.Inventory.Gather { ByRepertory = true, ByItem = true }), () => new Client.Entity.Report.Inventory.Handler(), CommandType.Gather);
                Add("AdjustmentDetail", "盘点调节明细表", typeof(AdjustmentDetail), c => (Report.General)c, () => new Client.Entity.Report.Adjustment.Handler(), CommandType.Detail);
                Add("AdjustmentGather", "盘点调节汇总表", typeof(AdjustmentGather), c => (Report.General)c, () => new Client.Entity.Report.Adjustment.Handler(), CommandType.Gather);
                Add("TransferDetail", "调拨转储明细表", typeof(ReportSettingForm2), c => Copy(c, new Report.Transfer.Detail()), () => new Client.Entity.Report.Transfer.Handler(), CommandType.Detail);
                Add("TransferGather", "调拨转储汇总表", typeof(ReportSettingForm2), c => Copy(c, new Report.Transfer.Gather { BySourceRepertory = true, ByTargetRepertory = true, ByItem = true }), () => new Client.Entity.Report.Transfer.Handler(), CommandType.Gather);
                Add("TransformDetail", "折卸转换明细表", typeof(TransformDetail), c => (Report.General)c, () => new Client.Entity.Report.Transform.Handler(), CommandType.Browse);
                Add("TransformGather", "折卸转换汇总表", typeof(TransformGather), c => (Report.General)c, () => new Client.Entity.Report.Transform.Handler(), CommandType.Revise);
                Add("StockDetail", "外部收发明细表", typeof(StockDetail), c => (Report.General)c, () => new Client.Entity.Report.Stock.Handler(), CommandType.Detail);
                Add("StockGather", "外部收发汇总表", typeof(ReportSettingForm), c => Copy(c, new Report.Stock.Gather { Type = 2, ByRepertory = true, ByItem = true }), () => new Client.Entity.Report.Stock.Handler(), CommandType.Gather);
                Add("IC", "库存明细账", typeof(ReportSettingForm2), c => Copy(c, new Report.IC()), () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportIC");
                Add("ICGather", "库存汇总账", typeof(ICGather), c => (Report.General)c, () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportICGather");
                Add("Inventory", "存货表", typeof(Inventory), c => (Report.General)c, () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportInventory");
                Add("InventoryCache", "临时存货表", typeof(InventoryCache), c => (Report.General)c, () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportInventoryCache");
                Add("InventoryQueue", "库存队列表", typeof(InventoryQueue), c => (Report.General)c, () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportInventoryQueue");

                //财务
                Add("CA", "往来账明细表", typeof(ReportSettingForm), c => { Report.CA r = (Report.CA)Copy(c, new Report.CA()); r.Type = ((Report.General)r).Type = ((Report.ReportEntity)c).Type; return r; }, () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportCA");
                Add("CAGather", "往来账汇总表", typeof(ReportSettingForm), c => { Report.CAGather r = (Report.CAGather)Copy(c, new Report.CAGather { ByCompany = true }); r.Type = ((Report.General)r).Type = ((Report.ReportEntity)c).Type; return r; }, () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportCAGather");
                Add("PaymentDetail", "收付款明细表", typeof(PaymentDetail), c => (Report.General)c, () => new Client.Entity.Report.Payment.Handler(), CommandType.Detail);
                Add("PaymentGather", "收付款汇总表", typeof(PaymentGather), c => (Report.General)c, () => new Client.Entity.Report.Payment.Handler(), CommandType.Gather);
                Add("JL", "分类明细账", typeof(ReportSettingForm3), c => Copy(c, new Report.JL()), () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportJL");
                Add("JLGather", "分类汇总账", typeof(JLGather), c => (Report.General)c, () => new Client.Entity.Report.Handler(), CommandType.Cross, "ReportJLGather");
                Add("BillDetail", "往来账单明细表", typeof(BillDetail), c => (Report.General)c, () => new Client.Entity.Report.Bill.Handler(), CommandType.Detail);
                Add("BillGather", "往来账单汇总表", typeof(BillGather), c => (Report.General)c, () => new Client.Entity.Report.Bill.Handler(), CommandType.Gather);
                Add("VoucherDetail", "会计凭证明细表", typeof(VoucherDetail), c => (Report.General)c, () => new Client.Entity.Report.Voucher.Handler(), CommandType.Browse);
                Add("VoucherGather", "会计凭证汇总表", typeof(VoucherGather), c => (Report.General)c, () => new Client.Entity.Report.Voucher.Handler(), CommandType.Revise);
                Add("BalanceSheet", "资产负债表", typeof(BalanceSheet), c => (Report.General)c, null, CommandType.Cross, "BalanceSheet").Right = () => Global.Registry.Report.Finance.AllowBalanceSheet;
                Add("IncomeStatement", "损益表", typeof(IncomeStatement), c => (Report.General)c, null, CommandType.Cross, "IncomeStatement").Right = () => Global.Registry.Report.Finance.AllowIncomeStatement;
                Add("Cashflow", "现金流量表", typeof(Cashflow), c => (Report.General)c, null, CommandType.Cross, "Cashflow").Right = () => Global.Registry.Report.Finance.AllowCashflow;

                return _Entries;
            }
        }

        private static ReportEntry Add(string key, string text, Type dialog, Func<object, Report.General> criteria, Func<IHandler> handler, CommandType command, string tag = null)
        {
            ReportEntry entry = new ReportEntry();
            entry.Key = key;
            entry.Text = text;
            entry.Dialog = dialog;
            entry.Criteria = criteria;
            entry.Handler = handler;
            entry.Command = command;
            entry.Tag = tag;
            _Entries.Add(key, entry);
            return entry;
        }

        /// <summary>
        /// Copies the criteria of a general dialog (dates, organization, employee, auditor, company,
        /// warehouse, item, PN, account, with their names) into the report's entity: the members of
        /// the same name and type, but Type; the record's own members (ID, Name, Namespace) stay.
        /// </summary>
        public static Report.General Copy(object source, Report.General target)
        {
            Dictionary<string, MemberInfo> targets = Members(target.GetType());
            foreach (KeyValuePair<string, MemberInfo> pair in Members(source.GetType()))
            {
                MemberInfo to;
                if (!targets.TryGetValue(pair.Key, out to)) continue;
                Type type = to is FieldInfo ? ((FieldInfo)to).FieldType : ((PropertyInfo)to).PropertyType;
                object value = pair.Value is FieldInfo ? ((FieldInfo)pair.Value).GetValue(source) : ((PropertyInfo)pair.Value).GetValue(source, null);
                if (value == null || !type.IsInstanceOfType(value)) continue;
                // The shape fixes the type (AP/AR, ...); only the account reports take the dialog's.
                if (pair.Key == "Type") continue;
                if (to is FieldInfo) ((FieldInfo)to).SetValue(target, value);
                else if (((PropertyInfo)to).CanWrite) ((PropertyInfo)to).SetValue(target, value, null);
            }
            return target;
        }

        /// <summary>
        /// The report members of a type by name, the most derived first (a subclass's int Type hides
        /// the base's string Type).
        /// </summary>
        private static Dictionary<string, MemberInfo> Members(Type type)
        {
            Dictionary<string, MemberInfo> members = new Dictionary<string, MemberInfo>();
            for (Type t = type; t != null && t != typeof(System.Entity.General) && t != typeof(object); t = t.BaseType)
            {
                BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    if (!members.ContainsKey(field.Name)) members.Add(field.Name, field);
                }
                foreach (PropertyInfo property in t.GetProperties(flags))
                {
                    if (property.GetIndexParameters().Length == 0 && property.CanRead && !members.ContainsKey(property.Name)) members.Add(property.Name, property);
                }
            }
            return members;
        }

        #endregion
    }
}
