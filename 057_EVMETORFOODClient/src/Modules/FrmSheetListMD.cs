/*
 * Lists sheets of transaction type MD, working as a subclass of FrmSheetList. The constructor sets
 * the base class's _transNo, _BaseSheetBll and _domainModel before InitializeComponent runs. The
 * three overrides then supply the default filter values, the grid columns and the query parameters
 * built from the filter controls.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListMD : FormBase.FrmSheetList
    {
        
        public FrmSheetListMD()
        {

            _transNo = SheetTransNo.MD;

            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }

        protected override void InitControl()
        {
            // The start date goes back the number of days in system parameter Query_Day, with "30"
            // as the default. For example, with 30 and today as the 31st, the range runs from the
            // 1st to the 31st.
            int queryday = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-queryday);
            ucdtEnd.DateValue = System.DateTime.Today;

            ucSCBranch.Value = GVar.BranchNo;
            ucSCBranch.ObjName = GVar.BranchName;

        }

        protected override List<object> SetMasterSheetColumns()
        {
            return new List<object>()
            {
                new DataColumnParm("sheet_no","单号",130,AlignmentMethod.Center),
                new DataColumnParm("d_branch_name", "调入分店"),
                new DataColumnParm("branch_name", "调出分店"),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center),
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.ImportPrice),
                new DataColumnParm("memo", "备注", 200),    
            };
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are passed as DateTime.ToString(), which uses the current culture's
            // format. The same branch code fills both BranchNo and D_branchNo.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                BranchNo = ucSCBranch.Value.Trim(),
                D_branchNo = ucSCBranch.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                TransNo = _transNo.ToString()
            };
        }

    }
}
