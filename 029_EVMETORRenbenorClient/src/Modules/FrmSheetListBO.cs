/*
 * Sets up a sheet-list form for one transaction type by supplying FrmSheetList overrides. The
 * constructor fixes the transaction number, business-logic object and domain model; InitControl
 * sets the default date range; SetMasterSheetColumns defines the master grid columns; and
 * GetSqlWhereCondtions collects the filter controls into a SheetQueryParamsEntity.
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
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListBO : FrmSheetList
    {
        public FrmSheetListBO()
        {
            // These base-class fields are assigned before InitializeComponent runs.
            _transNo = SheetTransNo.BO;
            _BaseSheetBll = new FMCashMasterBll();
            _domainModel = new t_fm_cash_master();
            InitializeComponent();
        }

        protected override void InitControl()
        {
            //1：根据系统参数设置初始查询日期
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // The range is counted back from today using the Query_Day system parameter, with "30"
            // as the fallback value. For example, with the fallback, the start date is 30 days
            // before today and the end date is today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            List<DataColumnParm> aryDataColumn = new List<DataColumnParm>();
            // This column is a combobox filled from the system approve_flag lookup, so stored flag
            // codes appear as text.
            aryDataColumn.Add(new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.Combobox, GPubClass.GetComboTableData("system", 
                "approve_flag")));
            aryDataColumn.Add(new DataColumnParm("sheet_no", "单号", 130, AlignmentMethod.Center));
            aryDataColumn.Add(new DataColumnParm("oper_id", "操作员"));
            aryDataColumn.Add(new DataColumnParm("oper_name", "操作员名称"));
            aryDataColumn.Add(new DataColumnParm("oper_date", "操作日期", 120, AlignmentMethod.Center));
            // The amount is right-aligned and shown in the price format.
            aryDataColumn.Add(new DataColumnParm("sheet_amount", "单据金额", 100, AlignmentMethod.RightView, 
                GlobalFormatType.PriceAN, PriceGrantType.Single));
            aryDataColumn.Add(new DataColumnParm("memo", "备注", 200));
            return aryDataColumn;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string _approveFlag;
            // "Approved" sends "1" and "unapproved" (checked by default) sends "0". The "all"
            // option leaves the flag empty.
            if (rdoEn.Checked == true)
            {
                _approveFlag = "1";
            }
            else if(rdoUn.Checked == true)
            {
                _approveFlag = "0";
            }
            else
            {
                _approveFlag = string.Empty;
            }
            // The dates use DateTime.ToString(), so their text follows the current culture. The
            // sheet number and operator are trimmed, and the branch comes from GVar.
            SheetQueryParamsEntity _param = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = _approveFlag,
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString(),
                BranchNo = GVar.BranchNo
            };
            return _param;
        }
    }
}
