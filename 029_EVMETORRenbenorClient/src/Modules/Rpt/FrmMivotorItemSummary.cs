/*
 * Item sales summary report form built on FrmRptQuery. It overrides the base form's hooks to
 * define the result grid's columns, to seed the date range from a system parameter, and to pack
 * the condition panel's values into a SheetQueryParamsEntity. The grid shows each item's sale,
 * return and gift quantities and money, plus their subtotals. The entity carries each search code
 * trimmed and the two dates as strings.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorItemSummary : FrmRptQuery
    {
        public FrmMivotorItemSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defines the eighteen result columns by field name, caption and width; money and price
        /// columns use PriceGrantType.Custom while quantity columns use PriceGrantType.NoPower.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first leaves the list holding only the columns added below.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subname", "简称", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            this.dgvSearch.Add("old_price", "原价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Amount, PriceGrantType.Custom);
            this.dgvSearch.Add("sale_price", "平均售价", 100, AlignmentMethod.RIGHT, false, GlobalFormatType.Amount, PriceGrantType.Custom);
            this.dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.NoPower);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Money, PriceGrantType.Custom);
            this.dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.NoPower);
            this.dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Money, PriceGrantType.Custom);
            this.dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.NoPower);
            this.dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Money, PriceGrantType.Custom);
            this.dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Quantity, PriceGrantType.NoPower);
            this.dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Money, PriceGrantType.Custom);
            this.dgvSearch.Add("item_clsno", "类别编号", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Reads the Report_Query_day parameter for branch "000", with "30" as the default
            // text; for example, 30 sets the start date to 30 days before today.
            int Num = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-Num);
            // Both dates come from DateTime.Today, so the end value is midnight at the start of
            // the current day.
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Builds the filter from the condition controls; the build-days box, which the
            // designer limits to three characters and labels with 0 meaning no day limit, is
            // parsed to an int and carried in OrderStatus.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ItemNo = this.ucscitemNo.Value.Trim(),
                ItemClsNo = this.ucscClsNo.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                SupcustNo = this.ucscSupcustNo.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim(),
                OrderStatus = new int?(SIString.TryInt(this.txtBuildDays.Text))
            };
            return entity;
        }
    }
}
