/*
 * Lists transfer sheets, with columns for the 调出 and 调入 branches, filtered by date range, branch
 * codes and approval state. It overrides three FrmRptQuery members: InitGridViewColumns defines
 * the result grid, InitControls presets the date range, and GetSqlWhereCondtions packs the filter
 * controls into a SheetQueryParamsEntity. The controls themselves are laid out in the designer
 * half of this partial class.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmSheetHZ : FrmRptQuery
    {
        public FrmDcmSheetHZ()
        {
            InitializeComponent();
        }

#region 方法实现

        /// <summary>
        /// 初始化GridView的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            // The approval column is a combobox column whose choices come from the
            // system/approve_flag lookup data returned by GPubClass.
            dgvSearch.Add("approve_flag", "审核状态", 100, ColumnType.Column_Combobox, GPubClass.GetComboTableData("system","approve_flag"));
            dgvSearch.Add("branch_no", "调出分店编码", 120);
            dgvSearch.Add("branch_name", "调出分店名称", 140);
            dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            dgvSearch.Add("d_branch_name", "调入分店名称", 140);
            dgvSearch.Add("sheet_no", "单号", 140);
            dgvSearch.Add("voucher_no", "原始单号", 140);
            dgvSearch.Add("oper_id", "操作员", 80);
            dgvSearch.Add("oper_name", "操作员名称", 80);
            dgvSearch.Add("oper_date", "操作时间", 120);
            // The amount is right-aligned, formatted as money and tagged with the PriceGrant_Cost
            // grant type.
            dgvSearch.Add("sheet_amt", "单据金额", 80, AlignmentMethod.Alignment_Right, true, GlobalFormatType.GlobalFormatType_Money, PriceGrantType.PriceGrant_Cost);
            dgvSearch.Add("other_appr_flag", "总部意见", 120);

            // Runs after every Add call, so the base receives the finished column list together
            // with this form's Name.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void InitControls()
        {
            // The look-back window comes from system parameter Report_Query_day, with "30" as the
            // default argument; with 30 the start picker shows 30 days before today and the end
            // picker shows today, replacing the designer's fixed dates.
            int xday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-xday);
            ucdtEnd.DateValue = DateTime.Today;
        }
        
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string xstrapprove;
            // rdoEn maps to "1", rdoUn to "0", and any other state (the 全部 button) to
            // string.Empty; rdoUn starts checked in the designer, so a fresh form filters on "0".
            if (rdoEn.Checked)
            {
                xstrapprove = "1";
            }
            else if (rdoUn.Checked)
            {
                xstrapprove = "0";
            }
            else
            {
                xstrapprove = string.Empty;
            }

            SheetQueryParamsEntity conditionsEntity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),
                D_branchNo = ucDBranchNO.Value.Trim(),
                ApproveFlag = xstrapprove
            };

            return conditionsEntity;
        }
#endregion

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
