/*
 * Fills in the hooks of the FrmSheetList base form for one sheet type. The constructor sets the
 * sheet type, business-logic object and domain model before InitializeComponent builds the
 * controls. InitControl sets the default date range. SetMasterSheetColumns defines the grid
 * columns, and GetSqlWhereCondtions turns the filter controls into a SheetQueryParamsEntity.
 * Changing the approval radio buttons reruns QueryData, and IsApprove checks a sheet's state
 * against the rows already loaded in dgvMaster.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 储值卡项目充值单列表
    /// </summary>
    public partial class FrmSheetListCF : FrmSheetList
    {
        public FrmSheetListCF()
        {
             //设置业务单据类型
            _transNo = SheetTransNo.CF;
            _BaseSheetBll = new RMTendVipConverMasterBll();
            _domainModel = new t_rm_tend_vip_conver_master();
            InitializeComponent();
        }


        protected override void InitControl()
        {
            // Reads the system parameter "Query_Day", with "30" as its default, so by default the
            // start date is 30 days before today.
            int dayCount = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-dayCount);

            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 设置单据列名
        /// </summary>
        /// <returns></returns>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // IsApprove later reads the approve_flag value of these rows and compares it to the
            // text "已审核".
            List<DataColumnParm> columns = new List<DataColumnParm>()
            {   new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no",    "单号", 130, AlignmentMethod.LeftCenter),                    
                new DataColumnParm("oper_id",   "操作员"),
                new DataColumnParm("oper_name",    "操作员名称"),
                new DataColumnParm("oper_date",    "操作日期", 120, AlignmentMethod.LeftCenter),
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.RightCenter, GlobalFormatType.Money4, PriceGrantType.CFPrice)
            };
            return columns;
        }

       /// <summary>
        /// 获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approve_flag;
            // Maps the radio buttons to a flag: approved gives "1", unapproved gives "0", and the
            // all option gives an empty string.
            if (rdoEn.Checked )
            {
                approve_flag = "1";
            }
            else if (rdoUn.Checked)
            {
                approve_flag = "0";
            }
            else
            {
                approve_flag = string.Empty;
            }
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();
            // The dates are sent as DateTime.ToString() text, so their format follows the current
            // culture.
            param.BeginDate = ucdtStart.DateValue.ToString();
            param.EndDate = ucdtEnd.DateValue.ToString();
            param.ApproveFlag = approve_flag;
            param.SheetNo = txtSheetNo.Text.Trim();
            param.OperID = ucscOperNo.Value.Trim();

            // A blank amount box sends -99999 instead of reading DecValue.
            if (string.IsNullOrEmpty(txtSheetAmt.Text.Trim()))
            {
                param.SheetAmt = -99999m;
            }
            else
            {
                param.SheetAmt = txtSheetAmt.DecValue;
            }
            return param;
        }

        /// <summary>
        /// CheckedChanged fires on both the button being cleared and the one being set, so one
        /// switch between options calls QueryData twice.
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

        #region 判断是否可以执行（修改/删除/审核/反审核、取消）操作

        /// <summary>
        /// 该单据是否已经审核
        /// </summary>
        /// <returns>true:已审核　false:未审核</returns>
        protected override bool IsApprove(string sheet_no)
        {
            bool flgApprove = false;
            DataTable dtData= dgvMaster.DtSource;
            if (dtData != null)
            {
                // Doubling single quotes keeps a sheet number containing an apostrophe a valid
                // filter expression, and a null number is treated as empty. Only the first
                // matching row is checked.
                DataRow[] drArr = dtData.Select(String.Format("sheet_no='{0}' ", (sheet_no ?? string.Empty).Replace("'", "''")));
                if (drArr != null && drArr.Length > 0)
                {
                    flgApprove = (drArr[0]["approve_flag"].ToString().Trim() == "已审核"); //已审核
                }
            }

            return flgApprove;
        }

        #endregion
    }
}
