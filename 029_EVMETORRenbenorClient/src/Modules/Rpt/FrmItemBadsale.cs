/*
 * Builds the "slow-selling items" report form. The constructor creates the filter controls, and
 * two overrides of the FrmRptQuery base use them. InitGridViewColumns lays out the result grid.
 * GetSqlWhereCondtions reads the class, brand and supplier pickers, the three number boxes and the
 * checkbox into one SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using System.Xml.Serialization;

using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;


using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 商品滞销排行
    /// </summary>
    public partial class FrmItemBadsale : FrmRptQuery
    {
        public FrmItemBadsale()
        {
            // This creates the pickers and text boxes that GetSqlWhereCondtions reads, so it must
            // run before any query is built.
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is set up here beyond what InitializeComponent already did.
        /// </summary>
        protected override void InitControls()
        {
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first stops columns from piling up if this runs more than once.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_subno", "自编码", 100);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_size", "规格", 100);
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.SALE_PRICE, PriceGrantType.SYSTEM);
            dgvSearch.Add("stock_qty", "当前库存", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.STOCK_QTY, PriceGrantType.NONE);
            dgvSearch.Add("sale_qty_nday", "期间销售量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.STOCK_QTY, PriceGrantType.NONE);
            dgvSearch.Add("sale_amt_nday", "期间销售额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMT, PriceGrantType.SYSTEM);
            // The gross-profit, last-purchase-amount and cost-price columns are tagged NOPURCHASE.
            // The sale-side money columns are tagged SYSTEM, and the quantity and date columns
            // NONE.
            dgvSearch.Add("avg_profitamt_nday", "期间毛利", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMT, PriceGrantType.NOPURCHASE);
            dgvSearch.Add("so_oper_date", "最近销售日期", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.DATE, PriceGrantType.NONE);
            dgvSearch.Add("sale_qty", "最近销售数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.STOCK_QTY, PriceGrantType.NONE);
            dgvSearch.Add("sale_amt", "最近销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMT, PriceGrantType.SYSTEM);
            dgvSearch.Add("avg_profitamt", "最近销售毛利", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMT, PriceGrantType.NOPURCHASE);
            dgvSearch.Add("pi_oper_date", "最近进货日期", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.DATE, PriceGrantType.NONE);
            dgvSearch.Add("pi_qty", "最近进货数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.STOCK_QTY, PriceGrantType.NONE);
            dgvSearch.Add("pi_amt", "最近进货金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMT, PriceGrantType.NOPURCHASE);
            dgvSearch.Add("build_date", "引进日期", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.DATE, PriceGrantType.NONE);
            dgvSearch.Add("price", "进价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.SALE_PRICE, PriceGrantType.NOPURCHASE);
            dgvSearch.Add("main_supcust", "供应商", 80);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            // this.Name is "ItemBadsale", set in the designer, not the class name. Changing that
            // designer value changes what is passed here.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// The pickers start with Value set to an empty string, so any filter left unchosen is sent
        /// as an empty string.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The day window travels in VipNo, the quantity threshold in TransNo and the row limit
            // in VipType. The fallbacks 30, 0 and 100 match the designer's default text in those
            // boxes.
            return new SheetQueryParamsEntity()
            {
                BranchNo = GVar.BranchNo,
                BrandNo = ucSearchBrand.Value.Trim(),
                ItemClsNo = ucSearchCls.Value.Trim(),
                SupcustNo = ucscMain_Supcust.Value.Trim(),
                OperID = GOper.OperId,
                VipNo = SIString.TryInt(TxtDay.Text.Trim(), 30).ToString(),
                TransNo = SIString.TryInt(TxtNum.Text.Trim(), 0).ToString(),
                VipType = SIString.TryInt(TxtTop.Text.Trim(), 100).ToString(),
                IsDefault = chk_NonZero.Checked,
            };
        }
    }
}
