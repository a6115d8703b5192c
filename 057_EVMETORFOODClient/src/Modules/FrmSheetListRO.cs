/*
 * Sets up the query list for sheets whose transaction type is RO by overriding hooks of
 * FrmSheetList: the constructor picks the business class, model and type code, InitControl fills
 * default dates and branch, SetMasterSheetColumns declares the grid columns, and
 * GetSqlWhereCondtions turns the condition panel into a SheetQueryParamsEntity. Changing the
 * approval radio buttons re-runs QueryData.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListRO : FrmSheetList
    {

        /// <summary>
        /// 构造函数：在构造时指定单据生成业务类型
        /// </summary>
        public FrmSheetListRO()
        {
            // The type code stored here is passed on as TransNo in every set of query parameters.
            _transNo = SheetTransNo.RO;
            _BaseSheetBll = new PMSheetMasterBll();
            _domainModel = new t_pm_sheet_master();
            InitializeComponent();
        }

        protected override void InitControl()
        {
            //日期
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);  //查询期间开始日期,查单方便
            ucdtEnd.DateValue = DateTime.Today;

            // The branch picker is disabled in the designer, so the query is fixed to the current
            // login branch.
            ucscBranch.Value = GVar.BranchNo;
        }

        /// <summary>
        /// 申明主表的显示列
        /// </summary>
        protected override List<object> SetMasterSheetColumns()
        {
            List<object> _ColumnList = new List<object>();

            //主表查询要显示的列
            _ColumnList.Add(new DataColumnParm("approve_flag", "审核状态", 100, ColumnControl.Combobox, GPubClass.GetComboTableData("system", "approve_flag")));
            _ColumnList.Add(new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.center));
            _ColumnList.Add(new DataColumnParm("branch_no", "仓库编码"));
            _ColumnList.Add(new DataColumnParm("branch_name", "仓库名称", 150));
            _ColumnList.Add(new DataColumnParm("supcust_no", "供应商"));
            _ColumnList.Add(new DataColumnParm("sup_name", "供应商名称", 150));
            _ColumnList.Add(new DataColumnParm("oper_id", "操作员"));
            _ColumnList.Add(new DataColumnParm("oper_name", "操作员名称"));
            _ColumnList.Add(new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.center));
            _ColumnList.Add(new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.right, GlobalFormatType.金额, PriceGrantType.进价));
            _ColumnList.Add(new DataColumnParm("other1", "备注", 200));

            return _ColumnList;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag;
            // Already approved maps to "1" and not approved to "0". If neither is checked, "全部"
            // (all) is selected and an empty string is passed.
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

            SheetQueryParamsEntity paramEnity = new SheetQueryParamsEntity();
            // Dates are passed as DateTime.ToString() text, so their format follows the current
            // culture.
            paramEnity.BeginDate = this.ucdtStart.DateValue.ToString();
            paramEnity.EndDate = this.ucdtEnd.DateValue.ToString();
            paramEnity.ApproveFlag = approveFlag;
            paramEnity.BranchNo = ucscBranch.Value.Trim();
            paramEnity.SupcustNo = this.ucscSupcustNo.Value.Trim();
            paramEnity.SheetNo = this.txtSheetNo.Text.Trim();
            paramEnity.OperID = ucscOperNo.Value.Trim();
            // The amount is a minimum amount: the label reads ">=" and the field defaults to 0.00.
            paramEnity.SheetAmt = this.txtSheetAmt.DecValue;
            paramEnity.TransNo = _transNo.ToString();

            return paramEnity;

        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the old and the new button, so one
        /// switch runs QueryData from two handlers.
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
