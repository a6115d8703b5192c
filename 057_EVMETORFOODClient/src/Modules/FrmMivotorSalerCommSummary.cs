/*
 * Report query form that sums salesperson sales and commission for the current branch. It lays out
 * the grid columns, sets a default date range from the Report_Query_day system parameter, and
 * builds the query parameters from the two date pickers and the salesperson picker. The branch
 * comes from GVar.BranchNo, not from a control on the form.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSalerCommSummary : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmMivotorSalerCommSummary()
        {
            InitializeComponent();
            // This replaces the designer caption, so it must come after InitializeComponent.
            this.Text = "营业员销售提成汇总";
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("sale_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.SALE_PRICE);
            // The profit columns use the overload with two extra booleans (false, true) and the
            // COST_PRICE grant type. The sales and commission columns use SALE_PRICE.
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.COST_PRICE);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.PRateFormat, EVMETOR.ExControls.PriceGrantType.COST_PRICE);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.SALE_PRICE);
            // This column is 150 wide instead of 100 to fit its long header.
            dgvSearch.Add("dpfm_rate", "提成额占销售额的百分比", 150, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.PRateFormat, EVMETOR.ExControls.PriceGrantType.SALE_PRICE);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }
        protected override void InitControls()
        {
            //模拟30天
            int paramValue = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // With the default value of 30, the range runs from 30 days before today up to today.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(0 - paramValue);
            this.ucdtEnd.DateValue = DateTime.Today;


        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // SaleMan is trimmed, so a salesperson code with spaces around it is sent without
            // them. An empty picker gives an empty string.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                SaleMan = this.ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo         //当前机构
            };

        }



    }
}
