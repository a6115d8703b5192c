/*
 * Builds the query form for the till reconciliation report on top of FrmRptQuery, which calls
 * these overrides to set up the grid, seed the filters and collect the query parameters.
 * InitGridViewColumns defines nine result columns by data field name. InitControls resets both
 * date pickers. GetSqlWhereCondtions packs the start and end time, cashier code and branch code
 * into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorPOSPay : FrmRptQuery
    {
        public FrmMivotorPOSPay()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("pos_no", "收银机", 150);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("oper_date", "对账日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.NULL_GRANT);
            dgvSearch.Add("start_time", "首笔交易", 120, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.NULL_GRANT);
            dgvSearch.Add("end_time", "末笔交易", 120, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.NULL_GRANT);
            dgvSearch.Add("sale_amt", "交易金额(折人民币)", 150, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.NULL_GRANT);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // DateTime.Today and its Date are both midnight, so the default range is one instant
            // until the user moves the end time.
            ucdtStart.DateValue = DateTime.Today.Date;
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go out as text: a start of 4 Dec 2012 00:00 becomes "2012-12-04 " +
            // "00:00:00", giving "2012-12-04 00:00:00". Trim needs non-null Value on both code
            // controls, which the designer sets to "000" and "".
            SheetQueryParamsEntity queryParams = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd ") + ucdtStart.DateValue.TimeOfDay.ToString(),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + ucdtEnd.DateValue.TimeOfDay.ToString(), 
                OperID = ucscOperId.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
              
            };

            return queryParams;
        }
    }
}
