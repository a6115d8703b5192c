/*
 * Lists inventory sheets of transaction type OO in a filterable grid on top of the FrmSheetList
 * base form. The constructor fixes the transaction type, business object and domain model;
 * InitControl fills the default date range and branch; SetMasterSheetColumns defines the grid
 * columns; GetSqlWhereCondtions turns the filter controls into a query entity. Each
 * approval-status radio button calls QueryData when its checked state changes, so the list
 * refreshes without pressing the query button.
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
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListOO : FrmSheetList
    {
        public FrmSheetListOO()
        {
            // These are set before InitializeComponent, so they are in place before the designer
            // creates and adds the controls.
            _transNo = SheetTransNo.OO;
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }


        protected override void InitControl()
        {
            int day = 30;
            // The "Query_Day" system parameter, defaulting to "30", replaces the initial 30; with
            // a value of 7 the start date becomes today minus seven days.
            day = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
            this.ucSCBranch.Value = GVar.BranchNo;
            this.ucSCBranch.ObjName = GVar.BranchName;
        }

        protected override List<object> SetMasterSheetColumns()
        {
            return new List<object>
                {
                    new DataColumnParm("approve_flag", "审核状态", 100, ColumnControl.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")),
                    new DataColumnParm("sheet_no", "单号",130, AlignmentMethod.center),
                    new DataColumnParm("branch_no","仓库编码"),
                    new DataColumnParm("branch_name", "仓库名称", 150),
                    new DataColumnParm("oper_id", "操作员"),
                    new DataColumnParm("oper_name", "操作员名称"),
                    new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.center), 
                    new DataColumnParm("sheet_amt","单据金额", 100, AlignmentMethod.right, GlobalFormatType.Price, PriceGrantType.Q),
                    new DataColumnParm("momo", "备注", 200)
                };
        }

        #region 覆盖方法



        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>查询条件实体</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string tmpApprveFlag = string.Empty;
            // "已审核" maps to "1", "未审核" to "0", and "全部" to an empty flag.
            if (rdoEn.Checked)
            {
                tmpApprveFlag = "1";
            }
            else if (rdoUn.Checked)
            {
                tmpApprveFlag = "0";
            }
            else
            {
                tmpApprveFlag = string.Empty;
            }

            // Dates are sent as DateTime.ToString(), so their text follows the current culture
            // rather than the pickers' yyyy-MM-dd display format.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = tmpApprveFlag,
                BranchNo = this.ucSCBranch.Value.Trim(),
                SheetNo = this.txtSheetNo.Text.Trim(),
                TransNo = _transNo.ToString()
            };
        }
        #endregion

        #region 事件
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }

        /// <summary>
        /// The designer sets rdoUn.Checked before attaching this handler, so the default selection
        /// runs no query during InitializeComponent.
        /// </summary>
        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }
        #endregion
    }
}
