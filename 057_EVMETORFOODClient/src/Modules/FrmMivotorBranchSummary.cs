/*
 * Supplies the branch sales summary report form's overrides of its report query base: the result
 * grid's columns, default dates taken from a system parameter, and the filter values read from the
 * condition controls into a query parameter object.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Common;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 分店销售汇总
    /// </summary>
    public partial class FrmMivotorBranchSummary :FrmRptQuery
    {
        #region SearchList 数据网格视图

        /// <summary>
        /// 初始化SearchList初始状态
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending a second copy of every column.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("oper_date", "销售日期", 100);
            // Quantity and money columns are right-aligned and formatted by type; money columns
            // use the StockCost grant type and quantity columns the Qnty grant type.
            dgvSearch.Add("sale_qnty", "销售数量",100, AlignmentMethod.Right , true, GlobalFormatType.Qnty, PriceGrantType.Qnty);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true,GlobalFormatType.Money, PriceGrantType.StockCost);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qnty, PriceGrantType.Qnty);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.StockCost);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qnty, PriceGrantType.Qnty);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.StockCost);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Qnty, PriceGrantType.Qnty);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.StockCost);
            dgvSearch.Add("sale_amt_notax", "不含税金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.StockCost);

            // Passes the form's Name, "FrmMivotorBranchSummary", with the configured grid.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion

        #region Event
        public FrmMivotorBranchSummary()
        {
            InitializeComponent();
        }
        #endregion

        #region Method

        protected override void InitControls()
        {

            //初始化开始结束时间
            int qday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The start date is the look-back count of days before today, read from system
            // parameter Report_Query_day with "30" as the default. With 30, today 2024-05-31 gives
            // a start of 2024-05-01, at midnight.
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-qday);
            this.ucdtEnd.DateValue = System.DateTime.Today;

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates become text through DateTime.ToString() in the current culture. Codes are
            // trimmed, so a filter that is not set stays "". The branch picker is disabled in the
            // designer with value "000", so the user cannot change it there.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ItemNo = this.ucscitemNo.Value.Trim(),
                ItemClsNo = this.ucscClsNo.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                SupcustNo = this.ucscSupcustNo.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim()
            };
        }

        #endregion
    }
}
