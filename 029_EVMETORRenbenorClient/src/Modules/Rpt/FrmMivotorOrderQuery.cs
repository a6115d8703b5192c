/*
 * Report form for a settlement-status listing that configures the base report-query form. Its grid
 * shows each sale alongside its settlement fields (flag, number, amount, operator, date) and the
 * customer's contact details. Its filter is the same date range and branch code as the repayment
 * report: defaults are filled from a system parameter and the current branch, then read back into
 * a SheetQueryParamsEntity when the query parameters are requested.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorOrderQuery : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorOrderQuery()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that only the nineteen columns below remain if
            // this method runs again.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("pay_name", "付款名称", 100);
            dgvSearch.Add("temp_cust_no", "挂账客户编号", 100);
            dgvSearch.Add("cust_name", "客户名称", 100);
            dgvSearch.Add("cust_man", "联系人", 100);

            dgvSearch.Add("oper_id", "操作员", 100);
            dgvSearch.Add("oper_date", "销售时间", 100);

            // The sale amount and settlement amount columns are the only ones that are
            // right-aligned with money formatting; every other column uses the plain
            // three-argument overload.
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("pay_flag", "结算否", 100);
            dgvSearch.Add("pay_no", "结算单号", 100);
            dgvSearch.Add("pay_amt", "结算金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("pay_oper", "结算员", 100);
            dgvSearch.Add("pay_date", "结算日期", 100);

            dgvSearch.Add("cust_tel", "客户电话", 100);
            dgvSearch.Add("cust_addr", "客户地址", 100);
            dgvSearch.Add("cust_other1", "客户备注1", 100);
            dgvSearch.Add("cust_other2", "客户备注2", 100);

            // Final column setup is passed to the base helper, keyed by this form's Name, which
            // the designer sets to the class name.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            this.btnExtQuery.Visible = true;
            // If the parameter reads 30, the start date becomes midnight 30 days before today, and
            // the end date (set two lines below) is midnight today.
            int rpt_query_days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));//30天
            ucdtStart.DateValue = DateTime.Today.AddDays(-rpt_query_days);
            ucdtEnd.DateValue = DateTime.Today;
            ucBranchNo.Value = GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates travel as culture-formatted text, and the branch code has surrounding
            // whitespace trimmed.
            var condition = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                BranchNo = ucBranchNo.Value.Trim()
            };
            return condition;
        }
    }
}
