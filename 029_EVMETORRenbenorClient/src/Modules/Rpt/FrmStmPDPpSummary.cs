/*
 * Sets up a warehouse-and-brand stock-check summary on top of FrmRptQuery. The column setup
 * defines the grid's fields, formats and price permissions, and groups rows by warehouse. The
 * control setup fills in a default date range from a system parameter. The query-condition method
 * turns the filter controls into a SheetQueryParamsEntity whose code filters are prefix patterns.
 */
#region using...
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using Microsoft.Office.Interop.Excel;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
#endregion

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmPDPpSummary : FrmRptQuery
    {
        public FrmStmPDPpSummary()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this title replaces the designer's "商品汇总".
            Text = "盘点品牌汇总";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the columns from being added twice if this override runs again.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", 120);
            dgvSearch.Add("branch_name", "仓库名称", 120);
            dgvSearch.Add("item_brand", "品牌编码", 120);
            dgvSearch.Add("item_brandname", "品牌名称", 120);
            dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Numeric, PriceGrantType.None);
            dgvSearch.Add("check_amt", "盘点金额(成本价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.MonetaryNoFour, PriceGrantType.Cost);
            dgvSearch.Add("check_notax_amt", "税额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.MonetaryNoFour, PriceGrantType.Discount);
            dgvSearch.Add("check_sale_amt", "盘点金额(售价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.MonetaryNoFour, PriceGrantType.Discount);
            dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.MonetaryNoFour, PriceGrantType.Retail);
            dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Numeric, PriceGrantType.None);
            dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Numeric, PriceGrantType.None);
            dgvSearch.Add("balance_amt", "盈亏金额(成本价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.MonetaryNoFour, PriceGrantType.Cost);
            dgvSearch.Add("balance_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.MonetaryNoFour, PriceGrantType.Discount);
            // Warehouse code is the grouping key, and warehouse code and name are both listed for
            // merging.
            this.GroupColumns = new string[] { "branch_no" };
            this.MergeColumns = new string[] { "branch_no", "branch_name" };
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            // The lookback comes from the "Report_Query_day" parameter under "000" and defaults to
            // "30". With 30, the start date is 30 days before today and the end date is today.
            int searchDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-searchDay);
            ucdtEnd.DateValue = DateTime.Today;
        }


        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The end time of 23:59:59.997 takes in the whole last day. Each filter gets a
            // trailing "%", so an empty box becomes "%" and matches everything, and "01" matches
            // any code that starts with "01". The stock-check batch number goes in SupcustNo, and
            // SubbranchNo limits results to the current GVar.BranchNo prefix.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = ucscitemNo.Value.Trim() + "%",
                BrandNo = ucPpNo.Value.Trim() + "%",
                SupcustNo = ucscCheckNo.Value.Trim() + "%",
                BranchNo = ucBranchNo.Value.Trim() + "%",
                SubbranchNo = GVar.BranchNo + "%",
            };
        }

    }
}
