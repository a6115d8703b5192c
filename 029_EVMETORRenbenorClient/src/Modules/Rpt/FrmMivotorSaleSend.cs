/*
 * Defines a sales report query form as overrides of FrmRptQuery hooks: InitGridViewColumns lays
 * out the result grid with receipt, customer, delivery and cashier columns, InitControls fills
 * default filter values, and GetSqlWhereCondtions packs the filter controls into a
 * SheetQueryParamsEntity.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSaleSend : FrmRptQuery
    {
        public FrmMivotorSaleSend()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clears the column list first so that running this again does not add the columns
            // twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("flow_no", "小票号", 100);
            dgvSearch.Add("branch_no", "仓库", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);

            dgvSearch.Add("cust_name", "客户名称", 100);
            dgvSearch.Add("cust_addr", "地址", 100);
            dgvSearch.Add("cust_tel", "电话", 100);
            // Only sale_amt and oper_date pass alignment, format and PriceGrantType arguments; all
            // other columns use the short overload.
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Sales);
            dgvSearch.Add("take_change", "带零钱", 100);
            dgvSearch.Add("send_oper", "送货员", 100);
            dgvSearch.Add("pay_flag_name", "是否已结", 150);
            dgvSearch.Add("cust_man", "联系人", 100);
            dgvSearch.Add("cust_other1", "备注1", 150);
            dgvSearch.Add("cust_other2", "备注2", 150);
            dgvSearch.Add("cust_other3", "备注3", 150);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员姓名", 100);
            dgvSearch.Add("oper_date", "操作日期", 120, AlignmentMethod.Center, false, GlobalFormatType.DateTime, PriceGrantType.UnKnown);
            SetDataGridViewColumns(dgvSearch, Name, 1);

        }

        protected override void InitControls()
        {
            // The look-back window comes from the system parameter Report_Query_day, with "30" as
            // the fallback, so a value of 30 puts the start date 30 days before today.
            int querydays = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-querydays);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch filter starts at the current branch; the designer sets this control's
            // isEnable to false.
            ucBranchNo.Value = Global.GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // Dates are rebuilt as "yyyy-MM-dd " plus TimeOfDay, so 2012-12-14 23:59 becomes
            // "2012-12-14 23:59:00"; the salesman control is hidden in the designer, so SaleMan
            // keeps whatever value it holds.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd ") + ucdtStart.DateValue.TimeOfDay.ToString(),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + ucdtEnd.DateValue.TimeOfDay.ToString(),
                SaleMan = ucscSaleman.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                OperID = txtOper.Text.Trim(),
                FlowNo = ucSheetNo.Value.Trim()
            };

        }

    }
}
