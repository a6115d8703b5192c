using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 长短款日汇总报表
    /// </summary>
    public partial class FrmMivotorCDKDaySummary : Client.FormBase.FrmRptQuery
    {

        /// <summary>
        /// Daily over/short report by branch, sale date and payment method, without the cashier split.
        /// </summary>
        public FrmMivotorCDKDaySummary()
        {
            InitializeComponent();
            this.Text = "长短款日汇总报表";
        }
        #region
        /// <summary>
        /// 数据GridView列头定义
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();

            // c_diff is the over/short amount shown next to due and paid-in totals; all amount
            // columns are totalled.
            dgvSearch.Add("branch_no", "机构编码编码", 100);
            dgvSearch.Add("oper_date", "销售日期", 120);
            dgvSearch.Add("pay_name", "付款方式", 100);
            
            dgvSearch.Add("sale_amount", "销售金额", 100,
                AlignmentMethod.Right,true ,GlobalFormatType.Amount,PriceGrantType.None);
            dgvSearch.Add("should_payamt", "应缴金额", 100,
                AlignmentMethod.Right,true ,GlobalFormatType.Amount , PriceGrantType.None);
            dgvSearch.Add("payin_amount", "缴款金额", 100,
            AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.None);
            dgvSearch.Add("c_diff", "长短款金额", 100,
                AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.None);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化控制项
        /// </summary>
        protected override void InitControls()
        {
           
            #region 1.查询起止日期
            int iDay = SIString.TryInt(BLL.GCommonBll.GetSysParm("000"
                                    , "Report_Query_day"
                                    , "30"));
            // Default range matches the stock summary: Report_Query_day days back (30 as fallback)
            // up to today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = DateTime.Today;
            #endregion
        }

        #endregion

        /// <summary>
        /// 根据条件获取查询条件实体
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlProperty = new SheetQueryParamsEntity();

           
            // Dates go through ToString() with the current culture and no time adjustment, unlike
            // the stock summary.
            sqlProperty.BeginDate = ucdtStart.DateValue.ToString();
            sqlProperty.EndDate = ucdtEnd.DateValue.ToString();
            // Filters are passed as exact values without wildcards; an empty box yields an empty
            // string.
            sqlProperty.OperID = ucscOperId.Value.Trim();
            sqlProperty.PayWay = ucPayWay.Value.Trim();
            // The warehouse box is disabled and preset to "000", so this is fixed unless changed
            // in code.
            sqlProperty.BranchNo = ucBranchNo.Value.Trim();
            return sqlProperty;
        }
    }
}
