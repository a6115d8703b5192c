/*
 * A salesperson commission summary report form, built as overrides of the report query base class:
 * one defines the result grid columns, one seeds the date range, and one collects the filter
 * controls into a query parameter entity. Both the grid layout and the default date window depend
 * on system parameters read when those overrides run.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 营业员提成汇总处理界面
    /// </summary>
    public partial class FrmMivotorNewSalerCommSummary : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmMivotorNewSalerCommSummary()
        {
            InitializeComponent();
            this.Text = "营业员提成汇总";
        }

        /// <summary>
        /// 初始化Grid表格列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing the column list first means a repeated call rebuilds the grid rather than
            // appending duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);

            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.RATE_3, PriceGrantType.VIWE_3);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY_3, PriceGrantType.VIWE_3);

            dgvSearch.Add("deduct_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY_3, PriceGrantType.VIWE_3);
            dgvSearch.Add("deduct_rate", "提成比率", 100,AlignmentMethod.Right, false, GlobalFormatType.RATE_9, PriceGrantType.VIWE_3);
            
            // The reference gross profit column is added only when system parameter
            // saleman_deduct_profit, defaulting to "0", equals exactly "1".
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                dgvSearch.Add("profit_amt", "参考毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY_3, PriceGrantType.VIWE_3);
            }

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件,设置时间
        /// </summary>
        protected override void InitControls()
        {
            // Report_Query_day, defaulting to "30", sets how far back the start date goes; for
            // example, 30 gives a window running from 30 days before today to today.
            int queryday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryday);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are sent as yyyy-MM-dd strings, so any time of day is dropped, and the
            // code filters are trimmed. Branch and operator come from global session values rather
            // than from controls on this form.
            SheetQueryParamsEntity queryParams = new SheetQueryParamsEntity
            {
                //开始时间
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                //结束时间
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                //营业员
                SaleMan = this.ucscSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo,
                OperIDEqual = GOper.OperId,
                //品牌编号
                BrandNo = this.ucscBrand.Value.Trim(),
                //类别编号
                ItemClsNo = this.ucscCls.Value.Trim(),
                //货号
                ItemNo = this.ucscItem.Value.Trim()
            };

            return queryParams;
        }
    }
}
