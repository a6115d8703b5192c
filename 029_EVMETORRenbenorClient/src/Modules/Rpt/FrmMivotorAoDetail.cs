/*
 * Builds a report query form that lists fee entries for the global branch number over a date
 * range. Each row shows the sheet number, amount, handler, audit date and memos. Its base-form
 * hooks build the grid columns, default the dates from a system parameter, and collect the filters
 * into a query parameter object.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;

using System.Windows.Forms;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorAoDetail : Client.FormBase.FrmRptQuery
    {
        #region InitForm

        public FrmMivotorAoDetail()
        {
            InitializeComponent();
        }


        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 80);
            dgvSearch.Add("fee_code", "费用编码", 60);
            dgvSearch.Add("fee_name", "费用名称", 100);
            dgvSearch.Add("sheet_no", "单号", 160);
            // Amount is right-aligned with price formatting, and the audit date column is centred
            // in long date format.
            dgvSearch.Add("fee_amount", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price);
            dgvSearch.Add("order_man", "经手人", 120);
            dgvSearch.Add("work_date", "审核日期", 150, AlignmentMethod.Center, false, GlobalFormatType.DateLong);
            dgvSearch.Add("memo", "备注", 120);
            dgvSearch.Add("detail_memo", "明细备注", 100);

            SetDataGridViewColumns(dgvSearch, Name, 1);
        }


        protected override void InitControls()
        {
            int querryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-querryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity model = new SheetQueryParamsEntity();
            // Both dates are passed as DateTime.ToString() text, so the format follows the current
            // culture and keeps the control's time part rather than fixing day start and end.
            model.BeginDate = ucdtStart.DateValue.ToString();
            model.EndDate = ucdtEnd.DateValue.ToString();
            // The branch filter comes from the global branch number, not from a control on this
            // form.
            model.BranchNo = Global.GVar.BranchNo;
            // The fee-code control is hidden in the designer and starts as an empty string.
            model.FeeCode = ucFeeCode.Value.Trim();

            return model;
        }  

        #endregion
    }
}
