/*
 * Builds a report query form that summarises quantity and amount per item class and item. The
 * ModelBind attribute ties the form to MftRptQueryModel. The designer's BindingName values
 * (BeginDate, EndDate, ItemNo, BranchNo, ClassNo, SheetNo) name properties of that model. The
 * constructor creates the model with paging and a default date window, then fills the popup column
 * mappings of the three lookup combos. GetSqlWhereCondtions gathers nothing from the controls.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftME_ItemSummary : FrmRptQuery
    {
        public FrmMftME_ItemSummary()
        {
            InitializeComponent();
            int day = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // Unlike Today, DateTime.Now keeps the time of day. With the default of 30, BeginDate
            // is exactly 30 days before the moment the form is built. Paging starts at page 1 with
            // 20 rows per page.
            this._queryModel = new MftRptQueryModel { CurrentPage = 1, PageRowCount = 20, BeginDate = DateTime.Now.AddDays(-day), EndDate = DateTime.Now };

            // Each entry pairs a popup column caption with a data field. Mapping is first loaded
            // from resources in the designer, and Dictionary.Add throws if that loaded dictionary
            // already holds one of these captions.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");

            this.cbxItemNo.Mapping.Add("货号", "item_no");
            this.cbxItemNo.Mapping.Add("自编码", "item_subno");
            this.cbxItemNo.Mapping.Add("名称", "item_name");

            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");
        }
        #region 继承方法
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {            
            // An empty entity is returned, so none of this form's controls feed the base query
            // parameters through this method.
            return new SheetQueryParamsEntity();
        }

        protected override void InitGridViewColumns()
        {
            // Every column is read-only, left-aligned and typed as String. Only the quantity and
            // money columns carry number formats and sums.
            dgvSearch.RowNoVisible = true;
            List<DataColumnParm> dic = new List<DataColumnParm>();

             dic.Add(new DataColumnParm {ColumnName = "item_clsno", HeadText = "类别编码",  ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left});
            dic.Add(new DataColumnParm {ColumnName = "item_clsname", HeadText = "类别名称",  ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left});

            dic.Add(new DataColumnParm {ColumnName = "item_no", HeadText = "商品编码",  ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left});
            dic.Add(new DataColumnParm {ColumnName = "item_subno", HeadText = "自编码",  ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left});
            dic.Add(new DataColumnParm {ColumnName = "item_name", HeadText = "品名",  ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left});
            dic.Add(new DataColumnParm {ColumnName = "unit_no", HeadText = "单位",  ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left});

            // IsSum marks the columns to be totalled. The format strings come from GVar. Only the
            // money column also gets the FROM_STORE price grant.
            dic.Add(new DataColumnParm {ColumnName = "real_qty", HeadText = "数量", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left,GlobalFormat = GlobalFormatType.QTY_FORMAT, GlobalFormatString = GVar.NumberFormat, IsSum = true});
            dic.Add(new DataColumnParm {ColumnName = "mrin_money", HeadText = "金额", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = EVMETOR.ExControls.AlignmentMethod.Left, GlobalFormat = GlobalFormatType.MONEY_FORMAT, PriceGrant = PriceGrantType.FROM_STORE, GlobalFormatString = GVar.AmountFormat, IsSum = true});

            // Assigning the list replaces any earlier columns in full before the form-specific
            // column settings are applied by name.
            dgvSearch.ListColumn = dic;
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        #endregion
    }
}
