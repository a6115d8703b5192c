/*
 * Defines a report query form that lists received customer payments in detail. Its overrides set
 * the result grid's columns, give the date pickers a default range, rearrange the filter panel on
 * narrow screens, and turn the filter controls into the query parameters.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary> 
    /// 客户对帐(明细)【实收帐款形式】
    /// </summary>
    public partial class FrmFimCusPaidDetail : FrmRptQuery
    {
        #region 构造函数
        public FrmFimCusPaidDetail()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this title replaces the one set there.
            this.Text = "实收帐款(明细)";
        }
        #endregion

        #region 重写事件
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding the same columns twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 150);
            dgvSearch.Add("sheet_no", "结算单号", 150);
            dgvSearch.Add("confirm_man", "审核人", 100);
            dgvSearch.Add("work_date", "审核日期", 120, AlignmentMethod.Right, false, GlobalFormatType.DateTime, PriceGrantType.None);
            dgvSearch.Add("sheet_amt_native", "实收金额", 100, AlignmentMethod.Left, true, GlobalFormatType.Amt, PriceGrantType.None);
            dgvSearch.Add("pay_way", "支付方式", 100);
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span comes from a system parameter, with "30" as its default; a value
            // of 30 starts the range 30 days before today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
            // On a working area 800 pixels wide or less, the filters move into two rows: dates and
            // customer on the first, and area plus the search button on the second.
            if (Screen.PrimaryScreen.WorkingArea.Width <= 800)
            {
                pnlCondition.Size = new Size(1019, 91);
                ucdtStart.Location = new Point(16, 28);
                ucdtEnd.Location = new Point(205, 28);
                ucscSupcustNo.Location = new Point(381, 28);
                ucscCustomerArea.Location = new Point(16, 57);
                btnSearch.Location = new Point(495, 57);
            }
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are widened to whole days, from midnight on the start day to 23:59:59.997
            // on the end day, so records from the end day are included; the two code filters are
            // trimmed.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                CustomerNo = ucscSupcustNo.Value.Trim(),
                CustomerArea = ucscCustomerArea.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
        }
        #endregion
    }
}
