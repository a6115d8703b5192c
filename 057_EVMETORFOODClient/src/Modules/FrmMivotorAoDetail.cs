/*
 * Report query form that lists fee detail rows (branch, fee code, sheet number, amount, handler,
 * audit date, memos) for a date range. Its three FrmRptQuery overrides work together:
 * InitGridViewColumns sets the grid layout, InitControls fills in the default range, and
 * GetSqlWhereCondtions packs the range, the current branch and the fee code into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmMivotorAoDetail : FrmRptQuery
    {
       
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        /// <summary>
        /// Fee category picker. InitializeComponent hides it and sets its Value to an empty string,
        /// so the trimmed FeeCode it supplies stays empty unless something else sets it.
        /// </summary>
        private UControls.UCSearchCode ucFeeCode;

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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucFeeCode = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucFeeCode);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 79);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucFeeCode, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 453);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(367, 40);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(13, 40);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 138;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 9, 14, 50, 41, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(185, 40);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 139;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucFeeCode
            // 
            this.ucFeeCode.BackValue = null;
            this.ucFeeCode.CtlWidth = 100;
            this.ucFeeCode.isButtonEnable = true;
            this.ucFeeCode.isEnable = true;
            this.ucFeeCode.Location = new System.Drawing.Point(449, 41);
            this.ucFeeCode.MuteChoose = false;
            this.ucFeeCode.Name = "ucFeeCode";
            this.ucFeeCode.SearchFlag = ((EVMETOR.FOOD.Common.SearchCodeFlag)(((EVMETOR.FOOD.Common.SearchCodeFlag.BranchFeeCode | EVMETOR.FOOD.Common.SearchCodeFlag.CostFeeCode) 
            | EVMETOR.FOOD.Common.SearchCodeFlag.Expenditure)));
            this.ucFeeCode.Size = new System.Drawing.Size(200, 23);
            this.ucFeeCode.TabIndex = 140;
            this.ucFeeCode.Title = "收支类别:";
            this.ucFeeCode.TitleIsVisble = true;
            this.ucFeeCode.Value = "";
            this.ucFeeCode.Visible = false;
            // 
            // FrmMivotorAoDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorAoDetail";
            this.Text = "FrmMivotorAoDetail";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FrmMivotorAoDetail()
        {
            this.InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 80);
            dgvSearch.Add("fee_code", "费用编码", 60);
            dgvSearch.Add("fee_name", "费用名称", 100);
            dgvSearch.Add("sheet_no", "单号", 160);
            // Only the amount column is right-aligned and given the Money3 format; the audit date
            // column gets the DateTime format.
            dgvSearch.Add("fee_amount", "金额", 100, AlignmentMethod.Right,true, GlobalFormatType.Money3, PriceGrantType.Null);
            dgvSearch.Add("order_man", "经手人", 120);
            dgvSearch.Add("work_date", "审核日期", 150, AlignmentMethod.Left, false, GlobalFormatType.DateTime, PriceGrantType.Null);
            dgvSearch.Add("memo", "备注", 120);
            dgvSearch.Add("detail_memo", "明细备注", 100);
            this.SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span comes from a system parameter that falls back to "30". With 30,
            // the start picker is set to 30 days before today at midnight and the end picker to
            // today.
            int Day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-Day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are sent through DateTime.ToString(), so they use the current culture's
            // format rather than the pickers' yyyy-MM-dd display format.
            SheetQueryParamsEntity sqlWhereConditon = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                BranchNo = GVar.BranchNo,
                FeeCode = this.ucFeeCode.Value.Trim()
            };
            return sqlWhereConditon;
        }
    }
}
