/*
 * A report query form built on FrmRptQuery that shows, per branch, cashier, date and payment
 * method, the sale amount, amount due, amount paid and the over/short difference. It overrides
 * three hooks: one defines the grid columns, one seeds the date range, and one packs the filter
 * controls into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 长短款汇总报表
    /// </summary>
    public partial class FrmMivotorCDKSummary : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorCDKSummary()
        {
            InitializeComponent();
            // This runs after InitializeComponent so that it replaces the designer's title instead
            // of being overwritten by it.
            this.Text = "长短款汇总报表";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first stops a repeated call from adding the columns twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("cashier_id", "收银员编码", 100);
            dgvSearch.Add("oper_name", "收银员姓名", 120);
            dgvSearch.Add("oper_date", "操作日期", 120);
            dgvSearch.Add("pay_way", "付款方式", 120);
            dgvSearch.Add("pay_name", "付款名称", 120);
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.FixedPrice);
            dgvSearch.Add("should_payamt", "应缴金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.FixedPrice);
            dgvSearch.Add("pay_amt", "已缴金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.FixedPrice);
            dgvSearch.Add("diff_amt", "长短款金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.FixedPrice);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back window comes from the system parameter Report_Query_day, read under
            // "000" with "30" as the fallback text; with 30, the range runs from today minus 30
            // days to today.
            int entryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-entryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity staEtyParams = new SheetQueryParamsEntity();

            staEtyParams.BeginDate = this.ucdtStart.DateValue.ToString();
            staEtyParams.EndDate = ucdtEnd.DateValue.ToString();
            staEtyParams.OperID = ucscOperId.Value.Trim();
            // The branch control is disabled in the designer and starts at "000", so this normally
            // sends "000".
            staEtyParams.BranchNo = ucBranchNo.Value.Trim();

            return staEtyParams;
        }
    }
}
