/*
 * Lists sheets of the DI transaction type. The constructors bind the form to SheetTransNo.DI and
 * to an IMSheetMasterBll and t_im_sheet_master pair. InitControl seeds the date range from a
 * system parameter. GetSqlWhereCondtions turns the condition panel's date pickers, approval radio
 * buttons, outgoing-branch picker, sheet number box and operator picker into a
 * SheetQueryParamsEntity. SetMasterSheetColumns supplies the grid layout and shows the approval
 * flag as an image column.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListDI : FrmSheetList
    {
        public FrmSheetListDI()
        {
            // These three fields are set before InitializeComponent, and both constructors pass
            // through here.
            _transNo = SheetTransNo.DI; 
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }

        public FrmSheetListDI(string sheetNo)
            : this()
        {
            // The chained this() call runs first, so the sheet number is stored on a fully set-up
            // form.
            _sheetNo = sheetNo;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            return new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag","审核状态", 100, ColumnType.Image, GPubClass.GetComboTableData("system","approve_flag")),
                new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center),
                new DataColumnParm("d_branch_no", "调入仓库编码", 100),
                new DataColumnParm("d_branch_name", "调入仓库名称", 100),
                new DataColumnParm("branch_no", "调出分店编码",100),
                new DataColumnParm("branch_name", "调出分店名称",100),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center),
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.Right,GlobalFormatType.Amt4, PriceGrantType.SheetAmt),
                new DataColumnParm("memo", "备注", 200)
            };
        }

        protected override void InitControl()
        {
            // The look-back window in days comes from Query_Day under "000" and defaults to "30".
            // With 30, a run on 31 March starts the range on 1 March.
            int day = Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string sApproveFlag = string.Empty;
            // rdoEn maps to "1" and rdoUn to "0". Any other state, such as rdoAll checked, leaves
            // the flag empty.
            if (rdoEn.Checked)
                sApproveFlag = "1";
            else if (rdoUn.Checked)
                sApproveFlag = "0";
            else
                sApproveFlag = string.Empty;

            // Dates are sent as DateTime.ToString() in the current culture. The branch picker
            // fills BranchNo, and TransNo is the enum name of _transNo.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = sApproveFlag,
                BranchNo = this.ucscBranch.Value.Trim(),
                SheetNo = this.txtSheetNo.Text.Trim(),
                OperID = this.ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };
        }
        protected override void Dispose(bool disposing)
        {
            // Releases the container that owns the controls built with this.components, then lets
            // the base form dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
