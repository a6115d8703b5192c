/*
 * A stocktake summary report form grouped by warehouse and item category. It fills in the base
 * report-query form's hooks. InitGridViewColumns defines the result grid. InitControls sets the
 * default date range from a system parameter. GetSqlWhereCondtions turns the filter controls into
 * a SheetQueryParamsEntity of date bounds and prefix patterns.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 盘点类别汇总
    /// </summary>
    public partial class FrmStmPDClsSummary : Client.FormBase.FrmRptQuery
    {
        #region 转化，重构基类函数
        public FrmStmPDClsSummary()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this caption replaces the one the designer
            // assigned.
            this.Text = "盘点类别汇总";
        }

        /// <summary>
        /// 初始化GridView 重构
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding the columns twice.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "仓库编码", 120);
            dgvSearch.Add("branch_name", "仓库名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 120);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            // The numeric columns are right-aligned. Each one carries a quantity or amount format
            // and a PriceGrantType.
            dgvSearch.Add("check_qty", "盘点数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            dgvSearch.Add("check_amt", "盘点金额(成本价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AmtFormat, PriceGrantType.Cost);
            dgvSearch.Add("check_notax_amt", "税额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AmtFormat, PriceGrantType.Retail);
            dgvSearch.Add("check_sale_amt", "盘点金额(售价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AmtFormat, PriceGrantType.Retail);
            dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AmtFormat, PriceGrantType.Inprice);
            dgvSearch.Add("stock_qty", "系统原存量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            dgvSearch.Add("balance_qty", "盈亏数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.QtyFormat, PriceGrantType.None);
            dgvSearch.Add("balance_amt", "盈亏金额(成本价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AmtFormat, PriceGrantType.Cost);
            dgvSearch.Add("balance_sale_amt", "盈亏金额(售价)", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AmtFormat, PriceGrantType.Retail);

            // Grouping and merging are set on the branch columns before SetDataGridViewColumns is
            // called.
            GroupColumns = new string[] { "branch_no" };
            MergeColumns = new string[] { "branch_no", "branch_name" };
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件 重构
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length is read from system parameter Report_Query_day under "000",
            // with "30" as the default. With 30, the start date becomes today minus 30 days and
            // the end date becomes today.
            int dayNum = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-dayNum);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 获取所有查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity qe = new SheetQueryParamsEntity();
            // The start is pinned to midnight and the end to the last fraction of its day, so both
            // chosen days are covered in full whatever time the pickers hold.
            qe.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"); //开始日期
            qe.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"); //结束日期
            // Appending "%" turns each filter into a prefix pattern. An empty control yields "%",
            // which matches everything, and "01" yields "01%".
            qe.ItemNo = ucscitemNo.Value.Trim() + "%";//商品编码           
            qe.ItemClsNo = ucscClsNo.Value.Trim() + "%";
            // The branch prefix comes from GVar.BranchNo, not from a control, so the user cannot
            // change this restriction here.
            qe.SubbranchNo = GVar.BranchNo + "%";
            // The stocktake batch number is carried in the SupcustNo field of the query entity.
            qe.SupcustNo = ucscCheckNo.Value.Trim() + "%";
            qe.BranchNo = ucBranchNo.Value.Trim() + "%";
            return qe;
        }
        #endregion


    }
}
