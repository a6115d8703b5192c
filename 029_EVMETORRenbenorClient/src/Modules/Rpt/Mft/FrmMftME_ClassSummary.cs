/*
 * Builds a report query form that summarises data by item class. The constructor sets up a paged
 * query model covering the last N days and adds column mappings to the branch, item and class
 * pickers. GetSqlWhereCondtions contributes no extra conditions. InitGridViewColumns declares four
 * grid columns: class code, class name, quantity and amount. It also sets the grouping and merge
 * columns, then hands everything to SetDataGridViewColumns.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftME_ClassSummary : FrmRptQuery
    {
        public FrmMftME_ClassSummary()
        {
            InitializeComponent();

            // The day count comes from the "Report_Query_day" system parameter, with "30" passed
            // as the default. For example, a value of 30 puts BeginDate thirty days before now.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The model starts on page 1 with 20 rows per page.
            _queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Now.AddDays(-queryDay),
                EndDate = DateTime.Now
            };

            // Each pair maps a header caption to a data field. Keys must be unique within one
            // control's Mapping, because Dictionary.Add throws on a duplicate key.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");

            this.cbxItemNo.Mapping.Add("货号", "item_no");
            this.cbxItemNo.Mapping.Add("自编码", "item_subno");
            this.cbxItemNo.Mapping.Add("名称", "item_name");

            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");
        }

        #region 私有方法

        /// <summary>
        /// Returns a fresh entity with nothing set, so this form adds no filter conditions of its
        /// own.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            var sqlCondtions = new SheetQueryParamsEntity();
            return sqlCondtions;
        }
        #endregion

        #region 公开方法
        /// <summary>设置列表绑定列,初始化列选择列表
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.RowNoVisible = true;
            var listColumn = new List<DataColumnParm>();

            // The names item_clsno and item_clsname match the class picker's ValueMember and
            // DisplayMember.
            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "item_clsno",
                HeadText = "类别编码",
                ColumnType = ColumnType.NormalColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Left,
            });

            listColumn.Add(new DataColumnParm()
            {
                ColumnName = "item_clsname",
                HeadText = "类别名称",
                ColumnType = ColumnType.NormalColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Left,
            });
            
            // Quantity and amount are the only columns marked IsSum, so they are the only ones
            // that get totals.
            listColumn.Add(new DataColumnParm
            {
                ColumnName = "real_qty",
                HeadText = "数量",
                ColumnType = ColumnType.NormalColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Left,
                GlobalFormat = GlobalFormatType.Decimal,
                GlobalFormatString = GVar.NumberFormat,
                IsSum = true,
            });
            listColumn.Add(new DataColumnParm
            {
                ColumnName = "mrin_money",
                HeadText = "金额",
                ColumnType = ColumnType.NormalColumn,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.Left,
                GlobalFormat = GlobalFormatType.AmountFormat,
                PriceGrant = PriceGrantType.PriceInPutGrant,
                GlobalFormatString = GVar.AmountFormat,
                IsSum = true
            });

            // Grouping uses the class code alone, while both class columns are listed for merging.
            GroupColumns = new string[] { "item_clsno" };
            MergeColumns = new string[] { "item_clsno", "item_clsname" };
            // ListColumn is assigned before SetDataGridViewColumns is called, so that call sees
            // the full column list.
            dgvSearch.ListColumn = listColumn;
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion
    }
}
