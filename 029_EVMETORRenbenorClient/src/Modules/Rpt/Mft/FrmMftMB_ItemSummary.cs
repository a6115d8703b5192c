/*
 * Defines a report query form for item summaries that inherits its paging, search and grid
 * behaviour from FrmRptQuery and is bound to MftRptQueryModel through the ModelBind attribute. The
 * constructor seeds the query model with a default date range and first-page paging, then fills
 * the column mappings of the branch, item and class pickers. The base form calls
 * InitGridViewColumns to get the eleven grid columns and GetSqlWhereCondtions to get the query
 * parameters. The controls' BindingName values (BeginDate, EndDate, ItemNo, BranchNo, ClassNo)
 * name the model properties they are bound to.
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
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.Modules.Rpt.Mft
{
    [ModelBind(typeof(MftRptQueryModel))]
    public partial class FrmMftMB_ItemSummary : FrmRptQuery
    {
        public FrmMftMB_ItemSummary()
        {
            // Must run first: it creates the combo boxes and their Mapping dictionaries, which the
            // Mapping.Add calls below write into.
            InitializeComponent();

            // The query starts on page 1 with 20 rows per page. BeginDate is midnight of today
            // minus the day count read from system parameter Report_Query_day, with "30" passed as
            // the third argument; a value of 30 puts the start at 00:00 thirty days back. EndDate
            // is formatted as today's date with a literal 23:59:59 and parsed back, so the range
            // covers all of the current day.
            _queryModel = new MftRptQueryModel
                          {
                              CurrentPage = 1,
                              PageRowCount = 20,
                              BeginDate =
                                  DateTime.Today.AddDays(-EVMETOR.Renbenor.Util.SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                              EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59"))
                          };
            // 机构信息组合框信息赋值
            cbxBranch.Mapping.Add("编码", "branch_no");
            // Each Mapping entry pairs a Chinese column caption with a field of the picker's data.
            // Dictionary.Add throws on a repeated key, so a caption may appear only once per
            // picker.
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            // 商品编码信息组合框信息赋值
            cbxItemNo.Mapping.Add("货号", "item_no");
            // Item pickers show item number, sub-number and name. item_no is also the
            // DisplayMember and ValueMember set in the designer.
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");

            // 商品类别信息组合框信息赋值
            cbxClass.Mapping.Add("编码", "item_clsno");
            // Class pickers show the class code, which is the ValueMember, and the class name,
            // which is the DisplayMember.
            cbxClass.Mapping.Add("名称", "item_clsname");
        }

        #region 报表相关方法
        /// <summary>
        /// 设置明细DataGridView的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Turns on the row-number column before the column list is assigned.
            dgvSearch.RowNoVisible = true;
            // Each ColumnName must match a field of the query result. All columns are read-only
            // and left-aligned.
            var columns = new List<DataColumnParm>();
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "item_clsno",
                            HeadText = "类别编码",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left
                        });
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "item_clsname",
                            HeadText = "类别名称",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left
                        });
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "item_no",
                            HeadText = "商品编码",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left
                        });
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "item_subno",
                            HeadText = "自编码",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left
                        });
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "item_name",
                            HeadText = "商品名称",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left
                        });
            // Quantity column. IsSum marks it for totalling, as with mrin_money, sale_money and
            // tax_money.
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "real_qty",
                            HeadText = "入库数量",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left,
                            GlobalFormat = GlobalFormatType.Quantity,
                            GlobalFormatString = GVar.NumberFormat,
                            IsSum = true
                        });
            // Purchase amount, tagged with the purchase-price grant type. Sale-price columns carry
            // the sale-price grant type instead.
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "mrin_money",
                            HeadText = "金额",
                            ColumnType = ColumnType.TextBox,
                            PriceGrant = PriceGrantType.PurchasePrice,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left,
                            GlobalFormat = GlobalFormatType.Amount,
                            GlobalFormatString = GVar.AmountFormat,
                            IsSum = true
                        });
            // Unit sale price uses the amount format but has no IsSum, because adding prices
            // across rows gives no meaningful total.
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "sale_price",
                            HeadText = "售价",
                            ColumnType = ColumnType.TextBox,
                            PriceGrant = PriceGrantType.SalePrice,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left,
                            GlobalFormat = GlobalFormatType.Amount,
                            GlobalFormatString = GVar.AmountFormat
                        });
            // Derived column that is absent from the query result (IsNewColumn) and computed from
            // the CalculateType expression. For example, sale_price 2.50 and real_qty 4 give
            // 10.00. Its sum is then totalled like the other amount columns.
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "sale_money",
                            HeadText = "售价金额",
                            ColumnType = ColumnType.TextBox,
                            PriceGrant = PriceGrantType.SalePrice,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left,
                            GlobalFormat = GlobalFormatType.Amount,
                            GlobalFormatString = GVar.AmountFormat,
                            IsNewColumn = true,
                            CalculateType = " sale_price * real_qty ",
                            IsSum = true
                        });
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "tax_money",
                            HeadText = "税额",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left,
                            GlobalFormat = GlobalFormatType.Amount,
                            GlobalFormatString = GVar.AmountFormat,
                            IsSum = true
                        });
            // Tax rate uses the rate format and is not summed, like sale_price.
            columns.Add(new DataColumnParm
                        {
                            ColumnName = "tax",
                            HeadText = "税率",
                            ColumnType = ColumnType.TextBox,
                            IsVisiable = true,
                            IsReadonly = true,
                            Direction = AlignmentMethod.Left,
                            GlobalFormat = GlobalFormatType.Rate,
                            GlobalFormatString = GVar.RateFormat
                        });
            // The list must be assigned before SetDataGridViewColumns, which works on dgvSearch
            // together with this form's Name.
            dgvSearch.ListColumn = columns;
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 获取Sql查询条件
        /// </summary>
        /// <returns>Model</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Returns a new SheetQueryParamsEntity without setting any of its members.
            var model = new SheetQueryParamsEntity();
            return model;
        }
        #endregion
    }
}
