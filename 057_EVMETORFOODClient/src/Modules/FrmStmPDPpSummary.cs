/*
 * Builds the stocktake summary report grouped by branch and brand by overriding three members of
 * FrmRptQuery: the grid's column layout, the default date range, and the query parameters taken
 * from the condition controls. The date pickers and code search boxes come from the designer; the
 * query override reads them back into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Modules;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 盘点品牌汇总窗体
    /// </summary>
    public partial class FrmStmPDPpSummary : FrmRptQuery
    {
        /// <summary>
        /// 构造
        /// </summary>
        public FrmStmPDPpSummary()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the designer's title "商品汇总".
            this.Text = "盘点品牌汇总";
        }

        #region FrmRptQuery 成员
        /// <summary>
        /// DateGirdView 列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first means the grid holds only the columns added below.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_brand", "品牌编码", 120);
            dgvSearch.Add("item_brandname", "品牌名称", 120);
            // Numeric columns are right-aligned and carry a display format plus a price-grant
            // type; the three quantity columns all use HiddenBjPrice.
            dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.HiddenBjPrice);
            dgvSearch.Add("check_amt", "盘点金额(成本价)", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.HiddenPlPrice);
            dgvSearch.Add("check_notax_amt", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.HiddenSalePrice);
            dgvSearch.Add("check_sale_amt", "盘点金额(售价)", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.HiddenSalePrice);
            dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.HiddenHyPrice);
            dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.HiddenBjPrice);
            dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.HiddenBjPrice);
            dgvSearch.Add("balance_amt", "盈亏金额(成本价)", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.HiddenPlPrice);
            dgvSearch.Add("balance_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.HiddenSalePrice);
            
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 窗体控件变量初始化
        /// </summary>
        protected override void InitControls()
        {
            // The look-back span comes from system parameter Report_Query_day under code "000",
            // with "30" as the fallback string; for 30 the start date becomes today minus 30 days.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-queryDay); 
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 组织查询条件
        /// </summary>
        /// <returns>SheetQueryParamsEntity</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are widened to whole days, from 00:00:00 on the start day to 23:59:59.997 on
            // the end day. Each code is trimmed and given a trailing "%" prefix pattern, so an
            // empty box yields "%". The disabled branch box keeps its designer value "000" and
            // sends "000%". The stocktake batch number is passed in SupcustNo.
            var queryEntity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = ucscitemNo.Value.Trim() + "%",
                BrandNo = ucPpNo.Value.Trim() + "%",
                SupcustNo = ucscCheckNo.Value.Trim() + "%", 
                BranchNo = ucBranchNo.Value.Trim() + "%",
                               
            };

            return queryEntity;
        }        
        #endregion
    }   
}
