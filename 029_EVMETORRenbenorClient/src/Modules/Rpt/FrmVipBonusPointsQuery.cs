/*
 * Builds a member points query form through the same three FrmRptQuery hooks. InitControls sets
 * the default dates and branch, and unlocks the branch picker only when a system parameter allows
 * other branches. GetSqlWhereCondtions then packs the dates, card ID, branch and current operator
 * into a SheetQueryParamsEntity.
 */
using System;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 积分奖励查询
    /// </summary>
    public partial class FrmVipBonusPointsQuery : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery 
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
            dgvSearch.Add("ralvibex_num", "积分", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.AccountNumber, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("oper_des", "业务说明", 100);
            dgvSearch.Add("oper_id", "操作员", 100);
            dgvSearch.Add("ope_date", "操作日期", 100);
            dgvSearch.Add("memo", "备注", 100);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            //初始化  日期
            int queryDay = EVMETOR.Renbenor.Util.SIString.TryInt(EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch defaults to GVar.BranchNo. The designer leaves the picker disabled, so
            // this value can't be changed unless the parameter below unlocks it.
            ucBranchNo.Value = EVMETOR.Renbenor.Common.Global.GVar.BranchNo;

            //检查分店会员查询参数
            string isCheckOthQuery = "0";
            isCheckOthQuery = EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "VipSale_qry_oth_branch", "0");

            // Only the exact string "1" unlocks the picker; the default "0" or any other value
            // keeps it fixed to the global branch.
            if (isCheckOthQuery == "1") //可以查其它分店
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
            }   
        
        }

        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The HH:mm:ss format keeps each date's time of day instead of fixed bounds. Because
            // InitControls assigns DateTime.Today, the default end is today at 00:00:00. Card ID
            // and branch are trimmed but get no % wildcard, and the operator comes from
            // GOper.OperId.
            return new EVMETOR.Renbenor.Model.SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID = this.ucCardId.Value.Trim(),
                OperID = EVMETOR.Renbenor.Common.Global.GOper.OperId,
                BranchNo=ucBranchNo.Value.Trim(),
            };
        }
    }
}
