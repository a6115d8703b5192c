/*
 * Builds the salesperson brand commission summary report on top of FrmRptQuery by overriding three
 * of its hooks. One defines the result grid's columns, with an optional reference-profit column.
 * One presets the date range from a system parameter. One packs the on-screen filters and the
 * current branch and operator into the query parameter object.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;
namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorNewSalerBrandCommSummary : FrmRptQuery
    {
        #region 初始化
        public FrmMivotorNewSalerBrandCommSummary()
        {
            InitializeComponent();
            this.Text = "营业员品牌提成汇总";
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from stacking duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("item_brandname", "品牌名称", 100);

            dgvSearch.Add("sale_qnty", "销售数量", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.QTY, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("sale_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.MONEY, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("deduct_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.MONEY, EVMETOR.ExControls.PriceGrantType.None);
            // The rate column is formatted as PROFIT and passes false for the boolean flag that
            // the quantity and money columns set to true.
            dgvSearch.Add("deduct_rate", "提成比率", 100, EVMETOR.ExControls.AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.PROFIT, EVMETOR.ExControls.PriceGrantType.None);
            // The reference-profit column appears only when system parameter saleman_deduct_profit
            // under "000" is "1"; its default "0" leaves it out.
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                dgvSearch.Add("profit_amt", "参考毛利", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.MONEY, EVMETOR.ExControls.PriceGrantType.None);

            // This runs after every column is added, so the form's Name is applied to the complete
            // column set.
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // With the default of 30 on 15 March of a non-leap year, the start date becomes 13
            // February and the end date today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as yyyy-MM-dd, which drops the time of day. Branch and operator come
            // from global state rather than from the form's controls.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                SaleMan = ucscSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo,
                OperIDEqual = GOper.OperId,
                BrandNo=ucscBrand.Value.Trim(),
                ItemClsNo=ucscCls.Value.Trim(),
                ItemNo=ucscItem.Value.Trim()
            };
        }
        #endregion
    }
}
