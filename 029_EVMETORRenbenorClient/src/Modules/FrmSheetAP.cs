/*
 * Runs the master-and-detail editor for one sheet whose transaction type is SheetTransNo.AP, built
 * on the FrmSheet base form whose hooks it overrides. The constructor seeds _htSysVar with
 * defaults and hands it to GCommonBll.GetSysParm, and the other methods read those switches. Item
 * rows reach the detail grid four ways: a cell edit, the item-selector callback, picking a voucher
 * sheet, or an import. Each path looks items up through _itemInfoBll with the two branch codes,
 * swaps in a main item when GetAutoItemNo returns one, and rejects status "2" items and duplicate
 * codes. DetailDataValiad expands combined items into their component rows, and
 * GetMasterEntityData and GetDetailEntityData then copy the controls and grid rows into
 * t_im_sheet_master and t_im_sheet_detail entities.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetAP : EVMETOR.Renbenor.Client.FormBase.FrmSheet
    {
        /// <summary>
        /// The constructor also assigns this instance to _baseSheetBll, so loading the master
        /// entity and loading the detail rows both go through this one object.
        /// </summary>
        IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();

        /// <summary>
        /// Used only in ucOrder_ButtonClick, to fetch the chosen voucher sheet and its detail rows.
        /// </summary>
        PMSheetMasterBll _pmSheetMasterBll = new PMSheetMasterBll();

        /// <summary>
        /// Serves every item lookup on this form: by code, by self-assigned subcode, per-branch
        /// item info with prices and stock, pending sheets for an item, and the plain item query in
        /// DetailDataValiad.
        /// </summary>
        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();

        BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();

        /// <summary>
        /// Checks that the shipping branch exists, both on its button click and in
        /// MasterDataValiad.
        /// </summary>
        BDBranchInfoBll _branchInfoBll = new BDBranchInfoBll();

        /// <summary>
        /// Holds the system switches this form reads. Each key read elsewhere is added with a
        /// default in the constructor first. The values are mixed: sh_def_pay_date is an int and
        /// the rest are strings. Most reads go through SIString.TryInt, but prompt_in_poyh is
        /// tested with Equals("1"), so it only takes effect as the string "1".
        /// </summary>
        Hashtable _htSysVar = new Hashtable();  

        /// <summary>
        /// Sets the base-form fields for transaction type, domain entity and BLL, and loads the
        /// parameters, all before InitializeComponent builds the controls.
        /// </summary>
        public FrmSheetAP()
        {
            _transNo = Model.SheetTransNo.AP;
            _domainModel = new t_im_sheet_master();
            _baseSheetBll = _iMSheetMasterBll;
            _htSysVar.Add("dm_import_once", "0");
            _htSysVar.Add("di_ctrl", "0");
            _htSysVar.Add("stop_qty", "0");
            _htSysVar.Add("stop_vailprice", "0");
            _htSysVar.Add("delivery_order", "0");
            _htSysVar.Add("prompt_in_poyh", "1");
            // A day count, not a flag. InitSheetMaster adds it to today when a sheet has no
            // pay_date, so the default 10 gives a pay date ten days from today.
            _htSysVar.Add("sh_def_pay_date", 10);
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            // The "000" argument selects which parameter set GetSysParm reads into the seeded
            // table.
            GCommonBll.GetSysParm("000", _htSysVar);
            _SkipAutoTransItemWhenImport = false;
            InitializeComponent();
        }

        /// <summary>
        /// Opens an existing sheet. It chains to the default constructor and then stores the number
        /// that InitSheetMaster uses to load the entity. A number with no matching entity makes the
        /// form treat the sheet as new.
        /// </summary>
        public FrmSheetAP(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        protected override void InitMasterComponent()
        {
            // Removing the handler before adding it leaves exactly one subscription to
            // SelectRetBack even if this method runs more than once.
            ucVoucherNo.SelectRetBack -= new UCSearchCode.ControlClick(ucOrder_ButtonClick);
            ucVoucherNo.SelectRetBack += new UCSearchCode.ControlClick(ucOrder_ButtonClick);

            ucDBranchNO.ButtonClick += ucDBranchNO_ButtonClick;
        }

        /// <summary>
        /// Reacts to the shipping-branch button. An empty value is ignored. Otherwise only the
        /// first three characters of the value are looked up, and a message is shown when no branch
        /// row comes back. The value itself is left as entered.
        /// </summary>
        private void ucDBranchNO_ButtonClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ucDBranchNO.Value)) return;
            DataTable dtBranchInfo = _branchInfoBll.GetBranchInfo(ucDBranchNO.Value.Substring(0,3));
            if (dtBranchInfo == null || dtBranchInfo.Rows.Count < 1)
            {
                MsgBox.Show("分店不存在！");
            }
        }

        /// <summary>
        /// Fills the form from the chosen voucher sheet. The sheet's branch_no goes to the shipping
        /// branch and its order_man to the salesman. The grid's DataSource is then replaced with
        /// that sheet's detail rows for GVar.StockNo, so rows already typed in are dropped. When no
        /// entity is found, nothing changes.
        /// </summary>
        void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            t_pm_sheet_master en = _pmSheetMasterBll.GetEntity(ucVoucherNo.Value) as t_pm_sheet_master;

            if (en != null)
            {
                ucDBranchNO.RealValue = en.branch_no;
                ucConsigner.RealValue = en.order_man;//业务员
                if (!string.IsNullOrEmpty(en.sheet_no))
                {
                    dgvDetail.DataSource = _pmSheetMasterBll.GetDetailsBySheetNo1(en.sheet_no.Trim(), GVar.StockNo.Trim());                   
                }
            }
        }

        /// <summary>
        /// Builds the detail column definitions. The column names given here (item_no, real_qty,
        /// large_qty, valid_price, sub_amt and so on) are the keys every other method uses to read
        /// and write grid rows.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> lsCols = new List<DataColumnParm>();
            lsCols.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.No, true, false));


            // Created hidden. It is shown only when branch_order_disp_item_subno converts to the
            // integer 1, so the default "0", or any value that is not 1, keeps the subcode column
            // out of view.
            DataColumnParm itemSubno = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.No, false, false, false);
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                itemSubno.IsVisiable = true;
            }
            
            lsCols.Add(itemSubno);
            lsCols.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left, true));
            lsCols.Add(new DataColumnParm("unit_no", "单位", 40, AlignmentMethod.Left));
            lsCols.Add(new DataColumnParm("purchase_spec", "进货规格", 70, AlignmentMethod.Left, true));
            lsCols.Add(new DataColumnParm("item_size", "商品规格", 70, AlignmentMethod.Left, true));
            lsCols.Add(new DataColumnParm("stock_qty", "库存", 60, AlignmentMethod.Right, false, GlobalFormatType.Qty, PriceGrantType.No, true, true, true));
            lsCols.Add(new DataColumnParm("large_qty", "箱数", 60, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.No, true, false, true));
            lsCols.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.No, true, false, true));
            // valid_price is the only price column tagged PriceGrantType.ValidPrice, alongside
            // sub_amt. orgi_price below is tagged SchemePrice and is filled from the item's
            // scheme_price.
            lsCols.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, false, GlobalFormatType.PriceAmt, PriceGrantType.ValidPrice, true,false,true));
            lsCols.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.Right,true,GlobalFormatType.Amt, PriceGrantType.ValidPrice,true, true, true));
            lsCols.Add(new DataColumnParm("orgi_price", "配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.Amt, PriceGrantType.SchemePrice, true, true, false));
            lsCols.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.No, true, false, false));
            return lsCols;
        }

        /// <summary>
        /// Loads the sheet for _sheetNo and picks its state from approve_flag. "1" gives Audit and
        /// "2" gives Abandon. Any other value, including null or "0", gives Save. A missing entity
        /// gives New.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_im_sheet_master en = _iMSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;

            if (en == null)
            {
                _sheetState = Model.SheetState.New;
            }
            else
            {
                _sheetNo = en.sheet_no;
                _sheetState = en.approve_flag == "1" ? Model.SheetState.Audit : (en.approve_flag == "2" ? Model.SheetState.Abandon : Model.SheetState.Save);

                _domainModel = en;
            }

            // Sets how editable the form is for the chosen state. New and Save keep the voucher
            // text box disabled but its button enabled, so a voucher can only be picked. Audit and
            // Abandon lock the whole master panel and make the grid read-only with full-row
            // selection.
            switch (_sheetState)
            {
                case Model.SheetState.New:
                    // A fresh entity for a new sheet. The applying branch (d_branch_no) defaults
                    // to the current GVar.BranchNo. The sheet number stays empty, and the auditor
                    // and audit date stay blank.
                    en = new t_im_sheet_master();
                    en.trans_no = _transNo.ToString();
                    en.oper_date = System.DateTime.Now;
                    en.oper_id = GOper.OperId;
                    en.sheet_no = string.Empty;
                    en.confirm_man = "";//审核人
                    en.work_date = null;//审核日期

                    en.d_branch_no = GVar.BranchNo;
                    en.other_appr_flag = "0";
                    ucVoucherNo.isEnable = false;
                    ucVoucherNo.isButtonEnable = true;
                    break;
                case Model.SheetState.Save:
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    ucVoucherNo.isEnable = false;
                    ucVoucherNo.isButtonEnable = true;
                    break;
                case Model.SheetState.Audit:
                    pnlMasterInfo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
                case Model.SheetState.Abandon:
                    pnlMasterInfo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            // Runs only after _sheetState has been set by the code above.
            SetSheetControlsState();

            if (string.IsNullOrEmpty(en.sheet_no)) en.sheet_no = string.Empty;
            if (string.IsNullOrEmpty(en.branch_no)) en.branch_no = string.Empty;
            if (string.IsNullOrEmpty(en.supcust_no)) en.supcust_no = string.Empty;
            en.other_appr_flag = "0";

            // Fills a missing pay date only. A stored pay_date is kept as it is.
            if (!en.pay_date.HasValue)
            {
                int intTmp = SIString.TryInt(_htSysVar["sh_def_pay_date"]);
                en.pay_date = System.DateTime.Today.AddDays(intTmp);
            }
            

            // ucBranchNO shows d_branch_no (the applying branch) and ucDBranchNO shows branch_no
            // (the shipping branch). GetMasterEntityData writes them back with the same pairing.
            uctlSheetNo.Value = en.sheet_no;                    //单据号  
            ucBranchNO.RealValue = en.d_branch_no;
            ucDBranchNO.RealValue = en.branch_no;        //发货方
            ucConsigner.Value = en.order_man;           //业务员代码
            ucConsigner.RealValue = en.order_man;  //业务员
            ucVoucherNo.Value = en.voucher_no;
            txtMemo.Text = en.memo;                     //备注
            uctvOperId.Value = en.oper_id;             //制单人
            // work_date is nullable, and a null value turns into an empty string here.
            // tlMain_Print relies on that empty string to skip parsing the audit date.
            uctvOperDate.Value = en.oper_date.ToString();           //制单日期   
            uctvConfirmMan.Value = en.confirm_man;           //审核人
            uctvWorkDate.Value = en.work_date.ToString();             //审核日期
           

            // For a new sheet, sheet_no is the empty string set above, so this loads the empty
            // detail table shape.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(en.sheet_no.Trim());

            // Gives a new sheet one blank entry row to type the first item into.
            if (_sheetState == Model.SheetState.New)
            {
                base.AddNewRow();
            }
        }

        /// <summary>
        /// Handles a finished cell edit. The master fields are validated first. An item-code edit
        /// is then resolved into a full row, and a quantity or price edit recomputes the linked
        /// amounts. Every path that reaches the end marks the sheet as changed and refreshes the
        /// grid summary. The early returns skip that step.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Negative row indexes belong to header cells, which carry no row data.
            if (e.RowIndex < 0) return;
            decimal tPurchaseSpec = 1;
            DataGridViewColumn col = dgvDetail.Columns[e.ColumnIndex];
            // 获取选择的商品数据行
            DataRowView drv = ((sender as DataGridView).DataSource as DataTable).DefaultView[e.RowIndex];
            // The purchase spec converts between pieces and boxes and stays 1 when it is zero or
            // cannot be read. For example, a spec of 12 with real_qty 30 gives large_qty 2.5.
            if (SIString.TryDec(drv["purchase_spec"]) != 0)            
                tPurchaseSpec = SIString.TryDec(drv["purchase_spec"]);            

            _Msg = string.Empty;
            // Master checks run on every cell edit, so their messages can appear while the user
            // edits detail cells. On failure the cell gets back _backUpData, which holds its value
            // from before the edit.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (col.Name)
            {
                case "item_no":
                case "item_subno":
                    string item_no = string.Empty;
                    string item_subno = string.Empty;
                    // For a subcode edit, an empty subcode leaves item_no empty, so the row is
                    // cleared below. A non-empty subcode must not already be on another row and
                    // must map to an existing item. When no item is found, the method returns
                    // without restoring the cell.
                    if (col.Name == "item_subno")
                    {
                        item_subno = SIString.TryStr(drv[col.Name]);
                        if (string.IsNullOrEmpty(item_subno))
                        {
                            item_no = string.Empty;
                        }
                        else
                        {
                            // 判断自编码是否已存在                            
                            if (!FindSameItemSubNo(item_subno, e.RowIndex, ref _Msg))
                            {
                                drv[col.Name] = _backUpData.ToString();

                                if (!string.IsNullOrEmpty(_Msg)) MsgBox.Show(_Msg);
                                return;
                            }

                            DataTable dtcheckTransItem = _itemInfoBll.GetItemNoByItemSubNo(item_subno);
                            if (dtcheckTransItem == null || dtcheckTransItem.Rows.Count == 0)
                            {
                                string strWarn = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", item_subno);
                                MessageBox.Show(strWarn);
                                return;
                            }
                        }
                    }
                    else
                    {
                        item_no = SIString.TryStr(drv[col.Name]);
                    }

                    // A null backup counts as empty. Retyping the same item code returns here
                    // without any lookup, for example changing "A1" to "A1".
                    if (_backUpData == null) _backUpData = string.Empty;
                    if (item_no.Trim() == _backUpData.ToString().Trim() && item_subno.Trim() == "")
                    {
                        return;
                    }

                    // Clearing the code clears the whole row and zeroes its numbers, and EndEdit
                    // commits the reset values.
                    if ((item_no == string.Empty) && (item_subno == string.Empty))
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
                    //商品输入校验
                    if (col.Name == "item_no" && !GPubClass.CheckInput(item_no.Trim(), _transNo.ToString(), out item_no))
                    {
                        drv["item_no"] = string.Empty;
                        drv.EndEdit();
                        OpenFrmItemSelect(FormCommon.FilterMode.Cls, "", false, item_no.Trim());
                        return;
                    }

                    // A subcode that passes CheckInput is used as the item code for every lookup
                    // that follows.
                    if (col.Name == "item_subno")
                    {
                        if (!GPubClass.CheckInput(item_subno.Trim(), _transNo.ToString(), out item_subno))
                        {
                            drv["item_subno"] = string.Empty;
                            drv.EndEdit();
                            OpenFrmItemSelect(FormCommon.FilterMode.Cls, "", false, item_subno.Trim());
                            return;
                        }
                        else
                        {
                            item_no = item_subno; //用户输入了自编码，用自编码取得item_no
                        }
                    }

                    DataTable dtShowData = null;
                    //检查是否配送中心商品的零售商品
                    string sItemAuto = GCommonBll.GetAutoItemNo(item_no);

                    if (!string.IsNullOrEmpty(sItemAuto))
                    {
                        dtShowData = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value, GVar.BranchNo, sItemAuto, GPubClass.GetItemWhereModel(), "AP");
                    }
                    else
                    {
                        dtShowData = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value, GVar.BranchNo, item_no, GPubClass.GetItemWhereModel(), "AP");
                    }

                    if ((dtShowData != null) && (dtShowData.Rows.Count > 0))
                    {
                        DataRow dr = dtShowData.Rows[0];
                        // Applies only when prompt_in_poyh is the string "1". It looks for a
                        // pending sheet of this type for the applying branch. Answering No
                        // restores the previous cell value and stops the edit.
                        if (_htSysVar["prompt_in_poyh"].Equals("1")) //显示商品对应的要货单
                        {
                            string strSheetNo = string.Empty;
                            if (string.IsNullOrEmpty(sItemAuto))
                            {
                                strSheetNo = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", item_no);
                            }
                            else
                            {
                                strSheetNo = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", sItemAuto);
                            }

                            if (!string.IsNullOrEmpty(strSheetNo))
                            {
                                string strMsg = string.Empty;
                                if (!string.IsNullOrEmpty(sItemAuto))                                
                                    strMsg = string.Format("编码为[{0}]的商品对应的主商品[{1}]存在未处理的要货申请单[{2}],\r\n是否继续要货?", item_no, sItemAuto, strSheetNo);
                                else                                
                                    strMsg = string.Format("该商品[{0}]存在未处理的要货申请单[{1}],是否继续要货?", item_no, strSheetNo);

                                if (MsgBox.ShowYesNo(strMsg) == DialogResult.No)                                
                                {
                                    dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();  //恢复原值
                                    return;
                                }
                            }
                        }

                        // Status "2" items are refused with a message. The typed value is left in
                        // the cell and the row is not filled.
                        if (SIConvert.ToString(dr["status"]) == "2")
                        {
                            if (string.IsNullOrEmpty(sItemAuto))
                                MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", item_no));
                            else
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", item_no, sItemAuto));
                            return;
                        }

                        // FindSameItem returns the row number of another row that already holds
                        // the code, and a value above zero means a duplicate. For example, code A1
                        // already on row 3 gives 3, and the edited cell is restored.
                        int intIndex = 0;
                        string strMgs = string.Empty;
                        if (string.IsNullOrEmpty(sItemAuto))
                        {
                            intIndex = FindSameItem(item_no, e.RowIndex);
                            if (intIndex > 0)
                                strMgs = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", item_no, intIndex);

                        }
                        else
                        {
                            intIndex = FindSameItem(sItemAuto, e.RowIndex);
                            if (intIndex > 0)
                                strMgs = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", item_no, sItemAuto, intIndex);
                        }

                        if (intIndex > 0)
                        {
                            drv[col.Name] = _backUpData.ToString();//还原数据
                            MsgBox.Show(strMgs);
                            return;
                        }

                        // Fills the row from the lookup result. Quantities and amount restart at
                        // zero, the price comes from valid_price and orgi_price from scheme_price.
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
                        drv["sale_price"] = dr["sale_price"];
                        drv["stock_qty"] = dr["stock_qty"];
                        drv.EndEdit();
                        // Editing the last row appends another blank row, so there is always an
                        // empty row for the next item.
                        if (e.RowIndex == dgvDetail.RowCount - 1) tlDetailList_AddNewRow(sender, null);
                    }
                    else
                    {
                        
                        // When the lookup finds nothing, the previous value is restored and the
                        // message names the main item when one was involved.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        if (!string.IsNullOrEmpty(sItemAuto))
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", item_no, sItemAuto));
                        else
                            MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", item_no));
                    }
                    break;
                case "valid_price":
                    // sub_amt is quantity times unit price. For example, 24 times 1.50 gives
                    // 36.00.
                    drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                    break;
                case "real_qty":

                    // Both the amount and the box count follow the new quantity. For example, 36
                    // pieces at spec 12 gives 3 boxes.
                    drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                    drv["large_qty"] = SIString.TryDec(drv["real_qty"]) / tPurchaseSpec;

                    break;
                case "large_qty":
                    // Boxes are turned back into pieces before the amount is computed. For
                    // example, 2 boxes at spec 12 gives real_qty 24, and at a price of 1.50 that
                    // is sub_amt 36.00.
                    drv["real_qty"] = SIString.TryDec(drv["large_qty"]) * tPurchaseSpec;
                    drv["sub_amt"] = SIString.TryDec(drv["real_qty"]) * SIString.TryDec(drv["valid_price"]);
                    break;
            }

            _isChange = true;
            dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
        }

        /// <summary>
        /// Adds the items chosen in the item selector. A trailing blank row is removed first. Each
        /// chosen row is then checked for a main item, a pending sheet, a duplicate and status "2",
        /// and a grid row is appended only when it passes. The selection is walked from last to
        /// first, so rows are appended in reverse order.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0) return;
            DataRow drTmp;
            // Removes only a last row whose item_no is empty. Filled rows are never dropped here.
            if (dgvDetail.Rows.Count > 0 &&
                dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            string strTemp = string.Empty;
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                strTemp = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string item_name = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string unit_no = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string purchase_spec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                string item_size = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string item_subno = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string item_clsname = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                decimal valid_price = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value);
                decimal scheme_price = SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);
                string status = e.DataGridViewRows[i].Cells["status"].Value.ToString();
                decimal sale_price = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                decimal stock_qty = SIString.TryDec(e.DataGridViewRows[i].Cells["stock_qty"].Value);


                //检查是否配送中心商品的零售商品
                string sStatus = string.Empty;
                // This overload also returns the main item's status through sStatus, which the
                // check below uses.
                string sItemAuto = GCommonBll.GetAutoItemNo(strTemp, out sStatus);

                if (!string.IsNullOrEmpty(sItemAuto))
                {
                    // When the main code is already in the grid, this item is skipped. The message
                    // shows the existing row number, found by passing -1 as the current row.
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", sItemAuto)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", strTemp, sItemAuto, FindSameItem(sItemAuto, -1)));
                        continue;//双击时禁止添加已有记录
                    } 

                    if (sStatus.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", strTemp, sItemAuto));
                        continue;
                    }

                    // When the main item is found, its data replaces every value read from the
                    // selector row. When it is not found, sItemAuto is emptied and the selector's
                    // own item data is used.
                    DataTable dtShowData = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value, GVar.BranchNo, sItemAuto, GPubClass.GetItemWhereModel(), "AP");
                    if ((dtShowData != null) && (dtShowData.Rows.Count > 0))
                    {
                        DataRow dr = dtShowData.Rows[0];
                        sItemAuto = SIString.TryStr(dr["item_no"]);
                        item_name = SIString.TryStr(dr["item_name"]);
                        unit_no = SIString.TryStr(dr["unit_no"]);
                        purchase_spec = SIString.TryStr(dr["purchase_spec"]);
                        item_size = SIString.TryStr(dr["item_size"]);
                        item_subno = SIString.TryStr(dr["item_subno"]);
                        item_clsname = SIString.TryStr(dr["item_clsname"]);
                        valid_price = SIString.TryDec(dr["valid_price"]);
                        scheme_price = SIString.TryDec(dr["scheme_price"]);
                        status = SIString.TryStr(dr["status"]);
                        sale_price = SIString.TryDec(dr["sale_price"]);
                        stock_qty = SIString.TryDec(dr["stock_qty"]);
                    }
                    else
                        sItemAuto = string.Empty; //取不到基本商品数据，恢复录入编码
                }

                // Same pending-sheet prompt as in the cell edit. Here No skips only this item, and
                // the loop carries on with the rest.
                if (_htSysVar["prompt_in_poyh"].Equals("1")) //显示商品对应的要货单
                {
                    string strSheetNo = string.Empty;
                    if (string.IsNullOrEmpty(sItemAuto))
                    {
                        strSheetNo = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", strTemp);
                    }
                    else
                    {
                        strSheetNo = _itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "AP", sItemAuto);
                    }

                    if (!string.IsNullOrEmpty(strSheetNo))
                    {
                        string strMsg = string.Empty;
                        if (!string.IsNullOrEmpty(sItemAuto))                        
                            strMsg = string.Format("编码为[{0}]的商品对应的主商品[{1}]存在未处理的要货申请单[{2}],\r\n是否继续要货?", strTemp, sItemAuto, strSheetNo);                        
                        else                        
                            strMsg = string.Format("该商品[{0}]存在未处理的要货申请单[{1}],是否继续要货?", strTemp, strSheetNo);

                        if (MsgBox.ShowYesNo(strMsg) == DialogResult.No)                        
                        {
                            continue;  //跳出当前要货
                        }
                    }
                }

                // The duplicate check for a plain code. Main codes were already checked above, so
                // only status "2" is left to refuse for them.
                if (string.IsNullOrEmpty(sItemAuto) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", strTemp)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", strTemp, FindSameItem(strTemp, -1)));
                }
                else if (status == "2")
                {
                    if (string.IsNullOrEmpty(sItemAuto))
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", strTemp));
                    else
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", strTemp, sItemAuto));
                }
                else
                {
                    // When a main item exists, the stored item_no is the main code.
                    if (!string.IsNullOrEmpty(sItemAuto)) strTemp = sItemAuto;  //有主商品时添加主商品
                    drTmp = dgvDetail.DtSource.NewRow();
                    drTmp["item_no"] = strTemp;
                    drTmp["item_subno"] = item_subno;
                    drTmp["item_name"] = item_name;
                    drTmp["unit_no"] = unit_no;
                    drTmp["purchase_spec"] = purchase_spec;
                    drTmp["item_size"] = item_size;
                    drTmp["real_qty"] = 0;
                    drTmp["large_qty"] = 0;
                    drTmp["valid_price"] = valid_price;
                    drTmp["sub_amt"] = 0;
                    drTmp["orgi_price"] = scheme_price;
                    drTmp["sale_price"] = sale_price;
                    drTmp["stock_qty"] = stock_qty;
                    _isChange = true;
                    dgvDetail.DtSource.Rows.Add(drTmp);
                    _isChange = true;

                }
            }
            AcceptChanges();
        }

        /// <summary>
        /// Checks run in this order: the applying branch is set, the shipping branch is set, the
        /// shipping branch exists, and the two differ. Each failure shows its own message and
        /// returns false before the next check.
        /// </summary>
        protected override bool MasterDataValiad()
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
            // Only the first three characters of the shipping branch value are used for the
            // existence lookup.
            DataTable dtBranchInfo = _branchInfoBll.GetBranchInfo(ucDBranchNO.Value.Substring(0, 3));
            if (dtBranchInfo == null || dtBranchInfo.Rows.Count < 1)
            {
                MsgBox.Show("分店不存在！");
                return false;
            }

            string sTradeType = SIString.TryStr(dtBranchInfo.Rows[0]["trade_type"]);
            // Compares the two full values, while the existence lookup above uses only three
            // characters.
            if (ucBranchNO.Value.Equals(ucDBranchNO.Value))
            {
                MsgBox.Show("申请分店与发货分店不能相同！");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Builds the master entity to save. A new sheet gets a fresh entity. Any other state
        /// reuses the loaded _domainModel, so fields not set here, such as sheet_no, work_date and
        /// confirm_man, carry over. The operator and other_appr fields are overwritten with the
        /// current operator and time on every call.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            AcceptChanges();
            t_im_sheet_master en;
            if (_sheetState == Model.SheetState.New)
            {
                en = new t_im_sheet_master();
            }
            else
            {
                en = (t_im_sheet_master)_domainModel;
            }
            en.trans_no = _transNo.ToString();
            en.db_no = "+";
            // Mirrors InitSheetMaster: the shipping control goes to branch_no and the applying
            // control to d_branch_no.
            en.branch_no = ucDBranchNO.Value;
            en.d_branch_no = ucBranchNO.Value;
            en.order_man = ucConsigner.Value;
            en.voucher_no = ucVoucherNo.Value;
            // A stored approve_flag is kept. Only an empty one becomes "0".
            if (string.IsNullOrEmpty(en.approve_flag)) en.approve_flag = "0";
            en.other_appr_flag = "0";
            en.oper_id = GOper.OperId;
            en.oper_date = System.DateTime.Now;
            en.other_appr_man = GOper.OperId;
            en.other_appr_date = System.DateTime.Now;
            en.memo = txtMemo.Text.Trim();
            // The sheet total is the sum of sub_amt over every grid row, converted by
            // SIString.TryDec.
            en.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));

            return en;
        }

        /// <summary>
        /// Makes one detail entity per grid row that has an item code, so blank entry rows are left
        /// out. Each entity takes its sheet number from the master entity it is given, and its
        /// numbers come from the row's cells through TryDec.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_sheet_master t_imSheetMaster = (t_im_sheet_master)masterEntity;

            List<IEntity> lsDetailEntity = new List<IEntity>();
            t_im_sheet_detail en;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    en = new t_im_sheet_detail()
                    {
                        sheet_no = t_imSheetMaster.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        sub_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sub_amt"].ToString()),
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"]),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                    };
                    lsDetailEntity.Add(en);
                }
            }

            return lsDetailEntity;
        }

        /// <summary>
        /// Builds the receipt lines for a POS print. The header holds the title, the two branch
        /// names and the current time. Each grid row becomes one aligned line of item text, price,
        /// quantity and amount, followed by a totals line and a salesman and signature footer.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> posPrintStrs = new List<PrintString>();
            posPrintStrs.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            posPrintStrs.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            posPrintStrs.Add(new PrintString("申请分店:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            posPrintStrs.Add(new PrintString("发货分店:" + ucDBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            posPrintStrs.Add(new PrintString("时    间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(posPrintStrs);
            string strItem = string.Empty;

            string sPrintCode = "0";//打印打印自编码
            // If reading sheet_posprint throws, the error is logged and the default "0" stays, so
            // the subcode is printed.
            try
            {
                sPrintCode = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
            }

            // Walks every row of DtSource, including a blank entry row if one is present.
            foreach (DataRow dr in this.dgvDetail.DtSource.Rows)
            {
                strItem = string.Empty;                
                string strItemXX = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // "0" prints the subcode and name. Any other value prints the item code and name.
                if (sPrintCode == "0")
                    strItemXX = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                strItem = PrintString.PrintStrAlignEx(strItemXX, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);                
                strItem += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                strItem += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                strItem += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                posPrintStrs.Add(new PrintString(strItem));
            }
            posPrintStrs.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            strItem = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            strItem += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals are taken from the whole table with Compute, not added up from the
            // printed lines.
            strItem += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            strItem += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            posPrintStrs.Add(new PrintString(strItem));
            posPrintStrs.Add(new PrintString(string.Empty));
            posPrintStrs.Add(new PrintString("业 务 员:" + ucConsigner.ObjName));
            posPrintStrs.Add(new PrintString(string.Empty));
            posPrintStrs.Add(new PrintString("收货签名:"));
            posPrintStrs.Add(new PrintString(string.Empty));

            return posPrintStrs;
        }

        /// <summary>
        /// 定制可编辑栏位
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            // Quantity, box count and unit price are the listed editable columns. orgi_price
            // appears only in the next list.
            List<string> listcol = new List<string>(new string[] { "real_qty", "large_qty", "valid_price" });
            return listcol;
        }

        /// <summary>
        /// 定制可用数量来自那栏
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprCanUseCol()
        {
            List<string> listcol = new List<string>(new string[] { "real_qty", "large_qty", "valid_price", "orgi_price" });
            return listcol;
        }

        protected override bool DetailDataValiad()
        {
            // Set before the base validation runs. The existing comment ties it to not allowing
            // zero prices.
            _IsPriceEmpty = true; //目前控制每个订单里面的所有商品不能为零，避免发错     
            // When base validation fails and the grid has no rows left, the voucher number is
            // cleared too.
            if (!base.DetailDataValiad())
            {
                if (dgvDetail.Rows.Count == 0)
                {
                    ucVoucherNo.Value = string.Empty;
                }
                return false;
            }
            // Clone copies only the table schema, so dtDetail starts empty and collects the
            // component rows.
            DataTable dtDetail = dgvDetail.DtSource.Clone();
            bool bCombItem = false;
            List<string> lsExist = new List<string>();
            // Each item with combine_sta "1" is expanded. Its per-unit price is its unit price
            // divided by the total component quantity. For example, a price of 30 with components
            // A×2 and B×1 gives 3 units at 10 each. A bundle quantity of 5 then gives A 10 pieces
            // (sub_amt 100) and B 5 pieces (sub_amt 50).
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                string itemNo = SIString.TryStr(dr["item_no"]).Trim();

                decimal realQty = SIString.TryDec(dr["real_qty"]);  //数量
                decimal sPrice = SIString.TryDec(dr["valid_price"]);

                //获取商品信息
                ListParams pms = new ListParams();
                pms.Add("item_no", ComparOperators.Eq, ParamDataType.String, itemNo);
                DataTable dtItem = _itemInfoBll.Select(pms);

                if (dtItem != null && dtItem.Rows.Count > 0)
                {
                    DataRow drItem = dtItem.Rows[0];
                    string sCombSta = SIString.TryStr(drItem["combine_sta"]);
                    if (sCombSta == "1")
                    {
                        bCombItem = true;
                        // Codes are stored in lower case so the removal below matches them
                        // regardless of case.
                        lsExist.Add(itemNo.ToLower());
                        BDItemCombsplitBll combitemBll = new BDItemCombsplitBll();
                        ListParams pmsComb = new ListParams();
                        pmsComb.Add("comb_item_no", ComparOperators.Eq, ParamDataType.String, itemNo);
                        DataTable dtCombinfo = combitemBll.Select(pmsComb);
                        if (dtCombinfo != null && dtCombinfo.Rows.Count > 0)
                        {
                            decimal dAllCombQty = 0;
                            foreach (DataRow drComb in dtCombinfo.Rows)
                            {
                                dAllCombQty += SIString.TryDec(drComb["item_qty"]);//捆绑中含有的商品总数量
                            }

                            decimal itemPrice = sPrice / dAllCombQty;//每个成品的价格
                            foreach (DataRow drComb in dtCombinfo.Rows)
                            {
                                string dItem = SIString.TryStr(drComb["item_no"]);
                                decimal dQty = SIString.TryDec(drComb["item_qty"]);
                                DataTable dtDItem = _itemInfoBll.GetSingleInfoByDcm(ucDBranchNO.Value, ucBranchNO.Value, GVar.BranchNo, dItem, GPubClass.GetItemWhereModel(), "AP");
                                if (dtDItem != null && dtDItem.Rows.Count > 0)
                                {
                                    DataRow drDItem = dtDItem.Rows[0];
                                    decimal vQty = realQty * dQty;//要货数量
                                    decimal dPurchase = SIString.TryDec(drDItem["purchase_spec"]);
                                    // A missing or non-positive purchase spec becomes 1 for the
                                    // box count.
                                    if (dPurchase <= 0) dPurchase = 1;
                                    // Single quotes are doubled so the code can sit inside the
                                    // filter's quoted string.
                                    DataRow[] drDs = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", dItem.Replace("'", "''")));
                                    // A component already in the grid has its quantity added and
                                    // is queued for removal. For example, A already holding 4
                                    // pieces plus 10 from the bundle gives one new A row of 14.
                                    if (drDs != null && drDs.Length > 0)
                                    {
                                        lsExist.Add(dItem.ToLower());
                                        vQty = SIString.TryDec(drDs[0]["real_qty"]) + vQty;//主商品含有成份商品,所以合并数量
                                    }
                                    DataRow drDNew = dtDetail.NewRow();
                                    drDNew["item_no"] = drDItem["item_no"];
                                    drDNew["item_subno"] = drDItem["item_subno"];
                                    drDNew["item_name"] = drDItem["item_name"];
                                    drDNew["unit_no"] = drDItem["unit_no"];
                                    drDNew["purchase_spec"] = drDItem["purchase_spec"];
                                    drDNew["real_qty"] = vQty;
                                    drDNew["large_qty"] = vQty / dPurchase;
                                    drDNew["valid_price"] = itemPrice;
                                    drDNew["sub_amt"] = vQty * itemPrice;
                                    drDNew["orgi_price"] = drDItem["scheme_price"];
                                    drDNew["item_stock"] = drDItem["item_stock"];  //库存
                                    dtDetail.Rows.Add(drDNew);
                                }
                            }

                        }
                    }
                }
            }
            // Runs only when at least one combined item was found. The rows are removed from the
            // last index to the first, so each RemoveAt leaves the indexes still to be visited
            // unchanged.
            if (bCombItem)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string sItemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (lsExist.Contains(sItemNo.ToLower()))
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }

                // The component rows are appended after the remaining rows and then accepted as
                // unchanged.
                foreach (DataRow dr in dtDetail.Rows)
                {
                    DataRow drDNew = dgvDetail.DtSource.NewRow();
                    drDNew["item_no"] = dr["item_no"];
                    drDNew["item_subno"] = dr["item_subno"];
                    drDNew["item_name"] = dr["item_name"];
                    drDNew["unit_no"] = dr["unit_no"];
                    drDNew["purchase_spec"] = dr["purchase_spec"];
                    drDNew["real_qty"] = dr["real_qty"];
                    drDNew["large_qty"] = dr["large_qty"];
                    drDNew["valid_price"] = dr["valid_price"];
                    drDNew["sub_amt"] = dr["sub_amt"];
                    drDNew["orgi_price"] = dr["orgi_price"];
                    drDNew["item_stock"] = dr["item_stock"];  //库存
                    dgvDetail.DtSource.Rows.Add(drDNew);
                }
                dgvDetail.DtSource.AcceptChanges();
            }
            // Returns true whether or not an expansion happened. After an expansion the grid holds
            // component rows in place of the combined items.
            return true;
        }

        /// <summary>
        /// Merges imported code and quantity pairs into _DtImprot. Item info for every imported
        /// code is fetched in one query through an IN list built by GenWhereIn. Codes that are
        /// missing or not on sale go to _DtNotImport with a reason.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0)
                return;

            string sItemWhereIn = GenWhereIn(dtIn);

            t_bd_item_info_select modelSelect = GPubClass.GetItemWhereModel();
            modelSelect.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", sItemWhereIn);
            _DtPreItem = _itemInfoBll.GetItemInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, GVar.BranchNo, modelSelect, "AP");
           

            foreach (DataRow dr in dtIn.Rows)
            {
                string itemNo = dr["item_no"].ToString().Trim();   //货号
                decimal dQty = SIString.TryDec(dr["qty"]); //数量
                decimal tPurchaseSpec = 1;
             
                // The column check guards against _DtImprot having no schema yet. A code imported
                // again adds its quantity to the existing row and recomputes boxes and amount. For
                // example, 6 and 6 at spec 12 gives real_qty 12, which is 1 box.
                if (_DtImprot.Columns.Contains("real_qty"))  //已存在数量
                {
                    DataRow[] drExist = _DtImprot.Select(string.Format("item_no='{0}'", itemNo));
                    if (drExist != null && drExist.Length > 0)
                    {
                        drExist[0]["real_qty"] = SIString.TryDec(drExist[0]["real_qty"]) + dQty;
                        if (SIString.TryDec(drExist[0]["purchase_spec"]) != 0)
                            tPurchaseSpec = SIString.TryDec(drExist[0]["purchase_spec"]);
                        drExist[0]["large_qty"] = SIString.TryDec(drExist[0]["real_qty"]) / tPurchaseSpec;
                        drExist[0]["sub_amt"] = SIString.TryDec(drExist[0]["real_qty"]) * SIString.TryDec(drExist[0]["valid_price"]);
                        continue;
                    }
                }

                DataRow[] drPreItem = _DtPreItem.Select(string.Format("item_no='{0}'", itemNo));

                if (drPreItem != null && drPreItem.Length > 0)
                {
                    string sItemStatus = drPreItem[0]["sale_flag"].ToString().Trim();
                    // Any sale_flag other than "0" rejects the item, with the reason recorded next
                    // to its code.
                    if (sItemStatus != "0")
                    {
                        _DtNotImport.Rows.Add(new object[] { itemNo, "商品为淘汰或停售商品!" });
                        continue;
                    }
                    if (SIString.TryDec(drPreItem[0]["purchase_spec"]) != 0)
                        tPurchaseSpec = SIString.TryDec(drPreItem[0]["purchase_spec"]);

                    DataRow drItem = this._DtImprot.NewRow();
                    drItem["item_no"] = drPreItem[0]["item_no"];
                    drItem["item_subno"] = drPreItem[0]["item_subno"];
                    drItem["item_name"] = drPreItem[0]["item_name"];
                    drItem["unit_no"] = drPreItem[0]["unit_no"];
                    drItem["purchase_spec"] = drPreItem[0]["purchase_spec"];
                    drItem["item_size"] = drPreItem[0]["item_size"];
                    drItem["real_qty"] = dQty;
                    // Boxes use the same spec-of-1 fallback as cell editing. For example, 24
                    // pieces at spec 12 gives 2 boxes.
                    drItem["large_qty"] = dQty / tPurchaseSpec;
                    drItem["valid_price"] = drPreItem[0]["valid_price"];
                    drItem["sub_amt"] = dQty * SIString.TryDec(drItem["valid_price"]);
                    drItem["orgi_price"] = drPreItem[0]["scheme_price"];
                    drItem["memo"] = string.Empty;
                    drItem["sale_price"] = drPreItem[0]["sale_price"];
                    drItem["stock_qty"] = drPreItem[0]["stock_qty"];
                    this._DtImprot.Rows.Add(drItem);
                }
                else
                {
                    this._DtNotImport.Rows.Add(new object[] { itemNo, "商品不存在或为淘汰商品！" });
                }
            }
        }

        /// <summary>
        /// Fills the report parameters and hands them to PrintSheet2. oper_date is parsed back from
        /// the text InitSheetMaster wrote. work_date is parsed only when it is not empty.
        /// sheet_status reads "已保存" only in the Save state and "已审核" in every other state.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            _printInitData.DgvCols = this.dgvDetail.ListColumn;

            _printInitData.PrintReportFileName = string.Empty;
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetAP;
            Dictionary<string, object> d = new Dictionary<string, object>();
            d.Add("ItemTable", this.dgvDetail.DtSource);
            d.Add("sheet_no", this.uctlSheetNo.Value);
            d.Add("print_title", "店间调拨申请单");
            d.Add("order_no", ucVoucherNo.Value);
            d.Add("operatorName", this.uctvOperId.Value);
            d.Add("order_man", ucConsigner.ObjName);
            d.Add("oper_date", System.DateTime.Parse(uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            d.Add("branch_name", ucBranchNO.ObjName);
            d.Add("d_branch_name", ucDBranchNO.ObjName);
            d.Add("memo", this.txtMemo.Text);
            d.Add("confirm_man", uctvConfirmMan.Value);
            d.Add("work_date", uctvWorkDate.Value == "" ? "" : System.DateTime.Parse(uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            d.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");

            _printInitData.ParamterValues = d;

            PrintSheet2.PrintSheet(this._printInitData);
        }
    }
}
