/*
 * Sets up an item detail report over a date range. The constructor fills the pop-up column
 * mappings of the branch, item and class pickers. It then builds the default query model, whose
 * BeginDate, EndDate, SheetStatus, ItemNo, BranchNo and ClassNo properties share their names with
 * the controls' BindingName values. InitGridViewColumns defines the result grid: a small lookup
 * table turns approval codes into text, and the grid is grouped by sheet number with the
 * sheet-level columns merged, before the column list is handed to SetDataGridViewColumns.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    /// <summary>
    /// 其他入库	
    /// </summary>
     [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftRE_SheetDetails : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        public FrmMftRE_SheetDetails()
        {
            // Must run first, because it creates the three pickers and loads each Mapping
            // dictionary from the form resources; the Add calls below would fail on a control that
            // does not exist yet.
            InitializeComponent();

            // Each entry pairs a pop-up column caption with a data field. Dictionary.Add throws if
            // the resource-loaded mapping already holds the same caption, so a caption used here
            // must not also appear in the resources.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            // The item picker shows item_no as both DisplayMember and ValueMember, so the first
            // mapped field matches what the box displays and returns.
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");

            // The class picker displays item_clsname but returns item_clsno as its value, so both
            // fields are mapped.
            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");

            //查询开始日期
            int queryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The query starts on page 1 with 20 rows per page. The range runs back queryDays days
            // from now, with "30" passed as the fallback argument to GetSysParm. For example, if
            // the parameter yields 30, BeginDate is 30 days before EndDate. Both dates come from
            // separate DateTime.Now calls, so their times can differ slightly.
            _queryModel = new MftRptQueryModel
            {
                CurrentPage = 1, PageRowCount = 20,
                BeginDate = DateTime.Now.AddDays(-queryDays),
                EndDate = DateTime.Now,
                SheetStatus = "%"
            };
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity paramEntity = new SheetQueryParamsEntity();
            
            return paramEntity;
        }
        /// <summary>
        /// 初始化列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // An in-memory lookup table for the approval column: field approve_flag holds the
            // stored code and field Text holds the caption shown for it.
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn("approve_flag"), new System.Data.DataColumn("Text") });
            System.Data.DataRow dr = dt.NewRow();
            System.Data.DataRow dr1 = dt.NewRow();
            // Code "0" maps to unapproved and "1" to approved. Any other stored code has no row in
            // this table.
            dr.ItemArray = new object[] { "0", "未审核" };
            dr1.ItemArray = new object[] { "1", "已审核" };

            dt.Rows.Add(dr);
            dt.Rows.Add(dr1);

            this.dgvSearch.RowNoVisible = true;

             List<DataColumnParm> columnList = new List<DataColumnParm>();
             columnList.Add(new DataColumnParm { ColumnName = "branch_no", HeadText = "仓库编码", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            // A DataDescri column reads approve_flag from the result row, looks the value up in
            // DtData, and shows the matching row's DisplayName field ("Text") instead of the raw
            // code.
            columnList.Add(new DataColumnParm { ColumnName = "approve_flag", HeadText = "审批状态", ColumnType = ColumnType.DataDescri, DisplayName = "Text", DtData = dt, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            columnList.Add(new DataColumnParm { ColumnName = "sheet_no", HeadText = "单号", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            
            columnList.Add(new DataColumnParm { ColumnName = "dept_name", HeadText = "领料部门", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            
             columnList.Add(new DataColumnParm { ColumnName = "item_no", HeadText = "货号", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.DateFormat, GlobalFormatString = GVar.DateFormat });
            columnList.Add(new DataColumnParm { ColumnName = "item_name", HeadText = "商品名称", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            columnList.Add(new DataColumnParm { ColumnName = "unit_no", HeadText = "单位", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left  });
            
            columnList.Add(new DataColumnParm { ColumnName = "item_clsno", HeadText = "类别编码", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            columnList.Add(new DataColumnParm { ColumnName = "item_clsname", HeadText = "类别名称", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });

            // Quantity is the only column flagged for summing; the amount column below sets IsSum
            // to false explicitly.
            columnList.Add(new DataColumnParm { ColumnName = "real_qty", HeadText = "数量", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.QtyFormat, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            // Price and amount columns carry different PriceGrant values (Price vs Amt), so each
            // is tied to its own price-visibility category.
            columnList.Add(new DataColumnParm { ColumnName = "valid_price", HeadText = "单价", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.PriceAmountFormat, PriceGrant = PriceGrantType.Price, GlobalFormatString = GVar.AmountFormat });
            columnList.Add(new DataColumnParm { ColumnName = "sheet_amt", HeadText = "金额", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.PriceAmountFormat, PriceGrant = PriceGrantType.Amt, GlobalFormatString = GVar.AmountFormat, IsSum = false });
            columnList.Add(new DataColumnParm { ColumnName = "tax", HeadText = "税率", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.RateFormat, GlobalFormatString = GVar.RateFormat });

            columnList.Add(new DataColumnParm { ColumnName = "oper_date", HeadText = "操作日期", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.DateFormat, GlobalFormatString = GVar.DateFormat });
            columnList.Add(new DataColumnParm { ColumnName = "confirm_man", HeadText = "审核人", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            columnList.Add(new DataColumnParm { ColumnName = "work_date", HeadText = "审核日期", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.DateFormat, GlobalFormatString = GVar.DateFormat });
            columnList.Add(new DataColumnParm { ColumnName = "memo", HeadText = "备注", ColumnType = ColumnType.Title, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            // Rows are grouped on sheet_no. Branch, approval status and sheet number are the
            // columns listed for merging, since they are the same for every item line of one
            // sheet.
            this.GroupColumns = new string[] { "sheet_no" };
            this.MergeColumns = new string[] { "branch_no", "approve_flag", "sheet_no" };
            // ListColumn has to be assigned before SetDataGridViewColumns is called, because that
            // call configures dgvSearch using the form's Name.
            this.dgvSearch.ListColumn = columnList;
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        
    }
}
