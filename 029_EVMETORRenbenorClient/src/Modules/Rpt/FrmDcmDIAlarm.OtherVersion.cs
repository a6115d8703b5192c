/*
 * A report query form on FrmRptQuery that lists rows with outgoing and incoming warehouse codes
 * and names. Its overrides set up the grid columns, default the date range to end today, and pack
 * the chosen dates and two warehouse codes into a SheetQueryParamsEntity.
 */
using Newtonsoft.Json;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmDIAlarm : FrmRptQuery
    {
        public FrmDcmDIAlarm()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("branch_no", "调出仓库编码", 120);
            dgvSearch.Add("branch_name", "调出仓库名称", 140);
            dgvSearch.Add("d_branch_no", "调入仓库编码", 120);
            dgvSearch.Add("d_branch_name", "调入仓库名称", 140);
            dgvSearch.Add("work_date", "审核日期", 120);
            dgvSearch.Add("confirm_man", "业务员ID", 120);
            dgvSearch.Add("confirm_name", "业务员名称", 120);
            base.SetDataGridViewColumns(dgvSearch, this.Name);
        }


        protected override void InitControls()
        {
            // The look-back day count is read from system parameter Report_Query_day; with 30, the
            // start is 30 days before today and the end is today.
            int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The time of day is written into the text, 00:00:00 for the start and 23:59:59.997
            // for the end, so both whole days fall in range; warehouse codes are trimmed.
            return new SheetQueryParamsEntity { BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"), EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"), BranchNo = ucBranchNO.Value.Trim(), D_branchNo = ucDBranchNO.Value.Trim() };
        }
    }
}
