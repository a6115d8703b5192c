/*
 * Sets up the generic sheet list form for the PI (purchase receipt) transaction type. The
 * constructor wires in the PI business object and model. InitControl presets the date range and
 * branch filters. SetMasterSheetColumns defines the grid layout, and GetSqlWhereCondtions turns
 * the filter controls into a SheetQueryParamsEntity. Each approval-status radio button reruns
 * QueryData as soon as it changes.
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

namespace EVMETOR.FOOD.Client.Modules {
    public partial class FrmSheetListPI : FrmSheetList {
        #region 构造函数
        /// <summary>
        /// default constructor  
        /// </summary>
        public FrmSheetListPI() {
            // These base-class fields tie the list to PI sheets; _transNo is later copied into the
            // query's TransNo.
            _transNo = SheetTransNo.PI;
            _BaseSheetBll = new PMSheetMasterBll();
            _domainModel = new t_pm_sheet_master();
            InitializeComponent();
        }
        #endregion

        #region 重载基类方法
        /// <summary>
        ///  初始化界面控件
        /// </summary>
        protected  override void InitControl()
        {
            // Reads the query window length from system parameter Query_Day under "000", passing
            // "30" as the third argument; for example, 30 sets the start date to 30 days before
            // today and the end date to today.
            int queryDays = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDays);
            ucdtEnd.DateValue = DateTime.Today;

            // Fills the branch filter with the current branch; the designer disables this control,
            // so it cannot be changed here.
            ucscBranch.Value = GVar.BranchNo;
        }

        /// <summary>
        ///  主表体控件设置
        /// </summary>
        protected  override  List<object> SetMasterSheetColumns() {
            // The approve_flag column is shown as a combo box filled from the system approve_flag
            // lookup, and sheet_amt is formatted as a price under the amount grant type.
            return new List<object> { 
                    new DataColumnParm("approve_flag","审核状态",100,ColumnControl.ComboBox,GPubClass.GetComboTableData("system","approve_flag")),
                    new DataColumnParm("sheet_no","单号",130,AlignmentMethod.Center), 
                    new DataColumnParm("branch_no","仓库编码"), 
                    new DataColumnParm("branch_name","仓库名称",150), 
                    new DataColumnParm("supcust_no","供应商"),
                    new DataColumnParm("sup_name","供应商名称",150),
                    new DataColumnParm("oper_id","操作员"),
                    new DataColumnParm("oper_name","操作员名称"),
                    new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.Center), 
                    new DataColumnParm("sheet_amt","单据金额",100,AlignmentMethod.Right, GlobalFormatType.DgvPrice,PriceGrantType.AmountPrice),
                    new DataColumnParm("other1","备注",200) };
        }

        /// <summary>
        /// 获取 ,查询对象参数设置 不用复写
        /// 分别取各个查询条件
        /// </summary>
        /// <returns>查询条件对象SheetQueryParamsEntity</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
            // 已审核 maps to "1", 未审核 to "0", and 全部 to string.Empty; 未审核 is checked by default in
            // the designer.
            string approveFlag;
            if (rdoEn.Checked)
                approveFlag = "1";
            else if (rdoUn.Checked)
                approveFlag = "0";
            else
                approveFlag = string.Empty;

            // Dates go through DateTime.ToString with the current culture. Text values are
            // trimmed. SheetAmt is the lower bound shown by the "单据金额 >=" label.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity {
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
            return entity;
        }

        #endregion

        /// <summary>
        /// CheckedChanged fires on both the radio being cleared and the one being set, so switching
        /// status runs QueryData once for each changed button.
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, EventArgs e) {
            QueryData();
        }

        private void rdoUn_CheckedChanged(object sender, EventArgs e) {
            QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e) {
            QueryData();
        }

    }
}
