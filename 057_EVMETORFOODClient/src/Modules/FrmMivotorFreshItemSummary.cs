/*
 * Sales-summary report form built on FrmRptQuery that overrides three hooks. InitGridViewColumns
 * defines the result grid: item descriptors, then sales, return, gift and subtotal quantity and
 * money columns, then category fields. InitControls sets the default date range.
 * GetSqlWhereCondtions packs the filter controls into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.Common;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorFreshItemSummary : FrmRptQuery
    {
        public FrmMivotorFreshItemSummary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // The list is cleared first so that a repeated call rebuilds the columns instead of
            // appending duplicates.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subname", "简称", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);  
            // The money and price columns use PriceGrantType.LOCAL_OPERATOR, and the quantity
            // columns use PriceGrantType.DEFAULT. The average price is the only numeric column
            // passed false for the boolean flag.
            dgvSearch.Add("sale_price", "平均售价", 100, AlignmentMethod.MIDDLERIGHT, false, GlobalFormatType.PRICE, PriceGrantType.LOCAL_OPERATOR);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.DEFAULT, PriceGrantType.DEFAULT);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.MONEY, PriceGrantType.LOCAL_OPERATOR);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.DEFAULT, PriceGrantType.DEFAULT);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.MONEY, PriceGrantType.LOCAL_OPERATOR);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.DEFAULT, PriceGrantType.DEFAULT);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.MONEY, PriceGrantType.LOCAL_OPERATOR);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.DEFAULT, PriceGrantType.DEFAULT);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.MIDDLERIGHT, true, GlobalFormatType.MONEY, PriceGrantType.LOCAL_OPERATOR);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);

            // This is called after every Add, so it receives the complete column list.
            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        
        protected override void InitControls()
        {
            //基础信息
            int defDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The look-back length comes from the Report_Query_day system parameter under "000".
            // If that returns 30 on 2024-03-31, the start date becomes 2024-03-01 and the end date
            // is today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-defDay);
            ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// The dates are passed through DateTime.ToString(), so their text follows the current
        /// culture. OrderStatus 0 and IsFresh true are fixed for this report. The designer disables
        /// the branch picker and presets it to "000".
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity se = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),               
                BranchNo = ucBranchNo.Value.Trim(),
                OrderStatus = 0,
                IsFresh = true
            };
            return se;
        }

    }
}
