/*
 * Builds a salesperson commission summary grouped by brand. The constructor sets the window title.
 * The three protected overrides of FrmRptQuery define the result columns, preset a date range from
 * a system parameter, and pack the chosen dates, salesperson and branch into a
 * SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmVipSalerBrandSummary : FormBase.FrmRptQuery
    {
        public FrmVipSalerBrandSummary()
        {
            InitializeComponent();

            // Replaces the title the designer sets, so the window shows the brand commission
            // caption.
            this.Text = "营业员品牌提成汇总";
        }
        /// <summary>
        /// 初始化网格
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("sale_id", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 120);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("brand_name", "品牌名称", 120);
            // Numeric columns use the longer overload, which right-aligns them and applies integer
            // or money formatting.
            this.dgvSearch.Add("real_qty", "充值次数", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.IntType);
            this.dgvSearch.Add("real_amt", "充值金额", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.MoneyType);
            this.dgvSearch.Add("brand_rate_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.MoneyType);

            // Runs after every column is added, keyed by this.Name, which the designer sets to the
            // class name.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // A parameter value of 30 puts the start at midnight 30 days before today.
            int reportquery = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-reportquery);
            ucdtEnd.DateValue = System.DateTime.Today;

        }
        /// <summary>
        /// 报表查询接口实现
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The branch comes from GVar instead of a control, so it cannot be picked here. Both
            // dates become strings in the current culture's default format.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                SaleMan = this.ucscOperId.Value.Trim(),
                BranchNo = GVar.BranchNo
            };
        }
    }
}
