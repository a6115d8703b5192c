/*
 * Runs a stock adjustment sheet form. The constructor reads system switches into _htSysVar, and
 * InitSheetMaster fills the header controls and the detail grid from a stored sheet or from
 * new-sheet defaults. The cell-edit, item-picker and import handlers add items to the grid's
 * DataTable after turning away retired, non-stock-managed or duplicate items. MasterDataValiad and
 * DetailDataValiad check the header, drop blank rows, test stock on outbound sheets and split
 * bundle items into their components. GetMasterEntityData and GetDetailEntityData then build
 * entities from the controls and rows, while the direction combo box maps index 0 (inbound) to "+"
 * and index 1 (outbound) to "-".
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
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetMD : FrmSheet
    {
        /// <summary>
        /// Builds an empty form for the MD transaction code; the sheet-number overload runs this
        /// constructor first.
        /// </summary>
        public FrmSheetMD()
        {
            // The transaction code goes into trans_no on new sheets and is passed to the item
            // input check and the item picker.
            _transNo = SheetTransNo.MD;
            _domainModel = new t_im_sheet_master();
            // _OOSheetMasterBll is already set here because field initializers run before the
            // constructor body, so _baseSheetBll and this form's own lookups share one instance.
            _baseSheetBll = _OOSheetMasterBll;
            // Each key is seeded with "0" before the table goes to GetSysParm, so the key exists
            // for the lookups below and in SetDetailSheetColumns even when no parameter sets it.
            _htSysVar.Add("stock_check", "0");
            _htSysVar.Add("stock_base_ctrl", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            GCommonBll.GetSysParm("000", _htSysVar);
            // Only the exact string "1" turns a switch on. _stockCheck makes a shortage a warning
            // in DetailDataValiad, and _stockCtrl makes it an error that stops validation.
            this._stockCheck = SIString.TryStr(_htSysVar["stock_check"]) == "1";
            this._stockCtrl = SIString.TryStr(_htSysVar["stock_base_ctrl"]) == "1";

            // Controls are created only after the system switches are read, so the switch values
            // are ready before any layout or data binding.
            InitializeComponent();

            lblAppr.Location = new Point(520, 10);
            _SkipAutoTransItemWhenImport = false;
        }

        /// <summary>
        /// Runs the parameterless constructor first and then records the sheet number to open.
        /// InitSheetMaster looks it up and falls back to a new sheet when no entity comes back.
        /// </summary>
        public FrmSheetMD(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        #region Setup

        /// <summary>
        /// OOSheetMasterBll
        /// </summary>
        private IMSheetMasterBll _OOSheetMasterBll = new IMSheetMasterBll();

        /// <summary>
        /// Item lookups used by cell editing, the picker callback, detail validation (status,
        /// stock, bundle data) and import.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();

        /// <summary>
        /// 库存检查
        /// </summary>
        private bool _stockCheck;

        /// <summary>
        /// 库存控制
        /// </summary>
        private bool _stockCtrl;
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        /// <summary>
        /// System switches keyed by parameter name, filled in the constructor;
        /// SetDetailSheetColumns reads the item_subno display switch from it.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();

        /// <summary>
        /// Defines the detail grid columns in display order. item_subno is created hidden and is
        /// shown only when branch_order_disp_item_subno reads as 1.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            List<DataColumnParm> dtColParms = new List<DataColumnParm>();

            dtColParms.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.LeftCenter, false, GlobalFormatType.String, PriceGrantType.None, true, false));
            DataColumnParm dcItemSubNo = new DataColumnParm("item_subno", "自编码", 80, AlignmentMethod.LeftCenter, false, GlobalFormatType.String, PriceGrantType.None, false, false, false);
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                dcItemSubNo.IsVisiable = true;
            }
            dtColParms.Add(dcItemSubNo);
            dtColParms.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.LeftCenter));
            dtColParms.Add(new DataColumnParm("unit_no", "单位", 60));
            dtColParms.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.RightCenter, true, GlobalFormatType.Qty, PriceGrantType.None, true, false));
            dtColParms.Add(new DataColumnParm("valid_price", "单价", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Price, PriceGrantType.Cost, true, true));
            // sub_amt carries the expression real_qty * valid_price, so 3 × 2.50 gives 7.50.
            // dgvDetail_CellEndEdit writes the same product when real_qty is edited.
            dtColParms.Add(new DataColumnParm("sub_amt", "金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.Money, PriceGrantType.Cost, true, true, true, "real_qty * valid_price"));
            dtColParms.Add(new DataColumnParm("sale_price", "售价", 80, AlignmentMethod.RightCenter, GlobalFormatType.Price, PriceGrantType.Sale, false));
            // sale_money carries the matching sale-side expression real_qty * sale_price under
            // PriceGrantType.Sale, while the cost columns use PriceGrantType.Cost.
            dtColParms.Add(new DataColumnParm("sale_money", "售价金额", 80, AlignmentMethod.RightCenter, true, GlobalFormatType.Money, PriceGrantType.Sale, true, true, true, "real_qty * sale_price", false));
            dtColParms.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.LeftCenter, false, GlobalFormatType.String, PriceGrantType.None, true, false, false));

            return dtColParms;
        }

        /// <summary>
        /// Loads the sheet named by _sheetNo and picks the form state. No entity gives New,
        /// approve_flag "1" gives Approve, and any other flag gives Modify. A new sheet gets a
        /// default master built locally, while _domainModel keeps the instance the constructor
        /// made.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_im_sheet_master result = _OOSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;

            if (result == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = result.sheet_no;
                // For example approve_flag "0" or an empty flag gives Modify, which leaves the
                // grid editable in cell selection mode.
                _sheetState = (result.approve_flag == "1") ? SheetState.Approve : SheetState.Modify;
                _domainModel = result;
            }

            switch (_sheetState)
            {
                case SheetState.New:
                    // The New case replaces the null lookup result with defaults: current
                    // operator, current time and Global.GVar.StockNo as the warehouse. The other
                    // two states keep the loaded entity, so result is non-null when the controls
                    // are bound below.
                    result = new t_im_sheet_master();
                    result.trans_no = _transNo.ToString();
                    result.oper_date = DateTime.Now;
                    result.oper_id = Global.GOper.OperId;
                    result.sheet_no = string.Empty;
                    result.confirm_man = "";
                    result.order_man = "";
                    result.work_date = null;
                    result.branch_no = Global.GVar.StockNo;
                    break;
                case SheetState.Modify:
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approve:
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            // SetSheetControlsState runs before the per-state blocks below, so those blocks set
            // the final state of the master panel.
            SetSheetControlsState();

            //已审核

            if (_sheetState == SheetState.Approve)
            {
                // The panel stays enabled for an approved sheet. SetControlState then locks its
                // inputs one by one: text boxes become read-only, and combo boxes and search
                // controls are disabled.
                this.pnlMasterInfo.Enabled = true;
                SetControlState(pnlMasterInfo);

            }

            //新单
            if (_sheetState == SheetState.New)
            {
                // A new sheet enables each header input the user fills in: warehouse, handler,
                // reason, direction and memo.
                this.pnlMasterInfo.Enabled = true;
                this.ucBranchNO.Enabled = true;
                this.ucscnOrderMan.Enabled = true;
                this.ucSReason.Enabled = true;
                this.cbbDbNo.Enabled = true;
                this.txtMemo.ReadOnly = false;
            }

            //加入非空值判断
            if (string.IsNullOrEmpty(result.sheet_no)) result.sheet_no = string.Empty;
            // branch_no and supcust_no are set to empty strings when null, because they are pushed
            // straight into RealValue below.
            if (string.IsNullOrEmpty(result.branch_no)) result.branch_no = string.Empty;
            if (string.IsNullOrEmpty(result.supcust_no)) result.supcust_no = string.Empty;

            this.uctlSheetNo.Value = result.sheet_no;
            this.ucBranchNO.RealValue = result.branch_no;
            // db_no "+" selects index 0 (inbound) and any other value selects index 1 (outbound).
            // A new sheet's defaults never set db_no, so it starts on outbound.
            this.cbbDbNo.SelectedIndex = SIString.TryStr(result.db_no).Equals("+") ? 0 : 1;
            this.ucSReason.RealValue = result.supcust_no;
            this.txtMemo.Text = result.memo;
            // oper_id, confirm_man and order_man are trimmed with no null guard, which is why the
            // New defaults set them to empty strings.
            this.uctvOperId.Value = result.oper_id.Trim();
            this.uctvOperDate.Value = result.oper_date.ToString();
            this.uctvConfirmMan.Value = result.confirm_man.Trim();
            this.uctvWorkDate.Value = result.work_date.ToString();
            this.ucscnOrderMan.RealValue = result.order_man.Trim();
            // For a new sheet the detail table is fetched with an empty sheet number, and
            // AddNewRow then appends a first blank line for entry.
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(result.sheet_no.Trim());

            if (_sheetState == SheetState.New)
                AddNewRow();

        }

        //循环已审核状态控件
        private void SetControlState(Control pControl)
        {
            // Walks a control tree. The node itself is locked first: a TextBoxEx becomes read-only
            // and a ComboBoxEx is disabled. A UCSearchCodeName child is disabled as a whole and
            // not descended into; every other child is visited the same way.
            if (pControl is TextBoxEx)
            {
                ((TextBoxEx)pControl).ReadOnly = true;
            }
            else if (pControl is ComboBoxEx)
            {
                ((ComboBoxEx)pControl).Enabled = false;
            }

            foreach (Control ctl in pControl.Controls)
            {
                if (ctl is UCSearchCodeName)
                {
                    ((UCSearchCodeName)ctl).Enabled = false;
                }
                else
                {
                    SetControlState(ctl);
                }
            }


        }

        /// <summary>
        /// 编辑明细事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after any detail cell edit, and header-row events with a negative index are
            // ignored. Header validation runs first; if it fails, the cell is restored from
            // _backUpData.
            if (e.RowIndex < 0)
            {
                return;
            }               
            DataGridViewColumn dgvColumn = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from DefaultView by the grid row index, so it follows the view's
            // order rather than the DataTable.Rows order.
            DataRowView row = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            _Msg = string.Empty;
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            // Only the item code columns and real_qty get special handling. Any other edited
            // column just falls through to marking the sheet changed and refreshing the totals.
            switch (dgvColumn.Name)
            {
                case "item_no":
                case "item_subno":
                    {
                        #region 1.商品编码 自编码 处理

                        string tmpItemNo = string.Empty;
                        string tmpItemSubno = string.Empty;
                        // An entered self-code must be unique in the sheet and must match an
                        // existing item. The lookup result serves only as that existence check,
                        // and the typed self-code itself goes on to CheckInput.
                        if (dgvColumn.Name == "item_subno")
                        {
                            //自编码录入也是商品编码
                            tmpItemSubno = SIString.TryStr(row[dgvColumn.Name]);
                            if (string.IsNullOrEmpty(tmpItemSubno)) //自编码不能为空，否则商品编码为空
                            {
                                tmpItemNo = string.Empty;
                            }
                            else
                            {
                                //检查是否有相同的商品编码
                                if (!this.FindSameItemSubNo(tmpItemSubno, e.RowIndex, ref _Msg))
                                {
                                    // On a duplicate self-code the old value goes back into the
                                    // cell, and the message from FindSameItemSubNo is shown if it
                                    // set one.
                                    row[dgvColumn.Name] = _backUpData.ToString();
                                    if (!string.IsNullOrEmpty(_Msg))
                                    {
                                        MsgBox.Show(_Msg);
                                    }
                                    return;
                                }

                                //获取商品编号
                                DataTable dtTemp = _itemInfoBll.GetItemNoByItemSubNo(tmpItemSubno);
                                if (dtTemp == null || dtTemp.Rows.Count == 0)
                                {
                                    string strMsg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", tmpItemSubno);
                                    System.Windows.Forms.MessageBox.Show(strMsg);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            tmpItemNo = SIString.TryStr(row[dgvColumn.Name]);
                        }

                      
                        // A null backup becomes an empty string, so the comparison below and later
                        // restores can call ToString on it.
                        if (_backUpData == null)//原始数据为空，转换
                        {
                            _backUpData = string.Empty;
                        }
                        //原始数据备份与新输入值对比
                        if (tmpItemNo.Trim() == _backUpData.ToString().Trim() && tmpItemSubno.Trim() == "") return;

                        // An unchanged item_no with no self-code has already returned above.
                        // Clearing both codes blanks every item field of the row, leaving an empty
                        // line that DetailDataValiad later removes.
                        if ((tmpItemNo == string.Empty) && (tmpItemSubno == string.Empty))
                        {
                            row["item_no"] = string.Empty;
                            row["item_subno"] = string.Empty;
                            row["item_name"] = string.Empty;
                            row["unit_no"] = string.Empty;
                            row["item_subno"] = string.Empty;
                            row["sale_price"] = 0;
                            row["orgi_price"] = 0;
                            row["valid_price"] = 0;
                            row["real_qty"] = 0;
                            row["memo"] = string.Empty;
                            row["sub_amt"] = 0;
                            row["combine_sta"] = string.Empty;//记录捆绑与否

                            row["item_stock"] = string.Empty;//记录商品库存状态
                            row.EndEdit();
                            return;
                        }

                        //检查输入的商品编码
                        if (dgvColumn.Name == "item_no")
                        {
                            // CheckInput gets the typed code and the transaction code and returns
                            // a code through its out parameter. When it returns false, the cell is
                            // cleared and the picker opens on the typed text, with FilterMode.None
                            // for item_no and FilterMode.Cls for a self-code.
                            if (!GPubClass.CheckInput(tmpItemNo.Trim(), _transNo.ToString(), out tmpItemNo))
                            {
                                //清空商品编码
                                row["item_no"] = string.Empty;
                                row.EndEdit();
                                //显示商品选择窗口
                                OpenFrmItemSelect(FilterMode.None, string.Empty, false, tmpItemNo.Trim());
                                return;

                            }
                        }
                        else
                        {
                            if (!GPubClass.CheckInput(tmpItemSubno.Trim(), _transNo.ToString(), out tmpItemSubno))//自编码输入，转换失败，显示商品选择  
                            {

                                row["item_subno"] = string.Empty;
                                row.EndEdit();
                                OpenFrmItemSelect(FilterMode.Cls, string.Empty, false, tmpItemSubno.Trim());
                                return;

                            }
                            // From here on, a self-code entry is handled exactly like an item
                            // code.
                            tmpItemNo = tmpItemSubno;
                        }


                        DataTable dt = null;
                        // When GetAutoItemNo returns a code, the lookup below uses that code
                        // instead of the typed one, so the row ends up holding that item's data
                        // and codes.
                        string itemNoMain = GCommonBll.GetAutoItemNo(tmpItemNo);//判断此编码是不是副商品 ，返回主商品，如果为空则不是副商品

                        if (!string.IsNullOrEmpty(itemNoMain)) //说明是副商品 
                        {
                            dt = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucBranchNO.Value, itemNoMain, GPubClass.GetItemWhereModel());
                        }
                        else //不是副商品，则继续正常商品编码
                        {
                            dt = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucBranchNO.Value, tmpItemNo, GPubClass.GetItemWhereModel());
                        }

                        // The first returned row supplies the item. Status "2" or item_stock "1"
                        // rejects the entry, and the message names both codes when a main item was
                        // found.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            DataRow drTemp = dt.Rows[0];

                            //判断商品为淘汰商品不允许此业务
                            if (SIString.TryStr(drTemp["status"]) == "2")
                            {
                                if (string.IsNullOrEmpty(itemNoMain))
                                {
                                    MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", tmpItemNo));
                                    return;
                                }
                                else
                                {
                                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", tmpItemNo, itemNoMain));
                                    return;
                                }
                            }

                            //不管理库存商品不允许调入操作
                            if (SIString.TryStr(drTemp["item_stock"]) == "1")
                            {
                                if (string.IsNullOrEmpty(itemNoMain))
                                {
                                    MsgBox.Show(string.Format("商品[{0}]不管理库存,不允许此操作!", tmpItemNo));
                                    return;
                                }
                                else
                                {
                                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不管理库存,不允许此操作!", tmpItemNo, itemNoMain));
                                    return;
                                }
                            }


                            // Duplicates are checked against the code that will actually be
                            // stored, which is the main item when there is one. FindSameItem
                            // returns a row number, and 0 means none; for example 3 means the item
                            // already sits on row 3.
                            int rowCount = 0;
                            string tmpMsg = string.Empty;
                            //主商品存在相同的则报错
                            if (string.IsNullOrEmpty(itemNoMain))
                            {
                                rowCount = this.FindSameItem(tmpItemNo, e.RowIndex); //检查是否有相同商品
                               
                                if (rowCount > 0)
                                {
                                    tmpMsg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", tmpItemNo, rowCount);
                                }
                            }
                            else
                            {  
                                rowCount = FindSameItem(itemNoMain, e.RowIndex);
                                if (rowCount > 0)
                                {
                                    tmpMsg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", tmpItemNo, itemNoMain, rowCount);
                                }
                            }

                            if (rowCount > 0)
                            {
                                // A duplicate puts the previous value back into the edited column
                                // only; other fields of the row are left as they were.
                                row[dgvColumn.Name] = _backUpData.ToString();
                                
                                MsgBox.Show(tmpMsg);
                                return;
                            }
                            else
                            {
                                // orgi_price and valid_price both start at the item's cost_price.
                                // Quantity and amount start at 0 until the user types a quantity.
                                row["item_no"] = drTemp["item_no"];
                                row["item_subno"] = drTemp["item_subno"];
                                row["item_name"] = drTemp["item_name"];
                                row["unit_no"] = drTemp["unit_no"];
                                row["sale_price"] = SIString.TryDec(drTemp["sale_price"]);
                                row["orgi_price"] = SIString.TryDec(drTemp["cost_price"]);
                                row["valid_price"] = SIString.TryDec(drTemp["cost_price"]);
                                row["real_qty"] = 0;
                                row["sub_amt"] = 0;
                                row["memo"] = string.Empty;
                                row["combine_sta"] = SIString.TryDec(drTemp["combine_sta"]);//记录捆绑状态
                                row["item_stock"] = SIString.TryDec(drTemp["item_stock"]);//记录商品库存状态
                                // Filling the last grid row appends a fresh blank row so entry can
                                // continue without an extra click.
                                if (e.RowIndex == dgvDetail.RowCount - 1)
                                {
                                    tlDetailList_AddNewRow(sender, null);
                                }

                                row.EndEdit();
                            }

                        }
                        else
                        {
                            // When no item matches, the cell goes back to the trimmed backup value
                            // and the message names the main item if one was resolved.
                            dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            if (!string.IsNullOrEmpty(itemNoMain))
                            {
                                MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", tmpItemNo, itemNoMain));
                            }
                            else
                            {
                                MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", tmpItemNo));

                            }                            

                        }

                        #endregion
                    }
                    break;

                case "real_qty"://数量
                    {
                        // Amount is quantity times cost price, e.g. real_qty 3 with valid_price
                        // 2.50 gives sub_amt 7.50.
                        row["sub_amt"] = (SIString.TryDec(row["real_qty"])) * SIString.TryDec(row["valid_price"]);
                        break;
                    }
            }
            // Paths that return early skip this. The rest mark the sheet changed, commit the row
            // edit and recompute the summary totals.
            this._isChange = true;
            row.EndEdit();
            dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
        }

        /// <summary>
        /// 基础验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // Runs before each detail cell edit and before the item picker opens. For an existing
            // sheet the record is fetched again, and work stops if it is gone.
            if (_sheetState == SheetState.Modify)//修改的情况下
            {
                t_im_sheet_master result = _OOSheetMasterBll.GetEntity(this.uctlSheetNo.Value.Trim()) as t_im_sheet_master;
                if (result == null)
                {
                    MsgBox.Show("当前单据不存在！");
                    return false;
                }
            }

            if (string.IsNullOrEmpty(SIString.TryStr(cbbDbNo.SelectedIndex)))
            {
                System.Windows.Forms.MessageBox.Show("请选择出入库方式！", AppInfo.AppName);
                return false;
            }

            // A warehouse is required because item lookups, stock queries and the picker all use
            // ucBranchNO.Value.
            if (string.IsNullOrEmpty(this.ucBranchNO.Value))
            {
                System.Windows.Forms.MessageBox.Show("请选择仓库！", AppInfo.AppName);
                return false;
            }

            return true;

        }

        /// <summary>
        /// 明细验证
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            // Validates and rewrites the detail table in place. It removes rows without item_no,
            // refuses an empty sheet, checks each row, and finally replaces bundle items with
            // their components.
            int ii = 0;
            bool isSetNonActive = false;

            //去掉商品编码为空的行
            while (ii < dgvDetail.DtSource.DefaultView.Count)
            {
                isSetNonActive = false;
                DataRowView drv = dgvDetail.DtSource.DefaultView[ii];

                //商品编码为空
                if (string.IsNullOrEmpty(drv["item_no"].ToString()))
                {
                    isSetNonActive = true;
                }
                // A deleted row leaves the DefaultView, so the index advances only when a row is
                // kept. With rows A, blank, B, the blank at index 1 is deleted and B moves to
                // index 1.
                if (isSetNonActive)
                {
                    //删除行
                    drv.Delete();
                }
                else
                {
                    ii = ii + 1;
                }
            }

            // Once blank rows are gone, an empty view means the sheet has no detail at all.
            if (dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                MsgBox.Show("单据明细不能为空，请输入明细！");
                return false;
            }

            AcceptChanges();

            int i = 0;

            string itemNo;
            decimal realQty;
            string CombSta;//捆绑状态
            string item_stock;//记录商品库存状态
            //验证要审核的单据明细                       
            for (i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {

                itemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                realQty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                CombSta = SIString.TryStr(dgvDetail.DtSource.Rows[i]["combine_sta"]);//记录捆绑状态
                item_stock = SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_stock"]);//记录商品库存状态

                if (!string.IsNullOrEmpty(itemNo))
                {
                    #region 淘汰商品不能调整
                    // IsItemNomal returning "0" blocks the row, and focus moves to its item_no
                    // cell first.
                    if (_itemInfoBll.IsItemNomal(Global.GVar.BranchNo, itemNo) == "0")
                    {
                        dgvDetail.CurrentCell = dgvDetail["item_no", i];
                        MsgBox.Show("商品[" + itemNo + "]为淘汰商品,不允许发生业务!");
                        return false;
                    }
                    #endregion

                    // A zero or negative quantity asks whether to delete the row. On OK the row is
                    // removed and committed, and i is stepped back so the row that slid into index
                    // i is still checked. Cancel stops validation.
                    if (realQty <= 0)
                    {
                        if (MsgBox.ShowOKCancel(string.Format("第[{1}]行商品[{0}] 数量小于或者等于0，是否删除？", itemNo, i + 1)) == DialogResult.OK)
                        {
                            //删除第i行
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                            dgvDetail.DtSource.AcceptChanges();
                            i--;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (this.cbbDbNo.SelectedItem.ToString().Trim().Equals("出库") && CombSta != "1" && item_stock != "1" && CombSta != "6")//商品为非捆绑,统销核算商品，判断库存量是否够
                    {
                        // Stock is checked only on outbound sheets, and not for combine_sta "1" or
                        // "6" or for item_stock "1". With _stockCtrl on, a shortage stops
                        // validation. With only _stockCheck on, the shortage and the stock figure
                        // are shown and validation carries on.
                        if (_stockCtrl)
                        {
                            // For example real_qty 5 against a stock of 4 fails, while 4 against 4
                            // passes.
                            if (realQty > _itemInfoBll.GetItemStock(this.ucBranchNO.Value, itemNo))
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                MsgBox.Show(string.Format("仓库[{0}]的商品[{1}]库存量不足，不允许出库!", this.ucBranchNO.Value, itemNo));
                                return false;
                            }
                        }
                        else if (_stockCheck)
                        {
                            decimal itemStock = _itemInfoBll.GetItemStock(this.ucBranchNO.Value, itemNo);
                            if (realQty > itemStock)
                            {
                                dgvDetail.CurrentCell = dgvDetail["real_qty", i];
                                MsgBox.Show(string.Format("仓库[{0}]的商品[{1}]库存量不足！[库存量为：{2}]", this.ucBranchNO.Value, itemNo, itemStock.ToString("N2")));
                            }
                        }
                    }

                }

            }



            #region 捆绑转换

            // dtTemp is an empty copy of the detail table's schema and collects the component
            // rows.
            DataTable dtTemp = dgvDetail.DtSource.Clone();

            //是否为捆绑商品
            bool isCombine = false;
            List<string> combineItems = new List<string>();
            // Each row's item is looked up again, and combine_sta "1" from that lookup marks a
            // bundle. Bundle codes are kept in lower case for the removal below.
            foreach (DataRow drv in dgvDetail.DtSource.Rows)
            {
                string sItemNo = SIString.TryStr(drv["item_no"]).Trim();
                decimal movepri_qty = SIString.TryDec(drv["real_qty"]);
                string remark = SIString.TryStr(drv["memo"]);
                decimal tmpPri = SIString.TryDec(drv["valid_price"]);
                decimal tmpPriSale = SIString.TryDec(drv["sale_price"]);

                ListParams dp = new ListParams();
                dp.Add("item_no", ComparOperators.Equal, ParamDataType.String, sItemNo);
                DataTable dtTmp = _itemInfoBll.Select(dp);
                if (dtTmp != null && dtTmp.Rows.Count > 0)
                {
                    DataRow dr1 = dtTmp.Rows[0];
                    string sCombsta = SIString.TryStr(dr1["combine_sta"]);
                    if (sCombsta == "1")
                    {
                        isCombine = true;
                        combineItems.Add(sItemNo.ToLower());

                        // The bundle's components come from BDItemCombsplitBll keyed by
                        // comb_item_no. Their item_qty values are summed to split the bundle's
                        // prices.
                        BDItemCombsplitBll bll = new BDItemCombsplitBll();
                        ListParams lp = new ListParams();
                        lp.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, sItemNo);
                        DataTable dt = bll.Select(lp);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            //成份商品总数量
                            decimal partDtlQty = 0;
                            foreach (DataRow item in dt.Rows)
                            {
                                partDtlQty = partDtlQty + SIString.TryDec(item["item_qty"]);
                            }

                            //总金额均分
                            decimal partDtlPri = tmpPri / partDtlQty;
                            decimal partDtlPriSale = tmpPriSale / partDtlQty;

                            foreach (DataRow item in dt.Rows)
                            {
                                string partItemNo = SIString.TryStr(item["item_no"]);
                                decimal itemQty = SIString.TryDec(item["item_qty"]);

                                //一个捆绑商品对应的一个成份商品
                                DataTable itemInfo = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucBranchNO.Value, partItemNo, GPubClass.GetItemWhereModel());
                                // A component whose item lookup returns no row is left out of
                                // dtTemp.
                                if (itemInfo != null && itemInfo.Rows.Count > 0)
                                {
                                    DataRow itemRow = itemInfo.Rows[0];
                                    // Component quantity is the bundle quantity times item_qty.
                                    // With 4 bundles in the example above, A gets 8 (sub_amt 80)
                                    // and B gets 4 (sub_amt 40), 120 in all, which equals 4 × 30.
                                    decimal tmpQty = movepri_qty * itemQty;
                                    decimal purchase_spec = SIString.TryDec(itemRow["purchase_spec"]);
                                    if (purchase_spec <= 0)
                                    {
                                        purchase_spec = 1;
                                    }

                                    //*采购数量用新的数量计算
                                    DataRow drow = dtTemp.NewRow();
                                    drow["item_no"] = itemRow["item_no"];
                                    drow["item_subno"] = itemRow["item_subno"];
                                    drow["item_name"] = itemRow["item_name"];
                                    drow["unit_no"] = itemRow["unit_no"];
                                    drow["real_qty"] = tmpQty;

                                    drow["valid_price"] = partDtlPri;
                                    drow["sub_amt"] = tmpQty * partDtlPri;

                                    drow["sale_price"] = partDtlPriSale;
                                    drow["sale_money"] = tmpQty * partDtlPriSale;

                                    drow["memo"] = remark;
                                    dtTemp.Rows.Add(drow);
                                }
                            }
                        }
                    }
                }
            }

            // Bundle rows are removed from the end backwards, so RemoveAt never shifts a row not
            // yet visited. Codes are compared in lower case to match combineItems.
            if (isCombine)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");

                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    for (int j = dgvDetail.DtSource.Rows.Count - 1; j >= 0; j--)
                    {
                        string rowItemNo = dgvDetail.DtSource.Rows[j]["item_no"].ToString().Trim();
                        if (combineItems.Contains(rowItemNo.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(j);
                        }
                    }

                    dgvDetail.DtSource.AcceptChanges();
                }

                //转换的成份商品如果在单据中已存在则合并数量
                foreach (DataRow dr in dtTemp.Rows)
                {
                    // A component already on the sheet only has its real_qty added to the first
                    // matching row; otherwise a new row is built from the component's fields.
                    // Single quotes in the code are doubled for the Select filter.
                    string mergeItemNo = dr["item_no"].ToString();
                    DataRow[] drs = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", mergeItemNo.Replace("'", "''")));
                    if (drs != null && drs.Length > 0)
                    {
                        decimal qty = SIString.TryDec(drs[0]["real_qty"]) + SIString.TryDec(dr["real_qty"]);
                        drs[0]["real_qty"] = qty;
                    }
                    else
                    {
                        DataRow drow = dgvDetail.DtSource.NewRow();
                        drow["item_no"] = dr["item_no"];
                        drow["item_subno"] = dr["item_subno"];
                        drow["item_name"] = dr["item_name"];
                        drow["unit_no"] = dr["unit_no"];
                        drow["real_qty"] = dr["real_qty"];
                        drow["valid_price"] = dr["valid_price"];
                        drow["sub_amt"] = dr["sub_amt"];
                        drow["sale_price"] = dr["sale_price"];
                        drow["sale_money"] = dr["sale_money"];
                        drow["memo"] = dr["memo"];
                        dgvDetail.DtSource.Rows.Add(drow);
                    }
                }

                // The rewritten table is committed so later reads see no pending row states.
                dgvDetail.DtSource.AcceptChanges();
            }
            #endregion

            return true;
        }

        /// <summary>
        /// 主表模型
        /// </summary>
        /// <returns></returns>
        protected override IEntity GetMasterEntityData()
        {
            // Ends any edit in progress and commits the table so the sum of sub_amt below uses
            // current values.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_im_sheet_master sheetInfo;
            //单号为空时新增
            if (_sheetState == SheetState.New)
            {
                // A new sheet gets a fresh entity; an existing one has its loaded _domainModel
                // updated in place.
                sheetInfo = new t_im_sheet_master();
            }
            else
            {
                sheetInfo = _domainModel as t_im_sheet_master;
            }
            sheetInfo.trans_no = _transNo.ToString();

            // Index 0 (inbound) maps to "+" and any other index to "-".
            // cbbDbNo_SelectedIndexChanged applies the same rule to _OO_InOut.
            if (cbbDbNo.SelectedIndex == 0) //出入库方式
                sheetInfo.db_no = "+";
            else
                sheetInfo.db_no = "-";
            sheetInfo.branch_no = ucBranchNO.Value; //对应商店
            // sheet_amt is the total of sub_amt, so rows of 7.50 and 12.00 give 19.50.
            sheetInfo.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")); //换算金额合计
            sheetInfo.supcust_no = ucSReason.Value;//原因
            sheetInfo.coin_no = "RMB";
            // An existing approve_flag is kept, and only an empty one becomes "0".
            if (string.IsNullOrEmpty(sheetInfo.approve_flag))//若为空则默认为0
            {
                sheetInfo.approve_flag = "0";
            }
            // The operator and date are overwritten with the current user and time on every call,
            // for an existing sheet too.
            sheetInfo.oper_id = Global.GOper.OperId;
            sheetInfo.oper_date = DateTime.Now;
            sheetInfo.order_man = ucscnOrderMan.Value;//经手人

            sheetInfo.memo = txtMemo.Text.Trim();

            return sheetInfo;
        }

        /// <summary>
        /// 明细模型
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <returns></returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Builds one detail entity for each table row with a non-empty item_no, in table
            // order, stamped with the master's sheet_no. Numeric fields are parsed with
            // SIString.TryDec.
            t_im_sheet_master m_entity = (t_im_sheet_master)masterEntity;
            List<IEntity> updateSheetGoods = new List<IEntity>();
            t_im_sheet_detail sheetDetail;

            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    sheetDetail = new t_im_sheet_detail
                    {
                        sheet_no = m_entity.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        sub_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sub_amt"].ToString()),
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"]),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString())
                    };

                    updateSheetGoods.Add(sheetDetail);
                }
            }
            return updateSheetGoods;
        }

        /// <summary>
        /// Opens the item picker only after header validation passes. The picker gets a master
        /// entity built from the current controls and the warehouse as Stock_no. Building that
        /// entity also updates _domainModel for an existing sheet, and picked items come back
        /// through tlDetailList_SelectItemsCallback.
        /// </summary>
        protected override void tlDetailList_AddItems(object sender, EventArgs e)
        {
            //验证当前数据合法性
            if (!MasterDataValiad())
            {
                return;
            }

            IEntity mEntity = GetMasterEntityData();
            FrmItemSelect itemSelect = null;
            string mCtrlStyle = string.Empty;
            itemSelect = new FrmItemSelect(_transNo, mEntity, FilterMode.None, string.Empty, false);
            itemSelect.Stock_no = ucBranchNO.Value;
            itemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(tlDetailList_SelectItemsCallback);//为类添加函数实例
            itemSelect.ShowDialog();
        }

        /// <summary>
        /// Adds picked items to the detail table. A trailing row with an empty item_no is removed
        /// first, so the new rows are not preceded by a blank line.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
                return;


            if (dgvDetail.Rows.Count > 0 && dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")//======> 这里不采用是新行的判断最后一行是因为编辑模式不一样时可能不会执行此事件;
            {
                dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
            }
            //加入是否为空的判断，以防止出现很多空行的问题
            AcceptChanges();
            string itemNo = string.Empty;
            // Picked rows are walked from last to first. An item is skipped with a message when
            // it, or its main item, is already on the sheet or is retired with status "2".
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string itemSubno = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string unitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                decimal priceNew = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);//售价
                decimal priceCost = SIString.TryDec(e.DataGridViewRows[i].Cells["cost_price"].Value);
                decimal priceOrgi = SIString.TryDec(e.DataGridViewRows[i].Cells["cost_price"].Value);
                string status = e.DataGridViewRows[i].Cells["status"].Value == DBNull.Value ? "" : SIString.TryStr(e.DataGridViewRows[i].Cells["status"].Value);
                string combine_sta = e.DataGridViewRows[i].Cells["combine_sta"].Value.ToString();
                string item_stock = e.DataGridViewRows[i].Cells["item_stock"].Value.ToString();

                #region 当添加副商品时

                string mainStatus = string.Empty;
                string itemNoMain = string.Empty;
                // A secondary code is replaced by its main item, whose data overrides the picked
                // values. If the main item's lookup returns nothing, itemNoMain is cleared and the
                // picked item is used as is.
                itemNoMain = GCommonBll.GetAutoItemNo(itemNo, out mainStatus);

                if (!string.IsNullOrEmpty(itemNoMain)) //说明是副商品 
                {
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNoMain)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo, itemNoMain, FindSameItem(itemNoMain, -1)));
                        continue;
                    }

                    if (mainStatus.Trim() == "2")
                    {

                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", itemNo, itemNoMain));
                        continue;
                    }

                    DataTable dtTemp = _itemInfoBll.GetSingleInfoByOO(Global.GVar.BranchNo, ucBranchNO.Value, itemNoMain, GPubClass.GetItemWhereModel());
                    if (dtTemp != null && dtTemp.Rows.Count > 0)
                    {
                        DataRow drTemp = dtTemp.Rows[0];
                        itemNoMain = SIString.TryStr(drTemp["item_no"]);
                        itemSubno = SIString.TryStr(drTemp["item_subno"]);
                        itemName = SIString.TryStr(drTemp["item_name"]);
                        unitNo = SIString.TryStr(drTemp["unit_no"]);
                        priceNew = SIString.TryDec(drTemp["sale_price"]);
                        priceCost = SIString.TryDec(drTemp["cost_price"]);
                        priceOrgi = SIString.TryDec(drTemp["cost_price"]);
                        status = SIString.TryStr(drTemp["status"]);
                        combine_sta = SIString.TryStr(drTemp["combine_sta"]);//记录捆绑状态
                        item_stock = SIString.TryStr(drTemp["item_stock"]);//记录商品库存状态
                    }
                    else //没有商品
                    {
                        itemNoMain = string.Empty;
                    }
                }
                #endregion


                // The plain duplicate test applies only when no main item took over, because the
                // main item case was tested above.
                if (string.IsNullOrEmpty(itemNoMain) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo)).Length > 0)
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", itemNo, FindSameItem(itemNo, -1)));
                    continue;
                }

                if (status == "2")
                {
                    if (string.IsNullOrEmpty(itemNoMain))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                        continue;
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, itemNoMain));
                        continue;
                    }
                }

                //判断添加副商品时，如果是副商品则显示出主商品，否则将显示出副商品
                if (!string.IsNullOrEmpty(itemNoMain))
                {
                    itemNo = itemNoMain;
                }

                // New rows start with quantity and amount at 0, and both orgi_price and
                // valid_price take the cost price.
                DataRow drow = dgvDetail.DtSource.NewRow();
                drow["item_no"] = itemNo;
                drow["item_subno"] = itemSubno;
                drow["item_name"] = itemName;
                drow["unit_no"] = unitNo;
                drow["real_qty"] = 0;

                drow["sale_price"] = priceNew;
                drow["sub_amt"] = 0;
                drow["orgi_price"] = priceOrgi;
                drow["valid_price"] = priceCost;
                drow["combine_sta"] = combine_sta;//捆绑状态
                drow["item_stock"] = item_stock;//商品库存状态
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(drow);
            }
            // All rows added in this pass are committed together.
            dgvDetail.DtSource.AcceptChanges();
        }

        #region 打印小票
        /// <summary>
        /// Builds the receipt text: title, header fields, a column header from GPrinter, one line
        /// per detail row and a totals line, each padded to the Device.PrintInfo widths.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> list = new List<PrintString>();
            list.Add(new PrintString(this.Text, Device.PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            list.Add(new PrintString("".PadLeft(Device.PrintInfo.PrtLen, '-')));
            list.Add(new PrintString("分店仓库:" + ucBranchNO.ObjName, Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("方    式:" + cbbDbNo.Text, Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), Device.PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            GPrinter.GetDetailTitle(list);

            string strLine = string.Empty;
            string sPrintItemNo = "0";
            try
            {
                // sheet_posprint "0" prints item_subno/name and any other value prints
                // item_no/name. If reading the parameter throws, the default "0" stays.
                sPrintItemNo = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                strLine = string.Empty;
                string itemNo = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                if (sPrintItemNo == "0")
                {
                    itemNo = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }
                // Each line puts the item text, price, quantity and amount in fixed columns of
                // ItemLen, PrcLen, QtyLen and CntLen characters.
                strLine = PrintString.PrintStrAlignEx(itemNo, Device.PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                strLine += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), Device.PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                strLine += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), Device.PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                strLine += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), Device.PrintInfo.CntLen, ContentAlignment.MiddleRight);
                list.Add(new PrintString(strLine));

            }


            list.Add(new PrintString("".PadLeft(Device.PrintInfo.PrtLen, '-')));
            strLine = PrintString.PrintStrAlignEx("合计:", Device.PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            strLine += PrintString.PrintStrAlignEx(string.Empty, Device.PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // Totals are computed over the whole table with DataTable.Compute and printed with two
            // decimals.
            strLine += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), Device.PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            strLine += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), Device.PrintInfo.CntLen, ContentAlignment.MiddleRight);
            list.Add(new PrintString(strLine));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("业 务 员:"));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("验货签名:"));
            list.Add(new PrintString(string.Empty));
            return list;
        }

        #endregion

        private void txtMemo_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 单据中可以编辑的列数据
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprEditCol()
        {
            // Only real_qty is offered for expression editing.
            return new List<string>() { "real_qty" };
        }

        /// <summary>
        /// 单据中可以编辑的列数据
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetEditExprCanUseCol()
        {
            // Uses the same single column as GetEditExprEditCol.
            return new List<string>() { "real_qty" };
        }
        /// <summary>
        /// Merges an import table of item_no and qty into _DtImprot. Each input row either adds to
        /// an existing import row, is rejected into _DtNotImport with a reason, or becomes a new
        /// row.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }

            // Every imported item is fetched in one query for the chosen warehouse. The IN list
            // from dtIn is matched against trimmed item_no values, and _DtPreItem is replaced on
            // each call.
            string itemNoWhere = GenWhereIn(dtIn);

            t_bd_item_info_select whereModel = GPubClass.GetItemWhereModel();
            whereModel.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", itemNoWhere);
            this._DtPreItem = _itemInfoBll.GetItemInfoByBas(this.ucBranchNO.Value.Trim(), whereModel);

            string itemNo;
            decimal Qty;

            DataRow[] rows;
            string status;

            DataRow dr;
            foreach (DataRow drIn in dtIn.Rows)
            {
                itemNo = drIn["item_no"].ToString().Trim();
                Qty = SIString.TryDec(drIn["qty"]);
                //导入已经 存在的商品，数量累加
                if (this._DtImprot.Columns.Contains("real_qty"))
                {
                    // An item that was already imported has its quantity added: 3 and then 2 gives
                    // 5, and sub_amt is recomputed as 5 × valid_price.
                    rows = this._DtImprot.Select(string.Format("item_no='{0}'", itemNo));
                    if (rows != null && rows.Length > 0)
                    {
                        rows[0]["real_qty"] = SIString.TryDec(rows[0]["real_qty"]) + Qty;
                        rows[0]["sub_amt"] = SIString.TryDec(rows[0]["real_qty"]) * SIString.TryDec(rows[0]["valid_price"]);
                        continue;
                    }
                }

                // An item missing from the fetched set, retired (status "2") or not stock-managed
                // (item_stock "1") is recorded in _DtNotImport with its code and message.
                rows = _DtPreItem.Select(string.Format("item_no='{0}'", itemNo));
                if (rows == null || rows.Length < 1)
                {
                    _DtNotImport.Rows.Add(new object[] { itemNo, "商品不存在或为淘汰商品！" });
                    continue;
                }
                else//找到数据
                {
                    status = rows[0]["status"].ToString().Trim(); //1 正常 2淘汰
                    //商品为淘汰
                    if (status == "2")
                    {
                        _DtNotImport.Rows.Add(new object[] { itemNo, "商品为淘汰商品!" });
                        continue;
                    }

                    //不管理库存商品不允许录入单据,
                    if (rows[0]["item_stock"].ToString().Trim() == "1")
                    {
                        _DtNotImport.Rows.Add(new object[] { itemNo, "商品不管理库存!" });
                        continue;
                    }

                    // New import rows take cost_price for both orgi_price and valid_price, as
                    // manual entry does.
                    dr = _DtImprot.NewRow();

                    dr["item_no"] = rows[0]["item_no"];
                    dr["item_subno"] = rows[0]["item_subno"];
                    dr["item_name"] = rows[0]["item_name"];
                    dr["unit_no"] = rows[0]["unit_no"];
                    dr["sale_price"] = rows[0]["sale_price"];

                    dr["orgi_price"] = rows[0]["cost_price"];
                    dr["valid_price"] = rows[0]["cost_price"];

                    dr["real_qty"] = Qty;
                    dr["sub_amt"] = Qty * SIString.TryDec(dr["valid_price"]);
                    dr["memo"] = string.Empty;
                    dr["combine_sta"] = rows[0]["combine_sta"];//记录捆绑状态
                    dr["item_stock"] = rows[0]["item_stock"];//商品库存状态
                    _DtImprot.Rows.Add(dr);
                }

            }

        }

        /// <summary>
        /// Prints through PrintSheet2 with the SheetOO line layout and no report file. The header
        /// fields and the whole detail table go in as named parameters.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            //如果选择报表设计器 model 路径为报表文件名称如：20130618145829820010001.rdlc
            _printInitData.PrintReportFileName = "";
            //行打印单
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetOO;
            //传递打印参数
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("ItemTable", dgvDetail.DtSource);
            parameters.Add("sheet_no", uctlSheetNo.Value);
            parameters.Add("branch_name", ucBranchNO.ObjName);
            parameters.Add("type", cbbDbNo.Text);
            parameters.Add("reson", ucSReason.ObjName);
            parameters.Add("memo", txtMemo.Text);
            //将传递到报表的参数放在这里
            parameters.Add("print_title", "库存调整单");
            parameters.Add("operatorName", uctvOperId.Value);
            // Dates are parsed back from the view text with DateTime.Now passed as the default, so
            // a date that is missing or not set prints as the current time.
            parameters.Add("oper_date", SIString.TryDateTime(uctvOperDate.Value, DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
            parameters.Add("confirm_man", uctvConfirmMan.Value);
            parameters.Add("work_date", SIString.TryDateTime(uctvWorkDate.Value, DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
            // Any state other than Save is printed as approved.
            parameters.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues = parameters;
            PrintSheet2.PrintSheet(_printInitData);
        }

        /// <summary>
        /// Keeps _OO_InOut in step with the direction combo box: index 0 gives "+" and any other
        /// index gives "-".
        /// </summary>
        private void cbbDbNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbDbNo.SelectedIndex == 0)
            {
                _OO_InOut = "+";
            }
            else
            {
                _OO_InOut = "-";
            }
        }

        #endregion

    }
}
