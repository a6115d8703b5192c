/*
 * Builds a stock-count summary report form by filling three FrmRptQuery hooks: the grid columns,
 * the default date range, and the query parameters. InitControls sets the date range from a system
 * parameter. GetSqlWhereCondtions later reads those dates and four search-code controls into a
 * SheetQueryParamsEntity, turning each code into a pattern with a trailing wildcard.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmPDItemSummary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery 
    {
       
        public FrmStmPDItemSummary()
        {          
            InitializeComponent();
            // This runs after InitializeComponent, so this title replaces the shorter one set in
            // the designer.
            Text = "盘点商品汇总";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "仓库编码", 120);
            dgvSearch.Add("branch_name", "仓库名称", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            // The long form of Add sets alignment, a flag, a number format and a price-permission
            // type. The flag is true on every quantity and amount column and false on the two unit
            // prices. For example, in_price and sheet_in_amt share WithTaxInPrice.
            dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.SalePrice);
            dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QtyNumber, PriceGrantType.None);
            dgvSearch.Add("in_price", "加权成本价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Price, PriceGrantType.WithTaxInPrice);
            dgvSearch.Add("sheet_in_amt", "盘点金额(成本价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AccountNumber, PriceGrantType.WithTaxInPrice);
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AccountNumber, PriceGrantType.SalePrice);
            dgvSearch.Add("sheet_amt", "盘点金额(售价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AccountNumber, PriceGrantType.SalePrice);
            dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AccountNumber, PriceGrantType.SaleAmt);
            dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QtyNumber, PriceGrantType.None);
            dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QtyNumber, PriceGrantType.None);
            dgvSearch.Add("bal_in_amt", "盈亏金额(成本价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AccountNumber, PriceGrantType.WithTaxInPrice);
            dgvSearch.Add("bal_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AccountNumber, PriceGrantType.SalePrice);

            // These arrays name keys added above, so renaming branch_no or branch_name in the Add
            // calls means changing them here too.
            this.GroupColumns = new string[] { "branch_no" };
            this.MergeColumns = new string[] { "branch_no", "branch_name" };
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);  

        }

        protected override void InitControls()
        {
            //初始化  日期
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The parameter is negated to move the start date back; with the default "30" the
            // range covers the 30 days before today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today; 
            
         }

        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates use literal times, so any time the controls hold is dropped and the range
            // runs from midnight on the start day to 23:59:59.997 on the end day. Each code is
            // trimmed and given a trailing %, so a blank box becomes "%" alone. SubbranchNo comes
            // from GVar.BranchNo rather than a control, and the check batch number travels in
            // SupcustNo.
            return new EVMETOR.Renbenor.Model.SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = ucscitemNo.Value.Trim() + "%",
                ItemClsNo = ucscClsNo.Value.Trim() + "%",
                SubbranchNo = EVMETOR.Renbenor.Common.Global.GVar.BranchNo + "%",
                SupcustNo = ucscCheckNo.Value.Trim() + "%",
                BranchNo = ucBranchNo.Value.Trim()+"%",
            };
        }

                
    }
}
