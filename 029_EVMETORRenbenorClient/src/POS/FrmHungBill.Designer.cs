namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmHungBill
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
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvFlow = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvSaleFlow = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.btnDel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlow)).BeginInit();
            this.panelFrameEx1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(699, 35);
            this.lbTitle.Text = "挂单";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Size = new System.Drawing.Size(699, 386);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(608, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(520, 15);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.btnDel);
            this.plBottom.Location = new System.Drawing.Point(0, 421);
            this.plBottom.Size = new System.Drawing.Size(699, 54);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnDel, 0);
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Location = new System.Drawing.Point(8, 9);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(120, 369);
            this.pnlItemList.TabIndex = 4;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.dgvFlow);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(1, 1);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(118, 367);
            this.pnlItem.TabIndex = 5;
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
            this.dgvFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFlow.EnableHeadersVisualStyles = false;
            this.dgvFlow.FooterVisible = false;
            this.dgvFlow.ListColumn = null;
            this.dgvFlow.Location = new System.Drawing.Point(2, 0);
            this.dgvFlow.Name = "dgvFlow";
            this.dgvFlow.ReadOnly = true;
            this.dgvFlow.RowHeadersVisible = false;
            this.dgvFlow.RowNoVisible = true;
            this.dgvFlow.RowTemplate.Height = 23;
            this.dgvFlow.Size = new System.Drawing.Size(114, 365);
            this.dgvFlow.TabIndex = 3;
            this.dgvFlow.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFlow_RowEnter);
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.panelEx1);
            this.panelFrameEx1.Location = new System.Drawing.Point(133, 9);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(559, 368);
            this.panelFrameEx1.TabIndex = 5;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.dgvSaleFlow);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(1, 1);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.panelEx1.Size = new System.Drawing.Size(557, 366);
            this.panelEx1.TabIndex = 5;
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
            this.dgvSaleFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleFlow.EnableHeadersVisualStyles = false;
            this.dgvSaleFlow.FooterVisible = false;
            this.dgvSaleFlow.ListColumn = null;
            this.dgvSaleFlow.Location = new System.Drawing.Point(2, 0);
            this.dgvSaleFlow.Name = "dgvSaleFlow";
            this.dgvSaleFlow.ReadOnly = true;
            this.dgvSaleFlow.RowHeadersVisible = false;
            this.dgvSaleFlow.RowNoVisible = true;
            this.dgvSaleFlow.RowTemplate.Height = 23;
            this.dgvSaleFlow.Size = new System.Drawing.Size(553, 364);
            this.dgvSaleFlow.TabIndex = 3;
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(432, 15);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // FrmHungBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 475);
            this.KeyPreview = true;
            this.Name = "FrmHungBill";
            this.Text = "挂单列表";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmHungBill_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlow)).EndInit();
            this.panelFrameEx1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).EndInit();
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvSaleFlow;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemList;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlItem;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvFlow;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDel;
    }
}
