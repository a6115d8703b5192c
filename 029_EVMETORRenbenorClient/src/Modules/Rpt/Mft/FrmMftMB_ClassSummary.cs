/*
 * Report query form over MftRptQueryModel that lists class-level inbound totals. The constructor
 * seeds the query model with paging and a default date range, then fills the popup column mappings
 * of the branch, item and class pickers. GetSqlWhereCondtions supplies a parameters entity, and
 * InitGridViewColumns describes the result columns, grouping and merging before handing the grid
 * to the base class.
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
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;


namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMB_ClassSummary : FrmRptQuery
    {
        public FrmMftMB_ClassSummary()
        {
            InitializeComponent();

            MftRptQueryModel parms = new MftRptQueryModel();
            parms.CurrentPage = 1;
            parms.PageRowCount = 20;
            // The default range length comes from system parameter "Report_Query_day" under "000",
            // with "30" as its default text; with 30, BeginDate is midnight thirty days before
            // today.
            parms.BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30")));
            // Formatting today as "yyyy-MM-dd 23:59:59" and parsing it back makes EndDate the last
            // second of today, so records from the whole current day fall inside the range.
            parms.EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59"));
            // The model is fully filled before it is assigned, so _queryModel never holds a model
            // without dates.
            this._queryModel = parms;

            #region 表查询条件
            // Each key is the header shown in the picker's popup and each value is the data field
            // behind it; Dictionary.Add throws on a key that is already present, so these keys
            // must not already exist in the mappings loaded from resources.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");
            this.cbxItemNo .Mapping.Add("货号", "item_no");
            this.cbxItemNo .Mapping.Add("自编码", "item_subno");
            this.cbxItemNo .Mapping.Add("名称", "item_name");
            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");
            #endregion
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()

        {
            SheetQueryParamsEntity parms = new SheetQueryParamsEntity();
            // The entity is returned without any conditions set.
            return parms;
        }


        protected override void InitGridViewColumns()
        {
            this.dgvSearch.RowNoVisible = true;
            List<DataColumnParm> list = new List<DataColumnParm>();
            list.Add(new DataColumnParm { ColumnName = "item_clsno", HeadText = "类别编码", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.LEFT });
            list.Add(new DataColumnParm { ColumnName = "item_clsname", HeadText = "类别名称", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.LEFT });
            list.Add(new DataColumnParm { ColumnName = "real_qty", HeadText = "入库数量", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.LEFT, GlobalFormat = GlobalFormatType.Number, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            list.Add(new DataColumnParm { ColumnName = "mrin_money", HeadText = "入库金额", ColumnType = ColumnType.String, PriceGrant = PriceGrantType.BuyPrice, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.LEFT, GlobalFormat = GlobalFormatType.Money, GlobalFormatString = GVar.AmountFormat, IsSum = true });
            list.Add(new DataColumnParm { ColumnName = "tax_money", HeadText = "税额", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.LEFT, GlobalFormat = GlobalFormatType.Money, GlobalFormatString = GVar.AmountFormat, IsSum = true });
            // This column is flagged IsNewColumn and given the expression mrin_money - tax_money,
            // so an amount of 113 with tax of 13 shows 100.
            list.Add(new DataColumnParm { ColumnName = "NoTax_money", HeadText = "不含税入库金额", ColumnType = ColumnType.String, PriceGrant = PriceGrantType.NoTaxPrice, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.LEFT, GlobalFormat = GlobalFormatType.Money, GlobalFormatString = GVar.AmountFormat, CalculateType = "mrin_money - tax_money", IsNewColumn = true, IsSum = true});
            list.Add(new DataColumnParm { ColumnName = "msale_money", HeadText = "售价金额", ColumnType = ColumnType.String, PriceGrant = PriceGrantType.SalePrice, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.LEFT, GlobalFormat = GlobalFormatType.Money, GlobalFormatString = GVar.AmountFormat, IsSum = true });
            // Rows are grouped by class number, and the number and name cells are merged across
            // each group.
            this.GroupColumns = new string[] { "item_clsno" };
            this.MergeColumns=new string[] { "item_clsno","item_clsname" };
            this.dgvSearch.ListColumn = list;
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }       
    }
}
