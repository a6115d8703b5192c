/*
 * Sets up the payment sheet list (titled 缴款单) on the FrmSheetList base form, storing transaction
 * code JK, a JKSheetMasterBll and a t_rm_payin_master model in inherited fields. Its overrides
 * give the grid columns, the default date range and the query filters. The branch filter is not
 * picked by the user but taken from GVar.StockNo.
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
    public partial class FrmSheetListJK : FrmSheetList
    {
        /// <summary>
        /// 缴款单列表
        /// </summary>
        public FrmSheetListJK()
            : base()
        {
            // These fields are set before InitializeComponent, and _transNo is copied into TransNo
            // of each query.
            _transNo = SheetTransNo.JK;
            _BaseSheetBll = new JKSheetMasterBll();
            _domainModel = new t_rm_payin_master();

            InitializeComponent();
        }

        protected override void InitControl()
        {
            // SIString.TryInt converts the Query_Day system parameter text. With 30, the start
            // date is today minus 30 days and the end date is today.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override List<object> SetMasterSheetColumns()
        {
            // sheet_amt is right-aligned with the Money grant type. approve_flag is a combo box
            // fed by the system approve_flag table.
            return new List<object>() { 
                new EVMETOR.ExControls.DataColumnParm("sheet_no","单号",130,EVMETOR.ExControls.AlignmentMethod.Center),
                new EVMETOR.ExControls.DataColumnParm("branch_no","分店编码",100),
                new EVMETOR.ExControls.DataColumnParm("branch_name","分店名称",120),
                new EVMETOR.ExControls.DataColumnParm("oper_id","操作员",100),
                new EVMETOR.ExControls.DataColumnParm("oper_name","操作员名称",120),                
                new EVMETOR.ExControls.DataColumnParm("oper_date","操作日期",100,EVMETOR.ExControls.AlignmentMethod.Center),
                new EVMETOR.ExControls.DataColumnParm("sheet_amt","单据金额",80,EVMETOR.ExControls.AlignmentMethod.Right,EVMETOR.ExControls.PriceGrantType.Money),                
                new EVMETOR.ExControls.DataColumnParm("approve_flag","审核状态",80,EVMETOR.ExControls.ColumnControl.ComboBox,GPubClass.GetComboTableData("system","approve_flag")),
                new EVMETOR.ExControls.DataColumnParm("memo","备注",200)
             };
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string approveFlag;
            // A checked 已审核 gives "1" and 未审核 gives "0". Otherwise, as when 全部 is chosen, the flag
            // is empty.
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
            // BranchNo comes from GVar.StockNo, not from a control. The date values are sent as
            // culture-dependent DateTime.ToString text, and the sheet number and operator are
            // trimmed.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = approveFlag,
                SheetNo = this.txtSheetNo.Text.Trim(),
                OperID = this.ucscOperNo.Value.Trim(),
                TransNo = _transNo.ToString(),
                BranchNo = GVar.StockNo
            };
        }
    }
}
