/*
 * Sets up the promotion sales detail report form on top of FrmRptQuery by overriding three of its
 * hooks. InitGridViewColumns defines the result grid's columns. InitControls seeds the date range
 * and the two promotion filter lists. GetSqlWhereCondtions reads those controls into a
 * SheetQueryParamsEntity, adding % wildcards to the text filters. The selected ListItem IDs chosen
 * in InitControls are the values that end up in the query parameters.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;



namespace EVMETOR.Renbenor.Client.Modules.Rpt
{/// <summary>
/// 促销销售明细查询
/// </summary>
    public partial class FrmMivotorPromoteQuery : FrmRptQuery
    {

        public FrmMivotorPromoteQuery()
        {
            InitializeComponent();
        }


        protected override void InitGridViewColumns()
        {
            // The list is cleared first so that calling this again rebuilds the grid instead of
            // appending a second set of columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "销售单号", 150);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 150);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            // The numeric columns pass an alignment, a flag, a display format and a price-grant
            // type. The flag is true for the quantity and money totals and false for unit prices.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.RIGHT, true,GlobalFormatType.QUANTITY, PriceGrantType.Count);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.QuotedPrice);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT, PriceGrantType.QuotedPrice);
            dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.QuotedPrice);
            dgvSearch.Add("source_money", "原价金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT, PriceGrantType.QuotedPrice);
            dgvSearch.Add("give_type", "优惠类型", 100);
            dgvSearch.Add("send_money", "优惠金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT, PriceGrantType.QuotedPrice);
            dgvSearch.Add("plan_no", "促销单号", 100);
            dgvSearch.Add("plan_name", "促销内容", 100);
            dgvSearch.Add("range_flag", "促销范围", 100);
            dgvSearch.Add("rule_describe", "促销规则", 200);
            dgvSearch.Add("spec_flag", "特价类型", 100);
            dgvSearch.Add("oper_date", "销售时间", 120, AlignmentMethod.CENTER, false, GlobalFormatType.DATE_TIME_SF, PriceGrantType.Count);
            dgvSearch.Add("card_id", "会员Id", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);

            // Applies the column setup using this form's Name, so the layout is tied to this
            // report form.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
              


        protected override void InitControls()
        {
            
            // Reads the Report_Query_day parameter under "000", with "30" as the fallback. With
            // 30, the start date becomes today minus 30 days.
            int dayDefault = Convert.ToInt32(SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30")));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-dayDefault);
            ucdtEnd.DateValue = System.DateTime.Today;

            // Each ListItem carries an ID and a caption. The "%" entry at index 0 is the default,
            // so an untouched filter sends "%".
            cbbRange.Items.Clear();
            cbbRange.Items.Add(new ListItem("%", "全部"));
            cbbRange.Items.Add(new ListItem("A", "全场"));
            cbbRange.Items.Add(new ListItem("B", "品牌"));
            cbbRange.Items.Add(new ListItem("C", "类别"));
            cbbRange.Items.Add(new ListItem("I", "商品"));
            cbbRange.SelectedIndex = 0;
           

            // cbbRule and its label are hidden in the designer, so users cannot move it off the
            // "%" default selected here.
            cbbRule.Items.Clear();
            cbbRule.Items.Add(new ListItem("%","全部"));
            cbbRule.Items.Add(new ListItem("ps", "单笔议价"));
            cbbRule.Items.Add(new ListItem("pa", "整笔议价"));
            cbbRule.Items.Add(new ListItem("ds", "单笔折扣"));
            cbbRule.Items.Add(new ListItem("da", "整笔折扣"));
            cbbRule.Items.Add(new ListItem("pv", "会员价/折扣"));
            cbbRule.SelectedIndex = 0;


        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The rule selection goes into TransNo and the range selection into VipType. BranchNo
            // comes from GVar, not from a control. The plan number is wrapped on both sides, so "
            // P01 " becomes "%P01%". Category and item number only get a trailing %, and the brand
            // is sent trimmed with no wildcard.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                TransNo = (cbbRule.SelectedItem as ListItem).ID,
                VipType = (cbbRange.SelectedItem as ListItem).ID,
                FlowNo = "%" + txtPlanNo.Text.Trim() + "%"  ,
                BranchNo = GVar.BranchNo,
                BrandNo = ucBrand.Value.Trim(),
                ItemClsNo = ucCls.Value.Trim() + "%",
                ItemNo = txtItemNo.Text.Trim() + "%"
            };
        }
       


    }
}
