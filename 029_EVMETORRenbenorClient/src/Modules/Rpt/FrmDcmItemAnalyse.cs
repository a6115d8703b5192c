/*
 * A query form for a stock-transfer item report: it defines the result grid's columns, sets the
 * default date range, and packs the condition panel's inputs into one parameter object, by
 * overriding three hooks of FrmRptQuery. The grid's field keys (branch_no, do_qty and so on) name
 * the fields each result row is expected to carry. The two date pickers and five code pickers are
 * the only sources of the query parameters built here.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmItemAnalyse : Client.FormBase.FrmRptQuery
    {
        public FrmDcmItemAnalyse()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps columns from being added twice if this method runs again.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "调出仓库编码", 120);
            dgvSearch.Add("branch_name", "调出仓库名称", 140);
            dgvSearch.Add("d_branch_no", "调入仓库编码", 120);
            dgvSearch.Add("d_branch_name", "调入仓库名称", 140);
            dgvSearch.Add("sheet_no", "单号", 100);
            dgvSearch.Add("voucher_no", "原始单号", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_brandname", "品牌名称", 120);
            dgvSearch.Add("do_qty", "调出数量", 80);
            dgvSearch.Add("do_amt", "调出金额", 80);
            dgvSearch.Add("di_qty", "调入数量", 80);
            dgvSearch.Add("di_amt", "调入金额", 80);
            dgvSearch.Add("valid_price", "实价", 80);
            dgvSearch.Add("tax", "税率", 80);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("oper_id", "操作员", 80);
            dgvSearch.Add("oper_name", "操作员名称", 80);
            dgvSearch.Add("oper_date", "操作时间", 120);

            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from a system parameter, falling back to "30"; with 30,
            // the start date becomes today minus 30 days.
            int QueryDay = Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000",
                                                                          "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-QueryDay);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity QueryParams = new SheetQueryParamsEntity();
            // The start date is pinned to midnight and the end date to the last instant of its
            // day, so the whole end day is included.
            QueryParams.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            QueryParams.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            // Each code is trimmed so stray spaces from the pickers never reach the parameters.
            QueryParams.BranchNo = ucBranchNO.Value.Trim();
            QueryParams.D_branchNo = ucDBranchNO.Value.Trim();
            QueryParams.ItemClsNo = ucClsNO.Value.Trim();
            QueryParams.ItemNo = ucItemNO.Value.Trim();
            QueryParams.BrandNo = ucBrandNO.Value.Trim();
            return QueryParams;
        }
    }
}
