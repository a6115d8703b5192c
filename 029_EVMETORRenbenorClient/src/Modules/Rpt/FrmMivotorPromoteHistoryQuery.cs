/*
 * Promotion history report form built on FrmRptQuery. It overrides the base hooks for grid
 * columns, control setup and query parameters. InitControls fills the date range and promotion
 * type list, GetSqlWhereCondtions packs those values and the brand, class and item inputs into a
 * SheetQueryParamsEntity, and InitGridViewColumns defines the result columns. The Load handler
 * subscribes to the base double-click event, which opens FrmPromotePlan for the selected row's
 * plan_no.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorPromoteHistoryQuery : FrmRptQuery
    {
        public FrmMivotorPromoteHistoryQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing first means a repeated call rebuilds the columns instead of appending
        /// duplicates. The "plan_no" column name is also read by the double-click handler, so
        /// renaming it here breaks that lookup. Numeric columns are right-aligned with MONEYDIY
        /// formatting, using the 价格 grant type for prices and 折扣 for the rest.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("plan_no", "方案编号", 100);
            this.dgvSearch.Add("approve_flag", "审核状态", 60);
            this.dgvSearch.Add("plan_name", "促销方案名称", 150);
            this.dgvSearch.Add("plan_desc", "促销描述", 150);
            this.dgvSearch.Add("rule_no", "促销规则编码", 100);
            this.dgvSearch.Add("begin_date", "开始日期", 100);
            this.dgvSearch.Add("end_date", "结束日期", 100);
            this.dgvSearch.Add("week", "生效星期", 100);
            this.dgvSearch.Add("item_clsname", "促销类别", 100);
            this.dgvSearch.Add("item_brandname", "促销品牌", 100);
            this.dgvSearch.Add("rate", "折扣", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEYDIY, PriceGrantType.折扣);
            this.dgvSearch.Add("item_name", "促销商品", 100);
            this.dgvSearch.Add("branch_no", "促销分店", 200);
            this.dgvSearch.Add("amt", "买满金额(数量)", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEYDIY, PriceGrantType.折扣);
            this.dgvSearch.Add("ex_amt", "增加/减少金额(数量)", 130, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEYDIY, PriceGrantType.折扣);
            this.dgvSearch.Add("sale_price", "售价", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEYDIY, PriceGrantType.价格);
            this.dgvSearch.Add("price", "促销价格", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEYDIY, PriceGrantType.价格);
            this.dgvSearch.Add("limit", "每单限量", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEYDIY, PriceGrantType.折扣);
            this.dgvSearch.Add("begin_time", "开始时间", 100);
            this.dgvSearch.Add("end_time", "结束时间", 100);
            this.dgvSearch.Add("group_no", "组号", 100);
           
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            #region 查询时间

            // The look-back span comes from system parameter "Report_Query_day", defaulting to
            // "30". With 30 the start date is today minus 30 days and the end date is today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;

            #endregion


            #region 类型

            // Each entry's ID is what GetSqlWhereCondtions sends as TransNo, so "全部" sends "%".
            this.cbbType.Items.Clear();
            this.cbbType.Items.Add(new ListItem("%", "全部"));
            this.cbbType.Items.Add(new ListItem("da", "买满多少金额打折"));
            this.cbbType.Items.Add(new ListItem("dd", "直接折扣"));
            this.cbbType.Items.Add(new ListItem("dq", "件数折"));
            this.cbbType.Items.Add(new ListItem("fg", "买满N个数量商品送"));
            this.cbbType.Items.Add(new ListItem("fi", "买满N元加M元送商"));
            this.cbbType.Items.Add(new ListItem("fr", "买满N元减M元"));
            this.cbbType.Items.Add(new ListItem("fs", "买满N元送M元"));
            this.cbbType.Items.Add(new ListItem("pe", "偶数特价"));
            this.cbbType.Items.Add(new ListItem("pg", "条件组合"));
            this.cbbType.Items.Add(new ListItem("pq", "买满多少个执行新价"));
            this.cbbType.Items.Add(new ListItem("ps", "直接特价"));
            this.cbbType.Items.Add(new ListItem("pt", "时段特价"));
            this.cbbType.Items.Add(new ListItem("MG", "买满N个数量商品送(混合)"));
            this.cbbType.Items.Add(new ListItem("MI", "买满N元加M元送商品(混合)"));
            this.cbbType.Items.Add(new ListItem("ML", "买满N元送M元购物券(混合)"));
            this.cbbType.Items.Add(new ListItem("MR", "买满N元减M元(混合)"));
            this.cbbType.Items.Add(new ListItem("MS", "买满N元送M元(混合)"));
            // Selecting index 0 guarantees a selected ListItem, which GetSqlWhereCondtions casts
            // and dereferences. InitControls therefore has to run before any query is built.
            this.cbbType.SelectedIndex = 0;

            #endregion
        }

        /// <summary>
        /// Dates are sent through DateTime.ToString, so their text follows the current culture.
        /// Brand and class codes are trimmed as entered. The item number is wrapped in % signs, so
        /// "123" becomes "%123%" and an empty box becomes "%%".
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                TransNo = (this.cbbType.SelectedItem as ListItem).ID,
                BrandNo = this.ucBrand.Value.Trim(),
                ItemClsNo = this.ucCls.Value.Trim(),
                ItemNo = "%"+this.ucItemNo.Value.Trim()+"%"

            };
        }

        private void FrmMivotorPromoteHistoryQuery_Load(object sender, EventArgs e)
        {
            // The handler is attached once per Load, so a second Load would open the plan form
            // twice per double-click.
            base.evtDouble += new DelDoubleClick(FrmMivotorPromoteHistoryQuery_evtDouble);
        }

        /// <summary>
        /// 双击打开FrmPromotePlan
        /// </summary>
        public void FrmMivotorPromoteHistoryQuery_evtDouble()
        {
            // An empty grid has no row to read a plan number from, so the handler returns without
            // opening anything.
            if (this.dgvSearch == null || this.dgvSearch.Rows.Count <= 0)
            {
                return;
            }
            int rowIndex = this.dgvSearch.CurrentRow.Index;
            // SIString.TryStr converts the plan_no cell of the current row to the string passed to
            // FrmPromotePlan.
            string sPlanNo = SIString.TryStr(this.dgvSearch.Rows[rowIndex].Cells["plan_no"].Value);
            // The using block disposes the modal plan form as soon as ShowDialog returns.
            using (FrmPromotePlan promotePlan = new FrmPromotePlan(sPlanNo))
            {
                promotePlan.ShowDialog();
            }
        }
    }
}
