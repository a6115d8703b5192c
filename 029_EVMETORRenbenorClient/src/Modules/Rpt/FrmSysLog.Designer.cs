namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmSysLog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSysLog));
            this.ucTransNo = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvDetails = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.lblSheetListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.ucOper = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucOper);
            this.pnlCondition.Controls.Add(this.ucTransNo);
            this.pnlCondition.Controls.Add(this.ucBranch);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1014, 108);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucOper, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1014, 485);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(1012, 20);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.lblListTitle.Size = new System.Drawing.Size(1012, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(467, 63);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(1016, 598);
            // 
            // ucTransNo
            // 
            this.ucTransNo.ByteCount = 20000;
            this.ucTransNo.CtlWidth = 120;
            this.ucTransNo.isReadOnly = false;
            this.ucTransNo.Location = new System.Drawing.Point(220, 35);
            this.ucTransNo.MaxLength = 32767;
            this.ucTransNo.Name = "ucTransNo";
            this.ucTransNo.PasswordChar = '\0';
            this.ucTransNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ucTransNo.Size = new System.Drawing.Size(193, 22);
            this.ucTransNo.TabIndex = 68;
            this.ucTransNo.Title = "功    能:";
            this.ucTransNo.txtEnabled = true;
            this.ucTransNo.Value = "";
            // 
            // ucBranch
            // 
            this.ucBranch.Ctl1Width = 100;
            this.ucBranch.Ctl2Width = 0;
            this.ucBranch.isButtonEnable = true;
            this.ucBranch.IsCancelTxtValueLeave = false;
            this.ucBranch.isEnable = true;
            this.ucBranch.IsValidate = false;
            this.ucBranch.Location = new System.Drawing.Point(649, 28);
            this.ucBranch.Name = "ucBranch";
            this.ucBranch.ObjName = "";
            this.ucBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranch.Size = new System.Drawing.Size(200, 23);
            this.ucBranch.TabIndex = 66;
            this.ucBranch.Title = "分    店:";
            this.ucBranch.Value = "";
            this.ucBranch.Visible = false;
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 130;
            this.ucdtStart.CustomFormat = "";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(13, 35);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(203, 24);
            this.ucdtStart.TabIndex = 61;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 130;
            this.ucdtEnd.CustomFormat = "";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(13, 65);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(197, 24);
            this.ucdtEnd.TabIndex = 62;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx2.Controls.Add(this.dgvDetails);
            this.panelFrameEx2.Controls.Add(this.lblSheetListTitle);
            this.panelFrameEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx2.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(1016, 598);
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
            this.dgvDetails.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.FullRowSelect;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.EnableHeadersVisualStyles = false;
            this.dgvDetails.FooterVisible = false;
            this.dgvDetails.IsDataLoading = false;
            this.dgvDetails.ListColumn = ((System.Collections.Generic.List<EVMETOR.ExControls.DataColumnParm>)(resources.GetObject("dgvDetails.ListColumn")));
            this.dgvDetails.Location = new System.Drawing.Point(1, 21);
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.RowNoVisible = true;
            this.dgvDetails.RowTemplate.Height = 23;
            this.dgvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetails.Size = new System.Drawing.Size(1014, 576);
            this.dgvDetails.SortName = null;
            this.dgvDetails.TabIndex = 2;
            this.dgvDetails.VirtualMode = true;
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
            // ucOper
            // 
            this.ucOper.BackValue = null;
            this.ucOper.CodeName = null;
            this.ucOper.CtlWidth = 120;
            this.ucOper.isButtonEnable = true;
            this.ucOper.isEnable = true;
            this.ucOper.Location = new System.Drawing.Point(220, 63);
            this.ucOper.MuteChoose = false;
            this.ucOper.Name = "ucOper";
            this.ucOper.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Oper;
            this.ucOper.ShowName = false;
            this.ucOper.Size = new System.Drawing.Size(220, 23);
            this.ucOper.TabIndex = 90;
            this.ucOper.Title = "操 作 员:";
            this.ucOper.TitleIsVisble = true;
            this.ucOper.Value = "";
            // 
            // FrmSysLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Controls.Add(this.panelFrameEx2);
            this.InvokeMethodName = "GetSysLog";
            this.Name = "FrmSysLog";
            this.Text = "操作日志";
            this.Controls.SetChildIndex(this.panelFrameEx2, 0);
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.panelFrameEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx2;
        private EVMETOR.Win.Controls.PanelFrameTitleEx lblSheetListTitle;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvDetails;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucBranch;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucTransNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucOper;
    }
}
