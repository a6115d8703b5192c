/*
 * Sets up a report query form over MftRptQueryModel. The constructor fills the model with paging
 * values, a default date range and a status, and the designer's condition controls carry
 * BindingName values such as BeginDate, EndDate and SheetStatus that match those model properties.
 * The constructor also gives the branch, item and class pickers their caption-to-field mappings.
 * InitGridViewColumns builds the result grid's column definitions, including a lookup table for
 * the approval flag and two computed amount columns, then sets the group and merge columns before
 * it hands the list to dgvSearch and calls SetDataGridViewColumns.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    /// <summary>
    /// 明细账查询
    /// </summary>
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMB_SheetDetails : FrmRptQuery
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMftMB_SheetDetails()
        {
            // Must come first, because cbxBranch, cbxItemNo and cbxClass are created in
            // InitializeComponent and the Mapping.Add calls below would hit null fields if they
            // ran earlier.
            InitializeComponent();
            // BeginDate goes back by the system parameter Report_Query_day, with "30" passed as
            // the default, so a value of 30 read on a given day gives midnight 30 days earlier.
            // EndDate formats today's date with a fixed 23:59:59 time and parses it back, so the
            // range ends at the last second of today.
            _queryModel = new MftRptQueryModel
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),
                SheetStatus = "%"
            };

            #region 绑定控件

            // Each pair maps a popup caption to a field of the picker's data; branch_no is also
            // the designer's DisplayMember and ValueMember for this control.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");

            // item_subno and item_name are added beside item_no, which the designer sets as both
            // DisplayMember and ValueMember.
            this.cbxItemNo.Mapping.Add("货号", "item_no");
            this.cbxItemNo.Mapping.Add("自编码", "item_subno");
            this.cbxItemNo.Mapping.Add("名称", "item_name");

            // These match the designer settings for this picker, which displays item_clsname and
            // uses item_clsno as the value.
            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");


            #endregion 绑定控件
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity item = new SheetQueryParamsEntity();

            return item;
        }

        protected override void InitGridViewColumns()
        {
            // Lookup table for the approve_flag column. Both columns default to string type, so
            // the codes are the strings "0" and "1", and each is paired with the text shown in the
            // grid.
            DataTable dtMode = new DataTable();
            dtMode.Columns.AddRange(new DataColumn[] {
                    new DataColumn("approve_flag"),
                    new DataColumn("Text") });

            DataRow row0 = dtMode.NewRow();
            DataRow row1 = dtMode.NewRow();

            row0.ItemArray = new object[] { "0", "未审核" };
            row1.ItemArray = new object[] { "1", "已审核" };

            dtMode.Rows.Add(row0);
            dtMode.Rows.Add(row1);

            this.dgvSearch.RowNoVisible = true;

            List<DataColumnParm> lstColumn = new List<DataColumnParm>();

            lstColumn.Add(new DataColumnParm { ColumnName = "branch_no", HeadText = "仓库编码", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            lstColumn.Add(new DataColumnParm { ColumnName = "branch_name", HeadText = "仓库名称", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            // ComboBox column that takes its choices from dtMode. The table's key column has the
            // same name as this grid column, and DisplayName selects its Text column for display.
            lstColumn.Add(new DataColumnParm { ColumnName = "approve_flag", HeadText = "审批标志", ColumnType = ColumnType.ComboBox, DisplayName = "Text", DtData = dtMode, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });

            lstColumn.Add(new DataColumnParm { ColumnName = "sheet_no", HeadText = "单号", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            lstColumn.Add(new DataColumnParm { ColumnName = "dept_name", HeadText = "生产部门", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            lstColumn.Add(new DataColumnParm { ColumnName = "item_no", HeadText = "商品编码", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });

            lstColumn.Add(new DataColumnParm { ColumnName = "item_name", HeadText = "商品名称", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            lstColumn.Add(new DataColumnParm { ColumnName = "item_clsno", HeadText = "类别编码", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            lstColumn.Add(new DataColumnParm { ColumnName = "item_clsname", HeadText = "类别名称", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            // The cost and inbound price columns carry PriceGrant 进货价, while the sale price
            // columns below carry 会员价.
            lstColumn.Add(new DataColumnParm { ColumnName = "avg_cost", HeadText = "成本单价", PriceGrant = PriceGrantType.进货价, ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.AmountFormat, GlobalFormatString = GVar.AmountFormat });

            // real_qty, valid_money and sale_money are the only columns flagged IsSum.
            lstColumn.Add(new DataColumnParm { ColumnName = "real_qty", HeadText = "入库数量", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.NumberFormat, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            lstColumn.Add(new DataColumnParm { ColumnName = "valid_price", HeadText = "入库单价", PriceGrant = PriceGrantType.进货价, ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.AmountFormat, GlobalFormatString = GVar.AmountFormat });
            // Flagged IsNewColumn with the expression valid_price * real_qty, so a price of 2.50
            // and a quantity of 4 give 10.00. sale_money below follows the same pattern with
            // sale_price.
            lstColumn.Add(new DataColumnParm { ColumnName = "valid_money", HeadText = "入库金额", PriceGrant = PriceGrantType.进货价, ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.AmountFormat, GlobalFormatString = GVar.AmountFormat, IsNewColumn = true, CalculateType = " valid_price * real_qty ", IsSum = true });

            lstColumn.Add(new DataColumnParm { ColumnName = "sale_price", HeadText = "售价", PriceGrant = PriceGrantType.会员价, ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.AmountFormat, GlobalFormatString = GVar.AmountFormat });
            lstColumn.Add(new DataColumnParm { ColumnName = "sale_money", HeadText = "售价金额", PriceGrant = PriceGrantType.会员价, ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.AmountFormat, GlobalFormatString = GVar.AmountFormat, IsNewColumn = true, CalculateType = " sale_price * real_qty ", IsSum = true });

            lstColumn.Add(new DataColumnParm { ColumnName = "tax", HeadText = "税率", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.RateFormat, GlobalFormatString = GVar.RateFormat });
            lstColumn.Add(new DataColumnParm { ColumnName = "oper_date", HeadText = "制单日期", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat = GlobalFormatType.DateFormat, GlobalFormatString = GVar.DateFormat });

            lstColumn.Add(new DataColumnParm { ColumnName = "confirm_man", HeadText = "审核人", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });
            lstColumn.Add(new DataColumnParm { ColumnName = "work_date", HeadText = "审核日期", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft, GlobalFormat= GlobalFormatType.DateFormat, GlobalFormatString = GVar.DateFormat});
            lstColumn.Add(new DataColumnParm { ColumnName = "memo", HeadText = "备注", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HorizenLeft });

            // Set before SetDataGridViewColumns runs. Rows are grouped by sheet_no alone, while
            // the merge list repeats sheet_no alongside branch_no, branch_name and approve_flag.
            this.GroupColumns = new string[] { "sheet_no" };
            this.MergeColumns = new string[] { "branch_no", "branch_name", "approve_flag", "sheet_no" };

            // Assigned before the call below, which receives only the grid, the form Name and 1,
            // not the list itself.
            this.dgvSearch.ListColumn = lstColumn;

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
