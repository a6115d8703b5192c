/*
 * Defines a stock query report for one store on top of FrmRptQuery, overriding its members for
 * grid columns, control setup and query parameters. The grid shows store, class (with a top-level
 * class column), item, and cost, sale and quantity figures. Each numeric column is tagged with a
 * PriceGrantType. Only the item, class and store filters go into the SheetQueryParamsEntity. The
 * designer creates the store picker disabled and preset to "000", and InitControls leaves it that
 * way.
 */
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmStockMinus : FrmRptQuery
    {
        public FrmStmStockMinus()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from duplicating columns. The cost columns use
            // PriceGrantType.COST, the price-difference column PURCHASE, the sale columns SALE and
            // the quantities FREE.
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
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUM_S, PriceGrantType.FREE);
            dgvSearch.Add("cost_price", "平均成本价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.COST);
            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT, PriceGrantType.COST);
            dgvSearch.Add("cost_amt", "不含税成本金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT, PriceGrantType.COST);
            dgvSearch.Add("cost_diff", "进销差价金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT, PriceGrantType.PURCHASE);
            dgvSearch.Add("sale_price", "当前零售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.SALE);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT, PriceGrantType.SALE);
            dgvSearch.Add("purchase_qty", "进货规格数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUM_S, PriceGrantType.FREE);
            dgvSearch.Add("shipment_qty", "出货规格数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUM_S, PriceGrantType.FREE);

            SetDataGridViewColumns(dgvSearch, Name);
        }

        /// <summary>
        /// Nothing is changed here, so the store picker keeps its designer state: disabled, with
        /// value "000".
        /// </summary>
        protected override void InitControls()
        {
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each value is trimmed and given a trailing '%', so an empty item box gives "%" and
            // the preset store value gives "000%".
            return new SheetQueryParamsEntity
            {
                ItemNo = ucscitemNo.Value.Trim() + '%',
                ItemClsNo = ucscClsNo.Value.Trim() + '%',
                BranchNo = ucBranchNo.Value.Trim() + '%'
            };
        }
    }
}
