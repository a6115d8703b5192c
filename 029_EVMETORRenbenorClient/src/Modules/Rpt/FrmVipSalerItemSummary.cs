/*
 * Report form that lists, per branch, salesperson and item, the quantity, amount and commission
 * figures. It overrides three hooks of the report query base form: grid column setup, the default
 * date range, and building the query parameters from the two date pickers and the salesperson
 * picker.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 营业员商品销售汇总
    /// </summary>
    public partial class FrmVipSalerItemSummary : Client.FormBase.FrmRptQuery
    {
        public FrmVipSalerItemSummary()
        {
            InitializeComponent();
            // Replaces the caption set in InitializeComponent with a different title.
            this.Text = "营业员类别销售汇总";
        }

        /// <summary>
        /// 初始化datagridview的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.Add("branch_no", "分店编码", 100);     
            this.dgvSearch.Add("branch_name", "分店名称", 120);     
            this.dgvSearch.Add("sale_id", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 120);
            this.dgvSearch.Add("item_no", "商品编码", 100);
            this.dgvSearch.Add("item_name", "商品名称", 120);
            // The three numeric columns are right-aligned; the quantity is formatted with no
            // decimals and both amounts with two.
            this.dgvSearch.Add("real_qty", "充值次数", 100, AlignmentMethod.RightAlignment, true, GlobalFormatType.Money_0);
            this.dgvSearch.Add("real_amt", "充值金额", 100, AlignmentMethod.RightAlignment, true, GlobalFormatType.Money_2);
            this.dgvSearch.Add("sale_rate_amt", "提成金额", 100, AlignmentMethod.RightAlignment, true, GlobalFormatType.Money_2);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
         
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // Reads the system parameter Report_Query_day, with "30" as the default, and turns it
            // into a day count; a value of 30 sets the start date to 30 days before today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 查询
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are passed as DateTime.ToString() strings, so their format follows the
            // current culture. The salesperson code is trimmed, and the branch always comes from
            // the global branch number.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                SaleMan = ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
            return entity;
        }
    }
}
