/*
 * Sets up a report query form that totals quantities and BOM component amounts per item class. The
 * constructor builds the query model with paging and a default date range, then fills the lookup
 * field mappings of the branch, item and class pickers laid out in the designer part.
 * InitGridViewColumns declares the result columns, including one computed column, sets the
 * grouping and merge columns, and only then passes the list to SetDataGridViewColumns, so the
 * column list must be complete before that call.
 */
using EVMETOR.Renbenor.BLL;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMC_ClassSummary : FrmRptQuery
    {
        public FrmMftMC_ClassSummary():base() {
            this.InitializeComponent();
            // Paging starts at page 1 with 20 rows per page. BeginDate is today at midnight minus
            // the day count read from system parameter Report_Query_day, with "30" passed as the
            // default; for 30 that is 30 days before today. EndDate is today's date formatted with
            // a fixed time of 23:59:59 and parsed back, so records stamped at any time on the end
            // day still fall inside the range.
            this._queryModel = new MftRptQueryModel
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59"))
            };
            // Each entry pairs a caption with a field of the control's lookup data; the class
            // picker's entries cover item_clsno and item_clsname, the same fields the designer
            // sets as its value and display members.
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");
            this.cbxItemNo.Mapping.Add("货号", "item_no");
            this.cbxItemNo.Mapping.Add("自编码", "item_subno");
            this.cbxItemNo.Mapping.Add("名称", "item_name");
            this.cbxClass.Mapping.Add("编码", "item_clsno");
            this.cbxClass.Mapping.Add("名称", "item_clsname");
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            var sqlWhereParms = new SheetQueryParamsEntity();
          
         
            return sqlWhereParms;
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.RowNoVisible = true;
            List<DataColumnParm> columns = new List<DataColumnParm>();
            columns.Add(new DataColumnParm { ColumnName = "item_clsno", HeadText = "加工类别编码", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            columns.Add(new DataColumnParm { ColumnName = "item_clsname", HeadText = "加工类别名称", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft });
            columns.Add(new DataColumnParm { ColumnName = "com_item_qty", HeadText = "加工数量", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.Number, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            columns.Add(new DataColumnParm { ColumnName = "real_qty", HeadText = "BOM成份数量", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.Number, GlobalFormatString = GVar.NumberFormat, IsSum = true });
            columns.Add(new DataColumnParm { ColumnName = "mrin_money", HeadText = "BOM成份金额", ColumnType = ColumnType.String, PriceGrant = PriceGrantType.MrInPrice, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.Amount, GlobalFormatString = GVar.AmountFormat, IsSum = true });
            columns.Add(new DataColumnParm { ColumnName = "tax_money", HeadText = "BOM成份税额", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.Amount, GlobalFormatString = GVar.AmountFormat, IsSum = true });
            // NoTax_money is not read from the query data but added as a new column computed per
            // row as mrin_money minus tax_money; for example 100 and 13 give 87, and it is
            // totalled like the other numeric columns.
            columns.Add(new DataColumnParm { ColumnName = "NoTax_money", HeadText = "BOM成份不含税额", ColumnType = ColumnType.String, IsVisiable = true, IsReadonly = true, Direction = AlignmentMethod.MiddleLeft, GlobalFormat = GlobalFormatType.Amount, GlobalFormatString = GVar.AmountFormat, CalculateType = "mrin_money - tax_money", IsNewColumn = true, IsSum = true });
            // Grouping uses the class code alone, while both the code and the name columns are
            // listed for merging.
            this.GroupColumns = new string[] { "item_clsno" };
            this.MergeColumns = new string[] { "item_clsno", "item_clsname" };

            this.dgvSearch.ListColumn = columns;

            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
 

        }
    }
}
