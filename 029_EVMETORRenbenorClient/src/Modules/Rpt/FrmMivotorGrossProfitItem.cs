/*
 * Builds the item gross-profit report screen on top of FrmRptQuery by overriding its hooks.
 * InitGridViewColumns defines the result columns, InitControls sets a default date range from a
 * system parameter, and GetSqlWhereCondtions packs the condition controls into a
 * SheetQueryParamsEntity. CustomDataGridViewStyle then rewrites the footer values of the three
 * rate columns through ReCalcPer, which uses totals summed from the grid's DtSource.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorGrossProfitItem : FrmRptQuery
    {
         public FrmMivotorGrossProfitItem()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // duplicates.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 120);						
            this.dgvSearch.Add("branch_name", "分店名称", 120);						
            this.dgvSearch.Add("item_no", "货号", 120);						
            this.dgvSearch.Add("item_subno", "自编码", 120);						
            this.dgvSearch.Add("item_name", "品名", 100);						
            this.dgvSearch.Add("item_size", "规格", 100);						
            this.dgvSearch.Add("item_brand", "品牌编码", 100);						
            this.dgvSearch.Add("item_brand_name", "品牌名称", 100);						
            this.dgvSearch.Add("unit_no", "单位", 100);
            // The numeric columns also pass alignment, a flag, a format type and a price grant
            // type. The three rate columns pass false as the flag, and their footer values come
            // from ReCalcPer instead.
            this.dgvSearch.Add("total_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Null);
            this.dgvSearch.Add("total_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.None);
            this.dgvSearch.Add("avg_cost_amt", "销售成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Cost);
            this.dgvSearch.Add("avg_profit_amt", "毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Cost);
            this.dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Rate, PriceGrantType.Cost);
            this.dgvSearch.Add("pos_qty", "POS数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Null);
            this.dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.None);
            this.dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Cost);
            this.dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Cost);
            this.dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Rate, PriceGrantType.Cost);
            this.dgvSearch.Add("so_qty", "批发数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Null);
            this.dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.CustomPrice1);
            this.dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Cost);
            this.dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Cost);
            this.dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Rate, PriceGrantType.Cost);
            this.dgvSearch.Add("main_supcust", "主供应商", 100);						
            this.dgvSearch.Add("sup_name", "主供应商名称", 100);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Reads Report_Query_day for branch "000", with "30" as the default, so a value of 30
            // puts the start date 30 days before today.
            int br_day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(0 - br_day);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // Dates are sent as yyyy-MM-dd, which drops the time part. Text codes are trimmed, and
            // an unselected search box gives "" because the designer starts them empty, except the
            // branch, which starts as "000".
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                SupcustNo = ucscSup.Value.Trim(),
                BrandNo = ucscBrand.Value.Trim(),
                OperID = Global.GOper.OperId
            };
        }

         
        /// <summary>
        /// 表格样式处理-重新计算合计行中的毛利率
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            try
            {
                // Each call pairs a rate column with its profit and amount columns. The footer
                // rate is therefore total profit over total amount, not a sum of the row rates.
                ReCalcPer("profit_rate", "avg_profit_amt", "total_amt");
                ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");
                ReCalcPer("so_profit_rate", "so_profit", "so_amt");

                // Redraws the footer so the SumDec values just set become visible.
                dgvSearch.FooterPanelRefresh(false);
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }

        }

        /// <summary>
        /// Finds the visible column named perColName and sets its footer value to the summed profit
        /// divided by the summed amount, as a percentage. Both sums come from DataTable.Compute
        /// with an empty filter, so every row of DtSource counts. For example, a profit of 250 on
        /// an amount of 1000 gives 25. A hidden or absent rate column is left unchanged.
        /// </summary>
        public void ReCalcPer(string perColName, string profitColName,string amtColName)
        {
            try
            {
                decimal vProfitSum, vAmountSum, per;
                foreach (DataColumnParm dcp in dgvSearch.ListColumn)
                {
                    // The totals are reset for every column, so nothing carries over from an
                    // earlier match.
                    vProfitSum = 0;
                    vAmountSum = 0;
                    per = 0;
                    if (dcp.IsVisiable  && dcp.ColumnName == perColName)
                    {
                        vProfitSum = SIString.TryDec(dgvSearch.DtSource.Compute(string.Format("SUM({0})", profitColName), ""));
                        vAmountSum = SIString.TryDec(dgvSearch.DtSource.Compute(string.Format("SUM({0})", amtColName), ""));
                        // When the summed amount is zero or negative the rate stays 0, which also
                        // avoids dividing by zero.
                        if (vAmountSum > 0)
                        {
                            per = vProfitSum / vAmountSum * 100;
                        }

                        dcp.SumDec = per;
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }
        }
    }
}
