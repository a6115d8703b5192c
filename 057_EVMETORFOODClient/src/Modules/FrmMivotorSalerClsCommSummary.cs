/*
 * Builds the salesperson-by-category sales summary on the FrmRptQuery base form. Its overrides
 * give the base the grid columns, a default date range and the query parameters. The parameters
 * combine the two date pickers, the salesperson picker and the logged-in branch from GVar, so this
 * form only ever queries the current branch.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSalerClsCommSummary : FrmRptQuery
    {
        public FrmMivotorSalerClsCommSummary()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it replaces the title the designer set.
            this.Text = "营业员类别销售汇总";
        }
       
        /// <summary>
        /// Each Add takes the field key first and the header text second. The money and rate
        /// columns also pass alignment, a format type and a PriceGrantType; the gross-profit pair
        /// is tagged Cost and the others Sale.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);  
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);       
           
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, 
                true, GlobalFormatType.Money, PriceGrantType.Sale);
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100, AlignmentMethod.Right, 
                true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.Right, 
                false, GlobalFormatType.Rate, PriceGrantType.Cost);
            dgvSearch.Add("dpfm_amt","提成金额", 100, AlignmentMethod.Right,
                true, GlobalFormatType.Money, PriceGrantType.Sale);
            dgvSearch.Add("dpfm_rate", "提成额占销售额的百分比", 150, AlignmentMethod.Right, 
                false, GlobalFormatType.Rate, PriceGrantType.Sale);
            base.SetDataGridViewColumns(dgvSearch, this.Name,1);
        }
       
        protected override void InitControls()
        {
            // The look-back span in days comes from the Report_Query_day system parameter, which
            // falls back to "30"; with 30 the start is today minus 30 days and the end is today.
            ucdtStart.DateValue =DateTime.Today.AddDays(-SIString.TryInt(
                GCommonBll.GetSysParm("000", "Report_Query_day", "30")));
            ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
           
           // The dates use the parameterless DateTime.ToString, so their text follows the current
           // culture's format. The salesperson code is trimmed, so an empty picker sends an empty
           // SaleMan.
           return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate=this.ucdtEnd.DateValue.ToString(),
                SaleMan= this.ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo  
            };
        }
    }
}
