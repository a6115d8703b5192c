/*
 * Report query form that lists stock totals by branch and item category. It overrides hooks of
 * FrmRptQuery: one defines the grid columns, and the other turns the category and branch search
 * controls into query parameters. The form title is set in the constructor, which replaces the
 * designer's text.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmBigClsSumary : FrmRptQuery
    {
        public FrmStmBigClsSumary()
        {
            InitializeComponent();
            // Runs after InitializeComponent so it replaces the title the designer assigned.
            this.Text="大类库存汇总";
        }



        protected override void InitGridViewColumns()
        {
            // Clearing first means a second call rebuilds the columns instead of appending
            // duplicates.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_clsno", "区域", 60);
            this.dgvSearch.Add("branch_no", "仓库编码", 100);
            this.dgvSearch.Add("branch_name", "仓库名称", 100);
            this.dgvSearch.Add("item_clsno", "类别编号", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            // Quantity uses a numeric format, while the amount columns below are also tagged Cost,
            // Profit or Amount.
            this.dgvSearch.Add("stock_qty", "库存数量", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.FormatType3);
            this.dgvSearch.Add("stock_amt", "成本金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.AmountFormatType, EVMETOR.ExControls.PriceGrantType.Cost);
            this.dgvSearch.Add("notax_amt", "不含税成本金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.AmountFormatType, EVMETOR.ExControls.PriceGrantType.Cost);
            this.dgvSearch.Add("stock_diff", "进销差价金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.AmountFormatType, EVMETOR.ExControls.PriceGrantType.Profit);
            this.dgvSearch.Add("stock_sale", "库存售价金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.AmountFormatType, EVMETOR.ExControls.PriceGrantType.Amount);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);



        }

        protected override void InitControls()
        {
           
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each value gets a trailing "%" so it matches as a prefix: category "01" becomes
            // "01%", and an empty category becomes "%", which matches every category. The branch
            // control starts at "000", so it gives "000%".
            return new SheetQueryParamsEntity()

            {
                ItemClsNo = this.ucscClsNo.Value.Trim() + "%",
                BranchNo = this.ucBranchNo.Value.Trim() + "%"

            };

        }
    }
}
