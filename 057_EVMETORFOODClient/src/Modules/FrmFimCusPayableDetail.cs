/*
 * Defines the receivables detail query form. It lays out one row per document with customer,
 * branch, amount and salesperson columns, defaults the date window, compacts the filter layout on
 * small screens, and turns the filter controls into a SheetQueryParamsEntity. All three overrides
 * use controls created by InitializeComponent, and the date pickers filled in InitControls are
 * read back in GetSqlWhereCondtions.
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
    public partial class FrmFimCusPayableDetail : FrmRptQuery
    {
        /// <summary>
        /// 窗体初始化
        /// </summary>
        public FrmFimCusPayableDetail()
        {
            // Set after InitializeComponent so this caption replaces the one the designer assigns.
            this.InitializeComponent();
            this.Text = "应收帐款(明细)";
        }

        /// <summary>
        /// 初始化页面列表
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first lets the column list be rebuilt without duplicates; each column binds
            // to a result field by the name given, so these names must match the query's field
            // names.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("ralvibex_date", "结算日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date);
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("branch_no", "分店编码", 80);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("voucher_no", "单号", 100);
            this.dgvSearch.Add("oper_date", "操作日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date);
            this.dgvSearch.Add("should_amt", "应收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice);
            this.dgvSearch.Add("already_amt", "已收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice); 
            this.dgvSearch.Add("other_amt", "优惠金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice);
            this.dgvSearch.Add("remain_amt", "未收金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_2, PriceGrantType.PurPrice);
            this.dgvSearch.Add("pay_date", "最近收款日期", 120, AlignmentMethod.Center, false, GlobalFormatType.Date);
            this.dgvSearch.Add("sale_id", "业务员编号", 100);
            this.dgvSearch.Add("sale_name", "业务员姓名", 100);

            //列表的小数位控制
            SetDataGridViewColumns(this.dgvSearch, Name, RightPower.PurPrice);
        }

        /// <summary>
        /// 控件附加初始化方法
        /// </summary>
        protected override void InitControls()
        {
            // Days of history come from the Report_Query_day system parameter, defaulting to "30";
            // with 30 the window runs from 30 days before today through today.
            int yymmdd = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-yymmdd);
            this.ucdtEnd.DateValue = DateTime.Today;

            // At 800 pixels wide or less the filters wrap onto two rows: dates and customer at
            // y=28, then area and search button at y=57, with the panel grown from 84 to 91 pixels
            // to hold them.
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
            
            // The start is pinned to midnight and the end to 23:59:59.997 so the whole end day is
            // included; .997 is the last value a SQL Server datetime can hold before rounding into
            // the next day. The branch comes from GVar.BranchNo, not from a control.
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
