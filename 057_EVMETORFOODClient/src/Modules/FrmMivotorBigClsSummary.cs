/*
 * Builds the retail summary-by-category report form on FrmRptQuery by overriding three of its
 * hooks. InitGridViewColumns lays out rows of category code and name with sale, return, gift,
 * subtotal and pre-tax figures. InitControls sets the date range from a system parameter.
 * GetSqlWhereCondtions reads the designer's filter controls into a SheetQueryParamsEntity. The
 * designer disables the branch filter and gives it "000", so the user cannot change the branch it
 * sends.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 零售大类汇总
    /// </summary>
    public partial class FrmMivotorBigClsSummary : FrmRptQuery
    {
        /// <summary>
        /// 零售大类汇总
        /// </summary>
        public FrmMivotorBigClsSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化DataGridView列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending a second copy of each column.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // Quantity columns use integer formatting with the Querry grant type, and money
            // columns use price formatting with the T grant type.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Integer, PriceGrantType.Querry);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);
            dgvSearch.Add("sale_amt_notax", "不含税金额", 100, AlignmentMethod.TopRight, true, GlobalFormatType.Price, PriceGrantType.T);

            // Runs only after every column has been added, so it receives the full column list.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件(子类重载实现)
        /// </summary>
        protected override void InitControls()
        {
            // The look-back in days comes from the Report_Query_day parameter under "000", with
            // "30" passed as the default text; with 30, the start date becomes today minus 30 days
            // and the end date is today.
            int RepDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-RepDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // DateTime.ToString() with no format uses the current culture's default pattern, so
            // both dates travel as culture-dependent text; codes are trimmed so stray spaces
            // around a typed value do not reach the query.
            return new SheetQueryParamsEntity
            {                
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BrandNo = ucscPPNo.Value.Trim(),
                SupcustNo = ucscSupcustNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };

        }

       
    }
}
