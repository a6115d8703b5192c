/*
 * Runs the stock-transfer request sheet form on top of the FrmSheet base class. The constructor
 * fills a parameter table with defaults, passes it to GCommonBll.GetSysParm under "000", and then
 * builds the controls. InitSheetMaster loads the sheet for _sheetNo, or starts a blank one, and
 * binds it to the header controls and the detail grid. Cell edits, the item-selection callback and
 * import all look items up by requesting branch, delivering branch and current branch, and every
 * cell edit first passes MasterDataValiad. On save, DetailDataValiad expands combo items into
 * component rows before GetMasterEntityData and GetDetailEntityData build the entities.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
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
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetDY : FrmSheet
    {

        #region 私有成员
        /// <summary>
        /// Loads and saves the master records; the constructor also assigns it to _baseSheetBll, so
        /// the base class and this form share one instance.
        /// </summary>
        private PMSheetMasterBll _pmSheetMasterBll = new PMSheetMasterBll();
        /// <summary>
        /// Serves the item lookups in cell editing, the selection callback, combo expansion and
        /// import.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        /// <summary>
        /// Used by MasterDataValiad to confirm that the delivering branch exists.
        /// </summary>
        private BDBranchInfoBll _branchInfoBll = new BDBranchInfoBll();

        /// <summary>
        /// Holds the system parameters by key, with defaults seeded in the constructor. Readers go
        /// through SIString.TryInt, so a value stored as a string or as an int is read the same
        /// way.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();

        #endregion

        #region 私有属性
        #endregion

        #region 公共方法
        #region 构造函数
        /// <summary>
        /// 默认构造函数，新单据
        /// </summary>
        public FrmSheetDY()
        {
            // These base-class fields are set before InitializeComponent. Pointing _baseSheetBll
            // at the master object means the base call GetDataBySheetNo in InitSheetMaster goes
            // through it.
            _transNo = SheetTransNo.DY;
            _domainModel = new t_pm_sheet_master();
            _baseSheetBll = _pmSheetMasterBll;
            // The defaults go in before GetSysParm is called. Hashtable.Add throws on a duplicate
            // key, so each key may be added only once here.
            _htSysVar.Add("Dy_Order_Valid_Day", "30");
            _htSysVar.Add("dm_import_once", "0");
            _htSysVar.Add("Di_ctrl", "0");
            _htSysVar.Add("stop_qty", "0");
            _htSysVar.Add("stop_vailprice", "0");
            _htSysVar.Add("delivery_order", "0");
            // This default is an int while the others are strings; InitSheetMaster reads it with
            // TryInt, so either form gives 10.
            _htSysVar.Add("sh_def_pay_date", 10);
            _htSysVar.Add("replace_qty", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            // Runs before InitializeComponent, so the parameters are in place before any control
            // exists.
            GCommonBll.GetSysParm("000", _htSysVar);
            InitializeComponent();
            _SkipAutoTransItemWhenImport = false; //调货单自动转换货号标志
        }

        /// <summary>
        /// 构造函数，单据查询
        /// </summary>
        /// <param name="sheetNo">要调出的找单据的单号</param>
        public FrmSheetDY(string sheetNo)
            : this()
        {
            // The this() chain runs first, so parameters and controls are ready before the number
            // is stored. InitSheetMaster later uses it to load the stored sheet.
            _sheetNo = sheetNo;
        }
        #endregion

        #region 虚方法
        /// <summary>
        /// Returns the grid columns in display order; the names here must match those used by the
        /// cell-edit handler, the entity builders and the print code.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> columns = new List<DataColumnParm>();
            columns.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Left, false, GlobalFormatType.GF_STR_STR, PriceGrantType.Null, true, false, true));
            DataColumnParm parm = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left, false, GlobalFormatType.GF_STR_STR, PriceGrantType.Null, false, false, false);
            // With the default "0", TryInt gives 0 and the item_subno column stays hidden. Only a
            // stored value of 1 shows it.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                parm.IsVisiable = true;
            }
            columns.Add(parm);
            columns.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left, true));
            columns.Add(new DataColumnParm("unit_no", "单位", 40, true));
            columns.Add(new DataColumnParm("purchase_spec", "进货规格", 70, AlignmentMethod.Left, true));
            columns.Add(new DataColumnParm("item_size", "商品规格", 70, AlignmentMethod.Left, true));

            columns.Add(new DataColumnParm("large_qty", "箱数", 60, AlignmentMethod.Right, true, GlobalFormatType.GF_INT_STR, PriceGrantType.Null, true, false, true));
            columns.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.Right, true, GlobalFormatType.GF_INT_STR, PriceGrantType.Null, true, false, true));

            // Unit price and amount are tied to the COST price grant, and the distribution price
            // to ORGI_PRICE, so the base grid can apply price rights per column.
            columns.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, false, GlobalFormatType.GF_PRICE_STR, PriceGrantType.COST, true, false, true));
            columns.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.Right, true, GlobalFormatType.GF_MONEY_STR, PriceGrantType.COST, true, true, true));
            columns.Add(new DataColumnParm("orgi_price", "配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.GF_MONEY_STR, PriceGrantType.ORGI_PRICE, true, true, false));
            columns.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false, GlobalFormatType.GF_STR_STR, PriceGrantType.Null, true, false, false));
            return columns;
        }

        /// <summary>
        /// 實例化單據
        /// </summary>
        protected override void InitSheetMaster()
        {
            // A null result means no stored sheet matches _sheetNo, and the form treats it as a
            // new sheet.
            t_pm_sheet_master entity = _pmSheetMasterBll.GetEntity(_sheetNo) as t_pm_sheet_master;

            if (entity == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = entity.sheet_no;
                // Only approve_flag "1" opens the sheet in the Normal, read-only state; any other
                // flag value opens it in Modify state.
                _sheetState = entity.approve_flag == "1" ? SheetState.Normal : SheetState.Modify;
                _domainModel = entity;
            }

            switch (_sheetState)
            {
                case SheetState.New:
                    {
                        // The new entity only feeds the controls below. _domainModel keeps the
                        // instance made in the constructor, and GetMasterEntityData builds yet
                        // another fresh entity for a new sheet when saving.
                        entity = new t_pm_sheet_master();
                        entity.trans_no = _transNo.ToString();
                        entity.oper_date = System.DateTime.Now;
                        // A new sheet's requesting branch is always the logged-in branch, because
                        // ucBranchNO is disabled in the designer and cannot be changed by hand.
                        entity.branch_no = GVar.BranchNo;
                        entity.oper_id = GOper.OperId;
                        entity.sheet_no = string.Empty;
                        entity.confirm_man = "";
                        entity.work_date = null;

                        // With no delivery deadline set, it becomes today plus Dy_Order_Valid_Day
                        // days. With the default of 30, a sheet opened on the 1st gets the 31st.
                        if (entity.valid_date == null)
                        {
                            int vDays = SIString.TryInt(_htSysVar["Dy_Order_Valid_Day"]);
                            entity.valid_date = DateTime.Today.AddDays(vDays);
                        }
                    }
                    break;
                case SheetState.Modify:
                    // An unapproved sheet keeps the grid editable with per-cell selection.
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Normal:
                    // An approved sheet locks the whole header panel and makes the grid read-only
                    // with full-row selection.
                    this.pnlMasterInfo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // Called once _sheetState is final, so the base class sets its controls for the chosen
            // state.
            SetSheetControlsState();
            // Turns a null sheet number into an empty string, because the number is trimmed later
            // when the detail rows are loaded.
            if (string.IsNullOrEmpty(entity.sheet_no))
            {
                entity.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(entity.branch_no))
            {
                entity.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(entity.supcust_no))
            {
                entity.supcust_no = string.Empty;
            }

            // A sheet with no pay date gets today plus the configured day offset.
            if (entity.pay_date == null)
            {
                // The existing comment gives the rule. With the default sh_def_pay_date of 10, a
                // sheet opened on the 5th gets the 15th. No control on this form shows the pay
                // date.
                int vDays = SIString.TryInt(_htSysVar["sh_def_pay_date"]);
                entity.pay_date = DateTime.Today.AddDays(vDays);
            }

            uctlSheetNo.Value = entity.sheet_no;
            // RealValue takes the stored branch codes; the validation and lookup code later reads
            // them back through Value.
            ucBranchNO.RealValue = entity.branch_no;
            ucDBranchNO.RealValue = entity.d_branch_no;

            // The salesperson code goes into both Value and RealValue.
            ucConsigner.Value = entity.order_man;
            ucConsigner.RealValue = entity.order_man;
            txtMemo.Text = entity.memo;
            ucValidData.DateValue = Convert.ToDateTime(entity.valid_date);

            uctvOperId.Value = entity.oper_id;
            // The date is written with the current culture's default format. tlMain_Print parses
            // this text back with DateTime.Parse, so both steps rely on the same culture.
            uctvOperDate.Value = entity.oper_date.ToString();
            uctvConfirmMan.Value = entity.confirm_man;
            // tlMain_Print treats an empty value here as no approval date.
            uctvWorkDate.Value = entity.work_date.ToString();
            // Detail rows load by the trimmed sheet number; a new sheet passes an empty number.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(entity.sheet_no.Trim());
            if (_sheetState == SheetState.New)
            {
                // A new sheet starts with one blank row for input.
                this.AddNewRow();
            }
        }

        /// <summary>
        /// Handles the end of each detail-cell edit. An item-code edit fills the whole row from the
        /// branch-aware lookup, and a quantity or price edit recalculates its dependent cells.
        /// Every edit ends with the summary recalculated, unless it returned early.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits with a negative row index are ignored.
            if (e.RowIndex < 0) return;
            // Box/unit conversions divide by this, so a row whose purchase_spec is 0 or not a
            // number uses 1.
            decimal purSpec = 1;


            DataGridViewColumn dgvc = dgvDetail.Columns[e.ColumnIndex];
            // The row is read through the DataTable's DefaultView with the grid row index, so grid
            // order and view order have to match.
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            if (SIString.TryDec(drv["purchase_spec"]) != 0)
                purSpec = SIString.TryDec(drv["purchase_spec"]);

            // Cleared so that a message left from an earlier edit is not shown by the sub-number
            // check.
            _Msg = string.Empty;

            // The header must be valid (both branches, deadline) before any detail edit is kept.
            // When it is not, the value in _backUpData is written back into the cell.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (dgvc.Name)
            {
                case "item_no":
                case "item_subno":
                    {
                        string itemNo = string.Empty;
                        string itemsubNo = string.Empty;

                        // When the sub-number cell is edited and left blank, both codes stay empty
                        // and the row is cleared below. A sub-number that is entered must pass the
                        // duplicate and existence checks first.
                        if (dgvc.Name == "item_subno")
                        {
                            itemsubNo = SIString.TryStr(drv[dgvc.Name]);
                            if (string.IsNullOrEmpty(itemsubNo))
                            {
                                itemNo = string.Empty;
                            }
                            else
                            {
                                // A sub-number already on another row reverts the cell, and a
                                // message is shown only if the check produced one.
                                if (!FindSameItemSubNo(itemsubNo, e.RowIndex, ref _Msg))
                                {
                                    drv[dgvc.Name] = _backUpData.ToString();
                                    if (!string.IsNullOrEmpty(_Msg))
                                    {
                                        MsgBox.Show(_Msg);
                                    }
                                    return;
                                }
                                // This lookup works as an existence check: when it returns no
                                // rows, the edit stops with a message naming the sub-number.
                                DataTable item = this._itemInfoBll.GetItemNoByItemSubNo(itemsubNo);
                                if (item == null || item.Rows.Count == 0)
                                {
                                    string msg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemsubNo);
                                    MessageBox.Show(msg);
                                    return;
                                }
                            }
                        }
                        else
                            itemNo = SIString.TryStr(drv[dgvc.Name]);

                        // A null backup is treated as empty so the ToString calls below cannot
                        // throw.
                        if (_backUpData == null) _backUpData = string.Empty;
                        // Re-entering the same item code, with spaces ignored, changes nothing.
                        // For example, " A01" over "A01" returns at once. This applies only when
                        // no sub-number was entered.
                        if (itemNo.Trim() == _backUpData.ToString().Trim() && itemsubNo.Trim() == "")
                        {
                            //无变化
                            return;
                        }

                        // Clearing the code resets every row field, including the hidden
                        // sale_price, to empty or zero.
                        if (itemNo == string.Empty && itemsubNo == string.Empty)
                        {
                            drv["item_no"] = string.Empty;
                            drv["item_subno"] = string.Empty;
                            drv["item_name"] = string.Empty;
                            drv["unit_no"] = string.Empty;
                            drv["purchase_spec"] = 0;
                            drv["real_qty"] = 0;
                            drv["large_qty"] = 0;
                            drv["valid_price"] = 0;
                            drv["sub_amt"] = 0;
                            drv["orgi_price"] = 0;
                            drv["memo"] = string.Empty;
                            drv["sale_price"] = 0;
                            drv.EndEdit();
                            return;
                        }

                        // CheckInput can rewrite the code through its out argument. When it fails,
                        // the cell is cleared and the item picker opens with the rewritten text as
                        // its filter.
                        if (dgvc.Name == "item_no" && !GPubClass.CheckInput(itemNo.Trim(), _transNo.ToString(), out itemNo))
                        {
                            drv["item_no"] = string.Empty;
                            drv.EndEdit();
                            OpenFrmItemSelect(FilterMode.Cls, "", false, itemNo.Trim());
                            return;
                        }

                        // On the sub-number path, once the check passes, the sub-number itself
                        // becomes the code used for the main-item and detail lookups.
                        if (dgvc.Name == "item_subno")
                        {
                            if (!GPubClass.CheckInput(itemsubNo.Trim(), _transNo.ToString(), out itemsubNo))
                            {
                                drv["item_subno"] = string.Empty;
                                drv.EndEdit();
                                OpenFrmItemSelect(FilterMode.Cls, "", false, itemsubNo.Trim());
                                return;
                            }
                            itemNo = itemsubNo;
                        }

                        DataTable dt = null;
                        // A non-empty result is a main item for the entered code. That main item
                        // is looked up instead, and the messages below then name both codes.
                        string mainitem = GCommonBll.GetAutoItemNo(itemNo);

                        if (!string.IsNullOrEmpty(mainitem))
                        {
                            // The lookup is keyed by requesting branch, delivering branch, current
                            // branch, the shared item filter model and the "DY" type. The same
                            // call is used in the selection callback and in combo expansion.
                            dt = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, GVar.BranchNo, mainitem, GPubClass.GetItemWhereModel(), "DY");
                        }
                        else
                        {
                            dt = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, GVar.BranchNo, itemNo, GPubClass.GetItemWhereModel(), "DY");
                        }
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            // An item whose status is "2" is refused as a retired item, and the
                            // cell keeps the text that was typed.
                            if (SIString.TryStr(dr["status"]) == "2")
                            {
                                if (string.IsNullOrEmpty(mainitem))
                                {
                                    MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                                }
                                else
                                {
                                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, mainitem));
                                }
                                return;
                            }
                            else
                            {
                                // FindSameItem receives the edited row index; a positive result is
                                // the row number shown in the message. For example, a result of 3
                                // reports that the item already sits on row 3.
                                int findRow = 0;
                                string showMsg = string.Empty;
                                if (string.IsNullOrEmpty(mainitem))
                                {
                                    findRow = FindSameItem(itemNo, e.RowIndex);
                                    if (findRow > 0)
                                    {
                                        showMsg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", itemNo, findRow);
                                    }
                                }
                                else
                                {
                                    findRow = FindSameItem(mainitem, e.RowIndex);
                                    if (findRow > 0)
                                    {
                                        showMsg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo, mainitem, findRow);
                                    }
                                }
                                // A duplicate restores the previous cell text and stops, so an
                                // item appears on the sheet only once.
                                if (findRow > 0)
                                {
                                    drv[dgvc.Name] = _backUpData.ToString();
                                    MsgBox.Show(showMsg);
                                    return;
                                }
                                // Item data is copied from the lookup row while quantities and
                                // amount start at zero. The distribution price comes from
                                // scheme_price, and sale_price is kept in the row for saving even
                                // though it has no column.
                                drv["item_no"] = dr["item_no"];
                                drv["item_subno"] = dr["item_subno"];
                                drv["item_name"] = dr["item_name"];
                                drv["unit_no"] = dr["unit_no"];
                                drv["purchase_spec"] = dr["purchase_spec"];
                                drv["item_size"] = dr["item_size"];
                                drv["real_qty"] = 0;
                                drv["large_qty"] = 0;
                                drv["valid_price"] = dr["valid_price"];
                                drv["sub_amt"] = 0;
                                drv["orgi_price"] = dr["scheme_price"];
                                drv["memo"] = string.Empty;
                                drv["sale_price"] =  dr["sale_price"];
                                drv.EndEdit();
                                // Filling the last row appends a fresh blank row so input can go
                                // on.
                                if (e.RowIndex == dgvDetail.RowCount - 1)
                                {
                                    this.tlDetailList_AddNewRow(sender, null);
                                }
                            }
                        }
                        else
                        {

                            // An unknown item restores the trimmed previous text and shows a
                            // message that names the main item when there is one.
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            if (!string.IsNullOrEmpty(mainitem))
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", itemNo, mainitem));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", itemNo));
                            }
                        }
                    }
                    break;
                case "valid_price":
                    {
                        // Amount is quantity times price. For example, 12 × 2.50 gives 30.00.
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                    }
                    break;
                case "real_qty":
                    {
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                        // Quantity drives boxes: 12 units with a purchase spec of 6 gives 2 boxes,
                        // and 10 units gives 1.666…, which is not rounded here.
                        drv["large_qty"] = SIString.TryDec(drv["real_qty"]) / purSpec;
                    }
                    break;
                case "large_qty":
                    {
                        // Boxes drive quantity first, then amount. For example, 3 boxes × spec 6
                        // gives 18 units, and at 2.50 that is 45.00.
                        drv["real_qty"] = SIString.TryDec(drv["large_qty"]) * purSpec;
                        drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                    }
                    break;
                default:
                    break;

            }

            // Reached only by edits that did not return early; it flags the sheet as changed and
            // refreshes the grid totals.
            _isChange = true;
            this.dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
        }

        /// <summary>
        /// 商品信息Callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // Appends the items picked in the selection dialog, swapping each for its main item
            // when one exists. Duplicates and retired items are skipped with a message.
            if (e.DataGridViewRows.Count <= 0) return;

            // A trailing blank row is removed first so new items do not land after an empty line.
            // AcceptChanges then settles the table.
            if (((DataGridView)dgvDetail).Rows.Count > 0 &&
               dgvDetail.DtSource.Rows[((DataGridView)dgvDetail).Rows.Count - 1]["item_no"].ToString() == "")
                dgvDetail.DtSource.Rows.RemoveAt(((DataGridView)dgvDetail).Rows.Count - 1);//移除空行
            AcceptChanges();
            string itemNo = string.Empty;

            // The selection is walked from its last row to its first, and each accepted row is
            // appended. The items therefore end up in reverse selection order.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string unitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string purchaseSpec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                string itemSize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string itemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                decimal price = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value);
                decimal oriprice = SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);

                decimal salePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                string itemStatus = e.DataGridViewRows[i].Cells["status"].Value.ToString();

                string msg=string.Empty;
                // A non-empty result is the selected item's main item. When msg is "2", that main
                // item is retired and is refused.
                string res = GCommonBll.GetAutoItemNo(itemNo,out msg);
                if (!string.IsNullOrEmpty(res))
                {
                    // The duplicate test for the main code uses a DataTable.Select filter.
                    // FindSameItem gets -1 as the row index and supplies only the row number for
                    // the message.
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", res)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入",
                            itemNo, res, FindSameItem(res, -1)));
                        continue;
                    }

                    if (msg.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！",
                            itemNo, res));
                        continue;
                    }
                    
                    // When the main item is found, its own data replaces every field taken from
                    // the selected row, including status and prices.
                    DataTable dt = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value,
                                                                        ucDBranchNO.Value, 
                                                                        GVar.BranchNo, 
                                                                        res, 
                                                                        GPubClass.GetItemWhereModel(),
                                                                        "DY");

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        res = SIString.TryStr(dr["item_no"]);
                        itemName = SIString.TryStr(dr["item_name"]);
                        unitNo = SIString.TryStr(dr["unit_no"]);
                        purchaseSpec = SIString.TryStr(dr["purchase_spec"]);
                        itemSize = SIString.TryStr(dr["item_size"]);
                        itemSubNo = SIString.TryStr(dr["item_subno"]);
                        price = SIString.TryDec(dr["valid_price"]);
                        oriprice = SIString.TryDec(dr["scheme_price"]);
                        itemStatus = SIString.TryStr(dr["status"]);
                        salePrice = SIString.TryDec(dr["sale_price"]);
                    }
                    else
                    {
                        // When the main item cannot be loaded, res is emptied, so the selected
                        // item is checked and added as it was picked.
                        res = string.Empty;
                    }
                }
                
                // The duplicate test for the selected code runs only when no main item replaced
                // it.
                if (string.IsNullOrEmpty(res) && 
                    dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo)).Length>0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", itemNo, FindSameItem(itemNo, -1)));
                    continue;
                }

                // Status comes from the main item's lookup when there was one, otherwise from the
                // selected row. "2" is refused either way.
                if (itemStatus == "2")
                {
                    if (string.IsNullOrEmpty(res))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, res));
                    }
                    continue;
                }


                if (!string.IsNullOrEmpty(res))
                    itemNo = res;

                // New rows start with zero quantities and amount and carry the unit price and
                // distribution price from the chosen item.
                DataRow row = this.dgvDetail.DtSource.NewRow();
                row["item_no"] = itemNo;
                row["item_subno"] = itemSubNo;
                row["item_name"] = itemName;
                row["unit_no"] = unitNo;
                row["purchase_spec"] = purchaseSpec;
                row["item_size"] = itemSize;
                row["real_qty"] = 0;
                row["large_qty"] = 0;
                row["valid_price"] = price;
                row["sub_amt"] = 0;
                row["orgi_price"] = oriprice;
                row["sale_price"] = salePrice;
                _isChange = true;
                this.dgvDetail.DtSource.Rows.Add(row);
            }
            // Rows are accepted only after the whole loop, so one AcceptChanges covers every added
            // row.
            AcceptChanges();
        }

        /// <summary>
        /// Checks the header fields in a fixed order and stops at the first failure with its
        /// message, so the user sees only one problem at a time.
        /// </summary>
        protected override bool MasterDataValiad()//主表数据
        {
            ucConsigner.CheckData();

            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MsgBox.Show("请选择申请分店！");
                return false;
            }
            if (string.IsNullOrEmpty(ucDBranchNO.Value))
            {
                MsgBox.Show("请选择发货分店！");
                return false;
            }

            DateTime date = ucValidData.DateValue;
            // Only the date parts are compared: a deadline of today passes and yesterday fails.
            if (DateTime.Compare(date.Date, DateTime.Now.Date) < 0)
            {
                MsgBox.Show("送货期限不能小于当前日期！");
                return false;
            }

            // The delivering branch must exist in branch info; an empty result or a table with no
            // rows fails.
            DataTable dt = _branchInfoBll.GetBranchInfo(ucDBranchNO.Value);
            if (dt == null || dt.Rows.Count < 1)
            {
                MsgBox.Show("分店不存在！");
                return false;
            }

            // string.Equals compares ordinally, so codes that differ only in letter case count as
            // different branches.
            if (ucBranchNO.Value.Equals(ucDBranchNO.Value))
            {
                MsgBox.Show("申请分店与发货分店不能相同！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the base detail checks first and returns false when they fail. It then replaces
        /// each combo item with rows for its component items, merging them with component rows
        /// already on the sheet.
        /// </summary>
        protected override bool DetailDataValiad()//数据合法性
        {
            _IsPriceEmpty = true;
            if (base.DetailDataValiad())
            {
                // Changes are accepted before the scan. Clone copies only the table schema, so
                // tmpTable starts empty with the same columns.
                dgvDetail.DtSource.AcceptChanges();
                DataTable tmpTable = dgvDetail.DtSource.Clone();
                bool isComb = false;
                // Collects the lowercase codes of combo items, and of components that already have
                // their own rows. All of these rows are removed later and replaced by the built
                // rows.
                List<string> ExceptComb = new List<string>();

                foreach (DataRow dr in dgvDetail.DtSource.Rows)
                {
                    string itemNo = SIString.TryStr(dr["item_no"]).Trim();
                    decimal qty = SIString.TryDec(dr["real_qty"]);
                    string memo = SIString.TryStr(dr["memo"]);
                    decimal price = SIString.TryDec(dr["valid_price"]);

                    // Each detail row is matched to its item record by exact item_no.
                    ListParams par = new ListParams();
                    par.Add("item_no", ComparOperators.Eq, itemNo);
                    DataTable dt = this._itemInfoBll.Select(par);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow item = dt.Rows[0];
                        string isCombine = SIString.TryStr(item["combine_sta"]);
                        // combine_sta "1" marks a combo item whose components come from the split
                        // table keyed by comb_item_no.
                        if (isCombine == "1")
                        {
                            isComb = true;
                            ExceptComb.Add(itemNo.ToLower());
                            BDItemCombsplitBll bll = new BDItemCombsplitBll();
                            ListParams pars = new ListParams();
                            pars.Add("comb_item_no", ComparOperators.Eq, itemNo);
                            DataTable table = bll.Select(pars);
                            if (table != null && table.Rows.Count > 0)
                            {
                                // totalQty is the sum of the component quantities in one combo.
                                decimal totalQty = 0;

                                foreach (DataRow child in table.Rows)
                                {
                                    totalQty += SIString.TryDec(child["item_qty"]);
                                }

                                // The combo's unit price is spread evenly over its component
                                // units. A price of 30 with components of 2 and 1 gives totalQty 3
                                // and a component price of 10.
                                decimal realPrice = price / totalQty;

                                foreach (DataRow childItem in table.Rows)
                                {
                                    string combChildItemNo = SIString.TryStr(childItem["item_no"]);
                                    decimal combchildItemQty = SIString.TryDec(childItem["item_qty"]);

                                    DataTable childDt = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, GVar.BranchNo, combChildItemNo, GPubClass.GetItemWhereModel(), "DY");

                                    if (childDt != null && childDt.Rows.Count > 0)
                                    {
                                        DataRow childItemDr = childDt.Rows[0];
                                        // The component quantity is the combo quantity times the
                                        // quantity per combo. For example, 4 combos × 2 gives 8.
                                        decimal combChildQty = qty*combchildItemQty;

                                        decimal childPur = SIString.TryDec(childItemDr["purchase_spec"]);
                                        // A purchase spec of zero or below counts as 1 for the box
                                        // calculation.
                                        if (childPur <= 0)
                                        {
                                            childPur = 1;
                                        }
                                        // Single quotes are doubled for the Select filter. A
                                        // component already on the sheet has its quantity merged
                                        // in: an existing 5 plus 8 gives 13, and that existing row
                                        // is marked for removal.
                                        DataRow[] CombExtRows = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", combChildItemNo.Replace("'", "''")));
                                        if (CombExtRows != null && CombExtRows.Length > 0)
                                        {
                                            ExceptComb.Add(combChildItemNo.ToLower());
                                            combChildQty = SIString.TryDec(CombExtRows[0]["real_qty"]) + combChildQty;
                                        }

                                        DataRow rowNew = tmpTable.NewRow();
                                        rowNew["item_no"] = childItemDr["item_no"];
                                        rowNew["item_subno"] = childItemDr["item_subno"];
                                        rowNew["item_name"] = childItemDr["item_name"];
                                        rowNew["unit_no"] = childItemDr["unit_no"];
                                        rowNew["purchase_spec"] = childItemDr["purchase_spec"];
                                        rowNew["real_qty"] = combChildQty;
                                        // Boxes are quantity over spec, for example 13 / 6. The
                                        // amount is quantity times the spread price, for example
                                        // 13 × 10 = 130.
                                        rowNew["large_qty"] = combChildQty / childPur;
                                        rowNew["valid_price"] = realPrice;
                                        rowNew["sub_amt"] = combChildQty*realPrice;
                                        // The component keeps its own scheme price as the
                                        // distribution price and takes the memo of the combo row.
                                        rowNew["orgi_price"] = childItemDr["scheme_price"];
                                        rowNew["memo"] = memo;
                                        tmpTable.Rows.Add(rowNew);
                                    }
                                }
                            }
                        }
                    }

                }
                // Once any combo has been found, the user is told and the marked rows are removed.
                // The built component rows are then appended to the grid's table.
                if (isComb)
                {
                    MsgBox.Show("捆绑商品将被转换成成份商品！");
                    if (dgvDetail.DtSource.Rows.Count > 0)
                    {
                        // Rows are removed from the bottom up so the remaining indexes stay valid.
                        // The codes are trimmed and lowercased to match how they were collected.
                        for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                        {
                            string itemNo =
                                dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                            if (ExceptComb.Contains(itemNo.ToLower()))
                            {
                                dgvDetail.DtSource.Rows.RemoveAt(i);
                            }
                        }
                        dgvDetail.DtSource.AcceptChanges();
                    }
                    foreach (DataRow newRow in tmpTable.Rows)
                    {
                        DataRow detailRow = dgvDetail.DtSource.NewRow();
                        detailRow["item_no"] = newRow["item_no"];
                        detailRow["item_subno"] = newRow["item_subno"];
                        detailRow["item_name"] = newRow["item_name"];
                        detailRow["unit_no"] = newRow["unit_no"];
                        detailRow["purchase_spec"] = newRow["purchase_spec"];
                        detailRow["real_qty"] = newRow["real_qty"];
                        detailRow["large_qty"] = newRow["large_qty"];
                        detailRow["valid_price"] = newRow["valid_price"];

                        detailRow["sub_amt"] = newRow["sub_amt"];
                        detailRow["orgi_price"] = newRow["orgi_price"];
                        detailRow["memo"] =newRow["memo"];
                        dgvDetail.DtSource.Rows.Add(detailRow);
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the master entity to save from the controls. A new sheet gets a fresh entity; a
        /// loaded sheet has its loaded instance updated in place.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            AcceptChanges();
            t_pm_sheet_master entity;

            if (_sheetState == SheetState.New)
            {
                entity = new t_pm_sheet_master();
            }
            else
            {
                entity = (t_pm_sheet_master)_domainModel;
            }

            entity.trans_no = _transNo.ToString();
            // The direction code is always "+" for this sheet type.
            entity.db_no = "+";
            entity.branch_no = ucBranchNO.Value;
            entity.d_branch_no = ucDBranchNO.Value;
            entity.order_man = ucConsigner.Value;
            // An existing approval flag is kept; only an empty one is set to "0".
            if (string.IsNullOrEmpty(entity.approve_flag))
            {
                entity.approve_flag = "0";
            }
            // The sheet total is the DataTable.Compute sum of sub_amt, passed through
            // SIString.TryDec. Compute yields DBNull for a table with no rows.
            entity.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));
            // Operator and time are overwritten with the current user and moment on every save,
            // including edits to an existing sheet.
            entity.oper_id = GOper.OperId;
            entity.oper_date = DateTime.Now;
            entity.memo = txtMemo.Text.Trim();
            // order_status is reset to "0" and the deadline is taken from the date control on
            // every save.
            entity.order_status = "0";
            entity.valid_date = ucValidData.DateValue;

            return entity;
        }


        /// <summary>
        /// Turns every detail row with a non-empty item_no into a detail entity under the master's
        /// sheet number; blank rows are skipped. flow_id and sale_price come from the row as they
        /// stand.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_pm_sheet_master master = (t_pm_sheet_master)masterEntity;
            List<IEntity> lstDetail = new List<IEntity>();

            t_pm_sheet_detail newEntity;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    newEntity = new t_pm_sheet_detail();
                    newEntity.sheet_no = master.sheet_no;
                    newEntity.flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString());
                    newEntity.item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString();
                    newEntity.real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString());
                    newEntity.large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString());
                    newEntity.orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString());
                    newEntity.valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString());
                    newEntity.sub_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sub_amt"].ToString());
                    newEntity.memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"]);
                    newEntity.sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString());
                    lstDetail.Add(newEntity);
                }
            }

            return lstDetail;
        }

        /// <summary>
        /// Builds the receipt-printer lines: a centred title, a rule, branch names and print time,
        /// the item header from GPrinter, one line per row, totals, then salesperson and signature
        /// lines.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> vList = new List<PrintString>();

            //第一行标题
            vList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            vList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            vList.Add(new PrintString("申请分店:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            vList.Add(new PrintString("发货分店:" + ucDBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            // The time printed is the moment of printing, not the sheet's operation date.
            vList.Add(new PrintString("时    间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(vList);
            string tmpStr = string.Empty;

            string ShopItemno = "0";
            // The sheet_posprint parameter defaults to "0". A failure to read it is logged and the
            // default stays.
            try
            {
                ShopItemno = GCommonBll.GetSysParm("000", @"sheet_posprint", @"0");
            }
            catch (Exception exception)
            {
                Logger.Instance.Error(exception);
            }
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                tmpStr = string.Empty;
                string numName=SIString.TryStr(row["item_no"]) + "/" + SIString.TryStr(row["item_name"]);
                // With sheet_posprint "0", the line shows the sub-number with the name; any other
                // value shows the item code.
                if (ShopItemno==@"0")
                {
                    numName=SIString.TryStr(row["item_subno"]) + "/" + SIString.TryStr(row["item_name"]);
                }
                // Each line pads the name, price, quantity and amount to the PrintInfo column
                // widths, with numbers in two decimals.
                tmpStr = PrintString.PrintStrAlignEx(numName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                tmpStr += PrintString.PrintStrAlignEx(SIString.TryDec(row["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                tmpStr += PrintString.PrintStrAlignEx(SIString.TryDec(row["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                tmpStr += PrintString.PrintStrAlignEx(SIString.TryDec(row["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                vList.Add(new PrintString(tmpStr));
            }
            vList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            tmpStr = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            tmpStr += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals line leaves the price column blank and sums quantity and amount over all
            // rows with DataTable.Compute.
            tmpStr += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            tmpStr += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            vList.Add(new PrintString(tmpStr));
            vList.Add(new PrintString(string.Empty));
            vList.Add(new PrintString("业 务 员:" + ucConsigner.ObjName));
            vList.Add(new PrintString(string.Empty));
            vList.Add(new PrintString("收货签名:"));
            vList.Add(new PrintString(string.Empty));
            return vList;

        }

        /// <summary>
        /// Columns the base class's expression edit may write to.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            return new List<string>() { "real_qty", "large_qty", "valid_price" };
        }
        /// <summary>
        /// Columns the expression edit may use, which adds orgi_price to the writable three.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string>() { "real_qty", "large_qty", "valid_price", "orgi_price" };
        }
        #endregion

        /// <summary>
        /// Imports rows from dtIn, each with an item_no and a qty. All codes are fetched in one
        /// lookup into _DtPreItem. Each input row is then either merged into a row already in
        /// _DtImprot, added as a new row, or listed in _DtNotImport with a reason.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            // A null or empty input does nothing.
            if (dtIn == null || dtIn.Rows.Count == 0) return;
            string itm = this.GenWhereIn(dtIn);

            t_bd_item_info_select model = GPubClass.GetItemWhereModel();
            // The code list from GenWhereIn becomes an IN filter on the trimmed item_no of the
            // item table.
            model.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", itm);
            _DtPreItem = _itemInfoBll.GetItemInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, GVar.BranchNo, model, "DY");

            foreach (DataRow dr in dtIn.Rows)
            {
                string item = dr["item_no"].ToString().Trim();
                decimal qty = SIString.TryDec(dr["qty"]);
                decimal rate = 1;
                // A code already imported is merged: quantity is added, then boxes and amount are
                // recalculated. For example, 6 + 4 gives 10 units, which with spec 6 is 1.666…
                // boxes.
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    DataRow[] rows = _DtImprot.Select(string.Format("item_no='{0}'", item));
                    if (rows != null && rows.Length > 0)
                    {
                        rows[0]["real_qty"] = SIString.TryDec(rows[0]["real_qty"]) + qty;
                        if (SIString.TryDec(rows[0]["purchase_spec"]) != 0)
                            rate = SIString.TryDec(rows[0]["purchase_spec"]);

                        rows[0]["large_qty"] = SIString.TryDec(rows[0]["real_qty"]) / rate;
                        rows[0]["sub_amt"] = SIString.TryDec(rows[0]["real_qty"]) * SIString.TryDec(rows[0]["valid_price"]);
                        continue;
                    }
                }
                DataRow[] drs = _DtPreItem.Select(string.Format("item_no='{0}'", item));
                if (drs != null && drs.Length > 0)
                {
                    string sale_flag = drs[0]["sale_flag"].ToString().Trim();
                    // Any sale_flag other than "0" keeps the item out of the import and records
                    // why.
                    if (sale_flag != "0")
                    {
                        _DtNotImport.Rows.Add(item, "商品为淘汰或停售商品!");
                        continue;
                    }
                    if (SIString.TryDec(drs[0]["purchase_spec"]) != 0)
                        rate = SIString.TryDec(drs[0]["purchase_spec"]);
                    DataRow rowNew = _DtImprot.NewRow();

                    //根据市场需求临时改成与处理前相同item_no字段内容
                    rowNew["item_no"] = drs[0]["item_no"];

                    rowNew["item_subno"] = drs[0]["item_subno"];
                    rowNew["item_name"] = drs[0]["item_name"];
                    rowNew["unit_no"] = drs[0]["unit_no"];
                    rowNew["purchase_spec"] = drs[0]["purchase_spec"];
                    rowNew["item_size"] = drs[0]["item_size"];
                    rowNew["real_qty"] = qty;
                    // Boxes are quantity over purchase spec, with spec 0 treated as 1. For
                    // example, 12 units with spec 6 gives 2 boxes.
                    rowNew["large_qty"] = qty / rate;
                    rowNew["valid_price"] = drs[0]["valid_price"];
                    rowNew["sub_amt"] = qty * SIString.TryDec(rowNew["valid_price"]);
                    rowNew["orgi_price"] = drs[0]["scheme_price"];
                    rowNew["memo"] = string.Empty;
                    rowNew["sale_price"] = drs[0]["sale_price"];
                    _DtImprot.Rows.Add(rowNew);
                }
                else
                {
                    // A code with no lookup row is listed with its reason instead of being added.
                    _DtNotImport.Rows.Add(item, "商品不存在或为淘汰商品！");
                }

            }


        }

        /// <summary>
        /// Prints through the SheetDY template. It passes the grid columns, the detail table and
        /// header values as named parameters in _printInitData.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = Template.PrintSheetTypeEnum.SheetDY;
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("ItemTable", dgvDetail.DtSource);
            p.Add("sheet_no", uctlSheetNo.Value);//单号
            p.Add("print_title", "调货申请单");
            p.Add("operatorName", uctvOperId.Value);//操作员编号
            p.Add("order_man", ucConsigner.ObjName);//收货员
            // The operation date is parsed back from the control text set in InitSheetMaster and
            // reformatted as yyyy-MM-dd HH:mm:ss.
            p.Add("oper_date", DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));//操作时间
            p.Add("branch_name", ucBranchNO.ObjName);//分店名
            p.Add("d_branch_name", ucDBranchNO.ObjName);//分店名
            p.Add("memo", txtMemo.Text);//备注
            p.Add("confirm_man", uctvConfirmMan.Value);
            // An empty approval date is passed as an empty string; any other value is parsed and
            // reformatted.
            p.Add("work_date", uctvWorkDate.Value == "" ? "" : DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            // The status text reads saved only when _sheetState is Save; every other state prints
            // the approved text.
            p.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");//单据状态 

            _printInitData.ParamterValues = p;
            Template.PrintSheet2.PrintSheet(_printInitData);
        }
        #endregion
    }
}
