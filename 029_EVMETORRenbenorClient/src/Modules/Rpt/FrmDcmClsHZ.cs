/*
 * Builds a report form that lists transfer quantities and amounts for each pair of outgoing
 * branch, incoming branch and item category. The overrides supply the inherited query form with
 * its grid layout, default dates and filter values. Date pickers and code pickers in the condition
 * panel feed the filter entity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 直调类别汇总
    /// </summary>
    public partial class FrmDcmClsHZ : FrmRptQuery
    {
        public FrmDcmClsHZ()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "调出分店编码", 120);
            this.dgvSearch.Add("branch_name", "调出分店名称", 140);
            this.dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            this.dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            this.dgvSearch.Add("item_clsno", "类别编码", 120);
            this.dgvSearch.Add("item_clsname", "类别名称", 120);
            // Quantity columns use the general grant type while the two amount columns use the
            // cost grant type, so amounts are tied to a different price permission.
            this.dgvSearch.Add("mo_qty", "调出数量", 80, AlignmentMethod.CenterItemAlignment, true, GlobalFormatType.Qty, PriceGrantType.General);
            this.dgvSearch.Add("mo_amt", "调出金额", 80, AlignmentMethod.CenterItemAlignment, true, GlobalFormatType.Qty, PriceGrantType.Cost);
            this.dgvSearch.Add("mi_qty", "调入数量", 80, AlignmentMethod.CenterItemAlignment, true, GlobalFormatType.Qty, PriceGrantType.General);
            this.dgvSearch.Add("mi_amt", "调入金额", 80, AlignmentMethod.CenterItemAlignment, true, GlobalFormatType.Qty, PriceGrantType.Cost);
            // Rows are grouped by the branch pair, and the four branch code and name columns are
            // passed to the base form as merge columns.
            base.GroupColumns = new[] { "branch_no", "d_branch_no" };
            base.MergeColumns = new[] { "branch_no", "branch_name", "d_branch_no", "d_branch_name" };
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The default look-back comes from the system parameter with a fallback text of "30",
            // so with 30 the start date is today minus 30 days and the end date is today.
            int n = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-n);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start is pinned to midnight and the end to 23:59:59.997, so the range covers the
            // whole of both chosen days. The code values are trimmed before they are passed on.
            var entity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = this.ucBranchNO.Value.Trim(),
                D_branchNo = this.ucDBranchNO.Value.Trim(),
                ItemClsNo = this.ucClsNO.Value.Trim()
            };
            return entity;
        }
    }
}
