namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetCFMge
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetCFMge));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucSchValue = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlDetailContainer = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlDetailList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvDetail = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.tlDetailList = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlMasterInfo = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvMaster = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.panelFrameEx3 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.cmbSchCondition = new System.Windows.Forms.ComboBox();
            this.cmbSchType = new System.Windows.Forms.ComboBox();
            this.lblInfoTitl = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlDetailContainer.SuspendLayout();
            this.pnlDetailList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.pnlMasterInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.panelFrameEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(434, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(5, 12);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(41, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "查询：";
            this.labelEx1.UserProperty = "";
            // 
            // ucSchValue
            // 
            this.ucSchValue.BackValue = null;
            this.ucSchValue.CtlWidth = 150;
            this.ucSchValue.isButtonEnable = true;
            this.ucSchValue.isEnable = true;
            this.ucSchValue.Location = new System.Drawing.Point(166, 9);
            this.ucSchValue.MuteChoose = false;
            this.ucSchValue.Name = "ucSchValue";
            this.ucSchValue.SearchFlag = default(EVMETOR.Renbenor.Model.SearchCodeFlag);
            this.ucSchValue.Size = new System.Drawing.Size(248, 23);
            this.ucSchValue.TabIndex = 3;
            this.ucSchValue.Title = "label1";
            this.ucSchValue.TitleIsVisble = true;
            this.ucSchValue.Value = "";
            this.ucSchValue.evtKeyDownDgt += new EVMETOR.Renbenor.Client.UControls.UCSearchCode.KeyDownDgt(this.ucSchValue_evtKeyDownDgt);
            this.ucSchValue.SelectRetBack += new EVMETOR.Renbenor.Client.UControls.UCSearchCode.ControlClick(this.ucSchValue_SelectRetBack);
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlContent.Controls.Add(this.pnlDetailContainer);
            this.pnlContent.Controls.Add(this.pnlMasterInfo);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(1);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(8);
            this.pnlContent.Size = new System.Drawing.Size(1016, 720);
            this.pnlContent.TabIndex = 4;
            // 
            // pnlDetailContainer
            // 
            this.pnlDetailContainer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetailContainer.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDetailContainer.Controls.Add(this.pnlDetailList);
            this.pnlDetailContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailContainer.Location = new System.Drawing.Point(8, 294);
            this.pnlDetailContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetailContainer.Name = "pnlDetailContainer";
            this.pnlDetailContainer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDetailContainer.Size = new System.Drawing.Size(1000, 418);
            this.pnlDetailContainer.TabIndex = 2;
            // 
            // pnlDetailList
            // 
            this.pnlDetailList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlDetailList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetailList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlDetailList.Controls.Add(this.dgvDetail);
            this.pnlDetailList.Controls.Add(this.tlDetailList);
            this.pnlDetailList.Controls.Add(this.lblListTitle);
            this.pnlDetailList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailList.Location = new System.Drawing.Point(0, 3);
            this.pnlDetailList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDetailList.Name = "pnlDetailList";
            this.pnlDetailList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlDetailList.ShowBorder = true;
            this.pnlDetailList.Size = new System.Drawing.Size(1000, 415);
            this.pnlDetailList.TabIndex = 1;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.ColumnHeadersHeight = 20;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.DataSource = null;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.FooterVisible = false;
            this.dgvDetail.IsDataLoading = false;
            this.dgvDetail.Location = new System.Drawing.Point(1, 46);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowNoVisible = true;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(998, 368);
            this.dgvDetail.SortName = null;
            this.dgvDetail.TabIndex = 2;
            this.dgvDetail.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvDetail_CellBeginEdit);
            this.dgvDetail.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellEndEdit);
            // 
            // tlDetailList
            // 
            this.tlDetailList.AutoSize = false;
            this.tlDetailList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlDetailList.BackgroundImage")));
            this.tlDetailList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlDetailList.Location = new System.Drawing.Point(1, 21);
            this.tlDetailList.Name = "tlDetailList";
            this.tlDetailList.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tlDetailList.Size = new System.Drawing.Size(998, 25);
            this.tlDetailList.TabIndex = 1;
            this.tlDetailList.Text = "toolStripEx1";
            // 
            // lblListTitle
            // 
            this.lblListTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblListTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblListTitle.Location = new System.Drawing.Point(1, 1);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblListTitle.Size = new System.Drawing.Size(998, 20);
            this.lblListTitle.TabIndex = 0;
            this.lblListTitle.Text = "详细信息";
            this.lblListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlMasterInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMasterInfo.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlMasterInfo.Controls.Add(this.dgvMaster);
            this.pnlMasterInfo.Controls.Add(this.panelFrameEx3);
            this.pnlMasterInfo.Controls.Add(this.lblInfoTitl);
            this.pnlMasterInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasterInfo.Location = new System.Drawing.Point(8, 8);
            this.pnlMasterInfo.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMasterInfo.Name = "pnlMasterInfo";
            this.pnlMasterInfo.Padding = new System.Windows.Forms.Padding(1);
            this.pnlMasterInfo.ShowBorder = true;
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 286);
            this.pnlMasterInfo.TabIndex = 0;
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvMaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvMaster.ColumnHeadersHeight = 20;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaster.DataSource = null;
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.FooterVisible = false;
            this.dgvMaster.IsDataLoading = false;
            this.dgvMaster.Location = new System.Drawing.Point(1, 57);
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowNoVisible = true;
            this.dgvMaster.RowTemplate.Height = 23;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.Size = new System.Drawing.Size(998, 228);
            this.dgvMaster.SortName = null;
            this.dgvMaster.TabIndex = 2;
            this.dgvMaster.SelectionChanged += new System.EventHandler(this.dgvMaster_SelectionChanged);
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx3.Controls.Add(this.cmbSchCondition);
            this.panelFrameEx3.Controls.Add(this.cmbSchType);
            this.panelFrameEx3.Controls.Add(this.btnSearch);
            this.panelFrameEx3.Controls.Add(this.labelEx1);
            this.panelFrameEx3.Controls.Add(this.ucSchValue);
            this.panelFrameEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx3.Location = new System.Drawing.Point(1, 21);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(998, 36);
            this.panelFrameEx3.TabIndex = 1;
            // 
            // cmbSchCondition
            // 
            this.cmbSchCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchCondition.FormattingEnabled = true;
            this.cmbSchCondition.Location = new System.Drawing.Point(140, 9);
            this.cmbSchCondition.Name = "cmbSchCondition";
            this.cmbSchCondition.Size = new System.Drawing.Size(89, 20);
            this.cmbSchCondition.TabIndex = 6;
            // 
            // cmbSchType
            // 
            this.cmbSchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchType.FormattingEnabled = true;
            this.cmbSchType.Location = new System.Drawing.Point(41, 9);
            this.cmbSchType.Name = "cmbSchType";
            this.cmbSchType.Size = new System.Drawing.Size(96, 20);
            this.cmbSchType.TabIndex = 5;
            this.cmbSchType.SelectedIndexChanged += new System.EventHandler(this.cmbSchType_SelectedIndexChanged);
            // 
            // lblInfoTitl
            // 
            this.lblInfoTitl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblInfoTitl.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblInfoTitl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfoTitl.Location = new System.Drawing.Point(1, 1);
            this.lblInfoTitl.Name = "lblInfoTitl";
            this.lblInfoTitl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblInfoTitl.Size = new System.Drawing.Size(998, 20);
            this.lblInfoTitl.TabIndex = 0;
            this.lblInfoTitl.Text = "基本信息";
            this.lblInfoTitl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmSheetCFMge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSheetCFMge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "储值卡项目维护";
            this.Load += new System.EventHandler(this.FrmSheetCFMge_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlDetailContainer.ResumeLayout(false);
            this.pnlDetailList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.pnlMasterInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.panelFrameEx3.ResumeLayout(false);
            this.panelFrameEx3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSchValue;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        protected System.Windows.Forms.Panel pnlContent;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlDetailContainer;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlDetailList;
        public EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvDetail;
        protected EVMETOR.Renbenor.ExControls.ToolStripEx tlDetailList;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblListTitle;
        protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlMasterInfo;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblInfoTitl;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx3;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvMaster;
        private System.Windows.Forms.ComboBox cmbSchType;
        private System.Windows.Forms.ComboBox cmbSchCondition;
    }
}
