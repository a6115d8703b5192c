/*
 * Drives the customer settlement sheet. Choosing a customer loads that customer's open vouchers
 * into the detail grid. The user then either ticks and edits rows, or types a total into the
 * amount box to have it spread across the rows. The inherited sheet base calls the overridden
 * hooks to load a sheet, validate master and detail data, build the master and detail entities for
 * saving, check data before approval and print. The field supcust_no remembers the last accepted
 * customer so a rejected choice can be rolled back, and the amount checks keep sheet_amt plus
 * other_amt within each row's outstanding not_amt.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Template;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetRP : Client.FormBase.FrmSheet
    {
        /// <summary>
        /// Business object for the settlement master sheet. It is also handed to the base as
        /// _baseSheetBll, and is used here for the customer's open-voucher query and the
        /// unapproved-sheet check.
        /// </summary>
        FMRecpayMasterBll _fmSheetMasterBll = new FMRecpayMasterBll();

        BDPaymentInfoBll _payInfoBll = new BDPaymentInfoBll();

        /// <summary>
        /// Looks up customers by type "C" and code, for the existence and frozen-account checks.
        /// </summary>
        BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();

        /// <summary>
        /// Last customer code accepted into the grid. ucCustom_ButtonClick puts it back into the
        /// picker when a new choice is rejected, and compares against it to decide whether a
        /// changed choice reloads the grid on a sheet that is not new.
        /// </summary>
        string supcust_no = "";
        public FrmSheetRP()
        {
            // Sets the transaction type, the empty master model and the business object that the
            // base form's hooks rely on, before the designer builds the controls.
            _transNo = Model.SheetTransNo.RP;
            _domainModel = new t_fm_recpay_master();
            _baseSheetBll = _fmSheetMasterBll;
            InitializeComponent();
        }

        /// <summary>
        /// Opens an existing sheet: InitSheetMaster reads this number to load it, and while it is
        /// non-empty ucCustom_ButtonClick ignores customer changes.
        /// </summary>
        public FrmSheetRP(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        #region 父类虚方法重载
        protected override void InitMasterComponent()
        {
            // Each handler is removed before it is added, so calling this hook more than once
            // still leaves a single subscription instead of firing the handler twice.
            ucCustom.ButtonClick -= new UCSearchCodeName.ControlClick(ucCustom_ButtonClick);
            ucCustom.ButtonClick += new UCSearchCodeName.ControlClick(ucCustom_ButtonClick);
            // KeyUp and LostFocus share OntxtAmtEvent, whose object-typed second parameter lets it
            // bind to both delegate types.
            txtAmt.KeyUp -= new KeyEventHandler(OntxtAmtEvent);
            txtAmt.KeyUp += new KeyEventHandler(OntxtAmtEvent);
            txtAmt.LostFocus -= new EventHandler(OntxtAmtEvent);
            txtAmt.LostFocus += new EventHandler(OntxtAmtEvent);
        }

        /// <summary>
        /// Runs when the customer picker's button is clicked. It validates the chosen code and, if
        /// it is accepted, replaces the grid's data with that customer's open vouchers from
        /// GetSupCustSheet for the current branch. Each rejection puts the previous code back, or
        /// clears it for a frozen customer, so the picker and the grid stay in step.
        /// </summary>
        void ucCustom_ButtonClick(object sender, EventArgs e)
        {
            // Once a sheet number has been supplied, the customer cannot be changed here.
            if (!string.IsNullOrEmpty(_sheetNo)) { return; }
            string sheetNo = "";
            // A blank entry is not an error; it just restores the last accepted customer.
            if (string.IsNullOrEmpty(ucCustom.Value.Trim()))
            {
                ucCustom.RealValue = supcust_no;
                return;
            }
            if (!string.IsNullOrEmpty(ucCustom.Value))
            {
                t_bd_supcust_info SupCustInfo = _supcustInfoBll.GetEntity("C", ucCustom.Value.Trim()) as t_bd_supcust_info;

                if (SupCustInfo == null)
                {
                    MsgBox.Show("找不到当前客户！");
                    return;
                }
                // A pay_flag of "1" marks the customer's account as frozen; the picker is cleared
                // instead of reverted.
                if (SupCustInfo != null && SupCustInfo.pay_flag.Equals("1"))
                {
                    MsgBox.Show("客户[" + ucCustom.ObjName.Trim() + "]已被冻结账款,请确认！");
                    ucCustom.RealValue = string.Empty;
                    return;
                }
            }
            
            // Only while the sheet has no number yet, a customer that already has another
            // unapproved settlement sheet is refused, and the message names that sheet number.
            if (string.IsNullOrEmpty(SIString.TryStr(uctlSheetNo.Value))
                && _fmSheetMasterBll.ExistsNotApproveSheet(ucCustom.Value, out sheetNo))
            {
                MsgBox.Show(string.Format("客户[" + ucCustom.Value + "]存在单号为[" + sheetNo + "]的未审核单据，请先审核此单据！"));
                ucCustom.RealValue = supcust_no;
                return;
            }

            // A new sheet reloads the grid on every accepted click. Other states reload only when
            // the code differs from supcust_no, and then also mark the sheet as changed.
            if (_sheetState == Model.SheetState.New)
            {
                if (!string.IsNullOrEmpty(ucCustom.Value))
                {
                    DataTable dt = _fmSheetMasterBll.GetSupCustSheet(ucCustom.Value.Trim(), Global.GVar.BranchNo);
                    // An empty result means nothing is outstanding with this customer, so the
                    // choice is rolled back instead of showing an empty grid.
                    if (dt != null && dt.Rows.Count <= 0)
                    {
                        MsgBox.Show("您和此单位没有帐款信息，或您们的往来帐款已经平衡！");
                        ucCustom.RealValue = supcust_no;
                        return;
                    }
                    // supcust_no is updated only after the query has returned rows, just before
                    // they are bound.
                    supcust_no = ucCustom.Value;
                    this.dgvDetail.DataSource = dt;
                }
            }
            else if (ucCustom.Value != supcust_no)
            {
                if (!string.IsNullOrEmpty(ucCustom.Value))
                {
                    DataTable dt = _fmSheetMasterBll.GetSupCustSheet(ucCustom.Value.Trim(), Global.GVar.BranchNo);
                    if (dt != null && dt.Rows.Count <= 0)
                    {
                        MsgBox.Show("您和此单位没有帐款信息，或您们的往来帐款已经平衡！");
                        ucCustom.RealValue = supcust_no;
                        return;
                    }
                    supcust_no = ucCustom.Value;
                    this.dgvDetail.DataSource = dt;
                }

                _isChange = true;
            }
        }

        /// <summary>
        /// Column definitions for the detail grid. The names are the keys that the cell handlers,
        /// totals, validation and entity building read, so they must match the fields returned by
        /// GetSupCustSheet and GetDataBySheetNo.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> columns = new List<DataColumnParm>()
            {
                new DataColumnParm("chr_selected", "选择", 50, ColumnType.Boolean,null,true),
                new DataColumnParm("voucher_no","单号",150,AlignmentMethod.MiddleLeft),
                new DataColumnParm("should_amt","应收金额",150,AlignmentMethod.MiddleRight,true,GlobalFormatType.Money,PriceGrantType.DetailPrice,true,true),
                new DataColumnParm("already_amt","已收金额",150,AlignmentMethod.MiddleRight,true,GlobalFormatType.Money,PriceGrantType.DetailPrice,true,true),
                new DataColumnParm("not_amt","未收金额",150,AlignmentMethod.MiddleRight,true,GlobalFormatType.Money,PriceGrantType.DetailPrice,true,true),
                new DataColumnParm("sheet_amt","实收金额",100,AlignmentMethod.MiddleRight,true,GlobalFormatType.Money,PriceGrantType.DetailPrice,true),
                new DataColumnParm("ralvibex_date","约定付款日期",150,AlignmentMethod.MiddleRight,false,GlobalFormatType.Date,PriceGrantType.DetailPrice,true,true),
                new DataColumnParm("other_amt","优惠金额",150,AlignmentMethod.MiddleRight,true,GlobalFormatType.None,PriceGrantType.DetailPrice,true),
                new DataColumnParm("already_other_amt","已优惠金额",150,AlignmentMethod.MiddleRight,true,GlobalFormatType.Money,PriceGrantType.DetailPrice,true,true)
            };
            return columns;
        }

        /// <summary>
        /// Loads the master record for _sheetNo and derives the state: no record means New,
        /// approve_flag "1" means Approved, and anything else means UnApproved. The state then
        /// decides which controls stay editable before the record is bound to the header and the
        /// grid.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_fm_recpay_master domainModel = _baseSheetBll.GetEntity(_sheetNo) as t_fm_recpay_master;
            if (domainModel == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = domainModel.sheet_no;
                _sheetState = domainModel.approve_flag == "1" ? SheetState.Approved : SheetState.UnApproved;
                _domainModel = domainModel;
            }
            switch (_sheetState)
            {
                case Model.SheetState.New:
                    // A new sheet gets a fresh model stamped with this transaction type, the
                    // current operator, branch and time, and no approver or approval date.
                    domainModel = new t_fm_recpay_master();
                    domainModel.trans_no = _transNo.ToString();
                    domainModel.oper_date = DateTime.Now;
                    domainModel.oper_id = Global.GOper.OperId;
                    domainModel.sheet_no = string.Empty;
                    domainModel.confirm_man = "";
                    domainModel.work_date = null;
                    domainModel.branch_no = GVar.BranchNo;
                    this.ucCustom.isButtonEnable = true;
                    this.ucCustom.isEnable = true;
                    break;
                // An unapproved sheet keeps the grid editable cell by cell but locks the customer
                // picker and its button.
                case Model.SheetState.UnApproved:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    this.ucCustom.isButtonEnable = false;
                    this.ucCustom.isEnable = false;
                    break;
                // An approved sheet is read-only: the whole master panel is disabled and the grid
                // selects full rows.
                case Model.SheetState.Approved:
                    pnlMasterInfo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Called after the state is set, so the toolbar logic in the base and in the override
            // below works from the final state.
            SetSheetControlsState();

            // Null strings are replaced by empty ones before binding; sheet_no in particular is
            // trimmed at the grid load below.
            if (string.IsNullOrEmpty(domainModel.sheet_no))
            {
                domainModel.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(domainModel.branch_no))
            {
                domainModel.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(domainModel.supcust_no))
            {
                domainModel.supcust_no = string.Empty;
            }

            uctlSheetNo.Value = domainModel.sheet_no;
            this.supcust_no = domainModel.supcust_no;
            this.ucCustom.RealValue = domainModel.supcust_no;
            this.ucPayWay.RealValue = domainModel.pay_way;
            // The header amount is shown with two decimals, so 1234.5 becomes "1234.50".
            this.txtAmt.Text = domainModel.sheet_amt.ToString("0.00");
            this.txtMemo.Text = domainModel.memo;

            this.uctvOperId.Value = domainModel.oper_id.Trim();
            this.uctvOperDate.Value = domainModel.oper_date.ToString();
            this.uctvConfirmMan.Value = SIString.TryStr(domainModel.confirm_man).Trim();
            this.uctvWorkDate.Value = domainModel.work_date.ToString();

            // For a new sheet the number is empty, so the grid is bound to what the query returns
            // for an empty number, and a blank row is added after it.
            this.dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(domainModel.sheet_no.Trim());

            if (_sheetState == Model.SheetState.New)
            {
                AddNewRow();
            }
        }

        /// <summary>
        /// After a grid cell edit, re-runs master validation and, for the sheet_amt and other_amt
        /// columns, checks the edited row's amounts. Any failure writes _backUpData back into the
        /// cell. Only accepted edits mark the sheet changed and refresh the summary.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) { return; }
            DataGridViewColumn dgvCol = dgvDetail.Columns[e.ColumnIndex];
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            // Edits are refused while the master data is invalid, for example when no customer or
            // payment method has been chosen.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            decimal sheetAmt;
            decimal notAmt;
            decimal otherAmt;
            string voucherNo;
            switch (dgvCol.Name)
            {
                case "sheet_amt":
                    sheetAmt = SIString.TryDec(drv["sheet_amt"], 0);
                    notAmt = SIString.TryDec(drv["not_amt"], 0);
                    otherAmt = SIString.TryDec(drv["other_amt"], 0);
                    voucherNo = SIString.TryStr(drv["voucher_no"]);
                    // Vouchers whose number contains "SO" are handled as positive balances: both
                    // amounts must be zero or more, and their sum at most not_amt. With not_amt
                    // 100, sheet_amt 70 and other_amt 40, the sum of 110 is refused.
                    if (voucherNo.Contains("SO"))
                    {
                        if (sheetAmt < 0 || otherAmt < 0)
                        {
                            MsgBox.Show(string.Format("单据:[{0}]正数账款不能输入负数实付金额或优惠金额！", voucherNo));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                        if (sheetAmt + otherAmt > notAmt)
                        {
                            MsgBox.Show(string.Format("单据:[{0}]实收金额+优惠金额不能大于应收金额，请重新输入应收金额。", voucherNo));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                    }
                    else
                    {
                        // Other vouchers are handled as negative balances: both amounts must be
                        // zero or less, and their absolute sum at most |not_amt|. With not_amt
                        // -50, sheet_amt -30 and other_amt -10, the edit passes.
                        if (sheetAmt > 0 || otherAmt > 0)
                        {
                            MsgBox.Show(string.Format("单据:[{0}]负数账款不能输入正数实付金额或优惠金额！", voucherNo.Trim()));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                        if (Math.Abs(sheetAmt) + Math.Abs(otherAmt) > Math.Abs(notAmt))
                        {
                            MsgBox.Show(string.Format("单据:[{0}]实收金额+优惠金额不能大于应收金额，请重新输入应收金额。", voucherNo.Trim()));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                    }
                    // Only a sheet_amt edit recomputes the header amount, as the sum of the column
                    // over the whole table; other_amt edits leave it unchanged.
                    this.txtAmt.Text = SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sheet_amt)", string.Empty)).ToString("0.00");
                    break;
                // Same checks as the sheet_amt case, applied when the discount column is edited.
                case "other_amt":
                    sheetAmt = SIString.TryDec(drv["sheet_amt"], 0);
                    notAmt = SIString.TryDec(drv["not_amt"], 0);
                    otherAmt = SIString.TryDec(drv["other_amt"], 0);
                    voucherNo = SIString.TryStr(drv["voucher_no"]);
                    if (voucherNo.Contains("SO"))
                    {
                        if (sheetAmt < 0 || otherAmt < 0)
                        {
                            MsgBox.Show(string.Format("单据:[{0}]正数账款不能输入负数实付金额或优惠金额！", voucherNo.Trim()));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                        if (sheetAmt + otherAmt > notAmt)
                        {
                            MsgBox.Show(string.Format("单据:[{0}]实收金额+优惠金额不能大于应收金额，请重新输入应收金额。", voucherNo.Trim()));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                    }
                    else
                    {
                        if (sheetAmt > 0 || otherAmt > 0)
                        {
                            MsgBox.Show(string.Format("单据:[{0}]负数账款不能输入正数实付金额或优惠金额！", voucherNo.Trim()));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                        if (Math.Abs(sheetAmt) + Math.Abs(otherAmt) > Math.Abs(notAmt))
                        {
                            MsgBox.Show(string.Format("单据:[{0}]实收金额+优惠金额不能大于应收金额，请重新输入应收金额。", voucherNo.Trim()));
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                            return;
                        }
                    }
                    break;
            }
            _isChange = true;
            this.dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
        }

        /// <summary>
        /// Toggles the selection checkbox as a "1"/"0" string. Selecting fills sheet_amt with
        /// not_amt less any other_amt, so not_amt 100 and other_amt 10 gives 90; clearing zeroes
        /// both amounts. Clicks on approved sheets or on header rows are ignored.
        /// </summary>
        protected override void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_sheetState == Model.SheetState.Approved) { return; }
            if (e.RowIndex < 0) { return; }
            if (dgvDetail.Columns[e.ColumnIndex].Name == "chr_selected")//又选择项便判断是否选择当前行
            {
                if (SIString.TryStr(dgvDetail[e.ColumnIndex, e.RowIndex].Value) == "1")
                {
                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = "0";
                    dgvDetail["sheet_amt", e.RowIndex].Value = 0;
                    dgvDetail["other_amt", e.RowIndex].Value = 0;
                }
                else
                {
                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = "1";
                    decimal not_amt = SIString.TryDec(dgvDetail["not_amt", e.RowIndex].Value);
                    decimal other_amt = SIString.TryDec(dgvDetail["other_amt", e.RowIndex].Value);
                    dgvDetail["sheet_amt", e.RowIndex].Value = not_amt - other_amt;
                }
                _isChange = true;
            }
            // The edit is committed and the header amount recomputed for every click on a data
            // row, not only for checkbox clicks.
            dgvDetail.EndEdit();
            this.txtAmt.Text = SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sheet_amt)", string.Empty)).ToString("0.00");
        }

        /// <summary>
        /// Master checks run in order: customer chosen, payment method chosen, customer exists,
        /// then customer found as type "C" and not frozen. The first failure shows a message and
        /// returns false, and the frozen case also clears the picker.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            if (string.IsNullOrEmpty(ucCustom.Value))
            {
                MsgBox.Show("请选择客户！");
                return false;
            }
            if (string.IsNullOrEmpty(ucPayWay.Value))
            {
                MsgBox.Show("请选择收款方式！");
                return false;
            }
            if (!_supcustInfoBll.Exists(new t_bd_supcust_info()
            {
                supcust_no = ucCustom.Value
            }))
            {
                MsgBox.Show("客户不存在！");
                return false;
            }

            if (!string.IsNullOrEmpty(ucCustom.Value))
            {
                t_bd_supcust_info SupCustInfo = _supcustInfoBll.GetEntity("C", ucCustom.Value.Trim()) as t_bd_supcust_info;
                if (SupCustInfo == null)
                {
                    MsgBox.Show("找不到当前客户！");
                    return false;
                }
                if (SupCustInfo != null && SupCustInfo.pay_flag.Equals("1"))
                {
                    MsgBox.Show("客户[" + ucCustom.ObjName.Trim() + "]已被冻结账款，请确认！");
                    ucCustom.RealValue = string.Empty;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Checks only ticked rows that carry a voucher number, and compares absolute values so
        /// both signs are covered; for example, not_amt -40 with sheet_amt -50 fails because 50 is
        /// greater than 40.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            decimal dec_Not_amt = 0;//未收金额
            decimal dec_Sheet_amt = 0;//收款金额

            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (
                    !string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["voucher_no"].ToString())
                    && SIString.TryStr(dgvDetail.DtSource.Rows[i]["chr_selected"]).Equals("1")
                    )
                {
                    //判断实收金额不能大于 未收金额
                    dec_Not_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["not_amt"], 0);
                    dec_Sheet_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sheet_amt"], 0);
                    if (Math.Abs(dec_Not_amt) < Math.Abs(dec_Sheet_amt))
                    {
                        MsgBox.Show("实收金额 不能大于 未收金额！");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Approval goes ahead only if the grid still matches freshly queried balances.
        /// </summary>
        protected override bool BeforeApporve(object sender, EventArgs e)
        {
            return DetailDataValidCheck();
        }
        /// <summary>
        /// 校验账款信息是否被更新(判断在制单期间是否被操作员做了新的结账单)
        /// </summary>
        /// <returns></returns>
        bool DetailDataValidCheck()
        {
            bool result = true;
            StringBuilder sheetNoSB = new StringBuilder();
            // Re-queries the customer's open vouchers so the grid is compared with current
            // balances rather than with those loaded when the sheet was made.
            DataTable dt = _fmSheetMasterBll.GetSupCustSheet(ucCustom.Value.Trim(), Global.GVar.BranchNo);
            DataGridViewRowCollection rows = dgvDetail.Rows;
            if (dt.Rows.Count > 0 && rows.Count > 0)
            {
                // Rows without a voucher number, such as a blank added row, are skipped.
                var dfRows = rows.OfType<DataGridViewRow>().Where(r => !string.IsNullOrEmpty(r.Cells["voucher_no"].Value.ToString())).ToList();
                dfRows.ForEach(row =>
                {
                    string sheetNo = row.Cells["voucher_no"].Value.ToString().Trim();
                    // Vouchers are matched on their trimmed number. A voucher missing from the
                    // fresh result is reported. One still present is reported when the entered
                    // sheet_amt plus other_amt now overshoots its not_amt on the same side of
                    // zero, for example a fresh not_amt of 60 against 50 + 20 = 70 entered.
                    var findRow = dt.Rows.OfType<DataRow>().Where(r => r["voucher_no"].ToString().Trim().Equals(sheetNo)).SingleOrDefault();
                    if (findRow == null)
                    {
                        sheetNoSB = GetSb(sheetNoSB,sheetNo);
                    }
                    else
                    {
                        decimal sheetAmt = SIString.TryDec(row.Cells["sheet_amt"].Value);
                        decimal otherAmt = SIString.TryDec(row.Cells["other_amt"].Value);
                        decimal notAmt = SIString.TryDec(findRow["not_amt"]);
                        if (notAmt > 0 && notAmt < otherAmt + sheetAmt)
                        {
                            sheetNoSB = GetSb(sheetNoSB,sheetNo);
                        }
                        else if (notAmt < 0 && notAmt > otherAmt + sheetAmt)
                        {
                            sheetNoSB = GetSb(sheetNoSB,sheetNo);
                        }
                    }
                });
            }
            else if (dt.Rows.Count == 0 && rows.Count > 0)
            {
                // When nothing is outstanding any more, every grid row's voucher is reported.
                var dfRows = rows.OfType<DataGridViewRow>().ToList();
                dfRows.ForEach(r =>
                {
                    string sheetNo = r.Cells["voucher_no"].Value.ToString().Trim();
                    sheetNoSB = GetSb(sheetNoSB,sheetNo);
                });
            }
            // Any collected number blocks approval, and all of them are listed in a single
            // message.
            if (sheetNoSB.Length > 0)
            {
                result = false;
                MsgBox.Show(string.Format("单号[{0}]的收款信息已经被更新(有操作员做了新的结算),请重做结算单或重新输入收款金额!", sheetNoSB));
            }
            return result;
        }

        /// <summary>
        /// Appends the trimmed value to the comma-separated list unless its text already appears in
        /// it, so "A", then "B", then "A" gives "A,B".
        /// </summary>
        StringBuilder GetSb(StringBuilder sB, string value)
        {
            if (sB.ToString().IndexOf(value.Trim()) == -1)
            {
                if (sB.Length > 0) { sB.Append(","); }
                sB.Append(value.Trim());
            }
            return sB;
        }

        /// <summary>
        /// Commits pending grid edits and accepts the table changes before reading, so the header
        /// total and the detail table include the last edit. A new sheet gets a fresh model;
        /// otherwise the loaded model is updated in place.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_fm_recpay_master domainModel;
            if (_sheetState == Model.SheetState.New)
            {
                domainModel = new t_fm_recpay_master();
            }
            else
            {
                domainModel = (t_fm_recpay_master)_domainModel;
            }
            domainModel.trans_no = _transNo.ToString();
            // Fixed codes for this sheet: ralvibex_type "3", is_bysheet "0" and flag_post "0" are
            // set on every save.
            domainModel.ralvibex_type = "3";
            domainModel.supcust_no = ucCustom.Value;
            domainModel.pay_way = SIString.TryStr(ucPayWay.Value);
            domainModel.sheet_amt = SIString.TryDec(txtAmt.Text);//结账金额
            domainModel.is_bysheet = "0";//是否按单结算
            domainModel.flag_post = "0";
            domainModel.branch_no = Global.GVar.BranchNo;
            domainModel.memo = this.txtMemo.Text.Trim();
            // approve_flag defaults to "0" only when it is empty, so a loaded sheet keeps its
            // flag.
            if (string.IsNullOrEmpty(domainModel.approve_flag))
            {
                domainModel.approve_flag = "0";
            }
            // Operator and time are overwritten with the current user and the current time on each
            // save, not kept from creation.
            domainModel.oper_id = Global.GOper.OperId;
            domainModel.oper_date = DateTime.Now;
            return domainModel;
        }

        /// <summary>
        /// Builds one detail entity per row that has a voucher number and a non-zero sheet_amt. A
        /// row with only a discount and a zero sheet_amt is not saved. Rows are not filtered on
        /// chr_selected, so amounts spread from the header total are saved even when unticked.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_fm_recpay_master master = (t_fm_recpay_master)masterEntity;
            List<IEntity> detailEntitys = new List<IEntity>();

            t_fm_recpay_detail domainModel;

            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (
                    !string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["voucher_no"].ToString())
                    && SIString.TryDec(dgvDetail.DtSource.Rows[i]["sheet_amt"], 0) != 0)
                {
                    domainModel = new t_fm_recpay_detail();
                    // The master's sheet_no is copied as it stands at the moment this runs.
                    domainModel.sheet_no = master.sheet_no;
                    domainModel.voucher_no = dgvDetail.DtSource.Rows[i]["voucher_no"].ToString();
                    // Discount is fixed at 1, the payment method code is stored as coin_no, and
                    // the native amount repeats sheet_amt.
                    domainModel.discount = 1;
                    domainModel.coin_no = SIString.TryStr(ucPayWay.Value);
                    domainModel.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sheet_amt"].ToString());
                    domainModel.sheet_amt_native = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sheet_amt"].ToString());
                    domainModel.other_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["other_amt"]);
                    domainModel.chr_selected = SIString.TryStr(dgvDetail.DtSource.Rows[i]["chr_selected"]);
                    detailEntitys.Add(domainModel);
                }
            }
            return detailEntitys;
        }

        /// <summary>
        /// Runs the base state logic first, then hides the POS print button and the detail
        /// toolbar's add, delete, add-item, scan, copy, import and export items and two separators,
        /// so these are the last visibility settings applied. Items are looked up by key, so the
        /// base toolbars must contain every key listed.
        /// </summary>
        protected override void SetSheetControlsState()
        {
            base.SetSheetControlsState();
            tlMain.Items["tliPosPrint"].Visible = false;
            //隐藏明细工具栏按钮
            tlDetailList.Items["detail_add"].Visible = false;
            tlDetailList.Items["detail_del"].Visible = false;
            tlDetailList.Items["detail_additem"].Visible = false;
            tlDetailList.Items["detail_separator1"].Visible = false;
            tlDetailList.Items["detail_separator2"].Visible = false;
            tlDetailList.Items["detail_scan"].Visible = false;
            //注销复制,导入，导出按钮
            tlDetailList.Items["detail_copy"].Visible = false;
            tlDetailList.Items["detail_getin"].Visible = false;
            tlDetailList.Items["detail_getout"].Visible = false;

        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Handles both KeyUp and LostFocus of the amount box. KeyEventArgs is tested first because
        /// it also derives from EventArgs. A key press acts only on Enter, while losing focus
        /// always acts, and either way a payment method must be chosen before the amount is spread.
        /// </summary>
        private void OntxtAmtEvent(object sender, object e)
        {
            if (e is KeyEventArgs)
            {
                var ekey = e as KeyEventArgs;
                if (ekey != null && ekey.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(ucPayWay.Value))
                    {
                        MsgBox.Show("请选择收款方式！");
                        return;
                    }
                    this.ReCalcuteDetailAmt();
                    this.dgvDetail.Refresh();

                }
            }
            else if (e is EventArgs)
            {
                if (string.IsNullOrEmpty(ucPayWay.Value))
                {
                    MsgBox.Show("请选择收款方式！");
                    return;
                }
                this.ReCalcuteDetailAmt();
                this.dgvDetail.Refresh();
            }
        }

        /// <summary>
        /// Reads the header amount and validates it against the grid totals with CheckPayStatus. If
        /// it is accepted, distributes it over the rows with CalcDetailSheetAmt, using the net
        /// balance that the check returns.
        /// </summary>
        void ReCalcuteDetailAmt()
        {
            decimal notAmt = 0;
            decimal originalAmt = SIString.TryDec(txtAmt.Text);
            bool canNext = this.CheckPayStatus(originalAmt, out notAmt);
            if (canNext)
            {
                //验证通过则进行对明细分配
                List<DataGridViewRow> detailRows = dgvDetail.Rows.OfType<DataGridViewRow>().ToList();
                if (detailRows.Count > 0)
                    this.CalcDetailSheetAmt(detailRows, notAmt, originalAmt);
            }
        }
        /// <summary>
        /// 检查当前付款状态,包含是应收还是应付,并计算本次收款还剩余金额
        /// </summary>
        /// <param name="amt">本次收款或付款金额</param>
        /// <param name="notAmt">返回计算后剩余金额,正数表示要付款,负数表示要收款</param>
        /// <returns></returns>
        bool CheckPayStatus(decimal amt, out decimal notAmt)
        {
            bool result = true;
            decimal sumRemitAmt = 0;
            decimal sumNotAmt = 0;
            List<DataGridViewRow> detailRows = null;
            if (dgvDetail.Rows.Count > 0)
                detailRows = dgvDetail.Rows.OfType<DataGridViewRow>().ToList();
            if (detailRows != null)
            {
                // Each row's remaining balance is not_amt less other_amt. Rows with not_amt above
                // zero add to sumNotAmt and the rest add to sumRemitAmt, which is made positive
                // after the loop. Rows of 100/0, 50/10 and -30/0 give sumNotAmt 140 and
                // sumRemitAmt 30.
                foreach (DataGridViewRow item in detailRows)
                {
                    decimal rowNotAmt = SIString.TryDec(item.Cells["not_amt"].Value);
                    decimal rowOtherAmt = SIString.TryDec(item.Cells["other_amt"].Value);
                    if (rowNotAmt > 0)
                    {
                        sumNotAmt += (rowNotAmt - rowOtherAmt);
                    }
                    else
                    {
                        sumRemitAmt += (rowNotAmt - rowOtherAmt);
                    }
                }
                sumRemitAmt = Math.Abs(sumRemitAmt);
            }
            else
            {
                result = false;
            }
            // The branches are tried in order, and only the first match shows its message. With
            // the totals above, amt 120 exceeds 140 - 30 = 110 and is refused by the third branch,
            // while amt 80 passes them all.
            if (Math.Abs(amt) > sumRemitAmt - sumNotAmt && amt < 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额不能超过最大支出金额),请输入正确的金额！", new object[0]));
                result = false;
            }
            else if (amt > 0 && sumNotAmt < sumRemitAmt)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户付款(输入的金额为负数),请输入正确的金额！", new object[0]));
                result = false;
            }
            else if (amt > sumNotAmt - sumRemitAmt && amt > 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额不能超过最大应收金额),请输入正确的金额！", new object[0]));
                result = false;
            }
            else if (sumNotAmt > sumRemitAmt && amt < 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款(输入的金额为正数),请输入正确的金额！", new object[0]));
                result = false;
            }
            else if (sumNotAmt == sumRemitAmt && amt != 0)
            {
                MsgBox.Show(string.Format("本期所有单据金额应向客户收款已平衡！", new object[0]));
                result = false;
            }

            // A zero amount that passed the checks zeroes every row's sheet_amt and returns false,
            // so no distribution follows.
            if (amt == 0)
            {
                if (result)
                {
                    result = false;
                    detailRows.ForEach(row =>
                    {
                        row.Cells["sheet_amt"].Value = 0;
                    });
                }
            }

            // Net balance handed back, positive when sumNotAmt is the larger: 140 - 30 = 110 in
            // the example.
            notAmt = sumNotAmt - sumRemitAmt;
            return result;
        }
        /// <summary>
        /// 更新付款信息明细分配额
        /// </summary>
        /// <param name="detailRows">明细行</param>
        /// <param name="notAmt">剩余金额</param>
        /// <param name="originalAmt">原系结算金额</param>
        void CalcDetailSheetAmt(List<DataGridViewRow> detailRows, decimal notAmt, decimal originalAmt)
        {
            decimal tempAmt = 0;
            // For a positive net balance, the negative rows are first settled in full. The amount
            // left for positive rows is originalAmt minus that negative total, so it grows by
            // their size. A zero net balance leaves every row unchanged.
            if (notAmt > 0)
            {
                decimal remitAmt = 0;//已付金额
                foreach (DataGridViewRow r in detailRows)
                {
                    decimal rowNotAmt = SIString.TryDec(r.Cells["not_amt"].Value);
                    if (rowNotAmt < 0)
                    {
                        decimal rowOther = SIString.TryDec(r.Cells["other_amt"].Value);
                        decimal changeAmt = rowNotAmt - rowOther;
                        remitAmt += changeAmt;
                        r.Cells["sheet_amt"].Value = changeAmt;
                    }
                }
                // Continuing the example with amt 80: the -30 row gets -30, and tempAmt becomes 80
                // + 30 = 110.
                tempAmt = originalAmt - remitAmt;
                // The filter also rewrites each negative row's sheet_amt to its full balance and
                // keeps only rows with not_amt above zero, so rows at exactly zero are untouched.
                // The positive rows are then filled smallest not_amt first.
                detailRows.Where(r => { decimal rowNotAmt = SIString.TryDec(r.Cells["not_amt"].Value); if (rowNotAmt < 0) { decimal rowOtherAmt = SIString.TryDec(r.Cells["other_amt"].Value); r.Cells["sheet_amt"].Value = rowNotAmt - rowOtherAmt; } return rowNotAmt > 0; }).OrderBy(r => r.Cells["not_amt"].Value).ToList().ForEach(r =>
                {
                    if (tempAmt == 0)
                    {
                        r.Cells["sheet_amt"].Value = 0;
                        return;
                    }
                    decimal rowNotAmt = SIString.TryDec(r.Cells["not_amt"].Value);
                    decimal otherAmt = SIString.TryDec(r.Cells["other_amt"].Value);
                    // Each row takes its full not_amt less other_amt while tempAmt exceeds that,
                    // and otherwise takes what is left. In the example the 50/10 row takes 40,
                    // leaving 70, and the 100/0 row takes 70, so the rows total -30 + 40 + 70 =
                    // 80.
                    if (tempAmt > rowNotAmt - otherAmt)
                    {
                        r.Cells["sheet_amt"].Value = rowNotAmt - otherAmt;
                        tempAmt -= rowNotAmt - otherAmt;
                    }
                    else
                    {
                        r.Cells["sheet_amt"].Value = tempAmt;
                        tempAmt = 0;
                    }
                });
            }
            else if (notAmt < 0)
            {
                // Mirror case for a negative net balance: positive rows are settled in full, then
                // negative rows are filled starting from the one closest to zero. The comparison
                // is < because both sides are negative.
                decimal remitAmt = 0;//已付金额
                foreach (DataGridViewRow r in detailRows)
                {
                    decimal rowNotAmt = SIString.TryDec(r.Cells["not_amt"].Value);
                    if (rowNotAmt > 0)
                    {
                        decimal rowOther = SIString.TryDec(r.Cells["other_amt"].Value);
                        decimal changeAmt = rowNotAmt - rowOther;
                        remitAmt += changeAmt;
                        r.Cells["sheet_amt"].Value = changeAmt;
                    }
                }


                // With rows of 20, -50 and -100 and amt -100: the 20 row takes 20 and tempAmt
                // becomes -120. The -50 row then takes -50, leaving -70, and the -100 row takes
                // -70, totalling -100.
                tempAmt = originalAmt - remitAmt;
                detailRows.Where(r => { decimal rowNotAmt = SIString.TryDec(r.Cells["not_amt"].Value); return rowNotAmt < 0; }).OrderByDescending(r => r.Cells["not_amt"].Value).ToList().ForEach(r =>
                {
                    if (tempAmt == 0)
                    {
                        r.Cells["sheet_amt"].Value = 0;
                    }
                    decimal rowNotAmt = SIString.TryDec(r.Cells["not_amt"].Value);
                    decimal otherAmt = SIString.TryDec(r.Cells["other_amt"].Value);
                    if (tempAmt < rowNotAmt - otherAmt)
                    {
                        r.Cells["sheet_amt"].Value = rowNotAmt - otherAmt;
                        tempAmt -= rowNotAmt - otherAmt;
                    }
                    else
                    {
                        r.Cells["sheet_amt"].Value = tempAmt;
                        tempAmt = 0;
                    }
                });
            }
        }
        #endregion
        /// <summary>
        /// Fills the print setup with the grid's columns and table plus the header values, then
        /// hands it to PrintSheet2. The status text is "已保存" only in the Save state and "已审核"
        /// otherwise. Dates are reformatted to "yyyy-MM-dd HH:mm:ss", and an empty approval date
        /// prints as empty.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.DgvCols = this.dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetRP;
            Dictionary<string, object> paraValues = new Dictionary<string, object>();
            paraValues.Add("ItemTable", this.dgvDetail.DtSource);
            paraValues.Add("sheet_no", uctlSheetNo.Value);
            paraValues.Add("sheet_status", (_sheetState == SheetState.Save) ? "已保存" : "已审核");
            paraValues.Add("print_title", "客户结算单");
            paraValues.Add("PayWayType", ucPayWay.Value + "[" + ucPayWay.ObjName + "]");
            paraValues.Add("sheet_amt", txtAmt.Text.Trim());//结帐金额
            paraValues.Add("sup_name", ucCustom.Value + "[" + ucCustom.ObjName.Trim() + "]");
            paraValues.Add("memo", txtMemo.Text.Trim());
            paraValues.Add("operatorName", uctvOperId.Value);
            // oper_date is parsed back from the displayed text, which InitSheetMaster filled with
            // DateTime.ToString.
            paraValues.Add("oper_date", DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            paraValues.Add("confirm_man", uctvConfirmMan.Value);
            paraValues.Add("work_date", uctvWorkDate.Value == "" ? "" : DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            _printInitData.ParamterValues = paraValues;
            PrintSheet2.PrintSheet(_printInitData);
        }
    }
}
