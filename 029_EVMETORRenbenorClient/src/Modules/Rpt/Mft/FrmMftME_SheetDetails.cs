/*
 * Defines a paged report query form that lists sheet detail rows and is bound to MftRptQueryModel.
 * The constructor sets up the lookup combo mappings and seeds the query model with page 1, 20 rows
 * per page, a date range ending now and a status of "%". The designer's BindingName values
 * (BeginDate, EndDate, SheetStatus, ItemNo, BranchNo, ClassNo) name properties of that model.
 * InitGridViewColumns describes every result column, including a lookup table that turns approval
 * flags into text, sets the group and merge columns, and applies the layout to dgvSearch.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBindAttribute(typeof(MftRptQueryModel))]
    public partial class FrmMftME_SheetDetails : FrmRptQuery
    {
        public FrmMftME_SheetDetails()
        {
            InitializeComponent();
            // InitializeComponent runs first and assigns each Mapping from resources, so these Add
            // calls extend that dictionary. Each key is a caption and each value a field name, and
            // Dictionary.Add throws if the resource dictionary already holds that caption.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");
            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");

            // The look-back window in days comes from the Report_Query_day system parameter, with
            // "30" passed as its default. For days = 30, BeginDate is 30 days before the current
            // moment; for days = 0, both dates are the current time.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // These values are the form's starting query: first page, 20 rows per page, the
            // computed date range, and "%" as SheetStatus.
            this._queryModel = new MftRptQueryModel
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Now.AddDays(-days),
                EndDate = DateTime.Now,
                SheetStatus = "%",
            };
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();

            return entity;
        }


        protected override void InitGridViewColumns()
        {
            //init combox data,审批状态
            DataTable dtSheetStaus = new DataTable();
            // The lookup table pairs a stored approve_flag value with the text to show. The
            // approve_flag grid column below uses it as DtData, with DisplayName "Text".
            dtSheetStaus.Columns.AddRange(new DataColumn[] { new DataColumn("approve_flag"), new DataColumn("Text") });

            DataRow drow = dtSheetStaus.NewRow();
            DataRow drow1 = dtSheetStaus.NewRow();
            // Flag "0" shows as unreviewed and "1" as reviewed. Any other flag value has no row in
            // this table.
            drow.ItemArray = new object[] { "0", "未审核" };
            drow1.ItemArray = new object[] { "1", "已审核" };

            dtSheetStaus.Rows.Add(drow);
            dtSheetStaus.Rows.Add(drow1);

            dgvSearch.RowNoVisible = true;

            List<DataColumnParm> listColumnParm = new List<DataColumnParm>();
            // Every column is visible, read-only and far-aligned. Only the format, sum and
            // price-grant settings differ between them.
            listColumnParm.Add(new DataColumnParm { ColumnName = "branch_no", HeadText = "仓库编码", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "approve_flag", HeadText = "审批状态", ColumnType = ColumnType.Combox, DisplayName = "Text", DtData = dtSheetStaus, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "sheet_no", HeadText = "单号", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "dept_name", HeadText = "部门", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "item_no", HeadText = "货号", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "item_name", HeadText = "商品名称", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "unit_no", HeadText = "单位", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "item_clsno", HeadText = "类别编码", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "item_clsname", HeadText = "类别名称", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            // real_qty is the only column with IsSum = true; sheet_amt sets it to false
            // explicitly.
            listColumnParm.Add(new DataColumnParm { ColumnName = "real_qty", HeadText = "数量", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment, GlobalFormat = GlobalFormatType.Number, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            // The two money columns use the amount format and each carries its own PriceGrant
            // value: valid_price_purchase here and sheet_amt_purchase for sheet_amt.
            listColumnParm.Add(new DataColumnParm { ColumnName = "valid_price", HeadText = "单价", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment, GlobalFormat = GlobalFormatType.Amount, PriceGrant = PriceGrantType.valid_price_purchase, GlobalFormatString = GVar.AmountFormat });
            listColumnParm.Add(new DataColumnParm { ColumnName = "sheet_amt", HeadText = "金额", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment, GlobalFormat = GlobalFormatType.Amount, PriceGrant = PriceGrantType.sheet_amt_purchase, GlobalFormatString = GVar.AmountFormat, IsSum = false });
            listColumnParm.Add(new DataColumnParm { ColumnName = "oper_date", HeadText = "操作日期", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment, GlobalFormat = GlobalFormatType.Date, GlobalFormatString = GVar.DateFormat });
            listColumnParm.Add(new DataColumnParm { ColumnName = "confirm_man", HeadText = "审核人", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            listColumnParm.Add(new DataColumnParm { ColumnName = "work_date", HeadText = "审核日期", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment, GlobalFormat = GlobalFormatType.Date, GlobalFormatString = GVar.DateFormat });
            listColumnParm.Add(new DataColumnParm { ColumnName = "memo", HeadText = "备注", ColumnType = ColumnType.Text, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.far_alignment });
            //设置汇总列
            this.GroupColumns = new string[] { "sheet_no" };
            // sheet_no appears both as the group column and as the last of the three merge
            // columns.
            this.MergeColumns = new string[] { "branch_no", "approve_flag", "sheet_no" };

            dgvSearch.ListColumn = listColumnParm;

            // The column list is assigned to dgvSearch first, and then the grid, this form's Name
            // and 1 are passed to SetDataGridViewColumns.
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
    }
}
