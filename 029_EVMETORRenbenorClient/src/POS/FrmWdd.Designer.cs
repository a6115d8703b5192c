namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmWdd
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvFlow = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.btnDel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvSaleFlow = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDownNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDownloadOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtInput = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(744, 35);
            this.lbTitle.Text = "微订单";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(657, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(569, 15);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.groupBox1);
            this.plBottom.Controls.Add(this.btnDel);
            this.plBottom.Location = new System.Drawing.Point(0, 421);
            this.plBottom.Size = new System.Drawing.Size(744, 54);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnDel, 0);
            this.plBottom.Controls.SetChildIndex(this.groupBox1, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.dgvSaleFlow);
            this.plMain.Controls.Add(this.dgvFlow);
            this.plMain.Size = new System.Drawing.Size(744, 386);
            // 
            // dgvFlow
            // 
            this.dgvFlow.AllowUserToAddRows = false;
            this.dgvFlow.AllowUserToDeleteRows = false;
            this.dgvFlow.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFlow.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFlow.ColumnHeadersHeight = 20;
            this.dgvFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFlow.DataSource = null;
            this.dgvFlow.EnableHeadersVisualStyles = false;
            this.dgvFlow.FooterVisible = false;
            this.dgvFlow.IsDataLoading = false;
            this.dgvFlow.ListColumn = null;
            this.dgvFlow.Location = new System.Drawing.Point(7, 10);
            this.dgvFlow.Name = "dgvFlow";
            this.dgvFlow.ReadOnly = true;
            this.dgvFlow.RowHeadersVisible = false;
            this.dgvFlow.RowNoVisible = true;
            this.dgvFlow.RowTemplate.Height = 23;
            this.dgvFlow.Size = new System.Drawing.Size(403, 368);
            this.dgvFlow.SortName = null;
            this.dgvFlow.TabIndex = 3;
            this.dgvFlow.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFlow_RowEnter);
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(481, 15);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // dgvSaleFlow
            // 
            this.dgvSaleFlow.AllowUserToAddRows = false;
            this.dgvSaleFlow.AllowUserToDeleteRows = false;
            this.dgvSaleFlow.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvSaleFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSaleFlow.ColumnHeadersHeight = 20;
            this.dgvSaleFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSaleFlow.DataSource = null;
            this.dgvSaleFlow.EnableHeadersVisualStyles = false;
            this.dgvSaleFlow.FooterVisible = false;
            this.dgvSaleFlow.IsDataLoading = false;
            this.dgvSaleFlow.ListColumn = null;
            this.dgvSaleFlow.Location = new System.Drawing.Point(416, 10);
            this.dgvSaleFlow.Name = "dgvSaleFlow";
            this.dgvSaleFlow.ReadOnly = true;
            this.dgvSaleFlow.RowHeadersVisible = false;
            this.dgvSaleFlow.RowNoVisible = true;
            this.dgvSaleFlow.RowTemplate.Height = 23;
            this.dgvSaleFlow.Size = new System.Drawing.Size(325, 368);
            this.dgvSaleFlow.SortName = null;
            this.dgvSaleFlow.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDownNew);
            this.groupBox1.Controls.Add(this.btnDownloadOrder);
            this.groupBox1.Controls.Add(this.txtInput);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(8, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(467, 45);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "下载订单";
            // 
            // btnDownNew
            // 
            this.btnDownNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnDownNew.Location = new System.Drawing.Point(382, 14);
            this.btnDownNew.Name = "btnDownNew";
            this.btnDownNew.Size = new System.Drawing.Size(83, 23);
            this.btnDownNew.TabIndex = 5;
            this.btnDownNew.Text = "下载最新订单";
            this.btnDownNew.UseVisualStyleBackColor = true;
            this.btnDownNew.Click += new System.EventHandler(this.btnDownNew_Click);
            // 
            // btnDownloadOrder
            // 
            this.btnDownloadOrder.ForeColor = System.Drawing.Color.Transparent;
            this.btnDownloadOrder.Location = new System.Drawing.Point(301, 14);
            this.btnDownloadOrder.Name = "btnDownloadOrder";
            this.btnDownloadOrder.Size = new System.Drawing.Size(75, 23);
            this.btnDownloadOrder.TabIndex = 4;
            this.btnDownloadOrder.Text = "下载";
            this.btnDownloadOrder.UseVisualStyleBackColor = true;
            this.btnDownloadOrder.Click += new System.EventHandler(this.btnDownloadOrder_Click);
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(105, 16);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(192, 21);
            this.txtInput.TabIndex = 1;
            this.txtInput.Click += new System.EventHandler(this.txtInput_Click);
            this.txtInput.Enter += new System.EventHandler(this.txtInput_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "订单号/手机号：";
            // 
            // FrmWdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 475);
            this.Name = "FrmWdd";
            this.Text = "微订单列表";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWdd_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvFlow;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDel;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvSaleFlow;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDownloadOrder;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Label label1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDownNew;
    }
}
