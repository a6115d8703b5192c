/*
 * Lists stock sheets of the IO transaction kind, filtered by date range, approval state, sheet
 * number and an outgoing and an incoming warehouse. The constructor fixes the transaction kind,
 * business object and domain model held by the FrmSheetList base, then builds the controls.
 * InitControl fills the default filters, SetMasterSheetColumns describes the header grid, and
 * GetSqlWhereCondtions turns the current filter controls into a SheetQueryParamsEntity. Each of
 * the three approval radio handlers calls QueryData.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;
namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListIO : Client.FormBase.FrmSheetList
    {
        public FrmSheetListIO()
        {
            // These are set before InitializeComponent, so the IO kind and its master-sheet
            // objects are in place before any control is created.
            _transNo = SheetTransNo.IO;
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControl()
        {
            // The look-back window comes from system parameter Query_Day under "000", with "30" as
            // the default; with 30, the start date is today minus 30 days and the end date is
            // today.
            int iSysCanUseDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iSysCanUseDay);
            ucdtEnd.DateValue = DateTime.Today;
            // The outgoing warehouse defaults to the current stock number, while the incoming
            // warehouse code and name are both cleared so it starts empty.
            ucSCBranchOut.RealValue = GVar.StockNo;
            ucSCBranchIn.Value = string.Empty;
            ucSCBranchIn.ObjName = string.Empty;
        }
        /// <summary>
        /// 单据头表数据列
        /// </summary>
        /// <returns></returns>
        protected override List<EVMETOR.ExControls.DataColumnParm> SetMasterSheetColumns()
        {
            // branch_no/branch_name and d_branch_no/d_branch_name share the same header text, so
            // the two warehouse pairs differ only by field and position; the sheet amount column
            // is tied to the purchase-price permission type.
            return new List<EVMETOR.ExControls.DataColumnParm>
                {
                    new EVMETOR.ExControls.DataColumnParm("approve_flag", "审核状态", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")),
                    new DataColumnParm("sheet_no", "单号", 130, EVMETOR.ExControls.AlignmentMethod.MiddleCenter),
                    new DataColumnParm("branch_no", "仓库编码"),
                    new DataColumnParm("branch_name", "仓库名称" ,150),
                    new DataColumnParm("d_branch_no", "仓库编码"),
                    new DataColumnParm("d_branch_name", "仓库名称" ,150),
                    new DataColumnParm("oper_id", "操作员"),
                    new DataColumnParm("oper_name", "操作员名称"),
                    new DataColumnParm("oper_date", "操作日期" ,120,EVMETOR.ExControls.AlignmentMethod.MiddleCenter),
                    new DataColumnParm("sheet_amt", "单据金额" , 100,EVMETOR.ExControls.AlignmentMethod.DownRight,GlobalFormatType.金额格式,PriceGrantType.进价权限),
                    new DataColumnParm("memo", "备注" ,200),
                };
        }
        /// <summary>
        /// 获取SQL条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string sApproveFlag = string.Empty;
            // Maps the radio buttons to the approval flag: 已审核 gives "1", 未审核 gives "0", and 全部
            // (neither of those checked) leaves it empty.
            if (rdoEn.Checked) sApproveFlag = "1";
            else if (rdoUn.Checked) sApproveFlag = "0";
            else sApproveFlag = string.Empty;
            // The dates use DateTime.ToString() with no format, so they follow the current culture
            // and keep the time part, unlike the yyyy-MM-dd strings of the report form.
            var entity = new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = sApproveFlag,
                BranchNo = ucSCBranchOut.Value.Trim(),
                D_branchNo = ucSCBranchIn.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                TransNo = _transNo.ToString()
            };
            return entity;
        }

        /// <summary>
        /// Runs the query again; the approval choice itself is read back from the radio buttons
        /// inside GetSqlWhereCondtions.
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        /// <summary>
        /// Same refresh as rdoAll_CheckedChanged, for the 未审核 button.
        /// </summary>
        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }
    }
}
