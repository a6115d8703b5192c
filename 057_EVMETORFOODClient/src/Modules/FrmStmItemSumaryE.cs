/*
 * Sets up an item stock query report on top of FrmRptQuery by overriding three of its members. One
 * defines the result grid's columns, one sets the starting state of the filter controls, and one
 * turns the filter boxes into a SheetQueryParamsEntity. dgvSearch and SetDataGridViewColumns come
 * from the base form. The stock-only checkbox starts checked, so by default ValidStock is set to
 * true.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmItemSumaryE : FrmRptQuery
    {
        public FrmStmItemSumaryE()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from stacking a second set of columns.
            // SetDataGridViewColumns runs only after the full list is in place, with stock
            // quantity and sale price as right-aligned, formatted columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUM_S, PriceGrantType.FREE);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.SALE);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("item_subname", "商品简称", 100);

            SetDataGridViewColumns(dgvSearch, Name);
        }

        protected override void InitControls()
        {
            ucBranchNo.isEnable = true;
            ucBranchNo.isButtonEnable = true;
            // The box starts checked, so ValidStock stays true unless the user clears it.
            chkZero.Checked = true;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each box value is trimmed and given a trailing '%', so an empty box yields "%" and
            // "A01 " yields "A01%". The self-code box's value is sent in OperID.
            return new SheetQueryParamsEntity
                       {
                           ItemNo = ucscitemNo.Value.Trim() + '%',
                           OperID = ucscItemSubno.Value.Trim() + '%',
                           ItemClsNo = ucscClsNo.Value.Trim() + '%',
                           BrandNo = ucscPPNo.Value.Trim() + '%',
                           BranchNo = ucBranchNo.Value.Trim() + '%',
                           ValidStock = chkZero.Checked
                       };
        }
    }
}
