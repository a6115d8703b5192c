/*
 * Lists price-flow master sheets of transaction type PX in the inherited sheet-list form. The
 * constructor fills the inherited transaction number, business object and model fields.
 * InitControl sets the default date range and branch, and GetSqlWhereCondtions turns the filter
 * controls into a query-parameter entity. Changing the approval radio buttons re-runs QueryData.
 * The delete override runs the base delete, then also deletes the branch data for that sheet and
 * branch once no master row for them remains.
 */
using ColumnType = EVMETOR.ExControls.ColumnControl;
namespace EVMETOR.Renbenor.Client.Modules
{
    #region << 程式档案说明 >>

    /*********************************************************
     * 档案名称:FrmSheetListPX.cs
     * 功能说明:供应商调整单列表
     *********************************************************/

    #endregion << 程式档案说明 >>

    using System;

    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;

    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EVMETOR.Renbenor.Client.Common;
    using EVMETOR.Renbenor.Client.FormBase;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.Util;

    using M = EVMETOR.Renbenor.Model;
    using BLL = EVMETOR.Renbenor.BLL;

    /// <summary>
    /// 供应商调整单列表
    /// </summary>
    public partial class FrmSheetListPX : FrmSheetList
    {
        /// <summary>
        /// Business objects used only by the delete override: one to look up master rows, one to
        /// delete branch data.
        /// </summary>
        private BLL.PCPriceFlowMasterBll _pcPriceFlowMasterBll = new BLL.PCPriceFlowMasterBll();
        private BLL.PCBranchDataBll _pcBranchDataBill = new BLL.PCBranchDataBll();

        #region --构造函数--
        /// <summary>
        /// 供应商调整单列表
        /// </summary>
        public FrmSheetListPX()
        {
            // This PX value is also sent as TransNo in every query built by GetSqlWhereCondtions.
            this._transNo = SheetTransNo.PX;
            this._BaseSheetBll = new BLL.PCPriceFlowMasterBll();
            this._domainModel = new EVMETOR.Renbenor.Model.t_pc_price_flow_master();

            InitializeComponent();
        } 
        #endregion

        #region 窗体初始化
        /// <summary>
        /// 窗体初始化
        /// </summary>
        protected override void InitControl()
        {
            // The look-back span comes from system parameter Query_Day, with "30" as the default
            // text; with 30 the range runs from today minus 30 days to today.
            int Day = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-Day);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch filter is set to the logged-in branch; the designer disables this
            // control, so the user cannot change it.
            ucscBranch.Value = EVMETOR.Renbenor.Common.Global.GVar.BranchNo;
        } 
        #endregion

        #region 主表显示
        /// <summary>
        /// 主表显示
        /// </summary>
        /// <returns></returns>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            return new List<DataColumnParm>
            {
                new DataColumnParm("approve_flag","审核状态",100,ColumnType.Dict,GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no","单号",130,AlignmentMethod.Center),
                new DataColumnParm("branch_no","仓库编码"),
                new DataColumnParm("branch_name","仓库名称",150),
                new DataColumnParm("oper_id","操作员"),
                new DataColumnParm("oper_name","操作员名称"),
                new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.Center),
                new DataColumnParm("memo","备注",200)
            };
        } 
        #endregion

        #region 条件拼写
        /// <summary>
        /// 生成查询条件
        /// </summary>
        /// <returns></returns>
        protected override M.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Maps the approval radio buttons to the filter: 已审核 gives "1", 未审核 gives "0", and 全部
            // gives an empty string.
            string flag;
            if (rdoEn.Checked)
                flag = "1";
            else if (rdoUn.Checked)
                flag = "0";
            else
                flag = string.Empty;

            // Dates are sent as DateTime.ToString() text, so their format follows the current
            // culture.
            return new M.SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = flag,
                BranchNo = ucscBranch.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = this._transNo.ToString(),
            };
        } 
        #endregion

        #region 事件
        /// <summary>
        /// Each approval radio button re-runs the query as soon as its checked state changes.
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
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        protected override void tlMain_DelSheet(object sender, EventArgs e)
        {
            // An empty grid has no sheet to delete, so nothing happens.
            if (dgvMaster.Rows.Count == 0)
                return;

            // The sheet and branch numbers are read from the current row before the base delete,
            // so they are kept for the check that follows it.
            string sheetNo = dgvMaster.CurrentRow.Cells["sheet_no"].Value.ToString().Trim();
            string branchNo = dgvMaster.CurrentRow.Cells["branch_no"].Value.ToString().Trim();
            base.tlMain_DelSheet(sender, e);


            // 判断是否删除所有的商品资料
            M.ListParams parms = new M.ListParams();
            // Looks up master rows with this sheet and branch; a null or empty result means none
            // remain, and the branch data is then deleted too.
            parms.Add("sheet_no", M.ComparOperators.Equal, M.ParamDataType.String, sheetNo);
            parms.Add("branch_no", M.ComparOperators.Equal, M.ParamDataType.String, branchNo);
            System.Data.DataTable dt = this._pcPriceFlowMasterBll.Select(parms);
            if (dt == null || dt.Rows.Count <= 0)
            {
                this._pcBranchDataBill.DelData(sheetNo, branchNo); 
            }
        } 
        #endregion
    }
}
