using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Win.Controls.XPTable.Models;

namespace UI.Win.Forms.Panels
{
    public partial class pnlRegistry : UserControl
    {
        #region 窗体设计

#if PNLREGISTRY_FOREIGN // a second constructor: pnlRegistry.Designer.cs has the one built
        public pnlRegistry()
        {
            InitializeComponent();
        }
#endif

        private void InitializeComponent()
        {
            this.tabRegistry = new UI.Win.Controls.TabControl.TabControl();
            this.pgGeneral = new System.Windows.Forms.TabPage();
            this.chkSetTransactionByMe = new System.Windows.Forms.CheckBox();
            this.chkChangePermission = new System.Windows.Forms.CheckBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblPermission = new System.Windows.Forms.Label();
            this.grdList = new UI.Win.Controls.XPTable.Models.Table();
            this.pgSetting = new System.Windows.Forms.TabPage();
            this.chkApproveExpense = new System.Windows.Forms.CheckBox();
            this.chkApprovePayment = new System.Windows.Forms.CheckBox();
            this.chkApproveBill = new System.Windows.Forms.CheckBox();
            this.chkApproveSR = new System.Windows.Forms.CheckBox();
            this.chkApproveSD = new System.Windows.Forms.CheckBox();
            this.chkApproveSO = new System.Windows.Forms.CheckBox();
            this.chkApprovePR = new System.Windows.Forms.CheckBox();
            this.chkApprovePD = new System.Windows.Forms.CheckBox();
            this.lblApprove = new System.Windows.Forms.Label();
            this.chkApprovePO = new System.Windows.Forms.CheckBox();
            this.chkUnPostingInvoice = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingInvoice = new System.Windows.Forms.CheckBox();
            this.chkUnPostingExpense = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingExpense = new System.Windows.Forms.CheckBox();
            this.chkUnPostingTransform = new System.Windows.Forms.CheckBox();
            this.chkUnPostingTransfer = new System.Windows.Forms.CheckBox();
            this.chkUnPostingAdjustment = new System.Windows.Forms.CheckBox();
            this.chkUnPostingInventory = new System.Windows.Forms.CheckBox();
            this.chkUnPostingVoucher = new System.Windows.Forms.CheckBox();
            this.chkUnPostingPayment = new System.Windows.Forms.CheckBox();
            this.chkUnPostingBill = new System.Windows.Forms.CheckBox();
            this.chkUnPostingSR = new System.Windows.Forms.CheckBox();
            this.chkUnPostingSD = new System.Windows.Forms.CheckBox();
            this.chkUnPostingSO = new System.Windows.Forms.CheckBox();
            this.chkUnPostingPR = new System.Windows.Forms.CheckBox();
            this.chkUnPostingPD = new System.Windows.Forms.CheckBox();
            this.lblUnPosting = new System.Windows.Forms.Label();
            this.chkUnPostingPO = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingTransform = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingTransfer = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingAdjustment = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingInventory = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingVoucher = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingPayment = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingBill = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingSR = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingSD = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingSO = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingPR = new System.Windows.Forms.CheckBox();
            this.chkAllowPostingPD = new System.Windows.Forms.CheckBox();
            this.lblPosting = new System.Windows.Forms.Label();
            this.chkAllowPostingPO = new System.Windows.Forms.CheckBox();
            this.pgSales = new System.Windows.Forms.TabPage();
            this.chkAllowViewCostAndProfit = new System.Windows.Forms.CheckBox();
            this.chkAllowExportSRGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportSRDetail = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAllowExportSDGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportSDDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportSODetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportSOGather = new System.Windows.Forms.CheckBox();
            this.chkAllowPopup = new System.Windows.Forms.CheckBox();
            this.chkAllowSRGather = new System.Windows.Forms.CheckBox();
            this.chkAllowSRDetail = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAllowSDGather = new System.Windows.Forms.CheckBox();
            this.chkAllowSDDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowSODetail = new System.Windows.Forms.CheckBox();
            this.chkAllowSOGather = new System.Windows.Forms.CheckBox();
            this.pgPurchase = new System.Windows.Forms.TabPage();
            this.chkAllowExportPRGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportPRDetail = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAllowExportPDGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportPDDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportPOGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportPODetail = new System.Windows.Forms.CheckBox();
            this.chkAllowPRGather = new System.Windows.Forms.CheckBox();
            this.chkAllowPRDetail = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAllowPDGather = new System.Windows.Forms.CheckBox();
            this.chkAllowPDDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowPOGather = new System.Windows.Forms.CheckBox();
            this.chkAllowPODetail = new System.Windows.Forms.CheckBox();
            this.pgInventory = new System.Windows.Forms.TabPage();
            this.chkAllowExportStockGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportStockDetail = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkAllowExportInventory = new System.Windows.Forms.CheckBox();
            this.chkAllowExportICGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportTransformGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportIC = new System.Windows.Forms.CheckBox();
            this.chkAllowExportTransferGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportTransformDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportInventoryGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportInventoryDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportTransferDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportAdjustmentGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportAdjustmentDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowStockGather = new System.Windows.Forms.CheckBox();
            this.chkAllowStockDetail = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAllowInventory = new System.Windows.Forms.CheckBox();
            this.chkAllowICGather = new System.Windows.Forms.CheckBox();
            this.chkAllowTransformGather = new System.Windows.Forms.CheckBox();
            this.chkAllowIC = new System.Windows.Forms.CheckBox();
            this.chkAllowTransferGather = new System.Windows.Forms.CheckBox();
            this.chkAllowTransformDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowInventoryGather = new System.Windows.Forms.CheckBox();
            this.chkAllowInventoryDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowTransferDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowAdjustmentGather = new System.Windows.Forms.CheckBox();
            this.chkAllowAdjustmentDetail = new System.Windows.Forms.CheckBox();
            this.pgFinance = new System.Windows.Forms.TabPage();
            this.chkAllowExportPTSGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportPTSDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportAFCGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportAFCDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportAPGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportAPDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportARGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportARDetail = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkAllowExportPaymentGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportPaymentDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportBillGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportBillDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowExportVoucherGather = new System.Windows.Forms.CheckBox();
            this.chkAllowExportVoucherDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowPTSGather = new System.Windows.Forms.CheckBox();
            this.chkAllowPTSDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowAFCGather = new System.Windows.Forms.CheckBox();
            this.chkAllowAFCDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowAPGather = new System.Windows.Forms.CheckBox();
            this.chkAllowAPDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowARGather = new System.Windows.Forms.CheckBox();
            this.chkAllowARDetail = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAllowPaymentGather = new System.Windows.Forms.CheckBox();
            this.chkAllowPaymentDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowBillGather = new System.Windows.Forms.CheckBox();
            this.chkAllowBillDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowVoucherGather = new System.Windows.Forms.CheckBox();
            this.chkAllowVoucherDetail = new System.Windows.Forms.CheckBox();
            this.chkAllowCashflow = new System.Windows.Forms.CheckBox();
            this.chkAllowIncomeStatement = new System.Windows.Forms.CheckBox();
            this.chkAllowBalanceSheet = new System.Windows.Forms.CheckBox();
            this.tabRegistry.SuspendLayout();
            this.pgGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.pgSetting.SuspendLayout();
            this.pgSales.SuspendLayout();
            this.pgPurchase.SuspendLayout();
            this.pgInventory.SuspendLayout();
            this.pgFinance.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabRegistry
            // 
            this.tabRegistry.Controls.Add(this.pgGeneral);
            this.tabRegistry.Controls.Add(this.pgSetting);
            this.tabRegistry.Controls.Add(this.pgSales);
            this.tabRegistry.Controls.Add(this.pgPurchase);
            this.tabRegistry.Controls.Add(this.pgInventory);
            this.tabRegistry.Controls.Add(this.pgFinance);
            this.tabRegistry.DisplayStyle = UI.Win.Controls.TabControl.TabStyle.VisualStudio;
            this.tabRegistry.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabRegistry.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tabRegistry.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(127, 157, 185);
            this.tabRegistry.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tabRegistry.DisplayStyleProvider.FocusTrack = false;
            this.tabRegistry.DisplayStyleProvider.HotTrack = true;
            this.tabRegistry.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tabRegistry.DisplayStyleProvider.Opacity = 1F;
            this.tabRegistry.DisplayStyleProvider.Overlap = 7;
            this.tabRegistry.DisplayStyleProvider.Padding = new System.Drawing.Point(14, 1);
            this.tabRegistry.DisplayStyleProvider.ShowTabCloser = false;
            this.tabRegistry.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tabRegistry.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tabRegistry.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tabRegistry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRegistry.HotTrack = true;
            this.tabRegistry.ItemSize = new System.Drawing.Size(18, 18);
            this.tabRegistry.Location = new System.Drawing.Point(0, 0);
            this.tabRegistry.Name = "tabRegistry";
            this.tabRegistry.SelectedIndex = 0;
            this.tabRegistry.Size = new System.Drawing.Size(452, 435);
            this.tabRegistry.TabIndex = 0;
            // 
            // pgGeneral
            // 
            this.pgGeneral.AutoScroll = true;
            this.pgGeneral.Controls.Add(this.chkSetTransactionByMe);
            this.pgGeneral.Controls.Add(this.chkChangePermission);
            this.pgGeneral.Controls.Add(this.lblUser);
            this.pgGeneral.Controls.Add(this.lblPermission);
            this.pgGeneral.Controls.Add(this.grdList);
            this.pgGeneral.Location = new System.Drawing.Point(4, 23);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new System.Drawing.Size(444, 408);
            this.pgGeneral.TabIndex = 2;
            this.pgGeneral.Text = "常规";
            this.pgGeneral.UseVisualStyleBackColor = true;
            // 
            // chkSetTransactionByMe
            // 
            this.chkSetTransactionByMe.AutoSize = true;
            this.chkSetTransactionByMe.Location = new System.Drawing.Point(78, 377);
            this.chkSetTransactionByMe.Name = "chkSetTransactionByMe";
            this.chkSetTransactionByMe.Size = new System.Drawing.Size(192, 16);
            this.chkSetTransactionByMe.TabIndex = 20;
            this.chkSetTransactionByMe.Text = "参考当前用户自动设置开单信息";
            this.chkSetTransactionByMe.UseVisualStyleBackColor = true;
            this.chkSetTransactionByMe.CheckedChanged += new System.EventHandler(this.chkSetEmployeeByMe_CheckedChanged);
            // 
            // chkChangePermission
            // 
            this.chkChangePermission.AutoSize = true;
            this.chkChangePermission.Location = new System.Drawing.Point(78, 355);
            this.chkChangePermission.Name = "chkChangePermission";
            this.chkChangePermission.Size = new System.Drawing.Size(156, 16);
            this.chkChangePermission.TabIndex = 19;
            this.chkChangePermission.Text = "允许更改用户权限的权限";
            this.chkChangePermission.UseVisualStyleBackColor = true;
            this.chkChangePermission.CheckedChanged += new System.EventHandler(this.chkChangePermission_CheckedChanged);
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(13, 355);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(59, 12);
            this.lblUser.TabIndex = 18;
            this.lblUser.Text = "用户设置:";
            // 
            // lblPermission
            // 
            this.lblPermission.AutoSize = true;
            this.lblPermission.Location = new System.Drawing.Point(13, 22);
            this.lblPermission.Name = "lblPermission";
            this.lblPermission.Size = new System.Drawing.Size(59, 12);
            this.lblPermission.TabIndex = 17;
            this.lblPermission.Text = "权限设置:";
            // 
            // grdList
            // 
            this.grdList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdList.BackColor = System.Drawing.SystemColors.Window;
            this.grdList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdList.GridLines = UI.Win.Controls.XPTable.Models.GridLines.Columns;
            this.grdList.HeaderFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grdList.Location = new System.Drawing.Point(78, 22);
            this.grdList.Name = "grdList";
            this.grdList.Size = new System.Drawing.Size(349, 310);
            this.grdList.TabIndex = 15;
            this.grdList.UnfocusedSelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            // 
            // pgSetting
            // 
            this.pgSetting.AutoScroll = true;
            this.pgSetting.Controls.Add(this.chkApproveExpense);
            this.pgSetting.Controls.Add(this.chkApprovePayment);
            this.pgSetting.Controls.Add(this.chkApproveBill);
            this.pgSetting.Controls.Add(this.chkApproveSR);
            this.pgSetting.Controls.Add(this.chkApproveSD);
            this.pgSetting.Controls.Add(this.chkApproveSO);
            this.pgSetting.Controls.Add(this.chkApprovePR);
            this.pgSetting.Controls.Add(this.chkApprovePD);
            this.pgSetting.Controls.Add(this.lblApprove);
            this.pgSetting.Controls.Add(this.chkApprovePO);
            this.pgSetting.Controls.Add(this.chkUnPostingInvoice);
            this.pgSetting.Controls.Add(this.chkAllowPostingInvoice);
            this.pgSetting.Controls.Add(this.chkUnPostingExpense);
            this.pgSetting.Controls.Add(this.chkAllowPostingExpense);
            this.pgSetting.Controls.Add(this.chkUnPostingTransform);
            this.pgSetting.Controls.Add(this.chkUnPostingTransfer);
            this.pgSetting.Controls.Add(this.chkUnPostingAdjustment);
            this.pgSetting.Controls.Add(this.chkUnPostingInventory);
            this.pgSetting.Controls.Add(this.chkUnPostingVoucher);
            this.pgSetting.Controls.Add(this.chkUnPostingPayment);
            this.pgSetting.Controls.Add(this.chkUnPostingBill);
            this.pgSetting.Controls.Add(this.chkUnPostingSR);
            this.pgSetting.Controls.Add(this.chkUnPostingSD);
            this.pgSetting.Controls.Add(this.chkUnPostingSO);
            this.pgSetting.Controls.Add(this.chkUnPostingPR);
            this.pgSetting.Controls.Add(this.chkUnPostingPD);
            this.pgSetting.Controls.Add(this.lblUnPosting);
            this.pgSetting.Controls.Add(this.chkUnPostingPO);
            this.pgSetting.Controls.Add(this.chkAllowPostingTransform);
            this.pgSetting.Controls.Add(this.chkAllowPostingTransfer);
            this.pgSetting.Controls.Add(this.chkAllowPostingAdjustment);
            this.pgSetting.Controls.Add(this.chkAllowPostingInventory);
            this.pgSetting.Controls.Add(this.chkAllowPostingVoucher);
            this.pgSetting.Controls.Add(this.chkAllowPostingPayment);
            this.pgSetting.Controls.Add(this.chkAllowPostingBill);
            this.pgSetting.Controls.Add(this.chkAllowPostingSR);
            this.pgSetting.Controls.Add(this.chkAllowPostingSD);
            this.pgSetting.Controls.Add(this.chkAllowPostingSO);
            this.pgSetting.Controls.Add(this.chkAllowPostingPR);
            this.pgSetting.Controls.Add(this.chkAllowPostingPD);
            this.pgSetting.Controls.Add(this.lblPosting);
            this.pgSetting.Controls.Add(this.chkAllowPostingPO);
            this.pgSetting.Location = new System.Drawing.Point(4, 23);
            this.pgSetting.Name = "pgSetting";
            this.pgSetting.Padding = new System.Windows.Forms.Padding(3);
            this.pgSetting.Size = new System.Drawing.Size(444, 408);
            this.pgSetting.TabIndex = 1;
            this.pgSetting.Text = "设置";
            this.pgSetting.UseVisualStyleBackColor = true;
            // 
            // chkApproveExpense
            // 
            this.chkApproveExpense.AutoSize = true;
            this.chkApproveExpense.Location = new System.Drawing.Point(284, 343);
            this.chkApproveExpense.Name = "chkApproveExpense";
            this.chkApproveExpense.Size = new System.Drawing.Size(60, 16);
            this.chkApproveExpense.TabIndex = 61;
            this.chkApproveExpense.Text = "费用单";
            this.chkApproveExpense.UseVisualStyleBackColor = true;
            this.chkApproveExpense.CheckedChanged += new System.EventHandler(this.chkApproveExpense_CheckedChanged);
            // 
            // chkApprovePayment
            // 
            this.chkApprovePayment.AutoSize = true;
            this.chkApprovePayment.Location = new System.Drawing.Point(179, 343);
            this.chkApprovePayment.Name = "chkApprovePayment";
            this.chkApprovePayment.Size = new System.Drawing.Size(72, 16);
            this.chkApprovePayment.TabIndex = 60;
            this.chkApprovePayment.Text = "收付款单";
            this.chkApprovePayment.UseVisualStyleBackColor = true;
            this.chkApprovePayment.CheckedChanged += new System.EventHandler(this.chkApprovePayment_CheckedChanged);
            // 
            // chkApproveBill
            // 
            this.chkApproveBill.AutoSize = true;
            this.chkApproveBill.Location = new System.Drawing.Point(85, 343);
            this.chkApproveBill.Name = "chkApproveBill";
            this.chkApproveBill.Size = new System.Drawing.Size(72, 16);
            this.chkApproveBill.TabIndex = 59;
            this.chkApproveBill.Text = "往来账单";
            this.chkApproveBill.UseVisualStyleBackColor = true;
            this.chkApproveBill.CheckedChanged += new System.EventHandler(this.chkApproveBill_CheckedChanged);
            // 
            // chkApproveSR
            // 
            this.chkApproveSR.AutoSize = true;
            this.chkApproveSR.Location = new System.Drawing.Point(284, 321);
            this.chkApproveSR.Name = "chkApproveSR";
            this.chkApproveSR.Size = new System.Drawing.Size(84, 16);
            this.chkApproveSR.TabIndex = 58;
            this.chkApproveSR.Text = "销售退货单";
            this.chkApproveSR.UseVisualStyleBackColor = true;
            this.chkApproveSR.CheckedChanged += new System.EventHandler(this.chkApproveSR_CheckedChanged);
            // 
            // chkApproveSD
            // 
            this.chkApproveSD.AutoSize = true;
            this.chkApproveSD.Location = new System.Drawing.Point(179, 321);
            this.chkApproveSD.Name = "chkApproveSD";
            this.chkApproveSD.Size = new System.Drawing.Size(72, 16);
            this.chkApproveSD.TabIndex = 57;
            this.chkApproveSD.Text = "销售开单";
            this.chkApproveSD.UseVisualStyleBackColor = true;
            this.chkApproveSD.CheckedChanged += new System.EventHandler(this.chkApproveSD_CheckedChanged);
            // 
            // chkApproveSO
            // 
            this.chkApproveSO.AutoSize = true;
            this.chkApproveSO.Location = new System.Drawing.Point(85, 321);
            this.chkApproveSO.Name = "chkApproveSO";
            this.chkApproveSO.Size = new System.Drawing.Size(72, 16);
            this.chkApproveSO.TabIndex = 56;
            this.chkApproveSO.Text = "销售订单";
            this.chkApproveSO.UseVisualStyleBackColor = true;
            this.chkApproveSO.CheckedChanged += new System.EventHandler(this.chkApproveSO_CheckedChanged);
            // 
            // chkApprovePR
            // 
            this.chkApprovePR.AutoSize = true;
            this.chkApprovePR.Location = new System.Drawing.Point(284, 299);
            this.chkApprovePR.Name = "chkApprovePR";
            this.chkApprovePR.Size = new System.Drawing.Size(84, 16);
            this.chkApprovePR.TabIndex = 55;
            this.chkApprovePR.Text = "采购退货单";
            this.chkApprovePR.UseVisualStyleBackColor = true;
            this.chkApprovePR.CheckedChanged += new System.EventHandler(this.chkApprovePR_CheckedChanged);
            // 
            // chkApprovePD
            // 
            this.chkApprovePD.AutoSize = true;
            this.chkApprovePD.Location = new System.Drawing.Point(179, 299);
            this.chkApprovePD.Name = "chkApprovePD";
            this.chkApprovePD.Size = new System.Drawing.Size(72, 16);
            this.chkApprovePD.TabIndex = 54;
            this.chkApprovePD.Text = "采购开单";
            this.chkApprovePD.UseVisualStyleBackColor = true;
            this.chkApprovePD.CheckedChanged += new System.EventHandler(this.chkApprovePD_CheckedChanged);
            // 
            // lblApprove
            // 
            this.lblApprove.AutoSize = true;
            this.lblApprove.Location = new System.Drawing.Point(17, 299);
            this.lblApprove.Name = "lblApprove";
            this.lblApprove.Size = new System.Drawing.Size(59, 12);
            this.lblApprove.TabIndex = 53;
            this.lblApprove.Text = "允许特批:";
            // 
            // chkApprovePO
            // 
            this.chkApprovePO.AutoSize = true;
            this.chkApprovePO.Location = new System.Drawing.Point(85, 299);
            this.chkApprovePO.Name = "chkApprovePO";
            this.chkApprovePO.Size = new System.Drawing.Size(72, 16);
            this.chkApprovePO.TabIndex = 52;
            this.chkApprovePO.Text = "采购订单";
            this.chkApprovePO.UseVisualStyleBackColor = true;
            this.chkApprovePO.CheckedChanged += new System.EventHandler(this.chkApprovePO_CheckedChanged);
            // 
            // chkUnPostingInvoice
            // 
            this.chkUnPostingInvoice.AutoSize = true;
            this.chkUnPostingInvoice.Location = new System.Drawing.Point(179, 268);
            this.chkUnPostingInvoice.Name = "chkUnPostingInvoice";
            this.chkUnPostingInvoice.Size = new System.Drawing.Size(48, 16);
            this.chkUnPostingInvoice.TabIndex = 51;
            this.chkUnPostingInvoice.Text = "发票";
            this.chkUnPostingInvoice.UseVisualStyleBackColor = true;
            this.chkUnPostingInvoice.CheckedChanged += new System.EventHandler(this.chkUnPostingInvoice_CheckedChanged);
            // 
            // chkAllowPostingInvoice
            // 
            this.chkAllowPostingInvoice.AutoSize = true;
            this.chkAllowPostingInvoice.Location = new System.Drawing.Point(179, 127);
            this.chkAllowPostingInvoice.Name = "chkAllowPostingInvoice";
            this.chkAllowPostingInvoice.Size = new System.Drawing.Size(48, 16);
            this.chkAllowPostingInvoice.TabIndex = 50;
            this.chkAllowPostingInvoice.Text = "发票";
            this.chkAllowPostingInvoice.UseVisualStyleBackColor = true;
            this.chkAllowPostingInvoice.CheckedChanged += new System.EventHandler(this.chkAllowPostingInvoice_CheckedChanged);
            // 
            // chkUnPostingExpense
            // 
            this.chkUnPostingExpense.AutoSize = true;
            this.chkUnPostingExpense.Location = new System.Drawing.Point(85, 268);
            this.chkUnPostingExpense.Name = "chkUnPostingExpense";
            this.chkUnPostingExpense.Size = new System.Drawing.Size(60, 16);
            this.chkUnPostingExpense.TabIndex = 49;
            this.chkUnPostingExpense.Text = "费用单";
            this.chkUnPostingExpense.UseVisualStyleBackColor = true;
            this.chkUnPostingExpense.CheckedChanged += new System.EventHandler(this.chkUnPostingExpense_CheckedChanged);
            // 
            // chkAllowPostingExpense
            // 
            this.chkAllowPostingExpense.AutoSize = true;
            this.chkAllowPostingExpense.Location = new System.Drawing.Point(85, 127);
            this.chkAllowPostingExpense.Name = "chkAllowPostingExpense";
            this.chkAllowPostingExpense.Size = new System.Drawing.Size(60, 16);
            this.chkAllowPostingExpense.TabIndex = 48;
            this.chkAllowPostingExpense.Text = "费用单";
            this.chkAllowPostingExpense.UseVisualStyleBackColor = true;
            this.chkAllowPostingExpense.CheckedChanged += new System.EventHandler(this.chkAllowPostingExpense_CheckedChanged);
            // 
            // chkUnPostingTransform
            // 
            this.chkUnPostingTransform.AutoSize = true;
            this.chkUnPostingTransform.Location = new System.Drawing.Point(179, 224);
            this.chkUnPostingTransform.Name = "chkUnPostingTransform";
            this.chkUnPostingTransform.Size = new System.Drawing.Size(84, 16);
            this.chkUnPostingTransform.TabIndex = 47;
            this.chkUnPostingTransform.Text = "组装拆卸单";
            this.chkUnPostingTransform.UseVisualStyleBackColor = true;
            this.chkUnPostingTransform.CheckedChanged += new System.EventHandler(this.chkUnPostingTransform_CheckedChanged);
            // 
            // chkUnPostingTransfer
            // 
            this.chkUnPostingTransfer.AutoSize = true;
            this.chkUnPostingTransfer.Location = new System.Drawing.Point(85, 224);
            this.chkUnPostingTransfer.Name = "chkUnPostingTransfer";
            this.chkUnPostingTransfer.Size = new System.Drawing.Size(84, 16);
            this.chkUnPostingTransfer.TabIndex = 46;
            this.chkUnPostingTransfer.Text = "调拨转储单";
            this.chkUnPostingTransfer.UseVisualStyleBackColor = true;
            this.chkUnPostingTransfer.CheckedChanged += new System.EventHandler(this.chkUnPostingTransfer_CheckedChanged);
            // 
            // chkUnPostingAdjustment
            // 
            this.chkUnPostingAdjustment.AutoSize = true;
            this.chkUnPostingAdjustment.Location = new System.Drawing.Point(179, 202);
            this.chkUnPostingAdjustment.Name = "chkUnPostingAdjustment";
            this.chkUnPostingAdjustment.Size = new System.Drawing.Size(84, 16);
            this.chkUnPostingAdjustment.TabIndex = 45;
            this.chkUnPostingAdjustment.Text = "盘点调节单";
            this.chkUnPostingAdjustment.UseVisualStyleBackColor = true;
            this.chkUnPostingAdjustment.CheckedChanged += new System.EventHandler(this.chkUnPostingAdjustment_CheckedChanged);
            // 
            // chkUnPostingInventory
            // 
            this.chkUnPostingInventory.AutoSize = true;
            this.chkUnPostingInventory.Location = new System.Drawing.Point(85, 202);
            this.chkUnPostingInventory.Name = "chkUnPostingInventory";
            this.chkUnPostingInventory.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingInventory.TabIndex = 44;
            this.chkUnPostingInventory.Text = "收发货单";
            this.chkUnPostingInventory.UseVisualStyleBackColor = true;
            this.chkUnPostingInventory.CheckedChanged += new System.EventHandler(this.chkUnPostingInventory_CheckedChanged);
            // 
            // chkUnPostingVoucher
            // 
            this.chkUnPostingVoucher.AutoSize = true;
            this.chkUnPostingVoucher.Location = new System.Drawing.Point(284, 246);
            this.chkUnPostingVoucher.Name = "chkUnPostingVoucher";
            this.chkUnPostingVoucher.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingVoucher.TabIndex = 43;
            this.chkUnPostingVoucher.Text = "会计凭证";
            this.chkUnPostingVoucher.UseVisualStyleBackColor = true;
            this.chkUnPostingVoucher.CheckedChanged += new System.EventHandler(this.chkUnPostingVoucher_CheckedChanged);
            // 
            // chkUnPostingPayment
            // 
            this.chkUnPostingPayment.AutoSize = true;
            this.chkUnPostingPayment.Location = new System.Drawing.Point(179, 246);
            this.chkUnPostingPayment.Name = "chkUnPostingPayment";
            this.chkUnPostingPayment.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingPayment.TabIndex = 42;
            this.chkUnPostingPayment.Text = "收付款单";
            this.chkUnPostingPayment.UseVisualStyleBackColor = true;
            this.chkUnPostingPayment.CheckedChanged += new System.EventHandler(this.chkUnPostingPayment_CheckedChanged);
            // 
            // chkUnPostingBill
            // 
            this.chkUnPostingBill.AutoSize = true;
            this.chkUnPostingBill.Location = new System.Drawing.Point(85, 246);
            this.chkUnPostingBill.Name = "chkUnPostingBill";
            this.chkUnPostingBill.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingBill.TabIndex = 41;
            this.chkUnPostingBill.Text = "往来账单";
            this.chkUnPostingBill.UseVisualStyleBackColor = true;
            this.chkUnPostingBill.CheckedChanged += new System.EventHandler(this.chkUnPostingBill_CheckedChanged);
            // 
            // chkUnPostingSR
            // 
            this.chkUnPostingSR.AutoSize = true;
            this.chkUnPostingSR.Location = new System.Drawing.Point(284, 180);
            this.chkUnPostingSR.Name = "chkUnPostingSR";
            this.chkUnPostingSR.Size = new System.Drawing.Size(84, 16);
            this.chkUnPostingSR.TabIndex = 40;
            this.chkUnPostingSR.Text = "销售退货单";
            this.chkUnPostingSR.UseVisualStyleBackColor = true;
            this.chkUnPostingSR.CheckedChanged += new System.EventHandler(this.chkUnPostingSR_CheckedChanged);
            // 
            // chkUnPostingSD
            // 
            this.chkUnPostingSD.AutoSize = true;
            this.chkUnPostingSD.Location = new System.Drawing.Point(179, 180);
            this.chkUnPostingSD.Name = "chkUnPostingSD";
            this.chkUnPostingSD.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingSD.TabIndex = 39;
            this.chkUnPostingSD.Text = "销售开单";
            this.chkUnPostingSD.UseVisualStyleBackColor = true;
            this.chkUnPostingSD.CheckedChanged += new System.EventHandler(this.chkUnPostingSD_CheckedChanged);
            // 
            // chkUnPostingSO
            // 
            this.chkUnPostingSO.AutoSize = true;
            this.chkUnPostingSO.Location = new System.Drawing.Point(85, 180);
            this.chkUnPostingSO.Name = "chkUnPostingSO";
            this.chkUnPostingSO.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingSO.TabIndex = 38;
            this.chkUnPostingSO.Text = "销售订单";
            this.chkUnPostingSO.UseVisualStyleBackColor = true;
            this.chkUnPostingSO.CheckedChanged += new System.EventHandler(this.chkUnPostingSO_CheckedChanged);
            // 
            // chkUnPostingPR
            // 
            this.chkUnPostingPR.AutoSize = true;
            this.chkUnPostingPR.Location = new System.Drawing.Point(284, 158);
            this.chkUnPostingPR.Name = "chkUnPostingPR";
            this.chkUnPostingPR.Size = new System.Drawing.Size(84, 16);
            this.chkUnPostingPR.TabIndex = 37;
            this.chkUnPostingPR.Text = "采购退货单";
            this.chkUnPostingPR.UseVisualStyleBackColor = true;
            this.chkUnPostingPR.CheckedChanged += new System.EventHandler(this.chkUnPostingPR_CheckedChanged);
            // 
            // chkUnPostingPD
            // 
            this.chkUnPostingPD.AutoSize = true;
            this.chkUnPostingPD.Location = new System.Drawing.Point(179, 158);
            this.chkUnPostingPD.Name = "chkUnPostingPD";
            this.chkUnPostingPD.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingPD.TabIndex = 36;
            this.chkUnPostingPD.Text = "采购开单";
            this.chkUnPostingPD.UseVisualStyleBackColor = true;
            this.chkUnPostingPD.CheckedChanged += new System.EventHandler(this.chkUnPostingPD_CheckedChanged);
            // 
            // lblUnPosting
            // 
            this.lblUnPosting.AutoSize = true;
            this.lblUnPosting.Location = new System.Drawing.Point(8, 158);
            this.lblUnPosting.Name = "lblUnPosting";
            this.lblUnPosting.Size = new System.Drawing.Size(71, 12);
            this.lblUnPosting.TabIndex = 35;
            this.lblUnPosting.Text = "允许反审核:";
            // 
            // chkUnPostingPO
            // 
            this.chkUnPostingPO.AutoSize = true;
            this.chkUnPostingPO.Location = new System.Drawing.Point(85, 158);
            this.chkUnPostingPO.Name = "chkUnPostingPO";
            this.chkUnPostingPO.Size = new System.Drawing.Size(72, 16);
            this.chkUnPostingPO.TabIndex = 34;
            this.chkUnPostingPO.Text = "采购订单";
            this.chkUnPostingPO.UseVisualStyleBackColor = true;
            this.chkUnPostingPO.CheckedChanged += new System.EventHandler(this.chkUnPostingPO_CheckedChanged);
            // 
            // chkAllowPostingTransform
            // 
            this.chkAllowPostingTransform.AutoSize = true;
            this.chkAllowPostingTransform.Location = new System.Drawing.Point(179, 83);
            this.chkAllowPostingTransform.Name = "chkAllowPostingTransform";
            this.chkAllowPostingTransform.Size = new System.Drawing.Size(84, 16);
            this.chkAllowPostingTransform.TabIndex = 33;
            this.chkAllowPostingTransform.Text = "组装拆卸单";
            this.chkAllowPostingTransform.UseVisualStyleBackColor = true;
            this.chkAllowPostingTransform.CheckedChanged += new System.EventHandler(this.chkAllowPostingTransform_CheckedChanged);
            // 
            // chkAllowPostingTransfer
            // 
            this.chkAllowPostingTransfer.AutoSize = true;
            this.chkAllowPostingTransfer.Location = new System.Drawing.Point(85, 83);
            this.chkAllowPostingTransfer.Name = "chkAllowPostingTransfer";
            this.chkAllowPostingTransfer.Size = new System.Drawing.Size(84, 16);
            this.chkAllowPostingTransfer.TabIndex = 32;
            this.chkAllowPostingTransfer.Text = "调拨转储单";
            this.chkAllowPostingTransfer.UseVisualStyleBackColor = true;
            this.chkAllowPostingTransfer.CheckedChanged += new System.EventHandler(this.chkAllowPostingTransfer_CheckedChanged);
            // 
            // chkAllowPostingAdjustment
            // 
            this.chkAllowPostingAdjustment.AutoSize = true;
            this.chkAllowPostingAdjustment.Location = new System.Drawing.Point(179, 61);
            this.chkAllowPostingAdjustment.Name = "chkAllowPostingAdjustment";
            this.chkAllowPostingAdjustment.Size = new System.Drawing.Size(84, 16);
            this.chkAllowPostingAdjustment.TabIndex = 31;
            this.chkAllowPostingAdjustment.Text = "盘点调节单";
            this.chkAllowPostingAdjustment.UseVisualStyleBackColor = true;
            this.chkAllowPostingAdjustment.CheckedChanged += new System.EventHandler(this.chkAllowPostingAdjustment_CheckedChanged);
            // 
            // chkAllowPostingInventory
            // 
            this.chkAllowPostingInventory.AutoSize = true;
            this.chkAllowPostingInventory.Location = new System.Drawing.Point(85, 61);
            this.chkAllowPostingInventory.Name = "chkAllowPostingInventory";
            this.chkAllowPostingInventory.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingInventory.TabIndex = 30;
            this.chkAllowPostingInventory.Text = "收发货单";
            this.chkAllowPostingInventory.UseVisualStyleBackColor = true;
            this.chkAllowPostingInventory.CheckedChanged += new System.EventHandler(this.chkAllowPostingInventory_CheckedChanged);
            // 
            // chkAllowPostingVoucher
            // 
            this.chkAllowPostingVoucher.AutoSize = true;
            this.chkAllowPostingVoucher.Location = new System.Drawing.Point(284, 105);
            this.chkAllowPostingVoucher.Name = "chkAllowPostingVoucher";
            this.chkAllowPostingVoucher.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingVoucher.TabIndex = 29;
            this.chkAllowPostingVoucher.Text = "会计凭证";
            this.chkAllowPostingVoucher.UseVisualStyleBackColor = true;
            this.chkAllowPostingVoucher.CheckedChanged += new System.EventHandler(this.chkAllowPostingVoucher_CheckedChanged);
            // 
            // chkAllowPostingPayment
            // 
            this.chkAllowPostingPayment.AutoSize = true;
            this.chkAllowPostingPayment.Location = new System.Drawing.Point(179, 105);
            this.chkAllowPostingPayment.Name = "chkAllowPostingPayment";
            this.chkAllowPostingPayment.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingPayment.TabIndex = 28;
            this.chkAllowPostingPayment.Text = "收付款单";
            this.chkAllowPostingPayment.UseVisualStyleBackColor = true;
            this.chkAllowPostingPayment.CheckedChanged += new System.EventHandler(this.chkAllowPostingPayment_CheckedChanged);
            // 
            // chkAllowPostingBill
            // 
            this.chkAllowPostingBill.AutoSize = true;
            this.chkAllowPostingBill.Location = new System.Drawing.Point(85, 105);
            this.chkAllowPostingBill.Name = "chkAllowPostingBill";
            this.chkAllowPostingBill.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingBill.TabIndex = 27;
            this.chkAllowPostingBill.Text = "往来账单";
            this.chkAllowPostingBill.UseVisualStyleBackColor = true;
            this.chkAllowPostingBill.CheckedChanged += new System.EventHandler(this.chkAllowPostingBill_CheckedChanged);
            // 
            // chkAllowPostingSR
            // 
            this.chkAllowPostingSR.AutoSize = true;
            this.chkAllowPostingSR.Location = new System.Drawing.Point(284, 39);
            this.chkAllowPostingSR.Name = "chkAllowPostingSR";
            this.chkAllowPostingSR.Size = new System.Drawing.Size(84, 16);
            this.chkAllowPostingSR.TabIndex = 26;
            this.chkAllowPostingSR.Text = "销售退货单";
            this.chkAllowPostingSR.UseVisualStyleBackColor = true;
            this.chkAllowPostingSR.CheckedChanged += new System.EventHandler(this.chkAllowPostingSR_CheckedChanged);
            // 
            // chkAllowPostingSD
            // 
            this.chkAllowPostingSD.AutoSize = true;
            this.chkAllowPostingSD.Location = new System.Drawing.Point(179, 39);
            this.chkAllowPostingSD.Name = "chkAllowPostingSD";
            this.chkAllowPostingSD.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingSD.TabIndex = 25;
            this.chkAllowPostingSD.Text = "销售开单";
            this.chkAllowPostingSD.UseVisualStyleBackColor = true;
            this.chkAllowPostingSD.CheckedChanged += new System.EventHandler(this.chkAllowPostingSD_CheckedChanged);
            // 
            // chkAllowPostingSO
            // 
            this.chkAllowPostingSO.AutoSize = true;
            this.chkAllowPostingSO.Location = new System.Drawing.Point(85, 39);
            this.chkAllowPostingSO.Name = "chkAllowPostingSO";
            this.chkAllowPostingSO.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingSO.TabIndex = 24;
            this.chkAllowPostingSO.Text = "销售订单";
            this.chkAllowPostingSO.UseVisualStyleBackColor = true;
            this.chkAllowPostingSO.CheckedChanged += new System.EventHandler(this.chkAllowPostingSO_CheckedChanged);
            // 
            // chkAllowPostingPR
            // 
            this.chkAllowPostingPR.AutoSize = true;
            this.chkAllowPostingPR.Location = new System.Drawing.Point(284, 17);
            this.chkAllowPostingPR.Name = "chkAllowPostingPR";
            this.chkAllowPostingPR.Size = new System.Drawing.Size(84, 16);
            this.chkAllowPostingPR.TabIndex = 23;
            this.chkAllowPostingPR.Text = "采购退货单";
            this.chkAllowPostingPR.UseVisualStyleBackColor = true;
            this.chkAllowPostingPR.CheckedChanged += new System.EventHandler(this.chkAllowPostingPR_CheckedChanged);
            // 
            // chkAllowPostingPD
            // 
            this.chkAllowPostingPD.AutoSize = true;
            this.chkAllowPostingPD.Location = new System.Drawing.Point(179, 17);
            this.chkAllowPostingPD.Name = "chkAllowPostingPD";
            this.chkAllowPostingPD.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingPD.TabIndex = 22;
            this.chkAllowPostingPD.Text = "采购开单";
            this.chkAllowPostingPD.UseVisualStyleBackColor = true;
            this.chkAllowPostingPD.CheckedChanged += new System.EventHandler(this.chkAllowPostingPD_CheckedChanged);
            // 
            // lblPosting
            // 
            this.lblPosting.AutoSize = true;
            this.lblPosting.Location = new System.Drawing.Point(17, 17);
            this.lblPosting.Name = "lblPosting";
            this.lblPosting.Size = new System.Drawing.Size(59, 12);
            this.lblPosting.TabIndex = 21;
            this.lblPosting.Text = "允许审核:";
            // 
            // chkAllowPostingPO
            // 
            this.chkAllowPostingPO.AutoSize = true;
            this.chkAllowPostingPO.Location = new System.Drawing.Point(85, 17);
            this.chkAllowPostingPO.Name = "chkAllowPostingPO";
            this.chkAllowPostingPO.Size = new System.Drawing.Size(72, 16);
            this.chkAllowPostingPO.TabIndex = 20;
            this.chkAllowPostingPO.Text = "采购订单";
            this.chkAllowPostingPO.UseVisualStyleBackColor = true;
            this.chkAllowPostingPO.CheckedChanged += new System.EventHandler(this.chkAllowPostingPO_CheckedChanged);
            // 
            // pgSales
            // 
            this.pgSales.AutoScroll = true;
            this.pgSales.Controls.Add(this.chkAllowViewCostAndProfit);
            this.pgSales.Controls.Add(this.chkAllowExportSRGather);
            this.pgSales.Controls.Add(this.chkAllowExportSRDetail);
            this.pgSales.Controls.Add(this.label5);
            this.pgSales.Controls.Add(this.chkAllowExportSDGather);
            this.pgSales.Controls.Add(this.chkAllowExportSDDetail);
            this.pgSales.Controls.Add(this.chkAllowExportSODetail);
            this.pgSales.Controls.Add(this.chkAllowExportSOGather);
            this.pgSales.Controls.Add(this.chkAllowPopup);
            this.pgSales.Controls.Add(this.chkAllowSRGather);
            this.pgSales.Controls.Add(this.chkAllowSRDetail);
            this.pgSales.Controls.Add(this.label2);
            this.pgSales.Controls.Add(this.chkAllowSDGather);
            this.pgSales.Controls.Add(this.chkAllowSDDetail);
            this.pgSales.Controls.Add(this.chkAllowSODetail);
            this.pgSales.Controls.Add(this.chkAllowSOGather);
            this.pgSales.Location = new System.Drawing.Point(4, 23);
            this.pgSales.Name = "pgSales";
            this.pgSales.Size = new System.Drawing.Size(444, 408);
            this.pgSales.TabIndex = 3;
            this.pgSales.Text = "销售";
            this.pgSales.UseVisualStyleBackColor = true;
            // 
            // chkAllowViewCostAndProfit
            // 
            this.chkAllowViewCostAndProfit.AutoSize = true;
            this.chkAllowViewCostAndProfit.Location = new System.Drawing.Point(82, 291);
            this.chkAllowViewCostAndProfit.Name = "chkAllowViewCostAndProfit";
            this.chkAllowViewCostAndProfit.Size = new System.Drawing.Size(132, 16);
            this.chkAllowViewCostAndProfit.TabIndex = 73;
            this.chkAllowViewCostAndProfit.Text = "允许查看成本与利润";
            this.chkAllowViewCostAndProfit.UseVisualStyleBackColor = true;
            this.chkAllowViewCostAndProfit.CheckedChanged += new System.EventHandler(this.chkAllowViewCostAndProfit_CheckedChanged);
            // 
            // chkAllowExportSRGather
            // 
            this.chkAllowExportSRGather.AutoSize = true;
            this.chkAllowExportSRGather.Location = new System.Drawing.Point(215, 243);
            this.chkAllowExportSRGather.Name = "chkAllowExportSRGather";
            this.chkAllowExportSRGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportSRGather.TabIndex = 72;
            this.chkAllowExportSRGather.Text = "销售退货汇总表";
            this.chkAllowExportSRGather.UseVisualStyleBackColor = true;
            this.chkAllowExportSRGather.CheckedChanged += new System.EventHandler(this.chkAllowExportSRGather_CheckedChanged);
            // 
            // chkAllowExportSRDetail
            // 
            this.chkAllowExportSRDetail.AutoSize = true;
            this.chkAllowExportSRDetail.Location = new System.Drawing.Point(82, 243);
            this.chkAllowExportSRDetail.Name = "chkAllowExportSRDetail";
            this.chkAllowExportSRDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportSRDetail.TabIndex = 71;
            this.chkAllowExportSRDetail.Text = "销售退货明细表";
            this.chkAllowExportSRDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportSRDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportSRDetail_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(46, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 12);
            this.label5.TabIndex = 70;
            this.label5.Text = "允许导出销售报表:";
            // 
            // chkAllowExportSDGather
            // 
            this.chkAllowExportSDGather.AutoSize = true;
            this.chkAllowExportSDGather.Location = new System.Drawing.Point(215, 221);
            this.chkAllowExportSDGather.Name = "chkAllowExportSDGather";
            this.chkAllowExportSDGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportSDGather.TabIndex = 69;
            this.chkAllowExportSDGather.Text = "销售开单汇总表";
            this.chkAllowExportSDGather.UseVisualStyleBackColor = true;
            this.chkAllowExportSDGather.CheckedChanged += new System.EventHandler(this.chkAllowExportSDGather_CheckedChanged);
            // 
            // chkAllowExportSDDetail
            // 
            this.chkAllowExportSDDetail.AutoSize = true;
            this.chkAllowExportSDDetail.Location = new System.Drawing.Point(82, 221);
            this.chkAllowExportSDDetail.Name = "chkAllowExportSDDetail";
            this.chkAllowExportSDDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportSDDetail.TabIndex = 68;
            this.chkAllowExportSDDetail.Text = "销售开单明细表";
            this.chkAllowExportSDDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportSDDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportSDDetail_CheckedChanged);
            // 
            // chkAllowExportSODetail
            // 
            this.chkAllowExportSODetail.AutoSize = true;
            this.chkAllowExportSODetail.Location = new System.Drawing.Point(82, 199);
            this.chkAllowExportSODetail.Name = "chkAllowExportSODetail";
            this.chkAllowExportSODetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportSODetail.TabIndex = 67;
            this.chkAllowExportSODetail.Text = "销售订单明细表";
            this.chkAllowExportSODetail.UseVisualStyleBackColor = true;
            this.chkAllowExportSODetail.CheckedChanged += new System.EventHandler(this.chkAllowExportSODetail_CheckedChanged);
            // 
            // chkAllowExportSOGather
            // 
            this.chkAllowExportSOGather.AutoSize = true;
            this.chkAllowExportSOGather.Location = new System.Drawing.Point(215, 199);
            this.chkAllowExportSOGather.Name = "chkAllowExportSOGather";
            this.chkAllowExportSOGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportSOGather.TabIndex = 66;
            this.chkAllowExportSOGather.Text = "销售订单汇总表";
            this.chkAllowExportSOGather.UseVisualStyleBackColor = true;
            this.chkAllowExportSOGather.CheckedChanged += new System.EventHandler(this.chkAllowExportSOGather_CheckedChanged);
            // 
            // chkAllowPopup
            // 
            this.chkAllowPopup.AutoSize = true;
            this.chkAllowPopup.Location = new System.Drawing.Point(82, 313);
            this.chkAllowPopup.Name = "chkAllowPopup";
            this.chkAllowPopup.Size = new System.Drawing.Size(180, 16);
            this.chkAllowPopup.TabIndex = 65;
            this.chkAllowPopup.Text = "登录时弹出未销账销售明细表";
            this.chkAllowPopup.UseVisualStyleBackColor = true;
            this.chkAllowPopup.CheckedChanged += new System.EventHandler(this.chkAllowPopup_CheckedChanged);
            // 
            // chkAllowSRGather
            // 
            this.chkAllowSRGather.AutoSize = true;
            this.chkAllowSRGather.Location = new System.Drawing.Point(215, 108);
            this.chkAllowSRGather.Name = "chkAllowSRGather";
            this.chkAllowSRGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowSRGather.TabIndex = 64;
            this.chkAllowSRGather.Text = "销售退货汇总表";
            this.chkAllowSRGather.UseVisualStyleBackColor = true;
            this.chkAllowSRGather.CheckedChanged += new System.EventHandler(this.chkAllowSRGather_CheckedChanged);
            // 
            // chkAllowSRDetail
            // 
            this.chkAllowSRDetail.AutoSize = true;
            this.chkAllowSRDetail.Location = new System.Drawing.Point(82, 108);
            this.chkAllowSRDetail.Name = "chkAllowSRDetail";
            this.chkAllowSRDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowSRDetail.TabIndex = 63;
            this.chkAllowSRDetail.Text = "销售退货明细表";
            this.chkAllowSRDetail.UseVisualStyleBackColor = true;
            this.chkAllowSRDetail.CheckedChanged += new System.EventHandler(this.chkAllowSRDetail_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 62;
            this.label2.Text = "允许查看销售报表:";
            // 
            // chkAllowSDGather
            // 
            this.chkAllowSDGather.AutoSize = true;
            this.chkAllowSDGather.Location = new System.Drawing.Point(215, 86);
            this.chkAllowSDGather.Name = "chkAllowSDGather";
            this.chkAllowSDGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowSDGather.TabIndex = 44;
            this.chkAllowSDGather.Text = "销售开单汇总表";
            this.chkAllowSDGather.UseVisualStyleBackColor = true;
            this.chkAllowSDGather.CheckedChanged += new System.EventHandler(this.chkAllowSDGather_CheckedChanged);
            // 
            // chkAllowSDDetail
            // 
            this.chkAllowSDDetail.AutoSize = true;
            this.chkAllowSDDetail.Location = new System.Drawing.Point(82, 86);
            this.chkAllowSDDetail.Name = "chkAllowSDDetail";
            this.chkAllowSDDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowSDDetail.TabIndex = 43;
            this.chkAllowSDDetail.Text = "销售开单明细表";
            this.chkAllowSDDetail.UseVisualStyleBackColor = true;
            this.chkAllowSDDetail.CheckedChanged += new System.EventHandler(this.chkAllowSDDetail_CheckedChanged);
            // 
            // chkAllowSODetail
            // 
            this.chkAllowSODetail.AutoSize = true;
            this.chkAllowSODetail.Location = new System.Drawing.Point(82, 64);
            this.chkAllowSODetail.Name = "chkAllowSODetail";
            this.chkAllowSODetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowSODetail.TabIndex = 39;
            this.chkAllowSODetail.Text = "销售订单明细表";
            this.chkAllowSODetail.UseVisualStyleBackColor = true;
            this.chkAllowSODetail.CheckedChanged += new System.EventHandler(this.chkAllowSODetail_CheckedChanged);
            // 
            // chkAllowSOGather
            // 
            this.chkAllowSOGather.AutoSize = true;
            this.chkAllowSOGather.Location = new System.Drawing.Point(215, 64);
            this.chkAllowSOGather.Name = "chkAllowSOGather";
            this.chkAllowSOGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowSOGather.TabIndex = 36;
            this.chkAllowSOGather.Text = "销售订单汇总表";
            this.chkAllowSOGather.UseVisualStyleBackColor = true;
            this.chkAllowSOGather.CheckedChanged += new System.EventHandler(this.chkAllowSOGather_CheckedChanged);
            // 
            // pgPurchase
            // 
            this.pgPurchase.AutoScroll = true;
            this.pgPurchase.Controls.Add(this.chkAllowExportPRGather);
            this.pgPurchase.Controls.Add(this.chkAllowExportPRDetail);
            this.pgPurchase.Controls.Add(this.label6);
            this.pgPurchase.Controls.Add(this.chkAllowExportPDGather);
            this.pgPurchase.Controls.Add(this.chkAllowExportPDDetail);
            this.pgPurchase.Controls.Add(this.chkAllowExportPOGather);
            this.pgPurchase.Controls.Add(this.chkAllowExportPODetail);
            this.pgPurchase.Controls.Add(this.chkAllowPRGather);
            this.pgPurchase.Controls.Add(this.chkAllowPRDetail);
            this.pgPurchase.Controls.Add(this.label1);
            this.pgPurchase.Controls.Add(this.chkAllowPDGather);
            this.pgPurchase.Controls.Add(this.chkAllowPDDetail);
            this.pgPurchase.Controls.Add(this.chkAllowPOGather);
            this.pgPurchase.Controls.Add(this.chkAllowPODetail);
            this.pgPurchase.Location = new System.Drawing.Point(4, 23);
            this.pgPurchase.Name = "pgPurchase";
            this.pgPurchase.Size = new System.Drawing.Size(444, 408);
            this.pgPurchase.TabIndex = 4;
            this.pgPurchase.Text = "采购";
            this.pgPurchase.UseVisualStyleBackColor = true;
            // 
            // chkAllowExportPRGather
            // 
            this.chkAllowExportPRGather.AutoSize = true;
            this.chkAllowExportPRGather.Location = new System.Drawing.Point(216, 239);
            this.chkAllowExportPRGather.Name = "chkAllowExportPRGather";
            this.chkAllowExportPRGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportPRGather.TabIndex = 75;
            this.chkAllowExportPRGather.Text = "采购退货汇总表";
            this.chkAllowExportPRGather.UseVisualStyleBackColor = true;
            this.chkAllowExportPRGather.CheckedChanged += new System.EventHandler(this.chkAllowExportPRGather_CheckedChanged);
            // 
            // chkAllowExportPRDetail
            // 
            this.chkAllowExportPRDetail.AutoSize = true;
            this.chkAllowExportPRDetail.Location = new System.Drawing.Point(83, 239);
            this.chkAllowExportPRDetail.Name = "chkAllowExportPRDetail";
            this.chkAllowExportPRDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportPRDetail.TabIndex = 74;
            this.chkAllowExportPRDetail.Text = "采购退货明细表";
            this.chkAllowExportPRDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportPRDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportPRDetail_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(47, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 12);
            this.label6.TabIndex = 73;
            this.label6.Text = "允许导出采购报表:";
            // 
            // chkAllowExportPDGather
            // 
            this.chkAllowExportPDGather.AutoSize = true;
            this.chkAllowExportPDGather.Location = new System.Drawing.Point(216, 217);
            this.chkAllowExportPDGather.Name = "chkAllowExportPDGather";
            this.chkAllowExportPDGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportPDGather.TabIndex = 72;
            this.chkAllowExportPDGather.Text = "采购开单汇总表";
            this.chkAllowExportPDGather.UseVisualStyleBackColor = true;
            this.chkAllowExportPDGather.CheckedChanged += new System.EventHandler(this.chkAllowExportPDGather_CheckedChanged);
            // 
            // chkAllowExportPDDetail
            // 
            this.chkAllowExportPDDetail.AutoSize = true;
            this.chkAllowExportPDDetail.Location = new System.Drawing.Point(83, 217);
            this.chkAllowExportPDDetail.Name = "chkAllowExportPDDetail";
            this.chkAllowExportPDDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportPDDetail.TabIndex = 71;
            this.chkAllowExportPDDetail.Text = "采购开单明细表";
            this.chkAllowExportPDDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportPDDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportPDDetail_CheckedChanged);
            // 
            // chkAllowExportPOGather
            // 
            this.chkAllowExportPOGather.AutoSize = true;
            this.chkAllowExportPOGather.Location = new System.Drawing.Point(216, 195);
            this.chkAllowExportPOGather.Name = "chkAllowExportPOGather";
            this.chkAllowExportPOGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportPOGather.TabIndex = 70;
            this.chkAllowExportPOGather.Text = "采购订单汇总表";
            this.chkAllowExportPOGather.UseVisualStyleBackColor = true;
            this.chkAllowExportPOGather.CheckedChanged += new System.EventHandler(this.chkAllowExportPOGather_CheckedChanged);
            // 
            // chkAllowExportPODetail
            // 
            this.chkAllowExportPODetail.AutoSize = true;
            this.chkAllowExportPODetail.Location = new System.Drawing.Point(83, 195);
            this.chkAllowExportPODetail.Name = "chkAllowExportPODetail";
            this.chkAllowExportPODetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportPODetail.TabIndex = 69;
            this.chkAllowExportPODetail.Text = "采购订单明细表";
            this.chkAllowExportPODetail.UseVisualStyleBackColor = true;
            this.chkAllowExportPODetail.CheckedChanged += new System.EventHandler(this.chkAllowExportPODetail_CheckedChanged);
            // 
            // chkAllowPRGather
            // 
            this.chkAllowPRGather.AutoSize = true;
            this.chkAllowPRGather.Location = new System.Drawing.Point(216, 101);
            this.chkAllowPRGather.Name = "chkAllowPRGather";
            this.chkAllowPRGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowPRGather.TabIndex = 68;
            this.chkAllowPRGather.Text = "采购退货汇总表";
            this.chkAllowPRGather.UseVisualStyleBackColor = true;
            this.chkAllowPRGather.CheckedChanged += new System.EventHandler(this.chkAllowPRGather_CheckedChanged);
            // 
            // chkAllowPRDetail
            // 
            this.chkAllowPRDetail.AutoSize = true;
            this.chkAllowPRDetail.Location = new System.Drawing.Point(83, 101);
            this.chkAllowPRDetail.Name = "chkAllowPRDetail";
            this.chkAllowPRDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowPRDetail.TabIndex = 67;
            this.chkAllowPRDetail.Text = "采购退货明细表";
            this.chkAllowPRDetail.UseVisualStyleBackColor = true;
            this.chkAllowPRDetail.CheckedChanged += new System.EventHandler(this.chkAllowPRDetail_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 66;
            this.label1.Text = "允许查看采购报表:";
            // 
            // chkAllowPDGather
            // 
            this.chkAllowPDGather.AutoSize = true;
            this.chkAllowPDGather.Location = new System.Drawing.Point(216, 79);
            this.chkAllowPDGather.Name = "chkAllowPDGather";
            this.chkAllowPDGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowPDGather.TabIndex = 65;
            this.chkAllowPDGather.Text = "采购开单汇总表";
            this.chkAllowPDGather.UseVisualStyleBackColor = true;
            this.chkAllowPDGather.CheckedChanged += new System.EventHandler(this.chkAllowPDGather_CheckedChanged);
            // 
            // chkAllowPDDetail
            // 
            this.chkAllowPDDetail.AutoSize = true;
            this.chkAllowPDDetail.Location = new System.Drawing.Point(83, 79);
            this.chkAllowPDDetail.Name = "chkAllowPDDetail";
            this.chkAllowPDDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowPDDetail.TabIndex = 64;
            this.chkAllowPDDetail.Text = "采购开单明细表";
            this.chkAllowPDDetail.UseVisualStyleBackColor = true;
            this.chkAllowPDDetail.CheckedChanged += new System.EventHandler(this.chkAllowPDDetail_CheckedChanged);
            // 
            // chkAllowPOGather
            // 
            this.chkAllowPOGather.AutoSize = true;
            this.chkAllowPOGather.Location = new System.Drawing.Point(216, 57);
            this.chkAllowPOGather.Name = "chkAllowPOGather";
            this.chkAllowPOGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowPOGather.TabIndex = 63;
            this.chkAllowPOGather.Text = "采购订单汇总表";
            this.chkAllowPOGather.UseVisualStyleBackColor = true;
            this.chkAllowPOGather.CheckedChanged += new System.EventHandler(this.chkAllowPOGather_CheckedChanged);
            // 
            // chkAllowPODetail
            // 
            this.chkAllowPODetail.AutoSize = true;
            this.chkAllowPODetail.Location = new System.Drawing.Point(83, 57);
            this.chkAllowPODetail.Name = "chkAllowPODetail";
            this.chkAllowPODetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowPODetail.TabIndex = 62;
            this.chkAllowPODetail.Text = "采购订单明细表";
            this.chkAllowPODetail.UseVisualStyleBackColor = true;
            this.chkAllowPODetail.CheckedChanged += new System.EventHandler(this.chkAllowPODetail_CheckedChanged);
            // 
            // pgInventory
            // 
            this.pgInventory.AutoScroll = true;
            this.pgInventory.Controls.Add(this.chkAllowExportStockGather);
            this.pgInventory.Controls.Add(this.chkAllowExportStockDetail);
            this.pgInventory.Controls.Add(this.label7);
            this.pgInventory.Controls.Add(this.chkAllowExportInventory);
            this.pgInventory.Controls.Add(this.chkAllowExportICGather);
            this.pgInventory.Controls.Add(this.chkAllowExportTransformGather);
            this.pgInventory.Controls.Add(this.chkAllowExportIC);
            this.pgInventory.Controls.Add(this.chkAllowExportTransferGather);
            this.pgInventory.Controls.Add(this.chkAllowExportTransformDetail);
            this.pgInventory.Controls.Add(this.chkAllowExportInventoryGather);
            this.pgInventory.Controls.Add(this.chkAllowExportInventoryDetail);
            this.pgInventory.Controls.Add(this.chkAllowExportTransferDetail);
            this.pgInventory.Controls.Add(this.chkAllowExportAdjustmentGather);
            this.pgInventory.Controls.Add(this.chkAllowExportAdjustmentDetail);
            this.pgInventory.Controls.Add(this.chkAllowStockGather);
            this.pgInventory.Controls.Add(this.chkAllowStockDetail);
            this.pgInventory.Controls.Add(this.label3);
            this.pgInventory.Controls.Add(this.chkAllowInventory);
            this.pgInventory.Controls.Add(this.chkAllowICGather);
            this.pgInventory.Controls.Add(this.chkAllowTransformGather);
            this.pgInventory.Controls.Add(this.chkAllowIC);
            this.pgInventory.Controls.Add(this.chkAllowTransferGather);
            this.pgInventory.Controls.Add(this.chkAllowTransformDetail);
            this.pgInventory.Controls.Add(this.chkAllowInventoryGather);
            this.pgInventory.Controls.Add(this.chkAllowInventoryDetail);
            this.pgInventory.Controls.Add(this.chkAllowTransferDetail);
            this.pgInventory.Controls.Add(this.chkAllowAdjustmentGather);
            this.pgInventory.Controls.Add(this.chkAllowAdjustmentDetail);
            this.pgInventory.Location = new System.Drawing.Point(4, 23);
            this.pgInventory.Name = "pgInventory";
            this.pgInventory.Size = new System.Drawing.Size(444, 408);
            this.pgInventory.TabIndex = 5;
            this.pgInventory.Text = "库存";
            this.pgInventory.UseVisualStyleBackColor = true;
            // 
            // chkAllowExportStockGather
            // 
            this.chkAllowExportStockGather.AutoSize = true;
            this.chkAllowExportStockGather.Location = new System.Drawing.Point(222, 387);
            this.chkAllowExportStockGather.Name = "chkAllowExportStockGather";
            this.chkAllowExportStockGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportStockGather.TabIndex = 91;
            this.chkAllowExportStockGather.Text = "外部收发汇总表";
            this.chkAllowExportStockGather.UseVisualStyleBackColor = true;
            this.chkAllowExportStockGather.CheckedChanged += new System.EventHandler(this.chkAllowExportStockGather_CheckedChanged);
            // 
            // chkAllowExportStockDetail
            // 
            this.chkAllowExportStockDetail.AutoSize = true;
            this.chkAllowExportStockDetail.Location = new System.Drawing.Point(89, 387);
            this.chkAllowExportStockDetail.Name = "chkAllowExportStockDetail";
            this.chkAllowExportStockDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportStockDetail.TabIndex = 90;
            this.chkAllowExportStockDetail.Text = "外部收发明细表";
            this.chkAllowExportStockDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportStockDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportStockDetail_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(46, 225);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 89;
            this.label7.Text = "允许导出库存报表:";
            // 
            // chkAllowExportInventory
            // 
            this.chkAllowExportInventory.AutoSize = true;
            this.chkAllowExportInventory.Location = new System.Drawing.Point(89, 361);
            this.chkAllowExportInventory.Name = "chkAllowExportInventory";
            this.chkAllowExportInventory.Size = new System.Drawing.Size(60, 16);
            this.chkAllowExportInventory.TabIndex = 88;
            this.chkAllowExportInventory.Text = "存货表";
            this.chkAllowExportInventory.UseVisualStyleBackColor = true;
            this.chkAllowExportInventory.CheckedChanged += new System.EventHandler(this.chkAllowExportInventory_CheckedChanged);
            // 
            // chkAllowExportICGather
            // 
            this.chkAllowExportICGather.AutoSize = true;
            this.chkAllowExportICGather.Location = new System.Drawing.Point(222, 339);
            this.chkAllowExportICGather.Name = "chkAllowExportICGather";
            this.chkAllowExportICGather.Size = new System.Drawing.Size(84, 16);
            this.chkAllowExportICGather.TabIndex = 87;
            this.chkAllowExportICGather.Text = "库存汇总账";
            this.chkAllowExportICGather.UseVisualStyleBackColor = true;
            this.chkAllowExportICGather.CheckedChanged += new System.EventHandler(this.chkAllowExportICGather_CheckedChanged);
            // 
            // chkAllowExportTransformGather
            // 
            this.chkAllowExportTransformGather.AutoSize = true;
            this.chkAllowExportTransformGather.Location = new System.Drawing.Point(222, 317);
            this.chkAllowExportTransformGather.Name = "chkAllowExportTransformGather";
            this.chkAllowExportTransformGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportTransformGather.TabIndex = 86;
            this.chkAllowExportTransformGather.Text = "组装拆卸汇总表";
            this.chkAllowExportTransformGather.UseVisualStyleBackColor = true;
            this.chkAllowExportTransformGather.CheckedChanged += new System.EventHandler(this.chkAllowExportTransformGather_CheckedChanged);
            // 
            // chkAllowExportIC
            // 
            this.chkAllowExportIC.AutoSize = true;
            this.chkAllowExportIC.Location = new System.Drawing.Point(89, 339);
            this.chkAllowExportIC.Name = "chkAllowExportIC";
            this.chkAllowExportIC.Size = new System.Drawing.Size(84, 16);
            this.chkAllowExportIC.TabIndex = 85;
            this.chkAllowExportIC.Text = "库存明细账";
            this.chkAllowExportIC.UseVisualStyleBackColor = true;
            this.chkAllowExportIC.CheckedChanged += new System.EventHandler(this.chkAllowExportIC_CheckedChanged);
            // 
            // chkAllowExportTransferGather
            // 
            this.chkAllowExportTransferGather.AutoSize = true;
            this.chkAllowExportTransferGather.Location = new System.Drawing.Point(222, 295);
            this.chkAllowExportTransferGather.Name = "chkAllowExportTransferGather";
            this.chkAllowExportTransferGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportTransferGather.TabIndex = 84;
            this.chkAllowExportTransferGather.Text = "调拨转储汇总表";
            this.chkAllowExportTransferGather.UseVisualStyleBackColor = true;
            this.chkAllowExportTransferGather.CheckedChanged += new System.EventHandler(this.chkAllowExportTransferGather_CheckedChanged);
            // 
            // chkAllowExportTransformDetail
            // 
            this.chkAllowExportTransformDetail.AutoSize = true;
            this.chkAllowExportTransformDetail.Location = new System.Drawing.Point(89, 317);
            this.chkAllowExportTransformDetail.Name = "chkAllowExportTransformDetail";
            this.chkAllowExportTransformDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportTransformDetail.TabIndex = 83;
            this.chkAllowExportTransformDetail.Text = "组装拆卸明细表";
            this.chkAllowExportTransformDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportTransformDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportTransformDetail_CheckedChanged);
            // 
            // chkAllowExportInventoryGather
            // 
            this.chkAllowExportInventoryGather.AutoSize = true;
            this.chkAllowExportInventoryGather.Location = new System.Drawing.Point(222, 251);
            this.chkAllowExportInventoryGather.Name = "chkAllowExportInventoryGather";
            this.chkAllowExportInventoryGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportInventoryGather.TabIndex = 82;
            this.chkAllowExportInventoryGather.Text = "收发货汇总表";
            this.chkAllowExportInventoryGather.UseVisualStyleBackColor = true;
            this.chkAllowExportInventoryGather.CheckedChanged += new System.EventHandler(this.chkAllowExportInventoryGather_CheckedChanged);
            // 
            // chkAllowExportInventoryDetail
            // 
            this.chkAllowExportInventoryDetail.AutoSize = true;
            this.chkAllowExportInventoryDetail.Location = new System.Drawing.Point(89, 251);
            this.chkAllowExportInventoryDetail.Name = "chkAllowExportInventoryDetail";
            this.chkAllowExportInventoryDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportInventoryDetail.TabIndex = 81;
            this.chkAllowExportInventoryDetail.Text = "收发货明细表";
            this.chkAllowExportInventoryDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportInventoryDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportInventoryDetail_CheckedChanged);
            // 
            // chkAllowExportTransferDetail
            // 
            this.chkAllowExportTransferDetail.AutoSize = true;
            this.chkAllowExportTransferDetail.Location = new System.Drawing.Point(89, 295);
            this.chkAllowExportTransferDetail.Name = "chkAllowExportTransferDetail";
            this.chkAllowExportTransferDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportTransferDetail.TabIndex = 80;
            this.chkAllowExportTransferDetail.Text = "调拨转储明细表";
            this.chkAllowExportTransferDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportTransferDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportTransferDetail_CheckedChanged);
            // 
            // chkAllowExportAdjustmentGather
            // 
            this.chkAllowExportAdjustmentGather.AutoSize = true;
            this.chkAllowExportAdjustmentGather.Location = new System.Drawing.Point(222, 273);
            this.chkAllowExportAdjustmentGather.Name = "chkAllowExportAdjustmentGather";
            this.chkAllowExportAdjustmentGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportAdjustmentGather.TabIndex = 79;
            this.chkAllowExportAdjustmentGather.Text = "盘点调节汇总表";
            this.chkAllowExportAdjustmentGather.UseVisualStyleBackColor = true;
            this.chkAllowExportAdjustmentGather.CheckedChanged += new System.EventHandler(this.chkAllowExportAdjustmentGather_CheckedChanged);
            // 
            // chkAllowExportAdjustmentDetail
            // 
            this.chkAllowExportAdjustmentDetail.AutoSize = true;
            this.chkAllowExportAdjustmentDetail.Location = new System.Drawing.Point(89, 273);
            this.chkAllowExportAdjustmentDetail.Name = "chkAllowExportAdjustmentDetail";
            this.chkAllowExportAdjustmentDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportAdjustmentDetail.TabIndex = 78;
            this.chkAllowExportAdjustmentDetail.Text = "盘点调节明细表";
            this.chkAllowExportAdjustmentDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportAdjustmentDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportAdjustmentDetail_CheckedChanged);
            // 
            // chkAllowStockGather
            // 
            this.chkAllowStockGather.AutoSize = true;
            this.chkAllowStockGather.Location = new System.Drawing.Point(222, 182);
            this.chkAllowStockGather.Name = "chkAllowStockGather";
            this.chkAllowStockGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowStockGather.TabIndex = 77;
            this.chkAllowStockGather.Text = "外部收发汇总表";
            this.chkAllowStockGather.UseVisualStyleBackColor = true;
            this.chkAllowStockGather.CheckedChanged += new System.EventHandler(this.chkAllowStockGather_CheckedChanged);
            // 
            // chkAllowStockDetail
            // 
            this.chkAllowStockDetail.AutoSize = true;
            this.chkAllowStockDetail.Location = new System.Drawing.Point(89, 182);
            this.chkAllowStockDetail.Name = "chkAllowStockDetail";
            this.chkAllowStockDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowStockDetail.TabIndex = 76;
            this.chkAllowStockDetail.Text = "外部收发明细表";
            this.chkAllowStockDetail.UseVisualStyleBackColor = true;
            this.chkAllowStockDetail.CheckedChanged += new System.EventHandler(this.chkAllowStockDetail_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(46, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 75;
            this.label3.Text = "允许查看库存报表:";
            // 
            // chkAllowInventory
            // 
            this.chkAllowInventory.AutoSize = true;
            this.chkAllowInventory.Location = new System.Drawing.Point(89, 156);
            this.chkAllowInventory.Name = "chkAllowInventory";
            this.chkAllowInventory.Size = new System.Drawing.Size(60, 16);
            this.chkAllowInventory.TabIndex = 74;
            this.chkAllowInventory.Text = "存货表";
            this.chkAllowInventory.UseVisualStyleBackColor = true;
            this.chkAllowInventory.CheckedChanged += new System.EventHandler(this.chkAllowInventory_CheckedChanged);
            // 
            // chkAllowICGather
            // 
            this.chkAllowICGather.AutoSize = true;
            this.chkAllowICGather.Location = new System.Drawing.Point(222, 134);
            this.chkAllowICGather.Name = "chkAllowICGather";
            this.chkAllowICGather.Size = new System.Drawing.Size(84, 16);
            this.chkAllowICGather.TabIndex = 73;
            this.chkAllowICGather.Text = "库存汇总账";
            this.chkAllowICGather.UseVisualStyleBackColor = true;
            this.chkAllowICGather.CheckedChanged += new System.EventHandler(this.chkAllowICGather_CheckedChanged);
            // 
            // chkAllowTransformGather
            // 
            this.chkAllowTransformGather.AutoSize = true;
            this.chkAllowTransformGather.Location = new System.Drawing.Point(222, 112);
            this.chkAllowTransformGather.Name = "chkAllowTransformGather";
            this.chkAllowTransformGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowTransformGather.TabIndex = 72;
            this.chkAllowTransformGather.Text = "组装拆卸汇总表";
            this.chkAllowTransformGather.UseVisualStyleBackColor = true;
            this.chkAllowTransformGather.CheckedChanged += new System.EventHandler(this.chkAllowTransformGather_CheckedChanged);
            // 
            // chkAllowIC
            // 
            this.chkAllowIC.AutoSize = true;
            this.chkAllowIC.Location = new System.Drawing.Point(89, 134);
            this.chkAllowIC.Name = "chkAllowIC";
            this.chkAllowIC.Size = new System.Drawing.Size(84, 16);
            this.chkAllowIC.TabIndex = 71;
            this.chkAllowIC.Text = "库存明细账";
            this.chkAllowIC.UseVisualStyleBackColor = true;
            this.chkAllowIC.CheckedChanged += new System.EventHandler(this.chkAllowIC_CheckedChanged);
            // 
            // chkAllowTransferGather
            // 
            this.chkAllowTransferGather.AutoSize = true;
            this.chkAllowTransferGather.Location = new System.Drawing.Point(222, 90);
            this.chkAllowTransferGather.Name = "chkAllowTransferGather";
            this.chkAllowTransferGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowTransferGather.TabIndex = 70;
            this.chkAllowTransferGather.Text = "调拨转储汇总表";
            this.chkAllowTransferGather.UseVisualStyleBackColor = true;
            this.chkAllowTransferGather.CheckedChanged += new System.EventHandler(this.chkAllowTransferGather_CheckedChanged);
            // 
            // chkAllowTransformDetail
            // 
            this.chkAllowTransformDetail.AutoSize = true;
            this.chkAllowTransformDetail.Location = new System.Drawing.Point(89, 112);
            this.chkAllowTransformDetail.Name = "chkAllowTransformDetail";
            this.chkAllowTransformDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowTransformDetail.TabIndex = 69;
            this.chkAllowTransformDetail.Text = "组装拆卸明细表";
            this.chkAllowTransformDetail.UseVisualStyleBackColor = true;
            this.chkAllowTransformDetail.CheckedChanged += new System.EventHandler(this.chkAllowTransformDetail_CheckedChanged);
            // 
            // chkAllowInventoryGather
            // 
            this.chkAllowInventoryGather.AutoSize = true;
            this.chkAllowInventoryGather.Location = new System.Drawing.Point(222, 46);
            this.chkAllowInventoryGather.Name = "chkAllowInventoryGather";
            this.chkAllowInventoryGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowInventoryGather.TabIndex = 68;
            this.chkAllowInventoryGather.Text = "收发货汇总表";
            this.chkAllowInventoryGather.UseVisualStyleBackColor = true;
            this.chkAllowInventoryGather.CheckedChanged += new System.EventHandler(this.chkAllowInventoryGather_CheckedChanged);
            // 
            // chkAllowInventoryDetail
            // 
            this.chkAllowInventoryDetail.AutoSize = true;
            this.chkAllowInventoryDetail.Location = new System.Drawing.Point(89, 46);
            this.chkAllowInventoryDetail.Name = "chkAllowInventoryDetail";
            this.chkAllowInventoryDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowInventoryDetail.TabIndex = 67;
            this.chkAllowInventoryDetail.Text = "收发货明细表";
            this.chkAllowInventoryDetail.UseVisualStyleBackColor = true;
            this.chkAllowInventoryDetail.CheckedChanged += new System.EventHandler(this.chkAllowInventoryDetail_CheckedChanged);
            // 
            // chkAllowTransferDetail
            // 
            this.chkAllowTransferDetail.AutoSize = true;
            this.chkAllowTransferDetail.Location = new System.Drawing.Point(89, 90);
            this.chkAllowTransferDetail.Name = "chkAllowTransferDetail";
            this.chkAllowTransferDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowTransferDetail.TabIndex = 66;
            this.chkAllowTransferDetail.Text = "调拨转储明细表";
            this.chkAllowTransferDetail.UseVisualStyleBackColor = true;
            this.chkAllowTransferDetail.CheckedChanged += new System.EventHandler(this.chkAllowTransferDetail_CheckedChanged);
            // 
            // chkAllowAdjustmentGather
            // 
            this.chkAllowAdjustmentGather.AutoSize = true;
            this.chkAllowAdjustmentGather.Location = new System.Drawing.Point(222, 68);
            this.chkAllowAdjustmentGather.Name = "chkAllowAdjustmentGather";
            this.chkAllowAdjustmentGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowAdjustmentGather.TabIndex = 65;
            this.chkAllowAdjustmentGather.Text = "盘点调节汇总表";
            this.chkAllowAdjustmentGather.UseVisualStyleBackColor = true;
            this.chkAllowAdjustmentGather.CheckedChanged += new System.EventHandler(this.chkAllowAdjustmentGather_CheckedChanged);
            // 
            // chkAllowAdjustmentDetail
            // 
            this.chkAllowAdjustmentDetail.AutoSize = true;
            this.chkAllowAdjustmentDetail.Location = new System.Drawing.Point(89, 68);
            this.chkAllowAdjustmentDetail.Name = "chkAllowAdjustmentDetail";
            this.chkAllowAdjustmentDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowAdjustmentDetail.TabIndex = 64;
            this.chkAllowAdjustmentDetail.Text = "盘点调节明细表";
            this.chkAllowAdjustmentDetail.UseVisualStyleBackColor = true;
            this.chkAllowAdjustmentDetail.CheckedChanged += new System.EventHandler(this.chkAllowAdjustmentDetail_CheckedChanged);
            // 
            // pgFinance
            // 
            this.pgFinance.AutoScroll = true;
            this.pgFinance.Controls.Add(this.chkAllowCashflow);
            this.pgFinance.Controls.Add(this.chkAllowIncomeStatement);
            this.pgFinance.Controls.Add(this.chkAllowBalanceSheet);
            this.pgFinance.Controls.Add(this.chkAllowExportPTSGather);
            this.pgFinance.Controls.Add(this.chkAllowExportPTSDetail);
            this.pgFinance.Controls.Add(this.chkAllowExportAFCGather);
            this.pgFinance.Controls.Add(this.chkAllowExportAFCDetail);
            this.pgFinance.Controls.Add(this.chkAllowExportAPGather);
            this.pgFinance.Controls.Add(this.chkAllowExportAPDetail);
            this.pgFinance.Controls.Add(this.chkAllowExportARGather);
            this.pgFinance.Controls.Add(this.chkAllowExportARDetail);
            this.pgFinance.Controls.Add(this.label8);
            this.pgFinance.Controls.Add(this.chkAllowExportPaymentGather);
            this.pgFinance.Controls.Add(this.chkAllowExportPaymentDetail);
            this.pgFinance.Controls.Add(this.chkAllowExportBillGather);
            this.pgFinance.Controls.Add(this.chkAllowExportBillDetail);
            this.pgFinance.Controls.Add(this.chkAllowExportVoucherGather);
            this.pgFinance.Controls.Add(this.chkAllowExportVoucherDetail);
            this.pgFinance.Controls.Add(this.chkAllowPTSGather);
            this.pgFinance.Controls.Add(this.chkAllowPTSDetail);
            this.pgFinance.Controls.Add(this.chkAllowAFCGather);
            this.pgFinance.Controls.Add(this.chkAllowAFCDetail);
            this.pgFinance.Controls.Add(this.chkAllowAPGather);
            this.pgFinance.Controls.Add(this.chkAllowAPDetail);
            this.pgFinance.Controls.Add(this.chkAllowARGather);
            this.pgFinance.Controls.Add(this.chkAllowARDetail);
            this.pgFinance.Controls.Add(this.label4);
            this.pgFinance.Controls.Add(this.chkAllowPaymentGather);
            this.pgFinance.Controls.Add(this.chkAllowPaymentDetail);
            this.pgFinance.Controls.Add(this.chkAllowBillGather);
            this.pgFinance.Controls.Add(this.chkAllowBillDetail);
            this.pgFinance.Controls.Add(this.chkAllowVoucherGather);
            this.pgFinance.Controls.Add(this.chkAllowVoucherDetail);
            this.pgFinance.Location = new System.Drawing.Point(4, 23);
            this.pgFinance.Name = "pgFinance";
            this.pgFinance.Size = new System.Drawing.Size(444, 408);
            this.pgFinance.TabIndex = 6;
            this.pgFinance.Text = "财务";
            this.pgFinance.UseVisualStyleBackColor = true;
            // 
            // chkAllowExportPTSGather
            // 
            this.chkAllowExportPTSGather.AutoSize = true;
            this.chkAllowExportPTSGather.Location = new System.Drawing.Point(210, 385);
            this.chkAllowExportPTSGather.Name = "chkAllowExportPTSGather";
            this.chkAllowExportPTSGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportPTSGather.TabIndex = 94;
            this.chkAllowExportPTSGather.Text = "预付款汇总账";
            this.chkAllowExportPTSGather.UseVisualStyleBackColor = true;
            this.chkAllowExportPTSGather.CheckedChanged += new System.EventHandler(this.chkAllowExportPTSGather_CheckedChanged);
            // 
            // chkAllowExportPTSDetail
            // 
            this.chkAllowExportPTSDetail.AutoSize = true;
            this.chkAllowExportPTSDetail.Location = new System.Drawing.Point(89, 385);
            this.chkAllowExportPTSDetail.Name = "chkAllowExportPTSDetail";
            this.chkAllowExportPTSDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportPTSDetail.TabIndex = 93;
            this.chkAllowExportPTSDetail.Text = "预付款明细账";
            this.chkAllowExportPTSDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportPTSDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportPTSDetail_CheckedChanged);
            // 
            // chkAllowExportAFCGather
            // 
            this.chkAllowExportAFCGather.AutoSize = true;
            this.chkAllowExportAFCGather.Location = new System.Drawing.Point(210, 363);
            this.chkAllowExportAFCGather.Name = "chkAllowExportAFCGather";
            this.chkAllowExportAFCGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportAFCGather.TabIndex = 92;
            this.chkAllowExportAFCGather.Text = "预收款汇总账";
            this.chkAllowExportAFCGather.UseVisualStyleBackColor = true;
            this.chkAllowExportAFCGather.CheckedChanged += new System.EventHandler(this.chkAllowExportAFCGather_CheckedChanged);
            // 
            // chkAllowExportAFCDetail
            // 
            this.chkAllowExportAFCDetail.AutoSize = true;
            this.chkAllowExportAFCDetail.Location = new System.Drawing.Point(89, 363);
            this.chkAllowExportAFCDetail.Name = "chkAllowExportAFCDetail";
            this.chkAllowExportAFCDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportAFCDetail.TabIndex = 91;
            this.chkAllowExportAFCDetail.Text = "预收款明细账";
            this.chkAllowExportAFCDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportAFCDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportAFCDetail_CheckedChanged);
            // 
            // chkAllowExportAPGather
            // 
            this.chkAllowExportAPGather.AutoSize = true;
            this.chkAllowExportAPGather.Location = new System.Drawing.Point(210, 341);
            this.chkAllowExportAPGather.Name = "chkAllowExportAPGather";
            this.chkAllowExportAPGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportAPGather.TabIndex = 90;
            this.chkAllowExportAPGather.Text = "应付款汇总账";
            this.chkAllowExportAPGather.UseVisualStyleBackColor = true;
            this.chkAllowExportAPGather.CheckedChanged += new System.EventHandler(this.chkAllowExportAPGather_CheckedChanged);
            // 
            // chkAllowExportAPDetail
            // 
            this.chkAllowExportAPDetail.AutoSize = true;
            this.chkAllowExportAPDetail.Location = new System.Drawing.Point(89, 341);
            this.chkAllowExportAPDetail.Name = "chkAllowExportAPDetail";
            this.chkAllowExportAPDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportAPDetail.TabIndex = 89;
            this.chkAllowExportAPDetail.Text = "应付款明细账";
            this.chkAllowExportAPDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportAPDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportAPDetail_CheckedChanged);
            // 
            // chkAllowExportARGather
            // 
            this.chkAllowExportARGather.AutoSize = true;
            this.chkAllowExportARGather.Location = new System.Drawing.Point(210, 319);
            this.chkAllowExportARGather.Name = "chkAllowExportARGather";
            this.chkAllowExportARGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportARGather.TabIndex = 88;
            this.chkAllowExportARGather.Text = "应收款汇总账";
            this.chkAllowExportARGather.UseVisualStyleBackColor = true;
            this.chkAllowExportARGather.CheckedChanged += new System.EventHandler(this.chkAllowExportARGather_CheckedChanged);
            // 
            // chkAllowExportARDetail
            // 
            this.chkAllowExportARDetail.AutoSize = true;
            this.chkAllowExportARDetail.Location = new System.Drawing.Point(89, 319);
            this.chkAllowExportARDetail.Name = "chkAllowExportARDetail";
            this.chkAllowExportARDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportARDetail.TabIndex = 87;
            this.chkAllowExportARDetail.Text = "应收款明细账";
            this.chkAllowExportARDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportARDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportARDetail_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(42, 220);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 12);
            this.label8.TabIndex = 86;
            this.label8.Text = "允许导出财务报表:";
            // 
            // chkAllowExportPaymentGather
            // 
            this.chkAllowExportPaymentGather.AutoSize = true;
            this.chkAllowExportPaymentGather.Location = new System.Drawing.Point(210, 275);
            this.chkAllowExportPaymentGather.Name = "chkAllowExportPaymentGather";
            this.chkAllowExportPaymentGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportPaymentGather.TabIndex = 85;
            this.chkAllowExportPaymentGather.Text = "收付款汇总表";
            this.chkAllowExportPaymentGather.UseVisualStyleBackColor = true;
            this.chkAllowExportPaymentGather.CheckedChanged += new System.EventHandler(this.chkAllowExportPaymentGather_CheckedChanged);
            // 
            // chkAllowExportPaymentDetail
            // 
            this.chkAllowExportPaymentDetail.AutoSize = true;
            this.chkAllowExportPaymentDetail.Location = new System.Drawing.Point(89, 275);
            this.chkAllowExportPaymentDetail.Name = "chkAllowExportPaymentDetail";
            this.chkAllowExportPaymentDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowExportPaymentDetail.TabIndex = 84;
            this.chkAllowExportPaymentDetail.Text = "收付款明细表";
            this.chkAllowExportPaymentDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportPaymentDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportPaymentDetail_CheckedChanged);
            // 
            // chkAllowExportBillGather
            // 
            this.chkAllowExportBillGather.AutoSize = true;
            this.chkAllowExportBillGather.Location = new System.Drawing.Point(210, 253);
            this.chkAllowExportBillGather.Name = "chkAllowExportBillGather";
            this.chkAllowExportBillGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportBillGather.TabIndex = 83;
            this.chkAllowExportBillGather.Text = "往来账单汇总表";
            this.chkAllowExportBillGather.UseVisualStyleBackColor = true;
            this.chkAllowExportBillGather.CheckedChanged += new System.EventHandler(this.chkAllowExportBillGather_CheckedChanged);
            // 
            // chkAllowExportBillDetail
            // 
            this.chkAllowExportBillDetail.AutoSize = true;
            this.chkAllowExportBillDetail.Location = new System.Drawing.Point(89, 253);
            this.chkAllowExportBillDetail.Name = "chkAllowExportBillDetail";
            this.chkAllowExportBillDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowExportBillDetail.TabIndex = 82;
            this.chkAllowExportBillDetail.Text = "往来账单明细表";
            this.chkAllowExportBillDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportBillDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportBillDetail_CheckedChanged);
            // 
            // chkAllowExportVoucherGather
            // 
            this.chkAllowExportVoucherGather.AutoSize = true;
            this.chkAllowExportVoucherGather.Location = new System.Drawing.Point(210, 297);
            this.chkAllowExportVoucherGather.Name = "chkAllowExportVoucherGather";
            this.chkAllowExportVoucherGather.Size = new System.Drawing.Size(84, 16);
            this.chkAllowExportVoucherGather.TabIndex = 81;
            this.chkAllowExportVoucherGather.Text = "分类汇总账";
            this.chkAllowExportVoucherGather.UseVisualStyleBackColor = true;
            this.chkAllowExportVoucherGather.CheckedChanged += new System.EventHandler(this.chkAllowExportVoucherGather_CheckedChanged);
            // 
            // chkAllowExportVoucherDetail
            // 
            this.chkAllowExportVoucherDetail.AutoSize = true;
            this.chkAllowExportVoucherDetail.Location = new System.Drawing.Point(89, 297);
            this.chkAllowExportVoucherDetail.Name = "chkAllowExportVoucherDetail";
            this.chkAllowExportVoucherDetail.Size = new System.Drawing.Size(84, 16);
            this.chkAllowExportVoucherDetail.TabIndex = 80;
            this.chkAllowExportVoucherDetail.Text = "分类明细账";
            this.chkAllowExportVoucherDetail.UseVisualStyleBackColor = true;
            this.chkAllowExportVoucherDetail.CheckedChanged += new System.EventHandler(this.chkAllowExportVoucherDetail_CheckedChanged);
            // 
            // chkAllowPTSGather
            // 
            this.chkAllowPTSGather.AutoSize = true;
            this.chkAllowPTSGather.Location = new System.Drawing.Point(210, 187);
            this.chkAllowPTSGather.Name = "chkAllowPTSGather";
            this.chkAllowPTSGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowPTSGather.TabIndex = 79;
            this.chkAllowPTSGather.Text = "预付款汇总账";
            this.chkAllowPTSGather.UseVisualStyleBackColor = true;
            this.chkAllowPTSGather.CheckedChanged += new System.EventHandler(this.chkAllowPTSGather_CheckedChanged);
            // 
            // chkAllowPTSDetail
            // 
            this.chkAllowPTSDetail.AutoSize = true;
            this.chkAllowPTSDetail.Location = new System.Drawing.Point(89, 187);
            this.chkAllowPTSDetail.Name = "chkAllowPTSDetail";
            this.chkAllowPTSDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowPTSDetail.TabIndex = 78;
            this.chkAllowPTSDetail.Text = "预付款明细账";
            this.chkAllowPTSDetail.UseVisualStyleBackColor = true;
            this.chkAllowPTSDetail.CheckedChanged += new System.EventHandler(this.chkAllowPTSDetail_CheckedChanged);
            // 
            // chkAllowAFCGather
            // 
            this.chkAllowAFCGather.AutoSize = true;
            this.chkAllowAFCGather.Location = new System.Drawing.Point(210, 165);
            this.chkAllowAFCGather.Name = "chkAllowAFCGather";
            this.chkAllowAFCGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowAFCGather.TabIndex = 77;
            this.chkAllowAFCGather.Text = "预收款汇总账";
            this.chkAllowAFCGather.UseVisualStyleBackColor = true;
            this.chkAllowAFCGather.CheckedChanged += new System.EventHandler(this.chkAllowAFCGather_CheckedChanged);
            // 
            // chkAllowAFCDetail
            // 
            this.chkAllowAFCDetail.AutoSize = true;
            this.chkAllowAFCDetail.Location = new System.Drawing.Point(89, 165);
            this.chkAllowAFCDetail.Name = "chkAllowAFCDetail";
            this.chkAllowAFCDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowAFCDetail.TabIndex = 76;
            this.chkAllowAFCDetail.Text = "预收款明细账";
            this.chkAllowAFCDetail.UseVisualStyleBackColor = true;
            this.chkAllowAFCDetail.CheckedChanged += new System.EventHandler(this.chkAllowAFCDetail_CheckedChanged);
            // 
            // chkAllowAPGather
            // 
            this.chkAllowAPGather.AutoSize = true;
            this.chkAllowAPGather.Location = new System.Drawing.Point(210, 143);
            this.chkAllowAPGather.Name = "chkAllowAPGather";
            this.chkAllowAPGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowAPGather.TabIndex = 75;
            this.chkAllowAPGather.Text = "应付款汇总账";
            this.chkAllowAPGather.UseVisualStyleBackColor = true;
            this.chkAllowAPGather.CheckedChanged += new System.EventHandler(this.chkAllowAPGather_CheckedChanged);
            // 
            // chkAllowAPDetail
            // 
            this.chkAllowAPDetail.AutoSize = true;
            this.chkAllowAPDetail.Location = new System.Drawing.Point(89, 143);
            this.chkAllowAPDetail.Name = "chkAllowAPDetail";
            this.chkAllowAPDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowAPDetail.TabIndex = 74;
            this.chkAllowAPDetail.Text = "应付款明细账";
            this.chkAllowAPDetail.UseVisualStyleBackColor = true;
            this.chkAllowAPDetail.CheckedChanged += new System.EventHandler(this.chkAllowAPDetail_CheckedChanged);
            // 
            // chkAllowARGather
            // 
            this.chkAllowARGather.AutoSize = true;
            this.chkAllowARGather.Location = new System.Drawing.Point(210, 121);
            this.chkAllowARGather.Name = "chkAllowARGather";
            this.chkAllowARGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowARGather.TabIndex = 73;
            this.chkAllowARGather.Text = "应收款汇总账";
            this.chkAllowARGather.UseVisualStyleBackColor = true;
            this.chkAllowARGather.CheckedChanged += new System.EventHandler(this.chkAllowARGather_CheckedChanged);
            // 
            // chkAllowARDetail
            // 
            this.chkAllowARDetail.AutoSize = true;
            this.chkAllowARDetail.Location = new System.Drawing.Point(89, 121);
            this.chkAllowARDetail.Name = "chkAllowARDetail";
            this.chkAllowARDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowARDetail.TabIndex = 72;
            this.chkAllowARDetail.Text = "应收款明细账";
            this.chkAllowARDetail.UseVisualStyleBackColor = true;
            this.chkAllowARDetail.CheckedChanged += new System.EventHandler(this.chkAllowARDetail_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 12);
            this.label4.TabIndex = 71;
            this.label4.Text = "允许查看财务报表:";
            // 
            // chkAllowPaymentGather
            // 
            this.chkAllowPaymentGather.AutoSize = true;
            this.chkAllowPaymentGather.Location = new System.Drawing.Point(210, 77);
            this.chkAllowPaymentGather.Name = "chkAllowPaymentGather";
            this.chkAllowPaymentGather.Size = new System.Drawing.Size(96, 16);
            this.chkAllowPaymentGather.TabIndex = 70;
            this.chkAllowPaymentGather.Text = "收付款汇总表";
            this.chkAllowPaymentGather.UseVisualStyleBackColor = true;
            this.chkAllowPaymentGather.CheckedChanged += new System.EventHandler(this.chkAllowPaymentGather_CheckedChanged);
            // 
            // chkAllowPaymentDetail
            // 
            this.chkAllowPaymentDetail.AutoSize = true;
            this.chkAllowPaymentDetail.Location = new System.Drawing.Point(89, 77);
            this.chkAllowPaymentDetail.Name = "chkAllowPaymentDetail";
            this.chkAllowPaymentDetail.Size = new System.Drawing.Size(96, 16);
            this.chkAllowPaymentDetail.TabIndex = 69;
            this.chkAllowPaymentDetail.Text = "收付款明细表";
            this.chkAllowPaymentDetail.UseVisualStyleBackColor = true;
            this.chkAllowPaymentDetail.CheckedChanged += new System.EventHandler(this.chkAllowPaymentDetail_CheckedChanged);
            // 
            // chkAllowBillGather
            // 
            this.chkAllowBillGather.AutoSize = true;
            this.chkAllowBillGather.Location = new System.Drawing.Point(210, 55);
            this.chkAllowBillGather.Name = "chkAllowBillGather";
            this.chkAllowBillGather.Size = new System.Drawing.Size(108, 16);
            this.chkAllowBillGather.TabIndex = 68;
            this.chkAllowBillGather.Text = "往来账单汇总表";
            this.chkAllowBillGather.UseVisualStyleBackColor = true;
            this.chkAllowBillGather.CheckedChanged += new System.EventHandler(this.chkAllowBillGather_CheckedChanged);
            // 
            // chkAllowBillDetail
            // 
            this.chkAllowBillDetail.AutoSize = true;
            this.chkAllowBillDetail.Location = new System.Drawing.Point(89, 55);
            this.chkAllowBillDetail.Name = "chkAllowBillDetail";
            this.chkAllowBillDetail.Size = new System.Drawing.Size(108, 16);
            this.chkAllowBillDetail.TabIndex = 67;
            this.chkAllowBillDetail.Text = "往来账单明细表";
            this.chkAllowBillDetail.UseVisualStyleBackColor = true;
            this.chkAllowBillDetail.CheckedChanged += new System.EventHandler(this.chkAllowBillDetail_CheckedChanged);
            // 
            // chkAllowVoucherGather
            // 
            this.chkAllowVoucherGather.AutoSize = true;
            this.chkAllowVoucherGather.Location = new System.Drawing.Point(210, 99);
            this.chkAllowVoucherGather.Name = "chkAllowVoucherGather";
            this.chkAllowVoucherGather.Size = new System.Drawing.Size(84, 16);
            this.chkAllowVoucherGather.TabIndex = 66;
            this.chkAllowVoucherGather.Text = "分类汇总账";
            this.chkAllowVoucherGather.UseVisualStyleBackColor = true;
            this.chkAllowVoucherGather.CheckedChanged += new System.EventHandler(this.chkAllowVoucherGather_CheckedChanged);
            // 
            // chkAllowVoucherDetail
            // 
            this.chkAllowVoucherDetail.AutoSize = true;
            this.chkAllowVoucherDetail.Location = new System.Drawing.Point(89, 99);
            this.chkAllowVoucherDetail.Name = "chkAllowVoucherDetail";
            this.chkAllowVoucherDetail.Size = new System.Drawing.Size(84, 16);
            this.chkAllowVoucherDetail.TabIndex = 65;
            this.chkAllowVoucherDetail.Text = "分类明细账";
            this.chkAllowVoucherDetail.UseVisualStyleBackColor = true;
            this.chkAllowVoucherDetail.CheckedChanged += new System.EventHandler(this.chkAllowVoucherDetail_CheckedChanged);
            // 
            // chkAllowCashflow
            // 
            this.chkAllowCashflow.AutoSize = true;
            this.chkAllowCashflow.Location = new System.Drawing.Point(334, 187);
            this.chkAllowCashflow.Name = "chkAllowCashflow";
            this.chkAllowCashflow.Size = new System.Drawing.Size(84, 16);
            this.chkAllowCashflow.TabIndex = 97;
            this.chkAllowCashflow.Text = "现金流量表";
            this.chkAllowCashflow.UseVisualStyleBackColor = true;
            this.chkAllowCashflow.CheckedChanged += new System.EventHandler(this.chkAllowCashflow_CheckedChanged);
            // 
            // chkAllowIncomeStatement
            // 
            this.chkAllowIncomeStatement.AutoSize = true;
            this.chkAllowIncomeStatement.Location = new System.Drawing.Point(334, 165);
            this.chkAllowIncomeStatement.Name = "chkAllowIncomeStatement";
            this.chkAllowIncomeStatement.Size = new System.Drawing.Size(60, 16);
            this.chkAllowIncomeStatement.TabIndex = 96;
            this.chkAllowIncomeStatement.Text = "损益表";
            this.chkAllowIncomeStatement.UseVisualStyleBackColor = true;
            this.chkAllowIncomeStatement.CheckedChanged += new System.EventHandler(this.chkAllowIncomeStatement_CheckedChanged);
            // 
            // chkAllowBalanceSheet
            // 
            this.chkAllowBalanceSheet.AutoSize = true;
            this.chkAllowBalanceSheet.Location = new System.Drawing.Point(334, 143);
            this.chkAllowBalanceSheet.Name = "chkAllowBalanceSheet";
            this.chkAllowBalanceSheet.Size = new System.Drawing.Size(84, 16);
            this.chkAllowBalanceSheet.TabIndex = 95;
            this.chkAllowBalanceSheet.Text = "资产负债表";
            this.chkAllowBalanceSheet.UseVisualStyleBackColor = true;
            this.chkAllowBalanceSheet.CheckedChanged += new System.EventHandler(this.chkAllowBalanceSheet_CheckedChanged);
            // 
            // pnlRegistry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tabRegistry);
            this.Name = "pnlRegistry";
            this.Size = new System.Drawing.Size(452, 435);
            this.Load += new System.EventHandler(this.UserControl_Load);
            this.tabRegistry.ResumeLayout(false);
            this.pgGeneral.ResumeLayout(false);
            this.pgGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.pgSetting.ResumeLayout(false);
            this.pgSetting.PerformLayout();
            this.pgSales.ResumeLayout(false);
            this.pgSales.PerformLayout();
            this.pgPurchase.ResumeLayout(false);
            this.pgPurchase.PerformLayout();
            this.pgInventory.ResumeLayout(false);
            this.pgInventory.PerformLayout();
            this.pgFinance.ResumeLayout(false);
            this.pgFinance.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

#if PNLREGISTRY_FOREIGN // the rest of this file is another code base's version of the handlers in pnlRegistry.Handlers.cs (undefined StAppContext): not built
        #region 成员变量

        #endregion

        #region Ctrl

        /// <summary>
        /// The panel fills itself when the control is loaded, not in the constructor, so the
        /// designer can create it without session settings.
        /// </summary>
        private void UserControl_Load( object sender, EventArgs e )
        {
            loadControlByInstance();
        }

        #endregion

        #region 逻辑处理

        #region 还原页面

        /// <summary>
        /// Copies every right from the current session's settings into the boxes. Each assignment
        /// that changes a box raises CheckedChanged, so the cascade handlers run during loading.
        /// For example, if the sales order summary is loaded as false, the handler clears the sales
        /// delivery posting tick that was set earlier from SDPosting. Keep the assignment order in
        /// mind before reordering these lines.
        /// </summary>
        private void initializeControl()
        {
            StAppContext stAppCache = StAppContext.Current;
            try
            {
                // Posting, unposting and approval ticks are loaded before the report ticks. A
                // later false report value can therefore clear them through its handler.
                chkAllowPostingSO.Checked = stAppCache.StAppInfo.SOPosting;
                chkAllowPostingPO.Checked = stAppCache.StAppInfo.POPosting;
                chkAllowPostingSD.Checked = stAppCache.StAppInfo.SDPosting;
                chkAllowPostingPD.Checked = stAppCache.StAppInfo.PDPosting;
                chkAllowPostingSR.Checked = stAppCache.StAppInfo.SRPosting;
                chkAllowPostingPR.Checked = stAppCache.StAppInfo.PRPosting;
                chkAllowPostingInventory.Checked = stAppCache.StAppInfo.ICPosting;
                chkAllowPostingAdjustment.Checked = stAppCache.StAppInfo.ADPosting;
                chkAllowPostingTransfer.Checked = stAppCache.StAppInfo.TSPosting;
                chkAllowPostingTransform.Checked = stAppCache.StAppInfo.TRPosting;
                chkAllowPostingBill.Checked = stAppCache.StAppInfo.BIPosting;
                chkAllowPostingPayment.Checked = stAppCache.StAppInfo.BMPosting;
                chkAllowPostingVoucher.Checked = stAppCache.StAppInfo.VHPosting;
                chkAllowPostingInvoice.Checked = stAppCache.StAppInfo.BIInvoice;
                chkAllowPostingExpense.Checked = stAppCache.StAppInfo.EXPosting;
                chkAllowSOGather.Checked = stAppCache.StAppInfo.SOGather;
                chkAllowSODetail.Checked = stAppCache.StAppInfo.SODetail;
                chkAllowSOAnalysis.Checked = stAppCache.StAppInfo.SOAnalysis;
                chkAllowSDGather.Checked = stAppCache.StAppInfo.SDGather;
                chkAllowSDDetail.Checked = stAppCache.StAppInfo.SDDetail;
                chkAllowSRGather.Checked = stAppCache.StAppInfo.SRGather;
                chkAllowSRDetail.Checked = stAppCache.StAppInfo.SRDetail;
                chkAllowPOGather.Checked = stAppCache.StAppInfo.POGather;
                chkAllowPODetail.Checked = stAppCache.StAppInfo.PODetail;
                chkAllowPDGather.Checked = stAppCache.StAppInfo.PDGather;
                chkAllowPDDetail.Checked = stAppCache.StAppInfo.PDDetail;
                chkAllowPRGather.Checked = stAppCache.StAppInfo.PRGather;
                chkAllowPRDetail.Checked = stAppCache.StAppInfo.PRDetail;
                chkAllowInventoryGather.Checked = stAppCache.StAppInfo.ICInventoryGather;
                chkAllowInventoryDetail.Checked = stAppCache.StAppInfo.ICInventoryDetail;
                chkAllowAdjustmentGather.Checked = stAppCache.StAppInfo.ICAdjustmentGather;
                chkAllowAdjustmentDetail.Checked = stAppCache.StAppInfo.ICAdjustmentDetail;
                chkAllowTransferGather.Checked = stAppCache.StAppInfo.ICTransferGather;
                chkAllowTransferDetail.Checked = stAppCache.StAppInfo.ICTransferDetail;
                chkAllowTransformGather.Checked = stAppCache.StAppInfo.ICTransformGather;
                chkAllowTransformDetail.Checked = stAppCache.StAppInfo.ICTransformDetail;
                chkAllowInventory.Checked = stAppCache.StAppInfo.ICInventory;
                chkAllowIC.Checked = stAppCache.StAppInfo.IC;
                chkAllowStockGather.Checked = stAppCache.StAppInfo.ICStockGather;
                chkAllowStockDetail.Checked = stAppCache.StAppInfo.ICStockDetail;
                chkAllowARDetail.Checked = stAppCache.StAppInfo.ARDetail;
                chkAllowARGather.Checked = stAppCache.StAppInfo.ARGather;
                chkAllowAFCDetail.Checked = stAppCache.StAppInfo.AFCDetail;
                chkAllowAFCGather.Checked = stAppCache.StAppInfo.AFCGather;
                chkAllowAPDetail.Checked = stAppCache.StAppInfo.APDetail;
                chkAllowAPGather.Checked = stAppCache.StAppInfo.APGather;
                chkAllowPTSDetail.Checked = stAppCache.StAppInfo.PTSDetail;
                chkAllowPTSGather.Checked = stAppCache.StAppInfo.PTSGather;
                chkAllowBillDetail.Checked = stAppCache.StAppInfo.BIDetail;
                chkAllowBillGather.Checked = stAppCache.StAppInfo.BIGather;
                chkAllowPaymentDetail.Checked = stAppCache.StAppInfo.BMDetail;
                chkAllowPaymentGather.Checked = stAppCache.StAppInfo.BMGather;
                chkAllowVoucherGather.Checked = stAppCache.StAppInfo.VGather;
                chkAllowVoucherDetail.Checked = stAppCache.StAppInfo.VDetail;
                chkAllowIncomeStatement.Checked = stAppCache.StAppInfo.VIncome;
                chkAllowBalanceSheet.Checked = stAppCache.StAppInfo.VBalance;
                chkAllowCashflow.Checked = stAppCache.StAppInfo.VCashflow;
                chkAllowExportSOGather.Checked = stAppCache.StAppInfo.SOGatherExcel;
                chkAllowExportSODetail.Checked = stAppCache.StAppInfo.SODetailExcel;
                chkAllowExportSDGather.Checked = stAppCache.StAppInfo.SDGatherExcel;
                chkAllowExportSDDetail.Checked = stAppCache.StAppInfo.SDDetailExcel;
                chkAllowExportSRGather.Checked = stAppCache.StAppInfo.SRGatherExcel;
                chkAllowExportSRDetail.Checked = stAppCache.StAppInfo.SRDetailExcel;
                chkAllowExportPOGather.Checked = stAppCache.StAppInfo.POGatherExcel;
                chkAllowExportPODetail.Checked = stAppCache.StAppInfo.PODetailExcel;
                chkAllowExportPDGather.Checked = stAppCache.StAppInfo.PDGatherExcel;
                chkAllowExportPDDetail.Checked = stAppCache.StAppInfo.PDDetailExcel;
                chkAllowExportPRGather.Checked = stAppCache.StAppInfo.PRGatherExcel;
                chkAllowExportPRDetail.Checked = stAppCache.StAppInfo.PRDetailExcel;
                chkAllowExportInventoryGather.Checked = stAppCache.StAppInfo.ICInventoryGatherExcel;
                chkAllowExportInventoryDetail.Checked = stAppCache.StAppInfo.ICInventoryDetailExcel;
                chkAllowExportAdjustmentGather.Checked = stAppCache.StAppInfo.ICAdjustmentGatherExcel;
                chkAllowExportAdjustmentDetail.Checked = stAppCache.StAppInfo.ICAdjustmentDetailExcel;
                chkAllowExportTransferGather.Checked = stAppCache.StAppInfo.ICTransferGatherExcel;
                chkAllowExportTransferDetail.Checked = stAppCache.StAppInfo.ICTransferDetailExcel;
                chkAllowExportTransformGather.Checked = stAppCache.StAppInfo.ICTransformGatherExcel;
                chkAllowExportTransformDetail.Checked = stAppCache.StAppInfo.ICTransformDetailExcel;
                chkAllowExportInventory.Checked = stAppCache.StAppInfo.ICInventoryExcel;
                chkAllowExportIC.Checked = stAppCache.StAppInfo.ICExcel;
                chkAllowExportStockGather.Checked = stAppCache.StAppInfo.ICStockGatherExcel;
                chkAllowExportStockDetail.Checked = stAppCache.StAppInfo.ICStockDetailExcel;
                chkAllowExportARDetail.Checked = stAppCache.StAppInfo.ARDetailExcel;
                chkAllowExportARGather.Checked = stAppCache.StAppInfo.ARGatherExcel;
                chkAllowExportAFCDetail.Checked = stAppCache.StAppInfo.AFCDetailExcel;
                chkAllowExportAFCGather.Checked = stAppCache.StAppInfo.AFCGatherExcel;
                chkAllowExportAPDetail.Checked = stAppCache.StAppInfo.APDetailExcel;
                chkAllowExportAPGather.Checked = stAppCache.StAppInfo.APGatherExcel;
                chkAllowExportPTSDetail.Checked = stAppCache.StAppInfo.PTSDetailExcel;
                chkAllowExportPTSGather.Checked = stAppCache.StAppInfo.PTSGatherExcel;
                chkAllowExportBillDetail.Checked = stAppCache.StAppInfo.BIDetailExcel;
                chkAllowExportBillGather.Checked = stAppCache.StAppInfo.BIGatherExcel;
                chkAllowExportPaymentDetail.Checked = stAppCache.StAppInfo.BMDetailExcel;
                chkAllowExportPaymentGather.Checked = stAppCache.StAppInfo.BMGatherExcel;
                chkAllowExportVoucherGather.Checked = stAppCache.StAppInfo.VGatherExcel;
                chkAllowExportVoucherDetail.Checked = stAppCache.StAppInfo.VDetailExcel;
                chkAllowViewCostAndProfit.Checked = stAppCache.StAppInfo.ViewCostAndProfit;
                chkAllowPopup.Checked = stAppCache.StAppInfo.SOWithDelivery;
                chkUnPostingSO.Checked = stAppCache.StAppInfo.SOUnPosting;
                chkUnPostingPO.Checked = stAppCache.StAppInfo.POUnPosting;
                chkUnPostingSD.Checked = stAppCache.StAppInfo.SDUnPosting;
                chkUnPostingPD.Checked = stAppCache.StAppInfo.PDUnPosting;
                chkUnPostingSR.Checked = stAppCache.StAppInfo.SRUnPosting;
                chkUnPostingPR.Checked = stAppCache.StAppInfo.PRUnPosting;
                chkUnPostingInventory.Checked = stAppCache.StAppInfo.ICUnPosting;
                chkUnPostingAdjustment.Checked = stAppCache.StAppInfo.ADUnPosting;
                chkUnPostingTransfer.Checked = stAppCache.StAppInfo.TSUnPosting;
                chkUnPostingTransform.Checked = stAppCache.StAppInfo.TRUnPosting;
                chkUnPostingBill.Checked = stAppCache.StAppInfo.BIUnPosting;
                chkUnPostingPayment.Checked = stAppCache.StAppInfo.BMUnPosting;
                chkUnPostingVoucher.Checked = stAppCache.StAppInfo.VHUnPosting;
                chkUnPostingInvoice.Checked = stAppCache.StAppInfo.BIUnInvoice;
                chkUnPostingExpense.Checked = stAppCache.StAppInfo.EXUnPosting;
                chkApproveSO.Checked = stAppCache.StAppInfo.SOApprove;
                chkApprovePO.Checked = stAppCache.StAppInfo.POApprove;
                chkApproveSD.Checked = stAppCache.StAppInfo.SDApprove;
                chkApprovePD.Checked = stAppCache.StAppInfo.PDApprove;
                chkApproveSR.Checked = stAppCache.StAppInfo.SRApprove;
                chkApprovePR.Checked = stAppCache.StAppInfo.PRApprove;
                chkApproveBill.Checked = stAppCache.StAppInfo.BIApprove;
                chkApprovePayment.Checked = stAppCache.StAppInfo.BMApprove;
                chkApproveExpense.Checked = stAppCache.StAppInfo.EXApprove;
                chkChangePermission.Checked = stAppCache.StAppInfo.ChangePermission;
                chkSetTransactionByMe.Checked = stAppCache.StAppInfo.ReferCurrentEmployee;
            }
            catch ( Exception ex )
            {
                // Any failure while reading the session settings propagates to the caller of the
                // load.
                throw ex;
            }
        }

        #endregion

        #region 编辑属性

        /// <summary>
        /// 设置界面编辑状态
        /// </summary>
        private void setControlEdit()
        {
            // Enables every box. It leaves the ticks unchanged, so the current state stays as
            // loaded.
            chkAllowPostingSO.Enabled = true;
            chkAllowPostingPO.Enabled = true;
            chkAllowPostingSD.Enabled = true;
            chkAllowPostingPD.Enabled = true;
            chkAllowPostingSR.Enabled = true;
            chkAllowPostingPR.Enabled = true;
            chkAllowPostingInventory.Enabled = true;
            chkAllowPostingAdjustment.Enabled = true;
            chkAllowPostingTransfer.Enabled = true;
            chkAllowPostingTransform.Enabled = true;
            chkAllowPostingBill.Enabled = true;
            chkAllowPostingPayment.Enabled = true;
            chkAllowPostingVoucher.Enabled = true;
            chkAllowPostingInvoice.Enabled = true;
            chkAllowPostingExpense.Enabled = true;
            chkAllowSOGather.Enabled = true;
            chkAllowSODetail.Enabled = true;
            chkAllowSOAnalysis.Enabled = true;
            chkAllowSDGather.Enabled = true;
            chkAllowSDDetail.Enabled = true;
            chkAllowSRGather.Enabled = true;
            chkAllowSRDetail.Enabled = true;
            chkAllowPOGather.Enabled = true;
            chkAllowPODetail.Enabled = true;
            chkAllowPDGather.Enabled = true;
            chkAllowPDDetail.Enabled = true;
            chkAllowPRGather.Enabled = true;
            chkAllowPRDetail.Enabled = true;
            chkAllowInventoryGather.Enabled = true;
            chkAllowInventoryDetail.Enabled = true;
            chkAllowAdjustmentGather.Enabled = true;
            chkAllowAdjustmentDetail.Enabled = true;
            chkAllowTransferGather.Enabled = true;
            chkAllowTransferDetail.Enabled = true;
            chkAllowTransformGather.Enabled = true;
            chkAllowTransformDetail.Enabled = true;
            chkAllowInventory.Enabled = true;
            chkAllowIC.Enabled = true;
            chkAllowStockGather.Enabled = true;
            chkAllowStockDetail.Enabled = true;
            chkAllowARDetail.Enabled = true;
            chkAllowARGather.Enabled = true;
            chkAllowAFCDetail.Enabled = true;
            chkAllowAFCGather.Enabled = true;
            chkAllowAPDetail.Enabled = true;
            chkAllowAPGather.Enabled = true;
            chkAllowPTSDetail.Enabled = true;
            chkAllowPTSGather.Enabled = true;
            chkAllowBillDetail.Enabled = true;
            chkAllowBillGather.Enabled = true;
            chkAllowPaymentDetail.Enabled = true;
            chkAllowPaymentGather.Enabled = true;
            chkAllowVoucherGather.Enabled = true;
            chkAllowVoucherDetail.Enabled = true;
            chkAllowIncomeStatement.Enabled = true;
            chkAllowBalanceSheet.Enabled = true;
            chkAllowCashflow.Enabled = true;
            chkAllowExportSOGather.Enabled = true;
            chkAllowExportSODetail.Enabled = true;
            chkAllowExportSDGather.Enabled = true;
            chkAllowExportSDDetail.Enabled = true;
            chkAllowExportSRGather.Enabled = true;
            chkAllowExportSRDetail.Enabled = true;
            chkAllowExportPOGather.Enabled = true;
            chkAllowExportPODetail.Enabled = true;
            chkAllowExportPDGather.Enabled = true;
            chkAllowExportPDDetail.Enabled = true;
            chkAllowExportPRGather.Enabled = true;
            chkAllowExportPRDetail.Enabled = true;
            chkAllowExportInventoryGather.Enabled = true;
            chkAllowExportInventoryDetail.Enabled = true;
            chkAllowExportAdjustmentGather.Enabled = true;
            chkAllowExportAdjustmentDetail.Enabled = true;
            chkAllowExportTransferGather.Enabled = true;
            chkAllowExportTransferDetail.Enabled = true;
            chkAllowExportTransformGather.Enabled = true;
            chkAllowExportTransformDetail.Enabled = true;
            chkAllowExportInventory.Enabled = true;
            chkAllowExportIC.Enabled = true;
            chkAllowExportStockGather.Enabled = true;
            chkAllowExportStockDetail.Enabled = true;
            chkAllowExportARDetail.Enabled = true;
            chkAllowExportARGather.Enabled = true;
            chkAllowExportAFCDetail.Enabled = true;
            chkAllowExportAFCGather.Enabled = true;
            chkAllowExportAPDetail.Enabled = true;
            chkAllowExportAPGather.Enabled = true;
            chkAllowExportPTSDetail.Enabled = true;
            chkAllowExportPTSGather.Enabled = true;
            chkAllowExportBillDetail.Enabled = true;
            chkAllowExportBillGather.Enabled = true;
            chkAllowExportPaymentDetail.Enabled = true;
            chkAllowExportPaymentGather.Enabled = true;
            chkAllowExportVoucherGather.Enabled = true;
            chkAllowExportVoucherDetail.Enabled = true;
            chkAllowViewCostAndProfit.Enabled = true;
            chkAllowPopup.Enabled = true;
            chkUnPostingSO.Enabled = true;
            chkUnPostingPO.Enabled = true;
            chkUnPostingSD.Enabled = true;
            chkUnPostingPD.Enabled = true;
            chkUnPostingSR.Enabled = true;
            chkUnPostingPR.Enabled = true;
            chkUnPostingInventory.Enabled = true;
            chkUnPostingAdjustment.Enabled = true;
            chkUnPostingTransfer.Enabled = true;
            chkUnPostingTransform.Enabled = true;
            chkUnPostingBill.Enabled = true;
            chkUnPostingPayment.Enabled = true;
            chkUnPostingVoucher.Enabled = true;
            chkUnPostingInvoice.Enabled = true;
            chkUnPostingExpense.Enabled = true;
            chkApproveSO.Enabled = true;
            chkApprovePO.Enabled = true;
            chkApproveSD.Enabled = true;
            chkApprovePD.Enabled = true;
            chkApproveSR.Enabled = true;
            chkApprovePR.Enabled = true;
            chkApproveBill.Enabled = true;
            chkApprovePayment.Enabled = true;
            chkApproveExpense.Enabled = true;
            chkChangePermission.Enabled = true;
            chkSetTransactionByMe.Enabled = true;
        }

        /// <summary>
        /// 还原界面编辑状态
        /// </summary>
        private void resumeControlEdit()
        {
            // All boxes are unticked before they are disabled. The cascade handlers fire while
            // unticking, which is harmless because every box ends up false anyway.
            chkAllowPostingSO.Checked = false;
            chkAllowPostingPO.Checked = false;
            chkAllowPostingSD.Checked = false;
            chkAllowPostingPD.Checked = false;
            chkAllowPostingSR.Checked = false;
            chkAllowPostingPR.Checked = false;
            chkAllowPostingInventory.Checked = false;
            chkAllowPostingAdjustment.Checked = false;
            chkAllowPostingTransfer.Checked = false;
            chkAllowPostingTransform.Checked = false;
            chkAllowPostingBill.Checked = false;
            chkAllowPostingPayment.Checked = false;
            chkAllowPostingVoucher.Checked = false;
            chkAllowPostingInvoice.Checked = false;
            chkAllowPostingExpense.Checked = false;
            chkAllowSOGather.Checked = false;
            chkAllowSODetail.Checked = false;
            chkAllowSOAnalysis.Checked = false;
            chkAllowSDGather.Checked = false;
            chkAllowSDDetail.Checked = false;
            chkAllowSRGather.Checked = false;
            chkAllowSRDetail.Checked = false;
            chkAllowPOGather.Checked = false;
            chkAllowPODetail.Checked = false;
            chkAllowPDGather.Checked = false;
            chkAllowPDDetail.Checked = false;
            chkAllowPRGather.Checked = false;
            chkAllowPRDetail.Checked = false;
            chkAllowInventoryGather.Checked = false;
            chkAllowInventoryDetail.Checked = false;
            chkAllowAdjustmentGather.Checked = false;
            chkAllowAdjustmentDetail.Checked = false;
            chkAllowTransferGather.Checked = false;
            chkAllowTransferDetail.Checked = false;
            chkAllowTransformGather.Checked = false;
            chkAllowTransformDetail.Checked = false;
            chkAllowInventory.Checked = false;
            chkAllowIC.Checked = false;
            chkAllowStockGather.Checked = false;
            chkAllowStockDetail.Checked = false;
            chkAllowARDetail.Checked = false;
            chkAllowARGather.Checked = false;
            chkAllowAFCDetail.Checked = false;
            chkAllowAFCGather.Checked = false;
            chkAllowAPDetail.Checked = false;
            chkAllowAPGather.Checked = false;
            chkAllowPTSDetail.Checked = false;
            chkAllowPTSGather.Checked = false;
            chkAllowBillDetail.Checked = false;
            chkAllowBillGather.Checked = false;
            chkAllowPaymentDetail.Checked = false;
            chkAllowPaymentGather.Checked = false;
            chkAllowVoucherGather.Checked = false;
            chkAllowVoucherDetail.Checked = false;
            chkAllowIncomeStatement.Checked = false;
            chkAllowBalanceSheet.Checked = false;
            chkAllowCashflow.Checked = false;
            chkAllowExportSOGather.Checked = false;
            chkAllowExportSODetail.Checked = false;
            chkAllowExportSDGather.Checked = false;
            chkAllowExportSDDetail.Checked = false;
            chkAllowExportSRGather.Checked = false;
            chkAllowExportSRDetail.Checked = false;
            chkAllowExportPOGather.Checked = false;
            chkAllowExportPODetail.Checked = false;
            chkAllowExportPDGather.Checked = false;
            chkAllowExportPDDetail.Checked = false;
            chkAllowExportPRGather.Checked = false;
            chkAllowExportPRDetail.Checked = false;
            chkAllowExportInventoryGather.Checked = false;
            chkAllowExportInventoryDetail.Checked = false;
            chkAllowExportAdjustmentGather.Checked = false;
            chkAllowExportAdjustmentDetail.Checked = false;
            chkAllowExportTransferGather.Checked = false;
            chkAllowExportTransferDetail.Checked = false;
            chkAllowExportTransformGather.Checked = false;
            chkAllowExportTransformDetail.Checked = false;
            chkAllowExportInventory.Checked = false;
            chkAllowExportIC.Checked = false;
            chkAllowExportStockGather.Checked = false;
            chkAllowExportStockDetail.Checked = false;
            chkAllowExportARDetail.Checked = false;
            chkAllowExportARGather.Checked = false;
            chkAllowExportAFCDetail.Checked = false;
            chkAllowExportAFCGather.Checked = false;
            chkAllowExportAPDetail.Checked = false;
            chkAllowExportAPGather.Checked = false;
            chkAllowExportPTSDetail.Checked = false;
            chkAllowExportPTSGather.Checked = false;
            chkAllowExportBillDetail.Checked = false;
            chkAllowExportBillGather.Checked = false;
            chkAllowExportPaymentDetail.Checked = false;
            chkAllowExportPaymentGather.Checked = false;
            chkAllowExportVoucherGather.Checked = false;
            chkAllowExportVoucherDetail.Checked = false;
            chkAllowViewCostAndProfit.Checked = false;
            chkAllowPopup.Checked = false;
            chkUnPostingSO.Checked = false;
            chkUnPostingPO.Checked = false;
            chkUnPostingSD.Checked = false;
            chkUnPostingPD.Checked = false;
            chkUnPostingSR.Checked = false;
            chkUnPostingPR.Checked = false;
            chkUnPostingInventory.Checked = false;
            chkUnPostingAdjustment.Checked = false;
            chkUnPostingTransfer.Checked = false;
            chkUnPostingTransform.Checked = false;
            chkUnPostingBill.Checked = false;
            chkUnPostingPayment.Checked = false;
            chkUnPostingVoucher.Checked = false;
            chkUnPostingInvoice.Checked = false;
            chkUnPostingExpense.Checked = false;
            chkApproveSO.Checked = false;
            chkApprovePO.Checked = false;
            chkApproveSD.Checked = false;
            chkApprovePD.Checked = false;
            chkApproveSR.Checked = false;
            chkApprovePR.Checked = false;
            chkApproveBill.Checked = false;
            chkApprovePayment.Checked = false;
            chkApproveExpense.Checked = false;
            chkChangePermission.Checked = false;
            chkSetTransactionByMe.Checked = false;
            // Disabling comes last so the panel is left read-only with every right withdrawn.
            chkAllowPostingSO.Enabled = false;
            chkAllowPostingPO.Enabled = false;
            chkAllowPostingSD.Enabled = false;
            chkAllowPostingPD.Enabled = false;
            chkAllowPostingSR.Enabled = false;
            chkAllowPostingPR.Enabled = false;
            chkAllowPostingInventory.Enabled = false;
            chkAllowPostingAdjustment.Enabled = false;
            chkAllowPostingTransfer.Enabled = false;
            chkAllowPostingTransform.Enabled = false;
            chkAllowPostingBill.Enabled = false;
            chkAllowPostingPayment.Enabled = false;
            chkAllowPostingVoucher.Enabled = false;
            chkAllowPostingInvoice.Enabled = false;
            chkAllowPostingExpense.Enabled = false;
            chkAllowSOGather.Enabled = false;
            chkAllowSODetail.Enabled = false;
            chkAllowSOAnalysis.Enabled = false;
            chkAllowSDGather.Enabled = false;
            chkAllowSDDetail.Enabled = false;
            chkAllowSRGather.Enabled = false;
            chkAllowSRDetail.Enabled = false;
            chkAllowPOGather.Enabled = false;
            chkAllowPODetail.Enabled = false;
            chkAllowPDGather.Enabled = false;
            chkAllowPDDetail.Enabled = false;
            chkAllowPRGather.Enabled = false;
            chkAllowPRDetail.Enabled = false;
            chkAllowInventoryGather.Enabled = false;
            chkAllowInventoryDetail.Enabled = false;
            chkAllowAdjustmentGather.Enabled = false;
            chkAllowAdjustmentDetail.Enabled = false;
            chkAllowTransferGather.Enabled = false;
            chkAllowTransferDetail.Enabled = false;
            chkAllowTransformGather.Enabled = false;
            chkAllowTransformDetail.Enabled = false;
            chkAllowInventory.Enabled = false;
            chkAllowIC.Enabled = false;
            chkAllowStockGather.Enabled = false;
            chkAllowStockDetail.Enabled = false;
            chkAllowARDetail.Enabled = false;
            chkAllowARGather.Enabled = false;
            chkAllowAFCDetail.Enabled = false;
            chkAllowAFCGather.Enabled = false;
            chkAllowAPDetail.Enabled = false;
            chkAllowAPGather.Enabled = false;
            chkAllowPTSDetail.Enabled = false;
            chkAllowPTSGather.Enabled = false;
            chkAllowBillDetail.Enabled = false;
            chkAllowBillGather.Enabled = false;
            chkAllowPaymentDetail.Enabled = false;
            chkAllowPaymentGather.Enabled = false;
            chkAllowVoucherGather.Enabled = false;
            chkAllowVoucherDetail.Enabled = false;
            chkAllowIncomeStatement.Enabled = false;
            chkAllowBalanceSheet.Enabled = false;
            chkAllowCashflow.Enabled = false;
            chkAllowExportSOGather.Enabled = false;
            chkAllowExportSODetail.Enabled = false;
            chkAllowExportSDGather.Enabled = false;
            chkAllowExportSDDetail.Enabled = false;
            chkAllowExportSRGather.Enabled = false;
            chkAllowExportSRDetail.Enabled = false;
            chkAllowExportPOGather.Enabled = false;
            chkAllowExportPODetail.Enabled = false;
            chkAllowExportPDGather.Enabled = false;
            chkAllowExportPDDetail.Enabled = false;
            chkAllowExportPRGather.Enabled = false;
            chkAllowExportPRDetail.Enabled = false;
            chkAllowExportInventoryGather.Enabled = false;
            chkAllowExportInventoryDetail.Enabled = false;
            chkAllowExportAdjustmentGather.Enabled = false;
            chkAllowExportAdjustmentDetail.Enabled = false;
            chkAllowExportTransferGather.Enabled = false;
            chkAllowExportTransferDetail.Enabled = false;
            chkAllowExportTransformGather.Enabled = false;
            chkAllowExportTransformDetail.Enabled = false;
            chkAllowExportInventory.Enabled = false;
            chkAllowExportIC.Enabled = false;
            chkAllowExportStockGather.Enabled = false;
            chkAllowExportStockDetail.Enabled = false;
            chkAllowExportARDetail.Enabled = false;
            chkAllowExportARGather.Enabled = false;
            chkAllowExportAFCDetail.Enabled = false;
            chkAllowExportAFCGather.Enabled = false;
            chkAllowExportAPDetail.Enabled = false;
            chkAllowExportAPGather.Enabled = false;
            chkAllowExportPTSDetail.Enabled = false;
            chkAllowExportPTSGather.Enabled = false;
            chkAllowExportBillDetail.Enabled = false;
            chkAllowExportBillGather.Enabled = false;
            chkAllowExportPaymentDetail.Enabled = false;
            chkAllowExportPaymentGather.Enabled = false;
            chkAllowExportVoucherGather.Enabled = false;
            chkAllowExportVoucherDetail.Enabled = false;
            chkAllowViewCostAndProfit.Enabled = false;
            chkAllowPopup.Enabled = false;
            chkUnPostingSO.Enabled = false;
            chkUnPostingPO.Enabled = false;
            chkUnPostingSD.Enabled = false;
            chkUnPostingPD.Enabled = false;
            chkUnPostingSR.Enabled = false;
            chkUnPostingPR.Enabled = false;
            chkUnPostingInventory.Enabled = false;
            chkUnPostingAdjustment.Enabled = false;
            chkUnPostingTransfer.Enabled = false;
            chkUnPostingTransform.Enabled = false;
            chkUnPostingBill.Enabled = false;
            chkUnPostingPayment.Enabled = false;
            chkUnPostingVoucher.Enabled = false;
            chkUnPostingInvoice.Enabled = false;
            chkUnPostingExpense.Enabled = false;
            chkApproveSO.Enabled = false;
            chkApprovePO.Enabled = false;
            chkApproveSD.Enabled = false;
            chkApprovePD.Enabled = false;
            chkApproveSR.Enabled = false;
            chkApprovePR.Enabled = false;
            chkApproveBill.Enabled = false;
            chkApprovePayment.Enabled = false;
            chkApproveExpense.Enabled = false;
            chkChangePermission.Enabled = false;
            chkSetTransactionByMe.Enabled = false;
        }

        #endregion

        #region 设置数据

        /// <summary>
        /// Writes every box back onto the session settings object and then stores that object as
        /// current. A right that has no line here is not saved.
        /// </summary>
        public void updateInstance()
        {
            StAppContext stAppCache = StAppContext.Current;
            stAppCache.StAppInfo.SOPosting = chkAllowPostingSO.Checked;
            stAppCache.StAppInfo.POPosting = chkAllowPostingPO.Checked;
            stAppCache.StAppInfo.SDPosting = chkAllowPostingSD.Checked;
            stAppCache.StAppInfo.PDPosting = chkAllowPostingPD.Checked;
            stAppCache.StAppInfo.SRPosting = chkAllowPostingSR.Checked;
            stAppCache.StAppInfo.PRPosting = chkAllowPostingPR.Checked;
            stAppCache.StAppInfo.ICPosting = chkAllowPostingInventory.Checked;
            stAppCache.StAppInfo.ADPosting = chkAllowPostingAdjustment.Checked;
            stAppCache.StAppInfo.TSPosting = chkAllowPostingTransfer.Checked;
            stAppCache.StAppInfo.TRPosting = chkAllowPostingTransform.Checked;
            stAppCache.StAppInfo.BIPosting = chkAllowPostingBill.Checked;
            stAppCache.StAppInfo.BMPosting = chkAllowPostingPayment.Checked;
            stAppCache.StAppInfo.VHPosting = chkAllowPostingVoucher.Checked;
            stAppCache.StAppInfo.BIInvoice = chkAllowPostingInvoice.Checked;
            stAppCache.StAppInfo.EXPosting = chkAllowPostingExpense.Checked;
            stAppCache.StAppInfo.SOGather = chkAllowSOGather.Checked;
            stAppCache.StAppInfo.SODetail = chkAllowSODetail.Checked;
            stAppCache.StAppInfo.SOAnalysis = chkAllowSOAnalysis.Checked;
            stAppCache.StAppInfo.SDGather = chkAllowSDGather.Checked;
            stAppCache.StAppInfo.SDDetail = chkAllowSDDetail.Checked;
            stAppCache.StAppInfo.SRGather = chkAllowSRGather.Checked;
            stAppCache.StAppInfo.SRDetail = chkAllowSRDetail.Checked;
            stAppCache.StAppInfo.POGather = chkAllowPOGather.Checked;
            stAppCache.StAppInfo.PODetail = chkAllowPODetail.Checked;
            stAppCache.StAppInfo.PDGather = chkAllowPDGather.Checked;
            stAppCache.StAppInfo.PDDetail = chkAllowPDDetail.Checked;
            stAppCache.StAppInfo.PRGather = chkAllowPRGather.Checked;
            stAppCache.StAppInfo.PRDetail = chkAllowPRDetail.Checked;
            stAppCache.StAppInfo.ICInventoryGather = chkAllowInventoryGather.Checked;
            stAppCache.StAppInfo.ICInventoryDetail = chkAllowInventoryDetail.Checked;
            stAppCache.StAppInfo.ICAdjustmentGather = chkAllowAdjustmentGather.Checked;
            stAppCache.StAppInfo.ICAdjustmentDetail = chkAllowAdjustmentDetail.Checked;
            stAppCache.StAppInfo.ICTransferGather = chkAllowTransferGather.Checked;
            stAppCache.StAppInfo.ICTransferDetail = chkAllowTransferDetail.Checked;
            stAppCache.StAppInfo.ICTransformGather = chkAllowTransformGather.Checked;
            stAppCache.StAppInfo.ICTransformDetail = chkAllowTransformDetail.Checked;
            stAppCache.StAppInfo.ICInventory = chkAllowInventory.Checked;
            stAppCache.StAppInfo.IC = chkAllowIC.Checked;
            stAppCache.StAppInfo.ICStockGather = chkAllowStockGather.Checked;
            stAppCache.StAppInfo.ICStockDetail = chkAllowStockDetail.Checked;
            stAppCache.StAppInfo.ARDetail = chkAllowARDetail.Checked;
            stAppCache.StAppInfo.ARGather = chkAllowARGather.Checked;
            stAppCache.StAppInfo.AFCDetail = chkAllowAFCDetail.Checked;
            stAppCache.StAppInfo.AFCGather = chkAllowAFCGather.Checked;
            stAppCache.StAppInfo.APDetail = chkAllowAPDetail.Checked;
            stAppCache.StAppInfo.APGather = chkAllowAPGather.Checked;
            stAppCache.StAppInfo.PTSDetail = chkAllowPTSDetail.Checked;
            stAppCache.StAppInfo.PTSGather = chkAllowPTSGather.Checked;
            stAppCache.StAppInfo.BIDetail = chkAllowBillDetail.Checked;
            stAppCache.StAppInfo.BIGather = chkAllowBillGather.Checked;
            stAppCache.StAppInfo.BMDetail = chkAllowPaymentDetail.Checked;
            stAppCache.StAppInfo.BMGather = chkAllowPaymentGather.Checked;
            stAppCache.StAppInfo.VGather = chkAllowVoucherGather.Checked;
            stAppCache.StAppInfo.VDetail = chkAllowVoucherDetail.Checked;
            stAppCache.StAppInfo.VIncome = chkAllowIncomeStatement.Checked;
            stAppCache.StAppInfo.VBalance = chkAllowBalanceSheet.Checked;
            stAppCache.StAppInfo.VCashflow = chkAllowCashflow.Checked;
            stAppCache.StAppInfo.SOGatherExcel = chkAllowExportSOGather.Checked;
            stAppCache.StAppInfo.SODetailExcel = chkAllowExportSODetail.Checked;
            stAppCache.StAppInfo.SDGatherExcel = chkAllowExportSDGather.Checked;
            stAppCache.StAppInfo.SDDetailExcel = chkAllowExportSDDetail.Checked;
            stAppCache.StAppInfo.SRGatherExcel = chkAllowExportSRGather.Checked;
            stAppCache.StAppInfo.SRDetailExcel = chkAllowExportSRDetail.Checked;
            stAppCache.StAppInfo.POGatherExcel = chkAllowExportPOGather.Checked;
            stAppCache.StAppInfo.PODetailExcel = chkAllowExportPODetail.Checked;
            stAppCache.StAppInfo.PDGatherExcel = chkAllowExportPDGather.Checked;
            stAppCache.StAppInfo.PDDetailExcel = chkAllowExportPDDetail.Checked;
            stAppCache.StAppInfo.PRGatherExcel = chkAllowExportPRGather.Checked;
            stAppCache.StAppInfo.PRDetailExcel = chkAllowExportPRDetail.Checked;
            stAppCache.StAppInfo.ICInventoryGatherExcel = chkAllowExportInventoryGather.Checked;
            stAppCache.StAppInfo.ICInventoryDetailExcel = chkAllowExportInventoryDetail.Checked;
            stAppCache.StAppInfo.ICAdjustmentGatherExcel = chkAllowExportAdjustmentGather.Checked;
            stAppCache.StAppInfo.ICAdjustmentDetailExcel = chkAllowExportAdjustmentDetail.Checked;
            stAppCache.StAppInfo.ICTransferGatherExcel = chkAllowExportTransferGather.Checked;
            stAppCache.StAppInfo.ICTransferDetailExcel = chkAllowExportTransferDetail.Checked;
            stAppCache.StAppInfo.ICTransformGatherExcel = chkAllowExportTransformGather.Checked;
            stAppCache.StAppInfo.ICTransformDetailExcel = chkAllowExportTransformDetail.Checked;
            stAppCache.StAppInfo.ICInventoryExcel = chkAllowExportInventory.Checked;
            stAppCache.StAppInfo.ICExcel = chkAllowExportIC.Checked;
            stAppCache.StAppInfo.ICStockGatherExcel = chkAllowExportStockGather.Checked;
            stAppCache.StAppInfo.ICStockDetailExcel = chkAllowExportStockDetail.Checked;
            stAppCache.StAppInfo.ARDetailExcel = chkAllowExportARDetail.Checked;
            stAppCache.StAppInfo.ARGatherExcel = chkAllowExportARGather.Checked;
            stAppCache.StAppInfo.AFCDetailExcel = chkAllowExportAFCDetail.Checked;
            stAppCache.StAppInfo.AFCGatherExcel = chkAllowExportAFCGather.Checked;
            stAppCache.StAppInfo.APDetailExcel = chkAllowExportAPDetail.Checked;
            stAppCache.StAppInfo.APGatherExcel = chkAllowExportAPGather.Checked;
            stAppCache.StAppInfo.PTSDetailExcel = chkAllowExportPTSDetail.Checked;
            stAppCache.StAppInfo.PTSGatherExcel = chkAllowExportPTSGather.Checked;
            stAppCache.StAppInfo.BIDetailExcel = chkAllowExportBillDetail.Checked;
            stAppCache.StAppInfo.BIGatherExcel = chkAllowExportBillGather.Checked;
            stAppCache.StAppInfo.BMDetailExcel = chkAllowExportPaymentDetail.Checked;
            stAppCache.StAppInfo.BMGatherExcel = chkAllowExportPaymentGather.Checked;
            stAppCache.StAppInfo.VGatherExcel = chkAllowExportVoucherGather.Checked;
            stAppCache.StAppInfo.VDetailExcel = chkAllowExportVoucherDetail.Checked;
            stAppCache.StAppInfo.ViewCostAndProfit = chkAllowViewCostAndProfit.Checked;
            stAppCache.StAppInfo.SOWithDelivery = chkAllowPopup.Checked;
            stAppCache.StAppInfo.SOUnPosting = chkUnPostingSO.Checked;
            stAppCache.StAppInfo.POUnPosting = chkUnPostingPO.Checked;
            stAppCache.StAppInfo.SDUnPosting = chkUnPostingSD.Checked;
            stAppCache.StAppInfo.PDUnPosting = chkUnPostingPD.Checked;
            stAppCache.StAppInfo.SRUnPosting = chkUnPostingSR.Checked;
            stAppCache.StAppInfo.PRUnPosting = chkUnPostingPR.Checked;
            stAppCache.StAppInfo.ICUnPosting = chkUnPostingInventory.Checked;
            stAppCache.StAppInfo.ADUnPosting = chkUnPostingAdjustment.Checked;
            stAppCache.StAppInfo.TSUnPosting = chkUnPostingTransfer.Checked;
            stAppCache.StAppInfo.TRUnPosting = chkUnPostingTransform.Checked;
            stAppCache.StAppInfo.BIUnPosting = chkUnPostingBill.Checked;
            stAppCache.StAppInfo.BMUnPosting = chkUnPostingPayment.Checked;
            stAppCache.StAppInfo.VHUnPosting = chkUnPostingVoucher.Checked;
            stAppCache.StAppInfo.BIUnInvoice = chkUnPostingInvoice.Checked;
            stAppCache.StAppInfo.EXUnPosting = chkUnPostingExpense.Checked;
            stAppCache.StAppInfo.SOApprove = chkApproveSO.Checked;
            stAppCache.StAppInfo.POApprove = chkApprovePO.Checked;
            stAppCache.StAppInfo.SDApprove = chkApproveSD.Checked;
            stAppCache.StAppInfo.PDApprove = chkApprovePD.Checked;
            stAppCache.StAppInfo.SRApprove = chkApproveSR.Checked;
            stAppCache.StAppInfo.PRApprove = chkApprovePR.Checked;
            stAppCache.StAppInfo.BIApprove = chkApproveBill.Checked;
            stAppCache.StAppInfo.BMApprove = chkApprovePayment.Checked;
            stAppCache.StAppInfo.EXApprove = chkApproveExpense.Checked;
            stAppCache.StAppInfo.ChangePermission = chkChangePermission.Checked;
            stAppCache.StAppInfo.ReferCurrentEmployee = chkSetTransactionByMe.Checked;
            // The object is stored again only after all fields have been assigned, so the current
            // settings receive the whole set at once.
            StAppContext.SetCurrent( stAppCache );
        }

        #endregion

        #region 查询条件改变时

        #region UserPermiss

        #region 可用模块

        /// <summary>
        /// Rights form a one-way chain. Unticking a report right clears the rights that depend on
        /// it, but ticking it never ticks them again. Every handler in this region follows that
        /// rule.
        /// </summary>
        private void chkAllowSOGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowSOGather.Checked )
            {

                // Unticking the sales order summary withdraws every sales-delivery right that
                // depends on it: delivery reports, order detail, posting and unposting of
                // deliveries, and their exports. Each box set to false here raises its own
                // CheckedChanged, so the withdrawal spreads further through those handlers.
                this.chkAllowSDGather.Checked = this.chkAllowSDDetail.Checked = this.chkAllowSODetail.Checked = this.chkAllowPostingSD.Checked
                    = this.chkUnPostingSD.Checked = this.chkAllowExportSDGather.Checked = this.chkAllowExportSDDetail.Checked
                    = this.chkAllowExportSODetail.Checked = false;
            }
        }

        private void chkAllowSODetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowSODetail.Checked )
            {
                // Unticking order detail also withdraws posting and unposting of sales deliveries
                // and the order detail export.
                this.chkAllowSODetail.Checked = this.chkAllowPostingSD.Checked = this.chkUnPostingSD.Checked = this.chkAllowExportSODetail.Checked
                    = false;
            }
        }

        private void chkAllowSDGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowSDGather.Checked )
            {
                // Unticking the delivery summary withdraws delivery detail, posting and unposting
                // of deliveries, and both delivery exports.
                this.chkAllowSDDetail.Checked = this.chkAllowSDDetail.Checked = this.chkAllowPostingSD.Checked
                    = this.chkUnPostingSD.Checked = this.chkAllowExportSDGather.Checked = this.chkAllowExportSDDetail.Checked = false;
            }
        }

        private void chkAllowSDDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowSDDetail.Checked )
            {
                // Unticking delivery detail withdraws posting, unposting and the detail export for
                // deliveries.
                this.chkAllowSDDetail.Checked = this.chkAllowPostingSD.Checked
                    = this.chkUnPostingSD.Checked = this.chkAllowExportSDDetail.Checked = false;
            }
        }

        private void chkAllowSRGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowSRGather.Checked )
            {
                // Unticking the sales return summary withdraws return detail, posting and
                // unposting of returns, and both return exports.
                this.chkAllowSRDetail.Checked = this.chkAllowSRDetail.Checked = this.chkAllowPostingSR.Checked
                    = this.chkUnPostingSR.Checked = chkAllowExportSRGather.Checked = chkAllowExportSRDetail.Checked = false;
            }
        }

        private void chkAllowSRDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowSRDetail.Checked )
            {
                // Unticking return detail withdraws posting and unposting of returns and the
                // return detail export.
                this.chkAllowSRDetail.Checked = this.chkAllowPostingSR.Checked
                    = this.chkUnPostingSR.Checked = this.chkAllowExportSRDetail.Checked = false;
            }
        }

        private void chkAllowPOGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPOGather.Checked )
            {
                // This is the purchase counterpart of the sales order summary rule. It withdraws
                // the purchase-delivery reports, order detail, posting and unposting of
                // deliveries, and the related exports.
                this.chkAllowPDGather.Checked = this.chkAllowPDDetail.Checked = this.chkAllowPODetail.Checked
                    = this.chkAllowPostingPD.Checked = this.chkUnPostingPD.Checked
                    = this.chkAllowExportPDGather.Checked = this.chkAllowExportPDDetail.Checked = this.chkAllowExportPODetail.Checked = false;
            }
        }

        private void chkAllowPODetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPODetail.Checked )
            {
                // Unticking purchase order detail withdraws posting and unposting of purchase
                // deliveries and the order detail export.
                this.chkAllowPODetail.Checked = this.chkAllowPostingPD.Checked = this.chkUnPostingPD.Checked
                    = this.chkAllowExportPODetail.Checked = false;
            }
        }

        private void chkAllowPDGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPDGather.Checked )
            {
                // Unticking the purchase delivery summary withdraws delivery detail, posting and
                // unposting, and both delivery exports.
                this.chkAllowPDDetail.Checked = this.chkAllowPostingPD.Checked = this.chkUnPostingPD.Checked
                    = this.chkAllowExportPDGather.Checked = this.chkAllowExportPDDetail.Checked = false;
            }
        }

        private void chkAllowPDDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPDDetail.Checked )
            {
                // Unticking purchase delivery detail withdraws posting, unposting and the detail
                // export.
                this.chkAllowPDDetail.Checked = this.chkAllowPostingPD.Checked = this.chkUnPostingPD.Checked
                    = this.chkAllowExportPDDetail.Checked = false;
            }
        }

        private void chkAllowPRGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPRGather.Checked )
            {
                // Unticking the purchase return summary withdraws return detail, posting and
                // unposting of returns, and both return exports.
                this.chkAllowPRDetail.Checked = this.chkAllowPRDetail.Checked = this.chkAllowPostingPR.Checked
                    = this.chkUnPostingPR.Checked = chkAllowExportPRGather.Checked = chkAllowExportPRDetail.Checked = false;
            }
        }

        private void chkAllowPRDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPRDetail.Checked )
            {
                // Unticking purchase return detail withdraws posting and unposting of returns and
                // the detail export.
                this.chkAllowPRDetail.Checked = this.chkAllowPostingPR.Checked
                    = this.chkUnPostingPR.Checked = this.chkAllowExportPRDetail.Checked = false;
            }
        }


        private void chkAllowInventoryGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowInventoryGather.Checked )
            {
                // Unticking the receipt and dispatch summary withdraws the detail report, posting
                // and unposting of those documents, and the detail export.
                this.chkAllowInventoryDetail.Checked = this.chkAllowInventoryDetail.Checked = this.chkAllowPostingInventory.Checked
                    = this.chkUnPostingInventory.Checked = this.chkAllowExportInventoryDetail.Checked = this.chkAllowExportInventoryDetail.Checked = false;
            }
        }

        private void chkAllowInventoryDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowInventoryDetail.Checked )
            {
                // Unticking receipt and dispatch detail withdraws posting, unposting and the
                // detail export.
                this.chkAllowInventoryDetail.Checked = this.chkAllowPostingInventory.Checked
                    = this.chkUnPostingInventory.Checked = this.chkAllowExportInventoryDetail.Checked = false;
            }
        }

        private void chkAllowAdjustmentGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowAdjustmentGather.Checked )
            {
                // Unticking the stock-take adjustment summary withdraws the detail report, posting
                // and unposting of adjustments, and both exports.
                this.chkAllowAdjustmentDetail.Checked = this.chkAllowAdjustmentDetail.Checked = this.chkAllowPostingAdjustment.Checked
                    = this.chkUnPostingAdjustment.Checked = this.chkAllowExportAdjustmentGather.Checked = this.chkAllowExportAdjustmentDetail.Checked = false;
            }
        }

        private void chkAllowAdjustmentDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowAdjustmentDetail.Checked )
            {
                // Unticking adjustment detail withdraws posting, unposting and the detail export.
                this.chkAllowAdjustmentDetail.Checked = this.chkAllowPostingAdjustment.Checked
                    = this.chkUnPostingAdjustment.Checked = this.chkAllowExportAdjustmentDetail.Checked = false;
            }
        }

        private void chkAllowTransferGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowTransferGather.Checked )
            {
                // Unticking the transfer summary withdraws the detail report, posting and
                // unposting of transfers, and both exports.
                this.chkAllowTransferDetail.Checked = this.chkAllowTransferDetail.Checked = this.chkAllowPostingTransfer.Checked
                    = this.chkUnPostingTransfer.Checked = this.chkAllowExportTransferDetail.Checked = this.chkAllowExportTransferGather.Checked = false;
            }
        }

        private void chkAllowTransferDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowTransferDetail.Checked )
            {
                // Unticking transfer detail withdraws posting, unposting and the detail export.
                this.chkAllowTransferDetail.Checked = this.chkAllowPostingTransfer.Checked
                    = this.chkUnPostingTransfer.Checked = this.chkAllowExportTransferDetail.Checked = false;
            }
        }


        private void chkAllowTransformGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowTransformGather.Checked )
            {
                // Unticking the assembly and disassembly summary withdraws the detail report,
                // posting and unposting, and both exports.
                this.chkAllowTransformDetail.Checked = this.chkAllowTransformDetail.Checked = this.chkAllowPostingTransform.Checked
                    = this.chkUnPostingTransform.Checked = this.chkAllowExportTransformDetail.Checked = this.chkAllowExportTransformGather.Checked = false;
            }
        }

        private void chkAllowTransformDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowTransformDetail.Checked )
            {
                // Unticking assembly detail withdraws posting, unposting and the detail export.
                this.chkAllowTransformDetail.Checked = this.chkAllowPostingTransform.Checked
                    = this.chkUnPostingTransform.Checked = this.chkAllowExportTransformDetail.Checked = false;
            }
        }

        private void chkAllowICGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowICGather.Checked )
            {
                // Unticking the stock summary ledger clears the stock detail ledger and its
                // export.
                this.chkAllowIC.Checked = chkAllowIC.Checked = this.chkAllowExportIC.Checked = this.chkAllowExportIC.Checked = false;
            }
        }

        private void chkAllowStockGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowStockGather.Checked )
            {
                // Unticking the external receipt and dispatch summary clears the detail report and
                // both exports.
                this.chkAllowStockDetail.Checked = this.chkAllowStockDetail.Checked = this.chkAllowExportStockGather.Checked
                    = this.chkAllowExportStockDetail.Checked = false;
            }
        }

        private void chkAllowStockDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowStockDetail.Checked )
            {
                // Unticking external receipt and dispatch detail clears its export.
                this.chkAllowStockDetail.Checked = this.chkAllowExportStockDetail.Checked = false;
            }
        }

        private void chkAllowARGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowARGather.Checked )
            {
                // Unticking the receivables summary also clears the payables summary and detail,
                // the receivables detail, and both receivables exports.
                this.chkAllowAPDetail.Checked = this.chkAllowAPGather.Checked = this.chkAllowARDetail.Checked = this.chkAllowARGather.Checked
                    = this.chkAllowExportARGather.Checked = this.chkAllowExportARDetail.Checked = false;
            }
        }

        private void chkAllowARDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowARDetail.Checked )
            {
                // Unticking receivables detail also clears payables detail and the receivables
                // detail export.
                this.chkAllowAPDetail.Checked = this.chkAllowARDetail.Checked
                    = this.chkAllowExportARDetail.Checked = false;
            }
        }

        private void chkAllowAPGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowAPGather.Checked )
            {
                // Unticking the payables summary clears payables detail and both payables exports.
                this.chkAllowAPDetail.Checked = this.chkAllowAPGather.Checked
                    = this.chkAllowExportAPGather.Checked = this.chkAllowExportAPDetail.Checked = false;
            }
        }

        private void chkAllowAPDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowAPDetail.Checked )
            {
                // Unticking payables detail clears its export.
                this.chkAllowAPDetail.Checked = this.chkAllowExportAPDetail.Checked = false;
            }
        }

        private void chkAllowAFCGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowAFCGather.Checked )
            {
                // Unticking the advance-receipt summary also withdraws the advance-payment reports
                // and all four related exports.
                this.chkAllowAFCDetail.Checked = this.chkAllowAFCGather.Checked = this.chkAllowPTSDetail.Checked = this.chkAllowPTSGather.Checked
                    = this.chkAllowExportAFCGather.Checked = this.chkAllowExportAFCDetail.Checked = this.chkAllowExportPTSGather.Checked = this.chkAllowExportPTSDetail.Checked = false;
            }
        }

        private void chkAllowAFCDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowAFCDetail.Checked )
            {
                // Unticking advance-receipt detail also clears advance-payment detail and both
                // detail exports.
                this.chkAllowAFCDetail.Checked = this.chkAllowPTSDetail.Checked
                    = this.chkAllowExportAFCDetail.Checked = this.chkAllowExportPTSDetail.Checked = false;
            }
        }

        private void chkAllowPTSGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPTSGather.Checked )
            {
                // Unticking the advance-payment summary clears its detail report and both exports.
                this.chkAllowPTSDetail.Checked = this.chkAllowPTSGather.Checked
                    = this.chkAllowExportPTSDetail.Checked = this.chkAllowExportPTSGather.Checked = false;
            }
        }

        private void chkAllowPTSDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPTSDetail.Checked )
            {
                // Unticking advance-payment detail clears its export.
                this.chkAllowPTSDetail.Checked = this.chkAllowExportPTSDetail.Checked = false;
            }
        }

        private void chkAllowBillGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowBillGather.Checked )
            {
                // Unticking the bill summary withdraws bill detail, both exports, and posting,
                // unposting and special approval of bills.
                this.chkAllowBillDetail.Checked = this.chkAllowBillGather.Checked = this.chkAllowExportBillGather.Checked = this.chkAllowExportBillDetail.Checked
                    = this.chkUnPostingBill.Checked = this.chkAllowPostingBill.Checked = this.chkApproveBill.Checked = false;
            }
        }

        private void chkAllowBillDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowBillDetail.Checked )
            {
                // Unticking bill detail withdraws the detail export and posting, unposting and
                // special approval of bills.
                this.chkAllowBillDetail.Checked = this.chkAllowExportBillDetail.Checked
                    = this.chkUnPostingBill.Checked = this.chkAllowPostingBill.Checked = this.chkApproveBill.Checked = false;
            }
        }

        private void chkAllowPaymentGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPaymentGather.Checked )
            {
                // Unticking the payment summary withdraws payment detail, both exports, and
                // posting, unposting and special approval of payments.
                this.chkAllowPaymentDetail.Checked = this.chkAllowPaymentGather.Checked = this.chkAllowExportPaymentGather.Checked = this.chkAllowExportPaymentDetail.Checked
                    = this.chkUnPostingPayment.Checked = this.chkAllowPostingPayment.Checked = this.chkApprovePayment.Checked = false;
            }
        }

        private void chkAllowPaymentDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPaymentDetail.Checked )
            {
                // Unticking payment detail withdraws the detail export and posting, unposting and
                // special approval of payments.
                this.chkAllowPaymentDetail.Checked = this.chkAllowExportPaymentDetail.Checked
                    = this.chkUnPostingPayment.Checked = this.chkAllowPostingPayment.Checked = this.chkApprovePayment.Checked = false;
            }
        }

        private void chkAllowVoucherGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowVoucherGather.Checked )
            {
                // Unticking the classified summary ledger withdraws the detail ledger, both
                // exports, and posting and unposting of vouchers.
                chkAllowVoucherDetail.Checked = chkAllowVoucherDetail.Checked = this.chkAllowExportVoucherGather.Checked = this.chkAllowExportVoucherDetail.Checked
                    = this.chkUnPostingVoucher.Checked = this.chkAllowPostingVoucher.Checked = false;
            }
        }

        private void chkAllowVoucherDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowVoucherDetail.Checked )
            {
                // Unticking the classified detail ledger withdraws its export and posting and
                // unposting of vouchers.
                chkAllowVoucherDetail.Checked = chkAllowVoucherDetail.Checked = this.chkAllowExportVoucherDetail.Checked
                    = this.chkUnPostingVoucher.Checked = this.chkAllowPostingVoucher.Checked = false;
            }
        }

        private void chkAllowIncomeStatement_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowIncomeStatement.Checked )
            {
                // Unticking the income statement also clears the balance sheet and cash flow
                // statement. The reverse does not apply.
                this.chkAllowIncomeStatement.Checked = this.chkAllowBalanceSheet.Checked = this.chkAllowCashflow.Checked = false;
            }
        }

        #endregion

        #region 可用导出

        private void chkAllowExportSOGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportSOGather.Checked )
            {
                // Unticking the sales order summary export also clears the delivery exports and
                // the order detail export.
                this.chkAllowExportSDGather.Checked = this.chkAllowExportSDDetail.Checked = this.chkAllowExportSODetail.Checked = false;
            }
        }

        private void chkAllowExportSODetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportSODetail.Checked )
            {
                this.chkAllowExportSODetail.Checked = false;
            }
        }

        private void chkAllowExportSDGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportSDGather.Checked )
            {
                // Unticking the delivery summary export clears the delivery detail export.
                this.chkAllowExportSDDetail.Checked = this.chkAllowExportSDDetail.Checked = false;
            }
        }

        private void chkAllowExportSDDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportSDDetail.Checked )
            {
                this.chkAllowExportSDDetail.Checked = false;
            }
        }
        private void chkAllowExportSRGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportSRGather.Checked )
            {
                // Unticking the return summary export clears the return detail export.
                this.chkAllowExportSRDetail.Checked = this.chkAllowExportSRDetail.Checked = false;
            }
        }

        private void chkAllowExportSRDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportSRDetail.Checked )
            {
                this.chkAllowExportSRDetail.Checked = false;
            }
        }

        private void chkAllowExportPOGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPOGather.Checked )
            {
                // Unticking the purchase order summary export clears the purchase delivery exports
                // and the order detail export.
                this.chkAllowExportPDGather.Checked = this.chkAllowExportPDDetail.Checked
                    = this.chkAllowExportPODetail.Checked = false;
            }
        }

        private void chkAllowExportPODetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPODetail.Checked )
            {
                this.chkAllowExportPODetail.Checked = false;
            }
        }

        private void chkAllowExportPDGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPDGather.Checked )
            {
                // Unticking the purchase delivery summary export clears its detail export.
                this.chkAllowExportPDDetail.Checked = false;
            }
        }

        private void chkAllowExportPDDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPDDetail.Checked )
            {
                this.chkAllowExportPDDetail.Checked = false;
            }
        }

        private void chkAllowExportPRGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPRGather.Checked )
            {
                // Unticking the purchase return summary export clears its detail export.
                this.chkAllowExportPRDetail.Checked = false;
            }
        }

        private void chkAllowExportPRDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPRDetail.Checked )
            {
                this.chkAllowExportPRDetail.Checked = false;
            }
        }

        private void chkAllowExportInventoryGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportInventoryGather.Checked )
            {
                // Unticking the receipt and dispatch summary export clears its detail export.
                this.chkAllowExportInventoryDetail.Checked = this.chkAllowExportInventoryDetail.Checked = false;
            }
        }

        private void chkAllowExportInventoryDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportInventoryDetail.Checked )
            {
                this.chkAllowExportInventoryDetail.Checked = false;
            }
        }

        private void chkAllowExportAdjustmentGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportAdjustmentGather.Checked )
            {
                // Unticking the adjustment summary export clears its detail export.
                this.chkAllowExportAdjustmentDetail.Checked = this.chkAllowExportAdjustmentDetail.Checked = false;
            }
        }

        private void chkAllowExportAdjustmentDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportAdjustmentDetail.Checked )
            {
                this.chkAllowExportAdjustmentDetail.Checked = false;
            }
        }

        private void chkAllowExportTransferGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportTransferGather.Checked )
            {
                // Unticking the transfer summary export clears its detail export.
                this.chkAllowExportTransferDetail.Checked = this.chkAllowExportTransferDetail.Checked = false;
            }
        }

        private void chkAllowExportTransferDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportTransferDetail.Checked )
            {
                this.chkAllowExportTransferDetail.Checked = false;
            }
        }

        private void chkAllowExportTransformGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportTransformGather.Checked )
            {
                // Unticking the assembly summary export clears its detail export.
                this.chkAllowExportTransformDetail.Checked = this.chkAllowExportTransformDetail.Checked = false;
            }
        }

        private void chkAllowExportTransformDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportTransformDetail.Checked )
            {
                this.chkAllowExportTransformDetail.Checked = false;
            }
        }


        private void chkAllowExportICGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportICGather.Checked )
            {
                // Unticking the stock summary ledger export clears the stock detail ledger export.
                this.chkAllowExportIC.Checked = this.chkAllowExportIC.Checked = false;
            }
        }

        private void chkAllowExportStockGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportStockGather.Checked )
            {
                // Unticking the external receipt and dispatch summary export clears its detail
                // export.
                this.chkAllowExportStockDetail.Checked = this.chkAllowExportStockDetail.Checked = false;
            }
        }

        private void chkAllowExportStockDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportStockDetail.Checked )
            {
                this.chkAllowExportStockDetail.Checked = false;
            }
        }

        private void chkAllowExportARGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportARGather.Checked )
            {
                // Unticking the receivables summary export also clears both payables exports and
                // the receivables detail export.
                this.chkAllowExportAPDetail.Checked = this.chkAllowExportAPGather.Checked = this.chkAllowExportARDetail.Checked = this.chkAllowExportARGather.Checked = false;
            }
        }

        private void chkAllowExportARDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportARDetail.Checked )
            {
                // Unticking the receivables detail export also clears the payables detail export.
                this.chkAllowExportAPDetail.Checked = this.chkAllowExportARDetail.Checked = false;
            }
        }

        private void chkAllowExportAPGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportAPGather.Checked )
            {
                // Unticking the payables summary export clears the payables detail export.
                this.chkAllowExportAPDetail.Checked = this.chkAllowExportAPGather.Checked = false;
            }
        }

        private void chkAllowExportAPDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportAPDetail.Checked )
            {
                this.chkAllowExportAPDetail.Checked = false;
            }
        }

        private void chkAllowExportAFCGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportAFCGather.Checked )
            {
                // Unticking the advance-receipt summary export also clears both advance-payment
                // exports and the advance-receipt detail export.
                this.chkAllowExportAFCDetail.Checked = this.chkAllowExportAFCGather.Checked = this.chkAllowExportPTSDetail.Checked = this.chkAllowExportPTSGather.Checked = false;
            }
        }

        private void chkAllowExportAFCDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportAFCDetail.Checked )
            {
                // Unticking the advance-receipt detail export also clears the advance-payment
                // detail export.
                this.chkAllowExportAFCDetail.Checked = this.chkAllowExportPTSDetail.Checked = false;
            }
        }

        private void chkAllowExportPTSGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPTSGather.Checked )
            {
                // Unticking the advance-payment summary export clears its detail export.
                this.chkAllowExportPTSDetail.Checked = this.chkAllowExportPTSGather.Checked = false;
            }
        }

        private void chkAllowExportPTSDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPTSDetail.Checked )
            {
                this.chkAllowExportPTSDetail.Checked = false;
            }
        }

        private void chkAllowExportBillGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportBillGather.Checked )
            {
                // Unticking the bill summary export clears the bill detail export.
                this.chkAllowExportBillDetail.Checked = this.chkAllowExportBillGather.Checked = false;
            }
        }

        private void chkAllowExportBillDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportBillDetail.Checked )
            {
                this.chkAllowExportBillDetail.Checked = false;
            }
        }

        private void chkAllowExportPaymentGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPaymentGather.Checked )
            {
                // Unticking the payment summary export clears the payment detail export.
                this.chkAllowExportPaymentDetail.Checked = this.chkAllowExportPaymentGather.Checked = false;
            }
        }

        private void chkAllowExportPaymentDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportPaymentDetail.Checked )
            {
                this.chkAllowExportPaymentDetail.Checked = false;
            }
        }

        private void chkAllowExportVoucherGather_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportVoucherGather.Checked )
            {
                // Unticking the classified summary export clears the classified detail export.
                this.chkAllowExportVoucherDetail.Checked = false;
            }
        }

        private void chkAllowExportVoucherDetail_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowExportVoucherDetail.Checked )
            {
                this.chkAllowExportVoucherDetail.Checked = false;
            }
        }

        #endregion

        #region 可审核

        /// <summary>
        /// Posting sales deliveries depends on posting sales orders, so unticking the order right
        /// clears the delivery right.
        /// </summary>
        private void chkAllowPostingSO_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingSO.Checked )
            {
                this.chkAllowPostingSD.Checked = false;
            }
        }

        /// <summary>
        /// Posting purchase deliveries depends on posting purchase orders in the same way.
        /// </summary>
        private void chkAllowPostingPO_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingPO.Checked )
            {
                this.chkAllowPostingPD.Checked = false;
            }
        }

        /// <summary>
        /// Assigning false to a box that is already false raises no CheckedChanged, so this line
        /// does not re-enter the handler.
        /// </summary>
        private void chkAllowPostingSD_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingSD.Checked )
            {
                chkAllowPostingSD.Checked = false;
            }
        }

        private void chkAllowPostingPD_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingPD.Checked )
            {
                chkAllowPostingPD.Checked = false;
            }
        }

        private void chkAllowPostingSR_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingSR.Checked )
            {
                chkAllowPostingSR.Checked = false;
            }
        }

        private void chkAllowPostingPR_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingPR.Checked )
            {
                chkAllowPostingPR.Checked = false;
            }
        }

        private void chkAllowPostingInventory_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingInventory.Checked )
            {
                chkAllowPostingInventory.Checked = false;
            }
        }

        private void chkAllowPostingAdjustment_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingAdjustment.Checked )
            {
                chkAllowPostingAdjustment.Checked = false;
            }
        }

        private void chkAllowPostingTransfer_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingTransfer.Checked )
            {
                chkAllowPostingTransfer.Checked = false;
            }
        }

        private void chkAllowPostingTransform_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingTransform.Checked )
            {
                chkAllowPostingTransform.Checked = false;
            }
        }

        private void chkAllowPostingBill_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingBill.Checked )
            {
                chkAllowPostingBill.Checked = false;
            }
        }

        private void chkAllowPostingPayment_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingPayment.Checked )
            {
                chkAllowPostingPayment.Checked = false;
            }
        }

        private void chkAllowPostingVoucher_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingVoucher.Checked )
            {
                chkAllowPostingVoucher.Checked = false;
            }
        }

        private void chkAllowPostingInvoice_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingInvoice.Checked )
            {
                chkAllowPostingInvoice.Checked = false;
            }
        }

        private void chkAllowPostingExpense_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkAllowPostingExpense.Checked )
            {
                chkAllowPostingExpense.Checked = false;
            }
        }

        #endregion

        #region 可反审核

        /// <summary>
        /// Unposting sales deliveries depends on unposting sales orders.
        /// </summary>
        private void chkUnPostingSO_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingSO.Checked )
            {
                chkUnPostingSD.Checked = false;
            }
        }

        /// <summary>
        /// Unposting purchase deliveries depends on unposting purchase orders.
        /// </summary>
        private void chkUnPostingPO_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingPO.Checked )
            {
                chkUnPostingPD.Checked = false;
            }
        }

        /// <summary>
        /// Assigning false to a box that is already false raises no CheckedChanged, so this line
        /// does not re-enter the handler.
        /// </summary>
        private void chkUnPostingSD_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingSD.Checked )
            {
                chkUnPostingSD.Checked = false;
            }
        }

        private void chkUnPostingPD_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingPD.Checked )
            {
                chkUnPostingPD.Checked = false;
            }
        }

        private void chkUnPostingSR_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingSR.Checked )
            {
                chkUnPostingSR.Checked = false;
            }
        }

        private void chkUnPostingPR_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingPR.Checked )
            {
                chkUnPostingPR.Checked = false;
            }
        }

        private void chkUnPostingInventory_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingInventory.Checked )
            {
                chkUnPostingInventory.Checked = false;
            }
        }

        private void chkUnPostingAdjustment_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingAdjustment.Checked )
            {
                chkUnPostingAdjustment.Checked = false;
            }
        }

        private void chkUnPostingTransfer_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingTransfer.Checked )
            {
                chkUnPostingTransfer.Checked = false;
            }
        }

        private void chkUnPostingTransform_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingTransform.Checked )
            {
                chkUnPostingTransform.Checked = false;
            }
        }

        private void chkUnPostingBill_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingBill.Checked )
            {
                chkUnPostingBill.Checked = false;
            }
        }

        private void chkUnPostingPayment_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingPayment.Checked )
            {
                chkUnPostingPayment.Checked = false;
            }
        }

        private void chkUnPostingVoucher_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingVoucher.Checked )
            {
                chkUnPostingVoucher.Checked = false;
            }
        }

        private void chkUnPostingInvoice_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingInvoice.Checked )
            {
                chkUnPostingInvoice.Checked = false;
            }
        }

        private void chkUnPostingExpense_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkUnPostingExpense.Checked )
            {
                chkUnPostingExpense.Checked = false;
            }
        }

        #endregion

        #region 允许特批

        /// <summary>
        /// Special approval of sales deliveries depends on special approval of sales orders.
        /// </summary>
        private void chkApproveSO_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApproveSO.Checked )
            {
                chkApproveSD.Checked = false;
            }
        }

        /// <summary>
        /// Special approval of purchase deliveries depends on special approval of purchase orders.
        /// </summary>
        private void chkApprovePO_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApprovePO.Checked )
            {
                chkApprovePD.Checked = false;
            }
        }

        /// <summary>
        /// Assigning false to a box that is already false raises no CheckedChanged, so this line
        /// does not re-enter the handler.
        /// </summary>
        private void chkApproveSD_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApproveSD.Checked )
            {
                chkApproveSD.Checked = false;
            }
        }

        private void chkApprovePD_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApprovePD.Checked )
            {
                chkApprovePD.Checked = false;
            }
        }

        private void chkApproveSR_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApproveSR.Checked )
            {
                chkApproveSR.Checked = false;
            }
        }

        private void chkApprovePR_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApprovePR.Checked )
            {
                chkApprovePR.Checked = false;
            }
        }

        private void chkApproveBill_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApproveBill.Checked )
            {
                chkApproveBill.Checked = false;
            }
        }

        private void chkApprovePayment_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApprovePayment.Checked )
            {
                chkApprovePayment.Checked = false;
            }
        }

        private void chkApproveExpense_CheckedChanged( object sender, EventArgs e )
        {
            if ( !chkApproveExpense.Checked )
            {
                chkApproveExpense.Checked = false;
            }
        }

        #endregion

        #region 常规

        /// <summary>
        /// These handlers are wired in InitializeComponent. Removing a method here would break that
        /// wiring, even though the body is empty.
        /// </summary>
        private void chkAllowViewCostAndProfit_CheckedChanged( object sender, EventArgs e )
        {

        }

        private void chkAllowPopup_CheckedChanged( object sender, EventArgs e )
        {

        }

        private void chkChangePermission_CheckedChanged( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Wired to chkSetTransactionByMe despite the different name. Both names must be changed
        /// together.
        /// </summary>
        private void chkSetEmployeeByMe_CheckedChanged( object sender, EventArgs e )
        {

        }

        #endregion

        #endregion

        #endregion

        #endregion
#endif
    }
}
