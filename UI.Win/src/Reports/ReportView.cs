/*
 * Shows a report folder's navigation diagram and, once a report has run, its rows in a table that
 * fills the same space. Create looks up the folder's exact type in Diagrams to get the loader and
 * the shape keys, and LoadDiagramModel builds a model whose shapes can only be clicked. A shape
 * click either moves the enclosing IView to a family folder (Families) or opens the report's
 * setting dialog. The dialog's Apply event runs the report, and a DataTable result is passed to
 * ShowTable, which shows only the columns named in Captions. _Dialog and _Pending hold the one
 * open dialog and its report until Apply succeeds, when the report becomes _Entry; UpdateUI keeps
 * the toolbar in step with whether the diagram or the table is visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Client.Interface;
using Infrastructure;

using UI.Win.Controls.Diagramming;
using UI.Win.Controls.XPTable.Models;
using UI.Win.Folders;

using Label = UI.Win.Controls.Diagramming.Label;
using Report = System.Entity.Report;

namespace UI.Win.Reports
{
    /// <summary>
    /// 报表视图：the panel of a report folder (报表中心 and its folders). It shows the folder's
    /// navigation diagram (Program.Load*DiagramModel); a shape opens its ReportSetting dialog, whose
    /// 确定 (Apply) runs the report through its client handler and shows the rows in the table, with
    /// the columns Program.InitColumn sets. 导出 writes the table through Program.ExportXLS,
    /// 发送邮件 is Program.SendEmail.
    /// 报表中心 shows the four families (采购管理, ...): a shape selects the family's folder.
    /// </summary>
    public class ReportView : UserControl
    {
        #region 成员变量

        /// <summary>
        /// The folder passed to the constructor; its Name is the diagram caption, and its Children
        /// supply the family folders.
        /// </summary>
        private Path _Folder;

        /// <summary>The report the table shows (报表设置 opens its dialog again).</summary>
        private ReportEntry _Entry;

        /// <summary>The dialog open now and the report it sets.</summary>
        private Form _Dialog;
        /// <summary>
        /// Set together with _Dialog in OpenDialog; Dialog_Apply reads both, so changing one
        /// without the other would run a report for the wrong dialog.
        /// </summary>
        private ReportEntry _Pending;

        private System.ComponentModel.IContainer components = null;
        private ToolStrip tlbReport;
        private ToolStripLabel lblCaption;
        private ToolStripButton btnDiagram;
        private ToolStripButton btnSetting;
        private ToolStripButton btnExport;
        private ToolStripButton btnEmail;
        private ToolStripLabel lblInformation;
        /// <summary>
        /// dgmReport and grdReport both dock Fill; btnDiagram_Click and ShowTable switch which one
        /// is visible, and the grid starts hidden.
        /// </summary>
        private Diagram dgmReport;
        private Table grdReport;

        #endregion

        #region 文件夹与导航图

        /// <summary>
        /// The diagram of each report folder: the family's loader, the keys the folder shows (null:
        /// all) and the reports its registry names that the loader has no shape for.
        /// </summary>
        private static readonly Dictionary<Type, object[]> Diagrams = new Dictionary<Type, object[]>
        {
            { typeof(EntityReport), new object[] { new Func<Model, Model>(Program.LoadTransactionDiagramModel), null } },
            { typeof(EntityReportPurchase), new object[] { new Func<Model, Model>(Program.LoadPurchaseDiagramModel), null } },
            { typeof(EntityReportPurchaseOrder), new object[] { new Func<Model, Model>(Program.LoadPurchaseDiagramModel), new string[] { "PODetail", "POGather" } } },
            { typeof(EntityReportPurchaseDoc), new object[] { new Func<Model, Model>(Program.LoadPurchaseDiagramModel), new string[] { "PDDetail", "PDGather" } } },
            { typeof(EntityReportPurchaseReturn), new object[] { new Func<Model, Model>(Program.LoadPurchaseDiagramModel), new string[] { "PRDetail", "PRGather" } } },
            { typeof(EntityReportSale), new object[] { new Func<Model, Model>(Program.LoadSaleDiagramModel), null } },
            { typeof(EntityReportSaleOrder), new object[] { new Func<Model, Model>(Program.LoadSaleDiagramModel), new string[] { "SODetail", "SOGather" } } },
            { typeof(EntityReportSaleDoc), new object[] { new Func<Model, Model>(Program.LoadSaleDiagramModel), new string[] { "SDDetail", "SDGather" } } },
            { typeof(EntityReportSaleReturn), new object[] { new Func<Model, Model>(Program.LoadSaleDiagramModel), new string[] { "SRDetail", "SRGather" } } },
            { typeof(EntityReportWarehouse), new object[] { new Func<Model, Model>(Program.LoadWarehouseDiagramModel), null } },
            { typeof(EntityReportWarehouseAdjustment), new object[] { new Func<Model, Model>(Program.LoadWarehouseDiagramModel), new string[] { "AdjustmentDetail", "AdjustmentGather" } } },
            { typeof(EntityReportWarehouseInventory), new object[] { new Func<Model, Model>(Program.LoadWarehouseDiagramModel), new string[] { "InventoryDetail", "InventoryGather" } } },
            { typeof(EntityReportWarehouseStock), new object[] { new Func<Model, Model>(Program.LoadWarehouseDiagramModel), new string[] { "StockDetail", "StockGather" } } },
            { typeof(EntityReportWarehouseTransfer), new object[] { new Func<Model, Model>(Program.LoadWarehouseDiagramModel), new string[] { "TransferDetail", "TransferGather" } } },
            { typeof(EntityReportWarehouseTransform), new object[] { new Func<Model, Model>(Program.LoadWarehouseDiagramModel), new string[] { "TransformDetail", "TransformGather" } } },
            { typeof(EntityReportFinance), new object[] { new Func<Model, Model>(Program.LoadFinanceDiagramModel), null } },
            { typeof(EntityReportFinanceBill), new object[] { new Func<Model, Model>(Program.LoadFinanceDiagramModel), new string[] { "BillDetail", "BillGather" } } },
            { typeof(EntityReportFinancePayment), new object[] { new Func<Model, Model>(Program.LoadFinanceDiagramModel), new string[] { "PaymentDetail", "PaymentGather" } } },
            { typeof(EntityReportFinanceVoucher), new object[] { new Func<Model, Model>(Program.LoadFinanceDiagramModel), new string[] { "VoucherDetail", "VoucherGather" } } },
        };

        /// <summary>报表中心's shapes: the family folders they select.</summary>
        private static readonly Dictionary<string, Type> Families = new Dictionary<string, Type>
        {
            { "b1", typeof(EntityReportPurchase) },
            { "b2", typeof(EntityReportSale) },
            { "b3", typeof(EntityReportWarehouse) },
            { "b4", typeof(EntityReportFinance) },
        };

        /// <summary>
        /// The report view of a report folder, or null for any other folder.
        /// </summary>
        public static Control Create(Path folder)
        {
            object[] diagram;
            // Returns null for a null folder or an unmapped type; the lookup is by exact type, so
            // a subclass of a listed folder type gets no view.
            if (folder == null || !Diagrams.TryGetValue(folder.GetType(), out diagram)) return null;
            // A null second entry passes through as keys null, which keeps the family's whole
            // diagram.
            return new ReportView(folder, (Func<Model, Model>)diagram[0], (string[])diagram[1]);
        }

        /// <summary>
        /// The family's diagram, with the reports its loader lacks on a row under it; a report folder
        /// keeps only its own shapes, on one row.
        /// </summary>
        public static Model LoadDiagramModel(Func<Model, Model> loader, string[] keys)
        {
            // The loader is given a fresh Model, and the model it returns is the one that is
            // extended and filtered.
            Model model = loader(new Model());
            string[] extras = null;
            // The extras are chosen by the loader's method name, so only the warehouse and finance
            // loaders gain shapes.
            if (loader.Method.Name == "LoadWarehouseDiagramModel") extras = new string[] { "StockDetail", "StockGather", "InventoryCache", "InventoryQueue" };
            if (loader.Method.Name == "LoadFinanceDiagramModel") extras = new string[] { "BillDetail", "BillGather", "VoucherDetail", "VoucherGather", "BalanceSheet", "IncomeStatement", "Cashflow" };
            if (extras != null)
            {
                // Finds the leftmost X and the lowest Y of the loaded shapes, which are the origin
                // for the extra rows; with no shapes, left stays float.MaxValue.
                float left = float.MaxValue, bottom = 0;
                foreach (Shape s in model.Shapes.Values)
                {
                    left = Math.Min(left, s.Location.X);
                    bottom = Math.Max(bottom, s.Location.Y);
                }
                for (int i = 0; i < extras.Length; i++)
                {
                    Shape s1 = new Shape();
                    // Four per row, 150 apart, with rows 110 below the lowest shape; for example,
                    // i = 5 gives column 1 and row 2, which is (left + 150, bottom + 220).
                    s1.Location = new PointF(left + 150 * (i % 4), bottom + 110 * (1 + i / 4));
                    s1.Label = new Label();
                    // Each extra key must be present in ReportEntry.Entries; its Text becomes the
                    // label, and the key doubles as the shape key that ShapeClick reports.
                    s1.Label.Text = ReportEntry.Entries[extras[i]].Text;
                    s1.Label.FontSize = 8;
                    model.Shapes.Add(extras[i], s1);
                }
            }
            if (keys != null)
            {
                // The keys are copied first, because removing shapes while enumerating Shapes
                // itself would invalidate the enumerator.
                List<string> all = new List<string>(model.Shapes.Keys);
                foreach (string key in all)
                {
                    // The extras were added before this filter, so a folder's keys can keep an
                    // extra shape as well as the loader's own.
                    if (Array.IndexOf(keys, key) < 0) model.Shapes.Remove(key);
                }
                for (int i = 0; i < keys.Length; i++)
                {
                    // The kept shapes go on one row in keys order; for example,
                    // {"PODetail","POGather"} land at (100,100) and (250,100). Every key must
                    // exist in the model, or the indexer fails.
                    model.Shapes[keys[i]].Location = new PointF(100 + 150 * i, 100);
                }
            }

            //重绘并任意视图
            model.ApplyTheme();

            //设置不移动，触发，点击事件
            foreach (Shape s in model.Shapes.Values)
            {
                // Shapes are locked so that a click only raises ShapeClick, and the hand cursor
                // marks them as clickable.
                s.AllowMove = false;
                s.AllowSnap = false;
                s.AllowScale = false;
                s.AllowRotate = false;
                s.Cursor = Cursors.Hand;
            }
            return model;
        }

        #endregion

        #region 构造函数

        public ReportView(Path folder, Func<Model, Model> loader, string[] keys)
        {
            // Must come first, because the following lines use lblCaption and dgmReport.
            InitializeComponent();
            _Folder = folder;
            lblCaption.Text = folder.Name;
            dgmReport.Model = LoadDiagramModel(loader, keys);
            dgmReport.ShapeClick += new EventHandler<ShapeEventArgs>(dgmReport_ShapeClick);
            // The view starts in diagram mode with the grid hidden, so only the diagram-state
            // toolbar applies.
            UpdateUI();
        }

        #endregion

        #region 属性

        /// <summary>The folder whose panel this is.</summary>
        public INode Node
        {
            get { return _Folder; }
        }

        /// <summary>The report the table shows, or null.</summary>
        public ReportEntry Entry
        {
            get { return _Entry; }
        }

        /// <summary>The ReportSetting dialog open now, or null.</summary>
        public Form Dialog
        {
            // A modeless form closed by the user is disposed, so this returns null then even
            // though _Dialog still refers to it.
            get { return _Dialog == null || _Dialog.IsDisposed ? null : _Dialog; }
        }

        #endregion

        #region 事件

        private void dgmReport_ShapeClick(object sender, ShapeEventArgs e)
        {
            try
            {
                Type family;
                // Families is checked before the report entries, so a key found in both selects
                // the family; keys in neither table are ignored.
                if (Families.TryGetValue(e.Key, out family))
                {
                    this.ShowFamily(family);
                    return;
                }
                ReportEntry entry;
                if (ReportEntry.Entries.TryGetValue(e.Key, out entry))
                {
                    this.OpenDialog(entry);
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        private void btnDiagram_Click(object sender, EventArgs e)
        {
            // Only visibility changes: the last table's rows and _Entry are kept, and showing a
            // table again needs another Apply.
            grdReport.Visible = false;
            dgmReport.Visible = true;
            lblCaption.Text = _Folder.Name;
            UpdateUI();
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Opens a new dialog instance for the last report run, so its criteria start afresh
            // rather than from the last run.
            if (_Entry != null) this.OpenDialog(_Entry);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Program.ExportXLS(grdReport);
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            Program.SendEmail(grdReport);
        }

        /// <summary>
        /// 确定 in the dialog: runs the report; the dialog closes when the rows are shown and stays
        /// (with the message) when the report fails.
        /// </summary>
        private void Dialog_Apply(object sender, EventArgs e)
        {
            // Dialog_Apply is subscribed only in OpenDialog, so these are the dialog that raised
            // Apply and the report it sets.
            Form dialog = _Dialog;
            ReportEntry entry = _Pending;
            try
            {
                // The criteria are built from the dialog's Current object, which is read by
                // reflection.
                Report.General criteria = entry.Criteria(GetCurrent(dialog));
                Context context = entry.Run(criteria);
                // On failure or non-table data, the message is shown and the method returns,
                // leaving the dialog open and _Entry unchanged.
                if (context.Result != CommandResult.Success || !(context.Data is DataTable))
                {
                    // Uses the exception's message when there is one, and otherwise 无法查询 followed
                    // by the report's text.
                    MessageBox.Show(context.Exception != null ? context.Exception.Message : "无法查询" + entry.Text, entry.Text);
                    return;
                }
                _Entry = entry;
                // Cleared before Close so that Dialog returns null and Dispose will not try to
                // close this dialog again.
                _Dialog = null;
                dialog.Close();
                // The table is filled after the dialog has closed, and only for a successful
                // DataTable result.
                this.ShowTable(entry, (DataTable)context.Data);
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        #endregion

        #region 成员

        /// <summary>
        /// Selects the family's folder in the Explorer (报表中心's shapes).
        /// </summary>
        private void ShowFamily(Type family)
        {
            // Looks for the family folder by exact type among the children; a missing one is
            // treated as lacking permission.
            INode node = _Folder.Children.Find(i => i.GetType() == family);
            if (node == null)
            {
                MessageBox.Show("没有查看该报表的权限", _Folder.Name);
                return;
            }
            // Walks up to the first IView ancestor and sets its Node; with no IView ancestor,
            // nothing happens.
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is IView)
                {
                    ((IView)parent).Node = node;
                    return;
                }
            }
        }

        /// <summary>
        /// Opens the report's dialog over this view (one at a time).
        /// </summary>
        private void OpenDialog(ReportEntry entry)
        {
            // Only one dialog stays open: the previous one is closed before the new one is
            // created.
            if (this.Dialog != null) _Dialog.Close();
            Form dialog = (Form)Activator.CreateInstance(entry.Dialog);
            Forms.Entity.OpenSelectorBoxes(dialog);
            // Reading Current creates the criteria, so the dialog's change handlers find it.
            GetCurrent(dialog);
            // For ReportSettingForm, every cboType anywhere in the dialog is disabled unless the
            // tag is ReportCA or ReportCAGather.
            if (entry.Dialog == typeof(Forms.Popup.ReportSetting.ReportSettingForm) && entry.Tag != "ReportCA" && entry.Tag != "ReportCAGather")
            {
                // The account type is the account reports' only; the shape fixes the others' type.
                foreach (Control control in dialog.Controls.Find("cboType", true)) control.Enabled = false;
            }
            dialog.Text = entry.Text;
            // The dialog type must declare a public Apply event that takes an EventHandler;
            // otherwise GetEvent returns null and this line throws.
            dialog.GetType().GetEvent("Apply").AddEventHandler(dialog, new EventHandler(Dialog_Apply));
            _Dialog = dialog;
            _Pending = entry;
            // Centres the dialog on this view in screen coordinates, clamped at 0; for example, a
            // centre of (500,300) and a 400×300 dialog give (300,150), while a centre of (100,100)
            // gives (0,0).
            Point center = this.PointToScreen(new Point(this.Width / 2, this.Height / 2));
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.Location = new Point(Math.Max(0, center.X - dialog.Width / 2), Math.Max(0, center.Y - dialog.Height / 2));
            // Modeless, so the view stays usable while the dialog is open; the owner comes from
            // Program.GetOwnerForm.
            dialog.Show(Program.GetOwnerForm(this));
        }

        private static object GetCurrent(Form dialog)
        {
            // The dialog must have a public instance property named Current; without one,
            // GetProperty returns null and this throws.
            return dialog.GetType().GetProperty("Current", BindingFlags.Public | BindingFlags.Instance).GetValue(dialog, null);
        }

        /// <summary>
        /// The rows in the table: the columns with a caption, in the report's order.
        /// </summary>
        private void ShowTable(ReportEntry entry, DataTable data)
        {
            // columns and shown grow in step, so cell i of each row matches header i; columns
            // without a caption are left out of both.
            List<Column> columns = new List<Column>();
            List<DataColumn> shown = new List<DataColumn>();
            foreach (DataColumn dc in data.Columns)
            {
                object[] caption;
                // Matched in lower case; for example, "ItemName" becomes "itemname", which gives
                // 产品 with a width of 120.
                if (!Captions.TryGetValue(dc.ColumnName.ToLower(), out caption)) continue;
                // Only the types IsNumber lists are right-aligned; all others are left-aligned.
                bool number = IsNumber(dc.DataType);
                columns.Add(Program.InitColumn(new TextColumn(), (string)caption[0], (int)caption[1], false, number ? ColumnAlignment.Right : ColumnAlignment.Left));
                shown.Add(dc);
            }

            // New column and table models replace the previous report's, inside one
            // Begin/EndUpdate.
            grdReport.BeginUpdate();
            grdReport.ColumnModel = new ColumnModel();
            grdReport.ColumnModel.Columns.AddRange(columns.ToArray());
            grdReport.TableModel = new TableModel();
            foreach (DataRow dr in data.Rows)
            {
                Row row = new Row();
                // Each row keeps its DataRow in Tag, including the columns that are hidden.
                row.Tag = dr;
                foreach (DataColumn dc in shown)
                {
                    Cell cell = new Cell();
                    // DBNull becomes null, so Format gives empty text while Data keeps the raw
                    // value.
                    object value = dr[dc] == DBNull.Value ? null : dr[dc];
                    cell.Data = value;
                    cell.Text = Format(value);
                    cell.Editable = false;
                    row.Cells.Add(cell);
                }
                grdReport.TableModel.Rows.Add(row);
            }
            grdReport.EndUpdate();

            lblCaption.Text = entry.Text;
            // Counts every DataRow, whichever columns are shown.
            lblInformation.Text = string.Format("共 {0} 条记录", data.Rows.Count);
            dgmReport.Visible = false;
            grdReport.Visible = true;
            UpdateUI();
        }

        private static bool IsNumber(Type type)
        {
            // Other types, such as byte, are not in this list and stay left-aligned.
            return type == typeof(decimal) || type == typeof(double) || type == typeof(float) || type == typeof(int) || type == typeof(long) || type == typeof(short);
        }

        private static string Format(object value)
        {
            if (value == null) return string.Empty;
            // Dates show only the date part, with the time dropped.
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd");
            // Fractional numbers show two places; for example, 3.456 gives "3.46" and 2.0 gives
            // "2.00", while integers fall through to ToString.
            if (value is decimal || value is double || value is float) return Convert.ToDecimal(value).ToString("0.00");
            return value.ToString();
        }

        private void UpdateUI()
        {
            // Grid visibility is the mode: the table's buttons work only while rows are shown, and
            // 报表设置 also needs a report that has run.
            bool table = grdReport.Visible;
            btnDiagram.Enabled = table;
            btnSetting.Enabled = table && _Entry != null;
            btnExport.Enabled = table;
            btnEmail.Enabled = table;
            // The hint is set only in diagram mode; in table mode the label keeps ShowTable's
            // record count.
            if (!table) lblInformation.Text = "点击报表名称设置条件";
        }

        /// <summary>
        /// The columns a report shows (the names of the report relations, lower case): caption and
        /// width. Key columns (IDs) have none and stay hidden.
        /// </summary>
        private static readonly Dictionary<string, object[]> Captions = new Dictionary<string, object[]>
        {
            { "no", new object[] { "单号", 110 } },
            { "datetime", new object[] { "日期", 80 } },
            { "word", new object[] { "凭证字", 50 } },
            { "organizationname", new object[] { "部门", 90 } },
            { "employeename", new object[] { "职员", 70 } },
            { "auditorname", new object[] { "审核人", 70 } },
            { "classname", new object[] { "类别", 80 } },
            { "companyname", new object[] { "往来单位", 120 } },
            { "sourceorganizationname", new object[] { "调出部门", 90 } },
            { "sourcerepertoryname", new object[] { "调出仓库", 90 } },
            { "targetorganizationname", new object[] { "调入部门", 90 } },
            { "targetrepertoryname", new object[] { "调入仓库", 90 } },
            { "repertoryname", new object[] { "仓库", 90 } },
            { "code", new object[] { "科目代码", 70 } },
            { "accountname", new object[] { "科目", 100 } },
            { "itemname", new object[] { "产品", 120 } },
            { "pn", new object[] { "批号", 70 } },
            { "spec", new object[] { "规格", 70 } },
            { "explanation", new object[] { "摘要", 120 } },
            { "currencyname", new object[] { "币种", 50 } },
            { "exchangerate", new object[] { "汇率", 60 } },
            { "writeoffdate", new object[] { "核销日期", 80 } },
            { "paymentdate", new object[] { "付款日期", 80 } },
            { "_quantity", new object[] { "账面数量", 70 } },
            { "quantity", new object[] { "数量", 70 } },
            { "difference", new object[] { "差异数量", 70 } },
            { "_price", new object[] { "账面单价", 70 } },
            { "price", new object[] { "单价", 70 } },
            { "total", new object[] { "小计", 80 } },
            { "tax", new object[] { "税额", 70 } },
            { "discount", new object[] { "折扣", 70 } },
            { "_amount", new object[] { "账面金额", 80 } },
            { "amount", new object[] { "金额", 80 } },
            { "differenceamount", new object[] { "差异金额", 80 } },
            { "cost", new object[] { "成本", 80 } },
            { "invoiced", new object[] { "已开票", 80 } },
            { "writeoff", new object[] { "核销", 80 } },
            { "net", new object[] { "净额", 80 } },
            { "paid", new object[] { "已付款", 80 } },
            { "opening", new object[] { "期初", 80 } },
            { "inquantity", new object[] { "收入数量", 70 } },
            { "outquantity", new object[] { "发出数量", 70 } },
            { "debit", new object[] { "借方", 80 } },
            { "credit", new object[] { "贷方", 80 } },
            { "closing", new object[] { "期末", 80 } },
            { "balance", new object[] { "余额", 80 } },
            { "openingamount", new object[] { "期初金额", 80 } },
            { "inamount", new object[] { "收入金额", 80 } },
            { "outamount", new object[] { "发出金额", 80 } },
            { "closingamount", new object[] { "期末金额", 80 } },
            { "finished", new object[] { "已完成", 70 } },
            { "remain", new object[] { "未完成", 70 } },
            { "incoming", new object[] { "待收", 70 } },
            { "outgoing", new object[] { "待发", 70 } },
            { "available", new object[] { "可用", 70 } },
        };

        #endregion

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // An open setting dialog is closed along with the view.
                if (this.Dialog != null) _Dialog.Close();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar is added last, so it docks to the top before the two Fill controls take the
        /// remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlbReport = new System.Windows.Forms.ToolStrip();
            this.lblCaption = new System.Windows.Forms.ToolStripLabel();
            this.btnDiagram = new System.Windows.Forms.ToolStripButton();
            this.btnSetting = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnEmail = new System.Windows.Forms.ToolStripButton();
            this.lblInformation = new System.Windows.Forms.ToolStripLabel();
            this.dgmReport = new UI.Win.Controls.Diagramming.Diagram();
            this.grdReport = new UI.Win.Controls.XPTable.Models.Table();
            this.tlbReport.SuspendLayout();
            this.SuspendLayout();
            //
            // tlbReport
            //
            this.tlbReport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlbReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCaption,
            this.btnEmail,
            this.btnExport,
            this.btnSetting,
            this.btnDiagram,
            this.lblInformation});
            this.tlbReport.Location = new System.Drawing.Point(0, 0);
            this.tlbReport.Name = "tlbReport";
            this.tlbReport.Size = new System.Drawing.Size(600, 25);
            this.tlbReport.TabIndex = 0;
            //
            // lblCaption
            //
            this.lblCaption.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lblCaption.Name = "lblCaption";
            //
            // btnEmail
            //
            this.btnEmail.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnEmail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Text = "发送邮件";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            //
            // btnExport
            //
            this.btnExport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "导出Excel";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            //
            // btnSetting
            //
            this.btnSetting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Text = "报表设置";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            //
            // btnDiagram
            //
            this.btnDiagram.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDiagram.Name = "btnDiagram";
            this.btnDiagram.Text = "报表导航";
            this.btnDiagram.Click += new System.EventHandler(this.btnDiagram_Click);
            //
            // lblInformation
            //
            this.lblInformation.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblInformation.Name = "lblInformation";
            //
            // dgmReport
            //
            this.dgmReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgmReport.Name = "dgmReport";
            this.dgmReport.TabIndex = 1;
            //
            // grdReport
            //
            this.grdReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReport.FullRowSelect = true;
            this.grdReport.GridLines = UI.Win.Controls.XPTable.Models.GridLines.Columns;
            this.grdReport.Name = "grdReport";
            this.grdReport.NoItemsText = "没有记录";
            this.grdReport.TabIndex = 2;
            this.grdReport.Visible = false;
            //
            // ReportView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdReport);
            this.Controls.Add(this.dgmReport);
            this.Controls.Add(this.tlbReport);
            this.Name = "ReportView";
            this.Size = new System.Drawing.Size(600, 400);
            this.tlbReport.ResumeLayout(false);
            this.tlbReport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
