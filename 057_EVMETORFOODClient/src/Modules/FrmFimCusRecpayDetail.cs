/*
 * Query form that lists a customer's receivable records with settlement, voucher and amount
 * details, overriding three FrmRptQuery hooks: one defines the result grid columns, one presets
 * the date range and rearranges the condition panel for small screens, and one packs the condition
 * controls into a SheetQueryParamsEntity. The entity's begin and end strings always cover whole
 * days, from midnight of the start date to the last moment of the end date.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.Modules;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// Function :历史往来账款 窗体
    /// </summary>
    public partial class FrmFimCusRecpayDetail : FrmRptQuery
    {
        public FrmFimCusRecpayDetail()
        {
            InitializeComponent();
            // Replaces the title that InitializeComponent sets, so it must stay after that call.
            this.Text = "历史往来帐款";
        }

        #region -- 重写 FrmRptQuery 方法 --
        /// <summary>
        /// DataGridView 绑定 数据列头信息
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so the Add calls below do not stack on columns
            // already present.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("ralvibex_date", "结算日期", 120, AlignmentMethod.Center, false, GlobalFormatType.ShortDateTime, PriceGrantType.None);
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("branch_no", "分店编码", 80);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("voucher_no", "单号", 100);
            this.dgvSearch.Add("oper_date", "操作日期", 120, AlignmentMethod.Center, false, GlobalFormatType.ShortDateTime, PriceGrantType.None);
            this.dgvSearch.Add("should_amt", "应收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.TwoDecimal, PriceGrantType.None);
            this.dgvSearch.Add("already_amt", "已收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.TwoDecimal, PriceGrantType.None);
            this.dgvSearch.Add("other_amt", "优惠金额", 100, AlignmentMethod.Right, true, GlobalFormatType.TwoDecimal, PriceGrantType.None);
            this.dgvSearch.Add("remain_amt", "未收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.TwoDecimal, PriceGrantType.None); 
            this.dgvSearch.Add("pay_date", "最近收款日期", 120, AlignmentMethod.Center, false, GlobalFormatType.ShortDateTime, PriceGrantType.None);
            this.dgvSearch.Add("memo", "备注", 150);
            // Applies the column list built above to dgvSearch, so it must come after every Add.
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化查询条件控件
        /// </summary>
        protected override void InitControls()
        {
            //开始日期
            int imonth = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The parameter value is subtracted as days, not months: with 30 and today being the
            // 31st, the start date is the 1st.
            ucdtStart.DateValue = DateTime.Today.AddDays(-imonth);
            
            //截止日期
            ucdtEnd.DateValue = DateTime.Today;
            // On screens 800 pixels wide or less, the panel grows from 84 to 91 high, and the
            // controls move into two rows: the dates and customer at y=28, the customer area and
            // search button at y=57.
            if (Screen.PrimaryScreen.WorkingArea.Width <= 800)
            {
                this.pnlCondition.Size = new Size(1019, 91);
                ucdtStart.Location = new Point(16, 28);
                ucdtEnd.Location = new Point(205, 28);
                ucscSupcustNo.Location = new Point(381, 28);
                ucscCustomerArea.Location = new Point(16, 57);
                btnSearch.Location = new Point(495, 57);

            }
        }

        /// <summary>
        /// 获取查询的条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Only the date parts of the pickers are used, and fixed times are appended, so the
            // whole end day is included. BranchNo comes from GVar rather than from a control on
            // this form.
            SheetQueryParamsEntity param = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                CustomerNo = ucscSupcustNo.Value.Trim(),
                CustomerArea = ucscCustomerArea.Value.Trim(),
                BranchNo = GVar.BranchNo,
            };

            return param;
        } 
        #endregion


    }
}
