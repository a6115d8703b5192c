/*
 * Builds the price-adjustment history report on top of FrmRptQuery by filling in three overridden
 * members. InitControls resets both date pickers to the current day. InitGridViewColumns declares
 * the result grid's columns and then passes the grid and the form's Name to the base
 * SetDataGridViewColumns. GetSqlWhereCondtions copies the pickers and the category, brand and
 * item-number search boxes into a SheetQueryParamsEntity. Every control these members read is
 * created by InitializeComponent, so the constructor must run it before any of them is used. The
 * form keeps no fields of its own apart from the designer controls.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 调价历史
    /// </summary>
    public partial class FrmItemPrice : FrmRptQuery
    {
        #region 构造
        /// <summary>
        /// Builds the designer layout: three code-search boxes for category, brand and item number,
        /// plus start and end date pickers in the condition panel.
        /// </summary>
        public FrmItemPrice()
        {
            InitializeComponent();
        }

        #endregion

        #region 初始控件

        /// <summary>
        /// Replaces the fixed dates set in the designer so both pickers open on the current day.
        /// DateTime.Today has a 00:00 time part, so start and end hold the same instant here until
        /// the user changes one of them.
        /// </summary>
        protected override void InitControls()
        {
            this.ucdtStart.DateValue = DateTime.Today;
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        #endregion

        #region 查询

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the list rather than adding a second
            // copy of every column.
            this.dgvSearch.ListColumn.Clear();
            // The first argument is the data field the column binds to, then the caption and the
            // width in pixels; columns appear in the order they are added.
            this.dgvSearch.Add("sheet_no", "调价单号", 120);
            this.dgvSearch.Add("item_no", "货号", 80);
            this.dgvSearch.Add("item_subno", "自编码", 80);
            this.dgvSearch.Add("item_name", "品名", 120);
            // Price columns are right-aligned and use the eight-decimal money format. The old and
            // new columns of each pair pass the same PriceGrantType, so both sides of a pair are
            // always tagged alike.
            this.dgvSearch.Add("old_price", "原进价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Price);
            this.dgvSearch.Add("new_price", "新进价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Price);
            this.dgvSearch.Add("old_base_price", "原批发价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice);
            this.dgvSearch.Add("new_base_price", "新批发价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice);
            this.dgvSearch.Add("old_sale_price", "原零售价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.SalePrice);
            this.dgvSearch.Add("new_sale_price", "新零售价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.SalePrice);
            this.dgvSearch.Add("old_scheme_price", "原配送价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel1);
            this.dgvSearch.Add("new_sheme_price", "新配送价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel1);
            this.dgvSearch.Add("old_vip_price", "原会员价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2);
            this.dgvSearch.Add("new_vip_price", "新会员价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2);
            // The effective date is left-aligned and left unformatted, unlike the numeric columns
            // around it.
            this.dgvSearch.Add("valid_date", "生效日期", 120, AlignmentMethod.LeftCenter, false, GlobalFormatType.NoFormat, PriceGrantType.Quantity);
            this.dgvSearch.Add("num1", "数量", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Quantity, PriceGrantType.Quantity);
            // The difference column uses the two-decimal money format instead of eight and carries
            // the purchase-price category.
            this.dgvSearch.Add("money1", "差额", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money2Digits, PriceGrantType.Price);
            // 扩展价格
            this.dgvSearch.Add("old_vip2", "原会员价2", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            // Each extended pair passes one more trailing false argument that the main price
            // columns leave out. Member prices 2 to 5 share the member-price category, and
            // wholesale prices 1 to 8 share the wholesale category.
            this.dgvSearch.Add("new_vip2", "新会员价2", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            this.dgvSearch.Add("old_vip3", "原会员价3", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            this.dgvSearch.Add("new_vip3", "新会员价3", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            this.dgvSearch.Add("old_vip4", "原会员价4", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            this.dgvSearch.Add("new_vip4", "新会员价4", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            this.dgvSearch.Add("old_vip5", "原会员价5", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            this.dgvSearch.Add("new_vip5", "新会员价5", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.Priceclublevel2, false);
            this.dgvSearch.Add("old_base1", "原批发价1", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base1", "新批发价1", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("old_base2", "原批发价2", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base2", "新批发价2", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("old_base3", "原批发价3", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base3", "新批发价3", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("old_base4", "原批发价4", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base4", "新批发价4", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("old_base5", "原批发价5", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base5", "新批发价5", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("old_base6", "原批发价6", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base6", "新批发价6", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("old_base7", "原批发价7", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base7", "新批发价7", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("old_base8", "原批发价8", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            this.dgvSearch.Add("new_base8", "新批发价8", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Money8Digits, PriceGrantType.BasePrice, false);
            // The remaining descriptive columns use the short overload with only field, caption
            // and width. The form's Name passed to the base setup afterwards is the string set in
            // the designer, and that call only sees columns added above it.
            this.dgvSearch.Add("item_clsno", "类别编码", 80);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            this.dgvSearch.Add("item_brand", "品牌编码", 80);
            this.dgvSearch.Add("brand_name", "品牌名称", 120);
            this.dgvSearch.Add("oper_id", "操作员", 80);
            this.dgvSearch.Add("oper_name", "操作员名称", 120);
            this.dgvSearch.Add("confirm_man", "审核人", 80);
            this.dgvSearch.Add("confirm_name", "审核人名称", 120);
            this.dgvSearch.Add("main_supcust", "供应商", 80);
            this.dgvSearch.Add("supcust_name", "供应商名称", 120);

            // 加载列
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// Packs the current filter values into one SheetQueryParamsEntity. The dates are written
        /// as 24-hour text with seconds even though the pickers show only minutes, so a picker set
        /// to 15:05 gives a time part of 15:05:00.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The three code values are trimmed so spaces around a typed code do not end up in the
            // filter. An empty box passes an empty string, and the branch comes from GVar.BranchNo
            // rather than from any control on this form.
            SheetQueryParamsEntity queryParam = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                BranchNo = GVar.BranchNo,
                BrandNo = this.ucSearchBrand.Value.Trim(),
                ItemClsNo = this.ucSearchCls.Value.Trim(),
                ItemNo = this.ucSearchNo.Value.Trim()
            };
            return queryParam;
        }
        #endregion
    }
}
