/*
 * Report form listing stock totals per warehouse and item category. Its overrides of FrmRptQuery
 * set up the result grid's columns and build the query filter from the category and warehouse
 * pickers.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 库存类别汇总明细
    /// </summary>
    public partial class FrmStmClsSumary : FrmRptQuery
    {
        public FrmStmClsSumary()
        {
            InitializeComponent();
            // Replaces the caption assigned in InitializeComponent, so the window shows this
            // title.
            this.Text = "库存类别汇总";
        }

        #region Protected Methods

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // Numeric columns are right-aligned; quantity uses PriceGrantType.NONE, while the
            // amount columns carry Cost, Diff or Sale grant types.
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Digit, PriceGrantType.NONE);
            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountAndNegative, PriceGrantType.Cost);
            dgvSearch.Add("notax_amt", "不含税成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountAndNegative, PriceGrantType.Cost);
            dgvSearch.Add("stock_diff", "进销差价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountAndNegative, PriceGrantType.Diff);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountAndNegative, PriceGrantType.Sale);

            // 设置（保存）DataGridView的列设置到客户端
            // (控件,功能编号,数据精度）
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// Left empty; the pickers' settings come from InitializeComponent.
        /// </summary>
        protected override void InitControls()
        {
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity where = new SheetQueryParamsEntity
            {
                // Appending '%' turns each trimmed value into a prefix pattern: category "01"
                // becomes "01%", an empty picker gives "%", and the warehouse default "000" gives
                // "000%".
                ItemClsNo = ucscClsNo.Value.Trim() + '%',
                BranchNo = ucBranchNo.Value.Trim() + "%"
            };

            return where;
        }
        #endregion
    }
}
