/*
 * Sets up a report query form for sales lines tied to promotions: it defines grid columns for
 * item, price, promotion, class and brand data, seeds the date range and two drop-down filters,
 * and turns the filter controls into a SheetQueryParamsEntity using % patterns. InitControls must
 * have filled both combo boxes before GetSqlWhereCondtions runs, because that method reads their
 * selected items without a null check.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 商品汇总
    /// </summary>
    public partial class FrmMivotorPromoteQuery : FrmRptQuery
    {
        public FrmMivotorPromoteQuery()
        {
            InitializeComponent();
        }

        #region 窗体事件
        /// <summary>
        /// 初始化列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "销售单号", 150);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 150);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            this.dgvSearch.Add("sell_way", "销售方式", 100);
            // Quantity uses DECIMAL4 with NONEGRANT, while the four price and money columns carry
            // SALEGRANT; unit prices get MONEY6 and totals MONEY2, and only the totals pass true
            // as the fifth argument.
            this.dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.DECIMAL4, PriceGrantType.NONEGRANT);
            this.dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEY6, PriceGrantType.SALEGRANT);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY2, PriceGrantType.SALEGRANT);
            this.dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.MONEY6, PriceGrantType.SALEGRANT);
            this.dgvSearch.Add("source_money", "原价金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY2, PriceGrantType.SALEGRANT);
            this.dgvSearch.Add("plan_no", "促销单号", 100);
            this.dgvSearch.Add("plan_name", "促销内容", 100);
            this.dgvSearch.Add("range_flag", "促销范围", 100);
            this.dgvSearch.Add("rule_describe", "促销规则", 200);
            this.dgvSearch.Add("spec_flag", "特价类型", 100);
            // Sale time is the only column given an explicit DATE_TIME format and left alignment.
            this.dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.LEFT, false, GlobalFormatType.DATE_TIME, PriceGrantType.NONEGRANT);
            this.dgvSearch.Add("item_clsno", "类别编号", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("item_brand", "品牌编码", 100); 
            this.dgvSearch.Add("brand_name", "品牌名称", 100);
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span comes from the system parameter Report_Query_day, with "30"
            // passed to GetSysParm as the fallback text; SIString.TryInt converts the result to an
            // int.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // With days = 30, the start is midnight thirty days before today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;//用于最后一天的查询

            // Each ListItem pairs an ID, read back in GetSqlWhereCondtions, with the text shown;
            // the first entry's "%" ID is passed on as a match-all value.
            cbbRange.Items.Clear();
            cbbRange.Items.Add(new ListItem("%", "全部"));
            cbbRange.Items.Add(new ListItem("A", "全场"));
            cbbRange.Items.Add(new ListItem("B", "品牌"));
            cbbRange.Items.Add(new ListItem("C", "类别"));
            cbbRange.Items.Add(new ListItem("I", "商品"));
            // Selecting index 0 leaves SelectedItem non-null, which the casts in
            // GetSqlWhereCondtions depend on.
            cbbRange.SelectedIndex = 0;

            cbbRule.Items.Clear();
            cbbRule.Items.Add(new ListItem("%", "全部"));
            cbbRule.Items.Add(new ListItem("ps", "单笔议价"));
            cbbRule.Items.Add(new ListItem("pa", "整笔议价"));
            cbbRule.Items.Add(new ListItem("ds", "单笔折扣"));
            cbbRule.Items.Add(new ListItem("da", "整笔折扣"));
            cbbRule.Items.Add(new ListItem("pv", "会员价/折扣"));
            cbbRule.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity para = new SheetQueryParamsEntity();
            para.BeginDate = ucdtStart.DateValue.ToString();
            para.EndDate = ucdtEnd.DateValue.ToString();
            // The rule combo's ID goes into TransNo and the range combo's into VipType; "as
            // ListItem" yields null for any other item type, and reading .ID would then throw.
            para.TransNo = (cbbRule.SelectedItem as ListItem).ID;
            para.VipType = (cbbRange.SelectedItem as ListItem).ID;
            // The plan number becomes a contains pattern: "P01" gives "%P01%", and an empty box
            // gives "%%".
            para.FlowNo = "%" + txtPlanNo.Text.Trim() + "%";
            // Unlike the other filters, the branch comes from the global setting rather than from
            // a control on this form.
            para.BranchNo = GVar.BranchNo;
            para.BrandNo = ucBrand.Value.Trim();
            // Class and item numbers become prefix patterns: class "01" gives "01%", and an empty
            // value gives "%". The brand gets no wildcard, so it stays an empty string when unset.
            para.ItemClsNo =  ucCls.Value.Trim() + "%";
            para.ItemNo = txtItemNo.Text.Trim() + "%";

            return para;
        }
        #endregion
    }
}
