/*
 * Builds a salesperson item commission report screen on the report-query base form by overriding
 * three of its hooks. InitGridViewColumns defines the result grid, and InitControls presets a date
 * window from a system parameter. GetSqlWhereCondtions packs the filter controls from the designer
 * part into a SheetQueryParamsEntity. Results are restricted to the current branch and operator,
 * whatever the user picks.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 营业员商品提成查询
    /// </summary>
    public partial class FrmMivotorNewSalerItemCommDetail : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorNewSalerItemCommDetail()
        {
            // InitializeComponent must run first, because it creates the date and search-code
            // controls that the overrides below read.
            InitializeComponent();
            this.Text = "营业员商品提成汇总";
        }

        #region Base Methods

        /// <summary>
        /// Set the grid columns which you want to show.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps repeated calls from stacking duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "品名", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true,
                             EVMETOR.ExControls.GlobalFormatType.QUANTITY, EVMETOR.ExControls.PriceGrantType.SALE);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true,
                             EVMETOR.ExControls.GlobalFormatType.AMOUNT, EVMETOR.ExControls.PriceGrantType.SALE);
            dgvSearch.Add("deduct_amt", "提成金额", 100, AlignmentMethod.Right, true,
                             EVMETOR.ExControls.GlobalFormatType.AMOUNT, EVMETOR.ExControls.PriceGrantType.SALE);
            dgvSearch.Add("deduct_rate", "提成比率", 100, AlignmentMethod.Right, false,
                             EVMETOR.ExControls.GlobalFormatType.RATE, EVMETOR.ExControls.PriceGrantType.SALE);
            // The reference profit column appears only when system parameter saleman_deduct_profit
            // is exactly "1"; a missing parameter falls back to "0" and hides it.
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                dgvSearch.Add("profit_amt", "参考毛利", 100, AlignmentMethod.Right, true,
                                EVMETOR.ExControls.GlobalFormatType.AMOUNT, EVMETOR.ExControls.PriceGrantType.SALE);
            }
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        /// <summary>
        /// Init controls
        /// </summary>
        protected override void InitControls()
        {
            // The look-back window comes from Report_Query_day, defaulting to "30"; with 30 the
            // start date becomes today minus 30 days at midnight, and the end date is today.
            int iDayQry = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDayQry);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// get where condition.
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are formatted to whole days, dropping any time of day. Search-code values are
            // trimmed, so an untouched picker sends the empty string it was initialised with.
            // BranchNo and OperIDEqual come from the session globals, not from the form.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity()
                                                {
                                                    BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                                                    EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                                                    SaleMan = ucscSaleMan.Value.Trim(),
                                                    BranchNo = GVar.BranchNo,
                                                    OperIDEqual = GOper.OperId,
                                                    BrandNo = ucscBrand.Value.Trim(),
                                                    ItemClsNo = ucscCls.Value.Trim(),
                                                    ItemNo = ucscItem.Value.Trim()
                                                };
            return entity;
        }

        #endregion
    }
}
