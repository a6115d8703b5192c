/*
 * Customer sales summary query form built on FrmRptQuery: its overrides define the result grid's
 * columns, preset the date range and sheet type, and turn the filter controls into a
 * SheetQueryParamsEntity. Filters left blank, and the "all" choices, become "%", while the two
 * combo boxes map their display text to fixed codes.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using System.Data.SqlClient;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Client.FormBase;
namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmCusSheetSumary : FrmRptQuery
    {
        public FrmWsmCusSheetSumary()
        {
            InitializeComponent();
        }

        //初始化dgvSearch的列头
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from stacking duplicate column definitions.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("approve_flag", "审核标志", 80);
            dgvSearch.Add("sheet_no", "单据号", 150);
            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 80);
            dgvSearch.Add("voucher_no", "原单号", 100);
            // Only the two amount columns get right alignment plus the digit and price-grant
            // formatting arguments.
            dgvSearch.Add("sheet_amt", "单据金额", 100,
                AlignmentMethod.Right, true, GlobalFormatType.Digit, PriceGrantType.Hundred);
            dgvSearch.Add("send_amt", "赠送金额", 100,
                AlignmentMethod.Right, true, GlobalFormatType.Digit, PriceGrantType.Hundred);
            dgvSearch.Add("oper_date", "操作日期", 80);
            dgvSearch.Add("pay_way", "付款方式", 80);
            dgvSearch.Add("pay_name", "付款名称", 80);
            dgvSearch.Add("oper_id", "操作人", 80);
            dgvSearch.Add("oper_name", "操作人姓名", 80);
            dgvSearch.Add("work_date", "审核日期", 80);
            dgvSearch.Add("confirm_man", "审核人", 80);
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 80);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        //初始化控件
        protected override void InitControls()
        {
            // The look-back window in days comes from system parameter Report_Query_day, with "30"
            // as the default; with 30 the start date is thirty days before today and the end date
            // is today.
            int diffrenceDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-diffrenceDay);
            ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部", so a fresh form queries every sheet type.
            cbbTransNo.SelectedIndex = 0;

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity queryParams = new SheetQueryParamsEntity();

            ////单据日期
            queryParams.BeginDate = ucdtStart.DateValue.ToString();
            // ToString here follows the current culture's date and time format.
            queryParams.EndDate = ucdtEnd.DateValue.ToString();

            // A blank branch becomes "%", the same placeholder the customer, area, type and status
            // filters use for an empty or all choice.
            if (ucscbranch.Value.Trim() == "")
            {
                queryParams.BranchNo = "%";

            }
            else
            {
                queryParams.BranchNo = ucscbranch.Value.Trim();
            }

            if (ucscCustomerNo.Value.Trim() == string.Empty)
            {
                queryParams.CustomerNo = "%";
            }
            else
            {
                queryParams.CustomerNo = ucscCustomerNo.Value.Trim();
            }

            // Matching is on the display text: "销售" maps to "SO", and any other text, "退货"
            // included, maps to "RI".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                queryParams.TransNo = "%";

            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                queryParams.TransNo = "SO";

            }
            else
            {
                queryParams.TransNo = "RI";
            }
            if (ucscCustomerArea.Value.Trim() == string.Empty)
            {
                queryParams.CustomerArea = "%";

            }
            else
            {
                queryParams.CustomerArea = ucscCustomerArea.Value.Trim();
            }
            // An empty status counts as all, "已审核" yields "1", and any other text yields "0".
            if (cbsheetStatus.Text.Trim() == "ALL所有单据" || cbsheetStatus.Text.Trim() == "")
            {
                queryParams.ApproveFlag = "%";

            }
            else if (cbsheetStatus.Text.Trim() == "已审核")
            {

                queryParams.ApproveFlag = "1";
            }
            else
            {
                queryParams.ApproveFlag = "0";

            }

            return queryParams;
        }



    }
}
