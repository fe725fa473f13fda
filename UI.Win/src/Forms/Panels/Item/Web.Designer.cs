namespace UI.Win.Forms.Panels.Item
{
    partial class Web
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPriceForWebMedium = new System.Windows.Forms.TextBox();
            this.lblPriceForWebMedium = new System.Windows.Forms.Label();
            this.txtPriceForWebMember = new System.Windows.Forms.TextBox();
            this.lblPriceForWebMember = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.chkPopular = new System.Windows.Forms.CheckBox();
            this.chkChoice = new System.Windows.Forms.CheckBox();
            this.chkCheep = new System.Windows.Forms.CheckBox();
            this.chkRecommend = new System.Windows.Forms.CheckBox();
            this.htmlContent = new UI.Win.Controls.HtmlEditor.HtmlEditor();
            this.btnUrl = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // txtPriceForWebMedium
            // 
            this.txtPriceForWebMedium.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForWebMedium.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForWebMedium.Location = new System.Drawing.Point(111, 17);
            this.txtPriceForWebMedium.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForWebMedium.Name = "txtPriceForWebMedium";
            this.txtPriceForWebMedium.Size = new System.Drawing.Size(121, 21);
            this.txtPriceForWebMedium.TabIndex = 92;
            this.txtPriceForWebMedium.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPriceForWebMedium
            // 
            this.lblPriceForWebMedium.AutoSize = true;
            this.lblPriceForWebMedium.Location = new System.Drawing.Point(32, 20);
            this.lblPriceForWebMedium.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriceForWebMedium.Name = "lblPriceForWebMedium";
            this.lblPriceForWebMedium.Size = new System.Drawing.Size(71, 18);
            this.lblPriceForWebMedium.TabIndex = 100;
            this.lblPriceForWebMedium.Text = "媒体价:";
            // 
            // txtPriceForWebMember
            // 
            this.txtPriceForWebMember.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForWebMember.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForWebMember.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPriceForWebMember.Location = new System.Drawing.Point(111, 59);
            this.txtPriceForWebMember.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForWebMember.Name = "txtPriceForWebMember";
            this.txtPriceForWebMember.Size = new System.Drawing.Size(121, 21);
            this.txtPriceForWebMember.TabIndex = 93;
            this.txtPriceForWebMember.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPriceForWebMember
            // 
            this.lblPriceForWebMember.AutoSize = true;
            this.lblPriceForWebMember.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceForWebMember.Location = new System.Drawing.Point(32, 63);
            this.lblPriceForWebMember.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriceForWebMember.Name = "lblPriceForWebMember";
            this.lblPriceForWebMember.Size = new System.Drawing.Size(71, 18);
            this.lblPriceForWebMember.TabIndex = 98;
            this.lblPriceForWebMember.Text = "会员价:";
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(14, 141);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(89, 18);
            this.lblComment.TabIndex = 102;
            this.lblComment.Text = "产品详情:";
            // 
            // chkPopular
            // 
            this.chkPopular.AutoSize = true;
            this.chkPopular.Location = new System.Drawing.Point(256, 19);
            this.chkPopular.Name = "chkPopular";
            this.chkPopular.Size = new System.Drawing.Size(106, 22);
            this.chkPopular.TabIndex = 103;
            this.chkPopular.Text = "人气热门";
            this.chkPopular.UseVisualStyleBackColor = true;
            // 
            // chkChoice
            // 
            this.chkChoice.AutoSize = true;
            this.chkChoice.Location = new System.Drawing.Point(368, 19);
            this.chkChoice.Name = "chkChoice";
            this.chkChoice.Size = new System.Drawing.Size(106, 22);
            this.chkChoice.TabIndex = 104;
            this.chkChoice.Text = "精品经典";
            this.chkChoice.UseVisualStyleBackColor = true;
            // 
            // chkCheep
            // 
            this.chkCheep.AutoSize = true;
            this.chkCheep.Location = new System.Drawing.Point(256, 57);
            this.chkCheep.Name = "chkCheep";
            this.chkCheep.Size = new System.Drawing.Size(106, 22);
            this.chkCheep.TabIndex = 105;
            this.chkCheep.Text = "降价促销";
            this.chkCheep.UseVisualStyleBackColor = true;
            // 
            // chkRecommend
            // 
            this.chkRecommend.AutoSize = true;
            this.chkRecommend.Location = new System.Drawing.Point(368, 58);
            this.chkRecommend.Name = "chkRecommend";
            this.chkRecommend.Size = new System.Drawing.Size(106, 22);
            this.chkRecommend.TabIndex = 106;
            this.chkRecommend.Text = "店长推荐";
            this.chkRecommend.UseVisualStyleBackColor = true;
            // 
            // htmlContent
            // 
            this.htmlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlContent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.htmlContent.BodyInnerHTML = null;
            this.htmlContent.BodyInnerText = null;
            this.htmlContent.EnterToBR = false;
            this.htmlContent.FontSize = UI.Win.Controls.HtmlEditor.FontSize.size_2;
            this.htmlContent.Location = new System.Drawing.Point(104, 141);
            this.htmlContent.Margin = new System.Windows.Forms.Padding(4);
            this.htmlContent.Name = "htmlContent";
            this.htmlContent.ShowStatusBar = true;
            this.htmlContent.ShowToolBar = true;
            this.htmlContent.ShowWb = true;
            this.htmlContent.Size = new System.Drawing.Size(495, 465);
            this.htmlContent.TabIndex = 101;
            this.htmlContent.WebBrowserShortcutsEnabled = true;
            // 
            // btnUrl
            // 
            this.btnUrl.AutoSize = true;
            this.btnUrl.Location = new System.Drawing.Point(108, 103);
            this.btnUrl.Name = "btnUrl";
            this.btnUrl.Size = new System.Drawing.Size(80, 18);
            this.btnUrl.TabIndex = 108;
            this.btnUrl.TabStop = true;
            this.btnUrl.Text = "网店预览";
            // 
            // Web
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnUrl);
            this.Controls.Add(this.chkRecommend);
            this.Controls.Add(this.chkCheep);
            this.Controls.Add(this.chkChoice);
            this.Controls.Add(this.chkPopular);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.htmlContent);
            this.Controls.Add(this.txtPriceForWebMedium);
            this.Controls.Add(this.lblPriceForWebMedium);
            this.Controls.Add(this.txtPriceForWebMember);
            this.Controls.Add(this.lblPriceForWebMember);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Web";
            this.Size = new System.Drawing.Size(622, 633);
            this.Load += new System.EventHandler(this.Web_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtPriceForWebMedium;
        private System.Windows.Forms.Label lblPriceForWebMedium;
        private System.Windows.Forms.TextBox txtPriceForWebMember;
        private System.Windows.Forms.Label lblPriceForWebMember;
        private Controls.HtmlEditor.HtmlEditor htmlContent;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.CheckBox chkPopular;
        private System.Windows.Forms.CheckBox chkChoice;
        private System.Windows.Forms.CheckBox chkCheep;
        private System.Windows.Forms.CheckBox chkRecommend;
        private System.Windows.Forms.LinkLabel btnUrl;



    }
}
