/*
 * Sets up a report form built on FrmRptQuery: one override defines the grid columns, one seeds a
 * default date range from a system parameter, and one packs the condition controls into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorCDKDay : FrmRptQuery
    {
        public FrmMivotorCDKDay()
        {
            InitializeComponent();
            // Replaces the caption that InitializeComponent sets, so this title is the one shown.
            this.Text = "长短款日报表";
        }
        #region 初始化页面
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the columns from being added twice if this runs again.
            dgvSearch.ListColumn.Clear();  //清空列
            dgvSearch.Add("branch_no", "机构编码编码", 100);
            dgvSearch.Add("cashier_id", "收银员编码", 100);
            dgvSearch.Add("oper_date", "销售日期", 120);
            dgvSearch.Add("pay_name", "付款方式", 100);
            dgvSearch.Add("sale_amount", "应缴金额", 100, AlignmentMethod.RightAlignment, true, GlobalFormatType.Amount, PriceGrantType.none);
            dgvSearch.Add("payin_amount", "缴款金额", 100, AlignmentMethod.RightAlignment, true, GlobalFormatType.Amount, PriceGrantType.none);
            dgvSearch.Add("c_diff", "长短款金额", 100, AlignmentMethod.RightAlignment, true, GlobalFormatType.Amount, PriceGrantType.none);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // The lookback in days comes from the Report_Query_day parameter. With 30, the start
            // date is today minus 30 days and the end date is today at midnight.
            int ControlDateIntervalDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-ControlDateIntervalDay);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        #endregion
        #region 开始查询

       
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity condition = new SheetQueryParamsEntity();
            //查询条件
            condition.BeginDate = ucdtStart.DateValue.ToString();
            // DateTime.ToString() without a format follows the current culture, so the date
            // strings' layout depends on the machine's settings.
            condition.EndDate = ucdtEnd.DateValue.ToString();
            // Trim strips padding from the code fields before they are sent as filters.
            condition.OperID = ucscOperId.Value.Trim();
            condition.PayWay = ucPayWay.Value.Trim();
            condition.BranchNo = ucBranchNo.Value.Trim();
           
            return condition;
        }
        #endregion
     }
}
