using System.ComponentModel;
using System.Windows.Forms;

namespace UI.Win.Forms.Panels.Item
{
    public partial class Price
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPriceForCustomer = new System.Windows.Forms.TextBox();
            this.lblPriceForCustomer = new System.Windows.Forms.Label();
            this.lblTaxRate = new System.Windows.Forms.Label();
            this.txtTaxRate = new System.Windows.Forms.TextBox();
            this.txtPriceForSupplier = new System.Windows.Forms.TextBox();
            this.lblPriceForSupplier = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPriceForSupplierMax = new System.Windows.Forms.TextBox();
            this.lblPriceForSupplierMax = new System.Windows.Forms.Label();
            this.lblPriceForCustomerMin = new System.Windows.Forms.Label();
            this.txtPriceForCustomerMin = new System.Windows.Forms.TextBox();
            this.txtPriceForCustomerWithTax = new System.Windows.Forms.TextBox();
            this.txtPriceForSupplierWithTax = new System.Windows.Forms.TextBox();
            this.txtPriceWithTax = new System.Windows.Forms.TextBox();
            this.txtPriceForSupplierMaxWithTax = new System.Windows.Forms.TextBox();
            this.txtPriceForCustomerMinWithTax = new System.Windows.Forms.TextBox();
            this.lblWithoutTax = new System.Windows.Forms.Label();
            this.lblWithTax = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtPriceForCustomer
            // 
            this.txtPriceForCustomer.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForCustomer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForCustomer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPriceForCustomer.Location = new System.Drawing.Point(243, 210);
            this.txtPriceForCustomer.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForCustomer.Name = "txtPriceForCustomer";
            this.txtPriceForCustomer.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForCustomer.TabIndex = 68;
            this.txtPriceForCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPriceForCustomer
            // 
            this.lblPriceForCustomer.AutoSize = true;
            this.lblPriceForCustomer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceForCustomer.Location = new System.Drawing.Point(110, 207);
            this.lblPriceForCustomer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriceForCustomer.Name = "lblPriceForCustomer";
            this.lblPriceForCustomer.Size = new System.Drawing.Size(107, 18);
            this.lblPriceForCustomer.TabIndex = 83;
            this.lblPriceForCustomer.Text = "销售参考价:";
            // 
            // lblTaxRate
            // 
            this.lblTaxRate.AutoSize = true;
            this.lblTaxRate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTaxRate.Location = new System.Drawing.Point(128, 294);
            this.lblTaxRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTaxRate.Name = "lblTaxRate";
            this.lblTaxRate.Size = new System.Drawing.Size(80, 18);
            this.lblTaxRate.TabIndex = 82;
            this.lblTaxRate.Text = "税率(%):";
            // 
            // txtTaxRate
            // 
            this.txtTaxRate.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtTaxRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTaxRate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTaxRate.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtTaxRate.Location = new System.Drawing.Point(243, 294);
            this.txtTaxRate.Margin = new System.Windows.Forms.Padding(4);
            this.txtTaxRate.Name = "txtTaxRate";
            this.txtTaxRate.Size = new System.Drawing.Size(63, 21);
            this.txtTaxRate.TabIndex = 70;
            this.txtTaxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPriceForSupplier
            // 
            this.txtPriceForSupplier.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForSupplier.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForSupplier.Location = new System.Drawing.Point(243, 126);
            this.txtPriceForSupplier.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForSupplier.Name = "txtPriceForSupplier";
            this.txtPriceForSupplier.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForSupplier.TabIndex = 66;
            this.txtPriceForSupplier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPriceForSupplier
            // 
            this.lblPriceForSupplier.AutoSize = true;
            this.lblPriceForSupplier.Location = new System.Drawing.Point(110, 123);
            this.lblPriceForSupplier.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriceForSupplier.Name = "lblPriceForSupplier";
            this.lblPriceForSupplier.Size = new System.Drawing.Size(107, 18);
            this.lblPriceForSupplier.TabIndex = 81;
            this.lblPriceForSupplier.Text = "采购参考价:";
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPrice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrice.Location = new System.Drawing.Point(243, 84);
            this.txtPrice.Margin = new System.Windows.Forms.Padding(4);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(160, 21);
            this.txtPrice.TabIndex = 65;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(110, 81);
            this.lblPrice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(71, 18);
            this.lblPrice.TabIndex = 80;
            this.lblPrice.Text = "市场价:";
            // 
            // txtPriceForSupplierMax
            // 
            this.txtPriceForSupplierMax.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForSupplierMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForSupplierMax.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPriceForSupplierMax.Location = new System.Drawing.Point(243, 168);
            this.txtPriceForSupplierMax.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForSupplierMax.Name = "txtPriceForSupplierMax";
            this.txtPriceForSupplierMax.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForSupplierMax.TabIndex = 67;
            this.txtPriceForSupplierMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPriceForSupplierMax
            // 
            this.lblPriceForSupplierMax.AutoSize = true;
            this.lblPriceForSupplierMax.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceForSupplierMax.Location = new System.Drawing.Point(110, 165);
            this.lblPriceForSupplierMax.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriceForSupplierMax.Name = "lblPriceForSupplierMax";
            this.lblPriceForSupplierMax.Size = new System.Drawing.Size(107, 18);
            this.lblPriceForSupplierMax.TabIndex = 78;
            this.lblPriceForSupplierMax.Text = "最高采购价:";
            // 
            // lblPriceForCustomerMin
            // 
            this.lblPriceForCustomerMin.AutoSize = true;
            this.lblPriceForCustomerMin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceForCustomerMin.Location = new System.Drawing.Point(110, 252);
            this.lblPriceForCustomerMin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPriceForCustomerMin.Name = "lblPriceForCustomerMin";
            this.lblPriceForCustomerMin.Size = new System.Drawing.Size(107, 18);
            this.lblPriceForCustomerMin.TabIndex = 77;
            this.lblPriceForCustomerMin.Text = "最低销售价:";
            // 
            // txtPriceForCustomerMin
            // 
            this.txtPriceForCustomerMin.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForCustomerMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForCustomerMin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPriceForCustomerMin.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtPriceForCustomerMin.Location = new System.Drawing.Point(243, 252);
            this.txtPriceForCustomerMin.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForCustomerMin.Name = "txtPriceForCustomerMin";
            this.txtPriceForCustomerMin.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForCustomerMin.TabIndex = 69;
            this.txtPriceForCustomerMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPriceForCustomerWithTax
            // 
            this.txtPriceForCustomerWithTax.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForCustomerWithTax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForCustomerWithTax.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPriceForCustomerWithTax.Location = new System.Drawing.Point(412, 210);
            this.txtPriceForCustomerWithTax.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForCustomerWithTax.Name = "txtPriceForCustomerWithTax";
            this.txtPriceForCustomerWithTax.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForCustomerWithTax.TabIndex = 87;
            this.txtPriceForCustomerWithTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPriceForSupplierWithTax
            // 
            this.txtPriceForSupplierWithTax.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForSupplierWithTax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForSupplierWithTax.Location = new System.Drawing.Point(412, 126);
            this.txtPriceForSupplierWithTax.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForSupplierWithTax.Name = "txtPriceForSupplierWithTax";
            this.txtPriceForSupplierWithTax.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForSupplierWithTax.TabIndex = 85;
            this.txtPriceForSupplierWithTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPriceWithTax
            // 
            this.txtPriceWithTax.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceWithTax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceWithTax.Location = new System.Drawing.Point(412, 84);
            this.txtPriceWithTax.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceWithTax.Name = "txtPriceWithTax";
            this.txtPriceWithTax.Size = new System.Drawing.Size(160, 21);
            this.txtPriceWithTax.TabIndex = 84;
            this.txtPriceWithTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPriceForSupplierMaxWithTax
            // 
            this.txtPriceForSupplierMaxWithTax.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForSupplierMaxWithTax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForSupplierMaxWithTax.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPriceForSupplierMaxWithTax.Location = new System.Drawing.Point(412, 168);
            this.txtPriceForSupplierMaxWithTax.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForSupplierMaxWithTax.Name = "txtPriceForSupplierMaxWithTax";
            this.txtPriceForSupplierMaxWithTax.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForSupplierMaxWithTax.TabIndex = 86;
            this.txtPriceForSupplierMaxWithTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPriceForCustomerMinWithTax
            // 
            this.txtPriceForCustomerMinWithTax.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPriceForCustomerMinWithTax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPriceForCustomerMinWithTax.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPriceForCustomerMinWithTax.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtPriceForCustomerMinWithTax.Location = new System.Drawing.Point(412, 252);
            this.txtPriceForCustomerMinWithTax.Margin = new System.Windows.Forms.Padding(4);
            this.txtPriceForCustomerMinWithTax.Name = "txtPriceForCustomerMinWithTax";
            this.txtPriceForCustomerMinWithTax.Size = new System.Drawing.Size(160, 21);
            this.txtPriceForCustomerMinWithTax.TabIndex = 88;
            this.txtPriceForCustomerMinWithTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWithoutTax
            // 
            this.lblWithoutTax.AutoSize = true;
            this.lblWithoutTax.Location = new System.Drawing.Point(342, 56);
            this.lblWithoutTax.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWithoutTax.Name = "lblWithoutTax";
            this.lblWithoutTax.Size = new System.Drawing.Size(44, 18);
            this.lblWithoutTax.TabIndex = 89;
            this.lblWithoutTax.Text = "未税";
            // 
            // lblWithTax
            // 
            this.lblWithTax.AutoSize = true;
            this.lblWithTax.Location = new System.Drawing.Point(510, 56);
            this.lblWithTax.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWithTax.Name = "lblWithTax";
            this.lblWithTax.Size = new System.Drawing.Size(44, 18);
            this.lblWithTax.TabIndex = 90;
            this.lblWithTax.Text = "含税";
            // 
            // Price
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblWithTax);
            this.Controls.Add(this.lblWithoutTax);
            this.Controls.Add(this.txtPriceForCustomerWithTax);
            this.Controls.Add(this.txtPriceForSupplierWithTax);
            this.Controls.Add(this.txtPriceWithTax);
            this.Controls.Add(this.txtPriceForSupplierMaxWithTax);
            this.Controls.Add(this.txtPriceForCustomerMinWithTax);
            this.Controls.Add(this.txtPriceForCustomer);
            this.Controls.Add(this.lblPriceForCustomer);
            this.Controls.Add(this.lblTaxRate);
            this.Controls.Add(this.txtTaxRate);
            this.Controls.Add(this.txtPriceForSupplier);
            this.Controls.Add(this.lblPriceForSupplier);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtPriceForSupplierMax);
            this.Controls.Add(this.lblPriceForSupplierMax);
            this.Controls.Add(this.lblPriceForCustomerMin);
            this.Controls.Add(this.txtPriceForCustomerMin);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Price";
            this.Size = new System.Drawing.Size(616, 633);
            this.Load += new System.EventHandler(this.Price_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private TextBox txtPriceForCustomer;
        private Label lblPriceForCustomer;
        private Label lblTaxRate;
        private TextBox txtTaxRate;
        private TextBox txtPriceForSupplier;
        private Label lblPriceForSupplier;
        private TextBox txtPrice;
        private Label lblPrice;
        private TextBox txtPriceForSupplierMax;
        private Label lblPriceForSupplierMax;
        private Label lblPriceForCustomerMin;
        private TextBox txtPriceForCustomerMin;
        private TextBox txtPriceForCustomerWithTax;
        private TextBox txtPriceForSupplierWithTax;
        private TextBox txtPriceWithTax;
        private TextBox txtPriceForSupplierMaxWithTax;
        private TextBox txtPriceForCustomerMinWithTax;
        private Label lblWithoutTax;
        private Label lblWithTax;
    }
}
