/*
 * Lists sheets of the RO transaction type and lets the user filter them by date, branch, supplier,
 * operator, sheet number, minimum amount and approval state. The constructor fixes the transaction
 * type, business-logic object and domain model on the base list form before the designer controls
 * are built. InitControl presets the date range, SetMasterSheetColumns defines the grid columns
 * and GetSqlWhereCondtions turns the current filter controls into a query-parameter entity.
 * Changing the approval radio buttons reruns QueryData.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 采购退货单
    /// </summary>
    public partial class FrmSheetListRO : Client.FormBase.FrmSheetList
    {
        #region 构造函数
        public FrmSheetListRO()
        {
            // _transNo is read again in GetSqlWhereCondtions, so every query this form builds is
            // limited to RO sheets.
            _transNo = SheetTransNo.RO;
            _BaseSheetBll = new PMSheetMasterBll();
            _domainModel = new t_pm_sheet_master();

            InitializeComponent();
        }

        protected override void InitControl()
        {
            //系统参数中设置的查询数据天数
            int dayNum = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // The day count comes from the Query_Day system parameter, with "30" as the default.
            // With 30, the range runs from 30 days before today up to today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-dayNum);
            ucdtEnd.DateValue = DateTime.Today;
        }
        #endregion

        #region 设置主表显示列
        /// <summary>
        /// 设置主表显示列
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            List<DataColumnParm> list = new List<DataColumnParm>();
            // The approval column is a combo column fed with the system approve_flag lookup table,
            // so its stored codes are shown through that table.
            list.Add(new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.Comboable, GPubClass.GetComboTableData("system", "approve_flag")));
            list.Add(new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center));
            list.Add(new DataColumnParm("branch_no", "仓库编码"));
            list.Add(new DataColumnParm("branch_name", "仓库名称", 150));
            list.Add(new DataColumnParm("supcust_no", "供应商"));
            list.Add(new DataColumnParm("sup_name", "供应商名称", 150));
            list.Add(new DataColumnParm("oper_id", "操作员"));
            list.Add(new DataColumnParm("oper_name", "操作员名称"));
            list.Add(new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center));
            list.Add(new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.Right, GlobalFormatType.Money, PriceGrantType.InSale));
            list.Add(new DataColumnParm("memo", "备注", 200));
            return list;
        }
        #endregion

        #region 设置查询条件
        /// <summary>
        /// 设置查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // The approved button maps to "1" and the unapproved button to "0". With "All"
            // selected the flag stays empty.
            string approveFlag = "";
            if (rdoEn.Checked == true)
            {
                approveFlag = "1";
            }
            else if (rdoUn.Checked == true)
            {
                approveFlag = "0";
            }
            else
            {
                approveFlag = string.Empty;
            }

            SheetQueryParamsEntity sqp = new SheetQueryParamsEntity();
            sqp.BeginDate = ucdtStart.DateValue.ToString();
            sqp.EndDate = ucdtEnd.DateValue.ToString();
            sqp.ApproveFlag = approveFlag;
            sqp.BranchNo = ucscBranch.Value.Trim();
            sqp.SupcustNo = ucscSupcustNo.Value.Trim();
            sqp.SheetNo = txtSheetNo.Text.Trim();
            sqp.OperID = ucscOperNo.Value.Trim();
            // DecValue is read from a money-typed box whose designer default text is "0.00". The
            // label beside it presents this value as a lower bound on the sheet amount.
            sqp.SheetAmt = txtSheetAmt.DecValue;
            sqp.TransNo = _transNo.ToString();

            return sqp;
        }
        #endregion

        #region 查询条件事件
        //全部
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the three handlers reruns the query, so the list follows the newly selected
            // approval state.
            QueryData();
        }
        //未审核
        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }
        //已审核
        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }
        #endregion
    }
}
