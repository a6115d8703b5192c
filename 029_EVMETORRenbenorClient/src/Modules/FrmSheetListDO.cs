/*
 * Lists sheets of the DO transaction type, with the same flow as the DI list. The constructors fix
 * the type and data objects, InitControl sets the default date range, SetMasterSheetColumns lays
 * out the grid, and GetSqlWhereCondtions builds a SheetQueryParamsEntity from the condition panel.
 * Unlike the DI list, the branch picker filters on the destination branch through D_branchNo. The
 * grid also shows the outgoing warehouse columns before the destination ones.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListDO : FrmSheetList
    {
        public FrmSheetListDO()
        {
            // These fields are assigned before InitializeComponent, so both constructors leave
            // them set.
            _transNo = SheetTransNo.DO; 
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }

        public FrmSheetListDO(string sheetNo)
            : this()
        {
            // The chained this() call has already run, so only the sheet number is added here.
            _sheetNo = sheetNo;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // sheet_amt is right-aligned, formatted as Amt4 and tagged with
            // PriceGrantType.SheetAmt. approve_flag is drawn as an image from the
            // "system"/"approve_flag" combo data.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag","审核状态", 100, ColumnType.Image, GPubClass.GetComboTableData("system","approve_flag")),
                new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center),
                new DataColumnParm("branch_no", "调出仓库编码", 100),
                new DataColumnParm("branch_name", "调出仓库名称", 150),
                new DataColumnParm("d_branch_no", "调入分店/仓库编码",150),
                new DataColumnParm("d_branch_name", "调入分店/仓库名称",180),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center),
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.Right, GlobalFormatType.Amt4, PriceGrantType.SheetAmt),
                new DataColumnParm("memo", "备注", 200)
            };
        }

        protected override void InitControl()
        {
            // The start date is Query_Day days before today, with "000" as the code and "30" as
            // the default. The end date is today.
            int day = Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string sApproveFlag = string.Empty;
            // rdoEn gives "1" and rdoUn gives "0". rdoAll, where neither of those is checked,
            // gives an empty flag.
            if (rdoEn.Checked)
                sApproveFlag = "1";
            else if (rdoUn.Checked)
                sApproveFlag = "0";
            else
                sApproveFlag = string.Empty;

            // Here ucscBranch feeds D_branchNo, not BranchNo. Text values are trimmed, and TransNo
            // carries the enum name "DO".
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = sApproveFlag,
                D_branchNo = this.ucscBranch.Value.Trim(),
                SheetNo = this.txtSheetNo.Text.Trim(),
                OperID = this.ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };
        }
    }
}
