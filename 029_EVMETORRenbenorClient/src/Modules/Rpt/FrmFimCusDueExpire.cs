/*
 * Report form for customer accounts that fall due. It replaces the designer title, lays out the
 * result grid, seeds the date range from a system parameter and turns the filter controls into a
 * SheetQueryParamsEntity. The three methods override FrmRptQuery hooks, so the base form decides
 * when they run and what it does with the grid layout and the returned parameters.
 */
using System;
using System.Windows.Forms;

using ExControls = EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmFimCusDueExpire : FrmRptQuery
    {
        #region constructor

        public FrmFimCusDueExpire()
        {
            InitializeComponent();
            // Assigned after InitializeComponent so it overrides the title the designer sets.
            Text = "到期帐款";
        }

        #endregion

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // duplicates.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);

            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("voucher_no", "单号", 150);
            // The three amount columns share right alignment, sum-amount formatting and the cost
            // price grant; the two date columns below differ only in centring, date format and a
            // false flag.
            dgvSearch.Add("should_amt", "应收金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GlobalSumAmt, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("already_amt", "已收金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GlobalSumAmt, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("remain_amt", "未收金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GlobalSumAmt, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("ralvibex_date", "结算日期", 120, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("pay_date", "最近收款日期", 120, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.Cost);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The parameter is read with "30" passed as its default text; for a value of 30 the
            // range becomes today minus 30 days up to today.
            int reportqueryDay = SIString.TryInt(  GCommonBll.GetSysParm( "000", "Report_Query_day", "30" ) );
            ucdtStart.DateValue = System.DateTime.Today.AddDays( -reportqueryDay );
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqpEntity = new SheetQueryParamsEntity();
            // The fixed time text makes the range cover whole days whatever time the pickers hold,
            // ending at 23:59:59.997 on the end date.
            sqpEntity.BeginDate = ucdtStart.DateValue.ToString( "yyyy-MM-dd 00:00:00" );
            sqpEntity.EndDate = ucdtEnd.DateValue.ToString( "yyyy-MM-dd 23:59:59.997" );
            sqpEntity.CustomerNo = ucscSupcustNo.Value.Trim();
            sqpEntity.CustomerArea = ucscCustomerArea.Value.Trim();
            // The branch comes from the global session value, not from any control on this form.
            sqpEntity.BranchNo = GVar.BranchNo;
            return sqpEntity;
        }
    }
}
