/*
 * Fills in the hooks of the FrmRptQuery base report form for a sheet status query: it defines the
 * result grid's nine columns, presets the date range and branch filter, and turns the filter
 * controls into a SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 要货单执行状态
    /// </summary>
    public partial class FrmDcmDYSheetState : FrmRptQuery
    {
        public FrmDcmDYSheetState()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化表头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first stops repeated calls from appending duplicate columns.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "要货仓库编码", 120);
            this.dgvSearch.Add("branch_name", "要货仓库名称", 140);
            this.dgvSearch.Add("d_branch_no", "发货分店编码", 120);
            this.dgvSearch.Add("d_branch_name", "发货仓库名称", 140);
            this.dgvSearch.Add("sheet_no", "单号", 120);
            this.dgvSearch.Add("work_date", "审核日期", 120);
            this.dgvSearch.Add("order_status", "状态", 120);
            this.dgvSearch.Add("valid_date", "有效期", 120);
            this.dgvSearch.Add("in_flag", "到货状态", 80);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化状态控件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length comes from the "Report_Query_day" system parameter with "30" as
            // fallback; for 30 the start date becomes today minus 30 days.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);// 默认开始日期为参数设定的天数前
            ucdtEnd.DateValue = DateTime.Today;
            ucDBranchNO.Value = GVar.BranchNo;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Start is pinned to midnight and end to 23:59:59.997 so the whole end day is
            // included, e.g. 2013-01-02 runs to that day's last moment; both codes are trimmed of
            // spaces.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                D_branchNo = ucDBranchNO.Value.Trim(),
                SheetNo = ucSheetNo.Value.Trim()
            };
        }
    }
}
