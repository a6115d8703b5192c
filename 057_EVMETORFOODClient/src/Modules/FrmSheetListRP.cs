/*
 * Configures the generic sheet-list form for RP sheets by plugging an RP transaction type, an RP
 * business-logic object and an RP domain model into FrmSheetList. Its overrides supply the
 * FrmSheetList hooks: InitControl sets the default date range, SetMasterSheetColumns defines the
 * master grid, and GetSqlWhereCondtions turns the condition controls into query parameters. The
 * three radio-button handlers re-run QueryData whenever the approval filter changes.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL ;
using EVMETOR.FOOD.Common ;
using EVMETOR.FOOD.Client.UControls ;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListRP : FormBase.FrmSheetList
    {
        public FrmSheetListRP()
        {
            // 授权类型
            _transNo = SheetTransNo.RP;
            _BaseSheetBll = new FMRecpayMasterBll();
            // 初始化领域模型
            _domainModel = new t_fm_recpay_master();
            InitializeComponent();
        }

        /// <summary>
        ///  初始化查询条件
        /// </summary>
        protected override void InitControl()
        {
            // The look-back window comes from system parameter Query_Day, with "30" as its default
            // text. For example, a value of 30 makes the range run from today minus 30 days to
            // today.
            int queryDayCount = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // These values replace the fixed dates set in the designer.
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDayCount);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override List<object> SetMasterSheetColumns()
        {
            // Nine master columns. approve_flag is shown through a combo box filled from the
            // system approve_flag lookup, and sheet_amt is formatted as money and tied to the
            // cost-price grant type.
            return new List<object>
            {
                //主表-9列
                new DataColumnParm("approve_flag", "审核状态", 100,
                                           ColumnControl.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no", "单号", 130, 
                                           AlignmentMethod.Left),
                new DataColumnParm("supcust_no", "客户编码"),
                 new DataColumnParm("sup_name", "客户名称", 150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120,
                                           AlignmentMethod.Left),
                new DataColumnParm("sheet_amt", "单据金额", 100, 
                                           AlignmentMethod.Right, GlobalFormatType.FriMoneyType3,PriceGrantType.CostPriceGrant),
                new DataColumnParm("memo", "备注", 200), 
            };
        }

        /// <summary>
        /// 获取头表查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag;
            // rdoEn is checked first, then rdoUn. If neither is checked, the all option is in
            // effect and an empty flag is sent.
            if (rdoEn.Checked)
            {
                //已审核
                approveFlag = "1";
            }
            else if (rdoUn.Checked)
            {
                //未审核
                approveFlag = "0";
            }
            else
            {
                //全部
                approveFlag = string.Empty;
            }
            // Dates are sent as DateTime.ToString() text, while the customer, sheet number and
            // operator values are trimmed.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                SupcustNo = ucCustom.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };

        }

        /// <summary>
        /// CheckedChanged is raised both when a button becomes checked and when it becomes
        /// unchecked, so this handler runs on either change.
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
