/*
 * Defines a report form for salesperson sales detail by item category, built on the shared report
 * query form. Its overrides supply the grid columns, default the date range from a system
 * parameter, and pack the chosen dates, salesperson and current branch into a query parameter
 * object.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 营业员类别销售明细
    /// </summary>
    public partial class FrmMivotorSalerClsCommDetail : Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public FrmMivotorSalerClsCommDetail()
        {
            InitializeComponent();

            // Set after InitializeComponent, so this title replaces the one assigned in the
            // designer.
            this.Text = "营业员类别销售明细";
        }

        /// <summary>
        /// 初始化报表表头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first makes a repeated call rebuild the column list instead of appending to
            // it.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "商品编码", 100);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.RETAIL_PRICE);
            // The gross profit columns use the longer overload and the cost price grant type,
            // while the sales and commission columns use the retail price grant type.
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.COST_PRICE);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.RIGHT, false, GlobalFormatType.RATE,PriceGrantType.COST_PRICE);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.PRICE, PriceGrantType.RETAIL_PRICE);
            dgvSearch.Add("dpfm_rate", "提成额占销售额的百分比", 150, AlignmentMethod.RIGHT, false, GlobalFormatType.RATE,PriceGrantType.RETAIL_PRICE);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化查询条件
        /// </summary>
        protected override void InitControls()
        {
            //对查询框起始日期，结束日期进行初始化
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The day count comes from the system parameter, which defaults to "30"; with 30, the
            // range runs from 30 days before today to today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqpe = new SheetQueryParamsEntity();
            // DateTime.ToString() formats with the current culture, not with the picker's
            // yyyy-MM-dd custom format.
            sqpe.BeginDate = ucdtStart.DateValue.ToString();
            sqpe.EndDate = ucdtEnd.DateValue.ToString();
            sqpe.SaleMan = ucscOperId.Value.Trim();
            // The branch comes from the global session value, not from any control on this form.
            sqpe.BranchNo = GVar.BranchNo; 
            return sqpe;
        }
    }
}
