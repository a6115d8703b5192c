/*
 * A delivery-arrival report query form that sets the query controls, the result grid's columns and
 * the filter passed to the query. The designer builds the branch, item, class, brand and date
 * controls. InitControls sets the default date range. GetSqlWhereCondtions turns the current
 * control values into a SheetQueryParamsEntity. InitGridViewColumns defines how each returned
 * field is shown.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;

using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmDcmInItemAnalyse : FrmRptQuery
    {
        public FrmDcmInItemAnalyse()
        {
            // Creates the condition controls and places them in the condition panel inherited from
            // the base form.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化GridView标题列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The list is cleared first, so calling this method again rebuilds the columns rather
            // than appending a second set.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "要货仓库编码", 120);
            dgvSearch.Add("branch_name", "要货仓库名称", 120);
            dgvSearch.Add("d_branch_no", "发货仓库编码", 120);
            dgvSearch.Add("d_branch_name", "发货仓库名称", 120);
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("work_date", "审核日期", 120, AlignmentMethod.Center, false, GlobalFormatType.DateTime);
            dgvSearch.Add("order_status", "状态", 80);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_clsname", "类别名称", 80);
            dgvSearch.Add("brand_name", "品牌名称", 120);
            dgvSearch.Add("real_qty", "要货数量", 60, AlignmentMethod.Right, true, GlobalFormatType.Qty);
            dgvSearch.Add("order_qty", "发货数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Qty);
            dgvSearch.Add("come_num", "到货数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Qty);
            dgvSearch.Add("cy_qty", "差异数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Qty);
            dgvSearch.Add("dh_pr", "到货率", 80, AlignmentMethod.Right, true, GlobalFormatType.PR);
            dgvSearch.Add("sale_price", "零售价", 80, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.LS);
            dgvSearch.Add("stock_qty", "配送库存", 80, AlignmentMethod.Right, true, GlobalFormatType.Qty);
            dgvSearch.Add("confirm_man", "审核人", 100);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化查询条件区域的控件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back span comes from a system parameter, with "30" supplied as the default;
            // SIString.TryInt turns the returned text into a day count.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            // With a value of 30, the range runs from 30 days before today through today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 获得查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start date is formatted to midnight and the end date to 23:59:59.997, so the
            // whole end day falls inside the range whatever time the pickers hold.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                D_branchNo = ucDBranchNO.Value.Trim(),
                BranchNo = ucBranchNO.Value.Trim(),
                ItemClsNo = ucClsNO.Value.Trim(),
                ItemNo = ucItemNO.Value.Trim(),
                BrandNo=ucBrandNO.Value.Trim()
            };
        }
    }
}
