/*
 * Salesperson recharge-commission summary screen built on the shared report query form. It defines
 * the grid columns (branch, salesperson, recharge count, amount and commission), fills the date
 * pickers with a default range, and packs the dates, chosen salesperson and current branch into a
 * query parameter object for the base form.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipSalerSavSummary : FrmRptQuery
    {
        public FrmVipSalerSavSummary()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so this caption replaces the one the designer set.
            this.Text = "营业员充值提成汇总";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 120);
            dgvSearch.Add("real_qty", "充值次数", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.integer);
            dgvSearch.Add("real_amt", "充值金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.reckon_4);
            dgvSearch.Add("return_rate_amt", "提成金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.reckon_4);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from a system parameter with "30" as its fallback; with
            // 30, the start date is today minus 30 days and the end date is today.
            var days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            
            // The dates go out as text from ToString() with no format, so their layout follows the
            // current culture; the salesperson code is trimmed first.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan=ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo,
            };
        }
    }
}
