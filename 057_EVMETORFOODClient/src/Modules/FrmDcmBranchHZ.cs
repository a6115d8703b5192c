/*
 * Builds a report of transfers between branches by overriding hooks of the report-query base form.
 * One hook defines the grid columns, one sets the default date range, and one turns the filter
 * controls into a query parameter object.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmDcmBranchHZ : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmDcmBranchHZ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Existing columns are cleared first so that a repeated call doesn't add duplicates. The
        /// amount columns carry the dispatch-price and in-price grant types, while the quantity
        /// columns carry none.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "调出分店编码", 120);
            dgvSearch.Add("branch_name", "调出分店名称", 140);
            dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            dgvSearch.Add("mo_qty", "调出数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Decimal, PriceGrantType.None);
            dgvSearch.Add("mo_amt", "调出金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Decimal, PriceGrantType.DispatchPrice);
            dgvSearch.Add("mi_qty", "调入数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Decimal, PriceGrantType.None);
            dgvSearch.Add("mi_amt", "调入金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Decimal, PriceGrantType.InPrice);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back comes from a system parameter that falls back to "30". With 30, the
            // start is today minus 30 days and the end is today, replacing the designer-set dates.
            int reportDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-reportDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start is pinned to midnight and the end to the last moment of its day, so the
            // same date in both fields covers that whole day.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim()
            };
        }
    }
}
