/*
 * Runs a purchase-return sheet form: a header with supplier, warehouse, buyer, pay date and an
 * optional source sheet, and a detail grid of items whose quantities, case counts and amounts are
 * kept in step as cells are edited. Purchase settings are read once in the constructor into
 * _htSysVar and two stock flags, and they decide whether a source sheet is required, whether items
 * may be added, which price warnings appear, whether quantities are capped by the source sheet and
 * how stock is checked. InitSheetMaster loads or creates the master record and sets the form
 * state. MasterDataValiad guards the header and also runs before each cell edit and item
 * selection. DetailDataValiad expands bundle items and cleans and checks the grid.
 * GetMasterEntityData and GetDetailEntityData turn the controls and grid rows into the entities
 * handed back to the sheet base class.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 采购退货(商品)
    /// </summary>
    public partial class FrmSheetRO : EVMETOR.Renbenor.Client.FormBase.FrmSheet
    {
        /// <summary>
        /// Business object for purchase sheet masters; it is also handed to the base class as
        /// _baseSheetBll, so loading, source-sheet lookup and the reference check for the source
        /// sheet all go through this one instance.
        /// </summary>
        private PMSheetMasterBll _pMSheetMasterBll = new PMSheetMasterBll();
        /// <summary>
        /// Business object for transfer sheets, used only when the source sheet is a transfer
        /// receipt (rdbDI checked), to read its master and details.
        /// </summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();
        /// <summary>
        /// Item data access used for price lookups, single-item lookups, stock, average price and
        /// bundle detection.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// Supplier data access; every supplier query here passes "S" as its first argument,
        /// together with the supplier code.
        /// </summary>
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        /// <summary>
        /// Purchase settings by key. Each key is seeded with a default before GetSysParm receives
        /// the table, so the later _htSysVar[...].Equals(...) calls always find a value for these
        /// keys.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// True when setting stock_check is "1": a short stock only raises a warning, both during
        /// editing and in DetailDataValiad.
        /// </summary>
        private bool _stockCheck = false;
        /// <summary>
        /// True when setting stock_base_ctrl is "1": a short stock is only warned about while
        /// editing, but DetailDataValiad refuses the sheet. When both flags are set, this one is
        /// tested first and stock_check is ignored.
        /// </summary>
        private bool _stockCtrl = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSheetRO()
        {
            // The transaction type, empty master and business object are set before the settings
            // are read and the controls are built, because the base class works from these three
            // fields.
            _transNo = SheetTransNo.RO;
            _domainModel = new t_pm_sheet_master();
            _baseSheetBll = _pMSheetMasterBll;

            //初始化变量
            _htSysVar.Add("rtn_by_sheet", "0");
            // "1" means a source sheet may be referenced by only one return; ucOrder_ButtonClick
            // rejects a sheet that GetPOSheet reports as already used.
            _htSysVar.Add("quit_oneoff", "0");
            _htSysVar.Add("prompt_in_avg", "0");
            // The key is written with a capital P and is read back under exactly this spelling in
            // dgvDetail_CellEndEdit; Hashtable keys are case-sensitive, so both places must match.
            _htSysVar.Add("Prompt_out_avg", "0");
            // "0" (the default) makes DetailDataValiad reject any row whose price is zero; any
            // other value lets zero prices through.
            _htSysVar.Add("pi_zero", "0");
            _htSysVar.Add("prompt_ar_inprc", "0");
            _htSysVar.Add("in_avg_notaud", "0");
            _htSysVar.Add("ar_inprc_notaud", "0");
            _htSysVar.Add("ar_upprc_notaud", "0");
            _htSysVar.Add("order_valid_day", "30");
            // "1" makes the sub_amt column editable in InitSheetMaster, and an edited amount is
            // then divided by the quantity to give the price.
            _htSysVar.Add("ro_auto_calc_price", "0");
            // Read together with rtn_by_sheet: only when both are "1" is the return quantity
            // capped by what remains on the source sheet's line.
            _htSysVar.Add("PI_QtyLimit_ByOrder", "0");
            _htSysVar.Add("stock_check", "0");
            _htSysVar.Add("stock_base_ctrl", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            // Company-level parameters under code "000" are read into the table, so the defaults
            // above apply for keys that the call leaves unchanged.
            GCommonBll.GetSysParm("000", _htSysVar);
            // The two stock flags are worked out once here, so a change to these settings takes
            // effect only for a newly opened form.
            _stockCheck = SIString.TryStr(_htSysVar["stock_check"]) == "1";
            _stockCtrl = SIString.TryStr(_htSysVar["stock_base_ctrl"]) == "1";
            // The designer controls are created only after the settings are read; the statement
            // below needs ucunSupcut to exist.
            InitializeComponent();
            _SkipAutoTransItemWhenImport = false;
            //必须输入供应商开放该设置;页面设置改变也需要开放
            this.ucunSupcut.IsCancelTxtValueLeave = true;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sheetNo"></param>
        public FrmSheetRO(string sheetNo)
            : this()
        {
            // InitSheetMaster later looks this number up; if no master is found, the form falls
            // back to a new sheet in the Add state.
            _sheetNo = sheetNo;
        }

        /// <summary>
        /// 初始化主单控件事件
        /// </summary>
        protected override void InitMasterComponent()
        {
            // Both lookup buttons are wired here rather than in the designer code, so the handlers
            // run after a supplier or source sheet has been picked.
            ucunSupcut.ButtonClick += new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName.ControlClick(ucunSupcut_ButtonClick);
            ucOrder.ButtonClick += new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName.ControlClick(ucOrder_ButtonClick);
        }
        /// <summary>
        /// 单号改变加载数据
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            // The check runs before anything is loaded, so a rejected sheet leaves the header and
            // grid as they were and only clears the source number.
            if (_htSysVar["quit_oneoff"].Equals("1"))
            {
                if (_pMSheetMasterBll.GetPOSheet(this.ucOrder.Value))
                {
                    MsgBox.Show("单据[" + this.ucOrder.Value.Trim() + "]已被引用,采购退货设置了按单退货不能多次引用原始单据！");
                    this.ucOrder.Value = string.Empty;
                    return;
                }
            }
            // With the transfer radio checked the source is read as a transfer master: the
            // warehouse comes from its d_branch_no and no supplier is copied, so the supplier must
            // still be chosen by hand.
            if (rdbDI.Checked)
            {
                IEntity iEntity = _iMSheetMasterBll.GetEntity(this.ucOrder.Value);
                t_im_sheet_master model = iEntity as t_im_sheet_master;
                if (model != null)
                {
                    this.ucBranchNo.RealValue = model.d_branch_no;
                    this.ucclOpertor.RealValue = model.order_man;
                    this.txtMemo.Text = model.memo;
                    if (!string.IsNullOrEmpty(model.sheet_no))
                    {
                        // The whole grid source is replaced by the source sheet's lines, so rows
                        // typed in before the source was picked are discarded.
                        this.dgvDetail.DataSource = _iMSheetMasterBll.GetDetailsBySheetNo2(model.sheet_no.Trim());
                    }
                }
            }
            else
            {
                // A purchase source needs the warehouse first; the source number is cleared and
                // focus moves to the warehouse box so the user can pick one and try again.
                if (ucBranchNo.Value == string.Empty)
                {
                    MsgBox.Show("请先选择收货仓库!");
                    this.ucOrder.Value = "";
                    this.ucBranchNo.Focus();
                    return;
                }
                IEntity iEntity = _pMSheetMasterBll.GetEntity(this.ucOrder.Value);
                t_pm_sheet_master model = iEntity as t_pm_sheet_master;
                // If no purchase master is found for the number, nothing is copied and the grid is
                // kept.
                if (model != null)
                {
                    // Supplier code and name, warehouse, buyer and memo are all taken from the
                    // source sheet, so the return goes back to the same supplier.
                    this.ucunSupcut.RealValue = model.supcust_no;
                    this.ucunSupcut.ObjName = model.supcust_name;
                    this.ucBranchNo.Value = model.branch_no;
                    this.ucclOpertor.RealValue = model.order_man;
                    this.txtMemo.Text = model.memo;
                    if (!string.IsNullOrEmpty(model.sheet_no))
                    {
                        this.dgvDetail.DataSource = _pMSheetMasterBll.GetDataBySheetNo(model.sheet_no.Trim());
                    }
                }
            }
        }
        /// <summary>
        /// After a supplier is picked, the supplier's operator becomes the buyer, the pay date is
        /// recomputed for that supplier, and the prices of the lines already in the grid are
        /// reloaded for the new supplier.
        /// </summary>
        private void ucunSupcut_ButtonClick(object sender, EventArgs e)
        {
            // With rtn_by_sheet on, picking a supplier before a source sheet is refused and the
            // supplier box is emptied, so the supplier can only come from the source sheet.
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                if (String.IsNullOrEmpty(this.ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无引入单操作，请首先选择原始单号！");
                    this.ucunSupcut.RealValue = String.Empty;
                    this.ucunSupcut.ObjName = String.Empty;
                    return;
                }
            }
            IEntity iEntity = _supcustInfoBll.GetEntity("S", this.ucunSupcut.Value.Trim());
            EVMETOR.Renbenor.Model.t_bd_supcust_info model = iEntity as EVMETOR.Renbenor.Model.t_bd_supcust_info;
            if (model != null)
                ucclOpertor.RealValue = model.oper_id;
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("S", ucunSupcut.Value.Trim());
            RefreshData();
        }
        /// <summary>
        /// 刷新商品进价
        /// </summary>
        public void RefreshData()
        {
            List<string> codeList = new List<string>();
            foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(dr["item_no"]) != string.Empty)
                {
                    codeList.Add(SIString.TryStr(dr["item_no"]));
                }
            }
            // With no items in the grid there is nothing to price, so the query is skipped.
            if (codeList.Count <= 0)
                return;

            // The lookup uses the logged-in branch from Global.GVar, not the warehouse chosen in
            // ucBranchNo.
            DataTable dt = _itemInfoBll.GetRefreshInfoByPur(Global.GVar.BranchNo, this.ucunSupcut.Value, codeList);
            if (dt == null)
                return;
            if (dt.Rows.Count <= 0)
                return;

            foreach (DataRow drBase in this.dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(drBase["item_no"]) != string.Empty)
                {
                    // Each grid row is compared with every returned row, so the work grows with
                    // grid rows × returned rows; a row is updated once for each returned row that
                    // shares its item_no.
                    foreach (DataRow drUp in dt.Rows)
                    {
                        if (SIString.TryStr(drBase["item_no"]) == SIString.TryStr(drUp["item_no"]))
                        {
                            drBase["valid_price"] = drUp["valid_price"];
                            drBase["sub_amt"] = SIString.TryDec(drBase["real_qty"]) * SIString.TryDec(drBase["valid_price"]);
                            drBase.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the detail grid columns in display order. Several columns are derived by
        /// expressions over other columns rather than stored: real_qty_sum, sale_money, dif_money,
        /// tax_money and notax_amt. tax_money treats sub_amt as tax-inclusive, so sub_amt 113 with
        /// tax 0.13 gives tax_money 113 × 0.13 / 1.13 = 13 and notax_amt 100.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> lstHead = new List<DataColumnParm>();
            lstHead.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Center, false, GlobalFormatType.NormalType, PriceGrantType.Unkown, true, false, true));

            DataColumnParm colItemSubNo = new DataColumnParm("item_subno", "自编码", 80, AlignmentMethod.Center, false, GlobalFormatType.NormalType, PriceGrantType.Unkown, false, false, false);
            // The sub-code column is built hidden and is shown only when
            // branch_order_disp_item_subno is 1; it stays in the list either way, so code that
            // reads item_subno still finds the column.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                colItemSubNo.IsVisiable = true;
            }
            lstHead.Add(colItemSubNo);
            lstHead.Add(new DataColumnParm("item_rem", "助记码"));
            lstHead.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Center, true, true));
            lstHead.Add(new DataColumnParm("item_size", "规格", 40, AlignmentMethod.Center, true));
            lstHead.Add(new DataColumnParm("item_clsname", "类别", 100, true, false));
            lstHead.Add(new DataColumnParm("large_qty", "箱数", 40, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Unkown, true, false, true));
            lstHead.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Unkown, true, false, true));
            lstHead.Add(new DataColumnParm("unit_no", "单位", 40, true));
            lstHead.Add(new DataColumnParm("valid_price", "进价", 60, AlignmentMethod.Right, false, GlobalFormatType.Amount, PriceGrantType.ShowInPrice, true, false, true));
            lstHead.Add(new DataColumnParm("sub_amt", "进价金额", 80, AlignmentMethod.Right, true, GlobalFormatType.AmountAmount, PriceGrantType.ShowInPrice, true, true, true));
            lstHead.Add(new DataColumnParm("send_qty", "赠送数量", 70, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Unkown, true, false, true));
            lstHead.Add(new DataColumnParm("real_qty_sum", "数量小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.Unkown, true, false, true, "real_qty + send_qty", false));
            lstHead.Add(new DataColumnParm("sale_price", "售价", 100, AlignmentMethod.Right, GlobalFormatType.Amount, PriceGrantType.ShowSalePrice, false));
            lstHead.Add(new DataColumnParm("sale_money", "售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountAmount, PriceGrantType.ShowSalePrice, true, true, true, "real_qty * sale_price", false));
            // The purchase/sale price gap is per row: real_qty × (sale_price − valid_price), so 10
            // units at sale 8 and purchase 6 give 20.
            lstHead.Add(new DataColumnParm("dif_money", "进销差价", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.ShowInPrice, true, true, true, "real_qty * (sale_price - valid_price)", false));
            lstHead.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.Right, false, GlobalFormatType.Tax, PriceGrantType.Unkown, true, false, false));
            lstHead.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountAmount, PriceGrantType.ShowInPrice, true, true, true, "sub_amt * tax/(1+tax)", false));
            lstHead.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.Right, true, GlobalFormatType.AmountAmount, PriceGrantType.ShowInPrice, true, true, true, "sub_amt-tax_money", false));
            lstHead.Add(new DataColumnParm("produce_date", "生产日期", 130, AlignmentMethod.Center, false, GlobalFormatType.DateAndTime, PriceGrantType.Unkown, true, false, false));
            lstHead.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Center, false, GlobalFormatType.NormalType, PriceGrantType.Unkown, true, false, false));
            return lstHead;
        }

        /// <summary>
        /// 加载单据数据   
        /// </summary>
        protected override void InitSheetMaster()
        {
            // An empty or unknown sheet number gives no entity, and that alone puts the form into
            // the Add state.
            IEntity iEntity = _pMSheetMasterBll.GetEntity(_sheetNo);

            t_pm_sheet_master model = iEntity as t_pm_sheet_master;
            if (model == null)
            {
                _sheetState = SheetState.Add;
            }
            else
            {
                _sheetNo = model.sheet_no;
                // Only approve_flag "1" counts as approved; any other value, including empty,
                // opens the sheet in the editable Save state.
                _sheetState = model.approve_flag == "1" ? SheetState.Approval : SheetState.Save;
                _domainModel = model;
            }

            switch (_sheetState)
            {
                // A new sheet is stamped with the current operator and time and defaults to the
                // logged-in stock location; both source-type radios and the source lookup button
                // are enabled.
                case SheetState.Add:
                    model = new t_pm_sheet_master();
                    model.trans_no = _transNo.ToString();
                    model.oper_date = DateTime.Now;
                    model.oper_id = Global.GOper.OperId;
                    model.sheet_no = string.Empty;
                    model.confirm_man = "";
                    model.work_date = null;
                    model.branch_no = Global.GVar.StockNo;
                    model.BranchName = Global.GVar.BranchName;
                    this.ucOrder.isButtonEnable = true;
                    this.rdbDI.Enabled = true;
                    this.rdbPI.Enabled = true;
                    break;
                // Once saved, the grid stays editable but the source type is locked, so the radios
                // are disabled.
                case SheetState.Save:

                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    this.rdbDI.Enabled = false;
                    this.rdbPI.Enabled = false;
                    break;
                // An approved sheet is shown read-only with whole-row selection; the radios are
                // left as they are here and SetSheetControlsState below handles the rest of the
                // controls.
                case SheetState.Approval:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            //设置单据控件的权限以及状态
            SetSheetControlsState();


            // Empty strings replace nulls in these fields because the lines below call Trim on
            // them.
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

            // A missing pay date defaults to today, which passes the not-before-today check in
            // MasterDataValiad.
            if (!model.pay_date.HasValue)
            {
                int day = 0;
                model.pay_date = DateTime.Today.AddDays(day);
                //输入有效日期,采购日期初始化当天
                model.pay_date = DateTime.Today;
            }

            ucclOpertor.SearchFlag = SearchCodeFlag.Employee;
            uctlSheetNo.Value = model.sheet_no;
            ucunSupcut.Value = model.supcust_no.Trim();
            ucunSupcut.ObjName = model.supcust_name;
            ucBranchNo.Value = model.branch_no.Trim();
            ucBranchNo.ObjName = model.BranchName;
            ucdtValidDate.DateValue = Convert.ToDateTime(model.pay_date);
            ucclOpertor.RealValue = model.order_man;
            this.ucOrder.Value = model.voucher_no;
            // The source type is inferred from the stored source number: any number containing
            // "DI" checks the transfer radio, anything else (including an empty one) checks the
            // purchase radio.
            this.rdbDI.Checked = this.ucOrder.Value.IndexOf("DI") >= 0;
            this.rdbPI.Checked = !this.rdbDI.Checked;

            // order_amt is shown with two decimals in a hidden box; GetMasterEntityData reads it
            // back as order_amt when the sheet is saved.
            txtOrderAmt.Text = (Convert.ToDecimal(model.order_amt)).ToString("0.00");

            txtMemo.Text = model.memo;
            uctvOperId.Value = model.oper_id.Trim();
            uctvOperDate.Value = model.oper_date.ToString();
            uctvConfirmMan.Value = model.confirm_man.Trim();
            uctvWorkDate.Value = model.work_date.ToString();

            // With returns bound to a source sheet, the third item of the detail toolbar is
            // disabled.
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
                tlDetailList.Items[2].Enabled = false;

            // For a new sheet the number is empty here, so the grid is bound to whatever
            // GetDataBySheetNo returns for an empty number.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            // Making sub_amt editable only matters together with the sub_amt case in
            // dgvDetail_CellEndEdit, which turns an entered amount back into a price; approved
            // sheets never get this.
            if (this._sheetState != SheetState.Approval && SIString.TryStr(_htSysVar["ro_auto_calc_price"]) == "1")
            {
                if (dgvDetail.Columns.Contains("sub_amt"))
                {
                    dgvDetail.Columns["sub_amt"].ReadOnly = false;
                }
            }

            //增加一空行
            if (_sheetState == SheetState.Add && !_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                // The base AddNewRow is called directly, skipping this class's override; the
                // condition above already excludes the case the override would refuse.
                base.AddNewRow();
            }
        }

        /// <summary>
        /// Blocks manual row adding when rtn_by_sheet is "1", since the lines must then come from
        /// the source sheet; otherwise defers to the base behaviour.
        /// </summary>
        protected override void AddNewRow()
        {
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                MsgBox.Show("按单退货不允许增加商品！");
                return;
            }
            base.AddNewRow();
        }

        /// <summary>
        /// Same rtn_by_sheet rule for adding items by quantity: the base handler runs only when
        /// returns are not bound to a source sheet.
        /// </summary>
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                MsgBox.Show("按单退货不允许增加商品！");
                return;
            }
            base.tliBtnGetInItemForQty_Click(sender, e);
        }
        /// <summary>
        /// Runs after a detail cell is edited and re-derives the row from the column that changed:
        /// item_no or item_subno loads the item, valid_price warns and recomputes the amount,
        /// real_qty and large_qty convert into each other through purchase_spec, and sub_amt can
        /// give back a price. Paths that return early skip the summary refresh and the _isChange
        /// flag at the end.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Case size used to convert between units and cases; it stays 1 when purchase_spec is
            // 0 so the division below never divides by zero.
            decimal largeSpec = 1;

            DataGridViewColumn currentCol = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken through the table's DefaultView at the grid row index, so it
            // matches what the grid shows even when the view is sorted.
            DataRowView currRow = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            _Msg = string.Empty;

            // Every edit first checks the header; if supplier, warehouse or pay date is not valid,
            // the cell gets _backUpData back and nothing else runs.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            switch (currentCol.Name)
            {
                case "item_no":
                case "item_subno":
                    // With rtn_by_sheet on, the item code cannot be typed at all; the message is
                    // shown and the edit is left unprocessed.
                    if (_htSysVar["rtn_by_sheet"].Equals("1"))
                    {
                        MsgBox.Show("按单退货不允许增加商品！");
                        return;
                    }
                    string cellValue = string.Empty;
                    string subNoValue = string.Empty;
                    // For a sub-code edit, cellValue stays empty until the CheckInput step further
                    // down copies subNoValue into it, so the barcode parser and the same-as-before
                    // check below only act on item_no input.
                    if (currentCol.Name == "item_subno")
                    {
                        subNoValue = SIString.TryStr(currRow[currentCol.Name]);
                        if (string.IsNullOrEmpty(subNoValue))
                        {
                            cellValue = string.Empty;
                        }
                        else
                        {
                            // A false result from FindSameItemSubNo restores the previous value;
                            // the message is shown only if that call filled _Msg.
                            if (!FindSameItemSubNo(subNoValue, e.RowIndex, ref _Msg))
                            {
                                currRow[currentCol.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }
                            //编辑自编码时，如果系统中已经存在该自编码的商品，那么就继续执行，如果不存在，那么就提示“不存在的商品，请检查输入的自编码！”
                            DataTable dtItemNoSubNo = _itemInfoBll.GetItemNoByItemSubNo(subNoValue);
                            // The sub-code must belong to an existing item; when none is found the
                            // edit stops with a message and the typed sub-code is left in the
                            // cell.
                            if (dtItemNoSubNo == null || dtItemNoSubNo.Rows.Count == 0)
                            {
                                string strMsg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", subNoValue);
                                System.Windows.Forms.MessageBox.Show(strMsg);
                                return;
                            }
                        }
                    }
                    else
                    {
                        cellValue = SIString.TryStr(currRow[currentCol.Name]);
                    }
                    //导入条码数据
                    string pItemNo = string.Empty,
                        strRtnRemark = string.Empty;
                    decimal nQty = 0,
                        nRtnBarLen = 0;
                    bool isBarCode = false;
                    string dataSourcecell = string.Empty;

                    ParseBarcodes2 parseBarcodes = new ParseBarcodes2();
                    // A false return is treated as rejected input: the text placed in
                    // dataSourcecell is shown as the message and the previous value goes back into
                    // the cell.
                    bool isLenWrong = parseBarcodes.ParseBarcode2(cellValue, ref isBarCode, ref pItemNo, ref nQty, ref nRtnBarLen, ref dataSourcecell);
                    if (!isLenWrong)
                    {
                        MsgBox.Show(dataSourcecell);
                        currRow[currentCol.Name] = _backUpData.ToString();
                        return;
                    }


                    // For a barcode, the parsed item number replaces the typed text and nQty is
                    // kept for the quantity below.
                    if (isBarCode)
                    {
                        cellValue = pItemNo;
                    }

                    // _backUpData is made non-null here because the comparisons and restores below
                    // call ToString on it.
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }
                    //如果输入的内容与原内容相同，则返回
                    if (cellValue.Trim() == _backUpData.ToString().Trim())
                    {
                        // The early return happens only for item_no edits; a sub-code edit carries
                        // on so the item is reloaded.
                        if (subNoValue.Trim() == "")
                        {
                            return;
                        }
                    }
                    //如果没有输入内容，放清空
                    if (cellValue == string.Empty && subNoValue == string.Empty)
                    {
                        currRow["item_no"] = string.Empty;
                        currRow["item_subno"] = string.Empty;
                        currRow["item_name"] = string.Empty;
                        currRow["item_rem"] = string.Empty;
                        currRow["item_size"] = string.Empty;
                        currRow["unit_no"] = string.Empty;
                        currRow["item_subno"] = string.Empty;
                        currRow["item_clsname"] = string.Empty;
                        currRow["tax"] = 0;
                        currRow["sale_price"] = 0;
                        currRow["orgi_price"] = 0;
                        currRow["valid_price"] = 0;
                        currRow["real_qty"] = 0;

                        currRow["large_qty"] = 0;
                        currRow["send_qty"] = 0;
                        currRow["sub_amt"] = 0;
                        currRow["memo"] = string.Empty;
                        currRow["combine_sta"] = string.Empty;
                        currRow["item_stock"] = string.Empty;
                        currRow.EndEdit();
                        return;
                    }
                    //检查货号或自编码是否为数字
                    if (currentCol.Name == "item_no")
                    {
                        // CheckInput may rewrite the code through its out parameter; when it
                        // fails, the cell is emptied and the item picker opens, filtered by the
                        // current supplier and seeded with the text.
                        if (!GPubClass.CheckInput(cellValue.Trim(), _transNo.ToString(), out cellValue))
                        {
                            currRow["item_no"] = string.Empty;
                            currRow.EndEdit();
                            OpenFrmItemSelect(FilterMode.Supplier, ucunSupcut.Value, false, cellValue.Trim());
                            return;
                        }
                    }
                    if (currentCol.Name == "item_subno")
                    {
                        if (!GPubClass.CheckInput(subNoValue.Trim(), _transNo.ToString(), out subNoValue))
                        {
                            currRow["item_subno"] = string.Empty;
                            currRow.EndEdit();
                            OpenFrmItemSelect(FilterMode.Supplier, ucunSupcut.Value, false, subNoValue.Trim());
                            return;
                        }
                        // From here on the sub-code goes through the same item lookup as an item
                        // number.
                        cellValue = subNoValue;
                    }
                    DataTable dtSingle = null;
                    // A non-empty result names a main item for the typed code, and the main item
                    // is then loaded and put in the row instead of the typed one.
                    string itemNoMain = GCommonBll.GetAutoItemNo(cellValue);
                    if (!string.IsNullOrEmpty(itemNoMain))
                    {
                        dtSingle = _itemInfoBll.GetSingleInfoByPur(Global.GVar.BranchNo, ucBranchNo.Value, ucunSupcut.Value.Trim(), itemNoMain, GPubClass.GetItemWhereModel());
                    }
                    else
                    {
                        dtSingle = _itemInfoBll.GetSingleInfoByPur(Global.GVar.BranchNo, ucBranchNo.Value, ucunSupcut.Value.Trim(), cellValue, GPubClass.GetItemWhereModel());
                    }

                    if (dtSingle != null && dtSingle.Rows.Count > 0)
                    {
                        DataRow drSingle = dtSingle.Rows[0];
                        // Items with item_sup_flag "C" (in either case) are refused before the
                        // duplicate check, and the cell is restored and kept as the current cell.
                        if (drSingle["item_sup_flag"].ToString().ToUpper() == "C")
                        {
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            dgvDetail.CurrentCell = dgvDetail[e.ColumnIndex, e.RowIndex];
                            MsgBox.Show(string.Format("商品[{0}]为联营商品,不允许发生业务!", cellValue));
                            return;
                        }
                        //本次引入前添加判断是否有重复数据
                        int isRowIndex = 0;
                        string showMsg = string.Empty;
                        // The duplicate search uses the main item when there is one, so a code
                        // cannot enter the sheet next to its main item; a positive result is the
                        // row number put in the message.
                        if (string.IsNullOrEmpty(itemNoMain))
                        {
                            isRowIndex = FindSameItem(cellValue, e.RowIndex);
                            if (isRowIndex > 0)
                            {
                                showMsg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", cellValue, isRowIndex);
                            }
                        }
                        else
                        {
                            isRowIndex = FindSameItem(itemNoMain, e.RowIndex);
                            if (isRowIndex > 0)
                            {
                                showMsg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", cellValue, itemNoMain, isRowIndex);
                            }
                        }
                        if (isRowIndex > 0)
                        {
                            currRow[currentCol.Name] = _backUpData.ToString();
                            MsgBox.Show(showMsg);
                            return;
                        }
                        // The row is filled from the lookup; orgi_price and valid_price both start
                        // from the lookup's price column.
                        currRow["item_no"] = drSingle["item_no"];
                        currRow["item_subno"] = drSingle["item_subno"];
                        currRow["item_name"] = drSingle["item_name"];
                        currRow["item_rem"] = drSingle["item_rem"];
                        currRow["unit_no"] = drSingle["unit_no"];
                        currRow["item_size"] = drSingle["item_size"];
                        currRow["item_subno"] = drSingle["item_subno"];
                        currRow["purchase_spec"] = drSingle["purchase_spec"];
                        currRow["item_clsname"] = drSingle["item_clsname"];
                        currRow["sale_price"] = drSingle["sale_price"];
                        currRow["orgi_price"] = drSingle["price"];
                        currRow["valid_price"] = drSingle["price"];
                        // Quantities start at 0 unless the input was a barcode; then real_qty is
                        // the scanned quantity and large_qty is real_qty / purchase_spec, so 24
                        // scanned with purchase_spec 12 gives 2 cases, and with purchase_spec 0
                        // gives 24.
                        currRow["real_qty"] = 0;
                        currRow["large_qty"] = 0;
                        if (isBarCode)
                        {
                            currRow["real_qty"] = nQty;
                            if (SIString.TryDec(currRow["purchase_spec"]) != 0)
                            {
                                largeSpec = SIString.TryDec(currRow["purchase_spec"]);
                            }
                            currRow["large_qty"] = SIString.TryDec(currRow["real_qty"]) / largeSpec;
                        }
                        currRow["send_qty"] = 0;
                        currRow["tax"] = drSingle["purchase_tax"];
                        // sub_amt is set to 0 even when a scanned quantity was filled; it is
                        // recomputed only by a later edit of real_qty, large_qty or valid_price,
                        // or by DetailDataValiad, which rewrites it as real_qty × price.
                        currRow["sub_amt"] = 0;
                        currRow["memo"] = string.Empty;
                        currRow["combine_sta"] = drSingle["combine_sta"];
                        currRow["item_stock"] = drSingle["item_stock"];
                        // Filling the last grid row adds a new empty row, so the next item can be
                        // entered at once.
                        if (e.RowIndex == dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                        currRow.EndEdit();
                    }
                    else
                    {
                        // An unknown item restores the previous cell value, and the message names
                        // the main item when the code was mapped to one.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        if (!string.IsNullOrEmpty(itemNoMain))
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在!", cellValue, itemNoMain));
                        }
                        else
                        {
                            MsgBox.Show(string.Format("该商品[{0}]不存在!", cellValue));
                        }
                    }
                    break;
                case "valid_price":
                    decimal ValidPrice = SIString.TryDec(currRow[currentCol.Name]);
                    // Each of the three price warnings is controlled by its own setting and does
                    // its own lookup; they only inform, and the entered price is kept in every
                    // case.
                    if (SIString.TryStr(_htSysVar["prompt_in_avg"]) == "1")
                    {
                        string itemNo = currRow["item_no"].ToString().Trim();
                        // The average price is looked up for the warehouse chosen on the form,
                        // unlike the purchase-price check below, which uses the logged-in branch.
                        if (!string.IsNullOrEmpty(itemNo) && ValidPrice > _itemInfoBll.GetAvgPrice(SIString.TryStr(ucBranchNo.Value), itemNo))
                        {
                            MsgBox.Show("注意，本次输入的有效进货价格高于机构商品的加权平均价,\r\n本提示可在[采购设置]中关闭！");
                        }
                    }
                    if (SIString.TryStr(_htSysVar["Prompt_out_avg"]) == "1")
                    {
                        string itemNo = currRow["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(itemNo) && ValidPrice < _itemInfoBll.GetAvgPrice(SIString.TryStr(ucBranchNo.Value), itemNo))
                        {
                            MsgBox.Show("注意，本次输入的有效退货价格低于机构商品的加权平均价,\r\n本提示可在[采购设置]中关闭！");
                        }
                    }
                    if (SIString.TryStr(_htSysVar["prompt_ar_inprc"]) == "1")
                    {
                        string itemNo = currRow["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(itemNo) && ValidPrice > _itemInfoBll.GetItemInPrice(Global.GVar.BranchNo, itemNo))
                        {
                            MsgBox.Show("注意，本次输入的有效进货价格高于机构商品进价,\r\n本提示可在[采购设置]中关闭！");
                        }
                    }
                    // Only the amount is recomputed; real_qty and large_qty are unchanged by a
                    // price edit.
                    currRow["sub_amt"] = SIString.TryDec(currRow["real_qty"]) * SIString.TryDec(currRow["valid_price"]);
                    break;
                case "real_qty":
                    //数量不能大于单据数量
                    if (_htSysVar["rtn_by_sheet"].Equals("1") && _htSysVar["PI_QtyLimit_ByOrder"].Equals("1"))
                    {
                        string itemNo = currRow["item_no"].ToString().Trim();
                        PMSheetDetailBll sheetDetail = new PMSheetDetailBll();
                        ListParams lstParam = new ListParams();
                        lstParam.Add("sheet_no", ComparOperators.Equal, ParamDataType.TypeString, ucOrder.Value);
                        lstParam.Add("item_no", ComparOperators.Equal, ParamDataType.TypeString, itemNo);
                        DataTable dt = sheetDetail.Select(lstParam);
                        if (dt.Rows.Count > 0)
                        {
                            decimal qty = SIString.TryDec(dt.Rows[0]["real_qty"].ToString()) - SIString.TryDec(dt.Rows[0]["order_qty"].ToString());
                            if (SIString.TryDec(currRow["real_qty"]) > qty)
                            {
                                MsgBox.Show(string.Format("退货数量大于引入单据数量，实际单据数量为 {0}", qty.ToString(Global.GVar.NumberFormat)));
                                currRow["real_qty"] = qty;
                            }
                        }
                    }
                    //两种情况 1.不管理库存  2.捆绑商品 并且勾选出入库动态拆分而则不判断库存
                    if (SIString.TryInt(currRow["combine_sta"]) != 1 && SIString.TryStr(currRow["combine_sta"]) != "6")
                    {
                        decimal realQty = SIString.TryDec(currRow["real_qty"]);
                        string itemNo = SIString.TryStr(currRow["item_no"]);
                        // Both branches here only show a warning and keep the quantity; a
                        // shortfall actually blocks the sheet only in DetailDataValiad, and only
                        // when _stockCtrl is set.
                        if (_stockCtrl)
                        {
                            decimal Stock = _itemInfoBll.GetItemStock(ucBranchNo.Value, itemNo);
                            if (realQty > Stock)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足，不允许出库![库存量为：{1}]", itemNo, Stock.ToString("N2")));
                            }
                        }
                        else if (_stockCheck)
                        {
                            decimal Stock = _itemInfoBll.GetItemStock(ucBranchNo.Value, itemNo);
                            if (realQty > Stock)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足！[库存量为：{1}]", itemNo, Stock.ToString("N2")));
                            }
                        }
                    }

                    if (SIString.TryDec(currRow["purchase_spec"]) != 0)
                    {
                        largeSpec = SIString.TryDec(currRow["purchase_spec"]);
                    }
                    // Case count follows the new quantity: 36 units with purchase_spec 12 gives 3
                    // cases.
                    currRow["large_qty"] = SIString.TryDec(currRow["real_qty"]) / largeSpec;
                    currRow["sub_amt"] = SIString.TryDec(currRow["real_qty"]) * SIString.TryDec(currRow["valid_price"]);
                    break;
                case "large_qty":
                    if (SIString.TryDec(currRow["purchase_spec"]) != 0)
                    {
                        largeSpec = SIString.TryDec(currRow["purchase_spec"]);
                    }
                    // Editing cases drives the quantity the other way: 3 cases × purchase_spec 12
                    // = 36 units, or 3 when purchase_spec is 0.
                    currRow["real_qty"] = SIString.TryDec(currRow["large_qty"]) * largeSpec;

                    //数量不能大于单据数量
                    if (_htSysVar["rtn_by_sheet"].Equals("1") && _htSysVar["PI_QtyLimit_ByOrder"].Equals("1"))
                    {
                        string itemNo = currRow["item_no"].ToString().Trim();
                        PMSheetDetailBll sheetDetail = new PMSheetDetailBll();
                        ListParams lstParam = new ListParams();
                        lstParam.Add("sheet_no", ComparOperators.Equal, ParamDataType.TypeString, ucOrder.Value);
                        lstParam.Add("item_no", ComparOperators.Equal, ParamDataType.TypeString, itemNo);
                        DataTable dt = sheetDetail.Select(lstParam);
                        if (dt.Rows.Count > 0)
                        {
                            decimal qty = SIString.TryDec(dt.Rows[0]["real_qty"].ToString()) - SIString.TryDec(dt.Rows[0]["order_qty"].ToString());
                            if (SIString.TryDec(currRow["real_qty"]) > qty)
                            {
                                MsgBox.Show(string.Format("退货数量大于引入单据数量，实际单据数量为 {0}", qty.ToString(Global.GVar.NumberFormat)));
                                currRow["real_qty"] = 0;
                                currRow["large_qty"] = 0;
                            }
                        }
                    }
                    //两种情况 1.不管理库存  2.捆绑商品 并且勾选出入库动态拆分而则不判断库存
                    if (SIString.TryInt(currRow["combine_sta"]) != 1 && SIString.TryStr(currRow["combine_sta"]) != "6")
                    {
                        decimal realQty = SIString.TryDec(currRow["real_qty"]);
                        string itemNo = SIString.TryStr(currRow["item_no"]);
                        if (_stockCtrl)
                        {
                            decimal Stock = _itemInfoBll.GetItemStock(ucBranchNo.Value, itemNo);
                            if (realQty > Stock)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足，不允许出库![库存量为：{1}]", itemNo, Stock.ToString("N2")));
                            }
                        }
                        else if (_stockCheck)
                        {
                            decimal Stock = _itemInfoBll.GetItemStock(ucBranchNo.Value, itemNo);
                            if (realQty > Stock)
                            {
                                MsgBox.Show(string.Format("商品[{0}]库存量不足！[库存量为：{1}]", itemNo, Stock.ToString("N2")));
                            }
                        }
                    }

                    currRow["sub_amt"] = SIString.TryDec(currRow["real_qty"]) * SIString.TryDec(currRow["valid_price"]);
                    break;
                case "sub_amt":
                    // With ro_auto_calc_price on and a non-zero quantity, the price is the amount
                    // divided by the quantity, formatted with PriceFormat, and the amount is then
                    // rebuilt from that price. If PriceFormat keeps two decimals, 100 / 3 gives
                    // 33.33 and sub_amt becomes 99.99. With a zero quantity the entered amount
                    // stays as typed.
                    if (SIString.TryStr(_htSysVar["ro_auto_calc_price"]) == "1")
                    {
                        if (SIString.TryDec(currRow["real_qty"]) != 0)
                        {
                            currRow["valid_price"] = (SIString.TryDec(currRow["sub_amt"]) / SIString.TryDec(currRow["real_qty"])).ToString(Global.GVar.PriceFormat);
                            currRow["sub_amt"] = SIString.TryDec(currRow["real_qty"]) * SIString.TryDec(currRow["valid_price"]);//重新换算金额
                        }
                    }
                    break;
            }

            // Every edit that reaches here marks the sheet changed and refreshes the grid totals.
            _isChange = true;
            dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
            currRow.EndEdit();
        }

        /// <summary>
        /// Checks the header fields in a fixed order and stops at the first failure with a message.
        /// A frozen supplier is also cleared, and a warehouse code shorter than 6 characters is
        /// cleared (so "12345" is rejected). It also runs before each cell edit and item selection.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            // The buyer box is checked first, but its result does not affect whether the header
            // passes.
            this.ucclOpertor.CheckData();

            if (_htSysVar["rtn_by_sheet"].Equals("1"))
            {
                if (String.IsNullOrEmpty(this.ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无引入单操作，请首先选择原始单号！");
                    return false;
                }
            }
            if (string.IsNullOrEmpty(this.ucunSupcut.Value))
            {
                MsgBox.Show("请选择供应商！");
                return false;
            }
            // Existence is checked by supplier code alone; a code that is typed but unknown fails
            // here.
            if (!this._supcustInfoBll.Exists(new t_bd_supcust_info { supcust_no = this.ucunSupcut.Value }))
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("供应商不存在！");
                return false;
            }
            else if (!string.IsNullOrEmpty(ucunSupcut.Value) && this._supcustInfoBll.IsOrderFlag(this.ucunSupcut.Value))
            {
                MsgBox.Show("供应商[" + this.ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[供应商]中解除冻结！");
                this.ucunSupcut.Value = string.Empty;
                this.ucunSupcut.ObjName = string.Empty;
                return false;
            }
            if (string.IsNullOrEmpty(ucBranchNo.Value))
            {
                MsgBox.Show("请选择仓库！");
                return false;
            }
            if (!string.IsNullOrEmpty(ucBranchNo.Value) && SIString.TryStr(ucBranchNo.Value).Length < 6)
            {
                MsgBox.Show("请重新选择仓库！");
                this.ucBranchNo.RealValue = string.Empty;
                return false;
            }
            DateTime PrcDate = ucdtValidDate.DateValue;
            // Only the date parts are compared, so today passes and yesterday fails.
            if (DateTime.Compare(PrcDate.Date, DateTime.Now.Date) < 0)
            {
                MessageBox.Show("付款日期不能小于当前日期！", AppInfo.AppName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works in three steps. First it finds bundle items (combine_sta "1") and builds component
        /// rows for them. Then it replaces the bundles with those components. Finally, for new or
        /// saved sheets, it deletes blank rows, refuses zero prices unless pi_zero allows them,
        /// asks once about rows with odd quantities, checks stock and recomputes each amount. It
        /// returns false at the first problem the user must correct.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            //是否转换提示
            bool flag = false;
            decimal detailRealQty = 0,
                detailSendQty = 0,
                detailSpec = 0;
            // DtComb is an empty copy of the grid table's structure that collects component rows
            // until the bundles have been removed.
            DataTable DtComb = dgvDetail.DtSource.Clone();
            bool hasChange = false;
            // Item numbers to remove, lower-cased so the later match ignores case: the bundles
            // themselves and any component already in the grid, whose quantity is merged into the
            // new component row.
            List<string> lstItemNoMain = new List<string>();
            foreach (DataRow retDr in dgvDetail.DtSource.Rows)
            {
                string curItemNo = SIString.TryStr(retDr["item_no"]).Trim();
                decimal curRealQty = SIString.TryDec(retDr["real_qty"]);
                decimal curSendQty = SIString.TryDec(retDr["send_qty"]);
                decimal curTax = SIString.TryDec(retDr["tax"]);
                decimal curValidPrice = SIString.TryDec(retDr["valid_price"]);


                ListParams lpWhere = new ListParams();
                lpWhere.Add("item_no", ComparOperators.Equal, ParamDataType.TypeString, curItemNo);
                // Each row's item is read again from the item table, so the bundle flag comes from
                // the current item data, not from the row's combine_sta.
                DataTable dtReturn = _itemInfoBll.Select(lpWhere);
                if (dtReturn != null && dtReturn.Rows.Count > 0)
                {
                    DataRow drReturn = dtReturn.Rows[0];
                    string itemTypeFlag = SIString.TryStr(drReturn["combine_sta"]);
                    //是否是捆绑商品转换成成份商品//
                    if (itemTypeFlag == "1")
                    {
                        hasChange = true;
                        lstItemNoMain.Add(curItemNo.ToLower());
                        BDItemCombsplitBll itemcombsplitBll = new BDItemCombsplitBll();
                        ListParams lsCombSplit = new ListParams();
                        lsCombSplit.Add("comb_item_no", ComparOperators.Equal, ParamDataType.TypeString, curItemNo);
                        DataTable dtCombsplit = itemcombsplitBll.Select(lsCombSplit);
                        if (dtCombsplit != null && dtCombsplit.Rows.Count > 0)
                        {
                            decimal itemQtySum = 0;
                            foreach (DataRow drrr in dtCombsplit.Rows)
                            {
                                itemQtySum += SIString.TryDec(drrr["item_qty"]);
                            }
                            // The bundle price is split evenly over the summed component
                            // quantities. A bundle priced 30 with components A × 2 and B × 1 gives
                            // 30 / 3 = 10 per unit; with a bundle quantity of 4, A gets 8 units
                            // and 80 and B gets 4 units and 40, together 120 = 4 × 30.
                            decimal newValidPrice = curValidPrice / itemQtySum;

                            foreach (DataRow drComSpl in dtCombsplit.Rows)
                            {
                                string combItemNo = SIString.TryStr(drComSpl["item_no"]);
                                decimal combItemQty = SIString.TryDec(drComSpl["item_qty"]);
                                DataTable dtItem = _itemInfoBll.GetSingleInfoByBas(Global.GVar.BranchNo, combItemNo, GPubClass.GetItemWhereModel());//主要获取自编码，交替价，类别等信息
                                if (dtItem != null && dtItem.Rows.Count > 0)
                                {
                                    DataRow drItem = dtItem.Rows[0];
                                    detailRealQty = curRealQty * combItemQty;
                                    detailSendQty = curSendQty * combItemQty;
                                    detailSpec = SIString.TryDec(drItem["purchase_spec"]);
                                    if (detailSpec <= 0)
                                    {
                                        detailSpec = 1;
                                    }
                                    // A component that is already a grid row has its existing
                                    // real_qty added to the bundle's share, and that row is listed
                                    // for removal; the merged row takes the split price, not the
                                    // row's old price.
                                    DataRow[] drsTemp = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", combItemNo.Replace("'", "''")));

                                    if (drsTemp != null && drsTemp.Length > 0)
                                    {
                                        lstItemNoMain.Add(combItemNo.ToLower());
                                        detailRealQty = SIString.TryDec(drsTemp[0]["real_qty"]) + detailRealQty;
                                    }
                                    DataRow drRet = DtComb.NewRow();
                                    drRet["item_no"] = drItem["item_no"];
                                    drRet["item_subno"] = drItem["item_subno"];
                                    drRet["item_rem"] = drItem["item_rem"];
                                    drRet["item_name"] = drItem["item_name"];
                                    drRet["unit_no"] = drItem["unit_no"];
                                    drRet["item_size"] = drItem["item_size"];
                                    drRet["item_clsname"] = drItem["item_clsname"];
                                    drRet["real_qty"] = detailRealQty;
                                    // Case count uses the component's own purchase_spec, which is
                                    // forced to at least 1 above, so 8 units with purchase_spec 4
                                    // gives 2 cases.
                                    drRet["large_qty"] = detailRealQty / detailSpec;
                                    drRet["send_qty"] = detailSendQty;
                                    drRet["valid_price"] = newValidPrice;
                                    drRet["sub_amt"] = detailRealQty * newValidPrice;
                                    drRet["sale_price"] = drItem["sale_price"];
                                    drRet["tax"] = drItem["purchase_tax"];
                                    drRet["item_stock"] = drItem["item_stock"];
                                    drRet["combine_sta"] = drItem["combine_sta"];
                                    DtComb.Rows.Add(drRet);
                                }
                            }
                        }
                    }
                }
            }

            if (hasChange)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                //删除捆绑商品
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    // Rows are removed from the end backwards so the indexes still to be visited
                    // do not shift.
                    for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string iNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (lstItemNoMain.Contains(iNo.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }
                // Component rows are appended after the remaining rows, so they appear at the end
                // of the grid.
                foreach (DataRow drComb in DtComb.Rows)
                {
                    DataRow drNew = dgvDetail.DtSource.NewRow();
                    drNew["item_no"] = drComb["item_no"];
                    drNew["item_subno"] = drComb["item_subno"];
                    drNew["item_rem"] = drComb["item_rem"];
                    drNew["item_name"] = drComb["item_name"];
                    drNew["unit_no"] = drComb["unit_no"];
                    drNew["item_size"] = drComb["item_size"];
                    drNew["item_clsname"] = drComb["item_clsname"];
                    drNew["real_qty"] = drComb["real_qty"];
                    drNew["large_qty"] = drComb["large_qty"];
                    drNew["send_qty"] = drComb["send_qty"];
                    drNew["valid_price"] = drComb["valid_price"];
                    drNew["sub_amt"] = drComb["sub_amt"];
                    drNew["sale_price"] = drComb["sale_price"];
                    drNew["tax"] = drComb["tax"];
                    drNew["combine_sta"] = drComb["combine_sta"];
                    drNew["item_stock"] = drComb["item_stock"];
                    dgvDetail.DtSource.Rows.Add(drNew);
                }
                dgvDetail.DtSource.AcceptChanges();
            }
            if (this._sheetState == SheetState.Save || this._sheetState == SheetState.Add)
            {
                if (dgvDetail.DtSource.Rows.Count <= 0)
                {
                    MsgBox.Show("请至少输入一笔数据！");
                    return false;
                }

                decimal realQty = 0;
                string itemTemp = string.Empty;
                // The loop runs from the last row to the first because rows are deleted or removed
                // as it goes; the row number in messages is i + 1.
                for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                {
                    string itemNo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_no"]);
                    if (string.IsNullOrEmpty(itemNo.Trim()))
                    {
                        // A blank row is deleted and skipped; the AcceptChanges calls that follow
                        // clear it from the table.
                        dgvDetail.DtSource.Rows[i].Delete();
                        continue;
                    }
                    decimal curPrice = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString().Trim());
                    if (curPrice == 0)
                    {
                        if (_htSysVar["pi_zero"].Equals("0"))
                        {
                            MsgBox.Show(string.Format("第{0}行进货价为0，请修改后再审核！", i + 1));
                            return false;
                        }
                    }

                    realQty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                    decimal sendqty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"]);
                    itemTemp = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    string stockFlag = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_stock"]);
                    string combineStaFlag = SIString.TryStr(dgvDetail.DtSource.Rows[i]["combine_sta"]);
                    if (!string.IsNullOrEmpty(itemTemp))
                    {
                        // A row counts as odd when either quantity is negative or the two together
                        // are not above zero: 0 and 0, or 5 and −1. The question is asked once;
                        // choosing Yes silently removes this row and every later odd row, choosing
                        // No focuses the row's quantity and fails.
                        if (realQty < 0 || sendqty < 0 || (sendqty + realQty <= 0))
                        {
                            if (!flag)
                            {
                                if (MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n 选择<否>--返回该操作！", itemTemp)) == DialogResult.No)
                                {
                                    dgvDetail.CurrentCell = dgvDetail.Rows[i].Cells["real_qty"];
                                    return false;
                                }
                                else
                                {
                                    flag = true;
                                }
                            }
                            if (i < dgvDetail.DtSource.Rows.Count)
                            {
                                dgvDetail.DtSource.Rows.RemoveAt(i);
                                dgvDetail.DtSource.AcceptChanges();
                                continue;
                            }
                        }

                        // Stock is checked only for items that are not bundles, are not flagged as
                        // stock-free (item_stock "1") and do not have combine_sta "6"; the
                        // quantity checked includes the free quantity, so 10 + 2 needs 12 in
                        // stock.
                        if (combineStaFlag != "1"
                            && stockFlag != "1"
                            //出入库与结算不拆分的捆绑商品不判断库存 
                            && combineStaFlag != "6")
                        {
                            if (_stockCtrl)
                            {
                                if (realQty + sendqty > _itemInfoBll.GetItemStock(ucBranchNo.Value, itemTemp))
                                {
                                    dgvDetail.CurrentCell = dgvDetail.Rows[i].Cells["real_qty"];
                                    MsgBox.Show("商品[" + itemTemp + "]库存量不足，不允许出库!");
                                    return false;
                                }
                            }
                            else if(_stockCheck)
                            {
                                decimal Stock = _itemInfoBll.GetItemStock(ucBranchNo.Value, itemTemp);
                                if (realQty + sendqty > Stock)
                                {
                                    dgvDetail.CurrentCell = dgvDetail.Rows[i].Cells["real_qty"];
                                    MsgBox.Show(string.Format("商品[{0}]库存量不足！[库存量为：{1}]", itemTemp, Stock.ToString("N2")));
                                }
                            }
                        }
                        // The amount prices only real_qty, so free units are not charged: 10 units
                        // and 2 free at price 5 give 50.
                        dgvDetail.DtSource.Rows[i]["sub_amt"] = realQty * curPrice;
                    }
                }

                // Checked again because blank and odd rows may have been removed above.
                if (dgvDetail.DtSource.Rows.Count <= 0)
                {
                    MsgBox.Show("请至少输入一笔数据！");
                    return false;
                }
            }
            AcceptChanges();
            return true;
        }
        /// <summary>
        /// 创建主对象
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            // The pending cell edit is committed and the table's changes accepted before any value
            // is read, so the amounts below include the last keystroke.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();

            t_pm_sheet_master model;
            // An existing sheet reuses the loaded _domainModel, so its sheet number and approval
            // state carry over; only a new sheet starts from a fresh object.
            if (_sheetState == SheetState.Add)
            {
                model = new t_pm_sheet_master();
            }
            else
            {
                model = (t_pm_sheet_master)_domainModel;
            }
            model.trans_no = _transNo.ToString();
            model.db_no = "-";
            model.branch_no = ucBranchNo.Value;
            model.voucher_no = ucOrder.Value.Trim();
            model.supcust_no = ucunSupcut.Value;
            // approve_flag is set only when empty, so saving an existing sheet never changes its
            // approval state here.
            if (string.IsNullOrEmpty(model.approve_flag))
            {
                model.approve_flag = "0";
            }
            // Operator and operation time are overwritten on every save, so they show who saved
            // last, alongside the modified fields.
            model.oper_id = Global.GOper.OperId;
            model.oper_date = DateTime.Now;
            model.modified_id = Global.GOper.OperId;
            model.modified_date = DateTime.Now;
            model.pay_date = ucdtValidDate.DateValue;
            model.order_amt = txtOrderAmt.DecValue;
            // The sheet amount is the sum of the grid's sub_amt column.
            model.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));

            model.order_status = "0";
            model.order_man = ucclOpertor.Value;
            model.memo = txtMemo.Text.Trim();
            return model;
        }

        /// <summary>
        /// 创建子明细对象
        /// </summary>
        /// <param name="masterEntity">主单据对象 IEntity</param>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Builds one detail entity per grid row that has an item number; every line takes the
            // master's sheet_no and keeps the row's flow_id.
            t_pm_sheet_master masterModel = (t_pm_sheet_master)masterEntity;
            List<IEntity> entityList = new List<IEntity>();

            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    t_pm_sheet_detail model = new t_pm_sheet_detail
                    {
                        sheet_no = masterModel.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),//箱数
                        send_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        sub_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sub_amt"].ToString()),
                        tax = SIString.TryDec(dgvDetail.DtSource.Rows[i]["tax"].ToString()),
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"].ToString()),
                        produce_date = SIString.TryDateTime(dgvDetail.DtSource.Rows[i]["produce_date"])
                    };
                    entityList.Add(model);
                }
            }
            return entityList;
        }

        protected override void tlDetailList_AddItems(object sender, EventArgs e)
        {
            // Item selection is allowed only with a valid header, because the picker is filtered
            // by the chosen supplier and warehouse.
            if (!MasterDataValiad())
                return;

            // GetMasterEntityData also ends the grid edit and accepts the table's changes before
            // the picker opens.
            IEntity entity = GetMasterEntityData();
            FrmItemSelect frmItemSelect = null;
            string stockId = string.Empty;
            // Setting supitem_ctrl "2" limits the picker to the current supplier's items by
            // supplier number; any other value uses the Supplier filter with no supplier code.
            bool isSupitemCtrl = EVMETOR.Renbenor.DAL.Common.GCommonDal.GetSysParm("000", "supitem_ctrl", "0").Equals("2");
            frmItemSelect = new FrmItemSelect(_transNo, entity, isSupitemCtrl ? FilterMode.SupplierNo : FilterMode.Supplier, isSupitemCtrl ? this.ucunSupcut.Value : string.Empty, isSupitemCtrl);
            frmItemSelect.Stock_no = this.ucBranchNo.Value;
            frmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(tlDetailList_SelectItemsCallback);
            frmItemSelect.ShowDialog();
        }
        /// <summary>
        /// Turns the rows picked in the item dialog into grid rows. A code that maps to a main item
        /// is replaced by it. Each candidate is refused with a message if it is already in the
        /// grid, is status "3", is flagged "C", or is a non-bundle marked as stock-free. Accepted
        /// rows start with zero quantity and amount.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0) { return; }

            // A trailing blank row is removed first, so the new rows are not appended after an
            // empty one.
            if (dgvDetail.Rows.Count > 0 && dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                //删除最后一行
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();

            string itemNo = string.Empty;

            // Picked rows are walked from last to first, so they are appended to the grid in the
            // reverse of their order in the dialog.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string itemRem = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                string unitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string itemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string classId = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                decimal salePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                decimal orgiPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                decimal validPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                string itemSize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string purchSpec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                decimal tax = SIString.TryDec(e.DataGridViewRows[i].Cells["purchase_tax"].Value);
                string status = e.DataGridViewRows[i].Cells["status"].Value.ToString();
                string combineStaFlag = SIString.TryStr(e.DataGridViewRows[i].Cells["combine_sta"].Value);
                string stockFlag = SIString.TryStr(e.DataGridViewRows[i].Cells["item_stock"].Value);
                string isSupFlag = SIString.TryStr(e.DataGridViewRows[i].Cells["item_sup_flag"].Value);

                //自动带出对应的主商品号
                string msg = string.Empty;
                string itemNoMain = GCommonBll.GetAutoItemNo(itemNo, out msg);
                // When the code maps to a main item, the main item is refused if it is already in
                // the grid or its status is "2"; otherwise its own data replaces the picked row's
                // values.
                if (!string.IsNullOrEmpty(itemNoMain))
                {
                    //主商品已存在单据中
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNoMain)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo, itemNoMain, FindSameItem(itemNoMain, -1)));
                        continue;
                    }
                    //主商品也要判断是否已淘汰。0正常1停用2淘汰 过滤掉已淘汰的
                    if (msg.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", itemNo, itemNoMain));
                        continue;
                    }
                    DataTable dtSingle = _itemInfoBll.GetSingleInfoByPur(Global.GVar.BranchNo, ucBranchNo.Value, this.ucunSupcut.Value.Trim(), itemNoMain, GPubClass.GetItemWhereModel());
                    if (dtSingle != null && dtSingle.Rows.Count > 0)
                    {
                        DataRow dr = dtSingle.Rows[0];
                        //获取主商品的信息//   
                        itemNoMain = dr["item_no"].ToString().Trim();
                        itemName = dr["item_name"].ToString().Trim();
                        itemRem = dr["item_rem"].ToString().Trim();
                        unitNo = dr["unit_no"].ToString().Trim();
                        itemSize = dr["item_size"].ToString().Trim();
                        itemSubNo = dr["item_subno"].ToString().Trim();
                        purchSpec = dr["purchase_spec"].ToString().Trim();
                        classId = dr["item_clsname"].ToString().Trim();
                        salePrice = SIString.TryDec(dr["sale_price"]);
                        orgiPrice = SIString.TryDec(dr["price"]);
                        validPrice = SIString.TryDec(dr["price"]);
                        tax = SIString.TryDec(e.DataGridViewRows[i].Cells["purchase_tax"].Value);
                        status = dr["status"].ToString().Trim();
                        status = dr["status"].ToString().Trim();
                        combineStaFlag = SIString.TryStr(dr["combine_sta"]);
                        stockFlag = SIString.TryStr(dr["item_stock"]);
                    }
                    else
                    {
                        // If the main item cannot be loaded, the mapping is dropped and the picked
                        // item's own values are used.
                        itemNoMain = string.Empty;
                    }
                }

                //本次引入前添加禁止重复的判断
                if (string.IsNullOrEmpty(itemNoMain) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", itemNo, FindSameItem(itemNo, -1)));
                }
                else if (status == "3")
                {
                    MsgBox.Show(string.Format("商品[{0}]为停售商品,不允许发生业务!", itemNo));
                }
                else if (isSupFlag.ToUpper() == "C")
                {
                    MsgBox.Show(string.Format("商品[{0}]是联营商品,不允许发生业务!", itemNo));
                }
                else if (combineStaFlag != "1"
                    && stockFlag == "1")
                {
                    if (string.IsNullOrEmpty(itemNoMain))
                    {
                        MsgBox.Show(string.Format("商品[{0}]不管理库存,不允许发生业务!", itemNo));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不管理库存,不允许发生业务!", itemNo, itemNoMain));
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(itemNoMain))
                    {
                        itemNo = itemNoMain;
                    }
                    DataRow drNew = dgvDetail.DtSource.NewRow();
                    drNew = dgvDetail.DtSource.NewRow();
                    drNew["item_no"] = itemNo;
                    drNew["item_name"] = itemName;
                    drNew["item_rem"] = itemRem;
                    drNew["unit_no"] = unitNo;
                    drNew["item_subno"] = itemSubNo;
                    drNew["item_clsname"] = classId;
                    drNew["sale_price"] = salePrice;
                    drNew["orgi_price"] = orgiPrice;
                    drNew["valid_price"] = validPrice;
                    drNew["item_size"] = itemSize;
                    drNew["purchase_spec"] = purchSpec;
                    drNew["real_qty"] = 0;
                    drNew["send_qty"] = 0;
                    drNew["tax"] = tax;
                    drNew["sub_amt"] = 0d;
                    drNew["large_qty"] = 0;//箱数
                    drNew["combine_sta"] = combineStaFlag;
                    drNew["item_stock"] = stockFlag;
                    // Each accepted row is added with zero quantity and amount, and only then is
                    // the sheet marked changed.
                    dgvDetail.DtSource.Rows.Add(drNew);
                    _isChange = true;
                }
            }
            dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// 获取单据P口打印的内容
        /// </summary>
        /// <returns></returns>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> printList = new List<PrintString>();

            printList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            printList.Add(new PrintString("供 应 商:" + ucunSupcut.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("收货分店:" + ucBranchNo.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("订 单 号:" + ucOrder.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            printList.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(printList);//获取详细标题


            string strShow = string.Empty;
            string itemShow = "0";          //POS打印单据是否显示自编码
            try
            {
                // If the sheet_posprint setting cannot be read, the error is logged and itemShow
                // stays "0", so sub-codes are printed.
                itemShow = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(ex);
            }
            foreach (DataRow retDr in dgvDetail.DtSource.Rows)
            {
                strShow = string.Empty;
                string name = SIString.TryStr(retDr["item_no"]) + "/" + SIString.TryStr(retDr["item_name"]);
                // With sheet_posprint "0" each line starts with the sub-code, otherwise with the
                // item number.
                if (itemShow == "0")
                {
                    name = SIString.TryStr(retDr["item_subno"]) + "/" + SIString.TryStr(retDr["item_name"]);
                }
                strShow = PrintString.PrintStrAlignEx(name, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);//显示品名
                strShow += PrintString.PrintStrAlignEx(SIString.TryDec(retDr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);//显示进价
                strShow += PrintString.PrintStrAlignEx(SIString.TryDec(retDr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);//显示数量
                strShow += PrintString.PrintStrAlignEx(SIString.TryDec(retDr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);//显示金额

                printList.Add(new PrintString(strShow));
            }

            //line
            printList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));

            //sum
            strShow = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            strShow += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);//显示进价
            // Totals are computed over the whole grid table, so rows left blank add nothing since
            // their amounts are 0.
            strShow += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);//显示数量
            strShow += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);//显示金额

            printList.Add(new PrintString(strShow));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("业 务 员:"));
            printList.Add(new PrintString(string.Empty));
            printList.Add(new PrintString("收货签名:"));
            printList.Add(new PrintString(string.Empty));
            return printList;
        }
        /// <summary>
        /// Shared by both radios: the purchase radio makes the source lookup search purchase sheets
        /// and the transfer radio makes it search transfer sheets.
        /// </summary>
        private void rdb_CheckedChanged(object sender, EventArgs e)
        {
            this.ucOrder.SearchFlag = this.rdbPI.Checked ? SearchCodeFlag.POSheet : SearchCodeFlag.DISheet;
        }

        #region 重载输入表达式处理
        /// <summary> 重载输入表达式处理
        /// 输入表达式列名 20110531
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            List<string> dtEdit = new List<string>();
            dtEdit.Add("real_qty");
            dtEdit.Add("large_qty");
            dtEdit.Add("valid_price");
            dtEdit.Add("send_qty");
            dtEdit.Add("tax");
            return dtEdit;
        }

        /// <summary>
        /// Columns an expression may refer to; sale_price can be used in a formula but cannot be
        /// edited through one.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            List<string> dtCanUse = new List<string>();
            dtCanUse.Add("real_qty");
            dtCanUse.Add("large_qty");
            dtCanUse.Add("valid_price");
            dtCanUse.Add("send_qty");
            dtCanUse.Add("tax");
            dtCanUse.Add("sale_price");
            return dtCanUse;
        }
        #endregion

        #region S3.0快捷导入
        /// <summary>
        /// Adds imported rows of item_no and qty into _DtImprot. Item data for all imported codes
        /// is loaded in a single query, repeated codes add to one row, and codes that cannot be
        /// used go into _DtNotImport with a reason. An empty or null input does nothing.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0) return;

            string strWhereIn = GenWhereIn(dtIn);

            EVMETOR.Renbenor.Model.t_bd_item_info_select itemWhereModel = GPubClass.GetItemWhereModel();
            // The loaded items are limited to the imported codes by an IN clause on the trimmed
            // item number.
            itemWhereModel.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", strWhereIn);
            _DtPreItem = _itemInfoBll.GetItemInfoByPur(Global.GVar.BranchNo, ucBranchNo.Value, ucunSupcut.Value.Trim(), itemWhereModel);
            string strItemNo1; decimal decQty1; decimal decInspec;
            DataRow[] drsImport;
            foreach (DataRow dr in dtIn.Rows)
            {
                strItemNo1 = dr["item_no"].ToString().Trim();
                decQty1 = SIString.TryDec(dr["qty"]);
                decInspec = 1;

                //累加
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    // Single quotes in the code are doubled so the filter expression stays valid.
                    drsImport = _DtImprot.Select(string.Format("item_no='{0}'", strItemNo1.Replace("'", "''")));
                    if (drsImport != null && drsImport.Length > 0)
                    {
                        drsImport[0]["real_qty"] = SIString.TryDec(drsImport[0]["real_qty"]) + decQty1;
                        if (SIString.TryDec(drsImport[0]["purchase_spec"]) != 0)
                        {
                            decInspec = SIString.TryDec(drsImport[0]["purchase_spec"]);
                        }
                        drsImport[0]["large_qty"] = SIString.TryDec(drsImport[0]["real_qty"]) / decInspec;
                        drsImport[0]["sub_amt"] = SIString.TryDec(drsImport[0]["real_qty"]) * SIString.TryDec(drsImport[0]["valid_price"]);
                        continue;
                    }
                }

                //新增
                drsImport = _DtPreItem.Select(string.Format("item_no='{0}'", strItemNo1.Replace("'", "''")));
                if (drsImport != null && drsImport.Length > 0)
                {
                    string itenSupFlag = drsImport[0]["item_sup_flag"].ToString().Trim();

                    // Items flagged "C" and stock-free items (item_stock "1") are listed as not
                    // imported with a reason, and no row is created.
                    if (itenSupFlag.ToUpper() == "C")
                    {
                        _DtNotImport.Rows.Add(new object[] { strItemNo1, "商品为联营商品,不允许发生业务!" });
                        continue;
                    }
                    string itemStock = drsImport[0]["item_stock"].ToString().Trim();
                    if (itemStock == "1")
                    {
                        _DtNotImport.Rows.Add(new object[] { strItemNo1, "商品不管理库存,不允许发生业务!" });
                        continue;
                    }

                    if (SIString.TryDec(drsImport[0]["purchase_spec"]) != 0)
                    {
                        decInspec = SIString.TryDec(drsImport[0]["purchase_spec"]);
                    }

                    DataRow drNew = _DtImprot.NewRow();
                    drNew["item_no"] = drsImport[0]["item_no"].ToString().Trim();
                    drNew["item_name"] = drsImport[0]["item_name"].ToString().Trim();
                    drNew["item_rem"] = drsImport[0]["item_rem"].ToString().Trim();
                    drNew["unit_no"] = drsImport[0]["unit_no"];
                    drNew["item_size"] = drsImport[0]["item_size"];
                    drNew["item_subno"] = drsImport[0]["item_subno"];
                    drNew["purchase_spec"] = drsImport[0]["purchase_spec"];
                    drNew["item_clsname"] = drsImport[0]["item_clsname"];
                    drNew["sale_price"] = drsImport[0]["sale_price"];
                    drNew["orgi_price"] = drsImport[0]["price"];
                    drNew["valid_price"] = drsImport[0]["price"];

                    drNew["real_qty"] = decQty1;
                    drNew["send_qty"] = 0;
                    // A new row's case count and amount come from the imported quantity: 12 units
                    // at purchase_spec 6 give 2 cases, and the amount is qty × the item's price.
                    drNew["large_qty"] = decQty1 / decInspec;
                    drNew["tax"] = drsImport[0]["purchase_tax"];
                    drNew["sub_amt"] = decQty1 * SIString.TryDec(drNew["valid_price"]);
                    drNew["memo"] = string.Empty;
                    drNew["combine_sta"] = drsImport[0]["combine_sta"];
                    drNew["item_stock"] = drsImport[0]["item_stock"];
                    _DtImprot.Rows.Add(drNew);
                }
                else
                {
                    _DtNotImport.Rows.Add(new object[] { strItemNo1, "商品不存在！" });
                }
            }
        }
        #endregion        

        /// <summary>
        /// Prints through the sheet report with the grid table and the header values passed by
        /// name; no report file name is given, only the RO sheet type.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetRO;

            var dict = new System.Collections.Generic.Dictionary<string, object>();

            dict.Add("ItemTable", dgvDetail.DtSource);
            dict.Add("sheet_no", this.uctlSheetNo.Value);
            dict.Add("print_title", "采购退货单");
            dict.Add("operatorName", this.uctvOperId.Value);
            dict.Add("sup_name", this.ucunSupcut.ObjName);
            dict.Add("order_man", this.ucclOpertor.Value);
            dict.Add("oper_date", this.uctvOperDate.Value);
            dict.Add("branch_name", this.ucBranchNo.ObjName);
            dict.Add("memo", this.txtMemo.Text);
            dict.Add("confirm_man", this.uctvConfirmMan.Value);
            dict.Add("work_date", this.uctvWorkDate.Value);
            dict.Add("pursheet_no", ucOrder.Value);
            // Only the Save state prints "已保存"; every other state prints "已审核".
            dict.Add("sheet_status", this._sheetState == SheetState.Save ? "已保存" : "已审核");

            _printInitData.ParamterValues = dict;
            PrintSheet2.PrintSheet(_printInitData);
        }

        /// <summary>
        /// Loads the electronic scale parameters once when the form first loads.
        /// </summary>
        protected override void InitOnceOnLoad()
        {
            //7.0：加载参数
            InitParams.InitElectronicScaleParams();
        }



        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, then the base form
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtValidDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbOrderAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucOrder = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtOrderAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucunSupcut = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucclOpertor = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.rdbPI = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdbDI = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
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
            this.pnlMasterInfo.Controls.Add(this.rdbPI);
            this.pnlMasterInfo.Controls.Add(this.rdbDI);
            this.pnlMasterInfo.Controls.Add(this.ucclOpertor);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNo);
            this.pnlMasterInfo.Controls.Add(this.ucOrder);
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
            this.pnlMasterInfo.Controls.Add(this.lbOrderAmt);
            this.pnlMasterInfo.Controls.Add(this.txtOrderAmt);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 180);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbOrderAmt, 0);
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
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOrder, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucclOpertor, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbDI, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbPI, 0);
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
            this.lbmeno.Location = new System.Drawing.Point(16, 149);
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
            this.uctlSheetNo.Location = new System.Drawing.Point(73, 30);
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
            this.lbSheetNo.Location = new System.Drawing.Point(9, 37);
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
            this.ucdtValidDate.Location = new System.Drawing.Point(13, 116);
            this.ucdtValidDate.Name = "ucdtValidDate";
            this.ucdtValidDate.Size = new System.Drawing.Size(185, 26);
            this.ucdtValidDate.TabIndex = 5;
            this.ucdtValidDate.Title = "付款日期:";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(78, 143);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 8;
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbOrderAmt.Location = new System.Drawing.Point(743, 146);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
            this.lbOrderAmt.TabIndex = 56;
            this.lbOrderAmt.Text = "订货金额:";
            this.lbOrderAmt.UserProperty = "";
            this.lbOrderAmt.Visible = false;
            // 
            // ucOrder
            // 
            this.ucOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucOrder.Ctl1Width = 235;
            this.ucOrder.Ctl2Width = 0;
            this.ucOrder.isButtonEnable = true;
            this.ucOrder.IsCancelTxtValueLeave = false;
            this.ucOrder.isEnable = false;
            this.ucOrder.IsValidate = false;
            this.ucOrder.Location = new System.Drawing.Point(380, 113);
            this.ucOrder.Name = "ucOrder";
            this.ucOrder.ObjName = "";
            this.ucOrder.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.POSheet;
            this.ucOrder.Size = new System.Drawing.Size(350, 26);
            this.ucOrder.TabIndex = 6;
            this.ucOrder.Title = "原始单号:";
            this.ucOrder.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 30);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 60;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.Char;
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
            this.uctvOperDate.Location = new System.Drawing.Point(736, 57);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 61;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.Char;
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
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 84);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 62;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.Char;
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
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 111);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 63;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.Char;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.Enabled = false;
            this.txtOrderAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtOrderAmt.Location = new System.Drawing.Point(803, 142);
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(100, 21);
            this.txtOrderAmt.TabIndex = 9;
            this.txtOrderAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.Char;
            this.txtOrderAmt.Visible = false;
            // 
            // ucunSupcut
            // 
            this.ucunSupcut.Ctl1Width = 80;
            this.ucunSupcut.Ctl2Width = 150;
            this.ucunSupcut.isButtonEnable = true;
            this.ucunSupcut.IsCancelTxtValueLeave = false;
            this.ucunSupcut.isEnable = true;
            this.ucunSupcut.IsValidate = true;
            this.ucunSupcut.Location = new System.Drawing.Point(15, 58);
            this.ucunSupcut.Name = "ucunSupcut";
            this.ucunSupcut.ObjName = "";
            this.ucunSupcut.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Supplier;
            this.ucunSupcut.Size = new System.Drawing.Size(350, 23);
            this.ucunSupcut.TabIndex = 1;
            this.ucunSupcut.Title = "供 应 商:";
            this.ucunSupcut.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.Ctl1Width = 80;
            this.ucBranchNo.Ctl2Width = 150;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.IsCancelTxtValueLeave = false;
            this.ucBranchNo.isEnable = true;
            this.ucBranchNo.IsValidate = false;
            this.ucBranchNo.Location = new System.Drawing.Point(380, 58);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.ObjName = "";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchInfo;
            this.ucBranchNo.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNo.TabIndex = 64;
            this.ucBranchNo.TabStop = false;
            this.ucBranchNo.Tag = "";
            this.ucBranchNo.Title = "收货仓库:";
            this.ucBranchNo.Value = "";
            // 
            // ucclOpertor
            // 
            this.ucclOpertor.Ctl1Width = 80;
            this.ucclOpertor.Ctl2Width = 150;
            this.ucclOpertor.isButtonEnable = true;
            this.ucclOpertor.IsCancelTxtValueLeave = false;
            this.ucclOpertor.isEnable = true;
            this.ucclOpertor.IsValidate = true;
            this.ucclOpertor.Location = new System.Drawing.Point(15, 87);
            this.ucclOpertor.Name = "ucclOpertor";
            this.ucclOpertor.ObjName = "";
            this.ucclOpertor.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Employee;
            this.ucclOpertor.Size = new System.Drawing.Size(350, 23);
            this.ucclOpertor.TabIndex = 2;
            this.ucclOpertor.Title = "采 购 员:";
            this.ucclOpertor.Value = "";
            // 
            // rdbPI
            // 
            this.rdbPI.AutoSize = true;
            this.rdbPI.Checked = true;
            this.rdbPI.Location = new System.Drawing.Point(389, 89);
            this.rdbPI.Name = "rdbPI";
            this.rdbPI.Size = new System.Drawing.Size(83, 16);
            this.rdbPI.TabIndex = 3;
            this.rdbPI.TabStop = true;
            this.rdbPI.Text = "采购收货单";
            this.rdbPI.UseVisualStyleBackColor = true;
            this.rdbPI.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbDI
            // 
            this.rdbDI.AutoSize = true;
            this.rdbDI.Location = new System.Drawing.Point(499, 88);
            this.rdbDI.Name = "rdbDI";
            this.rdbDI.Size = new System.Drawing.Size(83, 16);
            this.rdbDI.TabIndex = 4;
            this.rdbDI.Text = "调拨收货单";
            this.rdbDI.UseVisualStyleBackColor = true;
            this.rdbDI.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // FrmSheetRO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetRO";
            this.Text = "采购退货单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtValidDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbOrderAmt;
        /// <summary>
        /// Source sheet lookup; its search type follows the checked radio, and its value becomes
        /// the voucher_no of the return.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucOrder;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        /// <summary>
        /// Hidden and disabled, yet its decimal value is written to order_amt on every save.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOrderAmt;
        /// <summary>
        /// Supplier lookup; the constructor sets IsCancelTxtValueLeave to true for it.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucunSupcut;
        /// <summary>
        /// Warehouse lookup; a purchase source cannot be loaded until it is set, and a code shorter
        /// than 6 characters fails MasterDataValiad.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucclOpertor;
        /// <summary>
        /// Checked by default in the designer, so a new sheet starts with purchase sheets as the
        /// source type.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdbPI;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdbDI;

    }
}
