/*
 * Builds a report query form that lists sheets with their source and destination warehouses, audit
 * date and operator, filtered by a date range and two warehouse codes. The overrides supply the
 * grid columns, the default dates and, from the controls' current values, the query condition
 * object.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// <!--要货单状态-->
    /// </summary>
    public partial class FrmDcmDIAlarm : FormBase.FrmRptQuery
    {
        #region --构造函数--
        /// <summary>
        /// <!--构造函数-->
        /// </summary>
        public FrmDcmDIAlarm()
        {
            InitializeComponent();
        }
        #endregion

        #region --重载--
        /// <summary>
        /// <!--绑定查询切换列-->
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that a repeated call does not add every column
            // twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("branch_no", "调出仓库编码", 120);
            dgvSearch.Add("branch_name", "调出仓库名称", 140);
            dgvSearch.Add("d_branch_no", "调入仓库编码", 120);
            dgvSearch.Add("d_branch_name", "调入仓库名称", 140);
            dgvSearch.Add("work_date", "审核日期", 120);
            dgvSearch.Add("confirm_man", "业务员ID", 120);
            dgvSearch.Add("confirm_name", "业务员名称", 120);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// <!--初始化控件默认值-->
        /// </summary>

        protected override void InitControls()
        {
            // The look-back in days comes from system parameter Report_Query_day, with "30" as the
            // fallback; for 30, the start date becomes today minus 30 days.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// <!--获取查询条件-->
        /// </summary>
        /// <returns><!--查询条件--></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Start is fixed to midnight and end to 23:59:59.997, so whole days are covered
            // whatever time the pickers hold; an end of 2013-01-02 gives 2013-01-02 23:59:59.997.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = this.ucBranchNO.Value.Trim(),
                D_branchNo = this.ucDBranchNO.Value.Trim()
            };
        }
        #endregion
    }
}
