/*
 * Configures a report form listing goods missed by a stock count, overriding the same FrmRptQuery
 * hooks as the difference report. The grid shows the count batch, branch, item identity and
 * current stock quantity. It also shows the cost, file purchase and file sale prices, each tagged
 * with a PriceGrantType. There are no date controls, so InitControls sets nothing and the
 * conditions carry only code patterns.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmPDItemSeep : FrmRptQuery
    {
        #region ===================================================  FrmStmPDItemSeep  ===================================================

        public FrmStmPDItemSeep()
        {
            InitializeComponent();
            // Replaces the designer caption, so this line must stay after InitializeComponent.
            this.Text = "漏盘商品表";
           
        }
        #endregion
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the column list exactly as it is built below.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "盘点批号", 120);
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "商品规格", 120);
            this.dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.INT_VALUE, PriceGrantType.COMMON);
            dgvSearch.Add("item_unit_no", "单位", 100);
            dgvSearch.Add("cost_price", "成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.FLOAT4_VALUE, PriceGrantType.COST);
            // This purchase-price column is tagged INPRICE_ZERO rather than COST, a different
            // grant type from cost_price.
            dgvSearch.Add("price", "档案进价", 100, AlignmentMethod.Right, false, GlobalFormatType.FLOAT4_VALUE, PriceGrantType.INPRICE_ZERO);
            dgvSearch.Add("sale_price", "档案售价", 100, AlignmentMethod.Right, false, GlobalFormatType.FLOAT4_VALUE, PriceGrantType.SALE);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化界面控件值
        /// </summary>
        protected override void InitControls()
        {
         
        }

        /// <summary>
        /// 获取SQL查询条件
        /// </summary>
        /// <returns>查询条件封装实体</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // No BeginDate or EndDate is set. Each code gets a trailing "%" to make it a prefix
            // pattern. The count batch travels in SupcustNo, and the branch control starts as
            // "000" from the designer.
            return new SheetQueryParamsEntity()
            {
                ItemNo = this.ucscitemNo.Value.Trim() + "%",
                ItemClsNo = this.ucscClsNo.Value.Trim() + "%",
                SupcustNo = this.ucscCheckNo.Value.Trim() + "%",
                BranchNo = this.ucBranchNo.Value.Trim() + "%"
            };
        }
    }
}
