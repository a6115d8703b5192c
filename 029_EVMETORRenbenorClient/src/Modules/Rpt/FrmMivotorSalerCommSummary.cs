/*
 * Sets up the salesperson commission summary report form. The grid shows branch, salesperson,
 * sales, gross profit and commission, plus one computed commission-to-sales column. The start date
 * defaults to a number of days back taken from a system parameter. The query parameters carry the
 * date range, the chosen salesperson, the current branch and a commission rate typed by the user.
 * These are overrides of FrmRptQuery hooks, so the base form controls when they run.
 */
using EVMETOR.Renbenor.BLL;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSalerCommSummary : FrmRptQuery
    {
        public FrmMivotorSalerCommSummary()
        {
            InitializeComponent();

            this.Text = "营业员销售提成汇总";
        }

        protected override void InitGridViewColumns()
        {
            // The list is cleared before columns are added, so rebuilding does not duplicate them.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("sale_id", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 100);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_2f, PriceGrantType.All);
            // The gross-profit columns use the longer Add overload and PriceGrantType.Buy, while
            // the sales and commission amounts use PriceGrantType.All.
            this.dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_2f, PriceGrantType.Buy);
            this.dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.Right, false, GlobalFormatType.Percentage_2f, PriceGrantType.Buy);
            this.dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_2f, PriceGrantType.All);
            // The commission ratio is not read from the data; CalculateType derives it from each
            // row. The iif returns 0 when sale_money is 0, which avoids dividing by zero. For
            // dpfm_amt 50 and sale_money 1000 it yields 0.05, which is formatted with
            // Percentage_2f.
            this.dgvSearch.ListColumn.Add(new DataColumnParm
            {
                ColumnName = "dpfm_rate",
                HeadText = "提成额占销售额的百分比",
                Width = 150,
                ColumnType = ColumnType.String,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Right,
                GlobalFormat = GlobalFormatType.Percentage_2f,
                GlobalFormatString = GVar.AmountFormat,
                CalculateType = "iif(sale_money = 0,0,dpfm_amt/sale_money)",
                IsNewColumn = true
            });

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Uses the same Report_Query_day look-back with a "30" default. For 7, the start date
            // is today minus 7 days and the end date is today.
            int intDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-intDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        //查询方法
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity qryParam = new SheetQueryParamsEntity();
            qryParam.BeginDate = ucdtStart.DateValue.ToString();
            qryParam.EndDate = ucdtEnd.DateValue.ToString();
            qryParam.SaleMan = this.ucscOperId.Value.Trim();
            // The branch comes from the global GVar.BranchNo, since this form has no branch
            // picker.
            qryParam.BranchNo = GVar.BranchNo;
            // The rate text defaults to "0.00" in the designer. The form's label says a rate of
            // zero means the item or category rate is used instead.
            qryParam.Rate = SIString.TryDec(this.txtRate.Text.Trim());

            return qryParam;
        }
    }
}
