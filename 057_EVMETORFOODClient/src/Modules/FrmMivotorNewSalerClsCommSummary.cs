/*
 * Builds the salesperson commission summary by item category as a report form on top of
 * FrmRptQuery, overriding three of its hooks. InitGridViewColumns defines the result grid,
 * InitControls sets the default date range, and GetSqlWhereCondtions packs the on-screen filters
 * plus session branch and operator into a SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorNewSalerClsCommSummary : FrmRptQuery
    {
        public FrmMivotorNewSalerClsCommSummary()
        {
            InitializeComponent();
            this.Text = "营业员类别提成汇总";
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding each column twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.PRICE, EVMETOR.ExControls.PriceGrantType.BACKGROUND);
            dgvSearch.Add("sale_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MONEY, EVMETOR.ExControls.PriceGrantType.BACKGROUND);
            dgvSearch.Add("deduct_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MONEY, EVMETOR.ExControls.PriceGrantType.BACKGROUND);
            dgvSearch.Add("deduct_rate", "提成比率", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.RATE, EVMETOR.ExControls.PriceGrantType.BACKGROUND);

            // The profit column appears only when the system parameter saleman_deduct_profit
            // equals "1"; "0" is passed as the fallback value.
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                dgvSearch.Add("profit_amt", "参考毛利", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MONEY, EVMETOR.ExControls.PriceGrantType.BACKGROUND);
            }

            //设置字段列显示格式
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // With the parameter at "30", today 15th, the start date becomes the 15th of the
            // previous month minus one day's offset, i.e. 30 days back, and the end date is today.
            int defaultDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-defaultDay);
            ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity result = new SheetQueryParamsEntity();
            // Formatting to yyyy-MM-dd drops any time part, such as the one the end picker is
            // given at design time.
            result.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd");
            result.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd");
            // Values are trimmed; an unchosen filter passes an empty string.
            result.SaleMan = this.ucscSaleMan.Value.Trim();//营业员
            // Branch and operator come from the login session, not from any control on the form.
            result.BranchNo = GVar.BranchNo;
            result.OperIDEqual = GOper.OperId;
            result.BrandNo = this.ucscBrand.Value.Trim();
            result.ItemClsNo = this.ucscCls.Value.Trim();
            result.ItemNo = this.ucscItem.Value.Trim();
            return result;
        }
    }
}
