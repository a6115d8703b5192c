/*
 * A report query form on FrmRptQuery for card consumption records. It defines a grid of record,
 * member, branch, item, quantity, price and staff columns and defaults the date range to end
 * today. It then builds a SheetQueryParamsEntity from the two dates, card ID, salesperson code and
 * mobile text, with the branch taken from the global GVar.BranchNo.
 */
using Newtonsoft.Json;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipTendCardConsumeRecord : FrmRptQuery
    {
        public FrmVipTendCardConsumeRecord()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first leaves ListColumn holding only the fifteen columns added below.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("flow_no", "流水号", 150);
            dgvSearch.Add("oper_date", "消费日期", 150);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "卡号", 100);
            dgvSearch.Add("vip_name", "会员姓名", 120);            
            dgvSearch.Add("mobile", "手机号", 100);
            dgvSearch.Add("branch_no", "分店编号", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("item_name", "消费项目", 150);
            // The numeric columns pass right alignment and their own format: the two quantity
            // columns use dec_2 with Free, and sale_price uses price with Sale.
            dgvSearch.Add("real_qty", "消费数量", 100, AlignmentMethod.right, true, GlobalFormatType.dec_2, PriceGrantType.Free);
            dgvSearch.Add("remain_qty", "消费后数量", 100, AlignmentMethod.right, true, GlobalFormatType.dec_2, PriceGrantType.Free);
            dgvSearch.Add("sale_price", "销售金额", 100, AlignmentMethod.right, true, GlobalFormatType.price, PriceGrantType.Sale);
            dgvSearch.Add("oper_name", "收银员", 100);
            dgvSearch.Add("sale_man", "营业员", 100);
            dgvSearch.Add("sale_name", "营业员名称", 120);
            base.SetDataGridViewColumns(dgvSearch, this.Name);
        }

        protected override void InitControls()
        {
            // Report_Query_day sets how many days back the start goes; with 30, start is 30 days
            // before today and end is today, both at midnight.
            int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates go through DateTime.ToString(), which gives current-culture date and time
            // text, so each picker's time of day is sent unchanged. The branch comes from
            // GVar.BranchNo rather than from a control, so this form offers no branch choice.
            return new SheetQueryParamsEntity {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                CardID = ucCardId.Value.Trim(),
                SaleMan = ucSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo,
                Mobile = txtMobile.Text.Trim()
            };
        }
    }
}
