/*
 * Defines a sheet-detail report query form on top of FrmRptQuery, bound to MftRptQueryModel
 * through the ModelBind attribute. The constructor builds the designer controls, seeds the query
 * model with paging and a default date window, and gives the three popup combos their
 * caption-to-field mappings. InitGridViewColumns describes each grid column in a DataColumnParm
 * list, including a lookup table for the approval flag and a computed money column, sets grouping
 * and merging on sheet_no, and hands the list to SetDataGridViewColumns. GetSqlWhereCondtions
 * supplies an entity with no values set.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System.Data;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMK_SheetDetails : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// InitializeComponent must run first because it creates cbxBranch, cbxItemNo and cbxClass
        /// and loads their Mapping dictionaries from resources; the Add calls below would hit null
        /// fields if they were moved above it.
        /// </summary>
        public FrmMftMK_SheetDetails()
            : base()
        {
            InitializeComponent();
            // The model starts on page 1 with 20 rows per page. BeginDate is midnight today minus
            // the day count read from system parameter Report_Query_day under key "000", with "30"
            // passed as the third argument; a count of 30 opens the window at 00:00 thirty days
            // back. EndDate formats today as yyyy-MM-dd 23:59:59 and parses it back, so the window
            // closes at the last whole second of today. SheetStatus starts as "%" and is shown
            // through comboxEdit1, which binds to SheetStatus.
            this._queryModel = new MftRptQueryModel() 
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate=DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),//开始时间
                EndDate= Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),//结束时间
                SheetStatus = "%",
            };
            // Each entry maps a caption to a source field, for example 编码 to branch_no for the
            // branch popup. Mapping is a Dictionary<string,string>, so Add throws
            // ArgumentException if the dictionary loaded from resources already holds the same
            // caption, and captions must stay unique within one combo.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");
            this.cbxItemNo.Mapping.Add("货号", "item_no");
            this.cbxItemNo.Mapping.Add("自编码", "item_subno");
            this.cbxItemNo.Mapping.Add("名称", "item_name");
            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");
        }

        /// <summary>
        /// Returns a fresh SheetQueryParamsEntity with none of its properties set.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity();
               
        }
        /// <summary>
        /// 初始化表格列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // In-memory lookup for the approval column: approve_flag holds the stored code and
            // Text holds the label, so "0" is shown as 未审核 and "1" as 已审核. A code other than these
            // two has no row in this table.
            DataTable dt = new DataTable();//单据状态
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("approve_flag"), new DataColumn("Text") });
            DataRow drUnapproved = dt.NewRow();
            DataRow drApproved = dt.NewRow();
            // ItemArray values follow the order in which the columns were added, approve_flag
            // first and then Text; swapping them would put the label into the code column.
            drUnapproved.ItemArray = new object[] { "0", "未审核" };
            drApproved.ItemArray = new object[] { "1", "已审核" };
            dt.Rows.Add(drUnapproved);
            dt.Rows.Add(drApproved);
            dgvSearch.RowNoVisible = true;//是否显示行号
            List<DataColumnParm> listColumn = new List<DataColumnParm>();//添加列信息
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "branch_no",
                HeadText = "仓库编码",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "branch_name",
                HeadText = "仓库名称",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            // A combo column that takes its choices from dt through DtData, with DisplayName
            // naming dt's Text column as the label to show; its ColumnName matches dt's code
            // column approve_flag.
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "approve_flag",
                HeadText = "审批标志",
                ColumnType = ColumnType.ComboBoxColumn,
                DisplayName = "Text",
                DtData = dt,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "sheet_no",
                HeadText = "单号",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "dept_name",
                HeadText = "生产部门",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "item_no",
                HeadText = "商品编码",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "item_name",
                HeadText = "商品名称",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "item_clsno",
                HeadText = "类别编码",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "item_clsname",
                HeadText = "类别名称",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            // real_qty uses GVar.NumberFormat and is marked IsSum, as is valid_money below, while
            // valid_price sets IsSum to false because adding up unit prices gives no useful total.
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "real_qty",
                HeadText = "出库数量",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
                GlobalFormat = GlobalFormatType.Number,
                GlobalFormatString = GVar.NumberFormat,
                IsSum = true
            });
            // Price and money columns both carry PriceGrant Sale and the amount format, unlike the
            // quantity and text columns.
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "valid_price",
                HeadText = "出库单价",
                PriceGrant = PriceGrantType.Sale,
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
                GlobalFormat = GlobalFormatType.Amount,
                GlobalFormatString = GVar.AmountFormat,
                IsSum = false,
            });
            // valid_money is flagged IsNewColumn with the expression " valid_price * real_qty ",
            // so it is derived from the other two columns: a price of 2.50 with a quantity of 4
            // gives 10.00. Both inputs must keep these column names, or the expression no longer
            // matches them.
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "valid_money",
                HeadText = "出库金额",
                PriceGrant = PriceGrantType.Sale,
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
                GlobalFormat = GlobalFormatType.Amount,
                GlobalFormatString = GVar.AmountFormat,
                IsNewColumn = true,
                CalculateType = " valid_price * real_qty ",
                IsSum = true
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "tax",
                HeadText = "税率",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
                GlobalFormat = GlobalFormatType.Rate,
                GlobalFormatString = GVar.RateFormat,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "oper_date",
                HeadText = "制单日期",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
                GlobalFormat = GlobalFormatType.Date,
                GlobalFormatString = GVar.DateFormat,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "confirm_man",
                HeadText = "审核人",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "work_date",
                HeadText = "审核日期",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
                GlobalFormat = GlobalFormatType.Date,
                GlobalFormatString = GVar.DateFormat,
            });
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "memo",
                HeadText = "备注",
                ColumnType = ColumnType.TextColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.LeftAlign,
            });
            // Grouping on sheet_no collects the detail lines of each sheet together, and
            // MergeColumns names the fields that describe the sheet as a whole: branch, approval
            // flag and sheet number.
            this.GroupColumns = new string[] { "sheet_no" };//用于分组统计
            this.MergeColumns = new string[] { "branch_no", "branch_name", "approve_flag", "sheet_no" };//合并的列
            dgvSearch.ListColumn = listColumn;
            // Runs last, after ListColumn, GroupColumns and MergeColumns have been assigned, and
            // passes the form's Name together with 1.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
