/*
 * Report query form for sales by item category and time slot. It lays out the result grid, sets a
 * default date range from a system parameter, and builds a SheetQueryParamsEntity from the date,
 * category and branch inputs for the FrmRptQuery base class. The designer disables the branch
 * input and sets it to "000", so the branch filter stays "000" unless other code changes it.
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
    public partial class FrmMivotorHourAnalyzeByCls : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmMivotorHourAnalyzeByCls()
        {
            InitializeComponent();
            // This replaces the caption the designer set, so it has to run after
            // InitializeComponent.
            this.Text = "类别─时段分析";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("hour_leve", "时段", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("qnty", "数量", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.QnyFormat, EVMETOR.ExControls.PriceGrantType.NONE);
            dgvSearch.Add("sale_amt", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.SALE_PRICE);

            dgvSearch.Add("promotion_sale_amt", "折让品销售额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.SALE_PRICE);
            // This share column passes false for the flag that every amount column here passes as
            // true.
            dgvSearch.Add("prom_percent", "折让品占销比", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, false, EVMETOR.ExControls.GlobalFormatType.PRateFormat, EVMETOR.ExControls.PriceGrantType.SALE_PRICE);

            dgvSearch.Add("discount_amt", "让利金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.SALE_PRICE);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }
        protected override void InitControls()
        {
            //模拟30天
            int paramValue = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The day count comes from system parameter Report_Query_day for branch "000", with
            // "30" as the default. With 30, the start date is 30 days before today. Because the
            // value is subtracted from zero, a negative setting would put the start date after
            // today.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(0 - paramValue);
            this.ucdtEnd.DateValue = DateTime.Today;


        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are sent as DateTime.ToString(), so their text follows the current
            // culture. Trim needs both picker Values to be non-null.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ItemClsNo = this.ucClsNo.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim()
            };
        }




    }
}
