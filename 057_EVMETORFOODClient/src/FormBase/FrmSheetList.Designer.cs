namespace EVMETOR.FOOD.Client.FormBase
{
    partial class FrmSheetList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetList));
            this.pnlCondition = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.lblConditionTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlSheetListContainer = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlSheetList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvMaster = new EVMETOR.ExControls.DataGridViewEx();
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblSheetListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOk = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnESC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlCondition.SuspendLayout();
            this.pnlSheetListContainer.SuspendLayout();
            this.pnlSheetList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlSheetListContainer);
            this.pnlContent.Controls.Add(this.pnlCondition);
            this.pnlContent.Controls.Add(this.pnlBottom);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Padding = new System.Windows.Forms.Padding(3);
            // 
            // pnlCondition
            // 
            this.pnlCondition.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlCondition.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlCondition.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlCondition.Controls.Add(this.lblConditionTitle);
            this.pnlCondition.Controls.Add(this.btnQuery);
            this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCondition.Location = new System.Drawing.Point(3, 3);
            this.pnlCondition.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Padding = new System.Windows.Forms.Padding(1);
            this.pnlCondition.ShowBorder = true;
            this.pnlCondition.Size = new System.Drawing.Size(1010, 115);
            this.pnlCondition.TabIndex = 0;
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.lblConditionTitle.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            this.lblConditionTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblConditionTitle.Location = new System.Drawing.Point(1, 1);
            this.lblConditionTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblConditionTitle.Name = "lblConditionTitle";
            this.lblConditionTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblConditionTitle.Size = new System.Drawing.Size(1008, 20);
            this.lblConditionTitle.TabIndex = 0;
            this.lblConditionTitle.Text = "查询条件";
            this.lblConditionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(788, 51);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 45;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // pnlSheetListContainer
            // 
            this.pnlSheetListContainer.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSheetListContainer.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSheetListContainer.Controls.Add(this.pnlSheetList);
            this.pnlSheetListContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSheetListContainer.Location = new System.Drawing.Point(3, 118);
            this.pnlSheetListContainer.Name = "pnlSheetListContainer";
            this.pnlSheetListContainer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlSheetListContainer.Size = new System.Drawing.Size(1010, 477);
            this.pnlSheetListContainer.TabIndex = 2;
            // 
            // pnlSheetList
            // 
            this.pnlSheetList.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlSheetList.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSheetList.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlSheetList.Controls.Add(this.splitContainer1);
            this.pnlSheetList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSheetList.Location = new System.Drawing.Point(0, 3);
            this.pnlSheetList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlSheetList.Name = "pnlSheetList";
            this.pnlSheetList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSheetList.ShowBorder = true;
            this.pnlSheetList.Size = new System.Drawing.Size(1010, 474);
            this.pnlSheetList.TabIndex = 0;
            // 
            // splitContainer1: the title and toolbar above, the list below
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(1, 1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tlMain);
            this.splitContainer1.Panel1.Controls.Add(this.lblSheetListTitle);
            this.splitContainer1.Panel2.Controls.Add(this.dgvMaster);
            this.splitContainer1.Size = new System.Drawing.Size(1008, 472);
            this.splitContainer1.SplitterDistance = 64;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowPaging = false;
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.dgvMaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMaster.ColumnHeadersHeight = 20;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Direction = null;
            this.dgvMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaster.DtSource = null;
            this.dgvMaster.Editcolor = System.Drawing.Color.Snow;
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.FooterVisible = false;
            this.dgvMaster.IsDataLoading = false;
            this.dgvMaster.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvMaster.ListColumn")));
            this.dgvMaster.Location = new System.Drawing.Point(1, 65);
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.PageCount = 0;
            this.dgvMaster.PageIndex = 1;
            this.dgvMaster.PageSize = 10;
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowNoVisible = true;
            this.dgvMaster.RowTemplate.Height = 23;
            this.dgvMaster.Size = new System.Drawing.Size(1008, 408);
            this.dgvMaster.SortName = null;
            this.dgvMaster.SummaryRowSpace = 0;
            this.dgvMaster.TabIndex = 2;
            this.dgvMaster.TotalCount = 0;
            this.dgvMaster.UserKeyDowns = false;
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.BackColor = System.Drawing.Color.FromArgb(251, 251, 252);
            this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
            this.tlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.Location = new System.Drawing.Point(1, 21);
            this.tlMain.Name = "tlMain";
            this.tlMain.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tlMain.Size = new System.Drawing.Size(1008, 44);
            this.tlMain.TabIndex = 3;
            this.tlMain.Text = "toolStripEx1";
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.BackColor = System.Drawing.Color.FromArgb(251, 251, 252);
            this.lblSheetListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            this.lblSheetListTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSheetListTitle.Location = new System.Drawing.Point(1, 1);
            this.lblSheetListTitle.Name = "lblSheetListTitle";
            this.lblSheetListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblSheetListTitle.Size = new System.Drawing.Size(1008, 20);
            this.lblSheetListTitle.TabIndex = 0;
            this.lblSheetListTitle.Text = "查询结果";
            this.lblSheetListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnESC);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1010, 30);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(843, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnESC
            // 
            this.btnESC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnESC.Location = new System.Drawing.Point(930, 3);
            this.btnESC.Name = "btnESC";
            this.btnESC.Size = new System.Drawing.Size(75, 23);
            this.btnESC.TabIndex = 1;
            this.btnESC.Text = "取消(Esc)";
            this.btnESC.UseVisualStyleBackColor = true;
            this.btnESC.Click += new System.EventHandler(this.btnESC_Click);
            // 
            // FrmSheetListNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListNew";
            this.Text = "FrmSheetList";
            this.Load += new System.EventHandler(this.FrmSheetList_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlCondition.ResumeLayout(false);
            this.pnlSheetListContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlSheetList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected EVMETOR.Win.Controls.PanelFrameTitleEx lblConditionTitle;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlSheetListContainer;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlSheetList;
        protected EVMETOR.Win.Controls.PanelFrameTitleEx lblSheetListTitle;
        protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlCondition;
        protected EVMETOR.ExControls.DataGridViewEx dgvMaster;
        public EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        protected System.Windows.Forms.Panel pnlBottom;
        protected System.Windows.Forms.SplitContainer splitContainer1;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnOk;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnESC;
    }
}
