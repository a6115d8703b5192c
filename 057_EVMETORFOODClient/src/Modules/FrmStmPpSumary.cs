/*
 * Query form that summarises stock quantity and amounts by branch and item brand. It sets grid
 * columns for branch, brand and stock values and builds a SheetQueryParamsEntity from the brand
 * and branch fields only, with no dates. The three methods override FrmRptQuery members.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmPpSumary : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmStmPpSumary()
        {
            InitializeComponent();
            // Replaces the caption set in InitializeComponent, which runs first.
            this.Text = "品牌库存汇总";
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_clsno", "区域", 60);
            this.dgvSearch.Add("branch_no", "仓库编码", 100);
            this.dgvSearch.Add("branch_name", "仓库名称", 100);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("item_brandname", "品牌名称", 100);
            
            // Quantity and amount columns are right-aligned; the cost, tax-free, POP and Null
            // PriceGrantType values differ by column.
            this.dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.GoodsQty, PriceGrantType.Null);
            this.dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.CostPrieRight);
            this.dgvSearch.Add("notax_amt", "不含税成本金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.CostPrieRight);
            this.dgvSearch.Add("stock_diff", "进销差价金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.POP);
            this.dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.NoTax);
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// Left empty because this form has no date controls to set.
        /// </summary>
        protected override void InitControls()
        {
        }
        /// <summary>
        /// Both codes get a trailing '%', so an empty brand yields "%"; the branch control is
        /// disabled with designer value "000", giving "000%".
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity SheetParam = new SheetQueryParamsEntity
            {
                BrandNo = this.ucscPPNo.Value.Trim() + '%',
                BranchNo = this.ucBranchNo.Value.Trim() + '%'
            };
            return SheetParam;
        }
    }
}
