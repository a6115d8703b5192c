/*
 * Configures a report query form on FrmRptQuery that lists item quantities, amounts and tax,
 * grouped by item class. The constructor seeds a MftRptQueryModel with paging and a default date
 * window, then fills lookup mappings for the branch, item and class pickers. The BindingName
 * values of those pickers name properties of that model. GetSqlWhereCondtions returns an empty
 * entity, and InitGridViewColumns defines the read-only grid.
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
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMK_ItemSummary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// 重载基类无参构造函数
        /// </summary>
        public FrmMftMK_ItemSummary()
        {
            // Must precede the Mapping.Add calls, because it creates the pickers and assigns their
            // Mapping dictionaries from resources.
            InitializeComponent();

            // Uses the same default window as the sheet summary form: with N = 30 it runs from
            // midnight thirty days back through 23:59:59 today. No SheetStatus is set in this
            // model.
            this._queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59"))
            };

            // Dictionary.Add throws ArgumentException if the resource-loaded Mapping already
            // contains the label.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");

            // The item picker maps three columns. item_no serves as both its ValueMember and its
            // DisplayMember.
            this.cbxItemNo.Mapping.Add("货号", "item_no");
            this.cbxItemNo.Mapping.Add("自编码", "item_subno");
            this.cbxItemNo.Mapping.Add("名称", "item_name");

            // The class picker uses item_clsno as its value and item_clsname as its display text,
            // matching the designer settings.
            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");
        }

        /// <summary>
        /// 获取查询条件（表头字段）
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns a new entity with no fields set, so this hook contributes no header
            // conditions.
            SheetQueryParamsEntity pp = new SheetQueryParamsEntity();
            return pp;
        }

        /// <summary>
        /// 初始化列表栏位属性
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.RowNoVisible = true;

            List<DataColumnParm> list = new List<DataColumnParm>();
            list.Add(new DataColumnParm() { ColumnName = "item_clsno", HeadText = "类别编码", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            list.Add(new DataColumnParm() { ColumnName = "item_clsname", HeadText = "类别名称", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            list.Add(new DataColumnParm() { ColumnName = "item_no", HeadText = "商品编码", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            list.Add(new DataColumnParm() { ColumnName = "item_subno", HeadText = "自编码", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            list.Add(new DataColumnParm() { ColumnName = "item_name", HeadText = "商品名称", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            // real_qty, mrin_money and tax_money carry IsSum. The tax rate is shown as a
            // percentage and is not totalled.
            list.Add(new DataColumnParm() { ColumnName = "real_qty", HeadText = "出库数量", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.数量类数据, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            list.Add(new DataColumnParm() { ColumnName = "tax", HeadText = "税率", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.百分比, GlobalFormatString = GVar.RateFormat });
            // Only this column carries a price grant, the purchase-price one. The sheet summary
            // form's amounts use the retail grant.
            list.Add(new DataColumnParm() { ColumnName = "mrin_money", HeadText = "金额", PriceGrant = PriceGrantType.进价权限, ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.金额类数据, GlobalFormatString = GVar.AmountFormat, IsSum = true });
            list.Add(new DataColumnParm() { ColumnName = "tax_money", HeadText = "税额", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.金额类数据, GlobalFormatString = GVar.AmountFormat, IsSum = true });

            // Groups on item_clsno and merges the class code and name columns. Both arrays must
            // name ColumnName values from the list above.
            this.GroupColumns = new string[] { "item_clsno" };
            this.MergeColumns = new string[] { "item_clsno", "item_clsname" };

            // The column list is assigned before SetDataGridViewColumns is called with this form's
            // Name.
            this.dgvSearch.ListColumn = list;
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
