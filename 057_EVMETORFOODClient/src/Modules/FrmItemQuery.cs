/*
 * Drives the item master lookup screen on top of the FrmRptQuery report base. It defines the
 * result grid's columns, shows the extended-query button, and turns the condition panel's inputs
 * into a SheetQueryParamsEntity. The grid columns are keyed by data field names such as item_no
 * and sale_price, so returned rows must carry those names to fill them. The parameter builder
 * reads txtQuery, chkQuery, txtValid_days and chkEliminate from the designer-built panel. It
 * switches to a fixed set of defaults whenever the inherited StrConditionEx holds text.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using System.Windows.Forms;


namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 商品资料查询
    /// </summary>
    public partial class FrmItemQuery : FrmRptQuery
    {
        public FrmItemQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the column list from scratch; clearing first keeps a second call from appending
        /// a duplicate set. SetDataGridViewColumns runs last, so it sees the complete list, keyed
        /// by the form Name, which the designer sets to FrmItemQuery.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_no", "货号", 80);
            dgvSearch.Add("item_subno", "自编码", 80);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subname", "商品简称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_brand", "品牌编码", 80);
            dgvSearch.Add("brand_name", "品牌名称", 120);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("item_size", "规格", 80);

            dgvSearch.Add("product_area", "产地", 120);
            // Each price column carries a PriceGrantType alongside its Price format, tying the
            // display of that figure to the matching price grant.
            dgvSearch.Add("price", "进货价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_PURCHASEPRICE);
            dgvSearch.Add("base_price", "批发价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE);
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_RETAILSPRICE);
            dgvSearch.Add("vip_price", "会员价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_VIPPRICE);

            dgvSearch.Add("scheme_price", "配送价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_SCHEMEPRICE);
            dgvSearch.Add("sale_min_price", "最低限价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_MINIMUNPRICE);
            // The gross margin rate is formatted as a rate but tied to the retail price grant, so
            // it follows the same grant as the sale_price column.
            dgvSearch.Add("mao_rate", "毛利率", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Rate, PriceGrantType.POS_RETAILSPRICE);
            dgvSearch.Add("vip_price2", "会员价2", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_VIPPRICE, false);
            dgvSearch.Add("vip_price3", "会员价3", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_VIPPRICE, false);
            dgvSearch.Add("vip_price4", "会员价4", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_VIPPRICE, false);
            dgvSearch.Add("vip_price5", "会员价5", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_VIPPRICE, false);
            dgvSearch.Add("base_price1", "批发价1", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("base_price2", "批发价2", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("base_price3", "批发价3", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("base_price4", "批发价4", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("base_price5", "批发价5", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("base_price6", "批发价6", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("base_price7", "批发价7", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("base_price8", "批发价8", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.POS_BASEPRICE, false);
            dgvSearch.Add("combine_sta", "商品类型", 100);
            // Flag fields such as this one render as check boxes rather than as text.
            dgvSearch.Add("en_dis", "允许折扣", 80, ColumnControl.CheckBox);
            dgvSearch.Add("change_price", "前台议价", 80, ColumnControl.CheckBox);
            dgvSearch.Add("main_supcust", "主供应商", 120);
            dgvSearch.Add("purchase_tax", "进项税", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Amt);
            dgvSearch.Add("sale_tax", "销项税", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Amt);
            dgvSearch.Add("purchase_spec", "进货规格", 100);
            dgvSearch.Add("shipment_spec", "出货规格", 100);
            dgvSearch.Add("valid_days", "有效期（天）", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Qty);
            dgvSearch.Add("item_supcust", "第三方编码", 100);
            dgvSearch.Add("item_stock", "维护库存", 80, ColumnControl.CheckBox);
            dgvSearch.Add("vip_ralvibex_flag", "是否积分", 80, ColumnControl.CheckBox);
            dgvSearch.Add("vip_ralvibex_num", "积分值", 80);
            dgvSearch.Add("abc", "ABC", 80);
            dgvSearch.Add("item_rem", "助记码", 100);
            dgvSearch.Add("build_date", "创建日期", 120, AlignmentMethod.CENTER, false, GlobalFormatType.DateTimeDate);
            dgvSearch.Add("modify_date", "修改日期", 120, AlignmentMethod.CENTER, false, GlobalFormatType.DateTimeDate);
            dgvSearch.Add("memo", "商品备注", 150);
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            // Places the extended-query button at (490, 62), the same point the designer uses.
            // That puts it under the search button at (523, 34) and on the same row as
            // chkEliminate.
            btnExtQuery.Visible = true;
            btnExtQuery.Location = new System.Drawing.Point(490, 62);
        }


        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are set to today's date as a short date string in the current culture, so
            // nothing on this screen lets the user pick a date range.
            SheetQueryParamsEntity paramsList = new SheetQueryParamsEntity();
            paramsList.BeginDate = System.DateTime.Now.ToShortDateString();
            paramsList.EndDate = System.DateTime.Now.ToShortDateString();
            paramsList.BranchNo = GVar.BranchNo;
            // When the extended condition string has text, the typed search text, the fuzzy-match
            // box and the days box are all ignored: ItemNo becomes empty, IsDefault becomes true
            // and SheetAmt becomes null.
            if (!string.IsNullOrEmpty(this.StrConditionEx))
            {
                paramsList.ItemNo = "";
                paramsList.IsDefault = true;
                paramsList.SheetAmt = null;
                paramsList.IsNoEliminate = this.chkEliminate.Checked;
            }
            else
            {
                // The search text is trimmed, so " 1001 " is sent as "1001", and an empty box
                // sends an empty string.
                paramsList.ItemNo = this.txtQuery.Text.Trim();
                // IsDefault follows the box labelled as fuzzy query, which the designer leaves
                // checked.
                paramsList.IsDefault = this.chkQuery.Checked;
                // The hide-discontinued flag is copied on both branches, so the checkbox also
                // applies with an extended condition.
                paramsList.IsNoEliminate = this.chkEliminate.Checked;
                // SheetAmt carries the creation-days filter: a blank or all-space box sends null,
                // and "30" becomes 30m. The designer limits this box to integer input of at most
                // six bytes.
                if (this.txtValid_days.Text.Trim() == "")
                {
                    paramsList.SheetAmt = null;
                }
                else
                {
                    paramsList.SheetAmt = Convert.ToDecimal(this.txtValid_days.Text.Trim());
                }

            }
            return paramsList;
        }
    }
}
