/*
 * Query form for wholesale sales sheets, built on FrmSheetList and fixed to the SO transaction
 * code. The constructor sets the base class's transaction code, business layer and model, then
 * builds the controls. InitControl fills the default date range and branch. The two column methods
 * describe the master and detail grids. GetSqlWhereCondtions turns the condition controls into a
 * SheetQueryParamsEntity. Changing the approval radio buttons reruns QueryData, which picks up
 * that filter through the same method.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;
using Newtonsoft.Json;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 批发单查询
    /// </summary>
    public partial class FrmSheetListSO : FrmSheetList
    {
        /// <summary>
        /// 批发单查询
        /// </summary>
        public FrmSheetListSO()
        {
            // These base fields are set before InitializeComponent; _transNo is later sent as
            // TransNo in every query built by GetSqlWhereCondtions.
            _transNo = SheetTransNo.SO;
            _BaseSheetBll = new WMSheetMasterBll();
            _domainModel = new t_wm_sheet_master();
            InitializeComponent();
        }

        /// <summary>
        /// 初始化查询条件控件
        /// </summary>
        protected override void InitControl()
        {
            //开始时间
            int resetDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // The look-back length comes from system parameter Query_Day, default "30"; with 30, a
            // start on today at midnight becomes midnight thirty days earlier.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-resetDay);
            //结束时间
            ucdtEnd.DateValue = System.DateTime.Today;

            // The branch defaults to the current GVar.BranchNo, and the designer sets isEnable and
            // isButtonEnable to false on this control, so the query stays on that branch.
            ucscBranch.Value = GVar.BranchNo;
        }

        /// <summary>
        /// 设置数据列格式
        /// </summary>
        protected override List<object> SetMasterSheetColumns()
        {
            // Each entry gives the field name, caption, then optional width, alignment, display
            // format and price grant; sheet_amt is shown as money under the Wholesale grant.
            return new List<object>(){
                new DataColumnParm("sheet_no",      "单号",     130,AlignmentMethod.Center  ),
                new DataColumnParm("branch_no",     "仓库编码"   ),
                new DataColumnParm("branch_name",   "仓库名称",150   ),
                new DataColumnParm("supcust_no",    "客户"    ),
                new DataColumnParm("sup_name",      "客户名称",150 ),
                new DataColumnParm("oper_id",       "操作员"   ),
                new DataColumnParm("oper_name",     "操作员名称" ),
                new DataColumnParm("oper_date",     "操作日期",120,AlignmentMethod.Center),
                new DataColumnParm("sheet_amt",     "单据金额", 100,AlignmentMethod.Right,GlobalFormatType.FmtMoneyStr,PriceGrantType.Wholesale),
                new DataColumnParm("memo",          "备注",   200)
            };
        }
        /// <summary>
        /// 设置数据列格式
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            // Cost columns valid_price and sub_amt are tied to the Buy grant, while the selling
            // price column num3 is tied to the Sale grant.
            return new List<object>(){
                new DataColumnParm("item_no",       "款号",     150   ),
                new DataColumnParm("item_rem",      "助记码"    ),
                new DataColumnParm("item_name",     "品名",    150,AlignmentMethod.Center),
                new DataColumnParm("item_clsname",  "类别"    ),
                new DataColumnParm("real_qty",      "数量",     100,AlignmentMethod.Right),
                new DataColumnParm("unit_no",       "单位"    ),
                new DataColumnParm("valid_price",   "进价",     100,AlignmentMethod.Right,GlobalFormatType.FmtPriceStr,PriceGrantType.Buy),
                new DataColumnParm("num3",          "售价",     100,AlignmentMethod.Right,GlobalFormatType.FmtPriceStr,PriceGrantType.Sale),
                new DataColumnParm("sub_amt",       "进价金额",  100,AlignmentMethod.Right,GlobalFormatType.FmtMoneyStr,PriceGrantType.Buy),
                new DataColumnParm("other1",        "备注")
            };
        }

        #region 查询条件
        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Approved maps to "1", unapproved to "0", and the default All button leaves the flag
            // as an empty string.
            string appFlag;
            if (rdoEn.Checked)
                appFlag = "1";
            else if (rdoUn.Checked)
                appFlag = "0";
            else
                appFlag = string.Empty;

            // Dates are passed as DateTime.ToString text in the current culture. The amount
            // threshold is the decimal value of a box that starts at "0.00".
            SheetQueryParamsEntity sqPara
                = new SheetQueryParamsEntity() { BeginDate = ucdtStart.DateValue.ToString(),
                    EndDate = ucdtEnd.DateValue.ToString(),
                    ApproveFlag = appFlag,
                    BranchNo = ucscBranch.Value.Trim(),
                    SupcustNo = ucscSupcustNo.Value.Trim(),
                    SheetNo = this.txtSheetNo.Text.Trim(),
                    OperID = ucscOperNo.Value.Trim(),
                    SheetAmt = txtSheetAmt.DecValue,
                    TransNo = _transNo.ToString()};
            return sqPara;
        }


        #endregion

        #region 事件
        /// <summary>
        /// Each approval radio handler reruns the query, so the list follows the new flag without
        /// pressing the query button.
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
    }
}
