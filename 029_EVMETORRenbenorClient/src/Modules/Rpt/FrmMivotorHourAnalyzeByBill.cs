/*
 * Hourly customer-traffic report form built on FrmRptQuery, filling in its column, control-default
 * and query-parameter overrides. The grid shows hour band, customer count, sales amount and
 * average bill price. The date range defaults to a window read from a system parameter, and a
 * query takes its dates and branch code from the condition controls.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{    
    public partial class FrmMivotorHourAnalyzeByBill : FrmRptQuery
    {
        public FrmMivotorHourAnalyzeByBill()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the caption the designer assigns.
            this.Text = "客单─时段分析";
        }

        #region 窗体初始设置

        /// <summary>
        /// 初始化列表的栏位
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Cleared first so a repeated call does not append duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("hour_leve", "时段", 100);
            dgvSearch.Add("count", "客流量", 100, AlignmentMethod.Right, true, GlobalFormatType.IntFormatType);
            dgvSearch.Add("sale_amt", "销售额", 100, AlignmentMethod.Right, true, GlobalFormatType.PriceFormatType5, PriceGrantType.SaleAmount);
            dgvSearch.Add("bill_price", "客单价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceFormatType5, PriceGrantType.SaleAmount);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        #endregion

        #region 初始化控件

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // Reads Report_Query_day for branch "000", falling back to "30"; for 30, start becomes
            // today minus 30 days.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 设置查询参数
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates use default ToString, not the yyyy-MM-dd display format; the branch code is
            // trimmed of padding.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                BranchNo = ucBranchNo.Value.Trim()
            };
        }
        #endregion
    }
}
