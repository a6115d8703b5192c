/*
 * Sets up the direct transfer-out sheet list (titled 直调出库单) on the shared FrmSheetList base form.
 * The constructor stores transaction code DO, an IMSheetMasterBll and a t_im_sheet_master model in
 * inherited fields. The overrides supply the grid columns, the default date range and a
 * SheetQueryParamsEntity built from the designer's condition controls.
 */
using System;
using System.Collections.Generic;

using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListDO : FrmSheetList
    {
        /// <summary>
        /// 直调出库单列表
        /// </summary>
        public FrmSheetListDO()
            : base()
        {
            // These inherited fields are set before InitializeComponent runs. _transNo is later
            // sent as TransNo in each query this form builds.
            _transNo = SheetTransNo.DO;
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();

            this.InitializeComponent();
        }

        public FrmSheetListDO(string sheetNo)
            : this()
        {
            // this() runs first, so the transaction code, logic object and model are already in
            // place when the sheet number is stored.
            _sheetNo = sheetNo;
        }

        protected override List<object> SetMasterSheetColumns()
        {
            // The approve_flag column is a combo box filled from the system approve_flag table.
            // sheet_amt is right-aligned in money format under the retail-price grant type.
            return new List<object>() { 
                new EVMETOR.ExControls.DataColumnParm("approve_flag","审核状态",100,EVMETOR.ExControls.ColumnControl.ComboBox,GPubClass.GetComboTableData("system","approve_flag")),
                new EVMETOR.ExControls.DataColumnParm("sheet_no","单号",130,EVMETOR.ExControls.AlignmentMethod.Center),
                new EVMETOR.ExControls.DataColumnParm("branch_name","调出分店",150),
                new EVMETOR.ExControls.DataColumnParm("d_branch_name","调入分店"),
                new EVMETOR.ExControls.DataColumnParm("oper_id","操作员"),
                new EVMETOR.ExControls.DataColumnParm("oper_name","操作员名称"),
                new EVMETOR.ExControls.DataColumnParm("oper_date","操作日期",120,EVMETOR.ExControls.AlignmentMethod.Center),
                new EVMETOR.ExControls.DataColumnParm("sheet_amt","单据金额",100,EVMETOR.ExControls.AlignmentMethod.Right,EVMETOR.ExControls.GlobalFormatType.MONEY,EVMETOR.ExControls.PriceGrantType.RETAIL_PRICE),
                new EVMETOR.ExControls.DataColumnParm("memo","备注",200)
             };
        }

        protected override void InitControl()
        {
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // With Query_Day at 30, the range runs from today minus 30 days to today, both at
            // midnight.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag;
            // 已审核 maps to "1" and 未审核 to "0". Any other state, such as 全部, maps to an empty
            // string.
            if (this.rdoEn.Checked)
            {
                approveFlag = "1";
            }
            else if (this.rdoUn.Checked)
            {
                approveFlag = "0";
            }
            else
            {
                approveFlag = string.Empty;
            }
            // Dates are sent as DateTime.ToString text, so their format follows the current
            // culture. The destination branch filter comes from ucscBranch, and every text value
            // is trimmed.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                D_branchNo = this.ucscBranch.Value.Trim(),
                SheetNo = this.txtSheetNo.Text.Trim(),
                OperID = this.ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };
        }
    }
}
