/*
 * Defines a report query form, built on FrmRptQuery, that lists stock-take totals per branch and
 * item class: counted quantity and amounts, system stock, and gain/loss. InitGridViewColumns lays
 * out the result columns. InitControls seeds a default date window. GetSqlWhereCondtions packs the
 * condition controls into a SheetQueryParamsEntity, with the dates widened to whole days and the
 * codes turned into prefix patterns.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 盘点大类汇总
    /// </summary>
    public partial class FrmStmPDBigClsSummary : FrmRptQuery
    {
        public FrmStmPDBigClsSummary()
        {
            InitializeComponent();
            this.Text = "盘点大类汇总";
        }

        protected override void InitGridViewColumns()
        {
            // Starts from an empty column list, so the grid holds only the columns added below.
            dgvSearch.ListColumn.Clear();
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 120);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            // Numeric columns are right-aligned and use quantity or amount formatting. The last
            // argument ties each amount to a price grant type (cost, sale or profit price), while
            // quantity columns use None.
            dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            dgvSearch.Add("check_amt", "盘点金额(成本价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmtFormat, PriceGrantType.InPrice);
            dgvSearch.Add("check_notax_amt", "税额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmtFormat, PriceGrantType.SalePrice);
            dgvSearch.Add("check_sale_amt", "盘点金额(售价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmtFormat, PriceGrantType.SalePrice);
            dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmtFormat, PriceGrantType.ProfitPrice);
            dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            dgvSearch.Add("balance_amt", "盈亏金额(成本价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmtFormat, PriceGrantType.InPrice);
            dgvSearch.Add("balance_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.AmtFormat, PriceGrantType.SalePrice);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The window length comes from system parameter Report_Query_day under "000", with
            // "30" as the default. For 30, the start is today minus 30 days and the end is today.
            int queryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start is pinned to 00:00:00 and the end to 23:59:59.997, so the whole end day
            // counts whatever time DateValue holds. Each code gets a trailing "%", making it a
            // prefix pattern: "1001" becomes "1001%", and an empty field becomes "%", which
            // matches everything.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = ucscitemNo.Value.Trim() + "%",
                ItemClsNo = ucscClsNo.Value.Trim() + "%",
                SupcustNo = ucscCheckNo.Value.Trim() + "%",
                BranchNo = ucBranchNo.Value.Trim() + "%"
            };
        }
    }
}
