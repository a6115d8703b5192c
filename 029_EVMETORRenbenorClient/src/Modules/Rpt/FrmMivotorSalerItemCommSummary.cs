/*
 * Report form summarising each salesperson's commission per item. It replaces the designer title,
 * defines the grid with a computed commission-share column, seeds the date range from a system
 * parameter and turns the salesperson, dates and typed commission rate into a
 * SheetQueryParamsEntity. The methods override FrmRptQuery hooks, so the base form decides when
 * they run.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using System.Windows.Forms;

using ExControls = EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSalerItemCommSummary : FrmRptQuery
    {
        #region constructor

        public FrmMivotorSalerItemCommSummary()
        {
            InitializeComponent();
            Text = "营业员商品提成汇总";
        }

        #endregion

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            // Unlike the other columns, porfit_amt and porfit_rate use the overload with two extra
            // boolean arguments; the names are kept as the data fields spell them.
            dgvSearch.Add( "branch_no", "分店编码", 100 );
            dgvSearch.Add( "branch_name", "分店名称", 100 );
            dgvSearch.Add( "sale_id", "营业员编号", 100 );
            dgvSearch.Add( "sale_name", "营业员名称", 100 );
            dgvSearch.Add( "item_no", "商品编码", 100 );
            dgvSearch.Add( "item_name", "商品名称", 100 );
            dgvSearch.Add( "sale_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GlobalSumAmt, EVMETOR.ExControls.PriceGrantType.Sale );
            dgvSearch.Add( "porfit_amt", "毛利", false, true, 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GlobalSumAmt, EVMETOR.ExControls.PriceGrantType.Retail );
            dgvSearch.Add( "porfit_rate", "毛利率", false, true, 100, EVMETOR.ExControls.AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.AmountPrecent, EVMETOR.ExControls.PriceGrantType.Retail );
            dgvSearch.Add( "dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.GlobalSumAmt, EVMETOR.ExControls.PriceGrantType.Sale );
            // This column is not a query field: its CalculateType expression derives it per row,
            // giving 0 when sale_money is 0 to avoid dividing by zero, so sale_money 200 and
            // dpfm_amt 10 yield 0.05, shown with percent formatting.
            dgvSearch.ListColumn.Add( new EVMETOR.ExControls.DataColumnParm() { ColumnName = "dpfm_rate", HeadText = "提成额占销售额的百分比", Width = 150, ColumnType = ColumnType.String, IsVisiable = true,
                                                             IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Right, GlobalFormat = EVMETOR.ExControls.GlobalFormatType.AmountPrecent,
                                                             GlobalFormatString = GVar.AmountFormat, CalculateType = "iif(sale_money = 0,0,dpfm_amt/sale_money)", IsNewColumn = true });

            SetDataGridViewColumns( dgvSearch, this.Name, 1 );
        }

        protected override void InitControls()
        {
            // With the default "30" the start date is today minus 30 days; both dates come from
            // Today, so they start at midnight.
            int reportqueryDay = SIString.TryInt( GCommonBll.GetSysParm( "000", "Report_Query_day", "30" ) );
            ucdtStart.DateValue = System.DateTime.Today.AddDays( -reportqueryDay );
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqpEntity = new SheetQueryParamsEntity();
            // These use plain ToString, so the text follows the current culture and keeps any time
            // the user's picker holds, unlike the fixed day-bound strings FrmFimCusDueExpire
            // builds.
            sqpEntity.BeginDate = ucdtStart.DateValue.ToString();
            sqpEntity.EndDate = ucdtEnd.DateValue.ToString();
            sqpEntity.SaleMan = ucscOperId.Value.Trim();
            sqpEntity.BranchNo = GVar.BranchNo;
            // TryDec converts the typed rate; the form's hint says a rate of 0, the designer's
            // starting text 0.00, leaves the rate to the item or category.
            sqpEntity.Rate = SIString.TryDec( txtRate.Text.Trim() );

            return sqpEntity;
        }
    }
}
