/*
 * Sets up an overstock report on top of FrmRptQuery. It defines a result grid of per-branch item
 * rows showing stock, period sales, latest sale, latest purchase and supplier, and builds the
 * query parameters from the condition panel. That panel holds class and brand pickers plus a day
 * count and a multiple. Its label describes items whose stock is that multiple of the last days'
 * sales, or more, as overstocked. The day count and multiple travel in the VipNo and VipType
 * strings of SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmItemOverStock : FrmRptQuery
    {
        public FrmItemOverStock()
        {
            InitializeComponent();
        }

        #region Private Method //自定义方法

        #endregion

        #region Override Method //重载父类方法

        /// <summary>
        /// Empty: the designer already gives TxtDay 30 and TxtMultiple 5, and both pickers start
        /// with empty values.
        /// </summary>
        protected override void InitControls()
        {
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list from nothing instead
            // of appending a second copy.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_subno", "自编码", 100);
            dgvSearch.Add("item_name", "品名", 120);
            // Money and quantity columns are right-aligned with a number format. Retail price and
            // sales amounts carry PriceGrantType.Price, while purchase price, purchase amounts and
            // gross profit carry PriceGrantType.Cost.
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatWith4, PriceGrantType.Price);
            dgvSearch.Add("stock_qty", "当前库存", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith2, PriceGrantType.None);
            dgvSearch.Add("f_sale_qty", "期间销售量", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith2, PriceGrantType.None);
            dgvSearch.Add("f_sale_amt", "期间销售额", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith3, PriceGrantType.Price);
            dgvSearch.Add("f_avg_profitamt", "期间毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith3, PriceGrantType.Cost);
            // Date columns use FormatWith1 and pass false in the fifth slot, as do the two
            // unit-price columns; only quantity and amount columns pass true.
            dgvSearch.Add("e_oper_date", "最近销售时间", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatWith1, PriceGrantType.None);
            dgvSearch.Add("sale_qty", "最近销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith2, PriceGrantType.None);
            dgvSearch.Add("sale_amt", "最近销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith3, PriceGrantType.Price);
            dgvSearch.Add("avg_profitamt", "最近销售毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith3, PriceGrantType.Cost);
            dgvSearch.Add("oper_date", "最近进货日期", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatWith1, PriceGrantType.None);
            dgvSearch.Add("d_pi_qty", "最近进货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith2, PriceGrantType.None);
            dgvSearch.Add("d_pi_amt", "最近进货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.FormatWith3, PriceGrantType.Cost);
            dgvSearch.Add("build_date", "引进日期", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatWith1, PriceGrantType.None);
            dgvSearch.Add("item_size", "规格", 100);
            dgvSearch.Add("price", "进价", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatWith4, PriceGrantType.Cost);
            dgvSearch.Add("item_brand", "品牌编码", 80);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("main_supcust", "供应商", 80);
            dgvSearch.Add("sup_name", "供应商名称", 100);

            // Hands the finished column list to the base form, keyed by this.Name.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }



        protected override EVMETOR.Renbenor.Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // OperID is the logged-in operator from GOper. VipNo carries the day count and VipType
            // the multiple, with 30 and 5 passed to SIString.TryInt as fallbacks matching the
            // designer defaults. With the defaults untouched, the entity holds VipNo "30" and
            // VipType "5".
            return new SheetQueryParamsEntity()
            {
                BranchNo = GVar.BranchNo
                ,
                BrandNo = ucSearchBrand.Value.Trim()
                ,
                ItemClsNo = ucSearchCls.Value.Trim()
                ,
                OperID = GOper.OperId
                ,
                VipNo = SIString.TryInt(TxtDay.Text.Trim(), 30).ToString()
                ,
                VipType = SIString.TryInt(TxtMultiple.Text.Trim(), 5).ToString()
            };
        }
        #endregion
    }
}
