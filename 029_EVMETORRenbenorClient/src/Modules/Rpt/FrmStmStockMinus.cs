/*
 * Stock report query form whose FrmRptQuery overrides lay out a grid of branch, class and item
 * columns followed by quantity, cost and sale amount columns. They also build a
 * SheetQueryParamsEntity from the item, class and branch code pickers. InitControls sets no
 * defaults, so the filters start from the designer's empty values.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;




namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmStockMinus : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        public FrmStmStockMinus()
        {
            InitializeComponent();
        }

        #region 初始化DataGridView的Header
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno_grandfather", "大类", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("item_subname", "商品简称", 100);
            // Quantity and amount columns pass true as the fifth argument while the two unit price
            // columns pass false; the last argument differs between the cost, profit and sell
            // columns.
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.IntegerF, PriceGrantType.NoLimit);
            dgvSearch.Add("cost_price", "平均成本价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.NumberF, PriceGrantType.Cost);
            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("cost_amt", "不含税成本金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("cost_diff", "进销差价金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Money, PriceGrantType.Profit);
            dgvSearch.Add("sale_price", "当前零售价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.NumberF, PriceGrantType.Sell);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Money, PriceGrantType.Sell);
            dgvSearch.Add("purchase_qty", "进货规格数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.IntegerF, PriceGrantType.NoLimit);
            dgvSearch.Add("shipment_qty", "出货规格数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.IntegerF, PriceGrantType.NoLimit);
            // GroupColumns names the branch, top class and class codes; MergeColumns holds those
            // codes plus branch_name and item_clsname.
            GroupColumns = new string[] { "branch_no", "item_clsno_grandfather", "item_clsno" };
            MergeColumns = new string[] { "branch_no", "branch_name", "item_clsno_grandfather", "item_clsno", "item_clsname" };
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion

        #region 初始化控件
        /// <summary>
        /// Left empty and without a call to base.InitControls, so no filter gets a default value
        /// here.
        /// </summary>
        protected override void InitControls()
        {
            
        }
        #endregion

        #region LinQ查询条件
        /// <summary>
        /// LinQ查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // '%' is appended to each trimmed code, so an empty filter becomes "%" and a code such
            // as "01" becomes "01%"; as SQL LIKE patterns these match any code and any code
            // starting with 01. No date range is passed.
            return new SheetQueryParamsEntity{ItemNo = ucscitemNo.Value.Trim() + '%',
				  							  ItemClsNo = ucscClsNo.Value.Trim() + '%', 							  
				  							  BranchNo = ucBranchNo.Value.Trim() + '%'};
        }
        #endregion
    }
}
