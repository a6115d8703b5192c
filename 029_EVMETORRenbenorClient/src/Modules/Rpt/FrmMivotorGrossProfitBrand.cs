/*
 * Builds a report grid of sales, cost and gross profit per branch and brand, split into overall,
 * POS and wholesale figures. The form derives from FrmRptQuery and overrides its hooks:
 * InitGridViewColumns defines the grid columns, InitControls sets the default date range, and
 * GetSqlWhereCondtions packs the on-screen filters into a SheetQueryParamsEntity.
 * CustomDataGridViewStyle then uses ReCalcPer to replace the footer figures of the three rate
 * columns with ratios computed from the summed profit and amount columns in the grid's DataTable
 * source.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 类别毛利
    /// </summary>
    public partial class FrmMivotorGrossProfitBrand : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorGrossProfitBrand()
        {
            InitializeComponent();
        }

        // 重写：初始化列模式
        protected override void InitGridViewColumns()
        {
            // 表格列设置
            dgvSearch.ListColumn.Clear();
            // branch_no	
            dgvSearch.Add("branch_no", "分店编码", 120);
            // 	branch_name
            dgvSearch.Add("branch_name", "分店名称", 120);
            // Item_Brand
            dgvSearch.Add("item_brand", "品牌编码", 100);
            //　Item_Brand_Name
            dgvSearch.Add("code_name", "品牌名称", 100);

            // 销售金额	Sale_Amt
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.SalePrice);
            // 销售成本	Cost_Amt
            dgvSearch.Add("avg_costamt", "销售成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CostPrice);
            // 毛利	      
            dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyRead, PriceGrantType.CostPrice);

            // Unlike the amount columns, the rate columns pass false here; their footer figure is
            // set by ReCalcPer instead.
            dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.CostPrice);
            
            // POS金额
            dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.SalePrice);
            // POS成本
            dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CostPrice);
            // POS毛利 	
            dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CostPrice);

            dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.CostPrice);

            // 批发金额		
            dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.JoinPrice);
            // 批发成本 
            dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CostPrice);
            // 批发毛利 	
            dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CostPrice);
            dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.CostPrice);


            // 设置表格的列的格式
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        // 重写：初始化控件
        protected override void InitControls()
        {
            // 默认系统时间
            // 开始时间 
            int iMivotorQDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The look-back length comes from the system parameter Report_Query_day for branch
            // "000", defaulting to "30"; with 30, the start date is today minus 30 days and the
            // end date is today.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-iMivotorQDay);
            // 结束时间
            this.ucdtEnd.DateValue = DateTime.Today; 
            
        }
 
        // 重写：设置查询条件
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // 参数赋值
            SheetQueryParamsEntity sqeParams = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                BranchArea = GVar.CBranchAearNo,
                BrandNo = this.ucsBrand.Value.Trim(), 
                BranchNo = ucBranchNo.Value.Trim(),
                OperID = GOper.OperId,
            };
            // Both dates are cut to yyyy-MM-dd, so the time part of either picker is not passed
            // on; brand and warehouse codes are trimmed, and the branch area comes from the global
            // GVar value rather than from a control.
            return sqeParams;
        }

        // 表格列样式自定义处理
        public override void CustomDataGridViewStyle()
        {
            try
            {
                // 重算百分比合计
                ReCalcPer("profit_rate", "avg_profitamt", "sale_amt");//平均毛利

                // Each call pairs a rate column with its dividend column (profit) and its divisor
                // column (amount), in that argument order.
                ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");//POS毛利率

                ReCalcPer("so_profit_rate", "so_profit", "so_amt");//批发毛利率


                // Redraws the footer so the SumDec values written by ReCalcPer are shown.
                this.dgvSearch.FooterPanelRefresh(false);

            }
            catch (Exception e)
            {
                string msg=e.Message;
            }
        }

        /// <summary>
        /// 重算百分比合计
        /// 涉及两个数相除得百分比的,合计时要重算!
        /// </summary>
        /// <param name="perColName">百分比字段名</param>
        /// <param name="profitColName">两个数相除的被除数字段名</param>
        /// <param name="amtColName">两个数相除的除数字段名</param>
        public void ReCalcPer(string perColName, string profitColName, string amtColName)
        {
            try
            {

                decimal dProfitAmt, dSaleAmt, dProfitRate;
                // Only a visible column whose name matches perColName is updated; if that column
                // is hidden, its footer value is left as it was.
                foreach (DataColumnParm item in dgvSearch.ListColumn)
                {
                    // The three totals are reset on every pass, so a matched column never inherits
                    // figures from an earlier iteration.
                    dProfitAmt = 0;
                    dSaleAmt = 0;
                    dProfitRate = 0;
                    if (item.IsVisiable && item.ColumnName == perColName)
                    {
                        // Compute with an empty filter sums the column over every row of the
                        // DataTable, and TryDec turns the result into a decimal.
                        dProfitAmt = SIString.TryDec(this.dgvSearch.DtSource.Compute(
                            string.Format("SUM({0})", profitColName), ""
                            ));
                        // 销售金额
                        dSaleAmt = SIString.TryDec(this.dgvSearch.DtSource.Compute(
                            string.Format("SUM({0})", amtColName), ""
                            ));

                        // A zero or negative amount total leaves the rate at 0, which avoids a
                        // division by zero.
                        if (dSaleAmt > 0)
                        {
                            // The ratio is scaled to a percentage; for example, a profit total of
                            // 250 against an amount total of 1000 gives 25.
                            dProfitRate = (dProfitAmt / dSaleAmt) * 100;
                        }
                        // The footer shows this recomputed ratio rather than a sum of the per-row
                        // rates, because adding percentages across rows does not give the overall
                        // rate.
                        item.SumDec = dProfitRate;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
