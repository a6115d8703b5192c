/*
 * Builds a report grid of per-branch item sales, split into total, POS and wholesale quantities,
 * amounts, costs and gross profit, with filters for date range, item, class, branch, supplier and
 * brand. It does this by overriding FrmRptQuery hooks: InitGridViewColumns defines the columns,
 * InitControls sets the default date range, GetSqlWhereCondtions packs the filter controls into a
 * SheetQueryParamsEntity, and CustomDataGridViewStyle corrects the footer rates. The one piece of
 * shared state is dgvSearch.ListColumn, which InitGridViewColumns fills and ReCalcPer later reads
 * and updates through each column's SumDec.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorGrossProfitItem : FrmRptQuery
    {
        public FrmMivotorGrossProfitItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置报表列表
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the column list from doubling if this method runs more than
            // once.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name","分店名称",120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_name", "品名", 100);
            dgvSearch.Add("item_size", "规格", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("item_brand_name", "品牌名称", 100);
            dgvSearch.Add("unit_no", "单位", 100);
            dgvSearch.Add("total_qty", "销售数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Qty, PriceGrantType.没权限);
            dgvSearch.Add("total_amt", "销售金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.销售毛利);

            dgvSearch.Add("avg_cost_amt", "销售成本", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.采购成本);

            dgvSearch.Add("avg_profit_amt", "毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.采购成本);
            // The three rate columns pass false where the other numeric columns pass true;
            // ReCalcPer later sets IsSum on them and writes their footer value itself.
            dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.毛利率, PriceGrantType.采购成本);

            dgvSearch.Add("pos_qty", "POS数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Qty, PriceGrantType.没权限);
            dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.销售毛利);

            dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.采购成本);

            dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.采购成本);
            dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.毛利率, PriceGrantType.采购成本);

            dgvSearch.Add("so_qty", "批发数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Qty, PriceGrantType.没权限);
            dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.调拨成本);

            dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.采购成本);


            dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Sub_Total, PriceGrantType.采购成本);
            dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.毛利率, PriceGrantType.采购成本);
             
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "主供应商名称", 100);

            SetDataGridViewColumns(dgvSearch, this.Name,1);
        }
        protected override void InitControls()
        {
            // The look-back length comes from system parameter Report_Query_day under branch
            // "000", with "30" as the fallback; for 30 the range runs from today minus 30 days to
            // today.
            int intDayCount = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-intDayCount);
            ucdtEnd.DateValue = DateTime.Today;

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are reduced to the day, so the time of day set on the end-date control is
            // not sent; the text filters are trimmed before use.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                SupcustNo = ucscSup.Value.Trim(),
                BrandNo = ucscBrand.Value.Trim(),
                OperID = GOper.OperId,
            };
        }
        //自定义表格的样式： 如对个某字段赋颜色等      
        public override void CustomDataGridViewStyle()
        {
            try
            {
                // Each rate footer is rebuilt from the footer sums of its profit and amount
                // columns; for example, a profit sum of 25 and an amount sum of 200 give 12.5.
                ReCalcPer("profit_rate", "avg_profit_amt", "total_amt");
                ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");
                ReCalcPer("so_profit_rate", "so_profit", "so_amt");

                // Runs after the three recalculations so the footer shows the updated SumDec
                // values.
                dgvSearch.FooterPanelRefresh(false);


            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Writes 100 × (profit column sum) / (amount column sum) into the footer of the visible
        /// column named perColName; if that column is hidden or absent nothing changes, and a
        /// missing profit or amount column counts as 0.
        /// </summary>
        public void ReCalcPer(string perColName,string profitColName,string amtColName)
        {
            try
            {
                decimal decProfit, decAmt, decPer;
                foreach (DataColumnParm col in dgvSearch.ListColumn)
                {
                    // Reset for every column so values from an earlier match do not carry over.
                    decProfit = 0;
                    decAmt = 0;
                    decPer = 0;
                    if (col.IsVisiable && col.ColumnName == perColName)
                    {
                        //获取毛利
                        foreach (DataColumnParm colProfit in dgvSearch.ListColumn)
                        {
                            if (colProfit.ColumnName == profitColName)
                            {
                                decProfit = colProfit.SumDec;
                                break;
                            }
                        }
                        //获取金额字段
                        foreach (DataColumnParm colAmt in dgvSearch.ListColumn)
                        {
                            if (colAmt.ColumnName == amtColName)
                            {
                                decAmt = colAmt.SumDec;
                                break;
                            }
                        }

                        // Zero or negative amount sums give a rate of 0 and avoid dividing by
                        // zero; for example, an amount sum of -50 yields 0 even when profit is
                        // nonzero.
                        if (decAmt > 0)
                        {
                            decPer = decProfit / decAmt * 100;
                        }
                        col.SumDec = decPer;
                        // Marking the column as summed makes the footer show the computed rate,
                        // even though the column was added with false in InitGridViewColumns.
                        col.IsSum = true;
                    }

                }

            }
            catch (Exception)
            {

            }
        }
    }
}
