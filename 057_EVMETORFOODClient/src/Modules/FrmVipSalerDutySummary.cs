/*
 * Builds a salesperson commission summary by job title, listing each salesperson's duty rate
 * against subordinates' top-ups. Apart from the grid columns and the title, it matches the brand
 * report. It presets the dates from the same system parameter and returns the same four query
 * fields.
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
    public partial class FrmVipSalerDutySummary : FormBase.FrmRptQuery
    {
        public FrmVipSalerDutySummary()
        {
            InitializeComponent();

            // Overrides the designer's title with the duty commission caption.
            this.Text = "营业员职务提成汇总";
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
            this.dgvSearch.Add("duty_name", "职务", 120);
            this.dgvSearch.Add("return_duty_rate", "职务提成率", 120);
            // The quantity and amount columns count subordinates' top-ups, not the salesperson's
            // own, and they use integer and money formatting.
            this.dgvSearch.Add("real_qty", "下级充值次数", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.IntType);
            this.dgvSearch.Add("real_amt", "下级充值金额", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.MoneyType);
            this.dgvSearch.Add("duty_rate_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.RightAlignment, true, EVMETOR.ExControls.GlobalFormatType.MoneyType);

            // Must follow the column additions, with the form name as its key.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // The start date is today minus the parameter's number of days, so a value of 7 gives
            // a one-week window ending today.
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
            // An unselected salesperson is sent as an empty trimmed string. The branch is always
            // GVar.BranchNo.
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
