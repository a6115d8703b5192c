/*
 * A report query form that lists, per branch, salesperson and member card, the sales amount, gross
 * profit, profit rate and commission, plus a calculated column for commission as a share of sales.
 * Its three overrides supply the FrmRptQuery base with the grid columns, a default date range and
 * the query parameters, which are built from the two date pickers, the salesperson code and the
 * current branch.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSalerVipCommSummary : FrmRptQuery
    {
        public FrmMivotorSalerVipCommSummary()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces the title the designer assigned.
            Text = "营业员会员销售汇总";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("card_id", "会员id", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.Sale);
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.Normal);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.Right, false, GlobalFormatType.NumberFormat, PriceGrantType.Normal);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.Sale);

            // dpfm_rate is a new calculated column rather than a queried one; the iif returns 0
            // when sale_money is 0, avoiding division by zero, e.g. dpfm_amt 5 over sale_money 100
            // gives 0.05.
            dgvSearch.ListColumn.Add(new DataColumnParm
            {
                ColumnName = "dpfm_rate",
                HeadText = "提成额占销售额的百分比",
                Width = 150,
                ColumnType = ColumnType.StringType,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Right,
                GlobalFormat = GlobalFormatType.NumberFormat,
                GlobalFormatString = GVar.AmountFormat,
                CalculateType = "iif(sale_money = 0,0,dpfm_amt/sale_money)",
                IsNewColumn = true
            });

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span comes from the Report_Query_day system parameter with "30" as
            // fallback text; with 30, the start date becomes today minus 30 days.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // DateTime.ToString() formats the dates with the current culture, not the pickers'
            // yyyy-MM-dd display; the salesperson code is trimmed.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan = ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
        }
    }
}
