/*
 * Sets up a stored-value card payment record query on FrmRptQuery: it defines the result grid
 * columns, fills default conditions, and turns the condition controls into a
 * SheetQueryParamsEntity. The start date is set back by the Report_Query_day parameter. The branch
 * defaults to GVar.BranchNo and stays locked unless parameter flow_qry_oth_branch is "1". The
 * operator filter always comes from GOper.OperId rather than from a control.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmVipRechargePaidQuery : FrmRptQuery
    {
        public FrmVipRechargePaidQuery()
        {
            InitializeComponent();
            this.Text = "储值卡消费记录查询";
        }

        #region 父类虚拟方法重载

        protected override void InitGridViewColumns()
        {
            // Clearing ListColumn first keeps a repeated call from adding the columns twice;
            // consum_amt is the only column right-aligned with amount formatting, under
            // PriceGrantType.System.
            this.dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "使用分店",80);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_type", "卡类别",80);
            dgvSearch.Add("type_name", "卡类别名称", 100);
            dgvSearch.Add("card_id", "会员ID",100);
            dgvSearch.Add("card_no", "卡号",100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("f_branch_no", "发卡门店",100);
            dgvSearch.Add("f_branch_name", "发卡门店名称",100);
            dgvSearch.Add("flow_no", "销售流水号",120);
            dgvSearch.Add("consum_amt", "付款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.System);
            dgvSearch.Add("oper_des", "业务说明", 100);
            dgvSearch.Add("oper_id", "操作员",100);
            dgvSearch.Add("ope_date", "操作日期", 100);


            //加载列表格式
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Report_Query_day under "000", with default "30", sets how many days back the start
            // date goes; for example, 30 gives a range from today minus 30 days to today.
            int i = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-i);
            this.ucdtEnd.DateValue = System.DateTime.Today;
            this.ucBranchNo.Value = GVar.BranchNo;
            string isOpen = "0";
            isOpen = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            // The designer leaves the branch picker and its button disabled. Only the exact value
            // "1" enables both, which lets the user query a branch other than GVar.BranchNo.
            if (isOpen == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity queryParams = new SheetQueryParamsEntity();
            // Both dates are formatted explicitly as yyyy-MM-dd HH:mm:ss, so the text does not
            // depend on the current culture.
            queryParams.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            queryParams.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            queryParams.CardID = this.ucCardId.Value.Trim();
            queryParams.VipType = this.ucCardType.Value.Trim();
            // Unlike the other conditions, the operator is not read from the form, so every query
            // is limited to GOper.OperId.
            queryParams.OperID = GOper.OperId;
            queryParams.BranchNo = this.ucBranchNo.Value.Trim();
            return queryParams;
        }
        #endregion


    }
}
