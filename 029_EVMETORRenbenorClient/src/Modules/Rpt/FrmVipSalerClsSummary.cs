using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipSalerClsSummary : FrmRptQuery
    {
        public FrmVipSalerClsSummary()
        {
            InitializeComponent();
            // The title set here replaces the one assigned in InitializeComponent, so this is the
            // text the form shows.
            this.Text = "营业员类别提成汇总";
        }

        protected override void InitGridViewColumns()
        {

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 120);

            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("real_qty", "充值次数", 100, AlignmentMethod.right, true, GlobalFormatType.bigint_show, PriceGrantType.BaseSaleCtrl);
            dgvSearch.Add("real_amt", "充值金额", 100, AlignmentMethod.right, true, GlobalFormatType.numeric_amount_show, PriceGrantType.BaseSaleCtrl);
            dgvSearch.Add("clss_rate_amt", "提成金额", 100, AlignmentMethod.right, true, GlobalFormatType.numeric_amount_show, PriceGrantType.BaseSaleCtrl);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from system parameter Report_Query_day under "000",
            // defaulting to 30; a value of 30 opens the range at today minus 30 days.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;

        }
     

        #region Sql条件
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The branch comes from GVar.BranchNo rather than a control, so the report only covers
            // the current branch. An empty salesperson box is passed on as an empty string.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan=ucscOperId.Value.Trim(),//营业员
                BranchNo=GVar.BranchNo
            };
        }

        #endregion
    }
}
