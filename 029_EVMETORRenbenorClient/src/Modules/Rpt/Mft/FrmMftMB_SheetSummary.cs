/*
 * Defines a report query form that lists sheet rows (branch, sheet number, department, dates,
 * quantity, amounts, operators, approver), built on FrmRptQuery and tagged with ModelBind for
 * MftRptQueryModel. The constructor builds the designer controls first, then seeds _queryModel
 * with page 1, 20 rows per page, a date window ending at the close of today and a status value,
 * and adds picker captions to the branch combo. The designer controls carry BindingName values
 * BeginDate, EndDate, SheetStatus and BranchNo, the first three matching the model properties set
 * here. InitGridViewColumns describes every result column, using a small lookup table for the
 * approval flag, and hands the list to the grid.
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
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Filter;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMB_SheetSummary : FrmRptQuery
    {
        public FrmMftMB_SheetSummary()
        {
            // Must run before the Mapping calls below: it creates cbxBranch, which is null until
            // then, and loads its Mapping dictionary from the form's resources.
            InitializeComponent();
            // BeginDate is midnight today minus the day count that GCommonBll.GetSysParm returns
            // for Report_Query_day under "000", with "30" passed as its last argument; with 30 the
            // window starts 30 days back and covers 31 calendar days through today. EndDate
            // formats today with the literal text 23:59:59 and parses it back, giving the last
            // second of today; the ':' in the format is the culture's time separator and
            // Convert.ToDateTime parses with the current culture, so both sides use the same
            // settings. SheetStatus starts as "%" rather than null.
            _queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),
                SheetStatus = "%"
            };
            // Each Add puts a caption/column pair into the Mapping dictionary loaded in
            // InitializeComponent; the values are column names of the branch data, and branch_no
            // is also the combo's DisplayMember and ValueMember. Dictionary.Add throws
            // ArgumentException for a key already present, so each of these captions must be
            // absent from the loaded resource.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");
        }

        /// <summary>
        /// Returns a new SheetQueryParamsEntity with no properties assigned in this method, so
        /// every field keeps what the entity's constructor gives it; nothing from the filter
        /// controls or _queryModel is copied in here.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sheetParams = new SheetQueryParamsEntity();
            return sheetParams;
        }

        #region 填充表格列信息

        /// <summary>
        /// Only describes the grid's columns and applies them; no data is loaded in this method.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Lookup table for the approve_flag combo column, holding the stored value in
            // approve_flag and the caption in Text: string "0" maps to 未审核 (not approved) and "1"
            // to 已审核 (approved).
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("approve_flag"), new DataColumn("Text") });
            DataRow drUnapproved = dt.NewRow();
            DataRow drApproved = dt.NewRow();
            drUnapproved.ItemArray = new object[] { "0", "未审核" };
            drApproved.ItemArray = new object[] { "1", "已审核" };
            dt.Rows.Add(drUnapproved);
            dt.Rows.Add(drApproved);
            dgvSearch.RowNoVisible = true;
            // Definitions are added in the order listed, and every one is read-only and
            // near-aligned.
            List<DataColumnParm> columnParms = new List<DataColumnParm>();

            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "branch_no",
                        HeadText = "分店编码",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "branch_name",
                        HeadText = "分店名称",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            // Combox column: DtData is the lookup table built above, and DisplayName names its
            // Text column as the caption source for a stored flag.
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "approve_flag",
                        HeadText = "审批标志",
                        ColumnType = ColumnType.Combox,
                        DisplayName = "Text",
                        DtData = dt,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "sheet_no",
                        HeadText = "单号",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "dept_name",
                        HeadText = "生产部门",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            // oper_date and work_date stay String columns but carry GlobalDate formatting with
            // GVar.DateFormat.
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "oper_date",
                        HeadText = "制单日期",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalDate,
                        GlobalFormatString = GVar.DateFormat
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "work_date",
                        HeadText = "审核日期",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalDate,
                        GlobalFormatString = GVar.DateFormat
                    });
            // IsSum is set on sheet_qty, sheet_amt and sheet_saleamt, the only three columns
            // flagged for summing.
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "sheet_qty",
                        HeadText = "入库数量",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalNumber,
                        GlobalFormatString = GVar.NumberFormat,
                        IsSum = true
                    });
            // sheet_amt and sheet_saleamt carry PriceGrantType.UserGround, the only columns here
            // with a PriceGrant setting.
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "sheet_amt",
                        HeadText = "单据金额",
                        PriceGrant = PriceGrantType.UserGround,
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalAmount,
                        GlobalFormatString = GVar.AmountFormat,
                        IsSum = true
                    });
            // sheet_saleamt is flagged IsNewColumn, with CalculateType holding the text "
            // sale_price * real_qty "; neither of those two names is among the columns defined in
            // this method.
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "sheet_saleamt",
                        HeadText = "售价金额",
                        PriceGrant = PriceGrantType.UserGround,
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalAmount,
                        GlobalFormatString = GVar.AmountFormat,
                        IsNewColumn = true,
                        CalculateType = " sale_price * real_qty ",
                        IsSum = true
                    });
            
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "order_name",
                        HeadText = "业务员",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "oper_id",
                        HeadText = "操作员编码",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "oper_name",
                        HeadText = "操作员姓名",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "confirm_man",
                        HeadText = "审核人编码",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "confirm_name",
                        HeadText = "审核人姓名",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "memo",
                        HeadText = "备注",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            // ListColumn is assigned before SetDataGridViewColumns runs; the call passes
            // this.Name, which InitializeComponent sets to "FrmMftMB_SheetSummary", and 1 as its
            // third argument.
            dgvSearch.ListColumn = columnParms;
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        #endregion
    }
}
