/*
 * Lists the sheets that PCPriceFlowMasterBll stores under transaction type PX, as a subclass of
 * the shared FrmSheetList form. The constructor sets the transaction number, the business object
 * and the domain model. InitControl fills the default filter values. GetSqlWhereCondtions turns
 * the filter controls into a query object that QueryData uses, and each approval radio button
 * re-runs QueryData when it changes. Deleting a sheet goes through the base form first, then
 * clears that branch's data if no matching master record remains.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 收货单
    /// </summary>
    public partial class FrmSheetListPX : FormBase.FrmSheetList
    {
        private PCPriceFlowMasterBll _pcPriceFlowMasterBll = new PCPriceFlowMasterBll();
        private PCBranchDataBll _pcBranchDataBill = new PCBranchDataBll();

        public FrmSheetListPX() : base()
        {
            // These fields are set in the constructor, after the base constructor has run and
            // before any query or delete that reads them.
            _transNo = SheetTransNo.PX; 
            _BaseSheetBll = new PCPriceFlowMasterBll();
            _domainModel = new t_pc_price_flow_master();
            InitializeComponent();
        }

        //初始化控件
        protected override void InitControl()
        {
            // The look-back window comes from system parameter Query_Day, with "30" as the
            // default; with 30, the start date is today minus 30 days and the end date is today.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = System.DateTime.Today;
            ucscBranch.Value = GVar.BranchNo;
            
        }

        //设置单据主表栏位
        protected override List<object> SetMasterSheetColumns()
        {
            return new List<object>() 
            { 
                new DataColumnParm("approve_flag", "审核状态", 100, ColumnControl.STRINGCOMBOBOX, GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.CENTER), 
                new DataColumnParm("branch_no", "仓库编码"), 
                new DataColumnParm("branch_name", "仓库名称", 150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.CENTER),
                new DataColumnParm("memo", "备注", 200)
            };
        }

        
        //取得需要过滤的Sql语句
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The flag is "1" when rdoEn is checked, "0" when rdoUn is checked, and empty when
            // rdoAll is checked.
            string apr_flag;
            if (rdoEn.Checked == true)
                apr_flag = "1";
            else if (rdoUn.Checked == true)
                apr_flag = "0";
            else
                apr_flag = string.Empty;

            // The dates are passed as DateTime.ToString() text, so their format follows the
            // current culture; only the dates, approval flag, sheet number, operator and
            // transaction number go into the query.
            return new SheetQueryParamsEntity { BeginDate = ucdtStart.DateValue.ToString(),
                                                EndDate = ucdtEnd.DateValue.ToString(), 
                                                ApproveFlag = apr_flag,
                                                SheetNo = txtSheetNo.Text.Trim(),
                                                OperID = ucscOperNo.Value.Trim(),
                                                TransNo = _transNo.ToString(),
            };

        }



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
        //重载删除方法
        protected override void tlMain_DelSheet(object sender, EventArgs e)
        {
            // With no rows there is no current row to read keys from.
            if (dgvMaster.Rows.Count == 0)
                return;

            // The keys are read before the base delete runs, so the check below uses the sheet
            // that was selected when delete was invoked.
            string SheetNo = dgvMaster.CurrentRow.Cells["sheet_no"].Value.ToString().Trim();
            string BranchNo =  dgvMaster.CurrentRow.Cells["branch_no"].Value.ToString().Trim();
            base.tlMain_DelSheet(sender, e);

            #region 当商品调价单当没有了数据，清除仓库商品新价数据
            ListParams parm = new ListParams();
            parm.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, SheetNo);
            parm.Add("branch_no", ComparOperators.Equal, ParamDataType.String, BranchNo);
            DataTable price = _pcPriceFlowMasterBll.Select(parm);
            // If the master record is still there, for example because the delete did not happen,
            // the branch data is kept.
            if (price == null || price.Rows.Count <= 0)
            {
                _pcBranchDataBill.DelData(SheetNo, BranchNo);
            }
            #endregion
        }

    }
}
