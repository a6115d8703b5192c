/*
 * Serves a promotion-history report query by overriding hooks of FrmRptQuery. InitGridViewColumns
 * defines the result grid's columns. InitControls sets the default date range and fills the
 * promotion-type list. GetSqlWhereCondtions then reads those filter controls into a
 * SheetQueryParamsEntity, so it depends on InitControls having filled and selected cbbType first.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 促销历史单查询
    /// </summary>
    public partial class FrmMivotorPromoteHistoryQuery : FormBase.FrmRptQuery
    {
        public FrmMivotorPromoteHistoryQuery()
        {
            // Creates the date, type, item, class and brand filter controls that the overrides
            // below read.
            InitializeComponent();
        }

        /// <summary>
        /// 重载（初始化列表数据列）
        /// </summary>
        /// <returns>void</returns>
        protected override void InitGridViewColumns()
        {
            // Clearing first means the column list is rebuilt from scratch each time this runs.
            this.dgvSearch.ListColumn.Clear();
            dgvSearch.Add("plan_no", "方案编号", 100);
            dgvSearch.Add("approve_flag", "审核状态", 60);
            dgvSearch.Add("plan_name", "促销方案名称", 150);
            dgvSearch.Add("plan_desc", "促销描述", 150);
            dgvSearch.Add("rule_no", "促销规则编码", 100);
            dgvSearch.Add("begin_date", "开始日期", 100);
            dgvSearch.Add("end_date", "结束日期", 100);
            dgvSearch.Add("week", "生效星期", 100);
            dgvSearch.Add("item_clsname", "促销类别", 100);
            dgvSearch.Add("item_brandname", "促销品牌", 100);
            // Numeric columns are right-aligned and use the Num18_2 format. Only sale_price and
            // price pass PriceGrantType.Number; the others pass Default.
            dgvSearch.Add("rate", "折扣", 80, AlignmentMethod.Right, false, GlobalFormatType.Num18_2, PriceGrantType.Default);
            dgvSearch.Add("item_name", "促销商品", 100);          
            dgvSearch.Add("branch_no", "促销分店", 200);
            dgvSearch.Add("amt", "买满金额(数量)", 100, AlignmentMethod.Right, false, GlobalFormatType.Num18_2, PriceGrantType.Default);
            dgvSearch.Add("ex_amt", "增加/减少金额(数量)", 130, AlignmentMethod.Right, false, GlobalFormatType.Num18_2, PriceGrantType.Default);
            dgvSearch.Add("sale_price", "售价", 80, AlignmentMethod.Right, false, GlobalFormatType.Num18_2, PriceGrantType.Number);
            dgvSearch.Add("price", "促销价格", 80, AlignmentMethod.Right, false, GlobalFormatType.Num18_2, PriceGrantType.Number);
            dgvSearch.Add("limit", "每单限量", 100, AlignmentMethod.Right, false, GlobalFormatType.Num18_2, PriceGrantType.Default);
            dgvSearch.Add("begin_time", "开始时间", 100);
            dgvSearch.Add("end_time", "结束时间", 100);
            dgvSearch.Add("group_no", "组号", 100);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 重载（初始化控件）
        /// </summary>
        /// <returns>void</returns>
        protected override void InitControls()
        {
            // The day count comes from a system parameter that defaults to "30". With 30, the
            // start date is today minus 30 days.
            int nDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-nDay);
            // DateTime.Today has a time of day of zero, so the end value holds today's date only.
            ucdtEnd.DateValue = DateTime.Today;

            #region 添加促销类型
            this.cbbType.Items.Clear();
            // The first entry's ID is "%", the same wildcard character appended to the class and
            // item numbers below. It stands for all promotion types.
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
            // Selecting index 0 leaves SelectedItem set, so the ListItem cast in
            // GetSqlWhereCondtions does not produce null.
            this.cbbType.SelectedIndex = 0;
            #endregion
        }

        /// <summary>
        /// 重载（获取查询参数）
        /// </summary>
        /// <returns>SheetQueryParamsEntity：查询参数表</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as DateTime.ToString() text. Class and item numbers are trimmed and
            // get "%" appended: class "01" becomes "01%", and an empty box becomes "%". BrandNo is
            // trimmed only, so an empty brand is sent as "".
            SheetQueryParamsEntity param = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                TransNo = (this.cbbType.SelectedItem as ListItem).ID,
                BrandNo = this.ucBrand.Value.Trim(),
                ItemClsNo = this.ucCls.Value.Trim() + "%",
                ItemNo = this.txtItemNo.Text.Trim() + "%"             
            };

            return param;
        }
    }
}
