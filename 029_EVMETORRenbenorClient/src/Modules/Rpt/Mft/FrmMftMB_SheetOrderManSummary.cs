/*
 * Configures a report query form on FrmRptQuery. The constructor seeds a MftRptQueryModel with
 * paging and a default date window, then fills the lookup mappings of the branch and operator
 * pickers. The BindingName values of the pickers and date edits (BeginDate, EndDate, BranchNo,
 * OrderMan) name properties of that model. The two overrides supply the base form's hooks: one
 * returns an empty header-condition entity, and the other lays out a read-only grid of sheet
 * totals grouped on the operator code.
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
    public partial class FrmMftMB_SheetOrderManSummary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// 重载基类无参构造函数
        /// </summary>
        public FrmMftMB_SheetOrderManSummary()
        {
            // Must run before the Mapping.Add calls below. It creates the pickers and assigns
            // their Mapping dictionaries from resources, so adding earlier would hit a null field
            // or be overwritten.
            InitializeComponent();

            // The default window runs from midnight N days back to the last second of today, where
            // N is system parameter Report_Query_day with fallback text "30". For example, N = 7
            // covers eight calendar days. EndDate is built by formatting today as text ending in
            // 23:59:59 and parsing it back.
            this._queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59")),
                SheetStatus = "%"

            };

            // Each entry pairs a label with a column of the branch lookup. Dictionary.Add throws
            // ArgumentException if the resource-loaded Mapping already holds that label.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");

            // The two mapped columns are the same ones set in the designer as ValueMember
            // (oper_id) and DisplayMember (oper_name).
            this.ucscOperId.Mapping.Add("业务员编码", "oper_id");
            this.ucscOperId.Mapping.Add("业务员名称", "oper_name");
        }

        /// <summary>
        /// 获取查询条件（表头字段）
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns a new entity with no fields set, so this hook adds no header conditions of
            // its own.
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
            list.Add(new DataColumnParm() { ColumnName = "order_man", HeadText = "业务员编码", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            list.Add(new DataColumnParm() { ColumnName = "order_name", HeadText = "业务员姓名", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            list.Add(new DataColumnParm() { ColumnName = "branch_no", HeadText = "门店编码", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            list.Add(new DataColumnParm() { ColumnName = "branch_name", HeadText = "门店名称", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            // Only the quantity and the two amount columns carry IsSum. The amount columns also
            // carry the retail price grant.
            list.Add(new DataColumnParm() { ColumnName = "sheet_qty", HeadText = "入库数量", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.数量类数据, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            list.Add(new DataColumnParm() { ColumnName = "sheet_amt", HeadText = "单据金额", PriceGrant = PriceGrantType.零售权限, ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.金额类数据, GlobalFormatString = GVar.AmountFormat, IsSum = true });
            // Flagged IsNewColumn with the CalculateType expression sale_price times com_item_qty.
            // Neither of those names is a ColumnName in this list.
            list.Add(new DataColumnParm() { ColumnName = "sheet_saleamt", HeadText = "售价金额", PriceGrant = PriceGrantType.零售权限, ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.金额类数据, GlobalFormatString = GVar.AmountFormat, IsNewColumn = true, CalculateType = " sale_price * com_item_qty ", IsSum = true });
            list.Add(new DataColumnParm() { ColumnName = "oper_date", HeadText = "制单日期", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.日期时间, GlobalFormatString = GVar.DateFormat });
            list.Add(new DataColumnParm() { ColumnName = "work_date", HeadText = "审核日期", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.日期时间, GlobalFormatString = GVar.DateFormat });
            list.Add(new DataColumnParm() { ColumnName = "memo", HeadText = "备注", ColumnType = ColumnType.自增列举, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });

            // Grouping uses order_man alone, while the merge list holds both order_man and
            // order_name. Both arrays must use ColumnName values from the list above.
            this.GroupColumns = new string[] { "order_man" };
            this.MergeColumns = new string[] { "order_man", "order_name" };

            this.dgvSearch.ListColumn = list;
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
    }
}
