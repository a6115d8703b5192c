/*
 * A report query form that lists sales per branch, salesperson and member card, including amounts,
 * gross profit and commission. It overrides three hooks of its FrmRptQuery base: one defines the
 * result grid's columns, one seeds the default date range, and one packs the filter controls into
 * a SheetQueryParamsEntity. The base form decides when each hook runs.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;

using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSalerVipCommSummary : FrmRptQuery
    {
       
        public FrmMivotorSalerVipCommSummary()
        {
            InitializeComponent();
            // This title replaces the one set by the designer code.
            this.Text = "营业员会员销售汇总";
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.Add("branch_no","分店编码",100);
            dgvSearch.Add("branch_name","分店名称",100);
            dgvSearch.Add("sale_id","营业员编号",100);
            dgvSearch.Add("sale_name","营业员名称",100);
            dgvSearch.Add("card_id","会员id",100);
            dgvSearch.Add("card_no","会员卡号",100);
            dgvSearch.Add("sale_money","销售金额",100,AlignmentMethod.MiddleRight,true,GlobalFormatType.Cash,PriceGrantType.Cash);
            dgvSearch.Add("porfit_amt", "毛利",false,true,100,AlignmentMethod.MiddleRight, true, GlobalFormatType.Cash , PriceGrantType.Amount);
            dgvSearch.Add("porfit_rate", "毛利率",false,true, 100,AlignmentMethod.MiddleRight, false, GlobalFormatType.CommRatio, PriceGrantType.Amount);
            dgvSearch.Add("dpfm_amt","提成金额",100,AlignmentMethod.MiddleRight,true,GlobalFormatType.Cash, PriceGrantType.Cash);
            dgvSearch.Add("dpfm_rate","提成额占销售额的百分比",150,AlignmentMethod.MiddleRight, false, GlobalFormatType.CommRatio, PriceGrantType.Cash);

            // Column definitions are added first and then applied to the grid, keyed by this
            // form's Name.
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back window comes from the Report_Query_day system parameter, with "30" as
            // the fallback. For example, a value of 30 sets the start to today minus 30 days.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(0 - days);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();
            // ToString() here uses the current culture's default date format, not the yyyy-MM-dd
            // display format.
            param.BeginDate = ucdtStart.DateValue.ToString();
            param.EndDate = ucdtEnd.DateValue.ToString();
            param.SaleMan = ucscOperId.Value.Trim();
            // The branch comes from the global GVar setting, since no control on this form selects
            // it.
            param.BranchNo = GVar.BranchNo;
            return param;
        }
    }
}
