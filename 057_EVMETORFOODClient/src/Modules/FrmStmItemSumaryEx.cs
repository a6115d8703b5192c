/*
 * A stock summary query form: the designer part places seven search pickers (item, class, brand,
 * supplier, warehouse, self code, shelf place) on the condition panel, and this part defines the
 * result grid and packs the picker values into a SheetQueryParamsEntity. The grid setup and the
 * filter building are overrides of FrmRptQuery hooks.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmItemSumaryEx : FrmRptQuery
    {
        public FrmStmItemSumaryEx()
        {
            // The warehouse picker comes out of InitializeComponent disabled and preset to "000",
            // so users cannot change that filter.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing the columns first lets this run again without adding the same columns
            // twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            // In these numeric columns the boolean is true for quantities and amounts and false
            // for unit prices and the tax rate; the last argument ties each column to a price
            // grant type.
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.SaleQtyPriceGrant);
            dgvSearch.Add("purchase_qty", "箱装数", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.SaleQtyPriceGrant);
            dgvSearch.Add("avg_price", "平均成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("cost_amt", "不含税成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("stock_diff", "进销差价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.SalePriceGrant);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.SysPriceGrant);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.SysPriceGrant);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("place_no", "库位编码", 100);
            dgvSearch.Add("place_name", "库位名称", 100);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("purchase_tax", "进项税率", 100, AlignmentMethod.Right, false, GlobalFormatType.Rate, PriceGrantType.SaleQtyPriceGrant);
            dgvSearch.Add("item_subname", "商品简称", 100);
            // Column settings are looked up by the form's Name, "FrmStmItemSumaryEx".
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }


        /// <summary>
        /// Left empty, so no extra control setup runs.
        /// </summary>
        protected override void InitControls()
        {
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
             // The self code value travels in OperID and the shelf place in SaleMan, so whatever
             // reads this entity must take those filters from those fields.
             return new SheetQueryParamsEntity
             {
                 ItemNo = ucscitemNo.Value.Trim(),//货号
                 OperID =ucscItemSubno.Value.Trim(),
                 SaleMan = ucscPlaceNo.Value.Trim(),
                 ItemClsNo = ucscClsNo.Value.Trim(),//类别
                 BrandNo = ucscPPNo.Value.Trim(),//品牌
                 SupcustNo = ucscSupcustNo.Value.Trim(),//主供应商
                 BranchNo = ucBranchNo.Value.Trim(),//仓库
             };
        }
    }
}
