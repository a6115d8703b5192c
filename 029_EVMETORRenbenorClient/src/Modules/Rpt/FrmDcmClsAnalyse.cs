/*
 * A report form that summarizes requested and delivered quantities and amounts by item class. It
 * plugs into FrmRptQuery through three overrides. InitGridViewColumns declares the result grid.
 * InitControls seeds the date range from a system parameter. GetSqlWhereCondtions packs the two
 * date pickers and the branch and class search boxes into a SheetQueryParamsEntity that carries
 * the filter.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmClsAnalyse : FrmRptQuery
    {
        public FrmDcmClsAnalyse()
        {
            InitializeComponent();
        }

        #region Overrides

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that a second call rebuilds the grid instead of
            // appending duplicate columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "要货仓库编码", 120);
            dgvSearch.Add("branch_name", "要货仓库名称", 140);
            dgvSearch.Add("d_branch_no", "发货门店编码", 120);
            dgvSearch.Add("d_branch_name", "发货门店名称", 140);
            dgvSearch.Add("item_clsno", "类别编号", 80);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            // The four numeric columns share right alignment and the QtyThreeInteger format. The
            // two amount columns are tied to different price grants: BillPrice for requested
            // amount and StockPrice for delivered amount. The quantity columns use None.
            dgvSearch.Add("dy_qty", "要货数量", 80, AlignmentMethod.Right, true,
                GlobalFormatType.QtyThreeInteger, PriceGrantType.None);
            dgvSearch.Add("dy_amt", "要货金额", 80, AlignmentMethod.Right, true,
                GlobalFormatType.QtyThreeInteger, PriceGrantType.BillPrice);
            dgvSearch.Add("do_qty", "发货数量", 80, AlignmentMethod.Right, true,
                GlobalFormatType.QtyThreeInteger, PriceGrantType.None);
            dgvSearch.Add("do_amt", "发货金额", 80, AlignmentMethod.Right, true,
                GlobalFormatType.QtyThreeInteger, PriceGrantType.StockPrice);

            // Grouping is keyed on the class number alone. Merging covers both the number and the
            // name, so adjacent rows of one class share those cells.
            GroupColumns = new string[] { "item_clsno" };
            MergeColumns = new string[] { "item_clsno", "item_clsname" };

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化自定义用户控件
        /// </summary>
        protected override void InitControls()
        {
            // A parameter value of 30 puts the start date 30 days before today. A value of 0 puts
            // it on today.
            int i_day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-i_day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new SheetQueryParamsEntity()
                       {
                           BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                           EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                           BranchNo = ucDBranchNO.Value.Trim(),
                           ItemClsNo = ucClsNO.Value.Trim()
                       };
        }

        #endregion
    }
}
