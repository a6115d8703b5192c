namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSysNotice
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSysNotice));
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.ucBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucMsgSubject = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucOper = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvDetails = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblSheetListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.panelFrameEx1.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.ucBranch);
            this.panelFrameEx1.Controls.Add(this.ucMsgSubject);
            this.panelFrameEx1.Controls.Add(this.ucOper);
            this.panelFrameEx1.Controls.Add(this.btnQuery);
            this.panelFrameEx1.Controls.Add(this.ucdtStart);
            this.panelFrameEx1.Controls.Add(this.ucdtEnd);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(1016, 100);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // ucBranch
            // 
            this.ucBranch.BackValue = null;
            this.ucBranch.CodeName = null;
            this.ucBranch.CtlWidth = 100;
            this.ucBranch.isButtonEnable = true;
            this.ucBranch.isEnable = true;
            this.ucBranch.Location = new System.Drawing.Point(219, 35);
            this.ucBranch.MuteChoose = false;
            this.ucBranch.Name = "ucBranch";
            this.ucBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranch.ShowName = false;
            this.ucBranch.Size = new System.Drawing.Size(200, 23);
            this.ucBranch.TabIndex = 69;
            this.ucBranch.Tag = "";
            this.ucBranch.Title = "发送分店:";
            this.ucBranch.TitleIsVisble = true;
            this.ucBranch.Value = "";
            // 
            // ucMsgSubject
            // 
            this.ucMsgSubject.ByteCount = 20000;
            this.ucMsgSubject.CtlWidth = 124;
            this.ucMsgSubject.isReadOnly = false;
            this.ucMsgSubject.Location = new System.Drawing.Point(427, 37);
            this.ucMsgSubject.MaxLength = 32767;
            this.ucMsgSubject.Name = "ucMsgSubject";
            this.ucMsgSubject.PasswordChar = '\0';
            this.ucMsgSubject.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ucMsgSubject.Size = new System.Drawing.Size(194, 22);
            this.ucMsgSubject.TabIndex = 68;
            this.ucMsgSubject.Title = "标    题:";
            this.ucMsgSubject.txtEnabled = true;
            this.ucMsgSubject.Value = "";
            // 
            // ucOper
            // 
            this.ucOper.Ctl1Width = 100;
            this.ucOper.Ctl2Width = 0;
            this.ucOper.isButtonEnable = true;
            this.ucOper.IsCancelTxtValueLeave = false;
            this.ucOper.isEnable = true;
            this.ucOper.IsValidate = false;
            this.ucOper.Location = new System.Drawing.Point(221, 65);
            this.ucOper.Name = "ucOper";
            this.ucOper.ObjName = "";
            this.ucOper.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Operator;
            this.ucOper.Size = new System.Drawing.Size(200, 23);
            this.ucOper.TabIndex = 67;
            this.ucOper.Title = "发 布 人:";
            this.ucOper.Value = "";
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(541, 65);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 65;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 130;
            this.ucdtStart.CustomFormat = "";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(12, 35);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(203, 24);
            this.ucdtStart.TabIndex = 61;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 130;
            this.ucdtEnd.CustomFormat = "";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 31, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(12, 65);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(197, 24);
            this.ucdtEnd.TabIndex = 62;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(1014, 20);
            this.panelFrameTitleEx1.TabIndex = 0;
            this.panelFrameTitleEx1.Text = "查询条件";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx2.Controls.Add(this.dgvDetails);
            this.panelFrameEx2.Controls.Add(this.tlMain);
            this.panelFrameEx2.Controls.Add(this.lblSheetListTitle);
            this.panelFrameEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx2.Location = new System.Drawing.Point(0, 100);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(1016, 498);
            this.panelFrameEx2.TabIndex = 1;
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetails.BackFocusIfCheckFail = false;
            this.dgvDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDetails.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.SelectRow;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetails.ColumnHeadersHeight = 20;
            this.dgvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.EnableHeadersVisualStyles = false;
            this.dgvDetails.FooterVisible = false;
            this.dgvDetails.IsDataLoading = false;
            this.dgvDetails.ListColumn = ((System.Collections.Generic.List<EVMETOR.ExControls.DataColumnParm>)(resources.GetObject("dgvDetails.ListColumn")));
            this.dgvDetails.Location = new System.Drawing.Point(1, 50);
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.RowNoVisible = true;
            this.dgvDetails.RowTemplate.Height = 23;
            this.dgvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetails.Size = new System.Drawing.Size(1014, 447);
            this.dgvDetails.SortName = null;
            this.dgvDetails.TabIndex = 2;
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.Location = new System.Drawing.Point(1, 21);
            this.tlMain.Name = "tlMain";
            this.tlMain.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tlMain.Size = new System.Drawing.Size(1014, 29);
            this.tlMain.TabIndex = 1;
            this.tlMain.Text = "toolStripEx1";
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblSheetListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblSheetListTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSheetListTitle.Location = new System.Drawing.Point(1, 1);
            this.lblSheetListTitle.Name = "lblSheetListTitle";
            this.lblSheetListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblSheetListTitle.Size = new System.Drawing.Size(1014, 20);
            this.lblSheetListTitle.TabIndex = 0;
            this.lblSheetListTitle.Text = "查询结果";
            this.lblSheetListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmSysNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Controls.Add(this.panelFrameEx2);
            this.Controls.Add(this.panelFrameEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSysNotice";
            this.Text = "操作日志";
            this.Load += new System.EventHandler(this.FrmSysLog_Load);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx1;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx2;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblSheetListTitle;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvDetails;
        private EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucOper;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucMsgSubject;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranch;
    }
}
