/*
 * Report query form that lists promotion sales by branch and item, hooking into FrmRptQuery
 * through overrides. InitGridViewColumns defines the result grid's columns. InitControls seeds a
 * default date range from a system parameter. GetSqlWhereCondtions packs the date pickers, the
 * current branch and the item and category boxes into a SheetQueryParamsEntity for the query.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorPromoteSummary : FrmRptQuery
    {
        public FrmMivotorPromoteSummary()
        {
            InitializeComponent();
        }

        #region 子类实现必要方法

        /// <summary>
        /// 界面初始化
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from stacking duplicate columns onto the grid.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("pro_des", "促销描述", 200);
            this.dgvSearch.Add("special_type", "特价类型", 50);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 150);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("sale_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Quantity);
            this.dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Money, PriceGrantType.Sale);
            this.dgvSearch.Add("source_money", "原价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sum, PriceGrantType.Sale);
            this.dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Money, PriceGrantType.Sale);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sum, PriceGrantType.Sale);
            this.dgvSearch.Add("give_type", "优惠类型", 100);
            this.dgvSearch.Add("send_money", "优惠金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Sum, PriceGrantType.Sale);
            this.dgvSearch.Add("item_clsno", "类别编号", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("item_brand", "品牌", 100);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span in days is read from the Report_Query_day system parameter, with
            // "30" passed as its fallback text.
            int defaultDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The day count is negated to step backward: with 30, the range runs from today minus
            // 30 days through today.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-defaultDay );
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity model = new SheetQueryParamsEntity();
            model.BeginDate = this.ucdtStart.DateValue.ToString();
            model.EndDate = this.ucdtEnd.DateValue.ToString();
            // The branch comes from the global session value, not from a control, so the query
            // covers the current branch only.
            model.BranchNo = GVar.BranchNo;
            // The trailing "%" turns the code into a prefix pattern: "01" becomes "01%", and an
            // empty box becomes "%", which matches any category.
            model.ItemClsNo = this.ucCls.Value.Trim() + "%";
            model.ItemNo = this.ucItemNo.Value.Trim() + "%";
            return model;
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
