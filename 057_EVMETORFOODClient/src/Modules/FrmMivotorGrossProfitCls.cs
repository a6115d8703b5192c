/*
 * Gross profit report form built on FrmRptQuery, listing sales, cost, profit and profit rate per
 * branch and item class, split into total, POS and wholesale figures. It overrides the base form's
 * hooks: InitGridViewColumns defines the result columns, InitControls sets the default date range,
 * and GetSqlWhereCondtions turns the date, class and branch pickers into a SheetQueryParamsEntity.
 * CustomDataGridViewStyle then rebuilds the three footer profit rates from the summed profit and
 * amount columns through ReCalcPer.
 */
using EVMETOR.FOOD.Base;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 描述：类别毛利表
    /// 时间：2013-04-16
    /// </summary>
    public partial class FrmMivotorGrossProfitCls : FormBase.FrmRptQuery
    {
        public FrmMivotorGrossProfitCls()
        {
            InitializeComponent();
        }

        #region 数据查询
        /// <summary>
        /// 初始化查询表格字段
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first means ListColumn holds only the columns added below, even if this
            // method runs more than once.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // Amount, cost and profit columns pass true for the flag that ReCalcPer later sets on
            // rate columns as IsSum. The four rate columns pass false, and ReCalcPer fills their
            // footers itself.
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_1);
            dgvSearch.Add("avg_costamt", "销售成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_0);
            dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal1, PriceGrantType.price_0);
            dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.price_0);
            dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_1);
            dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_0);
            dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_0);
            dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.price_0);
            dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_2);
            dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_0);
            dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal2, PriceGrantType.price_0);
            dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.price_0);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        protected override void InitControls()
        {

            // The look-back length comes from the Report_Query_day system parameter under "000",
            // defaulting to "30". With 30, the start date is today minus 30 days and the end date
            // is today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 重写外部查询条件获取方式
        /// </summary>
        /// <returns>SQl查询条件</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as yyyy-MM-dd strings, so any time of day on the pickers is dropped.
            // Class and branch codes are trimmed before use.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                ItemClsNo = ucsCls.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                OperID = GOper.OperId,
            };
        }

        /// <summary>
        /// 重写自定义数据表格样式
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            try
            {
                //重新计算毛利率
                ReCalcPer("profit_rate", "avg_profitamt", "sale_amt");
                // Each rate is rebuilt from the footer totals rather than from a sum of row rates.
                // Adding row percentages would give a meaningless figure.
                ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");
                ReCalcPer("so_profit_rate", "so_profit", "so_amt");

                // Runs after all three ReCalcPer calls, so the footer shows the new SumDec values.
                dgvSearch.FooterPanelRefresh(false);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 重新计算毛利率
        /// </summary>
        /// <param name="perColName"></param>
        /// <param name="profitColName"></param>
        /// <param name="amtColName"></param>
        public void ReCalcPer(string perColName, string profitColName, string amtColName)
        {
            try
            {
                decimal ProfitSum = 0;
                decimal AmtSum = 0;
                decimal Per = 0;
                // Every column is scanned, but only a visible column named perColName is changed.
                // A hidden rate column keeps whatever footer value it had.
                foreach (DataColumnParm Parm in dgvSearch.ListColumn)
                {
                    // The totals are reset for each column, so values found for one match never
                    // carry into the next.
                    ProfitSum = 0;
                    AmtSum = 0;
                    Per = 0;
                    //获取重新计算的列
                    if (Parm.IsVisiable && Parm.ColumnName == perColName)
                    {
                        //获取毛利列的汇总
                        foreach (DataColumnParm Parm2 in dgvSearch.ListColumn)
                        {
                            if (Parm2.ColumnName == profitColName)
                            {
                                // The first column with this name supplies the total. If no column
                                // matches, ProfitSum stays 0 and the rate becomes 0.
                                ProfitSum = Parm2.SumDec;
                                break;
                            }
                        }

                        //获取金额列的汇总
                        foreach (DataColumnParm Parm1 in dgvSearch.ListColumn)
                        {
                            if (Parm1.ColumnName == amtColName)
                            {
                                AmtSum = Parm1.SumDec;
                                break;
                            }
                        }

                        //用毛利除以金额，得出毛利率
                        if (AmtSum > 0)
                        {
                            // Example: profit total 25 over amount total 200 gives 25 / 200 * 100
                            // = 12.5. When the amount total is zero or negative, this line is
                            // skipped and Per stays 0, so there is no division by zero.
                            Per = ProfitSum / AmtSum * 100;
                        }

                        //将重新计算的值赋回给汇总列
                        Parm.SumDec = Per;
                        // Marking the rate column as summed makes the footer show the computed
                        // rate.
                        Parm.IsSum = true;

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
