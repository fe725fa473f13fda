using System.Windows.Forms;
using Entities;
using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Editors;
using UI.Win.Controls;
using Tools;
using Tornetro;
using Client;
using UI.Win.Classes;
using UI.Win.Classes.Helper;

namespace UI.Win.Forms.Panels
{
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class pnlRegistry : UserControl
    {
        private bool m_blnEditable;

        private System.ComponentModel.IContainer components;
        private UI.Win.Controls.TabControl.TabControl tabRegistry;
        private System.Windows.Forms.TabPage pgGeneral;
        private System.Windows.Forms.TabPage pgSetting;
        private UI.Win.Controls.XPTable.Models.Table grdList;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblPermission;
        private System.Windows.Forms.CheckBox chkChangePermission;
        private System.Windows.Forms.CheckBox chkAllowPostingPR;
        private System.Windows.Forms.CheckBox chkAllowPostingPD;
        private System.Windows.Forms.Label lblPosting;
        private System.Windows.Forms.CheckBox chkAllowPostingPO;
        private System.Windows.Forms.CheckBox chkAllowPostingTransform;
        private System.Windows.Forms.CheckBox chkAllowPostingTransfer;
        private System.Windows.Forms.CheckBox chkAllowPostingAdjustment;
        private System.Windows.Forms.CheckBox chkAllowPostingInventory;
        private System.Windows.Forms.CheckBox chkAllowPostingVoucher;
        private System.Windows.Forms.CheckBox chkAllowPostingPayment;
        private System.Windows.Forms.CheckBox chkAllowPostingBill;
        private System.Windows.Forms.CheckBox chkAllowPostingSR;
        private System.Windows.Forms.CheckBox chkAllowPostingSD;
        private System.Windows.Forms.CheckBox chkAllowPostingSO;
        private System.Windows.Forms.CheckBox chkUnPostingTransform;
        private System.Windows.Forms.CheckBox chkUnPostingTransfer;
        private System.Windows.Forms.CheckBox chkUnPostingAdjustment;
        private System.Windows.Forms.CheckBox chkUnPostingInventory;
        private System.Windows.Forms.CheckBox chkUnPostingVoucher;
        private System.Windows.Forms.CheckBox chkUnPostingPayment;
        private System.Windows.Forms.CheckBox chkUnPostingBill;
        private System.Windows.Forms.CheckBox chkUnPostingSR;
        private System.Windows.Forms.CheckBox chkUnPostingSD;
        private System.Windows.Forms.CheckBox chkUnPostingSO;
        private System.Windows.Forms.CheckBox chkUnPostingPR;
        private System.Windows.Forms.CheckBox chkUnPostingPD;
        private System.Windows.Forms.Label lblUnPosting;
        private System.Windows.Forms.CheckBox chkUnPostingPO;
        private System.Windows.Forms.TabPage pgSales;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkAllowSDGather;
        private System.Windows.Forms.CheckBox chkAllowSDDetail;
        private System.Windows.Forms.CheckBox chkAllowSODetail;
        private System.Windows.Forms.CheckBox chkAllowSOGather;
        private System.Windows.Forms.TabPage pgPurchase;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAllowPDGather;
        private System.Windows.Forms.CheckBox chkAllowPDDetail;
        private System.Windows.Forms.CheckBox chkAllowPOGather;
        private System.Windows.Forms.CheckBox chkAllowPODetail;
        private System.Windows.Forms.TabPage pgInventory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkAllowInventory;
        private System.Windows.Forms.CheckBox chkAllowICGather;
        private System.Windows.Forms.CheckBox chkAllowTransformGather;
        private System.Windows.Forms.CheckBox chkAllowIC;
        private System.Windows.Forms.CheckBox chkAllowTransferGather;
        private System.Windows.Forms.CheckBox chkAllowTransformDetail;
        private System.Windows.Forms.CheckBox chkAllowInventoryGather;
        private System.Windows.Forms.CheckBox chkAllowInventoryDetail;
        private System.Windows.Forms.CheckBox chkAllowTransferDetail;
        private System.Windows.Forms.CheckBox chkAllowAdjustmentGather;
        private System.Windows.Forms.CheckBox chkAllowAdjustmentDetail;
        private System.Windows.Forms.TabPage pgFinance;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkAllowPaymentGather;
        private System.Windows.Forms.CheckBox chkAllowPaymentDetail;
        private System.Windows.Forms.CheckBox chkAllowBillGather;
        private System.Windows.Forms.CheckBox chkAllowBillDetail;
        private System.Windows.Forms.CheckBox chkAllowVoucherGather;
        private System.Windows.Forms.CheckBox chkAllowVoucherDetail;
        private System.Windows.Forms.CheckBox chkAllowPTSGather;
        private System.Windows.Forms.CheckBox chkAllowPTSDetail;
        private System.Windows.Forms.CheckBox chkAllowAFCGather;
        private System.Windows.Forms.CheckBox chkAllowAFCDetail;
        private System.Windows.Forms.CheckBox chkAllowAPGather;
        private System.Windows.Forms.CheckBox chkAllowAPDetail;
        private System.Windows.Forms.CheckBox chkAllowARGather;
        private System.Windows.Forms.CheckBox chkAllowARDetail;
        private System.Windows.Forms.CheckBox chkAllowSRGather;
        private System.Windows.Forms.CheckBox chkAllowSRDetail;
        private System.Windows.Forms.CheckBox chkAllowPRGather;
        private System.Windows.Forms.CheckBox chkAllowPRDetail;
        private System.Windows.Forms.CheckBox chkUnPostingExpense;
        private System.Windows.Forms.CheckBox chkAllowPostingExpense;
        private System.Windows.Forms.CheckBox chkUnPostingInvoice;
        private System.Windows.Forms.CheckBox chkAllowPostingInvoice;
        private System.Windows.Forms.CheckBox chkAllowStockGather;
        private System.Windows.Forms.CheckBox chkAllowStockDetail;
        private System.Windows.Forms.CheckBox chkApproveExpense;
        private System.Windows.Forms.CheckBox chkApprovePayment;
        private System.Windows.Forms.CheckBox chkApproveBill;
        private System.Windows.Forms.CheckBox chkApproveSR;
        private System.Windows.Forms.CheckBox chkApproveSD;
        private System.Windows.Forms.CheckBox chkApproveSO;
        private System.Windows.Forms.CheckBox chkApprovePR;
        private System.Windows.Forms.CheckBox chkApprovePD;
        private System.Windows.Forms.Label lblApprove;
        private System.Windows.Forms.CheckBox chkApprovePO;
        private System.Windows.Forms.CheckBox chkAllowPopup;
        private System.Windows.Forms.CheckBox chkAllowExportSRGather;
        private System.Windows.Forms.CheckBox chkAllowExportSRDetail;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkAllowExportSDGather;
        private System.Windows.Forms.CheckBox chkAllowExportSDDetail;
        private System.Windows.Forms.CheckBox chkAllowExportSODetail;
        private System.Windows.Forms.CheckBox chkAllowExportSOGather;
        private System.Windows.Forms.CheckBox chkAllowExportPRGather;
        private System.Windows.Forms.CheckBox chkAllowExportPRDetail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkAllowExportPDGather;
        private System.Windows.Forms.CheckBox chkAllowExportPDDetail;
        private System.Windows.Forms.CheckBox chkAllowExportPOGather;
        private System.Windows.Forms.CheckBox chkAllowExportPODetail;
        private System.Windows.Forms.CheckBox chkAllowExportStockGather;
        private System.Windows.Forms.CheckBox chkAllowExportStockDetail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkAllowExportInventory;
        private System.Windows.Forms.CheckBox chkAllowExportICGather;
        private System.Windows.Forms.CheckBox chkAllowExportTransformGather;
        private System.Windows.Forms.CheckBox chkAllowExportIC;
        private System.Windows.Forms.CheckBox chkAllowExportTransferGather;
        private System.Windows.Forms.CheckBox chkAllowExportTransformDetail;
        private System.Windows.Forms.CheckBox chkAllowExportInventoryGather;
        private System.Windows.Forms.CheckBox chkAllowExportInventoryDetail;
        private System.Windows.Forms.CheckBox chkAllowExportTransferDetail;
        private System.Windows.Forms.CheckBox chkAllowExportAdjustmentGather;
        private System.Windows.Forms.CheckBox chkAllowExportAdjustmentDetail;
        private System.Windows.Forms.CheckBox chkAllowExportPTSGather;
        private System.Windows.Forms.CheckBox chkAllowExportPTSDetail;
        private System.Windows.Forms.CheckBox chkAllowExportAFCGather;
        private System.Windows.Forms.CheckBox chkAllowExportAFCDetail;
        private System.Windows.Forms.CheckBox chkAllowExportAPGather;
        private System.Windows.Forms.CheckBox chkAllowExportAPDetail;
        private System.Windows.Forms.CheckBox chkAllowExportARGather;
        private System.Windows.Forms.CheckBox chkAllowExportARDetail;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkAllowExportPaymentGather;
        private System.Windows.Forms.CheckBox chkAllowExportPaymentDetail;
        private System.Windows.Forms.CheckBox chkAllowExportBillGather;
        private System.Windows.Forms.CheckBox chkAllowExportBillDetail;
        private System.Windows.Forms.CheckBox chkAllowExportVoucherGather;
        private System.Windows.Forms.CheckBox chkAllowExportVoucherDetail;
        private System.Windows.Forms.CheckBox chkSetTransactionByMe;
        private System.Windows.Forms.CheckBox chkAllowViewCostAndProfit;
        private System.Windows.Forms.CheckBox chkAllowCashflow;
        private System.Windows.Forms.CheckBox chkAllowIncomeStatement;
        private System.Windows.Forms.CheckBox chkAllowBalanceSheet;

        public Client.Registry.Registry Registry { get; set; }
        public bool Editable { get { return m_blnEditable; } set { m_blnEditable = value; } }

        private Client.Registry.Registry _Registry = new Client.Registry.Registry();
        private TextColumn COL_NAME = new TextColumn();
        private CheckBoxColumn COL_ALLOWCREATE = new CheckBoxColumn();
        private CheckBoxColumn COL_ALLOWDELETE = new CheckBoxColumn();
        private CheckBoxColumn COL_ALLOWUPDATE = new CheckBoxColumn();
        private CheckBoxColumn COL_ALLOWREAD = new CheckBoxColumn();
        private CheckBoxColumn COL_ALLOWSEARCH = new CheckBoxColumn();
        private CheckBoxColumn COL_ALLOWMOVE = new CheckBoxColumn();
        private CheckBoxColumn COL_ALLOWLIST = new CheckBoxColumn();

        public pnlRegistry()
        {
            InitializeComponent();
        }
    }
}
