/*
 * Builds a count-sheet item summary report form over FrmRptQuery. InitGridViewColumns lays out the
 * result grid, InitControls seeds the date range from a system parameter, and GetSqlWhereCondtions
 * packs the two date boxes and four search-code controls into a SheetQueryParamsEntity. Every code
 * field in that entity ends in a % wildcard.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 盘点商品汇总
    /// </summary>
    [FormCode("FDB078F")]
    [MenuIdAttribute("5404090", 1)]
    public partial class FrmStmPDItemSummary : FrmRptQuery
    {
        public FrmStmPDItemSummary()
        {
            InitializeComponent();
            // This is set after InitializeComponent so it replaces the title the designer assigns.
            this.Text = "盘点商品汇总";
        }

        protected override void InitGridViewColumns()
        {
            // Each price or amount column carries the PriceGrantType of the price it is based on:
            // cost-based columns use in_price, sale-price columns and tax_amt use sale_price, and
            // plus_amt uses marjor_currency_amt. The columns passed NoGrant are all quantities.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("sheet_no", "盘点批号", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.right, false, GlobalFormatType.PriceFormat, PriceGrantType.sale_price);
            this.dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.right, true, GlobalFormatType.QtyFormat, PriceGrantType.NoGrant);
            this.dgvSearch.Add("item_unit_no", "单位", 60);
            this.dgvSearch.Add("in_price", "加权成本价", 100, AlignmentMethod.right, false, GlobalFormatType.PriceFormat, PriceGrantType.in_price);
            this.dgvSearch.Add("sheet_in_amt", "盘点金额(成本价)", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.in_price);
            this.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.sale_price);
            this.dgvSearch.Add("sheet_amt", "盘点金额(售价)", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.sale_price);
            this.dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.marjor_currency_amt);

            this.dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.right, true, GlobalFormatType.QtyFormat, PriceGrantType.NoGrant);
            this.dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.right, true, GlobalFormatType.QtyFormat, PriceGrantType.NoGrant);

            this.dgvSearch.Add("bal_in_amt", "盈亏金额(成本价)", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.in_price);
            this.dgvSearch.Add("bal_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.sale_price);

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The fallback "30" gives a default window from 30 days ago to today. It only seeds
            // the boxes, and the user can change both.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;            
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The literal time parts widen the range to whole days. The start text ends in
            // 00:00:00 and the end text in 23:59:59.997, so rows from any time on the end day fall
            // inside. In .NET custom formats the colons become the culture's time separator.
            SheetQueryParamsEntity sqpe = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = ucscitemNo.Value.Trim() + "%",
                ItemClsNo = ucscClsNo.Value.Trim() + "%",
                SupcustNo= ucscCheckNo.Value.Trim() + "%",
                BranchNo = ucBranchNo.Value.Trim() + "%"
            };
            return sqpe;
        }
    }
}
