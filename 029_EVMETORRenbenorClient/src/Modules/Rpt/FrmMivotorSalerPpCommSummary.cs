/*
 * Builds a salesperson-by-brand commission summary report on top of FrmRptQuery. Its overrides
 * define the grid columns, including a computed column for commission as a share of sales, set the
 * default date range from a system parameter, and pack the date, salesperson, branch and rate
 * inputs into a SheetQueryParamsEntity for the query.
 */
using EVMETOR.Renbenor.Client.FormBase;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.DAL;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorSalerPpCommSummary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        public FrmMivotorSalerPpCommSummary()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the title the designer assigns.
            this.Text = "营业员品牌提成汇总";
        }
        /// <summary>
        /// 初始化列头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("sale_money", "销售金额", 100,
                AlignmentMethod.MiddleRight, true, GlobalFormatType.Amount, PriceGrantType.Price);
            dgvSearch.Add("porfit_amt", "毛利", false, true, 100,
                AlignmentMethod.MiddleRight, true, GlobalFormatType.Amount, PriceGrantType.CostPrice);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100,
                AlignmentMethod.MiddleRight, false, GlobalFormatType.Rate, PriceGrantType.CostPrice);
            
            // The dpfm_rate column added next is computed from this amount: dpfm_amt/sale_money,
            // with the iif returning 0 when sale_money is 0 to avoid dividing by zero; for
            // example, 5 over 100 gives 0.05.
            dgvSearch.Add("dpfm_amt", "提成金额", 100,
                AlignmentMethod.MiddleRight, true, GlobalFormatType.Amount, PriceGrantType.Price);
            //增加的提成比率项需要进行系统计算
            dgvSearch.ListColumn.Add(new DataColumnParm()
            {
                ColumnName = "dpfm_rate",
                HeadText = "提成额占销售额的百分比",
                Width = 150,
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.MiddleRight,
                GlobalFormat = GlobalFormatType.Rate,
                GlobalFormatString = GVar.AmountFormat,
                CalculateType = "iif(sale_money = 0,0,dpfm_amt/sale_money)",
                IsNewColumn = true
            });

            
            

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }
        /// <summary>
        /// 控件初始化，包括日期控件初始化
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length comes from the Report_Query_day parameter, with "30" as the
            // fallback; with 30, the start date becomes today minus 30 days and the end date is
            // today.
            int setValue = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            ucdtStart.DateValue = System.DateTime.Today.AddDays(-setValue);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 获取通用表查询SQL实体
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are sent through DateTime.ToString(), so their text follows the current
            // culture rather than the yyyy-MM-dd display format. The branch always comes from
            // GVar.BranchNo, not from a control. Per the label next to txtRate, a rate of 0 means
            // the product or category rate is used instead.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan = ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo,
                Rate = SIString.TryDec(this.txtRate.Text.Trim()),
            };
        }
    }
}
