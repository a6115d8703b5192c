/*
 * Builds the per-item, per-branch sales summary query: it overrides hooks of FrmRptQuery to lay
 * out the result grid's columns, seed the date range and pack the designer-built condition
 * controls into a SheetQueryParamsEntity. The designer disables the warehouse search control and
 * sets it to "000", so the branch condition comes from that preset value rather than from the
 * user.
 */
namespace EVMETOR.FOOD.Client.Modules
{
    using EVMETOR.FOOD.Client.FormBase;
    using EVMETOR.FOOD.Common;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.FOOD.Model;
    using EVMETOR.FOOD.BLL;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;


    /// <summary>
    /// 商品-分店汇总。
    /// </summary>
    public partial class FrmMivotorItemBranchSummary : FrmRptQuery
    {
        public FrmMivotorItemBranchSummary()
        {
            // Creates the date and search controls that InitControls and GetSqlWhereCondtions
            // read, so it has to run before either of them.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化XDataGridView查询结果列。
        /// </summary>
        protected override void InitGridViewColumns()
        {
            ((List<object>)this.dgvSearch.ListColumn).Clear();
            // The column list is cleared first, so running this again rebuilds the columns instead
            // of adding duplicates. The first nine columns are plain text. The numeric columns
            // pass alignment, format and price-rounding options, and sale_price passes false for
            // the flag that every quantity and money column passes true.
            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subname", "简称", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            this.dgvSearch.Add("oper_date", "销售日期", 100);
            this.dgvSearch.Add("sale_price", "平均售价", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, false, EVMETOR.ExControls.GlobalFormatType.平均率价格, EVMETOR.ExControls.PriceGrantType.售价取位);
            this.dgvSearch.Add("sale_qnty", "销售数量", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.数量取位, EVMETOR.ExControls.PriceGrantType.无);
            this.dgvSearch.Add("sale_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.价格取位, EVMETOR.ExControls.PriceGrantType.售价取位);
            this.dgvSearch.Add("ret_qnty", "退货数量", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.数量取位, EVMETOR.ExControls.PriceGrantType.无);
            this.dgvSearch.Add("ret_money", "退货金额", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.价格取位, EVMETOR.ExControls.PriceGrantType.售价取位);
            this.dgvSearch.Add("giv_qnty", "赠送数量", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.数量取位, EVMETOR.ExControls.PriceGrantType.无);
            this.dgvSearch.Add("giv_money", "赠送金额", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.价格取位, EVMETOR.ExControls.PriceGrantType.售价取位);
            this.dgvSearch.Add("sum_qnty", "数量小计", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.数量取位, EVMETOR.ExControls.PriceGrantType.无);
            this.dgvSearch.Add("sum_money", "金额小计", 100, EVMETOR.ExControls.AlignmentMethod.后对齐, true, EVMETOR.ExControls.GlobalFormatType.价格取位, EVMETOR.ExControls.PriceGrantType.售价取位);
            this.dgvSearch.Add("item_clsno", "类别编号", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            // Applies the column definitions, keyed by this form's Name.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化界面上所有的控件。
        /// </summary>
        protected override void InitControls()
        {
            // Reads the look-back length in days from system parameter Report_Query_day for "000",
            // with "30" as the fallback. With 30, the start date becomes today's midnight minus 30
            // days, and the end date becomes today.
            int iDayCount = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-iDayCount);
            this.ucdtEnd.DateValue = DateTime.Today;
            
        }

        /// <summary>
        /// 获取查询条件。
        /// 由父类调用。
        /// </summary>
        /// <returns>返回由查询条件组装组成的实体。</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as strings from DateTime.ToString, so their format follows the
            // current culture. Every code value is trimmed before it is stored.
            SheetQueryParamsEntity sp = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ItemNo = this.ucscitemNo.Value.Trim(),
                ItemClsNo = this.ucscClsNo.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                SupcustNo = this.ucscSupcustNo.Value.Trim(),
                BranchNo=this.ucBranchNo.Value.Trim()
            };
            return sp;
        }
    }
}
