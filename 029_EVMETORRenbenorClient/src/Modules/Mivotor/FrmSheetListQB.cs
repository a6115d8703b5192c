/*
 * Provides the query form for QB sheets. The constructor fixes the sheet type, the business logic
 * object and the domain model. Overrides of the base list form's hooks then seed the default
 * filters, define the grid columns and turn the condition controls into a SheetQueryParamsEntity.
 * Each approval-status radio button re-runs QueryData when its checked state changes.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Mivotor
{
    public partial class FrmSheetListQB : FrmSheetList
    {
        public FrmSheetListQB()
        {
            // These three fields tie the shared list form to QB sheets, a QSSheetMasterBll data
            // source and a t_rm_gift_sheet_master model.
            this._transNo = SheetTransNo.QB;
            this._BaseSheetBll = new QSSheetMasterBll();
            this._domainModel = new t_rm_gift_sheet_master();
            InitializeComponent();
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControl()
        {
            // Reads the "Query_Day" system parameter as a day count, defaulting to "30". With 30,
            // the range runs from 30 days before today to today.
            int pageSize = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-pageSize);
            ucdtEnd.DateValue = System.DateTime.Today;

            // The branch filter starts from the current stock number rather than being left empty.
            ucscBranch.Value = GVar.StockNo;
        }
        /// <summary>
        /// 设置列名
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            List<DataColumnParm> column = new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.ComboBox,
                    GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center),
                new DataColumnParm("branch_no", "仓库编码"),
                new DataColumnParm("branch_name", "仓库名称", 150),
                new DataColumnParm("sup_name", "客户名称", 150),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("order_name", "业务员名称"),
                new DataColumnParm("confirm_name", "审核员名称"),
                new DataColumnParm("pay_name", "付款方式"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center),
                new DataColumnParm("memo", "备注", 200)
            };
            return column;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            #region 审核状态

            // Maps the radio buttons to the approval filter: "1" for approved, "0" for unapproved,
            // and an empty string for all.
            string approveFlag;
            // 已审核
            if (rdoEn.Checked)
            {
                approveFlag = "1";
            }
                // 未审核
            else if (rdoUn.Checked)
            {
                approveFlag = "0";
            }
                // 全部
            else
            {
                approveFlag = string.Empty;
            }
            #endregion

            SheetQueryParamsEntity param = new SheetQueryParamsEntity();
            // Both dates are passed as text from DateTime.ToString(), so their format follows the
            // current culture.
            param.BeginDate = ucdtStart.DateValue.ToString();
            param.EndDate = ucdtEnd.DateValue.ToString();
            param.ApproveFlag = approveFlag;
            param.BranchNo = ucscBranch.Value.Trim();
            // An empty branch filter falls back to GVar.BranchNo, so a branch value is always
            // sent.
            if (string.IsNullOrEmpty(param.BranchNo))
            {
                param.BranchNo = GVar.BranchNo;
            }
            param.SupcustNo = ucscSupcustNo.Value.Trim();
            param.SheetNo = txtSheetNo.Text.Trim();
            param.OperID = ucscOperNo.Value.Trim();
            // The sheet type is always SheetTransNo.QB, set in the constructor.
            param.TransNo = _transNo.ToString();
            return param;
        }

        /// <summary>
        /// Each of these three handlers refreshes the list as soon as the approval status selection
        /// changes.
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
