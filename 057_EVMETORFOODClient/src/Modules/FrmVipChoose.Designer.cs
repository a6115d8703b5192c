namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmVipChoose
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
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvList = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.pnlQuery = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlResult = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlResultDgv = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lblResultTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.pnlQuery.SuspendLayout();
            this.pnlResult.SuspendLayout();
            this.pnlResultDgv.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Location = new System.Drawing.Point(0, 318);
            this.pnlFooter.Size = new System.Drawing.Size(551, 38);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlResult);
            this.pnlMain.Controls.Add(this.pnlQuery);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(551, 318);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(454, 8);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Size = new System.Drawing.Size(551, 0);
            this.pnlTitle.Visible = false;
            // 
            // dgvList
            // 
            this.dgvList.AllowPaging = false;
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeight = 20;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvList.Direction = null;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.DtSource = null;
            this.dgvList.Editcolor = System.Drawing.Color.Snow;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.FooterVisible = false;
            this.dgvList.IsDataLoading = false;
            this.dgvList.ListColumn = null;
            this.dgvList.Location = new System.Drawing.Point(2, 1);
            this.dgvList.Name = "dgvList";
            this.dgvList.PageCount = 0;
            this.dgvList.PageIndex = 1;
            this.dgvList.PageSize = 20;
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowNoVisible = true;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(529, 235);
            this.dgvList.SortName = null;
            this.dgvList.SummaryRowSpace = 0;
            this.dgvList.TabIndex = 0;
            this.dgvList.TotalCount = 0;
            this.dgvList.UserKeyDowns = false;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlQuery.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlQuery.Controls.Add(this.labelEx1);
            this.pnlQuery.Location = new System.Drawing.Point(8, 4);
            this.pnlQuery.Margin = new System.Windows.Forms.Padding(1);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Padding = new System.Windows.Forms.Padding(1);
            this.pnlQuery.ShowBorder = true;
            this.pnlQuery.Size = new System.Drawing.Size(534, 41);
            this.pnlQuery.TabIndex = 2;
            // 
            // pnlResult
            // 
            this.pnlResult.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlResult.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlResult.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlResult.Controls.Add(this.pnlResultDgv);
            this.pnlResult.Controls.Add(this.lblResultTitle);
            this.pnlResult.Location = new System.Drawing.Point(7, 47);
            this.pnlResult.Margin = new System.Windows.Forms.Padding(1);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Padding = new System.Windows.Forms.Padding(1);
            this.pnlResult.ShowBorder = true;
            this.pnlResult.Size = new System.Drawing.Size(535, 267);
            this.pnlResult.TabIndex = 3;
            // 
            // pnlResultDgv
            // 
            this.pnlResultDgv.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlResultDgv.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlResultDgv.Controls.Add(this.dgvList);
            this.pnlResultDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResultDgv.Location = new System.Drawing.Point(1, 28);
            this.pnlResultDgv.Name = "pnlResultDgv";
            this.pnlResultDgv.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.pnlResultDgv.Size = new System.Drawing.Size(533, 238);
            this.pnlResultDgv.TabIndex = 1;
            // 
            // lblResultTitle
            // 
            this.lblResultTitle.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.lblResultTitle.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            this.lblResultTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblResultTitle.Location = new System.Drawing.Point(1, 1);
            this.lblResultTitle.Name = "lblResultTitle";
            this.lblResultTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblResultTitle.Size = new System.Drawing.Size(533, 27);
            this.lblResultTitle.TabIndex = 0;
            this.lblResultTitle.Text = "储值卡列表";
            this.lblResultTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(364, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(19, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(53, 12);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "储值卡选择";
            this.lblTitle.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelEx1.Location = new System.Drawing.Point(215, 12);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(93, 16);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "储值卡选择";
            this.labelEx1.UserProperty = "";
            // 
            // FrmVipChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 356);
            this.Name = "FrmVipChoose";
            this.Text = "储值卡选择";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.pnlQuery.ResumeLayout(false);
            this.pnlQuery.PerformLayout();
            this.pnlResult.ResumeLayout(false);
            this.pnlResultDgv.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvList;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlQuery;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlResult;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblResultTitle;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlResultDgv;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
    }
}
