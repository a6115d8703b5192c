/*
 * Backs a report query form that lists sales, cost and gross profit by branch and brand, each
 * split into a total, a POS and a wholesale set of columns. It overrides hooks of the FrmRptQuery
 * base. InitControls seeds the date range, and GetSqlWhereCondtions turns the filter controls into
 * a SheetQueryParamsEntity. InitGridViewColumns defines the result grid. CustomDataGridViewStyle
 * then replaces the footer value of each rate column with a rate recomputed from the summed profit
 * and amount columns, since adding up per-row rates would not give the overall rate.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 类别毛利
    /// </summary>
    public class FrmMivotorGrossProfitBrand : FrmRptQuery
    {
        /// <summary>
        /// Designer container; Dispose releases it when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCSearchCode ucBranchNo;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucsBrand;

        public FrmMivotorGrossProfitBrand()
        {
            InitializeComponent();
        }

       /// <summary>
        /// 初始化表格
       /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the column list from doubling if this method runs more than
            // once on the same grid.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("code_name", "品牌名称", 100);
            this.dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.Sale);
            this.dgvSearch.Add("avg_costamt", "销售成本", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.Cost);
            this.dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.ProfitAmt, PriceGrantType.Cost);
            // Rate columns pass false here where the amount columns pass true; ReCalcPer later
            // sets IsSum on the rate columns itself and fills in their footer value.
            this.dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.ProfitRate, PriceGrantType.Cost);

            this.dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.Sale);
            this.dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.Cost);
            this.dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.Cost);
            this.dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.ProfitRate, PriceGrantType.Cost);

            this.dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.SalePos);
            this.dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.Cost);
            this.dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.SaleAmt, PriceGrantType.Cost);
            this.dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.ProfitRate, PriceGrantType.Cost);

            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length comes from the "Report_Query_day" system parameter, defaulting
            // to "30"; with 30 the start date is today minus 30 days and the end date is today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 过滤条件编辑
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as yyyy-MM-dd strings, so the time parts set on the pickers are
            // dropped. Brand and branch codes are trimmed, and an empty brand code is passed
            // through as an empty string. Area and operator come from session globals rather than
            // the form.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                BranchArea = GVar.CBranchAearNo,
                BrandNo = this.ucsBrand.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim(),
                OperID = GOper.OperId
            };
        }

        public override void CustomDataGridViewStyle()
        {
            // Any exception from recalculation or footer refresh is swallowed, so the grid still
            // shows its rows when a footer value cannot be set.
            try
            {
                // 2012-8-3 重新计算毛利率
                ReCalcPer("profit_rate", "avg_profitamt", "sale_amt");
                // Each call pairs a rate column with its profit and amount columns: POS rate from
                // POS profit over POS amount, and below, wholesale rate from wholesale profit over
                // wholesale amount.
                ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");
                // After the three rates are set, the footer panel is refreshed so it shows the new
                // values.
                ReCalcPer("so_profit_rate", "so_profit", "so_amt");

                // 2012-8-3 重置表格底部统计信息
                this.dgvSearch.FooterPanelRefresh(false);
            }
            catch (Exception) { }
        }

        // 重新计算百分比
        public void ReCalcPer(string perColName, string profitColName, string amtColName)
        {
            try
            {
                // Only a visible column whose name matches perColName is changed; a hidden rate
                // column keeps its old footer. For that column, the first column matching each of
                // the profit and amount names supplies its footer total (SumDec). If either column
                // is missing, that value stays 0.
                decimal profit, amt, per;
                foreach (DataColumnParm listColumn in this.dgvSearch.ListColumn)
                {
                    // Reset on every pass so totals found for one rate column never carry over to
                    // another.
                    profit = 0; amt = 0; per = 0;
                    // 重新计算百分比
                    if (listColumn.IsVisiable && listColumn.ColumnName == perColName)
                    {
                        // 查找毛利列
                        foreach (DataColumnParm listColumnProfit in this.dgvSearch.ListColumn)
                        {
                            if (listColumnProfit.ColumnName == profitColName)
                            {
                                profit = listColumnProfit.SumDec;
                                break;
                            }
                        }

                        // 查找销售金额列
                        foreach (DataColumnParm listColumnAmt in this.dgvSearch.ListColumn)
                        {
                            if (listColumnAmt.ColumnName == amtColName)
                            {
                                amt = listColumnAmt.SumDec;
                                break;
                            }
                        }

                        // 计算毛利率，毛利/销售总金额
                        if (amt > 0)
                        {
                            // Guarded by amt > 0, so zero or negative sales leave the rate at 0
                            // instead of dividing by zero. Example: profit 250 over amount 1000
                            // gives 250 / 1000 * 100 = 25.
                            per = profit / amt * 100;
                        }
                        // 设置毛利率
                        listColumn.SumDec = per;
                        // Marks the column as summed so the footer shows the computed rate.
                        listColumn.IsSum = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 设计器生成代码

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose (disposing true) and only if the
            // designer created the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucsBrand = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucsBrand);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucsBrand, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(434, 62);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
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
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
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
            // ucsBrand
            // 
            this.ucsBrand.BackValue = null;
            this.ucsBrand.CtlWidth = 90;
            this.ucsBrand.isButtonEnable = true;
            this.ucsBrand.isEnable = true;
            this.ucsBrand.Location = new System.Drawing.Point(194, 36);
            this.ucsBrand.MuteChoose = false;
            this.ucsBrand.Name = "ucsBrand";
            this.ucsBrand.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.NoBrand;
            this.ucsBrand.Size = new System.Drawing.Size(187, 23);
            this.ucsBrand.TabIndex = 109;
            this.ucsBrand.Title = "品    牌:";
            this.ucsBrand.TitleIsVisble = true;
            this.ucsBrand.Value = "";
            // 
            // FrmMivotorGrossProfitBrand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorGrossProfitBrand";
            this.Text = "类别毛利";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
