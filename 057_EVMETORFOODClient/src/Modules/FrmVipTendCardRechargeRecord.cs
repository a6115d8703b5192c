/*
 * Builds a query form for card item recharge records: it defines the result grid columns, seeds
 * the date range from a system parameter, and packs the date, card ID, salesperson and branch
 * filters into a query parameter object. Each step overrides a hook of the base report-query form,
 * which owns the grid, search button and panels.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 充值卡项目充值记录
    /// </summary>
    public partial class FrmVipTendCardRechargeRecord : FrmRptQuery
    {
        public FrmVipTendCardRechargeRecord()
        {
            InitializeComponent();
        }

        #region 初使化界面
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column a second time.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("oper_date", "日期", 150);
            dgvSearch.Add("branch_no", "分店编号", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("card_no", "卡号", 100);
            dgvSearch.Add("vip_name", "会员姓名", 120);
            dgvSearch.Add("item_no", "充值项目", 100);
            dgvSearch.Add("item_name", "项目名称", 150);
            // The three quantity columns are right aligned and formatted as integers, unlike the
            // text columns above.
            dgvSearch.Add("old_qty", "原有次数" , 100, AlignmentMethod.RIGHT, true, GlobalFormatType.INTEGERTYPE);
            dgvSearch.Add("real_qty", "充值数量" , 100, AlignmentMethod.RIGHT, true, GlobalFormatType.INTEGERTYPE);
            dgvSearch.Add("remain_qty", "充后数量" , 100, AlignmentMethod.RIGHT, true, GlobalFormatType.INTEGERTYPE);
            dgvSearch.Add("oper_name", "收银员", 100);
            dgvSearch.Add("sale_man", "营业员", 100);
            dgvSearch.Add("sale_name", "营业员名称", 120);
            dgvSearch.FooterVisible = false;
            SetDataGridViewColumns(dgvSearch, this.Name);
        }

        protected override void InitControls()
        {
            // The look-back span in days comes from system parameter Report_Query_day under code
            // 000, with "30" passed as the default; for 30, the start date is today minus 30 days
            // at midnight.
            int iDate = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDate);
            ucdtEnd.DateValue = DateTime.Today;
        }
        #endregion

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as DateTime.ToString() text, so their format follows the current
            // culture; the branch comes from the global GVar.BranchNo, not from a control on this
            // form.
            var sqp = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                CardID = ucCardId.Value.Trim(),
                SaleMan = ucSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
            return sqp;
        }

    }
}
