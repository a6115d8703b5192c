/*
 * Defines a report query form that shows gross profit per branch and item category, built on
 * FrmRptQuery by overriding its hooks. It builds the grid columns, sets a default date range from
 * a system parameter, and packs the date, category, branch and operator filters into a
 * SheetQueryParamsEntity. After data is bound, it recalculates the footer value of each visible
 * rate column as summed profit divided by summed amount, because adding up per-row percentages
 * would give a wrong total.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 01.07.	类别毛利（按分店）
    ///功  能： 类别毛利查询(按分店)
    /// </summary>
    public partial class FrmMivotorGrossProfitCls : FrmRptQuery
    {
     
        public FrmMivotorGrossProfitCls()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that repeated initialisation does not add the
            // same columns twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Sale);
            dgvSearch.Add("avg_costamt", "销售成本", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Allot);
            dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.Left, true, GlobalFormatType.Number, PriceGrantType.Allot);
            // Rate columns pass false where the amount columns pass true, and their footer values
            // are set by ReCalcPer through SumDec instead.
            dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.Left, false, GlobalFormatType.Percent, PriceGrantType.Allot);
            dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Sale);
            dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Allot);
            dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Allot);
            dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.Left, false, GlobalFormatType.Percent, PriceGrantType.Allot);
            dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Purchase);
            dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Allot);
            dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.Left, true, GlobalFormatType.Money, PriceGrantType.Allot);
            dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.Left, false, GlobalFormatType.Percent, PriceGrantType.Allot);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);               
        }

        protected override void InitControls()
        {
            //初始化时间
            int searchDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // With the fallback parameter value "30", the start date is 30 days before today and
            // the end date is today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-searchDay);
            ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity whereCondition = new SheetQueryParamsEntity();
            // Both dates are sent as date-only strings, so the time part of the end picker
            // (23:59:59 in the designer) is not passed on.
            whereCondition.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd");
            whereCondition.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd");
            // The category code is trimmed, and an empty picker yields an empty string.
            whereCondition.ItemClsNo = ucsCls.Value.Trim();
            whereCondition.BranchNo = ucBranchNo.Value.Trim();
            whereCondition.OperID = EVMETOR.Renbenor.Common.Global.GOper.OperId;


            return whereCondition;
        }
        /// <summary>
        /// 自定义DataGridView样式(由于现有的DataGridView的列隐藏或显示无法提供总计的实时计算，否则会出现重复计算，
        /// 为了能正确显示就重写OnColumnDataBindingComplete事件来计算还没有绑定的列这样能保证用户看到的数据和列时正确的
        /// (因为OnColumnDataBindingComplete事件是只有绑定了数据源后先出发的，之后才会执行页脚的计算，内部计算架构那些千万不要轻易去破坏))
        /// 
        /// </summary>
        public override void CustomDataGridViewStyle()
        {
            try
            {

                // Each call pairs a rate column with its own profit column and amount column.
                ReCalcPer("profit_rate", "avg_profitamt", "sale_amt");
                ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");
                ReCalcPer("so_profit_rate", "so_profit", "so_amt");
                //基类的方法：刷新一次Footer panel 位置
                this.dgvSearch.FooterPanelRefresh(false);

            }
            catch (Exception ex)
            {
                string aa = ex.Message;
            }
        }

        public void ReCalcPer(string perColName, string profitColName, string amtColName)
        {
            try
            {
                Decimal p;
                Decimal sale;
                Decimal w;
                foreach (DataColumnParm tmpColum in dgvSearch.ListColumn)
                {
                    p = 0;
                    sale = 0;
                    w = 0;
                    // Only a rate column that is currently visible gets a new footer value, and
                    // hidden ones keep whatever SumDec they had.
                    if (tmpColum.IsVisiable && tmpColum.ColumnName == perColName)
                    {
                        // DataTable.Compute with an empty filter sums every row of the bound
                        // source, not just a filtered view.
                        p = SIString.TryDec(dgvSearch.DtSource.Compute(string.Format("SUM({0})", profitColName), ""));
                        sale = SIString.TryDec(dgvSearch.DtSource.Compute(string.Format("SUM({0})", amtColName), ""));
                        // The guard avoids division by zero, so a zero or negative amount total
                        // leaves the rate at 0.
                        if (sale > 0)
                        {
                            // For example, a profit of 250 over a sales total of 1000 gives (250 /
                            // 1000) * 100 = 25.
                            w = (p / sale) * 100;
                        }
                        // The new value is written into the column's footer sum, which the footer
                        // refresh in CustomDataGridViewStyle then displays.
                        tmpColum.SumDec = w;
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
