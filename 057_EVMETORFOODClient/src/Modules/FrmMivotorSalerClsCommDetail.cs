/*
 * A report query form that shows sales detail per salesperson, item category and item, built on
 * FrmRptQuery. It overrides three hooks of that base class: InitGridViewColumns defines the result
 * columns, InitControls sets a default date range, and GetSqlWhereCondtions packs the date range,
 * the chosen salesperson and the current branch into a SheetQueryParamsEntity. The field controls
 * are declared here and created in the designer part.
 */
using System;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 营业员类别销售明细
    /// </summary>
    public partial class FrmMivotorSalerClsCommDetail : FrmRptQuery
    {
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscOperId;

        public FrmMivotorSalerClsCommDetail()
        {
            InitializeComponent();
            this.Text = "营业员类别销售明细";
        }

        #region 内部属性及方法

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the column list from being duplicated if the grid is set up
            // more than once.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("sale_id", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 100);
            this.dgvSearch.Add("item_clsno", "类别编码", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("item_no", "商品编码", 100);
            this.dgvSearch.Add("item_name", "商品名称", 100);
            this.dgvSearch.Add("sale_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.Purchase);
            // The field names, including the "porfit" spelling, must match the result columns
            // exactly, or these columns stay empty.
            this.dgvSearch.Add("porfit_amt", "毛利", false, true, 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.Cost);
            this.dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, EVMETOR.ExControls.AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.Percent, EVMETOR.ExControls.PriceGrantType.Cost);
            this.dgvSearch.Add("dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.Purchase);
            this.dgvSearch.Add("dpfm_rate", "提成额占销售额的百分比", 150, EVMETOR.ExControls.AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.Percent, EVMETOR.ExControls.PriceGrantType.Purchase);
            // Applies the column settings stored under this form's name to the grid.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 默认查询时间
        /// </summary>
        protected override void InitControls()
        {
            // The range length comes from system parameter Report_Query_day under "000", with "30"
            // as the default. For example, with 30 the start date is today minus 30 days and the
            // end date is today.
            int queryDay = EVMETOR.Renbenor.Util.SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 查询条件
        /// ucdtStart开始时间
        /// ucdtEnd结束时间
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are sent as DateTime.ToString(), so their text follows the current
            // culture. SaleMan is trimmed and stays empty when the search box's Value is "".
            SheetQueryParamsEntity parama = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan=ucscOperId.Value.Trim(),
                BranchNo=GVar.BranchNo
            };
            return parama;
        }
        #endregion
    }
}
