/*
 * Builds a stock-alarm report form on the FrmRptQuery base, which calls back into the overrides
 * below. InitGridViewColumns defines the result grid for branch, class, item, stock limits and
 * supplier. GetSqlWhereCondtions turns the item, class and branch search boxes into a
 * SheetQueryParamsEntity. InitControls is empty, so the form needs no setup beyond its designer
 * layout.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmStockAlarm : FrmRptQuery
    {
        public FrmStmStockAlarm()
        {
            InitializeComponent();
        }

        //初始化表单中DataGridView 列标题
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding a second copy of every column.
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

            // The four quantity columns are right-aligned and use the quantity format with no
            // price-permission limit, unlike the text columns above.
            dgvSearch.Add("stock_qty", "当前库存", 100, AlignmentMethod.TrailingRight, true, GlobalFormatType.FormatQty, PriceGrantType.NoLimit);
            dgvSearch.Add("c_bal", "需补充数量", 100, AlignmentMethod.TrailingRight, true, GlobalFormatType.FormatQty, PriceGrantType.NoLimit);
            dgvSearch.Add("min_qty", "库存下限", 100, AlignmentMethod.TrailingRight, true, GlobalFormatType.FormatQty, PriceGrantType.NoLimit);
            dgvSearch.Add("max_qty", "库存上限", 100, AlignmentMethod.TrailingRight, true, GlobalFormatType.FormatQty, PriceGrantType.NoLimit);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            // These settings name columns by the keys given to Add above, so a renamed key must be
            // changed in both places.
            this.GroupColumns = new[] { "branch_no", "item_clsno" };
            this.MergeColumns = new[] { "branch_no", "branch_name", "item_clsno", "item_clsname" };
            SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }

        //初始化控件
        protected override void InitControls()
        {

        }

        //查询条件
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each trimmed code gets a trailing '%', so an entry of "01" is sent as "01%".
            return new SheetQueryParamsEntity
            {
                ItemNo = ucscitemNo.Value.Trim() + '%',
                ItemClsNo = ucscClsNo.Value.Trim() + '%',
                BranchNo = ucBranchNo.Value.Trim() + '%',

            };
        }

    }
}
