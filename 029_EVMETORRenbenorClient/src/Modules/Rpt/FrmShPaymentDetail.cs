/*
 * Defines a customer payment detail report on top of FrmRptQuery through three overrides: one sets
 * up the result grid's columns, one sets the default date range, and one turns the date pickers,
 * the customer picker and the current branch into a SheetQueryParamsEntity for the query.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using Microsoft.Reporting.WinForms;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 客户付款明细查询
    /// </summary>
    public partial class FrmShPaymentDetail : FrmRptQuery
    {
        public FrmShPaymentDetail()
        {
            InitializeComponent();
        }

        #region 业务方法
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps repeated setup from adding the same columns twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 120);
            dgvSearch.Add("voucher_no", "订单号", 140);
            // The two amount columns are right-aligned and use the Sub_Amt format; the date column
            // uses the Date format.
            dgvSearch.Add("already_amt", "付款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sub_Amt, PriceGrantType.None);
            dgvSearch.Add("ather_amt_f", "退瓶金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sub_Amt, PriceGrantType.None);
            dgvSearch.Add("pay_date", "付款日期", 120, AlignmentMethod.Right, false, GlobalFormatType.Date, PriceGrantType.None);
            dgvSearch.Add("branch_no", "付款分店", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("oper_id", "付款人", 100);
            dgvSearch.Add("oper_name", "付款人姓名", 120);
            dgvSearch.Add("memo", "备注", 130);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back window comes from system parameter Report_Query_day, with "30" as the
            // fallback; with 30 the range runs from 30 days before today up to today.
            int Report_Query_day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-1 * Report_Query_day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sheetParms = new SheetQueryParamsEntity();
            // DateTime.ToString() formats with the current culture, so the text sent depends on
            // the machine's regional settings.
            sheetParms.BeginDate = ucdtStart.DateValue.ToString();
            sheetParms.EndDate = ucdtEnd.DateValue.ToString();
            sheetParms.BranchNo = GVar.BranchNo;
            // The customer code is empty when no customer is picked, because the designer starts
            // it as "".
            sheetParms.CustomerNo = ucscCus.Value;
            return sheetParms;
        }
        #endregion
    }
}
