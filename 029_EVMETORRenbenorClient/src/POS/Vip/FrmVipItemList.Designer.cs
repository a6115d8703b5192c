namespace EVMETOR.Renbenor.Client.POS.Vip
{
    partial class FrmVipItemList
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
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.pneClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(485, 35);
            this.lbTitle.Text = "领取商品";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(393, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(292, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 301);
            this.plBottom.Size = new System.Drawing.Size(485, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Size = new System.Drawing.Size(485, 266);
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new System.Drawing.Point(7, 7);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(468, 248);
            this.pnlItemList.TabIndex = 5;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.dgvItem);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(1, 21);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(466, 226);
            this.pnlItem.TabIndex = 5;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.DataSource = null;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(2, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(462, 224);
            this.dgvItem.SortName = null;
            this.dgvItem.TabIndex = 3;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            this.pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pneClsInfo.Location = new System.Drawing.Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new System.Drawing.Size(466, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "商品列表";
            this.pneClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmVipItemList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 351);
            this.Name = "FrmVipItemList";
            this.Text = "FrmVipItemList";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemList;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlItem;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvItem;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pneClsInfo;
    }
}
