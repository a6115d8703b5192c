/*
 * A daily gross-profit summary report. For each branch and date it shows sales, cost, profit and
 * profit rate, both overall and split into POS and wholesale figures. The form presets the date
 * range from a system parameter and builds the query from the dates, the branch, the global branch
 * area and the current operator's ID. Footer totals for rate columns cannot come from adding row
 * rates together. After loading, CustomDataGridViewStyle recomputes each footer rate from the
 * summed profit and amount columns and then refreshes the footer.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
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
    public class FrmMivotorGrossProfitDay : FrmRptQuery
    {
        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose does not
        /// touch it.
        /// </summary>
        private IContainer components = null;

        private UControls.UCDateTime ucdtStart;
        /// <summary>
        /// InitializeComponent disables both the field and its button and presets Value, so the
        /// query uses that preset unless other code changes it.
        /// </summary>
        private UControls.UCSearchCode ucBranchNo;
        private UControls.UCDateTime ucdtEnd;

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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(654, 66);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 90;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(194, 64);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchNo;
            this.ucBranchNo.Size = new System.Drawing.Size(187, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorGrossProfitDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorGrossProfitDay";
            this.Text = "日毛利汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public FrmMivotorGrossProfitDay()
        {
            InitializeComponent();
        }

        #region 重写方法
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            // The trailing arguments are alignment, a flag, a display format and a price-grant
            // type. Amount columns pass true for the flag, while the date and rate columns pass
            // false.
            dgvSearch.Add("oper_date", "日期", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.日期时间, PriceGrantType.原价);
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.批发价);
            dgvSearch.Add("avg_costamt", "销售成本", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.成本价);
            dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.毛利, PriceGrantType.成本价);
            // The footer value for this rate column is overwritten by ReCalcPer with a ratio of
            // sums.
            dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.百分比, PriceGrantType.成本价);
            dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.批发价);
            dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.成本价);
            dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.成本价);
            dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.百分比, PriceGrantType.成本价);
            dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.调拨价);
            dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.成本价);
            dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.成本价);
            dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.百分比, PriceGrantType.成本价);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            int ranDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));//查询天数系统参数
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-ranDays);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Unlike the other report forms, both dates are sent as bare dates with no time part.
            // The branch area and operator ID come from the global state, not from controls on
            // this form.
            SheetQueryParamsEntity SqParams = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                BranchArea = GVar.CBranchAearNo,
                BranchNo = ucBranchNo.Value.Trim(),
                OperID = GOper.OperId
            };
            return SqParams;
        }
   
        public override void CustomDataGridViewStyle()
        {
            try
            {
                //毛利率重新计算。
                this.ReCalcPer("profit_rate", "avg_profitamt", "sale_amt");
                // Each call pairs a rate column with the profit column and the amount column it is
                // derived from.
                this.ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");
                this.ReCalcPer("so_profit_rate", "so_profit", "so_amt");

                // The footer is refreshed only after all three rates are recomputed, so it
                // displays the new SumDec values.
                this.dgvSearch.FooterPanelRefresh(false);
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
            }
        }

        /// <summary>
        /// Sets the footer SumDec of the rate column perColName to the total of profitColName
        /// divided by the total of amtColName, times 100. For example, two rows with profit 20 and
        /// 30 on amounts 100 and 400 give 50 / 500 × 100 = 10, whereas adding the row rates would
        /// give 20 + 7.5 = 27.5.
        /// </summary>
        public void ReCalcPer(String perColName, String profitColName, String amtColName)
        {
            try
            {
                decimal OwnValue; //自身值
                decimal OperValue;//运算值
                decimal ReCalcValue;//重新计算值
                // Only visible columns are checked, so a hidden rate column keeps whatever SumDec
                // it already had.
                foreach (DataColumnParm dcp in this.dgvSearch.ListColumn)
                {
                    // The values are reset for every column so nothing carries over from the
                    // previous iteration.
                    OwnValue = 0;
                    OperValue = 0;
                    ReCalcValue = 0;
                    if (dcp.IsVisiable)
                    {
                        if (dcp.ColumnName == perColName)
                        {
                            // An empty filter string makes DataTable.Compute sum over every row of
                            // the data source.
                            OwnValue = SIString.TryDec(dgvSearch.DtSource.Compute(string.Format("SUM({0})", profitColName), ""));
                            OperValue = SIString.TryDec(dgvSearch.DtSource.Compute(string.Format("SUM({0})", amtColName), ""));
                            // When the total amount is zero or negative, the division is skipped
                            // and the footer rate stays 0. This also avoids dividing by zero.
                            if (OperValue > 0)
                            {
                                ReCalcValue = OwnValue / OperValue * 100;
                            }
                            dcp.SumDec = ReCalcValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
