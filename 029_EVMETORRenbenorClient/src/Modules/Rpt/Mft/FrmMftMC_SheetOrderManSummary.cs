/*
 * Builds a query form for a report that totals processing sheets per salesperson, with columns for
 * store, processed item, quantity, amounts and dates. The constructor fills the bound query model
 * with a default date window and paging, then sets the popup column captions for the item, class,
 * store and salesperson pickers. The designer controls' BindingName values (BeginDate, EndDate,
 * ItemNo, ClassNo, BranchNo, OrderMan) match properties of the MftRptQueryModel named in the
 * ModelBind attribute. The overrides plug into FrmRptQuery. InitGridViewColumns describes the
 * result grid, then groups and merges rows by salesperson.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMC_SheetOrderManSummary : FrmRptQuery
    {
        /// <summary>
        /// InitializeComponent must run first, because the Mapping dictionaries filled below are
        /// created in the designer code.
        /// </summary>
        public FrmMftMC_SheetOrderManSummary()
        {
            InitializeComponent();

            // Paging starts on page 1 with 20 rows. BeginDate goes back from today by the
            // "Report_Query_day" system parameter for branch "000", which falls back to "30" when
            // it is absent. With 30 that is midnight thirty days ago. EndDate is rebuilt from the
            // text "yyyy-MM-dd 23:59:59", so it is the last second of today, and records from
            // later in the current day still fall inside the window.
            this._queryModel = new MftRptQueryModel
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),
                SheetStatus = "%"
            };

            // Each Mapping entry pairs a popup column caption with the data field it shows.
            // Because these are Dictionary.Add calls, adding the same caption twice to one picker
            // throws ArgumentException.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");
            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");
            // The salesperson picker shows the operator code and name, and its ValueMember oper_id
            // is what feeds the OrderMan model property.
            ucscOperId.Mapping.Add("业务员编码", "oper_id");
            ucscOperId.Mapping.Add("业务员名称", "oper_name");
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity SheetQueryParams = new SheetQueryParamsEntity();

            return SheetQueryParams;   
        }

        /// <summary>
        /// Builds the column list for dgvSearch in display order, with a row-number column turned
        /// on. Every column is read-only and centred, so the grid is for viewing only.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.RowNoVisible = true;
            List<DataColumnParm> columns = new List<DataColumnParm>();

            // The salesperson code and name come first because the grouping and merging set at the
            // end of this method act on these two columns.
            columns.Add(new DataColumnParm()
            {
                ColumnName = "order_man",
                HeadText = "业务员编码",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center
            });
            columns.Add(new DataColumnParm()
            {
                ColumnName = "order_name",
                HeadText = "业务员姓名",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center
            });
            columns.Add(new DataColumnParm()
            {
                ColumnName = "branch_no",
                HeadText = "门店编码",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center
            });
            
            columns.Add(new DataColumnParm()
            {
                ColumnName = "branch_name",
                HeadText = "门店名称",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center
            });
            columns.Add(new DataColumnParm()
            {
                ColumnName = "comb_item_no",
                HeadText = "加工商品编码",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center
            });
            columns.Add(new DataColumnParm()
            {
                ColumnName = "comb_item_name",
                HeadText = "加工商品名称",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center
            });
            // The quantity uses the global number format. The computed sale_amt column below also
            // reads it.
            columns.Add(new DataColumnParm()
            {
                ColumnName = "com_item_qty",
                HeadText = "加工数量",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center,
                GlobalFormat = GlobalFormatType.Number,
                GlobalFormatString = GVar.NumberFormat
            });
            // The sheet amount is tagged with the Purchase price grant, while the retail price and
            // sale amount carry the Sale grant. It is summed with IsSum.
            columns.Add(new DataColumnParm()
            {
                ColumnName = "sheet_amt",
                HeadText = "单据金额",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                PriceGrant = PriceGrantType.Purchase,
                IsReadonly = true,
                Direction = AlignmentMethod.Center,
                GlobalFormat = GlobalFormatType.Amount,
                GlobalFormatString = GVar.AmountFormat,
                IsSum = true
            });
            columns.Add(new DataColumnParm()
            {
                ColumnName = "sale_price",
                HeadText = "零售价",
                ColumnType = ColumnType.Normal,
                PriceGrant = PriceGrantType.Sale,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center,
                GlobalFormat = GlobalFormatType.Amount,
                GlobalFormatString = GVar.AmountFormat
            });
            // sale_amt has no stored field: IsNewColumn with CalculateType makes the grid compute
            // it as sale_price * com_item_qty. For example, a retail price of 2.50 and a quantity
            // of 4 give 10.00. Its name must stay in step with the two source column names above.
            columns.Add(new DataColumnParm()
            {
                ColumnName = "sale_amt",
                HeadText = "售价金额",
                ColumnType = ColumnType.Normal,
                PriceGrant = PriceGrantType.Sale,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center,
                GlobalFormat = GlobalFormatType.Amount,
                GlobalFormatString = GVar.AmountFormat,
                IsNewColumn = true,
                CalculateType = " sale_price * com_item_qty ",
                IsSum = true
            });
            // The creation date and the approval date both use the global date format.
            columns.Add(new DataColumnParm()
            {
                ColumnName = "oper_date",
                HeadText = "制单日期",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center,
                GlobalFormat = GlobalFormatType.Date,
                GlobalFormatString = GVar.DateFormat
            });
            columns.Add(new DataColumnParm()
            {
                ColumnName = "work_date",
                HeadText = "审核日期",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center,
                GlobalFormat = GlobalFormatType.Date,
                GlobalFormatString = GVar.DateFormat
            });
            columns.Add(new DataColumnParm()
            {
                ColumnName = "memo",
                HeadText = "备注",
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Center
            });

            // Rows are grouped on the salesperson code. The code and name cells are merged, so
            // each salesperson's name appears once per run of rows.
            this.GroupColumns = new[] { "order_man" };
            this.MergeColumns = new[] { "order_man","order_name" };
            // The column list and grouping are assigned before the base SetDataGridViewColumns
            // call, which receives the configured grid along with the form's Name.
            this.dgvSearch.ListColumn = columns;
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
