/*
 * Defines a report query form, derived from FrmRptQuery, that lists sales broken down by branch,
 * salesperson, member card and item. Its overrides set up the result grid's columns, fill the date
 * pickers with a default range, and turn the filter controls into a SheetQueryParamsEntity.
 */
using EVMETOR.FOOD.BLL;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using System;
namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSalerVipCommDetail : FrmRptQuery
    {
        public FrmMivotorSalerVipCommDetail()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces the title the designer assigns.
            this.Text = "营业员会员销售明细";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column twice.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("sale_id", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 100);
            this.dgvSearch.Add("card_id", "会员id", 100);
            this.dgvSearch.Add("card_no", "会员卡号", 100);
            this.dgvSearch.Add("item_no", "商品编码", 100);
            this.dgvSearch.Add("item_name", "商品名称", 100);
            this.dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.Right, false, GlobalFormatType.CurrencyFormat_9, PriceGrantType.Price);
            this.dgvSearch.Add("ret_amt", "提成额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyFormat_12, PriceGrantType.Price);
            this.dgvSearch.Add("pos_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.BalanceFormat, PriceGrantType.None);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyFormat_12, PriceGrantType.Price);
            // The profit columns are tagged PriceGrantType.Cost, while the sale-amount columns are
            // tagged PriceGrantType.Price.
            this.dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyFormat_12, PriceGrantType.Cost);
            this.dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.Right, false, GlobalFormatType.RateFormat_10_2, PriceGrantType.Cost);
            this.dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.CurrencyFormat_12, PriceGrantType.Price);
            this.dgvSearch.Add("dpfm_rate", "提成额占销售额的百分比", 150, AlignmentMethod.Right, false, GlobalFormatType.RateFormat_10_2, PriceGrantType.Price);

            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from a system parameter, with "30" as the fallback
            // default.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // Today has no time part, so the range starts at midnight. With 30 days it covers the
            // previous 30 days plus today.
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays( - days);
            this.ucdtEnd.DateValue = System.DateTime.Today;            
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates go out as strings from ToString, so their format follows the current
            // culture. VipNo and ItemNo get a trailing "%" wildcard, so the text is matched as a
            // prefix and an empty box becomes just "%". SaleMan gets no wildcard. BranchNo comes
            // from GVar, not from this form.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate =  this.ucdtEnd.DateValue.ToString(),
                SaleMan =  this.ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo,
                VipNo = this.ucscVipNo.Value.Trim()+"%",
                ItemNo = this.txtItemNo.Text.Trim()+"%"
            };
        }
    }
}
