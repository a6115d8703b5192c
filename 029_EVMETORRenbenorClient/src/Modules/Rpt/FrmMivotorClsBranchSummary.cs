/*
 * Defines the category-by-branch sales summary report form on top of FrmRptQuery by overriding
 * three of its members: the result grid's columns, the default date range, and the query parameter
 * entity built from the condition controls. The dates start from a window read from a system
 * parameter. Each search field's text goes into the entity trimmed, and a blank field is passed on
 * as an empty string.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 类别-分店汇总
    /// </summary>
    public partial class FrmMivotorClsBranchSummary : FrmRptQuery
    {
        public FrmMivotorClsBranchSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The column list is cleared and rebuilt on each call. Quantity columns are tagged with
        /// QtyGrant and every money column with RetailPriceGrant, unlike the customer summary form,
        /// which uses CostPriceGrant for most amounts.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("oper_date", "销售日期", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Number, PriceGrantType.QtyGrant);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.RetailPriceGrant);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Number, PriceGrantType.QtyGrant);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.RetailPriceGrant);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Number, PriceGrantType.QtyGrant);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.RetailPriceGrant);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Number, PriceGrantType.QtyGrant);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.RetailPriceGrant);
            dgvSearch.Add("sale_amt_notax", "不含税金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.RetailPriceGrant);
          

            // This runs after every column has been added, so it receives the full list together
            // with the form's Name.
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Reads Report_Query_day for branch "000", with "30" as the fallback text. With 30,
            // the start date becomes today minus 30 days and the end date today, both at midnight
            // because DateTime.Today has no time part.
            int QuerryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-QuerryDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Values are trimmed but not replaced when blank, so an empty filter stays an empty
            // string. The branch control is disabled and preset to "000" in the designer, so
            // BranchNo is "000" unless code changes it. The dates become text through
            // DateTime.ToString(), which follows the current culture.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BrandNo = ucscPPNo.Value.Trim(),
                SupcustNo = ucscSupcustNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
            };

            return entity;
        }
    }
}
