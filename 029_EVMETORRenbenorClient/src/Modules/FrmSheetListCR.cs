/*
 * Configures the stocktake sheet list form: the constructor fixes the transaction code,
 * business-logic object and domain model that the FrmSheetList base works with. The overrides then
 * supply the pieces the base asks for: the default date range, the list columns, and a query
 * entity built from the condition panel controls.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 盘点单列表
    /// </summary>
    public partial class FrmSheetListCR : FrmSheetList
    {
        public FrmSheetListCR()
        {
            // These three assignments run before InitializeComponent, so the base form already has
            // its CR transaction code, check-master business object and model when the designer
            // controls are built.
            _transNo = SheetTransNo.CR;
            _BaseSheetBll = new IMCheckMasterBll();
            _domainModel = new t_im_check_master();
            InitializeComponent();
        }

        /// <summary>
        /// 初始化控件信息
        /// </summary>
        protected override void InitControl()
        {
            // The look-back span comes from the system parameter Query_Day, with "30" passed as
            // the default; with 30 on 2012-12-17 the start date becomes 2012-11-17.
            int timeRange = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-timeRange);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 设置单据列表的列
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // The approve_flag column is a combo box whose items come from the system approve_flag
            // table, so stored codes display as their text.
            return new List<DataColumnParm>
            {
                new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center),
                new DataColumnParm("branch_no", "仓库编码"),
                new DataColumnParm("branch_name", "仓库名称", 150),
                new DataColumnParm("check_no", "盘点批号", 150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center),
                new DataColumnParm("meno", "备注", 200)
            };
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates use the parameterless DateTime.ToString, which follows the current
            // culture's format. The three text filters are trimmed and passed without wildcards.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                BranchNo = ucBranchNo.Value.Trim(),
                CheckNo = ucCheckNo.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim()
            };
        }
    }
}
