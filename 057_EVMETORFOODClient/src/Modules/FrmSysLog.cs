/*
 * Queries operation-log records through the FrmRptQuery base, whose InvokeMethodName the designer
 * sets to GetSysLog. The form overrides three hooks: InitGridViewColumns defines the result
 * columns, InitControls sets the default date range, and GetSqlWhereCondtions packs the filter
 * controls into a SheetQueryParamsEntity.
 */
using System;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmSysLog : FrmRptQuery
    {
        #region windows designer

        private IContainer components = null;

        private PanelFrameEx panelFrameEx2;
        private PanelFrameTitleEx lblSheetListTitle;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private DataGridViewEx dgvDetails;
        private ToolStripEx tlMain;
        private UCSearchCodeName ucBranch;
        private UCTextView ucTransNo;
        private UCSearchCode ucOper;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSysLog));
            this.ucTransNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvDetails = new EVMETOR.ExControls.DataGridViewEx();
            this.lblSheetListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.ucOper = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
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
            this.ucBranch.isEnable = true;
            this.ucBranch.IsValidate = false;
            this.ucBranch.Location = new System.Drawing.Point(649, 28);
            this.ucBranch.Name = "ucBranch";
            this.ucBranch.ObjName = "";
            this.ucBranch.SearchFlag = ((EVMETOR.FOOD.Common.SearchCodeFlag)(1));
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
            this.dgvDetails.AllowPaging = false;
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetails.Direction = null;
            this.dgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetails.DtSource = null;
            this.dgvDetails.Editcolor = System.Drawing.Color.Snow;
            this.dgvDetails.EnableHeadersVisualStyles = false;
            this.dgvDetails.FooterVisible = false;
            this.dgvDetails.IsDataLoading = false;
            this.dgvDetails.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvDetails.ListColumn")));
            this.dgvDetails.Location = new System.Drawing.Point(1, 21);
            this.dgvDetails.Name = "dgvDetails";
            this.dgvDetails.PageCount = 0;
            this.dgvDetails.PageIndex = 0;
            this.dgvDetails.PageSize = 20;
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.RowNoVisible = true;
            this.dgvDetails.RowTemplate.Height = 23;
            this.dgvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetails.Size = new System.Drawing.Size(1014, 576);
            this.dgvDetails.SortName = null;
            this.dgvDetails.SummaryRowSpace = 0;
            this.dgvDetails.TabIndex = 2;
            this.dgvDetails.TotalCount = 0;
            this.dgvDetails.UserKeyDowns = false;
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
            // ucOper
            // 
            this.ucOper.BackValue = null;
            this.ucOper.CtlWidth = 120;
            this.ucOper.isButtonEnable = true;
            this.ucOper.isEnable = true;
            this.ucOper.Location = new System.Drawing.Point(220, 63);
            this.ucOper.MuteChoose = false;
            this.ucOper.Name = "ucOper";
            this.ucOper.SearchFlag = ((EVMETOR.FOOD.Common.SearchCodeFlag)(4));
            this.ucOper.Size = new System.Drawing.Size(220, 23);
            this.ucOper.TabIndex = 90;
            this.ucOper.Title = "操 作 员:";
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

        public FrmSysLog()
        {
            InitializeComponent();
            this.Text = "操作日志";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first stops repeated calls from stacking duplicate columns. Only the date,
            // function and description columns get explicit widths (120, 150, 500).
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("oper_id", "操作员");
            dgvSearch.Add("oper_name", "操作员名称");
            dgvSearch.Add("oper_date", "操作日期", 120);
            dgvSearch.Add("computer_name", "计算机名称");
            dgvSearch.Add("model_name", "功能名称", 150);
            dgvSearch.Add("description", "操作描述", 500);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back day count is system parameter Report_Query_day under "000", with "30"
            // supplied as the default string. For example, 30 gives a range from today minus 30
            // days to today.
            int BeginDateCount = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            // These values replace the fixed DateValue settings from the designer.
            ucdtStart.DateValue = DateTime.Today.AddDays(-1 * BeginDateCount);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates use a 24-hour pattern, so 2:05 PM becomes 14:05:00. BranchNo comes from GVar,
            // not from the hidden ucBranch control.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                OperID = ucOper.Value.Trim(),
                ItemNo = ucTransNo.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
        }
    }



}
