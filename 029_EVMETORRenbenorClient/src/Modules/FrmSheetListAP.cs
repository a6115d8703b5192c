/*
 * Sets up the list screen for inter-store transfer request sheets by overriding hooks of the base
 * sheet-list form. The constructors fix the transaction type, business object and domain model.
 * The overrides supply the master grid columns, the default date range and the query filters.
 * GetSqlWhereCondtions turns the condition panel's dates, approval radios, branch, sheet number
 * and operator into one query entity.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListAP : EVMETOR.Renbenor.Client.FormBase.FrmSheetList
    {
        public FrmSheetListAP()
        {
            _transNo = SheetTransNo.AP;
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();
        }

        public FrmSheetListAP(string sheetNo)
            : this()
        {
            // The sheet number is stored only after the parameterless constructor has run, so the
            // type, model and controls are already set up.
            _sheetNo = sheetNo;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // The two flag columns are combo boxes filled from lookup data, and sheet_amt uses the
            // amount format tied to a price grant type.
            var dcp = 
                #region 模板
                new List<DataColumnParm>{
                    new DataColumnParm("approve_flag", "审核状态", 100,ColumnType.COMBOBOX, GPubClass.GetComboTableData("system", "approve_flag")),
                    new DataColumnParm("other_appr_flag", "审批意见", 100,ColumnType.COMBOBOX, GPubClass.GetComboTableData("t_im_sheet_master", "other_appr_flag")),
                    new DataColumnParm("sheet_no", "单号", 130,AlignmentMethod.MiddleCenter),
                    new DataColumnParm("d_branch_no", "申请仓库编码", 100),
                    new DataColumnParm("d_branch_name", "申请仓库名称", 150),
                    new DataColumnParm("branch_no", "发货分店编码", 100),
                    new DataColumnParm("branch_name", "发货分店名称", 150),
                    new DataColumnParm("oper_id", "操作员"),
                    new DataColumnParm("oper_name", "操作员名称"),
                    new DataColumnParm("oper_date", "操作日期", 120,AlignmentMethod.MiddleCenter),
                    new DataColumnParm("sheet_amt", "单据金额",100,AlignmentMethod.MiddleRight,GlobalFormatType.AmountFormat,PriceGrantType.confine_amount_price),
                    new DataColumnParm("memo", "备注",200)
                };
            #endregion
            return dcp;
        }

        protected override void InitControl()
        {
            // Query_Day falls back to "30", so by default the range runs from today minus 30 days
            // through today.
            int iQueryDay = SIString.TryInt( GCommonBll.GetSysParm("000","Query_Day","30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iQueryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Approved maps to "1" and unapproved to "0"; "all", or no radio checked, gives an
            // empty flag. The designer checks rdoUn, so the first query lists unapproved sheets.
            string sApprove;
            if (rdoEn.Checked)
            {
                sApprove = "1";
            }
            else if (rdoUn.Checked)
            {
                sApprove = "0";
            }
            else
            {
                sApprove = string.Empty;
            }
            // The dates are sent as DateTime.ToString(), which uses the current culture's format,
            // and the text inputs are trimmed.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ApproveFlag = sApprove,
                BranchNo = ucscBranch.Value.Trim(),
                SheetNo = txtSheetNo.Text.Trim(),
                OperID = ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString()
            };

          }
        protected override void InitSheet()
        {
            base.InitSheet();
            // The column is looked up by the name set in SetMasterSheetColumns. It stays visible
            // only when part_approve_in_hq is "1", so with the default "0" it is hidden.
            if(GCommonBll.GetSysParm("000","part_approve_in_hq","0")!="1"){
             dgvMaster.Columns["other_appr_flag"].Visible=false;
            }
        }
    }
}
