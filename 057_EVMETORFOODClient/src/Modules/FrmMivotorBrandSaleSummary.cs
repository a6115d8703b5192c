/*
 * Brand sales summary report form built on FrmRptQuery. It overrides three base hooks: one defines
 * the result grid's columns, one seeds the date range from a system parameter, and one packs the
 * filter controls set up in the designer partial into a SheetQueryParamsEntity. The grid column
 * keys are the field names the query results are bound by.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.Common;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.DalHelper;
namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorBrandSaleSummary : FrmRptQuery
    {
        public FrmMivotorBrandSaleSummary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // duplicates.
            this.dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_brand", "品牌编码", 120);
            dgvSearch.Add("BrandCodeName", "品牌名称", 120);
            // Quantity columns use PriceGrantType.None, while amount columns use SalePrice.
            dgvSearch.Add("SaleQty", "销售数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.None);
            dgvSearch.Add("SaleAmt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.SalePrice);
            dgvSearch.Add("ret_qty", "退货数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.None);
            dgvSearch.Add("ret_amt", "退货金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.SalePrice);
            dgvSearch.Add("giv_qty", "赠送数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.None);
            dgvSearch.Add("giv_amt", "赠送金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.SalePrice);
            dgvSearch.Add("sum_qty", "数量小计", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.None);
            dgvSearch.Add("in_price", "金额小计", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.SalePrice);
           
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }



        #region override base

        protected override void InitControls()
        {
            // Reads the lookback length under branch code "000", defaulting to "30". With 30, the
            // start date is today minus 30 days and the end date is today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = DateTime.Today;
        }



      
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as yyyy-MM-dd only, so the time part on the end control is not passed
            // on. Brand and branch codes are trimmed, and the operator id comes from the current
            // session.
            SheetQueryParamsEntity ne = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                BrandNo = this.ucsBrand.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim(),
                OperID = GOper.OperId,
            };

            return ne;
        }

        #endregion
    }
}
