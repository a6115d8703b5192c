/*
 * A report form for arrival-rate analysis, listing each requisition sheet line with its requested,
 * delivered and arrived quantities, difference, rate, retail price and distribution stock. Like
 * the class summary form, it overrides three FrmRptQuery hooks. InitGridViewColumns defines the
 * columns. InitControls sets a default date window and the requesting branch. GetSqlWhereCondtions
 * gathers dates, branch, class and item number into a SheetQueryParamsEntity. Unlike the class
 * summary form, it sets no group or merge columns, so rows stay at sheet and item detail.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmInItemAnalyse : FrmRptQuery
    {
        public FrmDcmInItemAnalyse()
        {
            InitializeComponent();
        }

        #region Overrides

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps repeated calls from stacking duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "要货仓库编码", 120);
            dgvSearch.Add("branch_name", "要货仓库名称", 120);
            dgvSearch.Add("d_branch_no", "发货仓库编码", 120);
            dgvSearch.Add("d_branch_name", "发货仓库名称", 120);
            dgvSearch.Add("sheet_no", "单号", 120);
            // The audit date is centred and shown without seconds, and it is the only non-numeric
            // column given an explicit format.
            dgvSearch.Add("work_date", "审核日期", 120, AlignmentMethod.Center,
                          false, GlobalFormatType.DateWithoutSecond, PriceGrantType.None);
            dgvSearch.Add("order_status", "状态", 80);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_clsname", "类别名称", 80);
            dgvSearch.Add("real_qty", "要货数量", 60, AlignmentMethod.Right, true, 
                GlobalFormatType.QtyThreeInteger, PriceGrantType.None);
            dgvSearch.Add("order_qty", "发货数量", 80, AlignmentMethod.Right, true,
                GlobalFormatType.QtyThreeInteger, PriceGrantType.None);
            dgvSearch.Add("come_num", "到货数量", 80, AlignmentMethod.Right, true,
                GlobalFormatType.QtyThreeInteger, PriceGrantType.None);
            dgvSearch.Add("cy_qty", "差异数量", 80, AlignmentMethod.Right, true, 
                GlobalFormatType.QtyThreeInteger, PriceGrantType.None);
            // The arrival rate uses the PricePtF4 format, not a quantity format, so it displays
            // with the price-style precision that retail price also uses.
            dgvSearch.Add("dh_pr", "到货率", 80, AlignmentMethod.Right, true, 
                GlobalFormatType.PricePtF4, PriceGrantType.None);
            // Retail price is the only column bound to the SalePrice grant. Every other numeric
            // column uses None.
            dgvSearch.Add("sale_price", "零售价", 80, AlignmentMethod.Right, true,
                GlobalFormatType.PricePtF4, PriceGrantType.SalePrice);
            dgvSearch.Add("stock_qty", "配送库存", 80, AlignmentMethod.Right, true,
                GlobalFormatType.QtyThreeInteger, PriceGrantType.None);
            dgvSearch.Add("confirm_man", "审核人", 100);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }

        /// <summary>
        /// 初始化自定义用户控件
        /// </summary>
        protected override void InitControls()
        {
            // A parameter value of 30 sets the start date 30 days before today, with today as the
            // end date.
            int i_day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-i_day);
            ucdtEnd.DateValue = DateTime.Today;

            // The requesting-branch filter starts on the current branch from GVar, so the first
            // query is scoped to it until the user changes the box.
            ucDBranchNO.Value = GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity()
                       {
                           BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                           EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                           BranchNo = ucDBranchNO.Value.Trim(),
                           ItemClsNo = ucClsNO.Value.Trim(),
                           ItemNo = ucItemNO.Value.Trim()
                       };

        }

        #endregion
    }
}
