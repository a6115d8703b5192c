/*
 * Stock-alarm report form that overrides hooks of its report-query base form. It defines the
 * result grid's columns and turns the item, item-class and branch pickers into query parameters.
 * Comparing current stock with its lower and upper limits and computing the quantity to replenish
 * happen outside this file.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmStockAlarm : FrmRptQuery
    {

        public FrmStmStockAlarm()
        {
            // The designer places the three pickers in the condition panel, disables the branch
            // picker and presets it to "000", so the branch condition starts as that code.
            InitializeComponent();
        }

        #region  窗体虚方法

        /// <summary>
        /// 初始化列表列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending a second copy of every column.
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
            // The four quantity columns are right-aligned and use the common numeric format. The
            // other columns use the default alignment and format.
            dgvSearch.Add("stock_qty", "当前库存", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.COMMON, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("c_bal", "需补充数量", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.COMMON, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("min_qty", "库存下限", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.COMMON, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("max_qty", "库存上限", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.COMMON, EVMETOR.ExControls.PriceGrantType.Cost);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            // This runs after the column list is complete, so it receives every column added
            // above.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each picker value is trimmed and gets a trailing '%', making it a prefix pattern.
            // For example, item "6901" becomes "6901%", and an empty picker becomes "%", which
            // places no limit on that field.
            return new SheetQueryParamsEntity
            {
                ItemNo = ucscitemNo.Value.Trim() + '%',
                ItemClsNo = ucscClsNo.Value.Trim() + '%',
                BranchNo =ucBranchNo.Value.Trim() + '%'
            };
        }

        #endregion
    }
}
