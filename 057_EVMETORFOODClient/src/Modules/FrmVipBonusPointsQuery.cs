/*
 * Defines a report query form, built on FrmRptQuery, that lists VIP bonus-point records with
 * branch, card, holder, points and operator details. InitGridViewColumns lays out the columns.
 * InitControls seeds the date window and uses two system parameters to decide whether the branch
 * picker is unlocked or which branch it holds. GetSqlWhereCondtions passes dates, card ID, current
 * operator and branch as exact values.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 积分奖励查询
    /// </summary>
    public partial class FrmVipBonusPointsQuery : FrmRptQuery
    {
        public FrmVipBonusPointsQuery()
        {
            InitializeComponent();
            this.Text = "积分奖励查询";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("type_name", "卡类别名称", 100);
            dgvSearch.Add("ralvibex_num", "积分", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.AmtFormat, PriceGrantType.None);
            dgvSearch.Add("oper_des", "业务说明", 100);
            dgvSearch.Add("oper_id", "操作员", 100);
            dgvSearch.Add("ope_date", "操作日期", 100);
            dgvSearch.Add("memo", "备注", 100);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The window length comes from Report_Query_day, defaulting to 30 days before today.
            int queryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDays);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch defaults to the signed-in branch and stays locked as the designer set it.
            ucBranchNo.Value = GVar.BranchNo;

            // When flow_qry_oth_branch is "1", the picker is unlocked and the method returns
            // early, so the vip_consume_qry_oth_branch check below never runs.
            string flag = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            if (flag == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
                return;
            }

            flag = GCommonBll.GetSysParm("000", "vip_consume_qry_oth_branch", "0");
            // When only vip_consume_qry_oth_branch is "1", the picker stays locked but its value
            // is replaced with "000".
            if (flag == "1")
            {
                ucBranchNo.Value = "000";
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // No "%" is added here. The dates keep their time part through HH:mm:ss, and an empty
            // card ID is passed as an empty string.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID = ucCardId.Value.Trim(),
                OperID = GOper.OperId,
                BranchNo = ucBranchNo.Value.Trim()
            };
        }
    }
}
