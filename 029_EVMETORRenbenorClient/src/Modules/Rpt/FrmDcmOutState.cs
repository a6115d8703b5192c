/*
 * Screen for a report query that lists stock sheets sent out from one branch to another, next to
 * their receiving sheets. It overrides three hooks of its report base form: one defines the result
 * grid's columns, one sets the default date range, and one turns the filter controls into query
 * parameters. The filter controls are an out date range and the out and in branches, all created
 * by the designer part.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmOutState : FrmRptQuery
    {
        public FrmDcmOutState()
        {
            InitializeComponent();
        }
        #region InitGridViewColumns
        /// <summary>
        /// 初始化列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the grid from holding duplicate columns if this method runs
            // more than once.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("branch_no", "调出分店编码", 120);
            dgvSearch.Add("branch_name", "调出分店名称", 140);
            dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            dgvSearch.Add("in_flag", "调出单状态", 80);
            dgvSearch.Add("work_date", "出库审核时间", 120);
            dgvSearch.Add("confirm_man", "出库审核人", 120);
            dgvSearch.Add("confirm_manname", "出库审核人姓名", 120);
            dgvSearch.Add("di_sheet_no", "收货单号", 120);
            dgvSearch.Add("di_work_date", "收货审核时间", 120);
            dgvSearch.Add("di_confirm_man", "收货审核人", 120);
            dgvSearch.Add("di_confirm_manname", "收货审核人姓名", 120);
            // The amount columns use the Sale price grant and the quantity columns use BASE. Only
            // the received amount and quantity pass true for the boolean argument.
            dgvSearch.Add("sheet_amt", "出库单金额", 80, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Sale);
            dgvSearch.Add("sum_qty", "出库数量", 80, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.BASE);
            dgvSearch.Add("di_sheet_amt", "收货金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.Sale);
            dgvSearch.Add("di_sum_qty", "收货数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.BASE);
            dgvSearch.Add("di_sum_amt", "收货总金额", 80, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Sale);
            // Rows are grouped by the out and in branch codes. Each branch's name is merged
            // together with its code.
            GroupColumns = new string[] { "branch_no", "d_branch_no" };
            MergeColumns = new string[] { "branch_no", "branch_name", "d_branch_no", "d_branch_name" };
            this.SetDataGridViewColumns(dgvSearch, Name, 1);
        }
        #endregion

        #region 初始化界面控件的方法
        /// <summary>
        /// 初始化界面控件的方法
        /// </summary>
        protected override void InitControls()
        {
            // The default range length comes from the Report_Query_day system parameter, or 30 if
            // it is not set. With 30, the start date is 30 days before today.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }
        #endregion

        #region protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start time is fixed to midnight and the end time to the last moment of the day.
            // Choosing the same start and end date therefore covers that whole day.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = this.ucBranchNO.Value.Trim(),
                D_branchNo= this.ucDBranchNO.Value.Trim()
            };
        }
        #endregion
    }

    
}
