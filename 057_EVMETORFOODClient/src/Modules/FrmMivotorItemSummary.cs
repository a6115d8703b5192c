/*
 * Builds the retail summary-by-item report form on FrmRptQuery, in the same way as the category
 * summary but with item-level columns and one extra filter. InitGridViewColumns lays out item
 * identity, average price, and sale, return, gift and subtotal figures, followed by the category.
 * InitControls sets the date range from a system parameter. GetSqlWhereCondtions gathers the
 * designer's filter controls, including the build-days box, into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 零售商品汇总
    /// </summary>
    public partial class FrmMivotorItemSummary : FrmRptQuery
    {
        /// <summary>
        /// 零售商品汇总
        /// </summary>
        public FrmMivotorItemSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化DataGridView列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Cleared first so a repeated call does not append duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subname", "简称", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            // The average price is the only numeric column added with false as the fifth argument,
            // and it uses SalePrice formatting instead of Price.
            dgvSearch.Add("sale_price", "平均售价", 100, AlignmentMethod.TopRight, false, GlobalFormatType.SalePrice, PriceGrantType.T);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);

            // Category code and name come after the figures here, while in the category summary
            // they lead the row.
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件(子类重载实现)
        /// </summary>
        protected override void InitControls()
        {
            // The start date is today minus the Report_Query_day parameter read under "000", with
            // default text "30"; a value of 7 gives a seven-day look-back that ends today.
            int RepDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-RepDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The build-days box accepts integers only, holds at most three characters and starts
            // at "0", which its label says means no day limit; its parsed number travels in
            // OrderStatus. Both dates are passed as culture-dependent DateTime.ToString() text.
            return new SheetQueryParamsEntity
            {
                 BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BrandNo = ucscPPNo.Value.Trim(),
                SupcustNo = ucscSupcustNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                OrderStatus = SIString.TryInt(txtBuildDays.Text)
            };
        }

       
    }
}
