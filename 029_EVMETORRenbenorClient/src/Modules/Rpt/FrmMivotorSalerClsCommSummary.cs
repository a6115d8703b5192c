/*
 * Builds the salesperson-by-category sales summary report on FrmRptQuery. It lays out the grid
 * columns and presets the date range from a system parameter. It then packs the dates, the chosen
 * salesperson and the current branch into a SheetQueryParamsEntity. Until InitControls runs, the
 * date pickers hold the fixed dates assigned in InitializeComponent, so the preset window only
 * applies once that hook has been called.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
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
    public partial class FrmMivotorSalerClsCommSummary : FrmRptQuery
    {
        public FrmMivotorSalerClsCommSummary()
        {
            InitializeComponent();
            // Replaces the caption set in InitializeComponent with the salesperson category title.
            this.Text = "营业员类别销售汇总";
        }
        protected override void InitGridViewColumns()
        {

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.AddBack);
            // The profit amount and rate use the longer Add overload with two extra flags before
            // the width, and MinusBack instead of AddBack.
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.MinusBack);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.MinusBack);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.AddBack);
            dgvSearch.Add("dpfm_rate", "提成额占销售额的百分比", 150, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.AddBack);

            SetDataGridViewColumns(dgvSearch, this.Name,1);
        }

        protected override void InitControls()
        {
            // Reads Report_Query_day under code "000", with "30" as the default text that TryInt
            // converts; for example, 30 puts the start date 30 days before today.
            int dates = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // Today carries no time part, so the start is midnight; a negative parameter would
            // move the start after the end.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-dates);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();
            // DateTime.ToString() uses the current culture's default pattern and includes the
            // time, so the query receives culture-dependent text.
            param.BeginDate = ucdtStart.DateValue.ToString();
            param.EndDate = ucdtEnd.DateValue.ToString();
            param.SaleMan = ucscOperId.Value.Trim();
            // The branch is never picked on the form and always comes from GVar.BranchNo.
            param.BranchNo = GVar.BranchNo;
            return param;
        }

    }
}
