/*
 * Defines the grid layout and query filters for a report form built on the shared FrmRptQuery
 * base, listing price-adjustment sheet lines with old and new prices. InitGridViewColumns rebuilds
 * the dgvSearch column list, tagging each price column with a format and a PriceGrantType that
 * matches its price kind. GetSqlWhereCondtions packages the class, brand and item-number search
 * boxes, the current branch and today's date into a SheetQueryParamsEntity. The three search
 * controls are created and placed by InitializeComponent in the designer part, which must have run
 * before either override reads them.
 */
using EVMETOR.FOOD.Client.FormBase;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using System;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmItemPrice : FrmRptQuery
    {
        /// <summary>
        /// Each search box's Value is read, trimmed, in GetSqlWhereCondtions; the designer starts
        /// every Value as an empty string.
        /// </summary>
        private UCSearchCode ucSearchCls;
        private UCSearchCode ucSearchBrand;
        private UCSearchCode ucSearchNo;

        /// <summary>
        /// InitializeComponent adds the search controls to pnlCondition, which the base form
        /// provides, so they only exist once this call has run.
        /// </summary>
        public FrmItemPrice()
        {
            this.InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending a
            // second copy of every column.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("sheet_no", "调价单号", 120);
            dgvSearch.Add("item_no", "货号", 80);
            dgvSearch.Add("item_subno", "自编码", 80);
            dgvSearch.Add("item_name", "品名", 120);
            // Old and new columns for the same price kind share one PriceGrantType (Purchase,
            // Base, Sale, Wholesale or VIP1), so both sides of a price change are handled by the
            // same setting.
            dgvSearch.Add("old_price", "原进价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Purchase);
            dgvSearch.Add("new_price", "新进价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Purchase);
            dgvSearch.Add("old_base_price", "原批发价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base);
            dgvSearch.Add("new_base_price", "新批发价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base);
            dgvSearch.Add("old_sale_price", "原零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Sale);
            dgvSearch.Add("new_sale_price", "新零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Sale);
            dgvSearch.Add("old_scheme_price", "原配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Wholesale);
            dgvSearch.Add("new_sheme_price", "新配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Wholesale);
            dgvSearch.Add("old_vip_price", "原会员价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1);
            dgvSearch.Add("new_vip_price", "新会员价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1);
            // The date and quantity columns use PriceGrantType.Non, while the money difference
            // column is tied to Purchase, the same grant type as the purchase price columns.
            dgvSearch.Add("valid_date", "生效日期", 120, AlignmentMethod.Center, false, GlobalFormatType.DateTime, PriceGrantType.Non);
            dgvSearch.Add("num1", "数量", 100, AlignmentMethod.Right, false, GlobalFormatType.Quantity, PriceGrantType.Non);
            dgvSearch.Add("money1", "差额", 100, AlignmentMethod.Right, false, GlobalFormatType.Money, PriceGrantType.Purchase);
          
           // The tiered member-price columns pass an extra trailing false that the columns above
           // omit, and tiers 2 to 5 all reuse the VIP1 grant type.
           dgvSearch.Add("old_vip2", "原会员价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            dgvSearch.Add("new_vip2", "新会员价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            dgvSearch.Add("old_vip3", "原会员价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            dgvSearch.Add("new_vip3", "新会员价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            dgvSearch.Add("old_vip4", "原会员价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            dgvSearch.Add("new_vip4", "新会员价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            dgvSearch.Add("old_vip5", "原会员价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            dgvSearch.Add("new_vip5", "新会员价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VIP1, false);
            //批发价
            dgvSearch.Add("old_base1", "原批发价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base1", "新批发价1", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("old_base2", "原批发价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base2", "新批发价2", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("old_base3", "原批发价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base3", "新批发价3", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("old_base4", "原批发价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base4", "新批发价4", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("old_base5", "原批发价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base5", "新批发价5", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            
            // Wholesale tiers 6 to 8 follow the same pattern as tiers 1 to 5: Base grant type and
            // the extra trailing false.
            dgvSearch.Add("old_base6", "原批发价6", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base6", "新批发价6", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("old_base7", "原批发价7", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base7", "新批发价7", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("old_base8", "原批发价8", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
            dgvSearch.Add("new_base8", "新批发价8", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Base, false);
           

            // Code and name columns use the short overload, giving only field name, header text
            // and width.
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_brand", "品牌编码", 80);
            dgvSearch.Add("brand_name", "品牌名称", 120);
            dgvSearch.Add("oper_id", "操作员", 80);
            dgvSearch.Add("oper_name", "操作员名称", 120);
            dgvSearch.Add("confirm_man", "审核人", 80);
            dgvSearch.Add("confirm_name", "审核人名称", 120);
            dgvSearch.Add("main_supcust", "供应商", 80);
            dgvSearch.Add("supcust_name", "供应商名称", 120);

            // Hands the finished list to the base class together with the form's Name, which the
            // designer sets to "FrmItemPrice".
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// BeginDate and EndDate are both today's date from ToShortDateString, so the range covers
        /// one day and its text format follows the current culture; an empty search box yields an
        /// empty filter string after Trim.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity ret = new SheetQueryParamsEntity()
            {
                BeginDate = System.DateTime.Now.ToShortDateString(),
                EndDate = System.DateTime.Now.ToShortDateString(),
                BranchNo = GVar.BranchNo,
                BrandNo = this.ucSearchBrand.Value.Trim(),
                ItemClsNo = this.ucSearchCls.Value.Trim(),
                ItemNo = this.ucSearchNo.Value.Trim(),

            };
            // A new entity is built on every call, so changes to the search boxes show up on the
            // next query.
            return ret;
        }
    }
}
