/*
 * Builds the salesperson item commission detail report on FrmRptQuery. It declares the grid,
 * including a commission-to-sales percentage defined by an expression, and presets a date window
 * from the Report_Query_day system parameter. It then gathers the dates, the salesperson, the
 * current branch and an optional commission rate into a SheetQueryParamsEntity. The pickers keep
 * the fixed dates from InitializeComponent until InitControls has run.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Data.Sql;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSalerItemCommDetail : FrmRptQuery
    {
        public FrmMivotorSalerItemCommDetail()
        {
            InitializeComponent();
            this.Text = "营业员商品提成明细";
        }
        protected override void InitGridViewColumns()
        {
            // The column list is cleared first, so a repeated call does not duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_no", "商品编码", 100);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("pos_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.NoHandle); 
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.AddBack);
            // The profit columns use the overload with two extra flags before the width and
            // MinusBack, unlike the AddBack money columns.
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.MinusBack);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.MinusBack);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.AddBack);
            // dpfm_rate is added as a full DataColumnParm whose CalculateType is iif(sale_money =
            // 0,0,dpfm_amt/sale_money); a row with sale_money 200 and dpfm_amt 10 shows 0.05 in
            // Percent format, and a zero-sales row shows 0 instead of dividing by zero.
            dgvSearch.ListColumn.Add(new DataColumnParm() { ColumnName = "dpfm_rate", HeadText = "提成额占销售额的百分比", Width = 150, ColumnType = ColumnType.Label, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Right, GlobalFormat = GlobalFormatType.Percent, GlobalFormatString = GVar.AmountFormat, CalculateType = "iif(sale_money = 0,0,dpfm_amt/sale_money)", IsNewColumn = true });
            SetDataGridViewColumns(dgvSearch, this.Name,1);
        }

        protected override void InitControls()
        {
            // With the default "30", the window runs from 30 days before today up to today, both
            // at midnight.
            int dates = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-dates);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();
            // DateTime.ToString() gives culture-dependent text that includes the time portion.
            param.BeginDate = ucdtStart.DateValue.ToString();
            param.EndDate = ucdtEnd.DateValue.ToString();
            param.SaleMan = ucscOperId.Value.Trim();
            param.BranchNo = GVar.BranchNo;
            // TryDec parses the rate box, which starts at "0.00"; the on-screen hint says a rate
            // of 0 means the item or category rate is used instead.
            param.Rate = SIString.TryDec(txtRate.Text.Trim());
            return param;
        }
    }
}
