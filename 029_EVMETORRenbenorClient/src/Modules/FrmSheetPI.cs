/*
 * Edits purchase receiving sheets (transaction PI) on top of the shared FrmSheet base. The
 * constructor reads purchasing switches into _htSysVar, and most rules below read them.
 * InitSheetMaster loads an existing sheet or builds a new one, fills the header controls and binds
 * the detail grid. While the user types, dgvDetail_CellEndEdit resolves item codes and keeps
 * quantity, box count and amount in step; picking a purchase order copies its header and lines.
 * Before a save, MasterDataValiad and DetailDataValiad check the sheet, and DetailDataValiad also
 * splits bundle items into their component items. GetMasterEntityData and GetDetailEntityData then
 * turn the controls and grid rows into entities for the base class to store.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormCommon;


namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetPI : Client.FormBase.FrmSheet
    {
        /// <summary>
        /// This instance is also assigned to _baseSheetBll in the constructor, so sheet loading
        /// done through the base class and the order lookups in this form use the same object.
        /// </summary>
        PMSheetMasterBll _pMSheetMasterBll = new PMSheetMasterBll();
        /// <summary>
        /// Item lookups used throughout the form: purchase info for a supplier and stock, status
        /// checks, the weighted average price and the in-price, and reads of item and bundle data.
        /// </summary>
        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// Supplier lookups: whether the supplier exists, whether its business is frozen
        /// (IsOrderFlag), its default purchaser, and the pay date derived from its terms.
        /// </summary>
        BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        // 单据中是否允许重复输入商品
        bool IsRepeatItem = GCommonBll.GetSysParm("000", "order_repeat_item", "0") == "1";

        /// <summary>
        /// Purchasing switches keyed by system parameter name, with string values such as "0" or
        /// "1". Every key read elsewhere in this class is added in the constructor with a default,
        /// so a new switch needs its key added there before the GetSysParm call.
        /// </summary>
        Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// The order matters: transaction number, domain model and BLL are set and the switches are
        /// loaded before InitializeComponent builds the controls, so the switch values exist by the
        /// time any later handler reads them.
        /// </summary>
        public FrmSheetPI()
        {
            // PI is written into trans_no on the master model and passed to GPubClass.CheckInput
            // and FrmItemSelect, so it decides which sheet type the shared helpers treat this form
            // as.
            this._transNo = SheetTransNo.PI;

            // Placeholder model; InitSheetMaster replaces it with the stored master when _sheetNo
            // names an existing sheet, and GetMasterEntityData writes into it when an existing
            // sheet is saved.
            this._domainModel = new t_pm_sheet_master();
            this._baseSheetBll = _pMSheetMasterBll;

            // Defaults: "0" leaves a switch off. Each value is a string because the code below
            // compares with Equals("1") or TryStr() == "1".
            this._htSysVar.Add("pi_default_price", "0");
            this._htSysVar.Add("must_order", "0");
            this._htSysVar.Add("po_stock_one-off", "0");        // 采购订单采购只允许一次
            this._htSysVar.Add("prompt_in_avg", "0");
            this._htSysVar.Add("pi_zero", "0");
            this._htSysVar.Add("prompt_ar_inprc", "0");
            this._htSysVar.Add("in_avg_notaud", "0");
            this._htSysVar.Add("ar_inprc_notaud", "0");
            this._htSysVar.Add("ar_upprc_notaud", "0");
            // A number of days, not an on/off switch: InitSheetMaster adds it to today to default
            // pay_date and valid_date. With the default of 30, a sheet opened on the 1st gets both
            // dates set 30 days ahead.
            this._htSysVar.Add("order_valid_day", "30");
            this._htSysVar.Add("ro_auto_calc_price", "0");
            this._htSysVar.Add("PI_QtyLimit_ByOrder", "0");
            this._htSysVar.Add("branch_order_disp_item_subno", "0");

            // Reads the configured values for all keys above from parameter group "000" into the
            // same table, so later lookups see the stored settings and not the literal defaults.
            GCommonBll.GetSysParm("000", _htSysVar);

            InitializeComponent();
            this._SkipAutoTransItemWhenImport = false;
            // Overrides the designer's false for the supplier picker only; the other search
            // controls keep the designer value.
            this.ucunSupcut.IsCancelTxtValueLeave = true;
        }

        /// <summary>
        /// Chains to the default constructor first so the switches and controls exist, then records
        /// the sheet number that InitSheetMaster uses to load the stored sheet. An unknown number
        /// leaves the form in the New state.
        /// </summary>
        public FrmSheetPI(string sheetNo)
            : this()
        {
            this._sheetNo = sheetNo;
        }

        /// <summary>
        /// The designer does not hook the picker buttons, so the supplier and order handlers are
        /// attached here when the base class sets up the header controls.
        /// </summary>
        protected override void InitMasterComponent()
        {
            this.ucunSupcut.ButtonClick += new UControls.UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);
            this.ucOrder.ButtonClick += new UControls.UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
        }

        /// <summary>
        /// 选择订单
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            // When purchase orders may be received only once, GetPOSheet reports whether the
            // chosen order is already referenced, and a referenced order is refused before any
            // field is changed.
            if (_htSysVar["po_stock_one-off"].Equals("1"))              // 采购订单采购只允许一次
            {
                if (_pMSheetMasterBll.GetPOSheet(ucOrder.Value))
                {
                    MsgBox.Show("采购订单[" + ucOrder.Value.Trim() + "]已被引用,采购订单设置了订单只允许引用一次！");
                    return;
                }
            }
            // Loads the order typed into ucOrder and copies its supplier, stock, purchaser and
            // memo into the header, so the receipt matches the order it refers to.
            t_pm_sheet_master model = _pMSheetMasterBll.GetEntity(ucOrder.Value) as t_pm_sheet_master;
            this.ucunSupcut.RealValue = model.supcust_no;
            this.ucunSupcut.ObjName = model.supcust_name;
            this.ucBranchNo.Value = model.branch_no;
            this.ucclOpertor.RealValue = model.order_man;
            this.txtMemo.Text = model.memo;
            // The supplier is locked once an order is chosen, so lines copied from that order
            // cannot end up under a different supplier.
            this.ucunSupcut.Enabled = false;
            // When the order has no pay date, the pay-date picker shows valid_date instead.
            if (model.pay_date != null)
            {
                this.ucdtValidDate.DateValue = Convert.ToDateTime(model.pay_date);
            }
            if (model.valid_date != null)
            {
                if (model.pay_date == null)
                    this.ucdtValidDate.DateValue = model.valid_date.Value;
                // ucValid is hidden on the form, but it still carries valid_date, which
                // GetMasterEntityData writes back on save.
                this.ucValid.DateValue = model.valid_date.Value;
            }

            // Replaces the whole detail grid with the order's lines, so rows entered before the
            // order was chosen are discarded.
            this.dgvDetail.DataSource = _pMSheetMasterBll.GetDetailsBySheetNoByOrder(model.sheet_no.Trim());
        }

        /// <summary>
        /// Hook for the base class to set the supplier by code; only the supplier picker is
        /// changed, and the purchaser, pay date and prices are not refreshed here.
        /// </summary>
        protected override void SetSupplyValue(string supplyNo)
        {
            this.ucunSupcut.RealValue = supplyNo;
        }

        /// <summary>
        /// 当用户点击供应商按钮时
        /// </summary>
        private void ucunSupcut_ButtonClick(object sender, EventArgs e)
        {
            //如果必须有订单，则先判断是否以选择订单
            if (_htSysVar["must_order"].Equals("1"))                    //当有此开关时,必须先有订单num
            {
                // Under must_order, a supplier can be picked only after an order, because the
                // order fixes the supplier and the lines.
                if (string.IsNullOrEmpty(ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无订单进货，请首先选择订单号！");
                    return;
                }
            }

            // When the supplier record is found, its oper_id becomes the default purchaser. When
            // it is not found, the purchaser keeps its current value.
            t_bd_supcust_info info = _supcustInfoBll.GetEntity("S", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (info != null)
            {
                ucclOpertor.RealValue = info.oper_id;
            }

            // The pay date is reset from the supplier's terms each time the supplier button is
            // used, so any earlier manual change is overwritten.
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("S", this.ucunSupcut.Value.Trim());

            // Changing the supplier can change purchase prices, so the lines already entered are
            // priced again for the new supplier.
            RefreshData();
        }

        /// <summary>
        /// Re-prices every detail row that has an item number. It collects all item numbers, makes
        /// one GetRefreshInfoByPur call for the login branch and the current supplier, and then
        /// matches the returned rows to the grid rows by item number in a nested loop. Only
        /// valid_price and sub_amt are written; the tax, margin and sale-amount columns are
        /// expression columns and follow by themselves.
        /// </summary>
        public void RefreshData()
        {
            // Nothing is bound yet, for example before InitSheetMaster has run, so there is
            // nothing to re-price.
            if (dgvDetail.DtSource == null)
            {
                return;
            }

            List<string> itemNoList = new List<string>();
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                if (row["item_no"].TryStr() != string.Empty)
                {
                    itemNoList.Add(row["item_no"].TryStr());
                }
            }

            // Rows without an item number, such as the blank entry row, are skipped, and the query
            // is not sent when no row has an item.
            if (itemNoList.Count <= 0)
            {
                return;
            }

            DataTable refreshDt = _itemInfoBll.GetRefreshInfoByPur(GVar.BranchNo, this.ucunSupcut.Value, itemNoList);
            // A null or empty result leaves every row at its old price; items missing from the
            // result also keep their price.
            if (refreshDt == null)
            {
                return;
            }
            if (refreshDt.Rows.Count <= 0)
            {
                return;
            }

            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                if (row["item_no"].TryStr() != string.Empty)
                {
                    foreach (DataRow dr in refreshDt.Rows)
                    {
                        if (row["item_no"].TryStr() == dr["item_no"].TryStr())
                        {
                            row["valid_price"] = dr["valid_price"];

                            // The amount follows the new price. Example: real_qty 12 with a new
                            // valid_price of 3.50 gives sub_amt 42.00.
                            row["sub_amt"] = row["real_qty"].TryDec() * row["valid_price"].TryDec();
                            // Commits the row so the grid and the summary see the new values.
                            row.EndEdit();
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Defines the detail grid columns in display order. Columns built with an expression
        /// string are computed by the data table from other columns, so nothing in this class
        /// writes them. Price columns use PriceGrant and the sale columns use SpecGrant, so what is
        /// shown depends on the operator's rights.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> lstColumns = new List<DataColumnParm>();

            lstColumns.Add(new DataColumnParm("item_no", "货号", 150, AlignmentMethod.Left, false, GlobalFormatType.Integer, PriceGrantType.QueryGrant, true, false, true));
            // The own-code column is built hidden and made visible only when
            // branch_order_disp_item_subno is 1. It is added either way, so code that reads
            // item_subno works in both cases.
            DataColumnParm column = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left, false, GlobalFormatType.Integer, PriceGrantType.QueryGrant, false, false, false);
            if (_htSysVar["branch_order_disp_item_subno"].TryInt() == 1)
            {
                column.IsVisiable = true;
            }

            lstColumns.Add(column);
            lstColumns.Add(new DataColumnParm("item_rem", "助记码", false));
            lstColumns.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left, true, true));
            lstColumns.Add(new DataColumnParm("item_size", "规格", 100, AlignmentMethod.Left, true));
            lstColumns.Add(new DataColumnParm("item_clsname", "类别", 100, true, false));
            lstColumns.Add(new DataColumnParm("large_qty", "箱数", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyFormat, PriceGrantType.QueryGrant, true, false, false));
            lstColumns.Add(new DataColumnParm("real_qty", "数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyFormat, PriceGrantType.QueryGrant, true, false, true));
            lstColumns.Add(new DataColumnParm("unit_no", "单位", true));
            lstColumns.Add(new DataColumnParm("valid_price", "进价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceFormat, PriceGrantType.PriceGrant, true, false, false));
            lstColumns.Add(new DataColumnParm("sub_amt", "进价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.PriceGrant, true, true, false));
            lstColumns.Add(new DataColumnParm("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyFormat, PriceGrantType.QueryGrant, true, false, false));
            // Total quantity received, including free goods: real_qty 10 with send_qty 2 gives 12.
            lstColumns.Add(new DataColumnParm("real_qty_sum", "数量小计", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyFormat, PriceGrantType.QueryGrant, true, false, true, "real_qty + send_qty", false));
            lstColumns.Add(new DataColumnParm("sale_price", "售价", 100, AlignmentMethod.Right, GlobalFormatType.PriceFormat, PriceGrantType.SpecGrant, false));
            lstColumns.Add(new DataColumnParm("sale_money", "售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.SpecGrant, true, true, true, "real_qty * sale_price", false));
            // Margin between sale and purchase value: real_qty 10, sale_price 5.00 and valid_price
            // 3.50 give 15.00.
            lstColumns.Add(new DataColumnParm("dif_money", "进销差价", 100, AlignmentMethod.Right, true, GlobalFormatType.PriceFormat, PriceGrantType.PriceGrant, true, true, true, "real_qty * (sale_price - valid_price)", false));
            lstColumns.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.Right, false, GlobalFormatType.PercentFormat, PriceGrantType.QueryGrant, true, false, false));
            // Tax is taken out of a tax-inclusive amount, and tax is a fraction: sub_amt 113 with
            // tax 0.13 gives 113 × 0.13 / 1.13 = 13, so notax_amt on the next line is 100.
            lstColumns.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.PriceGrant, true, true, true, "sub_amt * tax/(1+tax)", false));
            lstColumns.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.PriceGrant, true, true, true, "sub_amt-tax_money", false));
            lstColumns.Add(new DataColumnParm("produce_date", "生产日期", 130, AlignmentMethod.Left, false, GlobalFormatType.DateFormat, PriceGrantType.QueryGrant, true, false, false));
            lstColumns.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false, GlobalFormatType.Integer, PriceGrantType.QueryGrant, true, false, false));

            return lstColumns;
        }

        /// <summary>
        /// Chooses the sheet state from what is stored. An unknown number gives New; a stored sheet
        /// gives Approve when approve_flag is "1" and Modified otherwise. Approved sheets get a
        /// read-only grid with full-row selection. The header controls are then filled from the
        /// model and the lines are loaded.
        /// </summary>
        protected override void InitSheetMaster()
        {
            // _sheetNo is unset when the form is opened without a number; GetEntity then finds no
            // sheet and the form starts as New.
            t_pm_sheet_master masterModel = this._pMSheetMasterBll.GetEntity(this._sheetNo) as t_pm_sheet_master;
            if (masterModel == null)
            {
                this._sheetState = SheetState.New;
            }
            else
            {
                this._sheetNo = masterModel.sheet_no;
                this._sheetState = masterModel.approve_flag == "1" ? SheetState.Approve : SheetState.Modified;
                // Keeps the loaded entity so a later save of a Modified sheet updates this object
                // in place; see GetMasterEntityData.
                this._domainModel = masterModel;
            }

            switch (_sheetState)
            {
                case SheetState.New:
                    // A new sheet starts with the current operator, the current time and the login
                    // stock as receiving stock. sheet_no stays empty until the sheet is first
                    // saved.
                    masterModel = new t_pm_sheet_master();
                    masterModel.trans_no = this._transNo.ToString();
                    masterModel.oper_date = System.DateTime.Now;
                    masterModel.oper_id = GOper.OperId;
                    masterModel.sheet_no = string.Empty;
                    masterModel.confirm_man = "";
                    masterModel.work_date = null;
                    masterModel.branch_no = GVar.StockNo;
                    this.ucOrder.isButtonEnable = true;
                    break;
                case SheetState.Modified:
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approve:
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            // Called after the state is known, so the base class can enable or disable its
            // controls for New, Modified or Approve.
            base.SetSheetControlsState();

            // Empty strings replace nulls here because the code below calls Trim on sheet_no and
            // branch_no, and the supplier code is assigned to a control.
            if (string.IsNullOrEmpty(masterModel.sheet_no))
            {
                masterModel.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(masterModel.branch_no))
            {
                masterModel.branch_no = string.Empty;
            }

            if (string.IsNullOrEmpty(masterModel.supcust_no))
            {
                masterModel.supcust_no = string.Empty;
            }
            // An unset pay date defaults to today plus order_valid_day; with 30 and today being
            // the 10th, it becomes the 10th plus 30 days. valid_date below follows the same rule.
            if (masterModel.pay_date == null)
            {
                int payday = _htSysVar["order_valid_day"].TryInt();
                masterModel.pay_date = System.DateTime.Today.AddDays(payday);
            }
            if (masterModel.valid_date == null)
            {
                int payday = _htSysVar["order_valid_day"].TryInt();
                masterModel.valid_date = System.DateTime.Today.AddDays(payday);
            }

            this.uctlSheetNo.Value = masterModel.sheet_no;
            this.ucunSupcut.Value = masterModel.supcust_no;
            ucunSupcut.ObjName = masterModel.supcust_name;

            this.ucBranchNo.RealValue = masterModel.branch_no.Trim();
            // pay_date is guaranteed non-null by the defaulting above, so the conversion gets a
            // value.
            this.ucdtValidDate.DateValue = Convert.ToDateTime(masterModel.pay_date);
            this.ucValid.DateValue = masterModel.valid_date.Value;
            this.ucclOpertor.RealValue = masterModel.order_man;
            // voucher_no holds the order this receipt refers to; GetMasterEntityData writes it
            // back from ucOrder.
            this.ucOrder.Value = masterModel.voucher_no;
            txtOrderAmt.Text = Convert.ToDecimal(masterModel.order_amt).ToString("0.00");
            this.txtMemo.Text = masterModel.memo;
            this.uctvOperId.Value = masterModel.oper_id.Trim();
            this.uctvOperDate.Value = masterModel.oper_date.ToString();
            // confirm_man can be null on stored sheets, so it goes through TryStr before Trim.
            this.uctvConfirmMan.Value = SIString.TryStr(masterModel.confirm_man).Trim();
            // A sheet that has no work_date shows empty text here; tlMain_Print checks for that
            // empty text before it parses the value.
            this.uctvWorkDate.Value = masterModel.work_date.ToString();

            // Under must_order, the third item of the detail toolbar is disabled, because lines
            // may come only from the chosen order.
            if (_htSysVar["must_order"].Equals("1"))                    //当有此开关时,必须先有订单num
            {
                this.tlDetailList.Items[2].Enabled = false;
            }


            // Loads the stored lines. A new sheet passes its empty sheet_no, which binds the
            // column layout without lines, as far as this form relies on it.
            this.dgvDetail.DataSource = this._baseSheetBll.GetDataBySheetNo(masterModel.sheet_no.Trim());

            if (_sheetState != SheetState.Approve)
            {
                // With ro_auto_calc_price on, sub_amt becomes editable on sheets that are not
                // approved, so that typing an amount works out the price; see the sub_amt case in
                // dgvDetail_CellEndEdit.
                if (_htSysVar["ro_auto_calc_price"].TryStr() == "1")
                {
                    if (dgvDetail.Columns.Contains("sub_amt"))
                    {
                        this.dgvDetail.Columns["sub_amt"].ReadOnly = false;
                    }
                }
            }

            // 新开单据 -> 定位一个焦点
            if (_sheetState == SheetState.New && !_htSysVar["must_order"].Equals("1"))
            {
                // Adds the first blank row so a new sheet has a cell to type into. This is skipped
                // under must_order, because AddNewRow refuses new lines in that mode.
                AddNewRow();
            }
        }

        /// <summary>
        /// 增行方法
        /// </summary>
        protected override void AddNewRow()
        {
            // Under must_order, lines come only from the chosen order, so manual row adding is
            // blocked before the base class runs.
            if (_htSysVar["must_order"].Equals("1"))
            {
                MsgBox.Show("按单采购不允许增加商品！");
                return;
            }
            base.AddNewRow();
        }

        /// <summary>
        /// The same must_order block applies to the toolbar path that fetches items by quantity.
        /// </summary>
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            if (_htSysVar["must_order"].Equals("1"))
            {
                MsgBox.Show("按单采购不允许增加商品！");
                return;
            }
            base.tliBtnGetInItemForQty_Click(sender, e);
        }

        /// <summary>
        /// Runs after each cell edit. It first checks the header, and a failure restores the cell
        /// from _backUpData, the value held before the edit. It then acts on the column edited:
        /// item_no or item_subno resolve and fill the item, valid_price re-prices and may warn,
        /// real_qty and large_qty keep each other in step and may be capped by the order, and
        /// sub_amt may work out the price. Finally it marks the sheet changed and recalculates the
        /// summary.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            // Divisor for turning pieces into boxes; it stays 1 when the row has no purchase_spec,
            // so large_qty then equals real_qty.
            decimal num = new decimal(1);

            DataGridViewColumn col = ((DataGridView)dgvDetail).Columns[e.ColumnIndex];
            // The row is taken from the table's DefaultView at the grid row index, so it is the
            // row the user sees even when the view is sorted.
            DataRowView drv = ((DataTable)(((DataGridView)sender).DataSource)).DefaultView[e.RowIndex];

            /*** 清空消息 ***/
            _Msg = string.Empty;
            // Lines cannot be edited without a valid header, because the item lookups below need
            // the supplier and the stock.
            if (!MasterDataValiad())
            {
                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (col.Name)
            {
                case "item_no":
                case "item_subno":
                    {
                        // Typing an item code would add a line that is not on the order, so
                        // must_order rejects the edit here.
                        if (_htSysVar["must_order"].Equals("1"))
                        {
                            MsgBox.Show("按单采购不允许增加商品！");
                            return;
                        }

                        string inputNo = string.Empty;
                        string inputSubNo = string.Empty;
                        if (col.Name == "item_subno")
                        {
                            inputSubNo = drv[col.Name].TryStr();
                            if (string.IsNullOrEmpty(inputSubNo))
                            {
                                inputNo = string.Empty;
                            }
                            else
                            {
                                // Checks for the same own-code on another row first; when that
                                // check fails, the cell is restored and any message it filled in
                                // _Msg is shown.
                                if (!base.FindSameItemSubNo(inputSubNo, e.RowIndex, ref _Msg))
                                {
                                    drv[col.Name] = _backUpData.ToString();
                                    if (!string.IsNullOrEmpty(_Msg))
                                    {
                                        MsgBox.Show(_Msg);
                                    }
                                    return;
                                }

                                // Only tests that the own-code exists. The code itself is resolved
                                // again further down as the lookup key, through CheckInput and
                                // GetSingleInfoByPur.
                                DataTable subNoDt = _itemInfoBll.GetItemNoByItemSubNo(inputSubNo);
                                if (subNoDt == null || subNoDt.Rows.Count == 0)
                                {
                                    MessageBox.Show(string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", inputSubNo));
                                    return;
                                }
                            }
                        }
                        else
                        {
                            inputNo = drv[col.Name].TryStr();
                        }

                        // 条码解析（称重码等）
                        string barcodeItemNo = string.Empty;
                        decimal barcodeQty = 0;
                        decimal barcodeAmt = 0;
                        bool isParsedBarcode = false;
                        string parseMsg = string.Empty;
                        ParseBarcodes2 barcodeParser = new ParseBarcodes2();
                        // A scanned barcode may carry an item code and a quantity; when parsing
                        // fails, the cell is restored. When isParsedBarcode is set, the decoded
                        // item code replaces the typed text, and barcodeQty later becomes the line
                        // quantity.
                        if (!barcodeParser.ParseBarcode2(inputNo, ref isParsedBarcode, ref barcodeItemNo, ref barcodeQty, ref barcodeAmt, ref parseMsg))
                        {
                            MsgBox.Show(parseMsg);
                            drv[col.Name] = _backUpData.ToString();
                            return;
                        }
                        if (isParsedBarcode)
                        {
                            inputNo = barcodeItemNo;
                        }

                        // A null backup is turned into an empty string so the comparison and the
                        // restores below can call ToString on it.
                        if (_backUpData == null)
                        {
                            _backUpData = string.Empty;
                        }
                        // Re-entering the same item number leaves the line untouched, so its
                        // quantity and price are kept.
                        if (inputNo.Trim() == _backUpData.ToString().Trim() && inputSubNo.Trim() == "")
                        {
                            return;
                        }
                        // Clearing the code removes the whole line through the base delete
                        // handler.
                        if (inputNo == string.Empty && inputSubNo == string.Empty)
                        {
                            base.tlDetailList_DelRow(null, null);
                            return;
                        }

                        // When CheckInput rejects the text as an item code, the cell is cleared
                        // and the item picker opens, filtered to the supplier and using the text
                        // as its search. The out parameter may also rewrite inputNo.
                        if (col.Name == "item_no" && !GPubClass.CheckInput(inputNo.Trim(), this._transNo.ToString(), out inputNo))
                        {
                            drv["item_no"] = string.Empty;
                            drv.EndEdit();
                            OpenFrmItemSelect(FilterMode.Supplier, ucunSupcut.Value, false, inputNo.Trim());
                            return;
                        }
                        if (col.Name == "item_subno")
                        {
                            if (!GPubClass.CheckInput(inputSubNo.Trim(), this._transNo.ToString(), out inputSubNo))
                            {
                                drv["item_subno"] = string.Empty;
                                drv.EndEdit();
                                OpenFrmItemSelect(FilterMode.Supplier, ucunSupcut.Value, false, inputSubNo.Trim());
                                return;
                            }
                            // From here on the own-code path uses the checked own-code as the
                            // lookup code.
                            inputNo = inputSubNo;
                        }

                        DataTable itemDt = null;
                        // A non-empty result means the code belongs to a main item; lookup,
                        // duplicate check and messages then use that main item. Otherwise the
                        // typed code is looked up directly.
                        string mainItemNo = GCommonBll.GetAutoItemNo(inputNo);
                        if (!string.IsNullOrEmpty(mainItemNo))
                        {
                            // The returned row carries purchase data for this login branch,
                            // receiving stock and supplier, including price, which becomes the
                            // line's purchase price.
                            itemDt = _itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, ucBranchNo.Value, this.ucunSupcut.Value.Trim(), mainItemNo, GPubClass.GetItemWhereModel());
                        }
                        else
                        {
                            itemDt = _itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, ucBranchNo.Value, this.ucunSupcut.Value.Trim(), inputNo, GPubClass.GetItemWhereModel());
                        }

                        if (itemDt != null && itemDt.Rows.Count > 0)
                        {
                            DataRow itemRow = itemDt.Rows[0];
                            // Rejections run in this order: joint-operation item (flag C),
                            // discontinued (status 2), item without stock management that is not a
                            // bundle, stopped for purchase (status 0). Each one restores the cell,
                            // keeps focus on it and shows a message. Bundles (combine_sta 1) pass
                            // the stock check, because DetailDataValiad later splits them into
                            // stocked component items.
                            if (itemRow["item_sup_flag"].ToString().ToUpper() == "C")
                            {
                                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex];
                                MsgBox.Show(string.Format("商品[{0}]为联营商品,不允许发生业务!", inputNo));
                                return;
                            }

                            if (itemRow["status"].TryStr() == "2")
                            {
                                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex];
                                MsgBox.Show("商品[" + inputNo + "]为淘汰商品,不允许采购!");
                                return;
                            }

                            if (itemRow["item_stock"].TryStr() == "1" && itemRow["combine_sta"].TryStr() != "1")
                            {
                                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex];
                                if (string.IsNullOrEmpty(mainItemNo))
                                {
                                    MsgBox.Show(string.Format("商品[{0}]不管理库存,不允许发生业务!", inputNo));
                                    return;
                                }
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不管理库存,不允许发生业务!", inputNo, mainItemNo));
                                return;
                            }

                            if (itemRow["status"].TryStr() == "0")
                            {
                                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex];
                                if (string.IsNullOrEmpty(mainItemNo))
                                {
                                    MsgBox.Show(string.Format("商品[{0}]为停购商品,不允许发生业务!", inputNo));
                                    return;
                                }
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为停购商品,不允许发生业务!", inputNo, mainItemNo));
                                return;
                            }

                            // FindSameItem returns a positive row number when another row already
                            // holds the item. With order_repeat_item on, the user may confirm the
                            // duplicate; otherwise it is refused.
                            int sameRow = 0;
                            if (string.IsNullOrEmpty(mainItemNo))
                            {
                                sameRow = base.FindSameItem(inputNo, e.RowIndex);
                                if (sameRow > 0)
                                {
                                    if (IsRepeatItem)
                                    {
                                        if (MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？", inputNo, base.FindSameItem(inputNo, -1))) == DialogResult.No)
                                        {
                                            drv[col.Name] = _backUpData.ToString();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", inputNo, sameRow));
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                sameRow = base.FindSameItem(mainItemNo, e.RowIndex);
                                if (sameRow > 0)
                                {
                                    if (IsRepeatItem)
                                    {
                                        if (MsgBox.ShowYesNo(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n是否允许重复输入", inputNo, mainItemNo, sameRow)) == DialogResult.No)
                                        {
                                            drv[col.Name] = _backUpData.ToString();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", inputNo, mainItemNo, sameRow));
                                        return;
                                    }
                                }
                            }

                            // Both orgi_price and valid_price start from the purchase price
                            // returned by the lookup. The quantities and the amount start at zero
                            // unless a barcode supplied a quantity.
                            drv["item_no"] = itemRow["item_no"].ToString().Trim();
                            drv["item_name"] = itemRow["item_name"].ToString().Trim();
                            drv["item_rem"] = itemRow["item_rem"].ToString().Trim();
                            drv["unit_no"] = itemRow["unit_no"];
                            drv["item_size"] = itemRow["item_size"];
                            drv["item_subno"] = itemRow["item_subno"];
                            drv["purchase_spec"] = itemRow["purchase_spec"];
                            drv["item_clsname"] = itemRow["item_clsname"];
                            drv["sale_price"] = itemRow["sale_price"];
                            drv["orgi_price"] = itemRow["price"];
                            drv["valid_price"] = itemRow["price"];
                            drv["valid_days"] = itemRow["valid_days"];
                            drv["real_qty"] = 0;
                            drv["large_qty"] = 0d;
                            if (isParsedBarcode)
                            {
                                drv["real_qty"] = barcodeQty;
                                if (drv["purchase_spec"].TryDec() != 0)
                                {
                                    num = drv["purchase_spec"].TryDec();
                                }
                                // Example: a scale barcode with quantity 2.5 on an item with
                                // purchase_spec 10 gives large_qty 0.25.
                                drv["large_qty"] = drv["real_qty"].TryDec() / num;
                            }
                            drv["send_qty"] = 0;
                            drv["tax"] = itemRow["purchase_tax"];
                            drv["sub_amt"] = 0d;
                            drv["memo"] = string.Empty;
                            // Completing the last row appends a new blank row so entry can go on
                            // without a toolbar click.
                            if (e.RowIndex == ((DataGridView)dgvDetail).RowCount - 1)
                            {
                                tlDetailList_AddNewRow(sender, null);
                            }
                            drv.EndEdit();
                        }
                        else
                        {
                            ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            if (!string.IsNullOrEmpty(mainItemNo))
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", inputNo, mainItemNo));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", inputNo));
                            }
                        }
                    }
                    break;
                case "valid_price":
                    {
                        // The price checks here only warn and never reject the value. The weighted
                        // average is read for the receiving stock, while the in-price is read for
                        // the login branch.
                        decimal validPrice = drv[col.Name].TryDec();
                        if (_htSysVar["prompt_in_avg"].TryStr() == "1")
                        {
                            string input_no1 = drv["item_no"].ToString().Trim();
                            if (!string.IsNullOrEmpty(input_no1))
                            {
                                decimal in_avg_price = _itemInfoBll.GetAvgPrice(this.ucBranchNo.Value.TryStr(), input_no1);

                                if (validPrice > in_avg_price)
                                {
                                    MsgBox.Show("注意，本次输入的有效进货价格高于机构商品的加权平均价,\r\n本提示可在[采购设置]中关闭！");
                                }
                            }
                        }

                        if (_htSysVar["prompt_ar_inprc"].TryStr() == "1")
                        {
                            string input_no2 = drv["item_no"].ToString().Trim();
                            if (!string.IsNullOrEmpty(input_no2))
                            {
                                decimal in_prc = _itemInfoBll.GetItemInPrice(GVar.BranchNo, input_no2);

                                if (validPrice > in_prc)
                                {
                                    MsgBox.Show("注意，本次输入的有效进货价格高于机构商品进价,\r\n本提示可在[采购设置]中关闭！");
                                }
                            }
                        }

                        // Example: real_qty 8 at valid_price 2.25 gives sub_amt 18.00.
                        drv["sub_amt"] = drv["real_qty"].TryDec() * drv["valid_price"].TryDec();
                    }
                    break;
                case "real_qty":
                    {
                        // With PI_QtyLimit_ByOrder on, the order line for this item gives the
                        // quantity still owed: its real_qty minus order_qty. Example: ordered 100,
                        // 60 already received, so 40 is owed; typing 50 shows a message and sets
                        // 40. Items not on the order are not capped.
                        if (_htSysVar["PI_QtyLimit_ByOrder"].Equals("1"))
                        {
                            string input_no2 = drv["item_no"].ToString().Trim();
                            PMSheetDetailBll bllDetail = new PMSheetDetailBll();
                            ListParams para = new ListParams();

                            para.Add("sheet_no", ComparOperators.Equal, ucOrder.Value);       //订单
                            para.Add("item_no", ComparOperators.Equal, input_no2);           //商品
                            DataTable detail = bllDetail.Select(para);

                            if (detail.Rows.Count > 0)                  //如果订单明细中查询到该商品
                            {
                                decimal max_qty = detail.Rows[0]["real_qty"].ToString().TryDec() - detail.Rows[0]["order_qty"].ToString().TryDec();   //未到货数量
                                if (drv["real_qty"].TryDec() > max_qty)                             //如果订单未到货数量小于收货数量
                                {
                                    MsgBox.Show("收货入库数量大于未到货数量，实际未到货数量为 "+max_qty.ToString(GVar.NumberFormat));

                                    drv["real_qty"] = max_qty;
                                }
                            }
                        }

                        // Boxes follow pieces: 40 pieces with purchase_spec 12 give 3.333… boxes.
                        if (drv["purchase_spec"].TryDec() != 0)
                        {
                            num = drv["purchase_spec"].TryDec();
                        }

                        drv["large_qty"] = drv["real_qty"].TryDec() / num;

                        drv["sub_amt"] = drv["real_qty"].TryDec() * drv["valid_price"].TryDec();
                    }
                    break;
                // Pieces follow boxes: 3 boxes with purchase_spec 12 give real_qty 36. The order
                // cap is then checked on that piece count.
                case "large_qty":
                    {
                        if (drv["purchase_spec"].TryDec() != 0)
                        {
                            num = drv["purchase_spec"].TryDec();
                        }
                        drv["real_qty"] = (drv["large_qty"].TryDec() * num);

                        if (_htSysVar["PI_QtyLimit_ByOrder"].Equals("1"))
                        {
                            string input_no2 = drv["item_no"].ToString().Trim();
                            PMSheetDetailBll bllDetail = new PMSheetDetailBll();
                            ListParams para = new ListParams();

                            para.Add("sheet_no", ComparOperators.Equal, ucOrder.Value);       //订单
                            para.Add("item_no", ComparOperators.Equal, input_no2);           //商品
                            DataTable detail = bllDetail.Select(para);

                            if (detail.Rows.Count > 0)                      //如果订单明细中查询到该商品
                            {
                                decimal max_qty = detail.Rows[0]["real_qty"].ToString().TryDec() - detail.Rows[0]["order_qty"].ToString().TryDec(); //未到货数量
                                if (drv["real_qty"].TryDec() > max_qty)         //如果订单未到货数量小于收货数量
                                {
                                    MsgBox.Show("收货入库数量大于未到货数量，实际未到货数量为 " + max_qty.ToString(GVar.NumberFormat));

                                    // Unlike the real_qty case, which caps at the owed quantity,
                                    // going over the cap here resets both quantities to zero.
                                    drv["real_qty"] = 0;
                                    drv["large_qty"] = 0;
                                }
                            }
                        }

                        drv["sub_amt"] = drv["real_qty"].TryDec() * drv["valid_price"].TryDec();
                    }
                    break;
                // With ro_auto_calc_price on, the entered amount works out the price, which is
                // formatted by GVar.PriceFormat; the amount is then recomputed from that price.
                // With a two-decimal format, amount 10 over 3 pieces gives price 3.33 and sub_amt
                // 9.99. A zero quantity leaves both values unchanged and avoids a division by
                // zero.
                case "sub_amt":
                    {
                        if (_htSysVar["ro_auto_calc_price"].TryStr() == "1")
                        {
                            if (drv["real_qty"].TryDec() != 0)
                            {
                                drv["valid_price"] = (drv["sub_amt"].TryDec() / drv["real_qty"].TryDec()).ToString(GVar.PriceFormat);
                                drv["sub_amt"] = drv["real_qty"].TryDec() * drv["valid_price"].TryDec();
                            }
                        }
                    }
                    break;
            }

            // Shared tail for every column: flags unsaved changes, refreshes totals and display,
            // and commits the row.
            _isChange = true;
            dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
            drv.EndEdit();
        }

        /// <summary>
        /// Header rules checked before line edits and saves. The order is required under
        /// must_order. The supplier must be set, must exist and must not be frozen; a frozen
        /// supplier is cleared. The receiving stock must be set and at least six characters long.
        /// The pay date must not be earlier than today. The first failure shows its message and
        /// returns false.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            // Lets the purchaser picker run its own check first; its result does not affect what
            // this method returns.
            this.ucclOpertor.CheckData();
            if (_htSysVar["must_order"].Equals("1"))
            {
                if (string.IsNullOrEmpty(ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无订单进货，请首先选择订单号！");
                    return false;
                }
            }

            if (string.IsNullOrEmpty(ucunSupcut.Value))
            {
                MsgBox.Show("请选择供应商！");
                return false;
            }

            if (!this._supcustInfoBll.Exists(new t_bd_supcust_info() { supcust_no = ucunSupcut.Value }))
            {
                MsgBox.Show("供应商不存在！");
                return false;
            }

            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show("供应商[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[供应商]中解除冻结！");
                // A frozen supplier is cleared so the user must pick another one before going on.
                ucunSupcut.Value = string.Empty;
                ucunSupcut.ObjName = string.Empty;
                return false;
            }


            if (string.IsNullOrEmpty(ucBranchNo.Value))
            {
                MsgBox.Show("请选择仓库！");
                return false;
            }
            // Stock codes shorter than six characters are rejected and cleared, as this form
            // expects full-length stock codes.
            if (!string.IsNullOrEmpty(ucBranchNo.Value) && ucBranchNo.Value.TryStr().Length < 6)
            {
                MsgBox.Show("请重新选择仓库！");
                ucBranchNo.RealValue = string.Empty;
                return false;
            }
            // TimeSpan.Days truncates toward zero, so only a gap of at least one whole day counts.
            // A pay date of today at 00:00, checked at 15:00, gives −15 hours, Days 0, and is
            // accepted.
            if ((ucdtValidDate.DateValue - DateTime.Now).Days < 0)
            {
                MessageBox.Show("付款日期不能小于当前日期！", AppInfo.AppName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Line checks run before a save, and only for New or Modified sheets. Blank lines are
        /// removed; stopped or discontinued items, zero prices (unless pi_zero allows them) and
        /// prices outside the configured limits block the save; lines with a bad quantity are
        /// removed after a single confirmation. After that, for any sheet state, bundle lines are
        /// replaced by their component lines.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            bool isDelZero = false;     // 标志变量 -> 删除异常或为零的数量
            decimal real_qty = 0;       // 商品的主数量
            decimal send_qty = 0;       // 商品的副数量
            if (this._sheetState == SheetState.Modified || this._sheetState == SheetState.New)
            {
                string itmNo = string.Empty;
                decimal validPrice = 0;
                for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
                {
                    string itemno = this.dgvDetail.DtSource.Rows[i]["item_no"].TryStr();
                    if (string.IsNullOrEmpty(itemno.Trim()))
                    {
                        // A line with no item number is removed from the lines to save and skips
                        // all later checks.
                        this.dgvDetail.DtSource.Rows[i].Delete();
                        continue;
                    }

                    // Item status is read fresh from storage here, so an item stopped or
                    // discontinued after it was entered still blocks the save.
                    if (_itemInfoBll.CheckItemStatus(itemno).Equals("0"))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为停购商品！不能采购！", itemno));
                        return false;
                    }
                    if (_itemInfoBll.CheckItemStatus(itemno).Equals("2"))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品！不能采购！", itemno));
                        return false;
                    }

                    validPrice = this.dgvDetail.DtSource.Rows[i]["valid_price"].ToString().Trim().TryDec();
                    // A zero purchase price blocks the save unless pi_zero is set to something
                    // other than "0".
                    if (validPrice == 0 && _htSysVar["pi_zero"].Equals("0"))
                    {
                        MsgBox.Show(string.Format("第{0}行进货价为0，请修改后再审核！", (i + 1)));
                        return false;
                    }

                    real_qty = this.dgvDetail.DtSource.Rows[i]["real_qty"].TryDec();
                    send_qty = this.dgvDetail.DtSource.Rows[i]["send_qty"].TryDec();
                    itmNo = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    if (string.IsNullOrEmpty(itmNo))
                    {
                        continue;
                    }

                    // These three switches turn the price warnings into hard stops: below the
                    // weighted average, below the in-price, and above the in-price. All three
                    // compare against the login stock.
                    if (_htSysVar["in_avg_notaud"].TryStr() == "1" && validPrice < _itemInfoBll.GetAvgPrice(GVar.StockNo, itmNo))
                    {
                        MsgBox.Show(string.Format("第{0}行进货价低于机构商品的加权平均价,\r\n本提示可在[采购设置]中关闭！", (i + 1)));
                        return false;
                    }

                    if (_htSysVar["ar_inprc_notaud"].TryStr() == "1" && validPrice < _itemInfoBll.GetItemInPrice(GVar.StockNo, itmNo))
                    {
                        MsgBox.Show(string.Format("第{0}行进货价低于机构商品进价,\r\n本提示可在[采购设置]中关闭！", (i + 1)));
                        return false;
                    }

                    if (_htSysVar["ar_upprc_notaud"].TryStr() == "1" && validPrice > _itemInfoBll.GetItemInPrice(GVar.StockNo, itmNo))
                    {
                        MsgBox.Show(string.Format("第{0}行进货价高于机构商品进价,\r\n本提示可在[采购设置]中关闭！", (i + 1)));
                        return false;
                    }

                    // Bad quantities: a negative piece or free quantity, or a total of zero or
                    // less. Examples: 0 and 0, or 5 and −1. After the first question is answered
                    // yes, every later bad line is removed without asking again.
                    if (real_qty < 0 || send_qty < 0 || send_qty + real_qty <= 0)
                    {
                        if (!isDelZero)     // 若未选择过【是】按钮
                        {
                            DialogResult dr = MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n 选择<否>--返回该操作！", itmNo));
                            if (dr == DialogResult.No)
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                return false;
                            }
                            isDelZero = true;
                        }

                        if (i < this.dgvDetail.DtSource.Rows.Count)
                        {
                            // AcceptChanges makes the removal final at once; i-- then re-checks
                            // position i, which now holds the next line.
                            this.dgvDetail.DtSource.Rows.RemoveAt(i);
                            this.dgvDetail.DtSource.AcceptChanges();
                            i--;
                        }
                    }

                    //单据明细
                    if (this.dgvDetail.DtSource.Rows.Count <= 0)
                    {
                        MsgBox.Show("请至少输入一笔数据！");
                        return false;
                    }
                }
            }
            this.AcceptChanges();

            //捆绑商品转换成成份商品入库
            DataTable dt = this.dgvDetail.DtSource.Clone();
            bool canConv = false;
            List<string> lst = new List<string>();
            foreach (DataRow row in this.dgvDetail.DtSource.Rows)
            {
                string item_no = row["item_no"].TryStr().Trim();
                decimal real_qty1 = row["real_qty"].TryDec();
                decimal send_qty1 = row["send_qty"].TryDec();
                decimal tax = row["tax"].TryDec();
                decimal valid_price = row["valid_price"].TryDec();

                ListParams para = new ListParams();
                para.Add("item_no", ComparOperators.Equal, item_no);
                DataTable itemTable = _itemInfoBll.Select(para);
                if (itemTable != null && itemTable.Rows.Count > 0)
                {
                    DataRow itemRow = itemTable.Rows[0];
                    string combine_sta = itemRow["combine_sta"].TryStr();
                    if (combine_sta == "1")//捆绑商品
                    {
                        canConv = true;
                        lst.Add(item_no.ToLower());
                        BDItemCombsplitBll bllCombsp = new BDItemCombsplitBll();
                        ListParams para2 = new ListParams();
                        para2.Add("comb_item_no", ComparOperators.Equal, item_no);
                        DataTable splitTable = bllCombsp.Select(para2);
                        if (splitTable != null && splitTable.Rows.Count > 0)
                        {
                            decimal qty_sum = 0;
                            foreach (DataRow splitRow in splitTable.Rows)//取比例
                            {
                                qty_sum += splitRow["item_qty"].TryDec();
                            }
                            decimal new_valid_price = valid_price / qty_sum;//捆绑价转服份价

                            foreach (DataRow splitRow in splitTable.Rows)
                            {
                                string cb_item_no = splitRow["item_no"].TryStr();
                                decimal cb_item_qty = splitRow["item_qty"].TryDec();
                                DataTable componentTable = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, cb_item_no, GPubClass.GetItemWhereModel());
                                if (componentTable != null && componentTable.Rows.Count > 0)
                                {
                                    DataRow componentInfo = componentTable.Rows[0];
                                    // Component quantities scale with the bundle line; free
                                    // quantities scale the same way.
                                    decimal xfreal_qty = real_qty1 * cb_item_qty;
                                    decimal xfsend_qty = send_qty1 * cb_item_qty;
                                    // A missing or non-positive purchase_spec is treated as 1, so
                                    // the box count equals the piece count and the division below
                                    // never divides by zero.
                                    decimal xfSpec = componentInfo["purchase_spec"].TryDec();
                                    if (xfSpec <= 0)
                                    {
                                        xfSpec = 1;                                 //默认为一
                                    }

                                    // When the component is already on the sheet as its own line,
                                    // that line's piece count is added in, and its item number is
                                    // queued for removal, so the sheet ends up with one merged
                                    // line for the component.
                                    DataRow[] existingRows = this.dgvDetail.DtSource.Select(string.Format("item_no='{0}'", cb_item_no.Replace("'", "''")));
                                    if (existingRows != null && existingRows.Length > 0)
                                    {
                                        lst.Add(cb_item_no.ToLower());
                                        xfreal_qty = existingRows[0]["real_qty"].TryDec() + xfreal_qty;
                                    }
                                    DataRow componentRow = dt.NewRow();
                                    componentRow["item_no"] = componentInfo["item_no"];
                                    componentRow["item_subno"] = componentInfo["item_subno"];
                                    componentRow["item_rem"] = componentInfo["item_rem"];
                                    componentRow["item_name"] = componentInfo["item_name"];
                                    componentRow["unit_no"] = componentInfo["unit_no"];
                                    componentRow["item_size"] = componentInfo["item_size"];
                                    componentRow["item_clsname"] = componentInfo["item_clsname"];
                                    componentRow["real_qty"] = xfreal_qty;
                                    componentRow["large_qty"] = xfreal_qty / xfSpec;
                                    componentRow["send_qty"] = xfsend_qty;
                                    componentRow["valid_price"] = new_valid_price;
                                    componentRow["sub_amt"] = xfreal_qty * new_valid_price;
                                    componentRow["sale_price"] = componentInfo["sale_price"];
                                    componentRow["tax"] = componentInfo["purchase_tax"];
                                    dt.Rows.Add(componentRow);
                                }
                            }
                        }
                    }
                }
            }

            // Rows are removed from the end backwards, so RemoveAt does not shift rows that are
            // still to be checked. Matching uses lower-cased item numbers, the same form in which
            // lst stores them.
            if (canConv)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (this.dgvDetail.DtSource.Rows.Count > 0)
                {
                    for (int i = this.dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (lst.Contains(item_no.ToLower()))
                        {
                            this.dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }
                // The component rows are copied field by field into new rows of the detail table,
                // because a row created by the clone cannot be added to another table.
                foreach (DataRow componentRow in dt.Rows)
                {
                    DataRow row = this.dgvDetail.DtSource.NewRow();
                    row["item_no"] = componentRow["item_no"];
                    row["item_subno"] = componentRow["item_subno"];
                    row["item_rem"] = componentRow["item_rem"];
                    row["item_name"] = componentRow["item_name"];
                    row["unit_no"] = componentRow["unit_no"];
                    row["item_size"] = componentRow["item_size"];
                    row["item_clsname"] = componentRow["item_clsname"];
                    row["real_qty"] = componentRow["real_qty"];
                    row["large_qty"] = componentRow["large_qty"];
                    row["send_qty"] = componentRow["send_qty"];
                    row["valid_price"] = componentRow["valid_price"];
                    row["sub_amt"] = componentRow["sub_amt"];
                    row["sale_price"] = componentRow["sale_price"];
                    row["tax"] = componentRow["tax"];
                    this.dgvDetail.DtSource.Rows.Add(row);
                }
                dgvDetail.DtSource.AcceptChanges();
            }

            return true;
        }

        /// <summary>
        /// Builds the master entity to save from the header controls. A pending cell edit is
        /// committed first so the totals include it. New sheets get a fresh entity; others update
        /// the loaded one. The operator and operator date are reset to the current user and time on
        /// each save, and sheet_amt is the sum of the line amounts.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();

            t_pm_sheet_master masterModel;
            if (_sheetState == SheetState.New)
            {
                masterModel = new t_pm_sheet_master();
            }
            else
            {
                masterModel = (t_pm_sheet_master)this._domainModel;
            }
            masterModel.trans_no = this._transNo.ToString();
            masterModel.db_no = "+";
            masterModel.branch_no = this.ucBranchNo.Value;
            masterModel.voucher_no = this.ucOrder.Value.Trim();

            masterModel.supcust_no = ucunSupcut.Value;
            // An existing approve flag is kept; only a missing one is set to "0".
            if (string.IsNullOrEmpty(masterModel.approve_flag))
            {
                masterModel.approve_flag = "0";
            }
            masterModel.oper_id = GOper.OperId;
            masterModel.oper_date = System.DateTime.Now;

            masterModel.modified_id = GOper.OperId;
            masterModel.modified_date = System.DateTime.Now;

            masterModel.pay_date = this.ucdtValidDate.DateValue;
            masterModel.valid_date = this.ucValid.DateValue;
            masterModel.order_amt = this.txtOrderAmt.DecValue;
            // Sheet total computed by the data table over all lines: lines of 18.00 and 42.00 give
            // 60.00.
            masterModel.sheet_amt = dgvDetail.DtSource.Compute("Sum(sub_amt)", "").TryDec();
            masterModel.order_status = "0";
            masterModel.order_man = this.ucclOpertor.Value;
            masterModel.memo = this.txtMemo.Text.Trim();

            return masterModel;
        }

        /// <summary>
        /// Turns every grid line with an item number into a detail entity tagged with the master's
        /// sheet number. flow_id is carried over from the grid so stored lines keep their identity.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_pm_sheet_master masterModel = (t_pm_sheet_master)masterEntity;
            List<IEntity> detailModelList = new List<IEntity>();
            t_pm_sheet_detail detailModel;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    detailModel = new t_pm_sheet_detail()
                    {
                        sheet_no = masterModel.sheet_no,
                        flow_id = this.dgvDetail.DtSource.Rows[i]["flow_id"].ToString().TryDec(),
                        item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = this.dgvDetail.DtSource.Rows[i]["real_qty"].ToString().TryDec(),
                        large_qty = this.dgvDetail.DtSource.Rows[i]["large_qty"].ToString().TryDec(),
                        send_qty = this.dgvDetail.DtSource.Rows[i]["send_qty"].ToString().TryDec(),
                        orgi_price = this.dgvDetail.DtSource.Rows[i]["orgi_price"].ToString().TryDec(),
                        sale_price = this.dgvDetail.DtSource.Rows[i]["sale_price"].ToString().TryDec(),
                        valid_price = this.dgvDetail.DtSource.Rows[i]["valid_price"].ToString().TryDec(),
                        sub_amt = this.dgvDetail.DtSource.Rows[i]["sub_amt"].TryDec(),
                        tax = this.dgvDetail.DtSource.Rows[i]["tax"].ToString().TryDec(),
                        memo = this.dgvDetail.DtSource.Rows[i]["memo"].ToString().TryStr(),
                        produce_date = this.dgvDetail.DtSource.Rows[i]["produce_date"].TryDateTime()
                    };
                    detailModelList.Add(detailModel);
                }
            }
            return detailModelList;
        }

        protected override void tlDetailList_AddItems(object sender, EventArgs e)
        {
            // The picker needs the supplier and stock from a valid header, and the master entity
            // is passed to it.
            if (!this.MasterDataValiad())
            {
                return;
            }

            IEntity masterModel = GetMasterEntityData();
            FrmItemSelect frmItemSelect = null;

            /*依据商品选择平台设置，进行商品信息获取*/
            bool is_sup_dbf = EVMETOR.Renbenor.DAL.Common.GCommonDal.GetSysParm("000", "supitem_ctrl", "0").Equals("2");
            frmItemSelect = new FrmItemSelect(this._transNo, masterModel, is_sup_dbf ? FilterMode.Supplier : FilterMode.All, is_sup_dbf ? ucunSupcut.Value : string.Empty, is_sup_dbf);

            frmItemSelect.Stock_no = ucBranchNo.Value;
            // Items chosen in the picker return through tlDetailList_SelectItemsCallback, which
            // adds them to this grid.
            frmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(tlDetailList_SelectItemsCallback);
            frmItemSelect.ShowDialog();
        }

        /// <summary>
        /// Adds items chosen in the picker. A trailing blank row is removed first. Each picked item
        /// is mapped to its main item when it has one and is then filtered: duplicates,
        /// joint-operation items, stopped items and discontinued main items. The items left become
        /// new lines with zero quantity at their purchase price.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // Removes only the last row, and only when it is blank, so new lines follow the real
            // ones.
            if (this.dgvDetail.Rows.Count > 0 && this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                this.dgvDetail.DtSource.Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
            }

            this.AcceptChanges();

            string input_no = string.Empty;
            // The picked rows are walked from last to first and each is appended, so the grid
            // lists them in the reverse of the picker's order.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                input_no = e.DataGridViewRows[i].Cells["item_no"].Value.TryStr();
                string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string itemRem = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                string unitNO = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string itemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string itemClsName = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                decimal salePrice = e.DataGridViewRows[i].Cells["sale_price"].Value.TryDec();
                decimal orgiPrice = e.DataGridViewRows[i].Cells["price"].Value.TryDec();
                decimal validPrice = e.DataGridViewRows[i].Cells["price"].Value.TryDec();
                string item_size = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string purchase_spec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                decimal purchase_tax = e.DataGridViewRows[i].Cells["purchase_tax"].Value.TryDec();
                string status = e.DataGridViewRows[i].Cells["status"].Value.ToString();
                string sale_flag = e.DataGridViewRows[i].Cells["sale_flag"].Value.ToString();
                string item_sup_flag = e.DataGridViewRows[i].Cells["item_sup_flag"].Value.TryStr();
                decimal valid_days = GCommonBll.GetItemValidDays(input_no).TryDec();

                string sub_no = string.Empty;
                // When the picked code maps to a main item, sub_no carries that main item's
                // status; "2" stops the item as discontinued.
                string rtninput_no = GCommonBll.GetAutoItemNo(input_no, out sub_no);

                if (!string.IsNullOrEmpty(rtninput_no))
                {
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", rtninput_no)).Length > 0)
                    {
                        if (IsRepeatItem)
                        {
                            if (MsgBox.ShowYesNo(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n是否允许重复输入", input_no, rtninput_no, this.FindSameItem(rtninput_no, -1))) == DialogResult.No)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", input_no, rtninput_no, this.FindSameItem(rtninput_no, -1)));
                            continue;
                        }

                    }

                    if (sub_no.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", input_no, rtninput_no));
                        continue;
                    }

                    // When the main item is found, its purchase data replaces the picked row's
                    // values, except for purchase_tax, which stays as picked. When it is not
                    // found, the picked row's own values are used.
                    DataTable dt = _itemInfoBll.GetSingleInfoByPur(GVar.BranchNo, ucBranchNo.Value, this.ucunSupcut.Value.Trim(), rtninput_no, GPubClass.GetItemWhereModel());
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        rtninput_no = dr["item_no"].ToString().Trim();
                        itemName = dr["item_name"].ToString().Trim();
                        itemRem = dr["item_rem"].ToString().Trim();
                        unitNO = dr["unit_no"].ToString().Trim();
                        item_size = dr["item_size"].ToString().Trim();
                        itemSubNo = dr["item_subno"].ToString().Trim();
                        purchase_spec = dr["purchase_spec"].ToString().Trim();
                        itemClsName = dr["item_clsname"].ToString().Trim();
                        salePrice = dr["sale_price"].TryDec();
                        orgiPrice = dr["price"].TryDec();
                        validPrice = dr["price"].TryDec();
                        purchase_tax = e.DataGridViewRows[i].Cells["purchase_tax"].Value.TryDec();
                        sale_flag = dr["sale_flag"].ToString().Trim();
                        status = dr["status"].ToString().Trim();
                        valid_days = dr["valid_days"].TryDec();

                    }
                    else
                    {
                        rtninput_no = string.Empty;
                    }
                }

                // Duplicate check for items without a main item; the same rule applies as in cell
                // entry.
                if (string.IsNullOrEmpty(rtninput_no) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", input_no)).Length > 0)
                {
                    if (IsRepeatItem)
                    {
                        if (MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？", input_no, this.FindSameItem(input_no, -1))) == DialogResult.No)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", input_no, this.FindSameItem(input_no, -1)));
                        continue;
                    }
                }

                // This path rejects joint-operation items and stopped items. Discontinued status
                // is checked only for main items through sub_no above.
                if (item_sup_flag.ToUpper() == "C")
                {
                    MsgBox.Show(string.Format("商品[{0}]是联营商品,不允许发生业务!", input_no));
                    continue;
                }
                if (status == "0")
                {
                    if (string.IsNullOrEmpty(rtninput_no))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为停购商品,不允许发生业务!", input_no));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为停购商品,不允许发生业务!", input_no, rtninput_no));
                    }
                    continue;
                }

                if (!string.IsNullOrEmpty(rtninput_no))
                {
                    input_no = rtninput_no;
                }
                DataRow dtRow = dgvDetail.DtSource.NewRow();
                dtRow = dgvDetail.DtSource.NewRow();
                dtRow["item_no"] = input_no;
                dtRow["item_name"] = itemName;
                dtRow["item_rem"] = itemRem;
                dtRow["unit_no"] = unitNO;
                dtRow["item_subno"] = itemSubNo;
                dtRow["item_clsname"] = itemClsName;
                dtRow["sale_price"] = salePrice;
                dtRow["orgi_price"] = orgiPrice;
                dtRow["valid_price"] = validPrice;
                dtRow["item_size"] = item_size;
                dtRow["purchase_spec"] = purchase_spec;
                dtRow["real_qty"] = 0;
                dtRow["send_qty"] = 0;
                dtRow["tax"] = purchase_tax;
                dtRow["sub_amt"] = 0;
                dtRow["large_qty"] = 0.0M;
                dtRow["valid_days"] = valid_days;
                dgvDetail.DtSource.Rows.Add(dtRow);
                // Marks the sheet changed so leaving the form prompts for a save.
                this._isChange = true;
            }
            this.dgvDetail.EndEdit();
            // Commits all added lines at once so they count as unchanged rows.
            dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// Builds the receipt text for a small printer, each line sized to PrintInfo.PrtLen: the
        /// title, the header fields, a detail heading, one line per row (code and name, price,
        /// quantity, amount), totals for quantity and amount, and blank lines for signatures.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> ret = new List<PrintString>();

            ret.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            ret.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            ret.Add(new PrintString("供 应 商:" + ucunSupcut.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            ret.Add(new PrintString("收货分店:" + ucBranchNo.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            ret.Add(new PrintString("订 单 号:" + ucOrder.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            ret.Add(new PrintString("时    间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            GPrinter.GetDetailTitle(ret);
            string strDetail = string.Empty;

            string barType = "0";
            try
            {
                // If the setting cannot be read, the error is logged and barType stays "0", so the
                // receipt shows own-codes.
                barType = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (System.Exception ex)
            {
                Logger.Instance.Error(ex);
            }
            string strtemp;
            foreach (DataRow row in this.dgvDetail.DtSource.Rows)
            {
                strDetail = string.Empty;
                strtemp = row["item_no"].TryStr() + "/" + row["item_name"].TryStr();
                // Setting "0" prints the own-code before the name; any other value prints the item
                // number.
                if (barType == "0")
                {
                    strtemp = row["item_subno"].TryStr() + "/" + row["item_name"].TryStr();
                }

                strDetail = PrintString.PrintStrAlignEx(strtemp, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                strDetail += PrintString.PrintStrAlignEx(row["valid_price"].TryDec().ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                strDetail += PrintString.PrintStrAlignEx(row["real_qty"].TryDec().ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                strDetail += PrintString.PrintStrAlignEx(row["sub_amt"].TryDec().ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                ret.Add(new PrintString(strDetail));
            }
            ret.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            strDetail = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            strDetail += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // Totals come from the data table over all lines: 3 lines of 2, 5 and 1 pieces print
            // 8.00.
            strDetail += PrintString.PrintStrAlignEx(dgvDetail.DtSource.Compute("Sum(real_qty)", "").TryDec().ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            strDetail += PrintString.PrintStrAlignEx(dgvDetail.DtSource.Compute("Sum(sub_amt)", "").TryDec().ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            ret.Add(new PrintString(strDetail));
            ret.Add(new PrintString(string.Empty));
            ret.Add(new PrintString(string.Format("业 务 员:")));
            ret.Add(new PrintString(string.Empty));
            ret.Add(new PrintString(string.Format("收货签名:")));
            ret.Add(new PrintString(string.Empty));

            return ret;
        }

        /// <summary>
        /// Columns offered as targets for expression editing; sale_price is left out here.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            List<string> res = new List<string>();
            res.Add("real_qty");
            res.Add("large_qty");
            res.Add("valid_price");
            res.Add("send_qty");
            res.Add("tax");
            return res;
        }

        /// <summary>
        /// Columns that expressions may read: the same list as above plus sale_price, which can be
        /// read but not written.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            List<string> res = new List<string>();
            res.Add("real_qty");
            res.Add("large_qty");
            res.Add("valid_price");
            res.Add("send_qty");
            res.Add("tax");
            res.Add("sale_price");
            return res;
        }

        // 库存s3文件导入
        protected override void NewImportS3(DataTable dtIn)
        {
            // Imported lines need item_no and qty columns; an empty import does nothing.
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }
            // All imported codes go into one IN list, so a single query fetches every item's
            // purchase data into _DtPreItem.
            string where = GenWhereIn(dtIn);//生成in字符串

            t_bd_item_info_select bis = GPubClass.GetItemWhereModel();
            // The item number is trimmed in the SQL so codes stored with padding still match.
            bis.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", where);

            _DtPreItem = _itemInfoBll.GetItemInfoByPur(GVar.BranchNo, this.ucBranchNo.Value, this.ucunSupcut.Value.Trim(), bis);

            foreach (DataRow row in dtIn.Rows)
            {
                string item_no = row["item_no"].ToString().Trim();
                decimal real_qty = row["qty"].TryDec();
                decimal realSpec = 1;

                // 商品已导入到表格中
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    DataRow[] rows = _DtImprot.Select(string.Format("item_no='{0}'", item_no));
                    if (rows != null && rows.Length > 0)
                    {
                        rows[0]["real_qty"] = rows[0]["real_qty"].TryDec() + real_qty;//数量加上原有row数量
                        if (rows[0]["purchase_spec"].TryDec() != 0)
                        {
                            realSpec = rows[0]["purchase_spec"].TryDec();
                        }
                        rows[0]["large_qty"] = rows[0]["real_qty"].TryDec() / realSpec;
                        rows[0]["sub_amt"] = rows[0]["real_qty"].TryDec() * rows[0]["valid_price"].TryDec();
                        continue;
                    }
                }

                DataRow[] itemRows = _DtPreItem.Select(string.Format("item_no='{0}'", item_no));
                //在商品表中找到
                if (itemRows != null && itemRows.Length > 0)
                {
                    // Rejections are written to _DtNotImport with a reason and the import goes on.
                    // The order is joint-operation, discontinued, no stock management, stopped.
                    // Here item_stock 1 is rejected even for bundles, unlike in cell entry.
                    string sup_flag = itemRows[0]["item_sup_flag"].ToString().Trim();
                    if (sup_flag.ToUpper() == "C")
                    {
                        _DtNotImport.Rows.Add(new object[] { item_no, "商品为联营商品,不允许发生业务!" });
                        continue;
                    }

                    string status = itemRows[0]["status"].ToString().Trim();
                    if (status == "2")
                    {
                        _DtNotImport.Rows.Add(new object[] { item_no, "商品为淘汰商品!" });
                        continue;
                    }

                    string sta = itemRows[0]["item_stock"].ToString().Trim();
                    if (sta == "1")
                    {
                        _DtNotImport.Rows.Add(new object[] { item_no, "商品不管理库存,不允许发生业务!" });
                        continue;
                    }


                    if (itemRows[0]["status"].ToString().Trim() == "0")
                    {
                        _DtNotImport.Rows.Add(new object[] { item_no, "商品为停购商品,不允许发生业务!" });
                        continue;
                    }


                    if (itemRows[0]["purchase_spec"].TryDec() != 0)
                    {
                        realSpec = itemRows[0]["purchase_spec"].TryDec();
                    }

                    DataRow importRow = _DtImprot.NewRow();
                    importRow["item_no"] = itemRows[0]["item_no"].ToString().Trim();
                    importRow["item_name"] = itemRows[0]["item_name"].ToString().Trim();
                    importRow["item_rem"] = itemRows[0]["item_rem"].ToString().Trim();
                    importRow["unit_no"] = itemRows[0]["unit_no"];
                    importRow["item_size"] = itemRows[0]["item_size"];
                    importRow["item_subno"] = itemRows[0]["item_subno"];
                    importRow["purchase_spec"] = itemRows[0]["purchase_spec"];
                    importRow["item_clsname"] = itemRows[0]["item_clsname"];
                    importRow["sale_price"] = itemRows[0]["sale_price"];
                    importRow["orgi_price"] = itemRows[0]["price"];
                    importRow["valid_price"] = itemRows[0]["price"];
                    importRow["real_qty"] = real_qty;
                    importRow["send_qty"] = 0;
                    importRow["large_qty"] = real_qty / realSpec;
                    importRow["tax"] = itemRows[0]["purchase_tax"];
                    // The imported quantity is priced at the supplier price: 6 pieces at 2.50
                    // gives sub_amt 15.00.
                    importRow["sub_amt"] = real_qty * importRow["valid_price"].TryDec();
                    importRow["memo"] = string.Empty;
                    importRow["valid_days"] = GCommonBll.GetItemValidDays(itemRows[0]["item_no"].ToString().Trim());
                    _DtImprot.Rows.Add(importRow);
                }
                else//未在商品表中找到
                {
                    // Items that the filtered query did not return are listed as missing or
                    // discontinued.
                    _DtNotImport.Rows.Add(new object[] { item_no, "商品不存在或为淘汰商品！" });
                }

            }

        }

        /// <summary>
        /// 重写打印方法
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            this._printInitData.PrintReportFileName = "";
            this._printInitData.PrintSheetType = PrintSheetTypeEnum.SheetPI;
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("ItemTable", dgvDetail.DtSource);
            p.Add("sheet_no", uctlSheetNo.Value);
            p.Add("print_title", "采购收货单");
            p.Add("order_no", ucOrder.Value);
            p.Add("operatorName", uctvOperId.Value);
            p.Add("sup_name", ucunSupcut.ObjName);
            p.Add("order_man", ucclOpertor.Value);
            // The operator date is parsed back from the text InitSheetMaster wrote, then
            // reformatted with a fixed pattern for the report.
            p.Add("oper_date", DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            p.Add("branch_name", ucBranchNo.ObjName);
            p.Add("memo", txtMemo.Text);
            p.Add("confirm_man", uctvConfirmMan.Value);
            // A sheet without work_date shows empty text, which is passed on unchanged instead of
            // being parsed.
            p.Add("work_date", uctvWorkDate.Value == "" ? "" : DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            p.Add("pay_date", ucdtValidDate.DateValue.ToString("yyyy-MM-dd HH:mm:ss"));
            // The enum is turned into its name by string concatenation; only the name "Save"
            // prints 已保存, and every other state name prints 已审核.
            p.Add("sheet_status", ("" + this._sheetState == "Save" ? "已保存" : "已审核"));
            this._printInitData.ParamterValues = p;
            PrintSheet2.PrintSheet(this._printInitData);//调用打印方法

            return;
        }

        protected override void InitOnceOnLoad()
        {
           // One-time load setup handed to InitParams.InitElectronicScaleParams; nothing else is
           // set up here.
           InitParams.InitElectronicScaleParams();
        }
    }
}
