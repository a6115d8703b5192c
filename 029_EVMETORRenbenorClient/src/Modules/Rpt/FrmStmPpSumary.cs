/*
 * Brand stock summary report form: it lays out a result grid with one row per warehouse and brand,
 * holding a quantity and several cost and sale amount totals. It also turns the brand and
 * warehouse filter boxes into query parameters.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmPpSumary : FrmRptQuery
    {
        public FrmStmPpSumary()
        {
            InitializeComponent();
            Text = "品牌库存汇总";
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("item_brandname", "品牌名称", 100);
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.系统参数);
            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt_In, PriceGrantType.禁止显示);
            dgvSearch.Add("notax_amt", "不含税成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt_In, PriceGrantType.禁止显示);
            dgvSearch.Add("stock_diff", "进销差价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt_In, PriceGrantType.进价);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt_In, PriceGrantType.售价);
            // Rows are grouped by warehouse code, and the warehouse code and name columns are the
            // ones listed for merging.
            GroupColumns = new[] { "branch_no" };
            MergeColumns = new[] { "branch_no", "branch_name" };
            SetDataGridViewColumns(dgvSearch, Name, 1);

        }
        protected override void InitControls()
        {
            btnExtQuery.Visible = true;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity
            {
                BrandNo = ucscPPNo.Value.Trim()+"%",
                BranchNo=ucBranchNo.Value.Trim()+"%"
            };
        }
    }
}
