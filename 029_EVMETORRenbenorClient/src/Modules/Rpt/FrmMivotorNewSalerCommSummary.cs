using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 描述 ： 营业员提成汇总
    /// </summary>
    public partial class FrmMivotorNewSalerCommSummary : FrmRptQuery
    {
        #region 构造函数

        public FrmMivotorNewSalerCommSummary()
        {
            InitializeComponent();
            this.Text = "营业员提成汇总";  //标签
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化表列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.right, true, GlobalFormatType.QtyFormat, PriceGrantType.Amt);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.Amt);
            dgvSearch.Add("deduct_amt", "提成金额", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.Amt);
            dgvSearch.Add("deduct_rate", "提成比率", 100, AlignmentMethod.right, false, GlobalFormatType.DiscountFormat, PriceGrantType.Amt);
            // The reference profit column appears only when the head-office parameter
            // saleman_deduct_profit is "1".
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                dgvSearch.Add("profit_amt", "参考毛利", 100, AlignmentMethod.right, true, GlobalFormatType.AmtFormat, PriceGrantType.Amt);
            }
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        protected override void InitControls()
        {
            // The default range goes back Report_Query_day days, 30 when unset; with 30 and today
            // the 31st, the start is the 1st.
            int recentDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-recentDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 取得查询的参数
        /// </summary>
        /// <returns>查询参数</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as yyyy-MM-dd, so the time part of either picker is dropped; empty
            // filter fields are sent as empty strings after trimming.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                SaleMan = ucscSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo,
                OperIDEqual = GOper.OperId,
                BrandNo = this.ucscBrand.Value.Trim(),
                ItemClsNo = this.ucscCls.Value.Trim(),
                ItemNo = this.ucscItem.Value.Trim()
            };
        }
        #endregion
    }
}
