/*
 * Defines a report query form that lists processed items with their class, quantities, tax rate
 * and amounts, built on FrmRptQuery and tagged with ModelBind for MftRptQueryModel. The
 * constructor builds the designer controls, seeds _queryModel with page 1, 20 rows per page and
 * the same default date window as the sheet summary form, and adds picker captions to the branch,
 * item and class combos. InitGridViewColumns defines the nine result columns and hands them to the
 * grid, while GetSqlWhereCondtions returns an entity with nothing assigned.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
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
    public partial class FrmMftMC_ItemSummary : FrmRptQuery
    {
        public FrmMftMC_ItemSummary()
        {
            // Must precede the Mapping calls: cbxBranch, cbxItemNo and cbxClass are created here,
            // null until then, and their Mapping dictionaries are loaded from resources.
            InitializeComponent();
            // BeginDate is midnight today minus the Report_Query_day system parameter (30 days
            // back when it yields 30), and EndDate is the last second of today. SheetStatus is
            // left unset, and this form has no status control.
            _queryModel = new MftRptQueryModel()
            {
                CurrentPage = 1,
                PageRowCount = 20,
                BeginDate = DateTime.Today.AddDays(-SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"))),
                EndDate = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd 23:59:59"))
            };
            // Each combo gets caption/column pairs; the ValueMembers branch_no, item_no and
            // item_clsno each appear among the mapped columns of their combo. Dictionary.Add
            // throws on a key already in the loaded resource; keys only need to be unique per
            // combo, so 编码 and 名称 can repeat across combos.
            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");
            cbxClass.Mapping.Add("编码", "item_clsno");
            cbxClass.Mapping.Add("名称", "item_clsname");
        }

        /// <summary>
        /// Returns a new entity with no properties assigned here; no filter value is copied from
        /// the controls or _queryModel.
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sheetParams = new SheetQueryParamsEntity();
            return sheetParams;
        }

        #region 填充表格列信息

        /// <summary>
        /// No lookup table is built, because every column here is a plain String column.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.RowNoVisible = true;
            List<DataColumnParm> columnParms = new List<DataColumnParm>();

            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "item_clsno",
                        HeadText = "类别编码",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "item_clsname",
                        HeadText = "类别名称",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "comb_item_no",
                        HeadText = "加工商品号",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "comb_item_name",
                        HeadText = "加工商品名称",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near
                    });
            // com_item_qty and real_qty use number formatting and are flagged for summing; tax
            // uses GlobalRate with GVar.RateFormat and is not summed.
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "com_item_qty",
                        HeadText = "加工数量",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalNumber,
                        GlobalFormatString = GVar.NumberFormat,
                        IsSum = true
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "real_qty",
                        HeadText = "BOM成份数量",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalNumber,
                        GlobalFormatString = GVar.NumberFormat,
                        IsSum = true
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "tax",
                        HeadText = "税率",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalRate,
                        GlobalFormatString = GVar.RateFormat
                    });
            // mrin_money is the only column here with PriceGrantType.UserGround; it and tax_money
            // are amount-formatted and flagged for summing.
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "mrin_money",
                        HeadText = "金额",
                        ColumnType = ColumnType.String,
                        PriceGrant = PriceGrantType.UserGround,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalAmount,
                        GlobalFormatString = GVar.AmountFormat,
                        IsSum = true
                    });
            columnParms.Add(
                    new DataColumnParm()
                    {
                        ColumnName = "tax_money",
                        HeadText = "税额",
                        ColumnType = ColumnType.String,
                        IsVisiable = true,
                        IsReadonly = true,
                        Direction = AlignmentMethod.Near,
                        GlobalFormat = GlobalFormatType.GlobalAmount,
                        GlobalFormatString = GVar.AmountFormat,
                        IsSum = true
                    });
            
            // ListColumn is set before SetDataGridViewColumns is called with this.Name, which
            // InitializeComponent sets to "FrmMftMC_ItemSummary", and 1 as its third argument.
            dgvSearch.ListColumn = columnParms;
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        #endregion
    }
}
