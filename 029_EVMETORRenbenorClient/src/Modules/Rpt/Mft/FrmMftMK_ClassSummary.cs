/*
 * Shows a report that summarises outbound quantity, amount and tax by item class over a date
 * range. The constructor builds the default query model and adds the lookup mappings for the
 * branch, item and class pickers. The designer controls carry BindingName values (BeginDate,
 * EndDate, ItemNo, BranchNo, ClassNo) that match MftRptQueryModel properties. The two overrides
 * supply the base report form with its query parameters and its grid layout.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Global;


namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMK_ClassSummary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// The default range starts at midnight a configured number of days back, with "30" passed
        /// for the Report_Query_day parameter, and ends at 23:59:59 today. Round-tripping through
        /// the "yyyy-MM-dd 23:59:59" string keeps rows from late on the final day inside the range.
        /// </summary>
        public FrmMftMK_ClassSummary()
        {
            InitializeComponent();

            //初始化查询条件
            this._queryModel = new MftRptQueryModel
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),
            };

            //初始化参考文件的映射
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            // Each key is a heading shown in the lookup popup and each value is a field name. The
            // Mapping dictionaries are first loaded from resources in InitializeComponent, and
            // Dictionary.Add throws if a key is already there.
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");

            // The item lookup's ValueMember and DisplayMember are both item_no, the first mapped
            // field.
            this.cbxItemNo.Mapping.Add("货号", "item_no");
            this.cbxItemNo.Mapping.Add("自编码", "item_subno");
            this.cbxItemNo.Mapping.Add("名称", "item_name");

            // The class picker stores item_clsno and displays item_clsname, and both fields are
            // mapped here.
            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");

        }

        #region 覆盖基类的虚方法
        /// <summary>
        /// Returns an empty parameter entity, so this form adds no conditions of its own here.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity();
        }

        /// <summary>
        /// Defines six read-only, left-aligned columns, four of which are summed. The quantity
        /// column uses NumberFormat, and the three amount columns use AmountFormat with
        /// ForceFormat.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.RowNoVisible = true;

            List<DataColumnParm> cols = new List<DataColumnParm>()
            {
                new DataColumnParm 
                { 
                    // NoTax_money is an added column computed as "mrin_money - tax_money", so
                    // 113.00 with 13.00 of tax shows 100.00. Like mrin_money, it is marked with
                    // PriceGrantType.Special.
                    ColumnName = "item_clsno", 
                    HeadText = "类别编码", 
                    ColumnType = ColumnType.String, 
                    IsVisiable = true, 
                    IsReadonly = true,
                    Direction = AlignmentMethod.Left
                },
                new DataColumnParm 
                { 
                    ColumnName = "item_clsname", 
                    HeadText = "类别名称", 
                    ColumnType = ColumnType.String, 
                    IsVisiable = true, 
                    IsReadonly = true,
                    Direction = AlignmentMethod.Left
                },
                new DataColumnParm 
                { 
                    ColumnName = "real_qty", 
                    HeadText = "出库数量", 
                    ColumnType = ColumnType.String, 
                    IsVisiable = true, 
                    IsReadonly = true,
                    Direction = AlignmentMethod.Left,
                    GlobalFormat = GlobalFormatType.FormattingEnabled,
                    GlobalFormatString = GVar.NumberFormat,
                    IsSum = true
                },
                new DataColumnParm 
                { 
                    ColumnName = "mrin_money", 
                    HeadText = "出库金额", 
                    PriceGrant = PriceGrantType.Special,
                    ColumnType = ColumnType.String, 
                    IsVisiable = true, 
                    IsReadonly = true,
                    Direction = AlignmentMethod.Left,
                    GlobalFormat = GlobalFormatType.ForceFormat,
                    GlobalFormatString = GVar.AmountFormat,
                    IsSum = true
                },
                new DataColumnParm 
                { 
                    ColumnName = "tax_money", 
                    HeadText = "税额", 
                    ColumnType = ColumnType.String, 
                    IsVisiable = true, 
                    IsReadonly = true,
                    Direction = AlignmentMethod.Left,
                    GlobalFormat = GlobalFormatType.ForceFormat, 
                    GlobalFormatString = GVar.AmountFormat,
                    IsSum = true,
                },
                new DataColumnParm 
                { 
                    ColumnName = "NoTax_money", 
                    HeadText = "不含税出库金额", 
                    PriceGrant = PriceGrantType.Special,
                    ColumnType = ColumnType.String, 
                    IsVisiable = true, 
                    IsReadonly = true,
                    Direction = AlignmentMethod.Left,
                    GlobalFormat = GlobalFormatType.ForceFormat,
                    GlobalFormatString = GVar.AmountFormat,
                    CalculateType = "mrin_money - tax_money",
                    IsNewColumn = true,
                    IsSum = true
                }
            };

            // Rows are grouped by class code, and the class name is merged along with it because
            // each name belongs to one code.
            this.GroupColumns = new string[] { "item_clsno" };
            this.MergeColumns = new string[] { "item_clsno", "item_clsname" };

            // The column list must be assigned before SetDataGridViewColumns runs, since that call
            // receives only the grid, the form's Name and 1.
            dgvSearch.ListColumn = cols;

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion
    }
}
