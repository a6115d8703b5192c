/*
 * Sets up a report query form for pricing calculation sheets. The constructor builds the query
 * model with paging, a date range and a status value, and fills the popup columns of the branch
 * picker. The designer's picker and date and status controls carry BindingName values that match
 * the model's properties (BeginDate, EndDate, SheetStatus, BranchNo). InitGridViewColumns builds
 * the result grid's column list, including a lookup table that shows approval flags as text, and
 * hands it to SetDataGridViewColumns.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using EVMETOR.Win.Controls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    /// <summary>
    /// 单价计算单明细账
    /// Menu:Tag=7201010000
    /// </summary>
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMK_SheetSummary : FrmRptQuery
    {
        public FrmMftMK_SheetSummary()
        {
            InitializeComponent();
            // The query starts on page 1 with 20 rows per page.
            _queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString(@"yyyy-MM-dd 23:59:59")),
                SheetStatus = "%",//单据状态
            };

            // Each entry pairs a popup header caption with a data column; "branch_no" matches the
            // DisplayMember and ValueMember set on cbxBranch in the designer.
            cbxBranch.Mapping.Add(@"编码", @"branch_no");
            cbxBranch.Mapping.Add(@"名称", @"branch_name");
            cbxBranch.Mapping.Add(@"地址", @"address");
        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns a new entity with every property left at its default.
            SheetQueryParamsEntity para = new SheetQueryParamsEntity
            {
                
            };
            return para;

        }

        /// <summary>
        /// 初始化DataGridView的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The two-row lookup maps approve_flag "0" and "1" to display text for the ComboBox
            // column below, which reads the table through DtData and shows its "Text" column.
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("approve_flag"), new DataColumn("Text") });
            DataRow drNew = dt.NewRow();
            DataRow drCompany = dt.NewRow();

            drNew.ItemArray = new object[] { "0", "未审核" };
            drCompany.ItemArray = new object[] { "1", "已审核" };
            dt.Rows.Add(drNew);
            dt.Rows.Add(drCompany);

            // Shows row numbers in the result grid.
            dgvSearch.RowNoVisible = true;
            List<DataColumnParm> ListColumn = new List<DataColumnParm>();
            
            ListColumn.Add(new DataColumnParm { ColumnName = @"branch_no", HeadText = @"分店编码", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction=AlignmentMethod.HAlignCenter });
            ListColumn.Add(new DataColumnParm { ColumnName = @"branch_name", HeadText = @"分店名称", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction=AlignmentMethod.HAlignCenter });
            // The column's values are matched against the lookup table's approve_flag column, and
            // DisplayName picks "Text" as the shown value.
            ListColumn.Add(new DataColumnParm { ColumnName = @"approve_flag", HeadText = @"审批标志", DtData = dt, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HAlignCenter, DisplayName = "Text", ColumnType = ColumnType.ComboBox });
            ListColumn.Add(new DataColumnParm { ColumnName = @"sheet_no", HeadText = @"单号", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction=AlignmentMethod.HAlignCenter });
            ListColumn.Add(new DataColumnParm { ColumnName = @"dept_name", HeadText = @"生产部门", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HAlignCenter });
            // Both date columns use the shared GVar.DateFormat, so changing that setting changes
            // how they are shown.
            ListColumn.Add(new DataColumnParm { ColumnName = @"oper_date", HeadText = @"制单日期", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction=AlignmentMethod.HAlignCenter, GlobalFormat = GlobalFormatType.DateFormatString, GlobalFormatString = GVar.DateFormat});
            ListColumn.Add(new DataColumnParm { ColumnName = @"work_date", HeadText = @"审核日期", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HAlignCenter, GlobalFormat = GlobalFormatType.DateFormatString, GlobalFormatString = GVar.DateFormat });
            // Quantity and amount are the only columns with IsSum set.
            ListColumn.Add(new DataColumnParm { ColumnName = @"sheet_qty", HeadText = @"出库数量", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction=AlignmentMethod.HAlignCenter, GlobalFormat = GlobalFormatType.NumberFormatString, GlobalFormatString = GVar.NumberFormat,IsSum=true });
            ListColumn.Add(new DataColumnParm { ColumnName = @"sheet_amt", HeadText = @"单据金额", PriceGrant = PriceGrantType.IsAmount, ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction=AlignmentMethod.HAlignCenter, GlobalFormat = GlobalFormatType.AmountFormatString, GlobalFormatString = GVar.AmountFormat,IsSum=true });
            ListColumn.Add(new DataColumnParm { ColumnName = @"order_name", HeadText = @"业务员", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HAlignCenter });
            ListColumn.Add(new DataColumnParm { ColumnName = @"oper_id", HeadText = @"操作员编码", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction=AlignmentMethod.HAlignCenter });
            ListColumn.Add(new DataColumnParm { ColumnName = @"oper_name", HeadText = @"操作员姓名", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true , Direction = AlignmentMethod.HAlignCenter });
            ListColumn.Add(new DataColumnParm { ColumnName = @"confirm_man", HeadText = @"审核人编码", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HAlignCenter });
            ListColumn.Add(new DataColumnParm { ColumnName = @"confirm_name", HeadText = @"审核人姓名", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HAlignCenter });
            ListColumn.Add(new DataColumnParm { ColumnName = @"memo", HeadText = @"备注", ColumnType = ColumnType.Normal, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.HAlignCenter });
            // The full column list is assigned to the grid before SetDataGridViewColumns runs,
            // which is then passed the form's Name and 1, so every column must be added above this
            // line.
            dgvSearch.ListColumn = ListColumn;
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
    }
}
