// ********************************************************************
// 单据名称：库存调整单
// 单据编号：O/O
// ********************************************************************

using System;

using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;

using PriceGrantType = EVMETOR.ExControls.PriceGrantType;

using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;

using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Printer;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Device.Balance;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// Handles the stock adjustment sheet: a header that picks in ("+") or out ("-"), a reason and
    /// a handler, and a detail grid of items with quantity, cost price and amounts. InitSheetMaster
    /// loads a sheet by number or starts a new one. dgvDetail_CellEndEdit turns typed codes, sub
    /// codes and weight barcodes into item rows and keeps sub_amt equal to real_qty × valid_price.
    /// Before saving, DetailDataValiad drops blank rows, checks stock and splits bundle items into
    /// their components. GetMasterEntityData and GetDetailEntityData then build entities from the
    /// header and the grid, while picking, import, printing and bulk edits all work on the same
    /// DtSource table.
    /// </summary>
    public class FrmSheetOO : FrmSheet
    {
        /// <summary>
        /// 单据BLL 
        /// </summary>
        IMSheetMasterBll _OOSheetMasterBll = new IMSheetMasterBll();
        /// <summary>
        /// 商品信息BLL
        /// </summary>
        BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// 存放系统参数
        /// </summary>
        Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        /// <summary>
        /// Holds the three system parameters that the constructor reads (stock_check,
        /// stock_base_ctrl, branch_order_disp_item_subno), keyed by name with string values;
        /// SetDetailSheetColumns reads it again for the sub code column.
        /// </summary>
        Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Splits weight barcodes into an item code and a weight or value in dgvDetail_CellEndEdit.
        /// </summary>
        BarcodeBll _barcodeBll = new BarcodeBll();
        /// <summary>
        /// Weak stock control: when true, DetailDataValiad warns about short stock on an outbound
        /// sheet but still lets it pass.
        /// </summary>
        private bool _stockCheck;
        /// <summary>
        /// Strong stock control: when true, DetailDataValiad blocks an outbound sheet whose
        /// quantity is more than current stock. It is checked before _stockCheck, so it wins when
        /// both are set.
        /// </summary>
        private bool _stockCtrl;

        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbDbNo;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucSReason;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucscnOrderMan;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSheetOO()
        {
            // The transaction number, the empty master entity and the BLL are handed to the
            // FrmSheet base, which uses them for its own load and save flow.
            _transNo = SheetTransNo.OO;
            _domainModel = new t_im_sheet_master();
            _baseSheetBll = _OOSheetMasterBll;

            // Each parameter gets the default "0" before GetSysParm fills the table, so a
            // parameter the database does not return reads as off rather than as a missing key.
            _htSysVar.Add("stock_check", "0");
            _htSysVar.Add("stock_base_ctrl", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            GCommonBll.GetSysParm("000", _htSysVar);
            // Only the exact string "1" turns a control on; any other stored value leaves it off.
            _stockCheck = SIString.TryStr(_htSysVar["stock_check"]) == "1";
            _stockCtrl = SIString.TryStr(_htSysVar["stock_base_ctrl"]) == "1";

            InitializeComponent();
            // Set after InitializeComponent, so the import path of the base form does not skip
            // automatic item translation for this sheet.
            this._SkipAutoTransItemWhenImport = false;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSheetOO(string sheetNo)
            : this()
        {
            // Only stores the number; InitSheetMaster later uses it to load the sheet, and a
            // number that finds nothing opens a new sheet.
            _sheetNo = sheetNo;
        }
        /// <summary>
        /// 获取明细表控件上应该显示的字段
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {
            List<object> list = new List<object>();
            // The item_no column is editable and is the column where codes and barcodes are
            // entered.
            list.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, true, false));

            // The sub code column is built hidden and is shown only when
            // branch_order_disp_item_subno is 1, so its position in the list stays fixed either
            // way.
            DataColumnParm dcp2 = new DataColumnParm("item_subno", "自编码", 80, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, false, false, false);
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                dcp2.IsVisiable = true;
            }
            list.Add(dcp2);

            list.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Left));
            list.Add(new DataColumnParm("unit_no", "单位", 60));
            // real_qty is the editable quantity column; editing it reaches the real_qty branch of
            // dgvDetail_CellEndEdit, which recalculates sub_amt.
            list.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.None, true, false));
            list.Add(new DataColumnParm("valid_price", "单价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.Cost, true, true));
            // sub_amt carries the expression "real_qty * valid_price", for example 3 × 2.50 =
            // 7.50. The same product is written by hand in dgvDetail_CellEndEdit,
            // DetailDataValiad, NewImportS3 and GetDetailEntityData, so all of them must change
            // together.
            list.Add(new DataColumnParm("sub_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost, true, true, true, "real_qty * valid_price"));
            list.Add(new DataColumnParm("sale_price", "售价", 80, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.Sale, false));
            // sale_money uses the sale price instead of the cost price, for example 3 × 4.00 =
            // 12.00. It is gated by PriceGrantType.Sale, while valid_price and sub_amt are gated
            // by PriceGrantType.Cost.
            list.Add(new DataColumnParm("sale_money", "售价金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Sale, true, true, true, "real_qty * sale_price", false));
            list.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, true, false, false));
            return list;
        }

        /// <summary>
        /// 根据单据号码初始化单据
        /// </summary>
        protected override void InitSheetMaster()
        {
            // A null result means no sheet has this number, and that includes the empty number of
            // a form opened with the parameterless constructor.
            t_im_sheet_master mModel = _OOSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;
            if (mModel == null)
            {
                _sheetState = SheetState.New;//模式改为新增
            }
            else
            {
                _sheetNo = mModel.sheet_no;
                // An approve_flag of "1" opens the sheet as checked and read-only; any other value
                // opens it as saved and still editable.
                _sheetState = mModel.approve_flag == "1" ?
                    SheetState.Check : SheetState.Save;//改变模式并创建实体

                // Only a sheet that was found replaces _domainModel. For a new sheet the
                // constructor's empty entity stays in place, and the fresh model built below only
                // fills the controls.
                _domainModel = mModel;
            }

            switch (_sheetState)
            {
                case SheetState.New:  //设置实体的初始数据
                    // A new sheet defaults to the current operator, the current time and the login
                    // branch, with empty sheet number, confirmer and handler and no work date.
                    mModel = new t_im_sheet_master();
                    mModel.trans_no = _transNo.ToString();
                    mModel.oper_date = System.DateTime.Now;
                    mModel.oper_id = GOper.OperId;
                    mModel.sheet_no = string.Empty;
                    mModel.confirm_man = "";
                    mModel.order_man = "";
                    mModel.work_date = null;
                    mModel.branch_no = GVar.BranchNo;
                    mModel.branch_name = GVar.BranchName;
                    break;
                case SheetState.Save://将单据从未核单状态改为允许编辑状态
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Check://设为只读状态
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            // The base form sets which controls are enabled for the state just chosen, so
            // _sheetState must be final before this call.
            base.SetSheetControlsState(); //设置控件的状态

            // Null strings become empty here, so the assignments to the controls and the Trim
            // calls below do not fail on a sheet whose fields were left unset.
            if (string.IsNullOrEmpty(mModel.sheet_no)) //单据编号
            {
                mModel.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(mModel.branch_no)) //仓库编号
            {
                mModel.branch_no = string.Empty;
            }
            if (string.IsNullOrEmpty(mModel.supcust_no)) //原因编号
            {
                mModel.supcust_no = string.Empty;
            }
            //初始化界面上的控件
            uctlSheetNo.Value = mModel.sheet_no;
            ucBranchNO.Value = mModel.branch_no;
            ucBranchNO.ObjName = mModel.branch_name;
            // db_no "+" selects index 0 (入库); any other value selects index 1 (出库). This matches
            // the mapping that GetMasterEntityData uses when it writes db_no back.
            cbbDbNo.SelectedIndex = SIString.TryStr(mModel.db_no).Equals("+") ? 0 : 1;
            ucSReason.RealValue = mModel.supcust_no;

            txtMemo.Text = mModel.memo;
            uctvOperId.Value = mModel.oper_id.Trim();
            uctvOperDate.Value = mModel.oper_date.ToString();
            uctvConfirmMan.Value = SIString.TryStr(mModel.confirm_man).Trim();
            uctvWorkDate.Value = mModel.work_date.ToString();
            // order_man is trimmed without a null guard. A new sheet sets it to "", but a loaded
            // sheet needs it to be non-null.
            ucscnOrderMan.RealValue = mModel.order_man.Trim();
            // For a new sheet the number is empty, and this call is used to get the detail table
            // and its columns for an empty grid.
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(mModel.sheet_no.Trim());
            dgvDetail.DataBind();

            if (_sheetState == SheetState.New)
            {
                // A new sheet starts with one blank row, ready for the first code.
                AddNewRow();
            }

        }

        /// <summary>
        /// 明细表控件的单元格修改结束后的事件
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index comes from a header cell and carries no data row.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewColumn dColumn = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from the DefaultView of the bound table, so the index follows the
            // view's order and filter rather than the raw Rows collection.
            DataRowView drView = (((sender as DataGridView).DataSource as DataTable).DefaultView)[e.RowIndex]; //当前数据行
            _Msg = string.Empty;

            //校验主表必填数据
            if (!MasterDataValiad())
            {
                // Puts _backUpData back into the edited cell when the header check fails, so
                // nothing is entered on a sheet that has no direction or branch.
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            //解析条码数据（是否含编码）
            string barCodeNo = string.Empty;            
            bool isWeightBar = false;
            string itemNo = string.Empty;
            decimal outWeight = 0;
            decimal outValue = 0;

            // The first switch only resolves the code to look up, itemNo; the second switch then
            // fills the row from it. A sub code or a weight barcode is turned into a plain item
            // code here.
            switch (dColumn.Name)
            {
                case "item_no":
                case "item_subno":
                    itemNo = string.Empty;
                    isWeightBar = false;
                    barCodeNo = string.Empty;
                    outWeight = 0;
                    outValue = 0;

                    if (dColumn.Name == "item_subno")
                    {                        
                        string itemSubNo = SIString.TryStr(drView[dColumn.Name]);
                        // An emptied sub code leaves itemNo empty, so the second switch clears the
                        // whole row.
                        if (string.IsNullOrEmpty(itemSubNo)) //自编码为空，则不查找
                        {
                            itemNo = string.Empty; //界面次变量设清空
                            break;
                        }

                        // A duplicate sub code is refused: the old value comes back and any
                        // message is shown. The return skips the rest of the method, including the
                        // _isChange flag and the footer refresh.
                        if (!FindSameItemSubNo(itemSubNo, e.RowIndex, ref _Msg)) //自编码判重处理
                        {
                            drView[dColumn.Name] = _backUpData.ToString();
                            if (!string.IsNullOrEmpty(_Msg))
                            {
                                MsgBox.Show(_Msg);
                            }
                            return;
                        }

                        DataTable dtTemp = _itemInfoBll.GetItemNoByItemSubNo(itemSubNo);
                        if (dtTemp == null || dtTemp.Rows.Count == 0)
                        {
                            string tips = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNo);
                            MessageBox.Show(tips);
                            return;
                        }

                        // When several items share the sub code, only the first row's item_no is
                        // used.
                        itemNo = SIString.TryStr(dtTemp.Rows[0]["item_no"]);

                        break;
                    }
                    else
                    {
                        itemNo = SIString.TryStr(drView[dColumn.Name]);

                        #region 称重条码解析部分

                        t_rm_saleflow item = null;
                        try
                        {
                            // ParseBarcode returns false for an ordinary code. For a weight
                            // barcode it fills barCodeNo with the item part and outWeight and
                            // outValue with the decoded amounts, as set by the fresh-code
                            // parameters of GParam.
                            isWeightBar = _barcodeBll.ParseBarcode(itemNo, GParam.PluFreshNo, GParam.PluFreshEan13Chk, GParam.IsPluBarWght,
                                GParam.WeightLen, GParam.PluFreshAmt, ref barCodeNo, ref outWeight, ref outValue);
                        }
                        catch (Exception ex)
                        {
                            // A barcode that throws while parsing stops the edit and leaves the
                            // typed text in the cell.
                            MsgBox.Show("生鲜条码异常，详细信息：\r\n" + ex.Message);
                            return;
                        }
                        // An ordinary code leaves the switch with itemNo still holding the typed
                        // text, so it is looked up as an item number.
                        if (!isWeightBar)
                        {
                            break;
                        }

                        item = new ItemBll().GetItemInfo(
                                GSale.StoreNo,
                                barCodeNo,
                                outWeight,
                                GParam.IsShowItemFullName,
                                GParam.ItemDisplayUnit
                                );
                        // If no item matches the decoded code, the input falls back to an ordinary
                        // code, and the full typed string is looked up as an item number.
                        if (item == null)
                        {
                            isWeightBar = false;
                            break;
                        }
                        // Barcodes that encode an amount instead of a weight are refused, and the
                        // old cell value comes back.
                        if (!GParam.IsPluBarWght)
                        {
                            MsgBox.Show("暂不支持金额码解码！");
                            drView[dColumn.Name] = _backUpData.ToString();
                            return;
                        }

                        if (GParam.IsPluBarWght || itemNo.Length == 18)
                        {
                            // measure_flag 1 scales by WeightDec and measure_flag 2 scales by
                            // NumberDec, so the barcode quantity is rounded the same way as other
                            // quantities. With IsQtyMultiply set, a weighed quantity is also
                            // doubled: 0.75 after scaling becomes 1.50.
                            if (item.measure_flag == 1)
                            {
                                outWeight *= GParam.WeightDec; //使重量四舍五入方式一致
                                if (GParam.IsQtyMultiply)
                                {
                                    outWeight = outWeight * 2;
                                }
                            }
                            else if (item.measure_flag == 2)
                            {
                                outWeight *= GParam.NumberDec; //使数量四舍五入方式一致
                            }
                        }
                        // From here on the decoded item code replaces the barcode text, and
                        // outWeight later becomes real_qty.
                        itemNo = barCodeNo;
                        break;

                        #endregion
                    }
            }

            switch (dColumn.Name)
            {
                case "item_no":
                case "item_subno":
                    // A null backup is treated as empty, so the comparison below cannot throw on a
                    // cell that started blank.
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }
                    // Re-entering the same code does nothing, which keeps the quantity already
                    // typed. A weight barcode is still handled each time, because it can carry a
                    // new weight for the same item.
                    if (itemNo.Trim() == _backUpData.ToString().Trim() && !isWeightBar) //新条码号与现有保持一致，不再处理
                    {
                        return;
                    }

                    // An empty code clears every item field of the row and ends the method without
                    // touching the footer or the change flag.
                    if (itemNo == string.Empty)
                    {
                        drView["item_no"] = string.Empty;
                        drView["item_subno"] = string.Empty;
                        drView["item_name"] = string.Empty;
                        drView["unit_no"] = string.Empty;
                        drView["item_subno"] = string.Empty;
                        drView["sale_price"] = 0;
                        drView["valid_price"] = 0;
                        drView["real_qty"] = 0;
                        drView["memo"] = string.Empty;
                        drView["sub_amt"] = 0;
                        drView["combine_sta"] = string.Empty;
                        drView["item_stock"] = string.Empty;
                        drView.EndEdit();
                        return;
                    }

                    //解析条码后 编码原来是商品编号 现改为解析出来的编码
                    if (dColumn.Name == "item_no" && !GPubClass.CheckInput(itemNo.Trim(), _transNo.ToString(), out itemNo))
                    {
                        drView["item_no"] = string.Empty;
                        return;
                    }

                    DataTable dt = null;
                    // A non-empty result means the entered code belongs to a main item. The
                    // lookup, the discontinued check and the duplicate check then use the main
                    // item, so the row always holds the main item's data.
                    string mainItemNo = GCommonBll.GetAutoItemNo(itemNo);
                    if (!string.IsNullOrEmpty(mainItemNo))
                    {
                        dt = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, mainItemNo, GPubClass.GetItemWhereModel());
                    }
                    else
                    {
                        dt = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, itemNo, GPubClass.GetItemWhereModel());
                    }

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        // sale_flag "2" is rejected as a discontinued item, with a message that
                        // names the main item when the code was translated.
                        if (SIString.TryStr(dr["sale_flag"]) == "2")
                        {
                            if (string.IsNullOrEmpty(mainItemNo))
                            {
                                MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                                return;
                            }

                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, mainItemNo));
                            return;
                        }

                        //判断商品记录是否重复
                        int foundPosition = 0;
                        string message = string.Empty;
                        // FindSameItem returns a positive row position when another row, not this
                        // one, already holds the item. The check uses the main code when there is
                        // one, because a row entered under the main code must also block its other
                        // codes.
                        if (string.IsNullOrEmpty(mainItemNo))
                        {
                            foundPosition = FindSameItem(itemNo, e.RowIndex);
                            if (foundPosition > 0)
                            {
                                message = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", itemNo, foundPosition);
                            }
                        }
                        else
                        {
                            //当输入的编码为非主编码时【主编码是相对于dr["item_no"]】，由于界面上可能已经存在主编码的记录，因此需要判断重复时，应该用主编码值做判断。
                            foundPosition = FindSameItem(mainItemNo, e.RowIndex);
                            if (foundPosition > 0)
                            {
                                message = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo, mainItemNo, foundPosition);
                            }
                        }

                        if (foundPosition > 0)
                        {
                            drView[dColumn.Name] = _backUpData.ToString();
                            MsgBox.Show(message);
                            return;
                        }
                        drView["item_no"] = dr["item_no"];
                        drView["item_subno"] = dr["item_subno"];
                        drView["item_name"] = dr["item_name"];
                        drView["unit_no"] = dr["unit_no"];
                        drView["sale_price"] = dr["sale_price"];
                        // The cost price is used when it is above zero, otherwise the purchase
                        // price: cost 0 and price 5.00 give a valid_price of 5.00.
                        drView["valid_price"] = SIString.TryDec(dr["cost_price"]) > 0 ? dr["cost_price"] : dr["price"];
                        // A new item always starts with quantity and amount 0; only a weight
                        // barcode fills the quantity below.
                        drView["real_qty"] = 0;
                        drView["sub_amt"] = 0;
                        drView["memo"] = string.Empty;
                        drView["combine_sta"] = dr["combine_sta"];
                        drView["item_stock"] = dr["item_stock"];

                        //当显示的商品编码解析出来数量 写入数量
                        if (isWeightBar)
                        {
                            drView["real_qty"] = outWeight;
                        }

                        // With a scale attached, an item whose quantity is still 0 and whose
                        // GetSingleMeasureByWsm value is "1" is weighed at once. Without a scale,
                        // the handler calls itself for the real_qty column, which recalculates
                        // sub_amt from the filled prices.
                        if (BalanceFatory.Balance != BalanceType.None)
                        {
                            if (SIString.TryDec(drView["real_qty"]) == 0 && _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, drView["item_no"].ToString().Trim()) == "1")
                            {
                                this.btnWeight_Click(null, null);
                            }
                        }
                        else
                        {
                            dgvDetail_CellEndEdit(sender, new DataGridViewCellEventArgs(dgvDetail.Columns.IndexOf(dgvDetail.Columns["real_qty"]), e.RowIndex));
                        }
                        // Filling the last row adds a new blank row, so entry can go on without
                        // leaving the grid.
                        if (e.RowIndex == dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                        drView.EndEdit();
                    }
                    else
                    {
                        // An unknown code puts the trimmed old value back and names the main item
                        // in the message when the code was translated.
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();

                        if (!string.IsNullOrEmpty(mainItemNo))
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", itemNo, mainItemNo));
                            break;
                        }

                        MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品或为混售商品!", itemNo));
                    }

                    break;

                case "real_qty":
                    // Uses the same product as the sub_amt column expression: 2.5 × 4.00 = 10.00.
                    // Non-numeric cells are read through TryDec.
                    drView["sub_amt"] = SIString.TryDec(drView["real_qty"]) * SIString.TryDec(drView["valid_price"]);
                    break;
            }

            // Reached after a successful item fill or a quantity edit. It marks the sheet changed
            // and refreshes the footer totals from the DefaultView.
            _isChange = true;
            drView.EndEdit();
            dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }

        /// <summary>
        /// 必填字段校验
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // The direction combo and the branch are the only header fields checked before an item
            // edit or a save; reason, handler and memo may stay empty.
            if (string.IsNullOrEmpty(SIString.TryStr(cbbDbNo.SelectedIndex)))
            {
                MessageBox.Show("请选择出入库方式！", AppInfo.AppName);
                return false;
            }

            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MessageBox.Show("请选择仓库！", AppInfo.AppName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 明细表校验 
        /// </summary>
        /// <returns>true为通过</returns>
        protected override bool DetailDataValiad()
        {
            int _cou = 0;
            bool exitFlag = false;
            // The index moves on only when a row is kept. Deleting a row shrinks the view, so the
            // next row slides into the same index.
            while (_cou < this.dgvDetail.DtSource.DefaultView.Count)  //移除无商品记录
            {
                exitFlag = false;
                DataRowView drView = dgvDetail.DtSource.DefaultView[_cou];
                if (string.IsNullOrEmpty(drView["item_no"].ToString()))
                {
                    exitFlag = true;
                }
                if (exitFlag)
                {
                    drView.Delete(); //删除界面上无商品记录
                }
                else
                {
                    _cou++;
                }
            }

            // A sheet left with no item rows after the blank rows are removed cannot be saved.
            if (this.dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                MsgBox.Show("单据明细不能为空，请输入明细！");
                return false;
            }
            // Committing the deletions first means Rows below contains only the item rows that
            // remain.
            AcceptChanges(); //提交更改
            for (int rowIndex = 0; rowIndex < dgvDetail.DtSource.Rows.Count; rowIndex++) //检验是否可进行业务操作
            {
                string itemNo = dgvDetail.DtSource.Rows[rowIndex]["item_no"].ToString().Trim();
                decimal realQty = SIString.TryDec(dgvDetail.DtSource.Rows[rowIndex]["real_qty"]);
                string combine_sta = SIString.TryStr(dgvDetail.DtSource.Rows[rowIndex]["combine_sta"]);
                string isStock = SIString.TryStr(dgvDetail.DtSource.Rows[rowIndex]["item_stock"]); //是否管理库存
                if (!string.IsNullOrEmpty(itemNo))
                {
                    // The discontinued check asks the database again instead of trusting the row,
                    // so an item discontinued after entry is still caught. The grid moves to the
                    // failing cell.
                    if (_itemInfoBll.IsItemNomal(GVar.BranchNo, itemNo) == "2")
                    {
                        dgvDetail.CurrentCell = dgvDetail["item_no", rowIndex];
                        MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                        return false;
                    }
                    // Stock is checked only on an outbound sheet ("出库"), and only for rows whose
                    // combine_sta is not "1" or "6" and whose item_stock is not "1". Inbound
                    // sheets are never checked.
                    if (cbbDbNo.SelectedItem.ToString().Trim().Equals("出库") && combine_sta != "1" && isStock != "1" && combine_sta != "6")
                    {
                        //强管控处理：判断当前实际库存是否足够;
                        if (_stockCtrl)
                        {
                            // Strong control: a quantity of 12 against stock of 10 stops the save.
                            // The grid moves to the quantity cell.
                            if (realQty > _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo))
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", rowIndex];
                                MsgBox.Show(string.Format("商品[{0}]库存量不足，不允许出库!", itemNo));
                                return false;
                            }
                        }
                        //弱管控处理：当系统参数stock_check＝“1”时才校验，如果不足给出提示
                        else if (_stockCheck)
                        {
                            // Weak control: the same shortage shows the stock to two decimals and
                            // moves to the cell, but the loop goes on and the save can still
                            // succeed.
                            decimal d_stock = _itemInfoBll.GetItemStock(GVar.BranchNo, itemNo);
                            if (realQty > d_stock)
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", rowIndex];
                                MsgBox.Show(string.Format("商品[{0}]库存量不足！[库存量为：{1}]", itemNo, d_stock.ToString("N2")));
                            }
                        }
                    }
                }
            }

            //判断单据上是否有捆绑商品(若为捆绑商品则显示各自的成份商品，单据集合中不保存捆绑商品)            
            DataTable dtSingleCompItem = dgvDetail.DtSource.Clone();
            bool isCombSta = false;
            List<string> dealedCombItemNos = new List<string>();//已经处理过的捆绑商品

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                string itemNo = SIString.TryStr(dr["item_no"]).Trim();
                decimal realQty = SIString.TryDec(dr["real_qty"]);
                string remarks = SIString.TryStr(dr["memo"]);
                decimal inPrice = SIString.TryDec(dr["valid_price"]);
                decimal salePrice = SIString.TryDec(dr["sale_price"]);

                ListParams p = new ListParams();
                p.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                // Bundle status is read from the item master, not from the row's combine_sta
                // column.
                DataTable dt = _itemInfoBll.Select(p);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow itemInfo = dt.Rows[0];
                    string combine_sta = SIString.TryStr(itemInfo["combine_sta"]);
                    if (combine_sta == "1")
                    {
                        isCombSta = true;
                        // Bundle codes are stored in lower case, and the removal loop below
                        // compares in lower case too, so differences in letter case still match.
                        dealedCombItemNos.Add(itemNo.ToLower());

                        BDItemCombsplitBll itemCompItemBll = new BDItemCombsplitBll();
                        ListParams splitItemParam = new ListParams();
                        splitItemParam.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, itemNo);
                        DataTable dtItemSpilt = itemCompItemBll.Select(splitItemParam);
                        if (dtItemSpilt != null && dtItemSpilt.Rows.Count > 0)
                        {
                            decimal totalQty = 0;
                            foreach (DataRow partRow in dtItemSpilt.Rows)
                            {
                                totalQty = totalQty + SIString.TryDec(partRow["item_qty"]);
                            }
                            // The bundle price is spread evenly over the component units. With
                            // components A×2 and B×3, totalQty is 5 and a 10.00 bundle gives 2.00
                            // per unit. For 4 bundles, A gets 8 units (16.00) and B gets 12 units
                            // (24.00), which adds up to the 40.00 of the bundle line.
                            decimal unitPrice = inPrice / totalQty;
                            decimal unitSalePrice = salePrice / totalQty;

                            foreach (DataRow drSplit in dtItemSpilt.Rows)
                            {
                                string singleItemNo = SIString.TryStr(drSplit["item_no"]);
                                decimal singleItemQty = SIString.TryDec(drSplit["item_qty"]);
                                DataTable dtSingleItem = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, singleItemNo, GPubClass.GetItemWhereModel());
                                if (dtSingleItem != null && dtSingleItem.Rows.Count > 0)
                                {
                                    DataRow singleItemInfo = dtSingleItem.Rows[0];
                                    // Component quantity is the bundle quantity times the
                                    // component quantity per bundle. purchaseSpec is made at least
                                    // 1 here but is not used in the row written below.
                                    decimal singleRealQty = realQty * singleItemQty;
                                    decimal purchaseSpec = SIString.TryDec(singleItemInfo["purchase_spec"]); //单品的进货计量系数
                                    if (purchaseSpec <= 0)
                                    {
                                        purchaseSpec = 1;
                                    }
                                    DataRow drComponent = dtSingleCompItem.NewRow();
                                    drComponent["item_no"] = singleItemInfo["item_no"];
                                    drComponent["item_subno"] = singleItemInfo["item_subno"];
                                    drComponent["item_name"] = singleItemInfo["item_name"];
                                    drComponent["unit_no"] = singleItemInfo["unit_no"];
                                    drComponent["real_qty"] = singleRealQty;
                                    drComponent["valid_price"] = unitPrice;
                                    drComponent["sub_amt"] = singleRealQty * unitPrice;
                                    drComponent["sale_price"] = unitSalePrice;
                                    drComponent["sale_money"] = singleRealQty * unitSalePrice;
                                    drComponent["memo"] = remarks; //备注
                                    dtSingleCompItem.Rows.Add(drComponent);
                                }
                            }
                        } //捆绑商品无明细,则不显示该商品
                    }
                }
            }

            //替换捆绑商品的显示
            if (isCombSta)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");

                //删除掉所有捆绑商品
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    // Rows are removed from the end toward the start, so each RemoveAt leaves the
                    // indexes still to visit unchanged.
                    for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string rowItemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        if (dealedCombItemNos.Contains(rowItemNo.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }

                // A component that is already on the sheet, or that comes from more than one
                // bundle, is merged into the existing row by the Select below. A component that is
                // not yet there is added as a new row with the split price.
                foreach (DataRow drComponent in dtSingleCompItem.Rows)
                {
                    string componentItemNo = drComponent["item_no"].ToString();

                    // Single quotes are doubled, so an item number that contains a quote still
                    // works in the DataTable filter.
                    DataRow[] drs = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", componentItemNo.Replace("'", "''")));
                    if (drs != null && drs.Length > 0)
                    {
                        // A component that is already on the sheet, or that comes from more than
                        // one bundle, is merged into one row. real_qty is added, and sub_amt
                        // and sale_money are recomputed from the row's prices.
                        decimal totalQty = SIString.TryDec(drs[0]["real_qty"]) + SIString.TryDec(drComponent["real_qty"]);
                        drs[0]["real_qty"] = totalQty; //数量相加
                        drs[0]["sub_amt"] = totalQty * SIString.TryDec(drs[0]["valid_price"]);
                        drs[0]["sale_money"] = totalQty * SIString.TryDec(drs[0]["sale_price"]);
                    }
                    else
                    {
                        DataRow dr = dgvDetail.DtSource.NewRow();
                        dr["item_no"] = drComponent["item_no"];
                        dr["item_subno"] = drComponent["item_subno"];
                        dr["item_name"] = drComponent["item_name"];
                        dr["unit_no"] = drComponent["unit_no"];
                        dr["real_qty"] = drComponent["real_qty"];
                        dr["valid_price"] = drComponent["valid_price"];
                        dr["sub_amt"] = drComponent["sub_amt"];
                        dr["sale_price"] = drComponent["sale_price"];
                        dr["sale_money"] = drComponent["sale_money"];
                        dr["memo"] = drComponent["memo"];
                        dgvDetail.DtSource.Rows.Add(dr);
                    }
                }
                dgvDetail.DtSource.AcceptChanges();
            }
            return true;
        }

        /// <summary>
        /// 获得单据主表实体数据
        /// </summary>
        /// <returns>实体数据</returns>
        protected override IEntity GetMasterEntityData()
        {
            // EndEdit commits a cell still being edited, so the values read below include the last
            // keystroke.
            dgvDetail.EndEdit(); //退出编辑模式
            dgvDetail.DtSource.AcceptChanges();

            t_im_sheet_master model;
            if (_sheetState == SheetState.New)
            {
                model = new t_im_sheet_master();

            }
            else
            {
                // An existing sheet updates the entity it was loaded from, which keeps its sheet
                // number and approval flag; a new sheet starts from a fresh entity.
                model = (t_im_sheet_master)_domainModel;
            }

            model.trans_no = _transNo.ToString(); //业务号
            // Index 0 (入库) becomes "+" and index 1 (出库) becomes "-", the reverse of the mapping in
            // InitSheetMaster.
            if (cbbDbNo.SelectedIndex == 0)
            { model.db_no = "+"; }//库别
            else
            { model.db_no = "-"; }
            model.branch_no = ucBranchNO.Value; //仓库编号
            model.supcust_no = ucSReason.Value;
            model.coin_no = "RMB";
            // An approval flag that is already set is kept; only an unset flag becomes "0".
            if (string.IsNullOrEmpty(model.approve_flag))
            {
                model.approve_flag = "0";
            }
            // Operator and time are written again on every save, so they show the last person to
            // save and when.
            model.oper_id = GOper.OperId;
            model.oper_date = System.DateTime.Now;
            model.order_man = ucscnOrderMan.Value; //经手人
            model.memo = txtMemo.Text.Trim();
            return model;
        }

        /// <summary>
        /// 获得单据明细表实体数据
        /// </summary>
        /// <returns>实体数据</returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_sheet_master meModel = (t_im_sheet_master)masterEntity;

            List<IEntity> list = new List<IEntity>();

            // sheet_amt is reset before the loop, so calling this again does not add the totals
            // twice. Rows 2 × 3.00 and 1 × 4.50 give 6.00 + 4.50 = 10.50.
            meModel.sheet_amt = 0;
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows without an item number are skipped, so a trailing blank row never becomes a
                // detail entity.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    t_im_sheet_detail model = new t_im_sheet_detail()
                    {
                        sheet_no = meModel.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"]),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString())
                    };
                    // sub_amt is recalculated from quantity and price instead of being copied from
                    // the grid, so the saved amount always equals real_qty × valid_price.
                    model.sub_amt = model.real_qty * model.valid_price;
                    meModel.sheet_amt += model.sub_amt;
                    list.Add(model);
                }

            }
            return list;
        }

        /// <summary>
        /// Adds the items picked in the selection dialog, each at quantity 0, after the same
        /// main-item, duplicate and discontinued checks as typed entry. It skips each refused item
        /// with a message and goes on to the next.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            //删除最后一条空白行
            if (dgvDetail.Rows.Count > 0 && dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            string itemNo = string.Empty;


            // Picked rows are taken from last to first, and each is added at the end of the table.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string itemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string unitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                decimal purPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                decimal salePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                decimal costPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["cost_price"].Value);
                string saleFlag = e.DataGridViewRows[i].Cells["sale_flag"].Value.ToString();
                string combSta = e.DataGridViewRows[i].Cells["combine_sta"].Value.ToString();
                string itemStock = e.DataGridViewRows[i].Cells["item_stock"].Value.ToString();


                string mainItemSaleFlag = string.Empty;
                // For a code that belongs to a main item, the main item's duplicate and
                // discontinued status is checked, and its details then replace the picked row's
                // values.
                string mainItemNo = GCommonBll.GetAutoItemNo(itemNo, out mainItemSaleFlag);
                if (!string.IsNullOrEmpty(mainItemNo))
                {
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", mainItemNo)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入",
                                               itemNo, mainItemNo, FindSameItem(mainItemNo, -1)));//在检索到的行中剔除本行，否则一定会被检索出来并提示记录已存在
                        continue;
                    }

                    if (mainItemSaleFlag.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", itemNo, mainItemNo));
                        continue;
                    }

                    DataTable dtTmp = _itemInfoBll.GetSingleInfoByBas(GVar.BranchNo, mainItemNo, GPubClass.GetItemWhereModel());
                    if (dtTmp != null && dtTmp.Rows.Count > 0)
                    {
                        DataRow dr = dtTmp.Rows[0];
                        mainItemNo = SIString.TryStr(dr["item_no"]);
                        itemSubNo = SIString.TryStr(dr["item_subno"]);
                        itemName = SIString.TryStr(dr["item_name"]);
                        unitNo = SIString.TryStr(dr["unit_no"]);
                        purPrice = SIString.TryDec(dr["price"]);
                        salePrice = SIString.TryDec(dr["sale_price"]);
                        costPrice = SIString.TryDec(dr["cost_price"]);
                        saleFlag = SIString.TryStr(dr["sale_flag"]);
                        combSta = SIString.TryStr(dr["combine_sta"]);
                        itemStock = SIString.TryStr(dr["item_stock"]);
                    }
                    else
                    {
                        // If the main item cannot be loaded, the picked item is used as it is, and
                        // the duplicate check below then looks at its own code.
                        mainItemNo = string.Empty;
                    }
                }
                if (string.IsNullOrEmpty(mainItemNo) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入",
                                       itemNo, FindSameItem(itemNo, -1)));//在检索到的行中剔除本行，否则一定会被检索出来并提示记录已存在
                    continue;
                }
                //传过来的是否淘汰进行判断
                if (saleFlag == "2")
                {
                    if (string.IsNullOrEmpty(mainItemNo))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                        continue;
                    }

                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, mainItemNo));
                    continue;
                }

                if (!string.IsNullOrEmpty(mainItemNo))
                {
                    itemNo = mainItemNo;
                }

                DataRow newDr = dgvDetail.DtSource.NewRow();
                newDr["item_no"] = itemNo;
                newDr["item_subno"] = itemSubNo;
                newDr["item_name"] = itemName;
                newDr["unit_no"] = unitNo;
                newDr["real_qty"] = 0;
                newDr["sale_price"] = salePrice;
                newDr["sub_amt"] = 0;
                // Same price rule as typed entry: cost price when above zero, otherwise purchase
                // price.
                newDr["valid_price"] = costPrice > 0 ? costPrice : purPrice;
                newDr["combine_sta"] = combSta;
                newDr["item_stock"] = itemStock;
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(newDr);
            }

            dgvDetail.DtSource.AcceptChanges();
            dgvDetail.DataBind();
            // Focus goes to the new last row only when exactly one item was picked, and that row
            // is weighed at once when a scale is attached and the item's GetSingleMeasureByWsm
            // value is "1".
            if (e.DataGridViewRows.Count == 1 && dgvDetail.Rows.Count > 0)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.Rows.Count - 1];
                if (BalanceFatory.Balance != BalanceType.None
                       && _itemInfoBll.GetSingleMeasureByWsm(GVar.BranchNo, dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
                {
                    this.btnWeight_Click(null, null);
                }
            }
        }

        /// <summary>
        /// 单据打印设置事件
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // The print data is rebuilt from the controls on each print, so it shows what is on
            // screen rather than what was last saved.
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetOO;
            _printInitData.PrintReportName = "库存调整单";//打印的报表名称 
            _printInitData.DgvCols = this.dgvDetail.ListColumn;//打印的报表的列 
            _printInitData.ParamterValues = new Dictionary<string, object>();//打印的报表中单据头的数据
            _printInitData.ParamterValues.Add("sheet_no", uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("work_date", uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("memo", txtMemo.Text);
            // The status text is "已保存" only in the Save state; every other state prints "已审核".
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("supcust_no", ucSReason.ObjName);
            _printInitData.ParamterValues.Add("db_no", cbbDbNo.Text);
            _printInitData.ParamterValues.Add("operator", ucscnOrderMan.ObjName);
            _printInitData.ParamterValues.Add("oper_id", (GOper.OperId + " " + GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", ucBranchNO.Value + " " + ucBranchNO.ObjName);
            OperatorBll op = new OperatorBll();
            t_sys_operator opModel = new t_sys_operator();
            // Maker and confirmer ids are looked up as operators and printed as "id name". An id
            // that has no operator record is printed as it is.
            opModel = op.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", opModel == null ? uctvOperId.Value : string.Format("{0} {1}", opModel.oper_id, opModel.oper_name));
            opModel = op.GetOperatorInfo(uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", opModel == null ? uctvConfirmMan.Value : string.Format("{0} {1}", opModel.oper_id, opModel.oper_name));
            PrintSheet2.PrintSheet(_printInitData); //打印操作 
        }

        /// <summary>
        /// 小票打印设置事件
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> list = new List<PrintString>();
            // Builds the receipt for the small ticket printer: a centred title, branch, direction
            // and time, then one line per detail row and a totals line. Each column is padded to
            // the widths set in PrintInfo.
            list.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            list.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            list.Add(new PrintString("分店仓库:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("方    式:" + cbbDbNo.Text, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("时    间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(list);
            string tail = string.Empty;
            string bhType = "0";//0显示自编码、其他显示货号
            try
            {
                // sheet_posprint "0", which is also the default and the value kept when the lookup
                // throws, prints the sub code on each line; any other value prints the item
                // number.
                bhType = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception)
            {
            }

            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                tail = string.Empty;
                string itemInfo = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                if (bhType == "0")
                {
                    itemInfo = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                tail += PrintString.PrintStrAlignEx(itemInfo, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                tail += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                tail += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                tail += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                list.Add(new PrintString(tail));
            }
            list.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            tail = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            tail += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // Totals come from DataTable.Compute over the whole table, so a row that is in the
            // table but filtered out of the grid view is still counted.
            tail += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            tail += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            list.Add(new PrintString(tail));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("业 务 员:"));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("验货签名:"));
            list.Add(new PrintString(string.Empty));
            return list;
        }

        private void txtMemo_Load(object sender, EventArgs e)
        {

        }
        #region 条件修改功能

        /// <summary>
        /// Bulk expression editing is limited to the quantity column, both as the column being
        /// edited and as the column that can be used in the expression.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            return new List<string>() { "real_qty" };
        }

        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string>() { "real_qty" };
        }

        protected override void frm_EditExprApplyBack(string editColName)
        {
            // After a bulk change, each grid row goes through the normal end-edit handler for the
            // edited column, so sub_amt is recalculated as if the user had typed the value.
            foreach (DataGridViewRow dr in dgvDetail.Rows)
            {
                DataGridViewCellEventArgs ev = new DataGridViewCellEventArgs(dgvDetail.Columns[editColName].Index,dr.Index);
                this.dgvDetail_CellEndEdit(dgvDetail, ev);
            }
        }


        /// <summary>
        /// 新增S3 20140423
        /// </summary>
        /// <param name="dtIn"></param>
        /// <returns></returns>
        protected override void NewImportS3(DataTable dtIn)
        {
            // A null or empty import table does nothing.
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }

            // All imported codes are loaded in one query with an IN list, and each line is then
            // matched against that result in memory.
            string whereStr = GenWhereIn(dtIn);

            t_bd_item_info_select model = GPubClass.GetItemWhereModel();
            model.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", whereStr);

            av = _itemInfoBll.GetItemInfoByBas(ucBranchNO.Value.Trim(), model);

            foreach (DataRow drTmp in dtIn.Rows)
            {
                string itemNo = drTmp["item_no"].ToString().Trim();
                decimal qty = SIString.TryDec(drTmp["qty"]);

                // A code that is already in _DtImprot has its quantity added and its amount
                // recalculated instead of getting a second row: 2 and then 3 of an item priced
                // 1.50 give 5 and 7.50.
                if (_DtImprot.Columns.Contains("real_qty")) //当前作业是否存在此商品,若存在数量累加
                {
                    DataRow[] drs = _DtImprot.Select(string.Format("item_no='{0}'", itemNo.Replace("'", "''")));
                    if (drs != null && drs.Length > 0) //当前作业已存在此商品
                    {
                        drs[0]["real_qty"] = SIString.TryDec(drs[0]["real_qty"]) + qty;  //数量累加
                        drs[0]["sub_amt"] = SIString.TryDec(drs[0]["real_qty"]) * SIString.TryDec(drs[0]["valid_price"]); //金额重算  
                        continue; //累加完数量直接退出循环 
                    }
                }

                DataRow[] ds = av.Select(string.Format("item_no='{0}'", itemNo.Replace("'", "''")));
                if (ds != null && ds.Length > 0)
                {
                    // Discontinued items (sale_flag "2") and items whose item_stock is "1" are
                    // written to _DtNotImport with the reason and left out.
                    string sale_flag = ds[0]["sale_flag"].ToString().Trim();
                    if (sale_flag == "2")
                    {
                        _DtNotImport.Rows.Add(itemNo, "商品为淘汰商品!");
                        continue;
                    }

                    if (ds[0]["item_stock"].ToString().Trim() == "1")
                    {
                        _DtNotImport.Rows.Add(itemNo, "商品不管理库存!");
                        continue;
                    }

                    DataRow newDr = _DtImprot.NewRow();
                    newDr["item_no"] = ds[0]["item_no"];
                    newDr["item_subno"] = ds[0]["item_subno"];
                    newDr["item_name"] = ds[0]["item_name"];
                    newDr["unit_no"] = ds[0]["unit_no"];
                    newDr["sale_price"] = ds[0]["sale_price"];
                    // Imported rows get the same price rule as typed entry, and their amount comes
                    // from the imported quantity: 4 × 2.00 = 8.00.
                    newDr["valid_price"] = SIString.TryDec(ds[0]["cost_price"]) > 0 ? ds[0]["cost_price"] : ds[0]["price"];
                    newDr["real_qty"] = qty;
                    newDr["sub_amt"] = qty * SIString.TryDec(newDr["valid_price"]);
                    newDr["memo"] = string.Empty;
                    newDr["combine_sta"] = ds[0]["combine_sta"];
                    newDr["item_stock"] = ds[0]["item_stock"];
                    _DtImprot.Rows.Add(newDr);
                }
                else
                {
                    // A code not found in the loaded items is reported as missing or discontinued.
                    _DtNotImport.Rows.Add(itemNo, "商品不存在或为淘汰商品！");
                }
            }
        }


        #endregion

        /// <summary>
        /// 出入库方式切换
        /// </summary>
        private void cbbDbNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps _OO_InOut in step with the combo: index 0 gives "+" and any other index gives
            // "-", the same signs GetMasterEntityData stores in db_no.
            if (cbbDbNo.SelectedIndex == 0)
            {
                _OO_InOut = "+";
                return;
            }
            _OO_InOut = "-";
        }

        /// <summary>
        /// Disposes the designer's component container before the base form cleans up its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header controls. The direction combo lists 入库 at index 0 and 出库 at index 1,
        /// which is the order that every "+"/"-" mapping in this class depends on; the branch
        /// picker is disabled, so the branch comes only from the loaded or default sheet.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbbDbNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucSReason = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucscnOrderMan = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucscnOrderMan);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.labelEx3);
            this.pnlMasterInfo.Controls.Add(this.ucSReason);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.labelEx2);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.cbbDbNo);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbbDbNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSReason, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucscnOrderMan, 0);
            // 
            // cbbDbNo
            // 
            this.cbbDbNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDbNo.FormattingEnabled = true;
            this.cbbDbNo.Items.AddRange(new object[] {
            "入库",
            "出库"});
            this.cbbDbNo.Location = new System.Drawing.Point(70, 80);
            this.cbbDbNo.Name = "cbbDbNo";
            this.cbbDbNo.Size = new System.Drawing.Size(150, 20);
            this.cbbDbNo.TabIndex = 1;
            this.cbbDbNo.SelectedIndexChanged += new System.EventHandler(this.cbbDbNo_SelectedIndexChanged);
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.CtlWidth = 440;
            this.uctlSheetNo.Enabled = false;
            this.uctlSheetNo.isReadOnly = false;
            this.uctlSheetNo.Location = new System.Drawing.Point(65, 26);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(450, 22);
            this.uctlSheetNo.TabIndex = 2;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(14, 33);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(53, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "单   号:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(14, 85);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(53, 12);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "方   式:";
            this.labelEx2.UserProperty = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 50;
            this.ucBranchNO.Ctl2Width = 90;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(7, 53);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BA;
            this.ucBranchNO.Size = new System.Drawing.Size(250, 23);
            this.ucBranchNO.TabIndex = 5;
            this.ucBranchNO.Title = "分店仓库:";
            this.ucBranchNO.Value = "";
            // 
            // ucSReason
            // 
            this.ucSReason.Ctl1Width = 60;
            this.ucSReason.Ctl2Width = 116;
            this.ucSReason.isButtonEnable = true;
            this.ucSReason.isEnable = true;
            this.ucSReason.IsValidate = true;
            this.ucSReason.Location = new System.Drawing.Point(231, 80);
            this.ucSReason.Name = "ucSReason";
            this.ucSReason.ObjName = "";
            this.ucSReason.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.OA;
            this.ucSReason.Size = new System.Drawing.Size(300, 23);
            this.ucSReason.TabIndex = 6;
            this.ucSReason.Title = "原   因:";
            this.ucSReason.Value = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(14, 112);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(53, 12);
            this.labelEx3.TabIndex = 8;
            this.labelEx3.Text = "备   注:";
            this.labelEx3.UserProperty = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.Enabled = false;
            this.uctvOperId.isReadOnly = false;
            this.uctvOperId.Location = new System.Drawing.Point(540, 26);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(191, 22);
            this.uctvOperId.TabIndex = 9;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.Enabled = false;
            this.uctvConfirmMan.isReadOnly = false;
            this.uctvConfirmMan.Location = new System.Drawing.Point(540, 80);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(188, 22);
            this.uctvConfirmMan.TabIndex = 10;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.Enabled = false;
            this.uctvOperDate.isReadOnly = false;
            this.uctvOperDate.Location = new System.Drawing.Point(540, 53);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(187, 22);
            this.uctvOperDate.TabIndex = 11;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.Enabled = false;
            this.uctvWorkDate.isReadOnly = false;
            this.uctvWorkDate.Location = new System.Drawing.Point(540, 107);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(188, 22);
            this.uctvWorkDate.TabIndex = 12;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(70, 106);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(440, 21);
            this.txtMemo.TabIndex = 113;
            // 
            // ucscnOrderMan
            // 
            this.ucscnOrderMan.Ctl1Width = 50;
            this.ucscnOrderMan.Ctl2Width = 90;
            this.ucscnOrderMan.isButtonEnable = true;
            this.ucscnOrderMan.isEnable = true;
            this.ucscnOrderMan.IsValidate = false;
            this.ucscnOrderMan.Location = new System.Drawing.Point(266, 52);
            this.ucscnOrderMan.Name = "ucscnOrderMan";
            this.ucscnOrderMan.ObjName = "";
            this.ucscnOrderMan.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.EA;
            this.ucscnOrderMan.Size = new System.Drawing.Size(250, 23);
            this.ucscnOrderMan.TabIndex = 114;
            this.ucscnOrderMan.Title = "经手人:";
            this.ucscnOrderMan.Value = "";
            // 
            // FrmSheetOO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetOO";
            this.Text = "库存调整单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
