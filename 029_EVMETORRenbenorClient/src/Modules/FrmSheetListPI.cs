/*
 * Configures a sheet-list form for the PI transaction by filling base-class fields in the
 * constructor and then overriding its hooks. InitControl sets the default date window,
 * SetMasterSheetColumns defines the master grid columns, and GetSqlWhereCondtions turns the filter
 * controls into a SheetQueryParamsEntity for the base query. Each approval radio button reruns
 * QueryData as soon as its state changes.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListPI : FrmSheetList
    {
        public FrmSheetListPI()
        {
            // These fields are assigned before InitializeComponent, so they already hold values
            // while the designer code runs.
            _transNo = SheetTransNo.PI;
            _BaseSheetBll = new PMSheetMasterBll();
            _domainModel = new t_pm_sheet_master();
            InitializeComponent();
        }

        protected override void InitControl()
        {
            // The window length comes from system parameter Query_Day under "000", with "30" as
            // the default, so with 30 the start date is today minus 30 days and the end date is
            // today.
            int queryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDays);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            return new List<DataColumnParm>
            {
                new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center),
                new DataColumnParm("branch_no", "仓库编码"),
                new DataColumnParm("branch_name", "仓库名称", 150),
                new DataColumnParm("supcust_no", "供应商"),
                new DataColumnParm("sup_name", "供应商名称", 150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center),
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.Right, GlobalFormatType.Amount, PriceGrantType.InPrice),
                new DataColumnParm("memo", "备注", 200)
            };
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag;
            // rdoEn maps to "1" and rdoUn to "0". When neither is checked, which covers rdoAll,
            // the flag is an empty string.
            if (rdoEn.Checked)
            {
                approveFlag = "1";
            }
            else if (rdoUn.Checked)
            {
                approveFlag = "0";
            }
            else
            {
                approveFlag = string.Empty;
            }

            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                BranchNo = ucscBranch.Value.Trim(),
                SupcustNo = ucscSupcustNo.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                SheetAmt = txtSheetAmt.DecValue,
                TransNo = _transNo.ToString()
            };
        }

        /// <summary>
        /// CheckedChanged fires on both the radio being cleared and the one being set, so one
        /// switch can run QueryData twice.
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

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
