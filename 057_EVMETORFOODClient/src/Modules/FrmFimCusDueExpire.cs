/*
 * Query form for receivables that have fallen due. It lays out grid columns for customer, branch,
 * voucher, amount and date fields, sets the date range from a system parameter, and packs the
 * dates, customer, customer area and current branch into a SheetQueryParamsEntity. The three
 * methods override FrmRptQuery members.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmFimCusDueExpire : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmFimCusDueExpire()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this caption replaces the one the designer
            // assigned.
            this.Text = "到期帐款";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first leaves only the columns added below in the list, however many were
            // there before.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("branch_no", "分店编码", 80);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("voucher_no", "单号", 150);
            // The four amount columns use the longer overload, which makes them right-aligned and
            // money-formatted.
            this.dgvSearch.Add("should_amt", "应收金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.Null);
            this.dgvSearch.Add("already_amt", "已收金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.Null);
            this.dgvSearch.Add("other_amt", "优惠金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.Null);
            this.dgvSearch.Add("remain_amt", "未收金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.Null);
            this.dgvSearch.Add("ralvibex_date", "结算日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.Null);
            this.dgvSearch.Add("pay_date", "最近收款日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.Null);
            
            // Runs after every column has been added, keyed by this form's Name.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // The look-back span comes from system parameter Report_Query_day, with "30" as the
            // fallback text; with 30, the start date is today minus 30 days.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // These assignments replace the fixed dates written by the designer.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The time parts are fixed in the format strings, so the range runs from the start
            // day's first moment to the end day's last; the branch is the global GVar.BranchNo,
            // not a control, and customer values are passed as trimmed exact text.
            SheetQueryParamsEntity SheetParam = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                CustomerNo = this.ucscSupcustNo.Value.Trim(),
                CustomerArea = this.ucscCustomerArea.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
            return SheetParam;
        }

    }
}
