/*
 * Report query form for per-category sales totals: it collects a date range and item, category,
 * brand, supplier and branch filters, and shows sales, return and gift quantities and amounts per
 * category. It overrides three hooks of FrmRptQuery: one builds the grid columns, one sets the
 * default date range, and one packs the filter controls into a SheetQueryParamsEntity.
 */
using EVMETOR.FOOD.Client.FormBase;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorItemClsSummary : FrmRptQuery
    {
        public FrmMivotorItemClsSummary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clear first so the column list is rebuilt from scratch rather than appended to.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("item_clsno_grandfather", "一级类别", 120);
            dgvSearch.Add("item_clsno_father", "二级类别", 120);
            dgvSearch.Add("item_clsno", "类别编码", 120);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            // Numeric columns are right-aligned, formatted as quantity or money, and tagged Counts
            // or Amount to match.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Counts);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Amount);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Counts);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Amount);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Counts);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Amount);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.Counts);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Amount);

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Reads the Report_Query_day system parameter under "000", with "30" as the default
            // text, and converts it to an int.
            int rptDays = SIString.TryInt(EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // Subtracts rptDays from today: with 30, the start date is 30 days before today.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(0 - rptDays);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are passed through DateTime.ToString(), so their text follows the current
            // culture; code fields are trimmed, and BranchNo comes from a control the designer
            // disables and presets to "000".
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BrandNo = ucscPPNo.Value.Trim(),
                SupcustNo = ucscSupcustNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };
        }
    }
}
