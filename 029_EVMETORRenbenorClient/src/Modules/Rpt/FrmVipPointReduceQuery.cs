/*
 * Builds a member point-reduction query screen on the report-query base form. It overrides the
 * grid-column, control-default and query-parameter hooks, reading the date, card and branch
 * controls that the designer part creates. The branch filter starts at the current branch and
 * stays locked unless a system parameter unlocks it.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 会员卡冲减记录查询
    /// </summary>
    public partial class FrmVipPointReduceQuery : Client.FormBase.FrmRptQuery
    {
        public FrmVipPointReduceQuery()
        {
            InitializeComponent();
            this.Text = "积分冲减查询";
        }

        #region Base Methods

        /// <summary>
        /// Set the grid columns which you want to show.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            // Points use the amount format and right alignment; the other columns take the default
            // layout.
            dgvSearch.Add("ralvibex_num", "积分", 100, AlignmentMethod.Right, true,
                             EVMETOR.ExControls.GlobalFormatType.AMOUNT);
            dgvSearch.Add("oper_id", "操作员", 100);
            dgvSearch.Add("ope_date", "操作日期", 100);

            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        /// <summary>
        /// Init controls
        /// </summary>
        protected override void InitControls()
        {
            int iDayQry = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDayQry);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch picker is preset to the session's branch. The designer disables its
            // button and text box, so this value stands unless the parameter below is "1".
            ucBranchNo.Value = GVar.BranchNo;
            string isShowOtherBranch = "0";

            // Any value other than "1", including the "0" default for a missing parameter, leaves
            // querying other branches switched off.
            isShowOtherBranch = GCommonBll.GetSysParm("000", "VipSale_qry_oth_branch", "0");
            if (isShowOtherBranch == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
            }
            
        }

        /// <summary>
        /// get where condition.
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates keep the time of day, so the defaults from InitControls are sent as
            // midnight values. The branch filter takes the picker's trimmed value, while OperID
            // comes from the logged-in operator.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity()
                                                {
                                                    BeginDate =
                                                        ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                                                    EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                                                    CardID = ucCardId.Value.Trim(),
                                                    BranchNo = ucBranchNo.Value.Trim(),
                                                    OperID = GOper.OperId
                                                };
            return entity;
        }

        #endregion
    }
}
