/*
 * Defines the salesperson duty-commission summary report form by overriding three hooks of the
 * FrmRptQuery base form. InitGridViewColumns sets the result columns, InitControls sets the
 * default date range, and GetSqlWhereCondtions packs the chosen filters into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using System.Drawing.Printing;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipSalerDutySummary : FrmRptQuery
    {
        public FrmVipSalerDutySummary()
        {
            InitializeComponent();
            // This is set after InitializeComponent, so it replaces the title the designer
            // assigns.
            Text = "营业员职务提成汇总";
        }

        #region 初始化
        protected override void InitGridViewColumns()
        {
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("sale_id", "营业员编号",100);
            dgvSearch.Add("sale_name", "营业员名称", 120);
            dgvSearch.Add("duty_name", "职务", 120);
            dgvSearch.Add("return_duty_rate", "职务提成率", 120);
            // Only the three count and amount columns are right-aligned and given number or money
            // formats.
            dgvSearch.Add("real_qty", "下级充值次数", 100, AlignmentMethod.Right, true, GlobalFormatType.NumberInt, PriceGrantType.NoGrant);
            dgvSearch.Add("real_amt", "下级充值金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.NoGrant);
            dgvSearch.Add("duty_rate_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.NoGrant);
           
            SetDataGridViewColumns(dgvSearch,Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from the system parameter Report_Query_day, with "30" as
            // the default, so the default range runs from 30 days before today to today.
            int i = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-i);
            ucdtEnd.DateValue = DateTime.Today;
        }
        #endregion

        #region 查询
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // DateTime.ToString() uses the current culture's format, not the yyyy-MM-dd shown in
            // the pickers. SaleMan is the trimmed salesperson code. BranchNo always comes from
            // GVar.BranchNo, so the query is tied to that branch.
            SheetQueryParamsEntity sqpEntity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan=ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo,
            };
            return sqpEntity;

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container before the base form disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
