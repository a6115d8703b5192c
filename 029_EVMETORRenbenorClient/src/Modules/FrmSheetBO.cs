/*
 * A cash-fee sheet form built on the shared FrmSheet base: the constructor sets the transaction
 * code, the entity and the BLL the base works with. InitSheetMaster either loads a saved sheet or
 * builds a fresh master, sets which controls can be edited, and fills the header controls and the
 * detail grid. Editing a fee code in the grid looks up its default amount and memo. The validation
 * and Get*EntityData overrides turn the header controls and grid rows into a master entity and
 * detail entities. tlMain_Print passes the grid table and header values to the print template.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetBO : EVMETOR.Renbenor.Client.FormBase.FrmSheet
    {
        #region "构造函数"
        public FrmSheetBO()
            : base()
        {
            // Field initializers in the designer part run before this body, so _fmSheetMasterBll
            // already exists here. The base class and this class therefore share one BLL instance
            // through _baseSheetBll.
            _transNo = SheetTransNo.BO;
            _domainModel = new t_fm_cash_master();
            _baseSheetBll = _fmSheetMasterBll;
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the default constructor so the controls are built first, then stores the sheet
        /// number that InitSheetMaster will try to load.
        /// </summary>
        public FrmSheetBO(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }
        #endregion

        #region "抽象方法的实现"
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            // The fee column is a combo box whose items come from the payment-info table for cash
            // details.
            DataTable dtCode = _payInfoBll.GetData(PayInfoType.CashDetail);
            return new List<DataColumnParm>()
            {
                new DataColumnParm("pay_way", "费用",150, ColumnType.Combox,dtCode),
                new DataColumnParm("fee_amount","金额",100,AlignmentMethod.Right, true, GlobalFormatType.PriceFormat,PriceGrantType.None,true,false),
                new DataColumnParm("memo","备注",150,AlignmentMethod.Left,false)
            };
        }

        /// <summary>
        /// 初始化单据数据
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_fm_cash_master master;
            // When no saved sheet matches _sheetNo (for example a new form with no number), master
            // is null and the sheet is treated as new.
            master = _fmSheetMasterBll.GetEntity(_sheetNo) as t_fm_cash_master;
            if (master == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = master.sheet_no;
                // An approve_flag of "1" opens the sheet read-only as approved. Any other value
                // opens it as saved and editable.
                _sheetState = master.approve_flag == "1" ? SheetState.Approved : SheetState.Save;
                _domainModel = master;
            }
            switch (_sheetState)
            {
                case SheetState.New:
                    // The new master is local to this method and is not stored in _domainModel, so
                    // GetMasterEntityData builds a separate entity when the sheet is saved.
                    master = new t_fm_cash_master();
                    master.trans_no = _transNo.ToString();
                    master.oper_date = DateTime.Now;
                    master.oper_id = Global.GOper.OperId;
                    master.sheet_no = String.Empty;
                    master.confirm_man = "";
                    master.work_date = null;
                    master.branch_no = Global.GVar.BranchNo;
                    master.branch_name = Global.GVar.BranchName;
                    master.oper_branch = Global.GVar.StockNo;
                    break;
                case SheetState.Save:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    // Approved sheets lock the payment, consigner and memo inputs and make the
                    // grid read-only with whole-row selection.
                    uctlSheetNo.Enabled = true;
                    uctlSheetNo.isReadOnly = true;
                    ucPayWay.Enabled=false;
                    ucConsigner.Enabled = false;
                    txtMemo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            SetSheetControlsState();
            // Set after SetSheetControlsState so an approved sheet's master panel stays enabled,
            // while the inputs disabled above stay locked.
            if (_sheetState == SheetState.Approved)
            {
                pnlMasterInfo.Enabled = true;
            }
            // Hides the detail toolbar item at position 2 by index, so it depends on the toolbar's
            // item order.
            tlDetailList.Items[2].Visible = false;

            // Null values are turned into empty strings here so that the Trim call and the grid
            // lookup below always get a string.
            if (string.IsNullOrEmpty(master.sheet_no))
            {
                master.sheet_no=string.Empty ;
            }
            if (string.IsNullOrEmpty(master.branch_no))
            {
                master.branch_no = string.Empty;
            }
            uctlSheetNo.Value = master.sheet_no;
            ucPayWay.RealValue =  SIString.TryStr(master.pay_way);
            ucInBranch.RealValue = master.branch_no ;
            ucConsigner.RealValue = master.order_man;
            txtMemo.Text = master.memo;
            uctvOperId.Value = master.oper_id.Trim();
            uctvOperDate.Value = master.oper_date.ToString();
            uctvConfirmMan.Value = master.confirm_man.Trim();
            uctvWorkDate.Value = master.work_date.ToString();
            // A new sheet has an empty number, so the grid is bound to whatever the BLL returns
            // for an empty sheet number, and one blank row is then added.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(master.sheet_no.Trim());
            if (_sheetState == SheetState.New)
            {
                AddNewRow();
            }
        }
        #endregion

        #region "控件事件处理"
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header row, which has no data to check.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewColumn col = dgvDetail.Columns[e.ColumnIndex];
            DataRowView row = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            //检查数据
            if (!MasterDataValiad())
            {
                // If the master check fails, for example because no branch is set, the edit is
                // undone by writing _backUpData back into the cell.
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (col.Name)
            {
                case "pay_way":
                    string code = SIString.TryStr(row["pay_way"]);
                    BDPaymentInfoDal paydal = new BDPaymentInfoDal();
                    // A fee code that matches exactly one payment-info row fills in its rate as
                    // the amount and its pay_memo as the memo. If there are zero or two rows, the
                    // amount is set to 0 and the memo is cleared.
                    DataTable dtBefore= paydal.GetPayInfo("6",code);
                    if (dtBefore!=null&&dtBefore.Rows.Count == 1)
                    {
                        row["fee_amount"] = SIString.TryDec(dtBefore.Rows[0]["rate"]);
                        row["memo"] = SIString.GetString(SIString.TryStr(dtBefore.Rows[0]["pay_memo"]),100);
                    }
                    else
                    {
                        row["fee_amount"] = 0d;
                        row["memo"] = string.Empty;
                    
                    }
                    break;
                case "memo":
                    // A typed memo goes through the same GetString limit of 100 as the memo taken
                    // from the lookup.
                    string memo = SIString.GetString(SIString.TryStr(row["memo"]), 100);
                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = memo;
                    break;
            }

            // Every accepted edit marks the sheet as changed and updates the grid's summary row.
            _isChange = true;
            dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
        }
        #endregion

        #region "protected override void 虚拟方法的重写"
        /// <summary>
        /// 主表数据验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            //验证所有控件的值正确后再进行赋值
            ucConsigner.CheckData();
            // Returns false only when the branch is empty. An empty payment way is not an error
            // and is silently set to "RPA" in the control.
            if (string.IsNullOrEmpty(ucInBranch.Value) )
            {
                MsgBox.Show("请选择本机构！");
                return false;
            }
            if (string.IsNullOrEmpty(ucPayWay.Value))
            {
                ucPayWay.RealValue = "RPA";
            }
            return true;
        }

        protected override bool DetailDataValiad()
        {
            #region 判断是否选择费用
            bool isValid = false;
            // The loop does not stop at the first match. A single row with a fee code is enough
            // for the sheet to pass.
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count;i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["pay_way"].ToString()))
                {
                    isValid = true;
                }
            }
            if (!isValid)
            {
                MsgBox.Show("请选择一条记录");
            }
            return isValid;
            #endregion
        }

        protected override IEntity GetMasterEntityData()
        {
            // Commits any cell still being edited. AcceptChanges then removes rows deleted through
            // DefaultView.Delete, so they are left out of the sum and the detail list.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_fm_cash_master master;
            if (_sheetState == SheetState.New)
            {
                master = new t_fm_cash_master();
            }
            else
            {
                // Saved or approved sheets reuse the entity loaded in InitSheetMaster, so fields
                // not set below, such as sheet_no and confirm_man, keep their loaded values.
                master = (t_fm_cash_master)_domainModel;
            }
            master.account_no = "";
            master.trans_no = _transNo.ToString();
            master.branch_no = ucInBranch.Value;
            master.pay_way =SIString.TryStr(ucPayWay.Value);
            master.order_man = ucConsigner.Value;
            master.memo = txtMemo.Text.Trim();
            // The amount is summed from the grid's fee_amount column. For example, rows of 10.00
            // and 5.50 give a sheet_amount of 15.50.
            master.sheet_amount = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(fee_amount)",""));
            // A blank flag becomes "0". A loaded flag, including "1", is kept.
            if (String.IsNullOrEmpty(master.approve_flag))
            {
                master.approve_flag = "0";
            }
            // The operator, date and operating branch are overwritten with the current user and
            // time on every call.
            master.oper_id = Global.GOper.OperId;
            master.oper_date = DateTime.Now;
            master.oper_branch = Global.GVar.StockNo;
            return master;
        }

        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_fm_cash_master master = (t_fm_cash_master)masterEntity;
            List<IEntity> lst = new List<IEntity>();
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count;i++)
            {
                t_fm_cash_detail detail;
                // Rows without a fee code are skipped, which matches DetailDataValiad's rule that
                // at least one row must have one.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["pay_way"].ToString()))
                {
                    detail = new t_fm_cash_detail
                    {
                        sheet_no = master.sheet_no,
                        fee_code = dgvDetail.DtSource.Rows[i]["pay_way"].ToString(),
                        fee_amount =SIString.TryDec(dgvDetail.DtSource.Rows[i]["fee_amount"].ToString()),
                        memo =SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"])
                    };
                    lst.Add(detail);
                }
            }
            return lst;
        }
        #endregion

        #region "抽象方法重写"
        /// <summary>
        /// 删除选择单条明细
        /// </summary>
        /// 
        protected override void tlDetailList_DelRow(object sender, EventArgs e)
        {
            // Approved sheets ignore delete requests.
            if (_sheetState == SheetState.Approved)
            {
                return;
            }
            if (!dgvDetail.Focused)
            {
                dgvDetail.Focus();
            }
            if (dgvDetail.CurrentCell != null)
            {
                // A cell still in edit mode blocks deletion, so uncommitted input is not lost
                // along with its row.
                if (dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }
                dgvDetail.DtSource.DefaultView.Delete(dgvDetail.CurrentRow.Index);
            }
            // After a deletion that leaves more than one row, focus moves to the fee cell of the
            // last row, as long as that column exists and is visible.
            if (dgvDetail.RowCount > 1 && dgvDetail.Columns.Contains("pay_way") && dgvDetail.Columns["pay_way"].Visible)
            {
                dgvDetail.CurrentCell = dgvDetail["pay_way", dgvDetail.RowCount - 1];
            }
            dgvDetail.RecalculateSummary();
            _isChange = true;
        }


        protected override void SetSheetControlsState()
        {
            base.SetSheetControlsState();
            // Hides the POS print, scan, copy and get-in/get-out items after the base has set its
            // own toolbar state.
            tlMain.Items["tliPosPrint"].Visible = false;
            tlDetailList.Items["detail_scan"].Visible = false;
            tlDetailList.Items["detail_copy"].Visible = false;
            tlDetailList.Items["detail_getin"].Visible = false;
            tlDetailList.Items["detail_getout"].Visible = false;
        }

        #endregion

        #region 打印报表

        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = Client.Template.PrintSheetTypeEnum.SheetBO;
            Dictionary<string, object> Params = new Dictionary<string, object>();
            #region 打印参数（单头，单尾的值）
            //打印单据数据集与单据类型

            Params.Add("ItemTable", dgvDetail.DtSource);

            //单头
            Params.Add("sheet_no", uctlSheetNo.Value);
            // Any state other than Save prints as approved.
            Params.Add("sheet_status", (_sheetState == SheetState.Save ? "已保存" : "已审核"));
            Params.Add("print_title", "门店费用单");
            // Code and name fields are printed as "code[name]".
            Params.Add("PayWayType", ucPayWay.Value + "[" + ucPayWay.ObjName + "]");
            //单尾
            Params.Add("consigner", ucConsigner.Value + "[" + ucConsigner.ObjName.Trim() + "]");
            Params.Add("inBranch", ucInBranch.Value + "[" + ucInBranch.ObjName.Trim() + "]");
            Params.Add("memo", txtMemo.Text.Trim());
            Params.Add("operatorName", uctvOperId.Value);
            // The operator date shown in the control is parsed back and reformatted as yyyy-MM-dd
            // HH:mm:ss.
            Params.Add("oper_date", System.DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            Params.Add("confirm_man", uctvConfirmMan.Value);
            // A null work_date was shown as an empty string (Nullable ToString), so it prints as
            // empty instead of being parsed.
            Params.Add("work_date", uctvWorkDate.Value == "" ? "" : System.DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            #endregion
            _printInitData.ParamterValues = Params;

            PrintSheet2.PrintSheet(_printInitData);
        }
        #endregion
    }
}
