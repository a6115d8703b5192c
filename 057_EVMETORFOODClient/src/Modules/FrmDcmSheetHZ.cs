/*
 * Query form that lists sheets between a transfer-out branch and a transfer-in branch, filtered by
 * date range and approval state. Its three overrides supply the grid columns, the default date
 * range, and the filter entity built from the condition controls.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmDcmSheetHZ : FrmRptQuery
    {
        public FrmDcmSheetHZ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the list first keeps a repeated call from adding every column twice.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("approve_flag", "审核状态", 100, EVMETOR.ExControls.ColumnControl.ComboBox, EVMETOR.FOOD.Client.GPubClass.GetComboTableData("system", "approve_flag"));
            this.dgvSearch.Add("branch_no", "调出分店编码", 120);
            this.dgvSearch.Add("branch_name", "调出分店名称", 140);
            this.dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            this.dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            this.dgvSearch.Add("sheet_no","单号",140);
            this.dgvSearch.Add("voucher_no", "原始单号", 140);
            this.dgvSearch.Add("oper_id", "操作员", 80);
            this.dgvSearch.Add("oper_name", "操作员名称", 80);
            this.dgvSearch.Add("oper_date", "操作时间", 120);
            // Sheet amount is right-aligned and formatted as money under the Buy price grant type.
            this.dgvSearch.Add("sheet_amt", "单据金额", 80, EVMETOR.ExControls.AlignmentMethod.RightCenter,true,GlobalFormatType.Money,PriceGrantType.Buy) ;
            this.dgvSearch.Add("other_appr_flag", "总部意见", 120);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The default range reaches back the number of days in system parameter
            // Report_Query_day, with "30" as the fallback, so with 30 the start date is 30 days
            // before today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag = "";
            // The three radio buttons map to a flag: approved gives "1", unapproved gives "0", and
            // "all" leaves the flag empty.
            if (this.rdoEn.Checked)
            {
                approveFlag = "1";
            }
            else if (this.rdoUn.Checked)
            {
                approveFlag = "0";
            }
            else
            {
                approveFlag = string.Empty;
            }

            // Both dates are sent as strings spanning whole days: a start of day D becomes "D
            // 00:00:00" and an end of day D becomes "D 23:59:59.997". Branch codes are trimmed.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = this.ucBranchNO.Value.Trim(),
                D_branchNo=this.ucDBranchNO.Value.Trim(),
                ApproveFlag=approveFlag
            };


        }




        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
