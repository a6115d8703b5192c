/*
 * Runs a paged query for a processing-sheet summary report and shows it in a grid. The constructor
 * seeds the bound query model with default paging, a date range and an all-status filter, and
 * fills the column lists of the three lookup pickers. `InitGridViewColumns` describes each grid
 * column, including a lookup table that turns approval flags into text, and hands the description
 * to the base form. `GetSqlWhereCondtions` gives the base query a parameter entity.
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
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.ComponentModel;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMC_SheetSummary : FrmRptQuery
    {
        public FrmMftMC_SheetSummary()
        {
            InitializeComponent();
            // The property names set here (`BeginDate`, `EndDate`, `SheetStatus`) match the
            // `BindingName` values the designer gives the date and status controls. `BeginDate`
            // counts back from midnight today by the `Report_Query_day` system parameter, which
            // falls back to "30". With 30, the range runs from 30 days before today to the end of
            // today.
            _queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),
                SheetStatus = "%",
            };
            // Each key is a caption for a column in the branch popup, and each value is a data
            // field. `branch_no` is also the picker's display and value member.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            // `item_no` is the item picker's display and value member. `item_subno` and
            // `item_name` only add columns to its popup.
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");
            // The two class fields match the class picker's `ValueMember` (`item_clsno`) and
            // `DisplayMember` (`item_clsname`).
            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");
        }
        /// <summary>
        // 组织查询的条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // No members of the entity are assigned in this method before it is returned.
            SheetQueryParamsEntity prms = new SheetQueryParamsEntity();
            
            return prms;
        }
        /// <summary>
        // 初始化GridView列，包括字段的输出，字典简码的替换，格式设置
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Builds the lookup used by the `approve_flag` column. Columns made with only a name
            // hold strings, so the flags are matched as the text "0" and "1".
            DataTable dtAproveStatusSource = new DataTable();
            dtAproveStatusSource.Columns.AddRange(new DataColumn[] { new DataColumn("approve_flag"), new DataColumn("Text") });
            DataRow NoApprove =  dtAproveStatusSource.NewRow();
            DataRow Approveed = dtAproveStatusSource.NewRow();
            // "0" shows as not approved and "1" as approved.
            NoApprove.ItemArray = new object[] { "0", "未审核" };
            Approveed.ItemArray = new object[] { "1", "已审核" };
            dtAproveStatusSource.Rows.Add(NoApprove);
            dtAproveStatusSource.Rows.Add(Approveed);

            dgvSearch.RowNoVisible = true;
            List<DataColumnParm> colsSet = new List<DataColumnParm>(); //此处用以设置列是如何显示的
            colsSet.Add(new DataColumnParm() { ColumnName = "branch_no", HeadText = "分店编码", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "branch_name", HeadText = "分店名称", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            // A Dictionary column shows the `Text` field of the `dtAproveStatusSource` row whose
            // `approve_flag` matches the cell value.
            colsSet.Add(new DataColumnParm() { ColumnName = "approve_flag", HeadText = "审批标志", ColumnType = ColumnType.Dictionary, DisplayName = "Text", DtData = dtAproveStatusSource, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "sheet_no", HeadText = "单号", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "comb_item_no", HeadText = "加工商品编码", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "comb_item_name", HeadText = "加工商品名称", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            // Numeric and date columns still use the String column type. Their display comes from
            // `GlobalFormat` and the `GVar` format strings. `IsSum` is set only on this column,
            // `sheet_qty` and `sheet_amt`.
            colsSet.Add(new DataColumnParm() { ColumnName = "com_item_qty", HeadText = "加工数量", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat=GlobalFormatType.Number,GlobalFormatString=GVar.NumberFormat,IsSum=true });
            // The make date and the approval date share `GVar.DateFormat`.
            colsSet.Add(new DataColumnParm() { ColumnName = "oper_date", HeadText = "制单日期", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left,GlobalFormat =  GlobalFormatType.Date,GlobalFormatString=GVar.DateFormat});
            colsSet.Add(new DataColumnParm() { ColumnName = "work_date", HeadText = "审核日期", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.Date, GlobalFormatString = GVar.DateFormat });
            colsSet.Add(new DataColumnParm() { ColumnName = "sheet_qty", HeadText = "BOM成份数量", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat = GlobalFormatType.Number, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            // This is the only column given a `PriceGrant` value (Purchase), alongside the amount
            // format.
            colsSet.Add(new DataColumnParm() { ColumnName = "sheet_amt", HeadText = "单据金额", ColumnType = ColumnType.String, PriceGrant =PriceGrantType.Purchase, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left, GlobalFormat=GlobalFormatType.Amount,GlobalFormatString = GVar.AmountFormat, IsSum = true });
            colsSet.Add(new DataColumnParm() { ColumnName = "order_name", HeadText = "业务员", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "oper_id", HeadText = "操作员编码", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "oper_name", HeadText = "操作员姓名", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "confirm_man", HeadText = "审核人编码", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "confirm_name", HeadText = "审核人姓名", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            colsSet.Add(new DataColumnParm() { ColumnName = "memo", HeadText = "备注", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.Left });
            // The column list is attached to the grid before the base call that applies the column
            // settings. The form name passed there is the `Name` set in the designer.
            dgvSearch.ListColumn = colsSet;
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
    }
}
