/*
 * Report form that configures the base report-query form for one listing: it defines the result
 * grid's columns, fills the filter controls with default values, and turns those controls into a
 * SheetQueryParamsEntity holding a date range and a branch code. The start and end date pickers
 * and the branch selector it reads are created in its designer partial; the grid and the buttons
 * come from the base form.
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
    public partial class FrmMivotorOrderBack : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorOrderBack()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that the grid holds only the thirteen columns
            // added below, even if this method runs more than once.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 100);
            dgvSearch.Add("temp_cust_no", "临时客户编码", 100);
            dgvSearch.Add("temp_cust_name", "临时客户名称", 100);
            dgvSearch.Add("pay_name", "付款名称", 120);
            dgvSearch.Add("sale_amount", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("pay_amount", "付款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("oper_id", "收银员编码", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("memo", "备注", 100);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            this.btnExtQuery.Visible = true;
            // The look-back length in days comes from a system parameter, with "30" as the
            // fallback. For a value of 30 on any day D, the start is midnight of D minus 30 days
            // and the end is midnight of D, because DateTime.Today has no time part.
            int rpt_query_days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));//30天
            ucdtStart.DateValue = DateTime.Today.AddDays(-rpt_query_days);
            ucdtEnd.DateValue = DateTime.Today;
            ucBranchNo.Value = GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are sent as DateTime.ToString() text, so their format follows the current
            // culture. The branch code is trimmed of surrounding whitespace.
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
