/*
 * Sets up the class/time-slot sales report form: it fills in the grid columns, picks a default
 * date range, and turns the filter controls into a SheetQueryParamsEntity. Each of the three
 * methods overrides a hook of FrmRptQuery, so the base form decides when they are called and how
 * the returned parameters are used.
 */
using EVMETOR.Renbenor.BLL;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorHourAnalyzeByCls : FrmRptQuery
    {
        public FrmMivotorHourAnalyzeByCls()
        {
            InitializeComponent();

            // This runs after InitializeComponent, so it replaces the caption set in the designer.
            this.Text = "类别─时段分析";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a second call rebuilds the column list instead of adding the
            // same columns again.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("hour_leve", "时段", 100);
            this.dgvSearch.Add("item_clsno", "类别编码", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("qnty", "数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qnty_2f, PriceGrantType.NO);
            this.dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_2f, PriceGrantType.All);
            this.dgvSearch.Add("promotion_sale_amt", "折让品销售额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_2f, PriceGrantType.All);
            // The percentage column passes false for the flag that the quantity and amount columns
            // set to true.
            this.dgvSearch.Add("prom_percent", "折让品占销比", 100, AlignmentMethod.Right, false, GlobalFormatType.Percentage_2f, PriceGrantType.All);
            this.dgvSearch.Add("discount_amt", "让利金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_2f, PriceGrantType.All);

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length is read from the system parameter Report_Query_day, with "30"
            // passed as the default. For 30 on 2024-03-31, the start date becomes 2024-03-01.
            int intDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-intDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        //查询方法
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity qryParam = new SheetQueryParamsEntity();
            // DateTime.ToString() without a format uses the current culture's format, not the
            // picker's yyyy-MM-dd.
            qryParam.BeginDate = ucdtStart.DateValue.ToString();
            qryParam.EndDate = ucdtEnd.DateValue.ToString();
            qryParam.ItemClsNo = this.ucClsNo.Value.Trim();
            // The designer presets the branch picker to "000".
            qryParam.BranchNo = this.ucBranchNo.Value.Trim();

            return qryParam;
        }
    }
}
