/*
 * A payment-record report form on FrmRptQuery that lists each payment sheet with its branch,
 * cashier, sale date, payment date and amount. Its hooks build the grid, default the date range to
 * a configurable window ending today, and turn the date, cashier and branch controls into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    ///  缴款记录
    /// </summary>
    public partial class FrmMivotorJkRecords: Client.FormBase.FrmRptQuery 
    {
        public FrmMivotorJkRecords()
        {
            InitializeComponent();
            // This is set after InitializeComponent, so the designer's title "收银流水" is replaced.
            this.Text = "缴款记录报表";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sheet_no", "单据号", 100);
            dgvSearch.Add("casher_id", "收银员编码", 100);
            dgvSearch.Add("casher_name", "收银员姓名", 120);
            dgvSearch.Add("selldate", "销售日期", 120);
            dgvSearch.Add("payin_date", "缴款日期", 120);
            // Only the amount column gets right alignment and price formatting; the other columns
            // are added with a width only.
            dgvSearch.Add("payin_amount", "缴款金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.FixedPrice);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // If Report_Query_day is 7, the start date becomes today minus 7 days.
            int entryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-entryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity staEtyParams = new SheetQueryParamsEntity();

            // Both dates are sent as ToString text, so the query side has to accept that format;
            // the codes are trimmed, and an empty cashier code is sent as an empty string.
            staEtyParams.BeginDate = this.ucdtStart.DateValue.ToString();
            staEtyParams.EndDate = ucdtEnd.DateValue.ToString();
            staEtyParams.OperID = ucscOperId.Value.Trim();
            staEtyParams.BranchNo = ucBranchNo.Value.Trim();

            return staEtyParams;
        }
    }
}
