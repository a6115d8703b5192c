/*
 * Direct-transfer item summary report screen built on FrmRptQuery, filling in the hooks that
 * report base provides. The grid shows outgoing and incoming branch, item, category and brand,
 * with moved-out and moved-in quantities and amounts. The date pickers default to a window read
 * from a system parameter, and the filter controls are turned into a SheetQueryParamsEntity. After
 * the rows are loaded, the unit price column is worked out per row from the moved-out amount and
 * quantity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.DAL;
using DataTable = System.Data.DataTable;
	


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmItemHZ : FrmRptQuery
    {
        public FrmDcmItemHZ()
        {
            InitializeComponent();
            this.Text = "直调商品汇总";
        }
        
        protected override void InitGridViewColumns()
        {

            // The column list is cleared before adding, so a rebuild does not stack a second set
            // of columns onto the first.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "调出分店编码", 120);
            this.dgvSearch.Add("branch_name", "调出分店名称", 140);
            this.dgvSearch.Add("d_branch_no", "调入分店编码",120 );
            this.dgvSearch.Add("d_branch_name", "调入分店名称",140 );
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名",120 );
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            this.dgvSearch.Add("item_brandname", "品牌名称", 120);
            this.dgvSearch.Add("mo_qty", "调出数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.Btype);
            this.dgvSearch.Add("mo_amt", "调出金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Sum, PriceGrantType.Retail);
            this.dgvSearch.Add("mi_qty", "调入数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.Btype);
            this.dgvSearch.Add("mi_amt", "调入金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Sum, PriceGrantType.Retail);
            // This column is not taken from the query result; CustomDataGridViewStyle fills it
            // from mo_amt divided by mo_qty.
            this.dgvSearch.Add("valid_price", "调出单价", 80, AlignmentMethod.Right, false, GlobalFormatType.Sum, PriceGrantType.Retail);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            // Rows are grouped by the pair of outgoing and incoming branch codes, and the branch
            // code and name columns are listed for merging.
            GroupColumns = new string[] { "branch_no", "d_branch_no" };
            MergeColumns = new string[] { "branch_no", "branch_name", "d_branch_no", "d_branch_name"};
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        
        protected override void InitControls()
        {
            // The window length comes from the Report_Query_day parameter under "000", with "30"
            // as the fallback; with 30 the start date becomes today minus 30 days.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // The start date is set to midnight and the end date to 23:59:59.997, so the whole end
            // day falls inside the range.
            SheetQueryParamsEntity condition = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim(),
                ItemClsNo = ucClsNO.Value.Trim(),
                ItemNo = ucItemNO.Value.Trim(),
                BrandNo = ucBrandNO.Value.Trim()
            };

            return condition;
        }

        public override void CustomDataGridViewStyle()
        {
            foreach (DataGridViewRow row in this.dgvSearch.Rows)
            {
                decimal qty = SIString.TryDec(row.Cells["mo_qty"].Value);
                decimal amt = SIString.TryDec(row.Cells["mo_amt"].Value);
                decimal price = 0;
                // A zero moved-out quantity leaves the price at 0 instead of dividing by zero.
                if (qty != 0)
                {
                    // For example, an amount of 150 over a quantity of 12 gives a price of 12.5.
                    price = amt / qty;
                }
                row.Cells["valid_price"].Value = price;
            }
        }
    }
}
