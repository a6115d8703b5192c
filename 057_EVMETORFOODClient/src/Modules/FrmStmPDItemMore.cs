/*
 * A stock-count item report form built on FrmRptQuery: it lays out the result grid and turns the
 * four search boxes into a SheetQueryParamsEntity. InitControls does nothing, so the warehouse box
 * keeps its designer value "000", stays disabled, and every query filters on it.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmPDItemMore : FrmRptQuery
    {
        public FrmStmPDItemMore()
        {
            InitializeComponent();
            // Replaces the caption set in InitializeComponent, so this is the title the form
            // shows.
            Text = "多盘商品表";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("sheet_no", "盘点批号", 120);
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "商品规格", 120);
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUMBER);
            dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUMBER);
            dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.NUMBER);
            dgvSearch.Add("item_unit_no", "单位", 100);
            // Each price column carries its own PriceGrantType: FINANCIAL for cost, SALE for
            // retail.
            dgvSearch.Add("in_price", "进价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.COST,PriceGrantType.FINANCIAL);
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.COST,PriceGrantType.SALE);
            dgvSearch.Add("memo", "备注", 150);

            SetDataGridViewColumns(dgvSearch, Name);
        }

        protected override void InitControls()
        {

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each value is trimmed and given a trailing %, so "1001 " becomes "1001%" and an
            // empty box becomes "%". The batch number travels in SupcustNo. Value must not be
            // null, since Trim is called on it.
            var entity = new SheetQueryParamsEntity
                             {
                                 ItemNo = ucscitemNo.Value.Trim() + "%",
                                 ItemClsNo = ucscClsNo.Value.Trim() + "%",
                                 SupcustNo = ucscCheckNo.Value.Trim() + "%",
                                 BranchNo = ucBranchNo.Value.Trim() + "%"
                             };
            return entity;
        }
    }
}
