/*
 * Configures a report form for stock-count differences by overriding the grid-column,
 * control-setup and query-condition hooks of FrmRptQuery. The grid shows, per branch and item, the
 * counted quantity, the book stock and the surplus or shortage, both as a quantity and as amounts
 * at cost and at sale price. Each price column carries a PriceGrantType. The date range defaults
 * from a system parameter, and the filter controls are packed into a SheetQueryParamsEntity whose
 * code fields are prefix patterns.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmPDItemDiff : FrmRptQuery
    {

        public FrmStmPDItemDiff()
        {
            InitializeComponent();
            // Replaces the caption that InitializeComponent sets, so this line must stay after
            // that call.
            this.Text = "盘点差异";
        }
        protected override void InitGridViewColumns()
        {
            // Emptying ListColumn first makes the columns below the only ones, in this order, each
            // time this runs.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.Right, false, GlobalFormatType.FLOAT4_VALUE, PriceGrantType.SALE);
            this.dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.Right, true, GlobalFormatType.INT_VALUE, PriceGrantType.COMMON);
            this.dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.Right, true, GlobalFormatType.INT_VALUE, PriceGrantType.COMMON);
            this.dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.Right, true, GlobalFormatType.INT_VALUE, PriceGrantType.COMMON);
            dgvSearch.Add("item_unit_no", "单位", 100);
            this.dgvSearch.Add("in_price", "加权成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.FLOAT4_VALUE, PriceGrantType.COST);
            this.dgvSearch.Add("bal_in_amt", "盈亏金额(成本价)", 100, AlignmentMethod.Right, true, GlobalFormatType.FLOAT2_VALUE, PriceGrantType.COST);
            this.dgvSearch.Add("bal_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.Right, true, GlobalFormatType.FLOAT2_VALUE, PriceGrantType.SALE);
            dgvSearch.Add("memo", "差异原因", 150);
            dgvSearch.Add("main_supcust", "主供应商", 120);
            dgvSearch.Add("sup_name", "主供应商名称", 120);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化界面控件值
        /// </summary>
        protected override void InitControls()
        {
            // Reads the report look-back span in days for branch "000", with "30" as the fallback;
            // with 30, the start date becomes 30 days before today and the end date is today.
            int DiffDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-DiffDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 获取SQL查询条件
        /// </summary>
        /// <returns>查询条件封装实体</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start is set to midnight and the end to 23:59:59.997, so the whole end day is
            // covered. Each code gets a trailing "%" to make it a prefix pattern, and an empty
            // control yields just "%". The count batch number is sent in SupcustNo. The branch is
            // "000" because the designer gives that value to the disabled control.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = this.ucscitemNo.Value.Trim() + "%",
                ItemClsNo = this.ucscClsNo.Value.Trim() + "%",
                SupcustNo = this.ucscCheckNo.Value.Trim() + "%",
                BranchNo = this.ucBranchNo.Value.Trim() + "%"
            };
        }
    }
}
