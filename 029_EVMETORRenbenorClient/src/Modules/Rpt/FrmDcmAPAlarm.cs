/*
 * A report query form for transfers between warehouses. The user picks a date range, an outgoing
 * warehouse and an incoming warehouse. It overrides three hooks of FrmRptQuery: one lays out the
 * result grid columns, one presets the date range from a system parameter, and one packs the
 * chosen conditions into a SheetQueryParamsEntity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmDcmAPAlarm : FrmRptQuery
    {
        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and the guard in Dispose
        /// skips it.
        /// </summary>
        private IContainer components = null;
        private UControls.UCSearchCode ucBranchNO;
        /// <summary>
        /// InitializeComponent gives this picker the combined STK | BranchNo search flag, while
        /// ucBranchNO gets BranchNo alone.
        /// </summary>
        private UControls.UCSearchCode ucDBranchNO;
        private UControls.UCDateTime ucdtEnd;
        private UControls.UCDateTime ucdtStart;

        #region 组件生成代码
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

        private void InitializeComponent()
        {
            this.ucBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 114);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 418);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(468, 41);
            this.btnSearch.Size = new System.Drawing.Size(69, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CodeName = null;
            this.ucBranchNO.CtlWidth = 80;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(244, 72);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = SearchCodeFlag.BranchNo;
            this.ucBranchNO.ShowName = false;
            this.ucBranchNO.Size = new System.Drawing.Size(177, 23);
            this.ucBranchNO.TabIndex = 129;
            this.ucBranchNO.Title = "调出仓库:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CodeName = null;
            this.ucDBranchNO.CtlWidth = 80;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(244, 41);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = SearchCodeFlag.STK | SearchCodeFlag.BranchNo;
            this.ucDBranchNO.ShowName = false;
            this.ucDBranchNO.Size = new System.Drawing.Size(177, 23);
            this.ucDBranchNO.TabIndex = 128;
            this.ucDBranchNO.Title = "调入仓库:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(19, 71);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 127;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(19, 40);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 126;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmAPAlarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmAPAlarm";
            this.Text = "要货单状态";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 构造函数
        /// <summary>
        /// construction
        /// </summary>
        public FrmDcmAPAlarm()
        {
            InitializeComponent();
        }
        #endregion
        
        #region 重写方法
        protected override void InitGridViewColumns()
        {
            // The list is cleared first so that running this method again does not append a second
            // copy of each column.
            dgvSearch.ListColumn.Clear();
            // The first argument names the data column the grid binds to, the second is the header
            // text and the third is the width.
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("branch_no", "调出仓库编码", 120);
            dgvSearch.Add("branch_name", "调出仓库名称", 140);
            dgvSearch.Add("d_branch_no", "调入仓库编码", 120);
            dgvSearch.Add("d_branch_name", "调入仓库名称", 140);
            dgvSearch.Add("work_date", "审核日期", 120);
            dgvSearch.Add("confirm_man", "业务员ID", 120);
            dgvSearch.Add("confirm_name", "业务员名称", 120);
            // This is called after every Add so the base method sees the complete column list.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // The parameter is read with "30" passed as its default. With a value of 30, the range
            // runs from 30 days before today through today.
            int ranDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));//查询天数系统参数
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-ranDays);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both bounds are widened to whole days, from the start of the first day to the last
            // moment of the end day. Without this, rows dated later on the end day would fall
            // outside the range, since the pickers show only a date.
            SheetQueryParamsEntity sqParam =new Model. SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim(),
            };
            return sqParam;
        }
        #endregion
    }
}
