/*
 * Query form that summarises stock-count results by item category and branch. It defines count,
 * system-stock and gain/loss columns, sets a date range from a system parameter, and turns the
 * item, category, count-batch and branch fields into prefix patterns in a SheetQueryParamsEntity.
 * The three methods override FrmRptQuery members.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStmPDClsSummary : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmStmPDClsSummary()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so it overrides the designer's caption.
            this.Text = "盘点类别汇总";
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("item_clsno", "类别编码", 120);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            // Each numeric column carries a PriceGrantType; cost, tax-free, POP and Null types are
            // mixed across the amount columns below.
            this.dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.GoodsQty, PriceGrantType.Null);
            this.dgvSearch.Add("check_amt", "盘点金额(成本价)", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.CostPrieRight);
            this.dgvSearch.Add("check_notax_amt", "税额", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.NoTax);
            this.dgvSearch.Add("check_sale_amt", "盘点金额(售价)", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.NoTax);
            
            this.dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.POP);
            this.dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.GoodsQty, PriceGrantType.Null);
            this.dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.GoodsQty, PriceGrantType.Null);
            this.dgvSearch.Add("balance_amt", "盈亏金额(成本价)", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.CostPrieRight);
            this.dgvSearch.Add("balance_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.RightAlign, true, GlobalFormatType.Money, PriceGrantType.NoTax);
            // Called once the full column set exists, keyed by this form's Name.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // Same parameter lookup as the other report forms: with Report_Query_day at 30, the
            // range opens 30 days before today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// Each code has '%' appended as a prefix pattern, so item "1001" becomes "1001%" and an
        /// empty field becomes "%" alone. The count batch travels in SupcustNo. The branch control
        /// is disabled and holds "000" from the designer, giving "000%". End-date text ignores the
        /// picker's Short format because ToString uses an explicit pattern.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity SheetParam = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                ItemNo = this.ucscitemNo.Value.Trim() + '%',
                ItemClsNo = this.ucscClsNo.Value.Trim() + '%',
                SupcustNo = this.ucscCheckNo.Value.Trim() + '%',
                BranchNo = this.ucBranchNo.Value.Trim() + '%'
            };
            return SheetParam;
        }

    }
}
