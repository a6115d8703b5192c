/*
 * Defines the query form that lists a customer's historical settlement records, each row with due,
 * received, discount and remaining amounts. It overrides hooks of FrmRptQuery: one builds the grid
 * columns, one sets the default date range and rearranges the condition panel for narrow screens,
 * and one turns the condition controls into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmFimCusRecpayDetailByCus : FrmRptQuery
    {
        public FrmFimCusRecpayDetailByCus()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this caption replaces the one set by the
            // designer.
            this.Text = "历史往来帐款(按客户)";
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means the list holds only the columns added below.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("ralvibex_date", "结算日期", 120, AlignmentMethod.LEFT);
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 100);          
            dgvSearch.Add("voucher_no", "单号", 100);
            dgvSearch.Add("oper_date", "操作日期", 120, AlignmentMethod.LEFT);
            // The four amount columns are right-aligned and use the AMOUNT display format.
            dgvSearch.Add("should_amt", "应收金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT);
            dgvSearch.Add("already_amt", "已收金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT);
            dgvSearch.Add("other_amt", "优惠金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT);
            dgvSearch.Add("remain_amt", "未收金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.AMOUNT);
            dgvSearch.Add("pay_date", "最近收款日期", 120, AlignmentMethod.LEFT);            
            dgvSearch.Add("memo", "备注", 150);
            SetDataGridViewColumns(dgvSearch, this.Name);
        }

        protected override void InitControls()
        {
            // 查询条件的初始化
            int reportQueryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The system parameter sets the look-back span in days, for example 30 puts the start
            // 30 days before today and the end on today.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-reportQueryDay);
            ucdtEnd.DateValue = System.DateTime.Today;

            // 800分辨率的调整
            if (Screen.PrimaryScreen.WorkingArea.Width <= 800)
            { 
                // At 800 pixels wide or less, the panel grows to 91 high and the controls fall
                // into two rows, with the area selector and search button on the lower row.
                pnlCondition.Size = new Size(1019, 91);
                ucdtStart.Location = new Point(16, 28);
                ucdtEnd.Location = new Point(205, 28);
                ucscSupcustNo.Location = new Point(381, 28);
                ucscCustomerArea.Location = new Point(16, 57);
                btnSearch.Location = new Point(495, 57);
            }
        }

        protected override  SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity en = new SheetQueryParamsEntity();
            // The start is taken from midnight and the end runs to 23:59:59.997, so the whole end
            // day is covered.
            en.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            en.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");           
            en.CustomerNo = ucscSupcustNo.Value.Trim();
            en.CustomerArea = ucscCustomerArea.Value.Trim();
            // The branch comes from the global session value, not from a control on the form.
            en.BranchNo = GVar.BranchNo;
            return en;

        }
    }
}
