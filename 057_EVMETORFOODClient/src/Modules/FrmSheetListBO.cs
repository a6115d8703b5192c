/*
 * Sets up the shared sheet-list form for BO sheets, using the cash-master business object and
 * model, by overriding the base form's hooks. InitControl presets the date range,
 * SetMasterSheetColumns defines the grid columns, and GetSqlWhereCondtions turns the condition
 * panel into query parameters.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListBO : EVMETOR.FOOD.Client.FormBase.FrmSheetList
    {
        public FrmSheetListBO()
        {
            _transNo = SheetTransNo.BO;
            _BaseSheetBll = new FMCashMasterBll();
            _domainModel = new t_fm_cash_master();

            InitializeComponent();
        }

        protected override void InitControl()
        {
            // The look-back days come from the "Query_Day" system parameter, with "30" as the
            // default. With 30, the start date is today minus 30 days and the end date is today,
            // replacing the designer's fixed dates.
            int dateDiff = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));

            ucdtStart.DateValue = DateTime.Today.AddDays(-dateDiff);
            ucdtEnd.DateValue = DateTime.Today;         
        }

        protected override List<object> SetMasterSheetColumns()
        {
            // The approval column shows as a combo box whose items come from the system
            // "approve_flag" lookup data.
            return new List<object>()
            {
                new DataColumnParm("approve_flag", "审核状态",100,ColumnControl.ComboBox,GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no", "单号",130,AlignmentMethod.MiddleCenter),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期",120,AlignmentMethod.MiddleCenter),
                new DataColumnParm("sheet_amount","单据金额",100,AlignmentMethod.MiddleRight,GlobalFormatType.Money),
                new DataColumnParm("memo", "备注",200)
            };
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag;

            // Approved maps to "1", unapproved to "0", and all to an empty flag. Unapproved is
            // checked by default.
            if (rdoEn.Checked)          //已审核
                approveFlag = "1";
            else if (rdoUn.Checked)     //未审核
                approveFlag = "0";
            else approveFlag = string.Empty;    //全部
           
            // The dates are sent as DateTime.ToString() text, so they use the current culture's
            // format.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString(),
                BranchNo = GVar.StockNo
            };
        }
    }
}
