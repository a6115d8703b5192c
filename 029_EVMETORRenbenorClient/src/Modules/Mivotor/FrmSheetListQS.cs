/*
 * Lists QS-type sheets. The constructor sets the transaction code, business-logic object and
 * delete model used by the base list form. InitControl fills in default filter values, and
 * SetMasterSheetColumns defines the grid columns. GetSqlWhereCondtions gathers the date range,
 * approval state, branch, customer, sheet number and operator into one query entity. Any change to
 * the approval radio buttons re-runs QueryData with those values.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Mivotor
{
    /// <summary>
    /// 功能: 券销售单据列表
    /// </summary>
    public partial class FrmSheetListQS : Client.FormBase.FrmSheetList
    {
        /// <summary>
        /// 功能: 券销售单据列表
        /// </summary>
        public FrmSheetListQS()
        {
            this._transNo = SheetTransNo.QS; //设置单据类型编码
            this._BaseSheetBll = new BLL.QSSheetMasterBll();
            // The transaction code and the business-logic object are set before
            // InitializeComponent, so both are in place before any control exists.
            this._domainModel = new Model.t_rm_gift_sheet_master();   //删除时需要增加的实体模型
            InitializeComponent();
        }

        /// <summary>
        /// 窗体事件，进行相应数据初始化
        /// </summary>
        protected override void InitControl()
        {
            //载入开始和结束日期
            int vDay = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));
            //默认一个月内
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-vDay);
            // With the default Query_Day of "30", the range runs from 30 days before today to
            // today. A different system value of 7 would start it 7 days back.
            this.ucdtEnd.DateValue = DateTime.Today;

            // The branch starts as the global stock number. GetSqlWhereCondtions falls back to
            // GVar.BranchNo only when this value trims to empty.
            this.ucscBranch.Value = EVMETOR.Renbenor.Common.Global.GVar.StockNo;
        }

        /// <summary>
        /// 窗体事件，重写基类方法，设置列头信息
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // Each entry gives a field name, a header and, optionally, a width and alignment.
            // approve_flag is shown through the system approve_flag combo table instead of as a
            // raw code.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag","审核状态",100,ColumnType.DataSet,GPubClass.GetComboTableData("system","approve_flag")),
                new DataColumnParm("sheet_no","单号",130,AlignmentMethod.Center),
                new DataColumnParm("branch_no","仓库编码"),
                new DataColumnParm("branch_name","仓库名称",150),
                new DataColumnParm("sup_name","客户名称",150),
                new DataColumnParm("oper_name","操作员名称"),
                new DataColumnParm("order_name","业务员名称"),
                new DataColumnParm("confirm_name","审核员名称"),
                new DataColumnParm("pay_name","付款方式"),
                new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.Center),
                new DataColumnParm("memo","备注",200),
            };
        }

        /// <summary>
        /// 功能:获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Mapping of the radio buttons: 已审核 gives "1" and 未审核 gives "0". Any other state,
            // which is 全部, leaves the flag as an empty string.
            string vappflag = "";
            if (this.rdoEn.Checked)
            {
                vappflag = "1";
            }
            else if (this.rdoUn.Checked)
            {
                vappflag = "0";
            }
            else
            {
                vappflag = string.Empty;
            }

            // The dates are passed as DateTime.ToString() text, so their format follows the
            // current culture.
            var entity = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = vappflag,
                BranchNo = this.ucscBranch.Value.Trim()
            };
            if (string.IsNullOrEmpty(entity.BranchNo))
            {
                entity.BranchNo = EVMETOR.Renbenor.Common.Global.GVar.BranchNo;
            }
            entity.SupcustNo = this.ucscSupcustNo.Value.Trim();
            entity.SheetNo = this.txtSheetNo.Text.Trim();
            entity.OperID = this.ucscOperNo.Value.Trim();
            // The enum name, such as QS, is sent as the transaction code.
            entity.TransNo = this._transNo.ToString();
            return entity;
        }

        /// <summary>
        /// The three radio handlers each re-run QueryData, so the list refreshes as soon as the
        /// approval choice changes.
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }

        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            this.QueryData();
        }
    }
}
