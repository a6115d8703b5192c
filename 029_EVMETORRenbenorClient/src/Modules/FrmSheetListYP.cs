/*
 * Fills in hooks of the base sheet list form for one transaction type. The constructor sets the
 * transaction number, business-logic object and domain model before building the controls.
 * InitControl presets the date range and warehouse. SetMasterSheetColumns describes the master
 * grid columns. GetSqlWhereCondtions packs the condition panel values into a query entity.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListYP : Client.FormBase.FrmSheetList
    {

        public FrmSheetListYP()
        {
            _transNo = (SheetTransNo)20;//盘点(录入)
            _BaseSheetBll = new IMCheckRecordMasterBll();
            _domainModel = new EVMETOR.Renbenor.Model.t_im_checkrecord_master();
            InitializeComponent();
        }

        protected override void InitControl()
        {
            // The lookback length comes from system parameter Query_Day under "000", with "30" as
            // the fallback text.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // With 30 days, a start of today minus 30 days and an end of today covers the past
            // month.
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
            ucBranchNo.RealValue = GVar.BranchNo;


        }


        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            return new List<DataColumnParm>() 
            { 
                new DataColumnParm("sheet_no", "单号", 130,AlignmentMethod.CENTER),
                new DataColumnParm("branch_no","仓库编码"),
                new DataColumnParm("branch_name", "仓库名称",150),
                new DataColumnParm("oper_id","操作员"),
                new DataColumnParm("oper_name","操作员名称"),
                new DataColumnParm("oper_date", "操作日期",120,AlignmentMethod.CENTER),
                new DataColumnParm("memo", "备注",200)
            };
        }

        /// <summary>
        /// 根据具体功能过滤查询单据的条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sheetQuery = new SheetQueryParamsEntity();
            // The dates are sent as text, so DateTime.ToString formats them with the current
            // culture.
            sheetQuery.BeginDate = ucdtStart.DateValue.ToString();
            sheetQuery.EndDate = ucdtEnd.DateValue.ToString();
            // Every query carries the fixed approve flag "0", whatever the other conditions are.
            sheetQuery.ApproveFlag = "0";
            sheetQuery.BranchNo = ucBranchNo.Value.Trim();
            sheetQuery.SheetNo = txtSheetNo.Text.Trim();
            return sheetQuery;
        }
    }
}
