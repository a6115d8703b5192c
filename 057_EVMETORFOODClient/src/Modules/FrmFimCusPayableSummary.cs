/*
 * Defines the receivables summary query form, which shows one line of amounts per customer. It has
 * the same date, customer and area filters as the detail form, but without the date, branch,
 * document and salesperson columns. InitControls sets the pickers, and GetSqlWhereCondtions later
 * reads them with the search boxes into the query entity.
 */
using System;
using RightPower = EVMETOR.FOOD.Client.FormBase.DataGridViewDataSetType;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmFimCusPayableSummary : FrmRptQuery
    {
        /// <summary>
        /// 窗体初始化
        /// </summary>
        public FrmFimCusPayableSummary()
        {
            // The caption set here runs after InitializeComponent, so it replaces the designer's
            // text.
            this.InitializeComponent();
            this.Text = "应收帐款(汇总)"; 
        }

        /// <summary>
        /// 初始化页面列表
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing avoids duplicated columns if the list is built again.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            // The four amount columns are right-aligned with two decimals and tagged PurPrice,
            // matching the RightPower.PurPrice passed to SetDataGridViewColumns below.
            this.dgvSearch.Add("should_amt", "应收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice);
            this.dgvSearch.Add("already_amt", "已收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice); 
            this.dgvSearch.Add("other_amt", "优惠金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice);
            this.dgvSearch.Add("remain_amt", "未收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice);

            //列表的小数位控制
            SetDataGridViewColumns(this.dgvSearch, Name, RightPower.PurPrice);
        }

        /// <summary>
        /// 控件附加初始化方法
        /// </summary>
        protected override void InitControls()
        {
            // The parameter value is a count of days back from today: the default "30" gives a
            // start 30 days before today, and a negative value would put the start after the end.
            int yymmdd = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-yymmdd);
            this.ucdtEnd.DateValue = DateTime.Today;

            // A narrow screen of 800 pixels or less moves the area box and search button to a
            // second row at y=57.
            if (Screen.PrimaryScreen.WorkingArea.Width <= 800)
            {
                this.pnlCondition.Size = new System.Drawing.Size(1019, 91);
                this.ucdtStart.Location = new System.Drawing.Point(16, 28);
                this.ucdtEnd.Location = new System.Drawing.Point(205, 28);
                this.ucscSupcustNo.Location = new System.Drawing.Point(381, 28);
                this.ucscCustomerArea.Location = new System.Drawing.Point(16, 57);
                this.btnSearch.Location = new System.Drawing.Point(495, 57);
            }
        }

        /// <summary>
        /// 构造查询条件的Entity
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The end string ends in .997 rather than .999, which a SQL Server datetime would
            // round up to the following midnight. Customer and area codes are trimmed, so
            // whitespace-only input becomes empty.
            SheetQueryParamsEntity sheetweri = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                CustomerNo = this.ucscSupcustNo.Value.Trim(),
                CustomerArea = this.ucscCustomerArea.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
            return sheetweri;
        }
    }
}
