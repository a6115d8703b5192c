/*
 * Builds the stocktake detail report form on FrmRptQuery. InitGridViewColumns defines the result
 * grid, then groups rows by branch_no and merges the repeated branch cells. InitControls sets a
 * default date range from a report system parameter. GetSqlWhereCondtions turns the conditions
 * into a query entity, padding the dates to whole days and adding a trailing '%' to each code
 * filter.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 盘点明细查询
    /// </summary>
    public partial class FrmStmPDItemDetail : FrmRptQuery
    {
        public FrmStmPDItemDetail()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it replaces the designer caption "商品汇总".
            this.Text = "盘点明细";
        }


        /// <summary>
        /// 初始化dataGridView的列
        /// </summary>
	    protected override void InitGridViewColumns()
        {
            #region 调整初始化dataGridView的列的方法
            // The column list is cleared first, so calling this method again rebuilds the columns
            // instead of adding duplicates.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", 120);
            dgvSearch.Add("branch_name", "仓库名称", 120);
            dgvSearch.Add("check_no", "盘点批次", 120);
            dgvSearch.Add("sheet_no", "盘点单号", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120); 
            // The money columns carry a PriceGrantType (GoodsSale or CostPrice), and the quantity
            // columns carry only a quantity format.
            dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.Right, false, GlobalFormatType.GoodsSalePrice, PriceGrantType.GoodsSale);
            dgvSearch.Add("stock_qty", "系统库存", 100, AlignmentMethod.Right, true, GlobalFormatType.GoodsQty);
            dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.Right, true, GlobalFormatType.GoodsQty);
            dgvSearch.Add("sheet_amt", "盘点金额(售价)", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat, PriceGrantType.GoodsSale);
            dgvSearch.Add("pricemoney", "盈亏金额(成本价)", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat, PriceGrantType.CostPrice);
            dgvSearch.Add("salemoney", "盈亏金额(售价)", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountFormat, PriceGrantType.GoodsSale);
            // Rows are grouped on branch_no, and cells in the two branch columns with equal
            // adjacent values are merged.
            base.GroupColumns = new string[] { "branch_no"}; //根据哪些字段排序归类
            base.MergeColumns = new string[] { "branch_no", "branch_name"}; //根据排序进行列相同合并
            SetDataGridViewColumns(dgvSearch, Name, 1);
            #endregion
        }

        /// <summary>
        /// 初始化控件信息
        /// </summary>
        protected override void InitControls()
        {
            // This uses the Report_Query_day parameter, not the Query_Day parameter that the sheet
            // list form reads; the default is also "30".
            int timeRange = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-timeRange);
            ucdtEnd.DateValue = DateTime.Today; 
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are widened to whole days: 2012-12-04 becomes "2012-12-04 00:00:00" and
            // the end date becomes "yyyy-MM-dd 23:59:59.997". Each code gets a trailing '%', so an
            // empty selection becomes "%" alone. The check number goes into SupcustNo, and
            // SubbranchNo comes from the global GVar.BranchNo, not from a control.
            var entity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = ucscitemNo.Value.Trim() + "%",//获取所选货号作为查询条件
                ItemClsNo = ucscClsNo.Value.Trim() + "%",//获取所选类别编码作为查询条件
                SubbranchNo = EVMETOR.Renbenor.Common.Global.GVar.BranchNo + "%",
                SupcustNo = ucscCheckNo.Value.Trim() + "%",
                BranchNo = ucBranchNo.Value.Trim() + "%"
            };

            return entity;
        }
    }
}
