/*
 * A VIP points-redemption query form built on FrmRptQuery. InitControls sets a default date range
 * and branch from system parameters, and InitGridViewColumns lays out the result grid.
 * GetSqlWhereCondtions packs the dates, card ID, operator and branch into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmVipIntegralExchangeQuery : FrmRptQuery
    {
        public FrmVipIntegralExchangeQuery()
        {
            InitializeComponent();
            Text = "积分兑换查询";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("vip_no", "卡号", 100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("vip_tel", "电话号码", 100);
            dgvSearch.Add("mobile", "手机号码", 100);
            dgvSearch.Add("item_no", "礼品编码", 100);
            dgvSearch.Add("item_name", "礼品名称", 100);
            dgvSearch.Add("item_clsno", "类别", 100);
            dgvSearch.Add("item_num", "数量", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.NUMBER);
            dgvSearch.Add("vip_num", "积分", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.AMOUNT);
            // Cost and total amount are tagged FINANCIAL; the points column only uses AMOUNT
            // formatting.
            dgvSearch.Add("price", "进价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.AMOUNT,PriceGrantType.FINANCIAL);
            dgvSearch.Add("TotalAmt", "总金额", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.AMOUNT, PriceGrantType.FINANCIAL);
            dgvSearch.Add("oper_id", "兑换人", 100);
            dgvSearch.Add("oper_date", "兑换日期", 100);            
            dgvSearch.Add("memo", "备注", 100);

            SetDataGridViewColumns(dgvSearch, Name);
        }

        protected override void InitControls()
        {
            // Report_Query_day, default "30", sets how far back the start date goes. With 30, the
            // range runs from 30 days before today to today.
            int queryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDays);
            ucdtEnd.DateValue = DateTime.Today;            
            // The branch starts as GVar.BranchNo and the picker stays locked unless a parameter
            // below changes that.
            ucBranchNo.Value = GVar.BranchNo;
            string paramValue = "0";

            paramValue = GCommonBll.GetSysParm("000", "flow_qry_oth_branch");
            // When flow_qry_oth_branch is "1", the picker is unlocked and the method returns, so
            // vip_consume_qry_oth_branch is never read.
            if (paramValue == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
                return;
            }
            paramValue = GCommonBll.GetSysParm("000", "vip_consume_qry_oth_branch");
            // With vip_consume_qry_oth_branch at "1", the branch becomes "000" while the picker
            // stays locked.
            if (paramValue == "1")
            {
                ucBranchNo.Value = "000";
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent with their time part. Card ID and branch are only trimmed and get no
            // % wildcard. OperID comes from GOper.OperId, not from any box on the form.
            var entity = new SheetQueryParamsEntity
                             {
                                 BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                                 EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                                 CardID = ucCardId.Value.Trim(),
                                 OperID = GOper.OperId,
                                 BranchNo = ucBranchNo.Value.Trim()
                             };
            return entity;
        }
    }
}
