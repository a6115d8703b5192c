/*
 * Builds a report form that totals stock transfers between an outgoing branch and an incoming
 * branch over a date range. It inherits from FrmRptQuery and overrides three of its hooks: one
 * defines the result grid's columns, grouping and merging, one sets the default dates, and one
 * packs the chosen dates and branch codes into a query entity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmDcmBranchHZ : FrmRptQuery
    {
        public FrmDcmBranchHZ()
        {

            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // duplicates.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "调出分店编码", 120);
            dgvSearch.Add("branch_name", "调出分店名称", 140);
            dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            dgvSearch.Add("mo_qty", "调出数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Qty);
            dgvSearch.Add("mo_amt", "调出金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.MoneyLess);
            dgvSearch.Add("mi_qty", "调入数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Qty);
            dgvSearch.Add("mi_amt", "调入金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.MoneyMore);

            // Rows are grouped on the two branch codes together, so each outgoing/incoming branch
            // pair is one summary line.
            this.GroupColumns = new string[] { "branch_no", "d_branch_no" };
            this.MergeColumns = new string[] { "branch_no", "branch_name", "d_branch_no", "d_branch_name" };
            //表格的显示属性
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Falls back to "30" when the system parameter is absent, so by default the start date
            // is 30 days before today.
            int iday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));//获取允许查询的天数

            ucdtStart.DateValue = DateTime.Today.AddDays(-iday);
            ucdtEnd.DateValue = DateTime.Today;
        }


        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // The dates are sent as strings that span whole days: the start is at midnight and the
            // end is at 23:59:59.997, so records from any time on the end date are included.
            entity.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            entity.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            // Trimming keeps stray spaces in a typed branch code out of the filter.
            entity.BranchNo = ucBranchNO.Value.Trim();//调出分店 
            entity.D_branchNo = ucDBranchNO.Value.Trim();//调入分店
            return entity;
        }

        #region Dispose
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗口设计器生成的代码

        private IContainer components = null;
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucBranchNO;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDcmBranchHZ));
            this.ucDBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(516, 63);
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(244, 63);
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(37));
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 127;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(244, 33);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(37));
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 126;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 27, 14, 50, 54, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(22, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 125;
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
            this.ucdtStart.Location = new System.Drawing.Point(23, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 124;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmBranchHZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmBranchHZ";
            this.Text = "FrmDcmBranchHZ";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
