/*
 * Drives a master/detail sheet form for transaction type RI: a customer, branch stock, order, pay
 * way and memo head a grid of item rows. Construction fills _htSysVar with system flags. FrmSheet
 * overrides then load the sheet (InitSheetMaster), rework a row after each cell edit
 * (dgvDetail_CellEndEdit), check header and rows, and turn the grid into master and detail
 * entities. The rtn_by_sheet flag links these steps: when it is "1", an order must be chosen and
 * item codes cannot be typed. State shared with FrmSheet, such as _sheetState, _backUpData and
 * dgvDetail.DtSource, is read and written by several of these methods.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;


namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// Fills in FrmSheet's overridable steps for this sheet type: column layout, sheet loading,
    /// cell-edit recalculation, header and detail validation, entity building, item selection,
    /// import and printing.
    /// </summary>
    public class FrmSheetRI : FrmSheet
    {
        /// <summary>
        /// Business objects are created once per form. Init also stores _wMSheetMasterBll as
        /// _baseSheetBll, so the order lookup and the detail load in InitSheetMaster use the same
        /// instance.
        /// </summary>
        BLL.WMSheetMasterBll _wMSheetMasterBll = new BLL.WMSheetMasterBll();
        BLL.BDItemInfoBll _itemInfoBll = new BLL.BDItemInfoBll();
        BLL.BDSupcustInfoBll _supcustInfoBll = new BLL.BDSupcustInfoBll();

        /// <summary>
        /// System parameters keyed by name, each value a string. Later code reads them with
        /// Equals("1") or SIString.TryStr, so every key it reads is seeded in Init before
        /// GetSysParm receives the table.
        /// </summary>
        Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Customer code captured when ucunSupcut gains focus or a sheet is loaded.
        /// ucunSupcut_ButtonClick compares against it and reprices the grid only when the code
        /// differs.
        /// </summary>
        private string renbenorUcunSupcut;
        /// <summary>
        /// Setting read from bi_wm_price_h. It is passed unchanged to every item lookup
        /// (GetRefreshInfoByWsm, GetSingleInfoByWsm, GetItemInfoByWsm), so repricing, typed items,
        /// bundle parts and imports all use the same setting.
        /// </summary>
        private string _wmPrice;

        private IContainer components;
        private LabelEx lbmeno;
        private UCTextLine uctlSheetNo;
        private LabelEx lbSheetNo;
        private UCDateTime ucdtValidDate;
        private TextBoxEx txtMemo;
        private UCSearchCodeName ucOrder;
        private UCTextView uctvOperId;
        private UCTextView uctvWorkDate;
        private UCTextView uctvConfirmMan;
        private UCTextView uctvOperDate;
        private UCSearchCodeName ucunSupcut;
        private UCSearchCodeName ucOpertor;
        private UCSearchCodeName ucBranchNO;
        private UCSearchCodeName ucPayWay;

        #region 构造函数

        /// <summary>
        /// 显示窗口用的构造函数
        /// </summary>
        public FrmSheetRI()
        {
            InitializeComponent();
            // Init only sets fields. It runs before the sheet-number overload assigns _sheetNo, so
            // it cannot depend on which sheet is being opened.
            Init();
        }

        /// <summary>
        /// 显示窗口用的构造函数
        /// </summary>
        /// <param name="sheetNo"></param>
        public FrmSheetRI(string sheetNo)
            : this()
        {
            // Stored for InitSheetMaster, which looks the sheet up by this number and starts a new
            // sheet when nothing is found.
            _sheetNo = sheetNo;
        }
        #endregion

        #region 初始化

        private void Init()
        {
            // Sets the base form's transaction code, an empty master model and the business object
            // used to load detail rows. InitSheetMaster replaces _domainModel only when an
            // existing sheet is found.
            this._transNo = SheetTransNo.RI;
            this._domainModel = new t_wm_sheet_master();
            this._baseSheetBll = _wMSheetMasterBll;
            // Seeds defaults before the system parameters are read. If GetSysParm leaves a key as
            // it is, rtn_by_sheet stays "1" and the other flags stay "0". Hashtable.Add throws on
            // a duplicate key, and Init runs once per instance, so each key is added once.
            _htSysVar.Add("rtn_by_sheet", "1");
            _htSysVar.Add("prompt_out_avg", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            _htSysVar.Add("ro_auto_calc_prices", "0");
            _htSysVar.Add("bi_wm_price_h", "0");//获取系统参数
            // The whole table is handed over with "000" as first argument. Every flag read later
            // comes from this table, not from a fresh query.
            GCommonBll.GetSysParm("000", _htSysVar);
            _wmPrice = SIString.TryStr(_htSysVar["bi_wm_price_h"]);
        }
        #endregion

        /// <summary>
        /// Wires the two search buttons. ucunSupcut_Enter is attached separately in
        /// InitializeComponent.
        /// </summary>
        protected override void InitMasterComponent()
        {
            ucunSupcut.ButtonClick += new UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);
            ucOrder.ButtonClick += new UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
        }

        /// <summary>
        /// Takes the snapshot of the customer code as focus arrives, so the button handler can tell
        /// a changed customer from a repeated pick of the same one.
        /// </summary>
        private void ucunSupcut_Enter(object sender, EventArgs e)
        {
            this.renbenorUcunSupcut = ucunSupcut.Value;
        }
        /// <summary>
        /// Copies header fields from the chosen order sheet. It then replaces the whole detail grid
        /// with that sheet's rows, so rows already typed are discarded. An empty order code, or a
        /// code GetEntity does not resolve, changes nothing.
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ucOrder.Value))
                return;

            // GetEntity may return null for a code that is not found. In that case nothing is
            // loaded.
            t_wm_sheet_master model = this._wMSheetMasterBll.GetEntity(ucOrder.Value) as t_wm_sheet_master;
            if (model == null)
                return;
            // The customer code and name are copied as they stand, while the other header fields
            // go through RealValue. renbenorUcunSupcut is not updated here.
            ucunSupcut.Value = model.supcust_no;
            ucunSupcut.ObjName = model.supcust_name;
            ucBranchNO.Value = model.branch_no;
            ucOpertor.RealValue = model.order_man;
            ucPayWay.RealValue = model.pay_way;
            this.txtMemo.Text = model.memo;
            // sheet_no is trimmed before the detail lookup, as in InitSheetMaster, and the
            // returned table becomes the grid's DataSource as a whole.
            this.dgvDetail.DataSource = this._wMSheetMasterBll.GetDataBySheetNo(model.sheet_no.Trim()); ;

        }
        /// <summary>
        /// Runs after a customer is picked. It enforces the order rule, refuses a frozen customer,
        /// fills the salesman and pay date from the customer record, and reprices existing rows
        /// only if the code differs from the snapshot.
        /// </summary>
        private void ucunSupcut_ButtonClick(object sender, EventArgs e)
        {
            // With rtn_by_sheet "1" a customer pick is refused until an order is chosen. The
            // return leaves the picked value in place, and MasterDataValiad repeats the same check
            // on every detail cell edit.
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                if (string.IsNullOrEmpty(this.ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无订单退货，请首先选择订单号！");
                    return;
                }
            }
            // IsOrderFlag true marks a frozen customer. The code is cleared through RealValue and
            // no repricing happens.
            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show(string.Format("当前客户[{0}]业务已经被冻结,不能销售！", SIString.TryStr(ucunSupcut.Value)));
                ucunSupcut.RealValue = string.Empty;
                return;
            }
            // Looked up with "C" as first argument. A null result, or a record with an empty
            // oper_id, leaves the current salesman unchanged.
            t_bd_supcust_info supcust = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (supcust != null)
            {
                if (!string.IsNullOrEmpty(supcust.oper_id))
                {
                    ucOpertor.RealValue = supcust.oper_id;
                }
            }
            // The pay date comes from AutoSetPayDate for the same code and replaces any date the
            // user had chosen.
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("C", ucunSupcut.Value.Trim());////付款日期默认值系统为供应商单独设置的配送周期
            // The snapshot is not refreshed after repricing, so picking the same new code again
            // without leaving the control reprices a second time.
            if (renbenorUcunSupcut != ucunSupcut.Value)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Reprices every detail row for the current customer with one query. Item codes are
        /// gathered first; with none, or when the query returns null or no rows, the grid is left
        /// alone. Each matching row gets the new valid_price, a discount num1 of
        /// valid_price/orgi_price (1 when orgi_price is 0) and sub_amt = real_qty * valid_price.
        /// Example: orgi_price 10, new valid_price 8 and real_qty 5 give num1 0.8 and sub_amt 40.
        /// </summary>
        public void RefreshData()
        {
            List<string> itemNo = new List<string>();
            foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(dr["item_no"]) != string.Empty)
                {
                    itemNo.Add(SIString.TryStr(dr["item_no"]));
                }
            }
            if (itemNo.Count <= 0)
            {
                return;
            }
            DataTable newDt = _itemInfoBll.GetRefreshInfoByWsm(GVar.BranchNo, ucunSupcut.Value, _wmPrice, itemNo);
            if (newDt == null)
                return;

            if (newDt.Rows.Count <= 0)
                return;
            // A nested scan matches codes through TryStr. If the query returns the same code
            // twice, the later row's price is kept. Rows whose code is missing from the result
            // keep their old values.
            foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
            {

                if (SIString.TryStr(dr["item_no"]) != string.Empty)
                {
                    foreach (DataRow wdr in newDt.Rows)
                    {
                        if (SIString.TryStr(dr["item_no"]) == SIString.TryStr(wdr["item_no"]))
                        {
                            dr["valid_price"] = wdr["valid_price"];
                            if (SIString.TryDec(dr["orgi_price"]) != 0)
                            {
                                dr["num1"] = SIString.TryDec(dr["valid_price"]) / SIString.TryDec(dr["orgi_price"]);
                            }
                            else
                            {
                                dr["num1"] = 1;
                            }
                            dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                        }
                    }
                }
                // EndEdit runs for every row, blank ones included, so pending edits are committed.
                dr.EndEdit();
            }
        }

        //设置明细卖出单
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            // Builds the detail columns in display order. Several entries carry a formula string
            // over other column names. For example, sub_amt's "valid_price*real_qty" with price 8
            // and quantity 5 gives 40.
            List<DataColumnParm> lstColumn = new List<DataColumnParm>();
            lstColumn.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.LeftCenter, false, GlobalFormatType.NoFormat, PriceGrantType.ShowData, true, false, true));
            DataColumnParm itemSubNoColumn = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.LeftCenter, false, GlobalFormatType.NoFormat, PriceGrantType.ShowData, false, false, false);
            // item_subno is created hidden and shown only when branch_order_disp_item_subno
            // converts to 1 through TryInt. The column stays in the list either way, so edits on
            // it are still handled in dgvDetail_CellEndEdit.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                itemSubNoColumn.IsVisiable = true;
            }
            lstColumn.Add(itemSubNoColumn);
            lstColumn.Add(new DataColumnParm("item_name", "商品名称", 150, AlignmentMethod.LeftCenter, true, true));
            lstColumn.Add(new DataColumnParm("item_size", "规格", 40, true));
            lstColumn.Add(new DataColumnParm("unit_no", "单位", 40, true));
            lstColumn.Add(new DataColumnParm("large_qty", "箱数", 40, AlignmentMethod.RightCenter, true, GlobalFormatType.Int, PriceGrantType.ShowData, true, false, true));
            lstColumn.Add(new DataColumnParm("real_qty", "数量", 70, AlignmentMethod.RightCenter, true, GlobalFormatType.Int, PriceGrantType.ShowData, true, false, true));
            lstColumn.Add(new DataColumnParm("send_qty", "赠送数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Int, PriceGrantType.ShowData, true, false, false));
            lstColumn.Add(new DataColumnParm("send_large_qty", "赠送箱数", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Int, PriceGrantType.ShowData, true, false, false));
            // real_qty_sum adds the given quantity to the sold quantity: real_qty 10 and send_qty
            // 2 give 12. orgi_money, sale_money and cost_money below multiply their price by this
            // sum, not by real_qty.
            lstColumn.Add(new DataColumnParm("real_qty_sum", "数量小计", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Int, PriceGrantType.ShowData, true, false, true, "real_qty+send_qty", false));
            lstColumn.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.RightCenter, false, GlobalFormatType.DecimalPrice, PriceGrantType.PurchasePrice, true, false));
            lstColumn.Add(new DataColumnParm("num1", "折扣", 40, AlignmentMethod.RightCenter, false, GlobalFormatType.DecimalDiscount, PriceGrantType.ShowData, true, false));
            // sub_amt is priced on real_qty only, so a given quantity adds nothing to the amount.
            // CellEndEdit and RefreshData also write this column directly with the same product.
            lstColumn.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.PurchasePrice, true, true, true, "valid_price*real_qty", true));
            // The discount amount comes from the gap between the two prices: orgi_price 10,
            // valid_price 8 and real_qty 5 give 10.
            lstColumn.Add(new DataColumnParm("num1_amt", "折扣金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.PurchasePrice, true, true, true, "(orgi_price - valid_price) * real_qty", false));
            lstColumn.Add(new DataColumnParm("send_amt", "赠送金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.PurchasePrice, true, true, true, "send_qty*valid_price", false));
            lstColumn.Add(new DataColumnParm("orgi_price", "原价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.DecimalPrice, PriceGrantType.PurchasePrice, true, true, false));
            lstColumn.Add(new DataColumnParm("orgi_money", "原价金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.PurchasePrice, true, true, true, "orgi_price*real_qty_sum", false));
            lstColumn.Add(new DataColumnParm("sale_price", "零售价", 100, AlignmentMethod.RightCenter, PriceGrantType.SalePrice, false));
            lstColumn.Add(new DataColumnParm("sale_money", "零售价金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.SalePrice, true, true, true, "real_qty_sum * sale_price", false));
            lstColumn.Add(new DataColumnParm("cost_price", "成本价", 100, AlignmentMethod.RightCenter, GlobalFormatType.DecimalPrice, PriceGrantType.CostPrice, false));
            lstColumn.Add(new DataColumnParm("cost_money", "成本金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.CostPrice, true, true, true, "real_qty_sum * cost_price", false));
            lstColumn.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.LeftCenter, false, GlobalFormatType.NoFormat, PriceGrantType.ShowData, true, false, false));
            lstColumn.Add(new DataColumnParm("main_supcust", "主供应商编号", 100, AlignmentMethod.LeftCenter, false, GlobalFormatType.NoFormat, PriceGrantType.ShowData, false, true, false));
            lstColumn.Add(new DataColumnParm("sup_name", "主供应商", 100, AlignmentMethod.LeftCenter, false, GlobalFormatType.NoFormat, PriceGrantType.ShowData, false, true, false));
            lstColumn.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.DecimalDiscount, PriceGrantType.ShowData, true, false, false));
            // Tax is treated as included in sub_amt. With sub_amt 113 and tax 0.13, tax_money is
            // 113*0.13/1.13 = 13 and notax_amt is 100.
            lstColumn.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.PurchasePrice, true, true, true, "sub_amt * tax/(1+tax)", false));
            lstColumn.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Decimal, PriceGrantType.PurchasePrice, true, true, true, "sub_amt-tax_money", false));
            //限制输入字符长度
            Dictionary<string, int> inputMaxLen = new Dictionary<string, int>();
            // Maximum typed length per editable column, handed to the grid's input text boxes.
            inputMaxLen.Add("item_no", 20);
            inputMaxLen.Add("real_qty", 12);
            inputMaxLen.Add("large_qty", 12);
            inputMaxLen.Add("send_qty", 12);
            inputMaxLen.Add("valid_price", 12);
            inputMaxLen.Add("sub_amt", 12);
            inputMaxLen.Add("memo", 30);
            this.dgvDetail.InputTextBoxColumnMaxLength = inputMaxLen;

            return lstColumn;
        }

        //订单初始化
        protected override void InitSheetMaster()
        {
            //每次初始化时触发的动作
            t_wm_sheet_master model = _wMSheetMasterBll.GetEntity(_sheetNo) as t_wm_sheet_master;

            //根据获得的Model确定当前单据的状态
            if (model == null)
            {
                // A null result from GetEntity starts a new sheet. _domainModel then stays the
                // empty model created in Init.
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = model.sheet_no;
                // approve_flag "1" gives Check state. Any other value, empty included, gives Save.
                _sheetState = (model.approve_flag == "1") ? SheetState.Check : SheetState.Save;
                // Keeping the loaded model lets GetMasterEntityData update it in place, so fields
                // this form never sets are carried through a save.
                _domainModel = model;
            }

            //根据当前状态设置Model的值
            switch (_sheetState)
            {
                case SheetState.New:
                    // Defaults for a new sheet: the current operator and time, no sheet number, no
                    // approval data, and the branch from GVar.StockNo. This model is local; it
                    // feeds the controls, but _domainModel is not replaced.
                    model = new t_wm_sheet_master();
                    model.trans_no = this._transNo.ToString();
                    model.oper_date = DateTime.Now;
                    model.oper_id = GOper.OperId;
                    model.sheet_no = string.Empty;
                    model.confirm_man = "";
                    model.work_date = null;
                    model.branch_no = GVar.StockNo;
                    model.branch_name = GVar.BranchName;
                    // The order picker is disabled for new and saved sheets. In Check state it
                    // keeps whatever InitializeComponent and SetSheetControlsState set.
                    ucOrder.isEnable = false;
                    break;
                case SheetState.Save:
                    ucOrder.isEnable = false;
                    // Saved sheets are editable cell by cell. Approved ones become read-only with
                    // whole-row selection.
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Check:
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Runs once _sheetState is settled, for every branch of the switch.
            this.SetSheetControlsState();

            // Null strings become empty before they reach the controls. sheet_no is trimmed when
            // the detail rows are loaded below, and Trim on null would throw.
            if (string.IsNullOrEmpty(model.sheet_no))
            {
                model.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.branch_no))
            {
                model.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.supcust_no))
            {
                model.supcust_no = string.Empty;
            }
            // A missing pay date defaults to today plus sh_def_pay_date days, read with default
            // "1". A stored 3, for example, gives three days from today. Loaded sheets that
            // already have a date keep it.
            if (model.pay_date == null)
            {
                int dayCount = SIString.TryInt(GCommonBll.GetSysParm(GVar.BranchNo, "sh_def_pay_date", "1"));
                model.pay_date = System.DateTime.Today.AddDays(dayCount);
            }

            this.uctlSheetNo.Value = model.sheet_no;
            this.ucunSupcut.RealValue = model.supcust_no;
            this.ucBranchNO.RealValue = model.branch_no;
            this.ucdtValidDate.DateValue = System.Convert.ToDateTime(model.pay_date);
            this.ucOpertor.RealValue = model.order_man;
            this.ucOrder.Value = model.voucher_no;
            this.ucPayWay.RealValue = model.pay_way;
            this.txtMemo.Text = model.memo;
            // The snapshot is set to the loaded customer, so the first customer pick compares
            // against the sheet's own code.
            this.renbenorUcunSupcut = ucunSupcut.Value;
            this.uctvOperId.Value = model.oper_id;
            this.uctvOperDate.Value = model.oper_date.ToString();
            this.uctvConfirmMan.Value = model.confirm_man;
            // work_date is null on new sheets, and ToString on an empty nullable gives an empty
            // string.
            this.uctvWorkDate.Value = model.work_date.ToString();
            // Under rtn_by_sheet "1" the third item of tlDetailList is disabled, matching
            // dgvDetail_CellEndEdit's refusal of typed item codes.
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                this.tlDetailList.Items[2].Enabled = false;
            }
            // Detail rows come from _baseSheetBll, which is _wMSheetMasterBll. A new sheet passes
            // an empty number.
            this.dgvDetail.DataSource = this._baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            // sub_amt becomes editable only when the sheet is not approved, ro_auto_calc_prices is
            // "1" and the column exists. dgvDetail_CellEndEdit then derives the price from the
            // typed amount.
            if (this._sheetState != SheetState.Check && SIString.TryStr(_htSysVar["ro_auto_calc_prices"]) == "1" && this.dgvDetail.Columns.Contains("sub_amt"))
            {
                this.dgvDetail.Columns["sub_amt"].ReadOnly = false;
            }
            // New sheets get an empty row to type into.
            if (_sheetState == SheetState.New)
            {
                this.AddNewRow();
            }
        }

        /// <summary>
        /// Reworks a detail row after one cell is edited. The header check runs first and undoes
        /// the edit on failure. The edited column then decides which quantities, prices and amounts
        /// are derived. Edits outside item_no and item_subno end at FinishRowEdit; an item code
        /// edit goes on to look the item up, refill the row and possibly add a new blank row.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits reported with a negative row index are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            //每次进入该方法时需进行的动作
            decimal purchaseSpec = 1;
            DataGridViewColumn column = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from the bound table's DefaultView by grid row index, so this
            // relies on the grid showing the view's rows in the same order.
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;

            //验证输入数据
            if (!this.MasterDataValiad())//如果整个主表数据没有通过验证
            {
                ((DataGridView)this.dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                // The cell has just been put back to _backUpData, so a failed header check leaves
                // the row as it was. MasterDataValiad has already shown its message.
                return;
            }

            //根据指定的列进行相应的动作
            switch (column.Name)
            {
                case "item_no":
                    {
                        // With rtn_by_sheet "1" typed item codes are refused. The return skips the
                        // lookup and FinishRowEdit, and the cell text is not restored here.
                        if (_htSysVar["rtn_by_sheet"].Equals("1"))
                        {
                            MsgBox.Show("按订单退货不允许添加商品！");

                            return;
                        }
                        break;
                    }
                case "item_subno":
                    {
                        if (_htSysVar["rtn_by_sheet"].Equals("1"))
                        {
                            MsgBox.Show("按订单退货不允许添加商品！");

                            return;
                        }
                        break;
                    }
                case "valid_price":
                    {
                        // The price is read from the row first, so the average-price test below
                        // sees the value just typed.
                        decimal wmPrice = SIString.TryDec(drv[column.Name]);

                        //检查有效销售价是否低于商品的成本价
                        if ("1" == SIString.TryStr(_htSysVar["prompt_out_avg"]))
                        {
                            // With prompt_out_avg "1", the typed price is compared with
                            // GetAvgPrice for the chosen branch stock. The result only triggers a
                            // message and never blocks the price.
                            string itemno = drv["item_no"].ToString().Trim();

                            if (!string.IsNullOrEmpty(itemno))
                            {
                                decimal avgVal = _itemInfoBll.GetAvgPrice(SIString.TryStr(this.ucBranchNO.Value), itemno);
                                if (wmPrice < avgVal)
                                {
                                    MsgBox.Show("注意，本次输入的有效退货价格高于商品的加权平均价,\r\n本提示可在[采购设置]中关闭！");
                                }
                            }
                        }
                        
                        //重新计算该行价格相关值
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        // Example: real_qty 5 and valid_price 7.5 have just given sub_amt 37.5.
                        // With orgi_price 10, num1 becomes 0.75.
                        if (SIString.TryDec(drv["orgi_price"]) != 0)
                            drv["num1"] = SIString.TryDec(drv["valid_price"]) / SIString.TryDec(drv["orgi_price"]);
                        else
                        {
                            drv["num1"] = 1;
                        }

                        decimal discount = SIString.TryDec(drv["num1"]);

                        // A back-calculated discount outside 0..1 resets num1 to 1 and the price
                        // to orgi_price. A price of 12 on an orgi_price of 10 gives 1.2, and a
                        // negative price gives a negative discount; both are reset.
                        if (discount < 0 || discount > 1)
                        {
                            MsgBox.Show("输入价格反算折扣范围超出,单据中折扣请在0～1间输入");

                            drv["num1"] = 1;
                            drv["valid_price"] = drv["orgi_price"];
                        }
                        break;
                    }
                case "real_qty":
                    {
                        // purchaseSpec starts at 1, so a zero or blank purchase_spec never divides
                        // by zero. real_qty drives large_qty: purchase_spec 12 and real_qty 30
                        // give 2.5 cases. sub_amt follows from real_qty.
                        if (SIString.TryDec(drv["purchase_spec"]) != 0)
                            purchaseSpec = SIString.TryDec(drv["purchase_spec"]);
                        drv["large_qty"] = SIString.TryDec(drv["real_qty"]) / purchaseSpec;
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        break;
                    }
                case "large_qty":
                    {
                        if (SIString.TryDec(drv["purchase_spec"]) != 0)
                            purchaseSpec = SIString.TryDec(drv["purchase_spec"]);
                        // large_qty drives real_qty: 3 cases of 12 give 36 units, then sub_amt is
                        // recomputed from the new real_qty.
                        drv["real_qty"] = SIString.TryDec(drv["large_qty"]) * purchaseSpec;
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        break;
                    }
                case "num1":
                    {
                        decimal discount = SIString.TryDec(drv["num1"]);

                        // An out-of-range discount is reset to 1 before the price is rebuilt, so
                        // the price falls back to orgi_price, or keeps its current value when
                        // orgi_price is 0.
                        if (discount < 0 || discount > 1)
                        {
                            MsgBox.Show("单据中折扣请在0～1间输入");

                            drv["num1"] = 1;
                        }

                        // With orgi_price 0 the discount scales the price as it now stands, so
                        // each edit applies to the last result: 10 at 0.9 gives 9, and a second
                        // 0.9 gives 8.1. Otherwise price = orgi_price * num1, e.g. 10 * 0.9 = 9,
                        // and with real_qty 4 sub_amt is 36.
                        if (SIString.TryDec(drv["orgi_price"]) == 0)
                        {
                            MsgBox.Show("该商品的原价为:0.00\r\n 商品单价 = 单价 * 折扣");

                            drv["valid_price"] = SIString.TryDec(drv["valid_price"]) * SIString.TryDec(drv["num1"]);
                        }
                        else
                        {
                            drv["valid_price"] = SIString.TryDec(drv["orgi_price"]) * SIString.TryDec(drv["num1"]);
                        }
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        break;
                    }
                case "sub_amt":
                    {
                        // With ro_auto_calc_prices "1" the typed amount sets the price.
                        // amount/quantity is written as text in GVar.PriceFormat, then sub_amt is
                        // recomputed from that price, so the stored amount follows the rounded
                        // price. Example: 100 on 3 units with a two-decimal format gives price
                        // 33.33 and sub_amt 99.99. A zero quantity leaves the typed amount
                        // unchanged.
                        if ("1" == SIString.TryStr(_htSysVar["ro_auto_calc_prices"]))
                        {
                            if (SIString.TryDec(drv["real_qty"]) != 0)
                            {
                                drv["valid_price"] = (SIString.TryDec(drv["sub_amt"]) / SIString.TryDec(drv["real_qty"])).ToString(GVar.PriceFormat);//单价=金额/数量
                                drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);//重新计算金额                        
                            }
                        }
                        break;
                    }
                case "send_qty":
                    {
                        // Given quantities convert like sold ones but leave sub_amt alone, since
                        // the amount is priced on real_qty only.
                        if (SIString.TryDec(drv["purchase_spec"]) != 0)
                            purchaseSpec = SIString.TryDec(drv["purchase_spec"]);
                        drv["send_large_qty"] = SIString.TryDec(drv["send_qty"]) / purchaseSpec;
                        break;
                    }
                case "send_large_qty":
                    {
                        if (SIString.TryDec(drv["purchase_spec"]) != 0)
                            purchaseSpec = SIString.TryDec(drv["purchase_spec"]);
                        drv["send_qty"] = SIString.TryDec(drv["send_large_qty"]) * purchaseSpec;
                        break;
                    }
            }

            //只有商品编号或自编码改变时才需要重新获取商品信息
            if (column.Name != "item_no" && column.Name != "item_subno")
            {
                FinishRowEdit(drv);
                return;
            }

            #region 商品编号改变需进行优先判断
            /****************************判断当前输入的Item_NO值是否满足条件****************************/
            string tmpImpitemNo = string.Empty;
            string subNo = string.Empty;
            if (column.Name == "item_subno")
            {
                // For item_subno edits the typed text is held in tmpImpitemNo. subNo stays empty
                // until CheckInput below passes its resolved value into it.
                tmpImpitemNo = SIString.TryStr(drv["item_subno"]);
                if (string.IsNullOrEmpty(tmpImpitemNo))
                {
                    subNo = string.Empty;
                }
                else
                {
                    //如果单据明细中出现了重复记录，则给用户ShowYesNO窗口提示用户“该输入的自编码是否正确？”,待用户选择确定后，    保持原有明细记录中的信息
                    if (!FindSameItemSubNo(tmpImpitemNo, e.RowIndex, ref _Msg))
                    {
                        // A false result from FindSameItemSubNo puts the old value back and shows
                        // any message left in _Msg.
                        drv[column.Name] = _backUpData.ToString();
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            MsgBox.Show(_Msg);
                        }
                        return;
                    }
                    else
                    {
                        // GetItemNoByItemSubNo serves only as an existence check. Its rows are not
                        // read, and the later lookup uses the typed value itself.
                        DataTable dt = _itemInfoBll.GetItemNoByItemSubNo(tmpImpitemNo);
                        if (dt == null || dt.Rows.Count == 0)
                        {
                            string strMes = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", tmpImpitemNo);
                            MessageBox.Show(strMes);
                            return;
                        }
                    }
                }
            }
            else
            {
                // For item_no edits subNo is the typed code and tmpImpitemNo stays empty, which
                // the next two checks rely on.
                subNo = SIString.TryStr(drv[column.Name]);//获得指定列的值
            }
            /****************************************************************************/
            if (_backUpData == null)
            {
                // A null backup becomes empty so the ToString comparisons below cannot throw.
                _backUpData = string.Empty;//备份数据
            }
            // An item_no edit that leaves the code unchanged does nothing. An emptied item_subno
            // with a non-empty backup passes this test and clears the row below.
            if (subNo.Trim() == _backUpData.ToString().Trim() && tmpImpitemNo.Trim() == "")
            {
                return;
            }
            // With both codes empty, the row is blanked: zero quantities and prices, discount 1.
            // It is committed without FinishRowEdit, so _isChange and the summary are not touched
            // on this path.
            if (subNo == string.Empty && tmpImpitemNo == string.Empty)
            {
                drv["item_no"] = string.Empty;
                drv["item_subno"] = string.Empty;
                drv["item_name"] = string.Empty;
                drv["item_size"] = string.Empty;
                drv["unit_no"] = string.Empty;
                drv["tax"] = 0;
                drv["sup_name"] = string.Empty;
                drv["sale_price"] = 0;
                drv["orgi_price"] = 0;
                drv["valid_price"] = 0;
                drv["cost_price"] = 0;
                drv["real_qty"] = 0;
                drv["large_qty"] = 0;
                drv["send_qty"] = 0;
                drv["send_large_qty"] = 0;
                drv["sub_amt"] = 0;
                drv["num1"] = 1;
                drv["memo"] = string.Empty;
                drv.EndEdit();
                return;
            }
            // CheckInput rewrites subNo through its out parameter. On false the cell is cleared
            // and the item picker opens with the rewritten text.
            if (column.Name == "item_no" && !GPubClass.CheckInput(subNo.Trim(), _transNo.ToString(), out subNo))
            {
                drv["item_no"] = string.Empty;
                drv.EndEdit();
                OpenFrmItemSelect(FilterMode.Cls, "", false, subNo.Trim());
                return;
            }
            if (column.Name == "item_subno")
            {
                if (!GPubClass.CheckInput(tmpImpitemNo.Trim(), _transNo.ToString(), out tmpImpitemNo))
                {
                    drv["item_subno"] = string.Empty;
                    drv.EndEdit();
                    OpenFrmItemSelect(FilterMode.Cls, "", false, tmpImpitemNo.Trim());
                    return;
                }
                // From here subNo holds the code to look up, whichever column was edited.
                subNo = tmpImpitemNo;
            }

            string _isDispItem = string.Empty;
            // GetAutoItemNo returns the main item linked to this code and its status in
            // _isDispItem. Status "2" blocks the item, restores the cell and puts focus back on
            // it.
            string _supSaleNo = GCommonBll.GetAutoItemNo(subNo, out _isDispItem);//  供应商对应的主销售商品

            if (!string.IsNullOrEmpty(_supSaleNo) && _isDispItem.Trim() == "2")//主销售商品存在且该商品为“被淘汰商品”
            {
                MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", subNo, _supSaleNo));
                ((DataGridView)this.dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                this.dgvDetail.CurrentCell = ((DataGridView)this.dgvDetail)[e.ColumnIndex, e.RowIndex];//使单元格获取焦点
                return;
            }
            // The lookup may return several rows. Only one whose trimmed item_no equals subNo is
            // used, so a row that matches only partly is treated as not found.
            DataTable queryTable = _itemInfoBll.GetSingleInfoByWsm(GVar.BranchNo, ucunSupcut.Value, subNo, _wmPrice, GPubClass.GetItemWhereModel());
            if (queryTable.Rows.Count > 0)
            {
                DataRow _tmpDr = null;
                foreach (DataRow tmpDr in queryTable.Rows)
                {
                    if (subNo.Trim() == tmpDr["item_no"].ToString().Trim())
                    {
                        _tmpDr = tmpDr;
                        break;
                    }
                }
                if (_tmpDr != null)
                {
                    // InputSameItem decides whether a code already on the sheet may be entered
                    // again. True fills the row; false restores the old value and shows _Msg.
                    if (InputSameItem(subNo, e.RowIndex, ref _Msg))
                    {
                        #region 自编码或商品编号重复的另外一个商品的值
                        // orgi_price and valid_price both take the looked-up price, so a fresh row
                        // starts at discount 1 with zero quantities. Tax comes from purchase_tax
                        // on this path.
                        drv["item_no"] = subNo;
                        drv["item_subno"] = _tmpDr["item_subno"];
                        drv["item_name"] = _tmpDr["item_name"];
                        drv["item_size"] = _tmpDr["item_size"];
                        drv["unit_no"] = _tmpDr["unit_no"];
                        drv["tax"] = _tmpDr["purchase_tax"];
                        drv["sup_name"] = _tmpDr["sup_name"];
                        drv["main_supcust"] = _tmpDr["main_supcust"];
                        drv["sale_price"] = _tmpDr["sale_price"];
                        drv["purchase_spec"] = _tmpDr["purchase_spec"];
                        drv["orgi_price"] = _tmpDr["valid_price"];
                        drv["valid_price"] = _tmpDr["valid_price"];
                        drv["cost_price"] = _tmpDr["cost_price"];
                        #endregion
                        drv["real_qty"] = 0;
                        drv["large_qty"] = 0;
                        drv["send_qty"] = 0;
                        drv["send_large_qty"] = 0;
                        drv["sub_amt"] = 0;
                        drv["num1"] = 1;
                        drv["memo"] = string.Empty;
                        drv.EndEdit();

                        // Filling the last grid row adds another blank row for the next entry.
                        if (e.RowIndex == this.dgvDetail.RowCount - 1)
                        {
                            this.tlDetailList_AddNewRow(sender, null);
                        }
                    }
                    else
                    {
                        drv[column.Name] = _backUpData.ToString();
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            MsgBox.Show(_Msg);
                        }
                    }
                }
                else
                {
                    ((DataGridView)this.dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                    // No exact match: the cell has just been restored, and a not-found message
                    // follows.
                    MsgBox.Show("该商品[" + subNo + "]不存在!");
                }
            }
            else
            {
                // With no rows at all, item_no is cleared and the method returns without
                // FinishRowEdit.
                drv["item_no"] = string.Empty;
                MsgBox.Show("没有找到相应的商品[" + subNo + "]!");
                return;
            }
            #endregion

            // Every item-code path that did not return earlier ends here and marks the sheet
            // changed, including a refused duplicate and a lookup without an exact match.
            FinishRowEdit(drv);
        }

        /// <summary>
        /// 结束行编辑并刷新合计
        /// </summary>
        /// <param name="drv"></param>
        private void FinishRowEdit(DataRowView drv)
        {
            // Shared end step for row edits. It sets _isChange, commits the pending row edit, then
            // recalculates the grid summary and repaints.
            _isChange = true;
            drv.EndEdit();
            this.dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
        }

        /// <summary>
        /// Checks header fields in a fixed order and stops at the first failure with a message. The
        /// order is: order chosen (when rtn_by_sheet is "1"), customer present, customer known,
        /// customer not frozen, branch stock chosen, pay date not before today.
        /// dgvDetail_CellEndEdit calls it on every edit, so an invalid header blocks row changes.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            // CheckData on the salesman control runs first, and its result is not used here.
            this.ucOpertor.CheckData();

            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                if (string.IsNullOrEmpty(this.ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无订单退货，请首先选择订单号！");

                    return false;
                }
            }

            if (string.IsNullOrEmpty(this.ucunSupcut.Value))
            {
                MsgBox.Show("请选择客户！");

                return false;
            }
            // Existence is tested by supcust_no alone.
            if (!_supcustInfoBll.Exists(new t_bd_supcust_info() { supcust_no = ucunSupcut.Value }))
            {
                MsgBox.Show("客户不存在！请重新选择客户！");
                return false;
            }

            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[客户]中解除冻结！");
                // The frozen code is cleared, so the next run of this check finds no customer.
                this.ucunSupcut.RealValue = string.Empty;
                return false;
            }

            if (string.IsNullOrEmpty(this.ucBranchNO.Value))
            {
                MsgBox.Show("请选择仓库！");

                return false;
            }

            DateTime payDate = this.ucdtValidDate.DateValue;
            // Only the date parts are compared, so today is accepted and any earlier day is
            // refused.
            int result = System.DateTime.Compare(payDate.Date, System.DateTime.Now.Date);
            if (result < 0)
            {
                MsgBox.Show("付款日期不能小于当前日期！");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Refuses a sheet with no item rows, then offers once to drop rows whose quantities are
        /// negative or do not sum above zero. It then replaces each bundle item with its part
        /// items, priced from the bundle price. Returns false only when there are no rows or the
        /// user declines the deletion.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            string item = string.Empty;
            decimal real_qty = 0;
            decimal send_qty = 0;//赠送数量
            bool isDelCheck = false;
            // GetDetailEntityData runs MergeAllRows as a side effect, so rows may already be
            // merged when the loop starts. The count covers rows with an item code only.
            if (GetDetailEntityData(_domainModel).Count <= 0)
            {
                MsgBox.Show("没有明细数据，不能保存");
                return false;
            }

            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                send_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"]);
                item = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(item))
                {
                    // A row fails when either quantity is negative or their sum is not above zero.
                    // 0 and 0 fails, -1 and 5 fails, 0 and 2 passes.
                    if ((real_qty < 0) || (send_qty < 0) || (send_qty + real_qty <= 0))
                    {
                        // The question is asked once, at the first failing row. Yes removes that
                        // row and every later failing row without asking again. No puts the cursor
                        // on that row's real_qty and stops.
                        if (!isDelCheck)
                        {
                            if (MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n 选择<否>--返回该操作！", item)) == DialogResult.No)
                            {
                                this.dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                return false;
                            }
                            isDelCheck = true;
                        }
                        if (i < (dgvDetail.DtSource.Rows.Count))
                        {
                            // After each removal i steps back, so the row that moved into this
                            // index is also checked. AcceptChanges after RemoveAt leaves no
                            // pending deletions in the table.
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                            dgvDetail.DtSource.AcceptChanges();
                            i--;
                        }
                    }
                }
            }

            #region 捆绑商品分解
            // tmpTbl copies only the column layout and collects part rows during the scan. The
            // grid's table is changed only after the foreach ends, so the enumeration is not
            // disturbed.
            DataTable tmpTbl = dgvDetail.DtSource.Clone();
            bool isHaveComb = false;
            List<string> lstCombNo = new List<string>();

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                string itemNo1 = SIString.TryStr(dr["item_no"]).Trim();
                decimal realQty1 = SIString.TryDec(dr["real_qty"]);
                decimal sendQty1 = SIString.TryDec(dr["send_qty"]);
                decimal validPrice1 = SIString.TryDec(dr["valid_price"]);

                /***捆绑商品校验***/

                ListParams queryParams = new ListParams();
                queryParams.Add(DataCol.item_no, ComparOperators.Eq, itemNo1);
                DataTable itemInfoDt = _itemInfoBll.Select(queryParams);
                if (itemInfoDt != null && itemInfoDt.Rows.Count > 0)
                {
                    DataRow itemRow = itemInfoDt.Rows[0];
                    // combine_sta "1" marks a bundle. Its code goes into lstCombNo in lower case
                    // before its parts are read, so the bundle row is removed later even when no
                    // part rows come back.
                    string combineFlag = SIString.TryStr(itemRow["combine_sta"]);
                    if (combineFlag == "1")
                    {
                        isHaveComb = true;
                        lstCombNo.Add(itemNo1.ToLower());
                        //商品中存在的捆绑商品
                        BDItemCombsplitBll combItemBll = new BDItemCombsplitBll();
                        ListParams combQuery = new ListParams();
                        combQuery.Add("comb_item_no", ComparOperators.Eq, itemNo1);
                        DataTable combSplitDt = combItemBll.Select(combQuery);
                        if (combSplitDt != null && combSplitDt.Rows.Count > 0)
                        {
                            // The bundle price is spread evenly over the total part count. Bundle
                            // price 30 with parts A x1 and B x2 gives 3 units at 10 each. With
                            // real_qty 4, A becomes 4 units and B 8 units, worth 40 and 80, which
                            // matches 4 * 30 = 120.
                            decimal combineSum = 0;
                            foreach (DataRow dr1 in combSplitDt.Rows)
                            {
                                combineSum += SIString.TryDec(dr1["item_qty"]);//成份商品数量累加
                            }
                            //分解到的成份商品单价
                            decimal splitPriceValue = validPrice1 / combineSum;
                            foreach (DataRow dr2 in combSplitDt.Rows)
                            {
                                string tmpItemNo = SIString.TryStr(dr2["item_no"]);
                                decimal tmpItemQty = SIString.TryDec(dr2["item_qty"]);
                                // Each part is looked up with the same customer and price setting
                                // as a typed item. A part that returns no rows is left out.
                                DataTable newItemDt = _itemInfoBll.GetSingleInfoByWsm(GVar.BranchNo, ucunSupcut.Value, tmpItemNo, _wmPrice, GPubClass.GetItemWhereModel());
                                if (newItemDt != null && newItemDt.Rows.Count > 0)
                                {
                                    DataRow newItemRow = newItemDt.Rows[0];
                                    decimal tempRealQty = realQty1 * tmpItemQty;
                                    decimal tempSendQty = sendQty1 * tmpItemQty;
                                    decimal purchaseSpec = SIString.TryDec(newItemRow["purchase_spec"]);//采购规格
                                    if (purchaseSpec <= 0)
                                    {//采购规格为零
                                        purchaseSpec = 1;
                                    }
                                    // A part already on the sheet has its real_qty and send_qty
                                    // added into the new part row. Doubling single quotes keeps a
                                    // code containing an apostrophe from breaking the filter.
                                    DataRow[] exitRow = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", tmpItemNo.Replace("'", "''")));//如果该商品单据中已存在
                                    if (exitRow != null && exitRow.Length > 0)
                                    {
                                        // A part that is already on the sheet as its own row is
                                        // added to the removal list. Its existing real_qty and
                                        // send_qty are folded into the new part row, so the old
                                        // row must go to avoid counting it twice.
                                        lstCombNo.Add(tmpItemNo.ToLower());
                                        tempRealQty = SIString.TryDec(exitRow[0]["real_qty"]) + tempRealQty;//数量进行累加
                                        tempSendQty = SIString.TryDec(exitRow[0]["send_qty"]) + tempSendQty;
                                    }
                                    DataRow tDr = tmpTbl.NewRow();
                                    tDr["item_no"] = newItemRow["item_no"];
                                    tDr["item_subno"] = newItemRow["item_subno"];
                                    tDr["item_name"] = newItemRow["item_name"];
                                    tDr["unit_no"] = newItemRow["unit_no"];
                                    tDr["item_size"] = newItemRow["item_size"];
                                    tDr["real_qty"] = tempRealQty;
                                    // Case counts use the part's purchase_spec, forced to 1 when
                                    // zero or negative. Tax comes from sale_tax here, as in
                                    // NewImportS3.
                                    tDr["large_qty"] = tempRealQty / purchaseSpec;
                                    tDr["send_qty"] = tempSendQty;
                                    tDr["send_large_qty"] = tempSendQty / purchaseSpec;
                                    tDr["valid_price"] = splitPriceValue;
                                    tDr["sub_amt"] = tempRealQty * splitPriceValue;
                                    tDr["orgi_price"] = newItemRow["valid_price"];
                                    tDr["sale_price"] = newItemRow["sale_price"];
                                    tDr["cost_price"] = newItemRow["cost_price"];
                                    tDr["tax"] = newItemRow["sale_tax"];
                                    tmpTbl.Rows.Add(tDr);
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            if (isHaveComb)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (dgvDetail.DtSource.Rows.Count > 0)
                {//先删除lstCombNo中的商品记录
                    // Removal runs from the last row back, so indices not yet visited still point
                    // at the same rows. Codes are compared in lower case to match lstCombNo.
                    for (int x = dgvDetail.DtSource.Rows.Count - 1; x >= 0; x--)
                    {
                        string sourceItemNo1 = dgvDetail.DtSource.Rows[x]["item_no"].ToString().Trim();
                        if (lstCombNo.Contains(sourceItemNo1.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(x);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }
                // Part rows are appended after the removals, so they land at the end of the sheet.
                foreach (DataRow dr3 in tmpTbl.Rows)
                {//再将捆绑商品分解后得到的商品放在单据中
                    DataRow rDr = dgvDetail.DtSource.NewRow();
                    rDr["item_no"] = dr3["item_no"];
                    rDr["item_subno"] = dr3["item_subno"];
                    rDr["item_name"] = dr3["item_name"];
                    rDr["unit_no"] = dr3["unit_no"];
                    rDr["item_size"] = dr3["item_size"];
                    rDr["real_qty"] = dr3["real_qty"];
                    rDr["large_qty"] = dr3["large_qty"];
                    rDr["send_qty"] = dr3["send_qty"];
                    rDr["send_large_qty"] = dr3["send_large_qty"];
                    rDr["valid_price"] = dr3["valid_price"];
                    rDr["sub_amt"] = dr3["sub_amt"];
                    rDr["num1"] = dr3["num1"];
                    rDr["orgi_price"] = dr3["orgi_price"];
                    rDr["sale_price"] = dr3["sale_price"];
                    rDr["cost_price"] = dr3["cost_price"];
                    rDr["tax"] = dr3["tax"];
                    dgvDetail.DtSource.Rows.Add(rDr);
                }

                // Accepting changes leaves the rebuilt table with no pending row states.
                dgvDetail.DtSource.AcceptChanges();
            }

            // Reaching here means the detail passed, whether or not bundles were split.
            return true;
        }

        /// <summary>
        /// Builds the master entity from the header controls and the grid total. New sheets get a
        /// fresh model; others update _domainModel in place, so values this method does not set
        /// stay as loaded.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            this.dgvDetail.EndEdit();//添加此条，否则NumCln进行编辑，会导致此列的数据不读入主表
            // AcceptChanges commits the grid's table before the amount total is computed from it.
            this.dgvDetail.DtSource.AcceptChanges();

            t_wm_sheet_master returnModel;
            if (this._sheetState == SheetState.New)
            {
                returnModel = new t_wm_sheet_master();
            }
            else
            {
                returnModel = _domainModel as t_wm_sheet_master;
            }
            //把相关数据写入Model中
            returnModel.trans_no = this._transNo.ToString();
            // db_no is written as "+" on every save, whatever value was loaded.
            returnModel.db_no = "+";
            returnModel.branch_no = this.ucBranchNO.Value;
            returnModel.voucher_no = this.ucOrder.Value;
            returnModel.supcust_no = this.ucunSupcut.Value;
            returnModel.pay_way = this.ucPayWay.Value;
            //单据状态,当单据为修改时，其单据状态请不要变化
            if (string.IsNullOrEmpty(returnModel.approve_flag))
            {
                // approve_flag is set to "0" only when empty, so a loaded value is kept.
                returnModel.approve_flag = "0";
            }

            // The operator and time are taken from the current session on every save, for edited
            // sheets as well as new ones, alongside the modified fields.
            returnModel.oper_id = GOper.OperId;
            returnModel.oper_date = DateTime.Now;
            returnModel.modified_id = GOper.OperId;
            returnModel.modified_date = DateTime.Now;
            returnModel.pay_date = System.Convert.ToDateTime(this.ucdtValidDate.DateValue);
            // sheet_amt is the sum of sub_amt over every row of the grid's table. TryDec converts
            // the Compute result, which is DBNull when no row has a value.
            returnModel.sheet_amt = SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));//单据总金额

            // order_status is reset to "0" on each save.
            returnModel.order_status = "0";//订单状态：发送状态
            returnModel.order_man = this.ucOpertor.Value;
            returnModel.memo = this.txtMemo.Text.Trim();
            return returnModel;
        }

        //构建需写入到数据库的明细对象列表
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // MergeAllRows runs first, so the list reflects the grid after merging.
            // DetailDataValiad's row count relies on this call.
            this.MergeAllRows();
            t_wm_sheet_master _master = masterEntity as t_wm_sheet_master;
            t_wm_sheet_detail detailItem;
            List<IEntity> detailList = new List<IEntity>();
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                // Only rows with an item code become detail entities, so blank rows such as the
                // trailing input row are skipped.
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["item_no"].ToString()))//当商品存在时
                {

                    // Each value is converted through ToString and TryDec. sheet_no comes from the
                    // master entity.
                    detailItem = new t_wm_sheet_detail()
                    {
                        sheet_no = _master.sheet_no,
                        flow_id = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        send_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["send_qty"].ToString()),
                        send_large_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["send_large_qty"].ToString()),
                        sale_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        sub_amt = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["sub_amt"].ToString()),
                        orgi_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        cost_price = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["cost_price"].ToString()),
                        memo = this.dgvDetail.DtSource.Rows[i]["memo"].ToString().Trim(),
                        tax = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["tax"].ToString().Trim()),

                    };
                    detailList.Add(detailItem);
                }
            }
            return detailList;
        }

        /// <summary>
        /// Adds the rows picked in the item selector. The trailing blank row is dropped first. Each
        /// pick is then checked for a duplicate code and a blocked main item before a row with zero
        /// quantities is appended.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, FormCommon.SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {//筛选商品时无选择信息--直接返回
                return;
            }
            // The last grid row index is used as an index into DtSource, so this relies on both
            // holding the same rows in the same order.
            if (this.dgvDetail.Rows.Count > 0 && this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")//当最后一行为空白行时将其删除
            {
                this.dgvDetail.DtSource.Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
            }
            this.AcceptChanges();
            string item = string.Empty;
            // Picks are walked from last to first, so they are appended in reverse of their
            // selection order.
            for (int q = e.DataGridViewRows.Count - 1; q >= 0; q--)
            {
                item = SIString.TryStr(e.DataGridViewRows[q].Cells["item_no"].Value);
                // A code already on the sheet asks whether to add it again, showing the row number
                // from FindSameItem(item, -1). No skips only this pick.
                if (this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", item)).Length > 0 && MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？", item, base.FindSameItem(item, -1))) == DialogResult.No)
                {
                    continue;
                }
                else
                {
                    string _isDispItem = string.Empty;
                    string _supSaleNo = GCommonBll.GetAutoItemNo(item, out _isDispItem);//  供应商对应的主销售商品

                    // A main item with status "2" blocks the pick, as in dgvDetail_CellEndEdit.
                    if (!string.IsNullOrEmpty(_supSaleNo) && _isDispItem.Trim() == "2")//主销售商品存在且该商品为“被淘汰商品”
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", item, _supSaleNo));
                        continue;
                    }

                    DataRow dr = this.dgvDetail.DtSource.NewRow();
                    dr["item_no"] = e.DataGridViewRows[q].Cells["item_no"].Value.ToString();
                    dr["item_name"] = e.DataGridViewRows[q].Cells["item_name"].Value.ToString();
                    dr["item_rem"] = e.DataGridViewRows[q].Cells["item_rem"].Value.ToString();
                    dr["unit_no"] = e.DataGridViewRows[q].Cells["unit_no"].Value.ToString();
                    dr["item_subno"] = e.DataGridViewRows[q].Cells["item_subno"].Value.ToString();
                    dr["item_clsname"] = e.DataGridViewRows[q].Cells["item_clsname"].Value.ToString();
                    dr["sale_price"] = SIString.TryDec(e.DataGridViewRows[q].Cells["sale_price"].Value);
                    // orgi_price and valid_price both take the picked row's valid_price, so the
                    // row starts at full price. Quantities and amount start at zero.
                    dr["orgi_price"] = SIString.TryDec(e.DataGridViewRows[q].Cells["valid_price"].Value);
                    dr["valid_price"] = SIString.TryDec(e.DataGridViewRows[q].Cells["valid_price"].Value);
                    dr["main_supcust"] = e.DataGridViewRows[q].Cells["main_supcust"].Value.ToString();
                    dr["sup_name"] = e.DataGridViewRows[q].Cells["sup_name"].Value.ToString();
                    dr["item_size"] = e.DataGridViewRows[q].Cells["item_size"].Value.ToString();
                    dr["purchase_spec"] = e.DataGridViewRows[q].Cells["purchase_spec"].Value.ToString();
                    dr["real_qty"] = 0.00;
                    dr["send_qty"] = 0.00;
                    dr["send_large_qty"] = 0;
                    dr["large_qty"] = 0.00;
                    dr["sub_amt"] = 0.00;
                    this.dgvDetail.DtSource.Rows.Add(dr);
                    _isChange = true;
                }
            }
            this.dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// Builds the receipt text line by line. It prints title, customer, branch and current
        /// time, then one line per detail row, a totals line, and salesman and signature lines.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> tmpPrtStr = new List<PrintString>();

            tmpPrtStr.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            tmpPrtStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            tmpPrtStr.Add(new PrintString("客户:" + this.ucunSupcut.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            tmpPrtStr.Add(new PrintString("分店:" + this.ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            tmpPrtStr.Add(new PrintString("时间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(tmpPrtStr);

            string itemColumn = string.Empty;
            string sysParm_CostPriceNum = "0";
            string tmpSysParm = string.Empty;
            try
            {
                // sheet_posprint decides which code opens each line. If reading it throws, the
                // error is logged and the default "0" stays.
                sysParm_CostPriceNum = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
            }
            foreach (DataRow drow in this.dgvDetail.DtSource.Rows)
            {
                itemColumn = string.Empty;
                tmpSysParm = SIString.TryStr(drow["item_no"]) + "/" + SIString.TryStr(drow["item_name"]);
                // With "0", each line starts with item_subno/item_name; any other value uses
                // item_no/item_name.
                if (sysParm_CostPriceNum == "0")
                {
                    tmpSysParm = SIString.TryStr(drow["item_subno"]) + "/" + SIString.TryStr(drow["item_name"]);
                }

                // Each line has four fixed-width fields sized from PrintInfo: code and name,
                // price, quantity and amount. The numbers are formatted to two decimals.
                itemColumn = PrintString.PrintStrAlignEx(tmpSysParm, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                itemColumn += PrintString.PrintStrAlignEx(SIString.TryDec(drow["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                itemColumn += PrintString.PrintStrAlignEx(SIString.TryDec(drow["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                itemColumn += PrintString.PrintStrAlignEx(SIString.TryDec(drow["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                tmpPrtStr.Add(new PrintString(itemColumn));
            }

            tmpPrtStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            itemColumn = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            itemColumn += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // Totals are computed over every row of the table, blank rows included, and the price
            // field is left empty.
            itemColumn += PrintString.PrintStrAlignEx(SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            itemColumn += PrintString.PrintStrAlignEx(SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);

            tmpPrtStr.Add(new PrintString(itemColumn));
            tmpPrtStr.Add(new PrintString(string.Empty));
            tmpPrtStr.Add(new PrintString("业 务 员:" + this.ucOpertor.ObjName));
            tmpPrtStr.Add(new PrintString(string.Empty));
            tmpPrtStr.Add(new PrintString("客户签名:"));
            tmpPrtStr.Add(new PrintString(string.Empty));

            return tmpPrtStr;
        }

        #region 获取可输入的编辑框
        /// <summary>
        /// 获取明细中可输入的编辑框
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            // Columns an expression may write to. tax is among them, but no amount column is.
            return new List<string> { "real_qty", "large_qty", "valid_price", "num1", "send_qty", "send_large_qty", "tax" };
        }

        /// <summary>
        /// 表达式中可使用的列
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprCanUseCol()
        {
            // Columns an expression may read: the writable ones plus sale_price, orgi_price and
            // cost_price.
            return new List<string> { "real_qty", "large_qty", "valid_price", "num1", "send_qty", "send_large_qty", "tax", "sale_price", "orgi_price", "cost_price" };
        }
        #endregion

        /// <summary>
        /// 导入操作
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            // Merges imported item codes and quantities (columns item_no and qty) into _DtImprot.
            // All codes are fetched in one query, then each input row either adds to an existing
            // import row or becomes a new one. Codes not found go to _DtNotImport with a message.
            // Null or empty input does nothing.
            if (dtIn == null || dtIn.Rows.Count == 0)
                return;
            //获取拼接LIkeSql语句
            string wherein = GenWhereIn(dtIn);

            t_bd_item_info_select prm = GPubClass.GetItemWhereModel();
            // The IN list from GenWhereIn is matched against the trimmed item_no, so padding in
            // stored codes does not prevent a match.
            prm.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", wherein);
            _DtPreItem = this._itemInfoBll.GetItemInfoByWsm(GVar.BranchNo, ucunSupcut.Value, _wmPrice, prm);
            foreach (DataRow dr in dtIn.Rows)
            {
                string strItemNo = dr["item_no"].ToString().Trim();
                decimal dQty = SIString.TryDec(dr["qty"]);
                decimal purchaseSpec = 1;
                // When _DtImprot has real_qty, a repeated code adds to its existing row. For
                // example, 5 already there plus 3 imported gives 8, and with purchase_spec 4,
                // large_qty becomes 2. sub_amt is recomputed from the new quantity.
                if (_DtImprot.Columns.Contains("real_qty"))//计算已存在的那部分数量
                {
                    DataRow[] rows1 = _DtImprot.Select(string.Format("item_no='{0}'", strItemNo.Replace("'", "''")));
                    if (rows1 != null && rows1.Length > 0)
                    {
                        rows1[0]["real_qty"] = SIString.TryDec(rows1[0]["real_qty"]) + dQty;

                        if (SIString.TryDec(rows1[0]["purchase_spec"]) != 0)
                            purchaseSpec = SIString.TryDec(rows1[0]["purchase_spec"]);
                        rows1[0]["large_qty"] = SIString.TryDec(rows1[0]["real_qty"]) / purchaseSpec;
                        rows1[0]["sub_amt"] = SIString.TryDec(rows1[0]["real_qty"]) * SIString.TryDec(rows1[0]["valid_price"]);
                        continue;
                    }
                }

                // Single quotes are doubled so a code containing one keeps the Select filter
                // intact.
                DataRow[] rows = _DtPreItem.Select(string.Format("item_no='{0}'", strItemNo.Replace("'", "''")));
                if (rows != null && rows.Length > 0)
                {
                    if (SIString.TryDec(rows[0]["purchase_spec"]) != 0)
                        purchaseSpec = SIString.TryDec(rows[0]["purchase_spec"]);

                    DataRow newItem = _DtImprot.NewRow();

                    newItem["item_no"] = rows[0]["item_no"];
                    newItem["item_subno"] = rows[0]["item_subno"];
                    newItem["item_name"] = rows[0]["item_name"];
                    newItem["item_size"] = rows[0]["item_size"];
                    newItem["unit_no"] = rows[0]["unit_no"];
                    // New rows take tax from sale_tax and both prices from valid_price (discount
                    // 1). They get no given quantity, and the stock level goes into item_stock.
                    newItem["tax"] = rows[0]["sale_tax"];
                    newItem["sup_name"] = rows[0]["sup_name"];
                    newItem["main_supcust"] = rows[0]["main_supcust"];
                    newItem["purchase_spec"] = rows[0]["purchase_spec"];
                    newItem["sale_price"] = SIString.TryDec(rows[0]["sale_price"], 0);
                    newItem["orgi_price"] = SIString.TryDec(rows[0]["valid_price"], 0);
                    newItem["valid_price"] = SIString.TryDec(rows[0]["valid_price"], 0);
                    newItem["cost_price"] = SIString.TryDec(rows[0]["cost_price"]);
                    newItem["real_qty"] = dQty;
                    newItem["large_qty"] = dQty / purchaseSpec;
                    newItem["send_qty"] = 0m;
                    newItem["send_large_qty"] = 0m;
                    newItem["sub_amt"] = dQty * SIString.TryDec(newItem["valid_price"]);
                    newItem["num1"] = 1;
                    newItem["item_stock"] = SIString.TryDec(rows[0]["item_stock"]);
                    _DtImprot.Rows.Add(newItem);
                    continue;
                }
                else
                {
                    // Unknown codes are recorded with a not-found message and the import
                    // continues.
                    _DtNotImport.Rows.Add(new object[] {
                                strItemNo,
                                "商品不存在！"
                            });

                }
            }
        }
        /// <summary>
        /// V3 打印按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            //V3打印的参数
            _printInitData.PrintReportFileName = "";
            // Header values and the grid's whole table are passed to PrintSheet2 in a dictionary
            // keyed by field name, together with the SheetRI sheet type.
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetRI;
            Dictionary<string, object> masterPrintEntity = new Dictionary<string, object>();
            masterPrintEntity.Add("ItemTable", dgvDetail.DtSource);
            masterPrintEntity.Add("sheet_no", uctlSheetNo.Value);
            masterPrintEntity.Add("print_title", "批发团购退货单");
            masterPrintEntity.Add("operatorName", uctvOperId.Value);
            masterPrintEntity.Add("cusName", ucunSupcut.ObjName);
            masterPrintEntity.Add("order_man", ucOpertor.Value);
            masterPrintEntity.Add("oper_date", uctvOperDate.Value);
            masterPrintEntity.Add("pay_date", ucdtValidDate.DateValue.ToShortDateString());
            masterPrintEntity.Add("branch_name", ucBranchNO.Value);
            masterPrintEntity.Add("memo", txtMemo.Text);
            masterPrintEntity.Add("confirm_man", uctvConfirmMan.Value);
            masterPrintEntity.Add("work_date", uctvWorkDate.Value);
            masterPrintEntity.Add("order_no", ucOrder.Value);//订单编号
            // Save state prints the saved label; any other state prints the approved label.
            masterPrintEntity.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues = masterPrintEntity;

            PrintSheet2.PrintSheet(_printInitData);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when disposing, then lets FrmSheet release its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Creates and places the header controls on pnlMasterInfo and sizes the inherited panels.
        /// ucOrder starts disabled with its button enabled, and ucunSupcut gets its Enter handler
        /// here. txtMemo's MaxLength of 30 equals the memo limit set for the detail column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtValidDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucOrder = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucunSupcut = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucOpertor = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucPayWay = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(1014, 627);
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucPayWay);
            this.pnlMasterInfo.Controls.Add(this.ucOpertor);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.ucunSupcut);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.ucdtValidDate);
            this.pnlMasterInfo.Controls.Add(this.ucOrder);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 170);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOrder, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucdtValidDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucunSupcut, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOpertor, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucPayWay, 0);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(1014, 69);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Size = new System.Drawing.Size(1014, 24);
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(12, 143);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 49;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(69, 30);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 1;
            this.uctlSheetNo.TabStop = false;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(8, 38);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
            this.lbSheetNo.TabIndex = 43;
            this.lbSheetNo.Text = "单 据 号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // ucdtValidDate
            // 
            this.ucdtValidDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucdtValidDate.CtlWidth = 120;
            this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
            this.ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtValidDate.EndDate = false;
            this.ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtValidDate.IsEnable = true;
            this.ucdtValidDate.Location = new System.Drawing.Point(525, 56);
            this.ucdtValidDate.Name = "ucdtValidDate";
            this.ucdtValidDate.Size = new System.Drawing.Size(185, 23);
            this.ucdtValidDate.TabIndex = 4;
            this.ucdtValidDate.Title = "付款日期:";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(74, 137);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 8;
            // 
            // ucOrder
            // 
            this.ucOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucOrder.Ctl1Width = 205;
            this.ucOrder.Ctl2Width = 0;
            this.ucOrder.isButtonEnable = true;
            this.ucOrder.IsCancelTxtValueLeave = false;
            this.ucOrder.isEnable = false;
            this.ucOrder.IsValidate = false;
            this.ucOrder.Location = new System.Drawing.Point(407, 111);
            this.ucOrder.Name = "ucOrder";
            this.ucOrder.ObjName = "";
            this.ucOrder.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.InSO;
            this.ucOrder.Size = new System.Drawing.Size(310, 23);
            this.ucOrder.TabIndex = 7;
            this.ucOrder.Title = "订 单 号:";
            this.ucOrder.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 38);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 60;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(736, 64);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 61;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 90);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 62;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = 5;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 117);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 63;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = 5;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // ucunSupcut
            // 
            this.ucunSupcut.Ctl1Width = 80;
            this.ucunSupcut.Ctl2Width = 330;
            this.ucunSupcut.isButtonEnable = true;
            this.ucunSupcut.IsCancelTxtValueLeave = false;
            this.ucunSupcut.isEnable = true;
            this.ucunSupcut.IsValidate = true;
            this.ucunSupcut.Location = new System.Drawing.Point(11, 56);
            this.ucunSupcut.Name = "ucunSupcut";
            this.ucunSupcut.ObjName = "";
            this.ucunSupcut.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Customer;
            this.ucunSupcut.Size = new System.Drawing.Size(520, 23);
            this.ucunSupcut.TabIndex = 2;
            this.ucunSupcut.Title = "客    户:";
            this.ucunSupcut.Value = "";
            this.ucunSupcut.Enter += new System.EventHandler(this.ucunSupcut_Enter);
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 80;
            this.ucBranchNO.Ctl2Width = 160;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.IsCancelTxtValueLeave = false;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.IsValidate = true;
            this.ucBranchNO.Location = new System.Drawing.Point(11, 82);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchStock;
            this.ucBranchNO.Size = new System.Drawing.Size(358, 23);
            this.ucBranchNO.TabIndex = 64;
            this.ucBranchNO.TabStop = false;
            this.ucBranchNO.Title = "分店仓库:";
            this.ucBranchNO.Value = "";
            // 
            // ucOpertor
            // 
            this.ucOpertor.Ctl1Width = 80;
            this.ucOpertor.Ctl2Width = 120;
            this.ucOpertor.isButtonEnable = true;
            this.ucOpertor.IsCancelTxtValueLeave = false;
            this.ucOpertor.isEnable = true;
            this.ucOpertor.IsValidate = true;
            this.ucOpertor.Location = new System.Drawing.Point(407, 83);
            this.ucOpertor.Name = "ucOpertor";
            this.ucOpertor.ObjName = "";
            this.ucOpertor.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Salesman;
            this.ucOpertor.Size = new System.Drawing.Size(304, 23);
            this.ucOpertor.TabIndex = 5;
            this.ucOpertor.Title = "业 务 员:";
            this.ucOpertor.Value = "";
            // 
            // ucPayWay
            // 
            this.ucPayWay.Ctl1Width = 80;
            this.ucPayWay.Ctl2Width = 160;
            this.ucPayWay.isButtonEnable = true;
            this.ucPayWay.IsCancelTxtValueLeave = false;
            this.ucPayWay.isEnable = true;
            this.ucPayWay.IsValidate = true;
            this.ucPayWay.Location = new System.Drawing.Point(11, 110);
            this.ucPayWay.Name = "ucPayWay";
            this.ucPayWay.ObjName = "";
            this.ucPayWay.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.PayWay;
            this.ucPayWay.Size = new System.Drawing.Size(373, 23);
            this.ucPayWay.TabIndex = 6;
            this.ucPayWay.Title = "付款方式:";
            this.ucPayWay.Value = "";
            // 
            // FrmSheetRI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetRI";
            this.Text = "批发团购退货单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
