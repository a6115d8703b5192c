/*
 * Sets up the FrmSheetList base for direct-transfer inbound sheets. The constructors choose the DI
 * transaction number, the master-sheet business object and its model, then build the controls. The
 * overrides give the grid columns, the default date range, and the filter values collected from
 * the condition panel into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using System.Collections.Generic;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListDI
    {
        #region 构造函数及重载方法
        public FrmSheetListDI()
        {
            // These fields are set before InitializeComponent, so they already hold their values
            // when the designer controls are created.
            _transNo = SheetTransNo.DI;
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            

            InitializeComponent();
        }

        public FrmSheetListDI(string sheetNo)
            : this()
        {
            // Runs after the parameterless constructor through this(), so the DI setup stays and
            // only the sheet number is added.
            _sheetNo = sheetNo;
        }

        /// <summary>
        /// 设置主表的显示列，供子类重写
        /// </summary>
        protected override List<object> SetMasterSheetColumns()
        {
            List<object> objs = new List<object>();
            // The approve flag is shown as a combo box filled from the system approve_flag lookup,
            // not as a raw code.
            objs.Add(new DataColumnParm("approve_flag", "审核状态", 100, ColumnControl.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")));
            objs.Add(new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.CenterCenter));
            objs.Add(new DataColumnParm("d_branch_name", "调入分店", 150));
            objs.Add(new DataColumnParm("branch_name", "调出分店"));
            objs.Add(new DataColumnParm("oper_id", "操作员"));
            objs.Add(new DataColumnParm("oper_name", "操作员名称"));
            objs.Add(new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.CenterCenter));
            objs.Add(new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.RightCenter, GlobalFormatType.Money4, PriceGrantType.ScmAmtCostDecimal));
            objs.Add(new DataColumnParm("memo", "备注", 200));
            return objs;
        }
        /// <summary>
        /// 初始化界面控件，供子类重写
        /// </summary>
        protected override void InitControl()
        {
            // Query_Day falls back to "30": with 30, on the 15th the start date is 30 days earlier
            // and the end date is today. These values replace the designer's fixed dates.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Checking 已审核 gives "1" and 未审核 gives "0". 全部 matches neither, so the flag is empty.
            string approveFlag;
            if (rdoEn.Checked == true)
            {
                approveFlag = "1";
            }
            else if (rdoUn.Checked == true)
            {
                approveFlag = "0";
            }
            else
            {
                approveFlag = string.Empty;
            }
            // The receiving branch is always the current GVar.BranchNo. The branch picker only
            // filters the sending branch.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                BranchNo = ucscBranch.Value.Trim(),
                D_branchNo = GVar.BranchNo,//不能跨分店查询
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };
        }
        #endregion
    }
    
}
