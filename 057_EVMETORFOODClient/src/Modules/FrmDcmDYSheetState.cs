/*
 * Serves the requisition-sheet status query. It overrides three FrmRptQuery hooks: one defines the
 * result grid columns, one presets the date pickers, and one packs the date range and both branch
 * codes into a SheetQueryParamsEntity for the base form.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 要货单状态查询
    /// </summary>
    public partial class FrmDcmDYSheetState : FormBase.FrmRptQuery
    {
        public FrmDcmDYSheetState()
        {
            InitializeComponent();
        }


        protected override void InitGridViewColumns()
        {
            // Existing columns are cleared first, so a repeated call rebuilds the list instead of
            // appending duplicates.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "发货分店编码", 120);
            dgvSearch.Add("branch_name", "发货分店名称", 140);
            dgvSearch.Add("d_branch_no", "要货仓库编码", 120);
            dgvSearch.Add("d_branch_name", "要货仓库名称", 140);
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("work_date", "审核日期", 120);
            dgvSearch.Add("order_status", "状态", 120);
            dgvSearch.Add("valid_date", "有效期", 120);
            dgvSearch.Add("in_flag", "到货状态", 80);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }


        protected override void InitControls()
        {
            // The window length comes from the system parameter Report_Query_day, with "30" passed
            // as its default; with 30, the range runs from 30 days before today to today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates become whole-day bounds: day D starts at 00:00:00 and ends at
            // 23:59:59.997, so the full last day is included. Empty branch controls yield empty
            // strings.
            SheetQueryParamsEntity condEntity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim()
            };
            return condEntity;
        }

    }
}
