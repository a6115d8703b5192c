/*
 * Handles a transfer-receipt sheet (trans type DI), where goods arrive at the in-branch ucBranchNO
 * from the out-branch ucOutBranch. The constructor seeds system-parameter defaults into _htSysVar
 * and reads the stored values. The FrmSheet overrides then carry the data: InitSheetMaster loads
 * or creates the master record and fills the header, and dgvDetail_CellEndEdit looks up items and
 * fills grid rows as codes are typed. MasterDataValiad and DetailDataValiad check the sheet, and
 * GetMasterEntityData and GetDetailEntityData turn the controls and the grid into entities. When
 * dm_qty_contrl is "1", receipt must follow an original voucher, so adding, importing, scanning,
 * deleting and editing codes, quantities or prices are refused. DetailDataValiad also replaces
 * bundled items with their component rows.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.Drawing;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetDI : FrmSheet
    {
        /// <summary>
        /// The same instance is assigned to _baseSheetBll in the constructor, so base-class sheet
        /// loading and this form's voucher checks go through one object.
        /// </summary>
        private IMSheetMasterBll _iMSheetMasterBll = new IMSheetMasterBll();
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        private BDBranchInfoBll _branchInfoBll=new BDBranchInfoBll();
        /// <summary>
        /// Parameter switches are compared with .Equals("1") against the string "1". The int
        /// default 0 of dm_qty_contrl, or any non-string value, therefore counts as switched off.
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        ///  构造
        /// </summary>
        public FrmSheetDI()
        {
            // These base fields are set before InitializeComponent and before any override runs.
            // They give the base the transaction type, the master entity instance and the BLL used
            // for GetDataBySheetNo.
            _transNo = SheetTransNo.DI;
            _domainModel = new t_im_sheet_master();
            _baseSheetBll = _iMSheetMasterBll;
            // Every key is added before GetSysParm so it exists when read later. A Hashtable
            // returns null for a missing key, and the later _htSysVar[...].Equals calls would then
            // throw.
            _htSysVar.Add("dm_qty_contrl", 0);
            _htSysVar.Add("dm_import_once", "0");
            _htSysVar.Add("delivery_order", "0");
            // InitSheetMaster adds this number of days to today when a sheet has no pay_date.
            _htSysVar.Add("sh_def_pay_date", 10); //结算日期
            // SetDetailSheetColumns makes the item_subno column visible only when this value
            // converts to 1.
            _htSysVar.Add("branch_order_disp_item_subno", "0"); //支店「要求」显示「商品的自编码」　

            //读取系统变量值
            GCommonBll.GetSysParm("000", _htSysVar);
            _SkipAutoTransItemWhenImport = false;
            InitializeComponent();
        }

        /// <summary>
        /// Used to open an existing sheet. It chains to the default constructor for all setup and
        /// then stores the number that InitSheetMaster looks up. A number with no stored record
        /// makes the form treat the sheet as New.
        /// </summary>
        public FrmSheetDI(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        #region "重载实现"
        /// <summary>
        /// 初始化主数据控件
        /// </summary>
        protected override void InitMasterComponent()
        {
            // Removing the handler before adding it keeps exactly one subscription even if
            // InitMasterComponent runs more than once. Without the -=, each selection would run
            // ucOrder_ButtonClick once per call.
            ucVoucherNo.SelectRetBack -= new UCSearchCode.ControlClick(ucOrder_ButtonClick);
            ucVoucherNo.SelectRetBack += new UCSearchCode.ControlClick(ucOrder_ButtonClick);//订单号
            ucOutBranch.ButtonClick -= new UCSearchCodeName.ControlClick(ucOutBranch_ButtonClick);
            ucOutBranch.ButtonClick += new UCSearchCodeName.ControlClick(ucOutBranch_ButtonClick);//调出分店
        }
        /// <summary>
        /// 设置供应商相关控件
        /// </summary>
        /// <param name="supplyNo"></param>
        protected override void SetSupplyValue(string supplyNo)
        {
            // On this sheet the supplier value of the base class is written into the out-branch
            // control.
            ucOutBranch.RealValue = supplyNo;
        }

        /// <summary>
        /// 订单控件，回填支店（只有一项时），以及商品明细
        /// </summary>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            ///订单号只能引入一次
            if (_htSysVar["dm_import_once"].Equals("1"))
            {
                // The trimmed voucher and the current _sheetNo are passed to ExistsVoucherNo. A
                // true result empties the detail grid and stops the import before any header field
                // is copied.
                if (_iMSheetMasterBll.ExistsVoucherNo(ucVoucherNo.Value.Trim(), _sheetNo))
                {
                    MsgBox.Show("原始单号只能被引入一次");
                    dgvDetail.DtSource.Rows.Clear();
                    return;
                }
            }
            // The voucher is loaded through the same master BLL as the sheet itself. A null
            // result, such as an unknown voucher number, leaves the header and grid as they were.
            t_im_sheet_master masterModel = _iMSheetMasterBll.GetEntity(ucVoucherNo.Value) as t_im_sheet_master;
            if (masterModel != null)
            {
                // Only a branch number longer than three characters is copied, cut to its first
                // three. For example, "00102" becomes "001". A branch of three characters or fewer
                // is not copied at all.
                if (masterModel.branch_no != null && SIString.TryStr(masterModel.branch_no).Length > 3)
                {
                    ucOutBranch.RealValue = masterModel.branch_no.Substring(0, 3);
                }
                #region 数量控制中控制
                // Under quantity control the out-branch stays fixed to the value taken from the
                // voucher, and its text and button are both disabled.
                if (_htSysVar["dm_qty_contrl"].Equals("1"))
                {
                    ucOutBranch.isEnable = false;
                    ucOutBranch.isButtonEnable = false;
                }
                #endregion
                ucConsigner.RealValue = masterModel.order_man;
                txtMemo.Text = masterModel.memo;
                // The grid is replaced with the voucher's detail lines for the current branch
                // GVar.BranchNo. A voucher with an empty sheet_no keeps the current grid.
                if (!string.IsNullOrEmpty(masterModel.sheet_no))
                    dgvDetail.DataSource = _iMSheetMasterBll.GetDetailsBySheetNo1(masterModel.sheet_no, GVar.BranchNo);
            }
        }

        /// <summary>
        /// 点击调出分店的按钮
        /// </summary>
        private void ucOutBranch_ButtonClick(object sender, EventArgs e)
        {
            ///数量控制中控制
            if (_htSysVar["dm_qty_contrl"].Equals("1") && string.IsNullOrEmpty(ucVoucherNo.Value.Trim()) && ucOutBranch.Value!="" && _sheetState==SheetState.New)
            {
                // All four conditions must hold: quantity control is on, no voucher is chosen, an
                // out-branch was picked and the sheet is New. The manual choice is then undone. On
                // a Read or Check sheet the chosen branch is kept.
                ucOutBranch.RealValue = string.Empty;
                MsgBox.Show("必须按调出单收货，请先选择原单号！");
            }

        }

        /// <summary>
        /// 设置详细信息表格列信息
        /// </summary>
        /// <returns></returns>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            // Columns are added in display order. Their names must match the DataTable columns
            // used by CellEndEdit, the item-select callback, the import and the entity builders,
            // or those row assignments fail.
            List<DataColumnParm> list = new List<DataColumnParm>();
            //顺序：列名，显示标题，列宽，对齐，是否隐藏，格式化类型，价格权限，不为空（输入），不能为负（输入），求和
            list.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Center, false, GlobalFormatType.TextType, PriceGrantType.None, true, false, true));
            DataColumnParm dcSubno = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Center, false, GlobalFormatType.TextType, PriceGrantType.None, false, false, false);
            // TryInt on the parameter means a value such as "1" or 1 both turn the subno column
            // visible. Any other value leaves the visibility given by the constructor argument.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                dcSubno.IsVisiable = true;
            }
            list.Add(dcSubno);
            list.Add(new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Center, true, true));
            list.Add(new DataColumnParm("unit_no", "单位", 40, true));
            list.Add(new DataColumnParm("purchase_spec", "进货规格", 70, AlignmentMethod.Center, true));
            list.Add(new DataColumnParm("item_size", "商品规格", 70, AlignmentMethod.Center, true));
            list.Add(new DataColumnParm("large_qty", "箱数", 60, AlignmentMethod.Right, true, GlobalFormatType.IntType, PriceGrantType.None, true, false, true));
            list.Add(new DataColumnParm("real_qty", "数量", 60, AlignmentMethod.Right, true, GlobalFormatType.IntType, PriceGrantType.None, true, false, true));
            list.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Right, false, GlobalFormatType.MoneyType, PriceGrantType.PurchasePrice, true, false, true));
            // sub_amt and the two sale columns are the computed amounts that CellEndEdit and the
            // import keep equal to quantity times price.
            list.Add(new DataColumnParm("sub_amt", "金额", 80, AlignmentMethod.Right, true, GlobalFormatType.AmtType, PriceGrantType.PurchasePrice, true, true, true));

            // Every fill path shown writes orgi_price from the item's scheme_price column, never
            // from valid_price.
            list.Add(new DataColumnParm("orgi_price", "配送价", 100, AlignmentMethod.Right, false, GlobalFormatType.AmtType, PriceGrantType.DeliveryPrice, true, true, false));
            list.Add(new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Right, false, GlobalFormatType.AmtType, PriceGrantType.SalePrice, false, true, false));
            list.Add(new DataColumnParm("sale_amt", "零售金额", 80, AlignmentMethod.Right, true, GlobalFormatType.AmtType, PriceGrantType.SalePrice, false, true, false));
            list.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Center, false, GlobalFormatType.TextType, PriceGrantType.None, true, false, false));
            return list;
        }

        /// <summary>
        /// The state comes from the stored record. No record means New, approve_flag "1" means
        /// Check, and anything else means Read. The controls are then enabled for that state, the
        /// header is filled and the details are loaded.
        /// </summary>
        protected override void InitSheetMaster()
        {
            #region 单据
            t_im_sheet_master masterModel = _iMSheetMasterBll.GetEntity(_sheetNo) as t_im_sheet_master;

            if (masterModel == null)
            {
                _sheetState = SheetState.New;
            }
            else //SheetState为审核或者读取
            {
                _sheetNo = masterModel.sheet_no;
                // Only the exact string "1" marks approval. A null, empty or "0" flag gives Read,
                // which leaves the grid editable.
                _sheetState = masterModel.approve_flag == "1" ? SheetState.Check : SheetState.Read;
                // The loaded entity becomes _domainModel, so GetMasterEntityData updates this same
                // object for non-new sheets.
                _domainModel = masterModel;
            }
            #region 新增
            switch (_sheetState)
            {
                case SheetState.New:
                    // A new sheet gets a fresh entity with defaults and an empty sheet_no. The
                    // trimmed empty string is then what GetDataBySheetNo receives below.
                    masterModel = new t_im_sheet_master();
                    //交易号
                    masterModel.trans_no = _transNo.ToString();
                    //做单日期
                    masterModel.oper_date = DateTime.Now;
                    //操作人
                    masterModel.oper_id = GOper.OperId;
                    //单号
                    masterModel.sheet_no = string.Empty;
                    //审核人
                    masterModel.confirm_man = "";
                    //审核日期
                    masterModel.work_date = null;
                    // The receiving branch defaults to the current stock location.
                    masterModel.d_branch_no = GVar.StockNo;

                    //原始单号
                    ucVoucherNo.isEnable = false;
                    ucVoucherNo.isButtonEnable = true;
                    //调出分店
                    ucOutBranch.isEnable = true;
                    ucOutBranch.isButtonEnable = true;
                    break;
                case SheetState.Read:
                    // Read sheets stay editable cell by cell, and only the voucher text is locked.
                    // Check sheets disable the whole header panel and make the grid read-only with
                    // full-row selection.
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    ucVoucherNo.isEnable = false;
                    ucVoucherNo.isButtonEnable = true;
                    break;
                case SheetState.Check:
                    pnlMasterInfo.Enabled = false;
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
                default:
                    break;
            }
            // This runs after _sheetState and the per-state control flags are final, so it sees
            // the resolved state.
            SetSheetControlsState();
            #endregion
            // Null strings are turned into empty strings so that the Trim on sheet_no below and
            // the control assignments never meet null.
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
            //如果付货款日期为空,默认当前日期加结算天数
            if (!masterModel.pay_date.HasValue)
            {
                // With the default of 10 days, a sheet opened without pay_date gets today plus 10
                // days.
                int deaultDate = SIString.TryInt(_htSysVar["sh_def_pay_date"]);
                masterModel.pay_date = DateTime.Today.AddDays(deaultDate);
            }
            uctlSheetNo.Value = masterModel.sheet_no;
            ucOutBranch.RealValue = masterModel.branch_no;
            ucBranchNO.RealValue = masterModel.d_branch_no;
            ucConsigner.Value = masterModel.order_man;//送货员
            ucConsigner.RealValue = masterModel.order_man;//送货员
            ucVoucherNo.Value = masterModel.voucher_no;
            txtMemo.Text = masterModel.memo;
            uctvOperId.Value = masterModel.oper_id;
            // work_date is nullable. ToString on an empty DateTime? yields an empty string, which
            // matches the empty check in tlMain_Print.
            uctvOperDate.Value = masterModel.oper_date.ToString();
            uctvConfirmMan.Value = masterModel.confirm_man;
            uctvWorkDate.Value = masterModel.work_date.ToString();

            #region 数量控制
            if (_htSysVar["dm_qty_contrl"].Equals("1"))
            {
                // This disables tlDetailList.Items[2] under quantity control. The index is
                // positional, so reordering that toolbar changes which button is disabled.
                tlDetailList.Items[2].Enabled = false;
            }
            #endregion
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(masterModel.sheet_no.Trim());

            if (_sheetState == SheetState.New  )
            {
                #region 数量控制
                if (!_htSysVar["dm_qty_contrl"].Equals("1"))
                {
                    // A blank entry row is added only for new sheets without quantity control.
                    // Under control, the AddNewRow override would refuse anyway and show a
                    // message.
                    AddNewRow();
                }                
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 添加新行
        /// </summary>
        protected override void AddNewRow()
        {
            #region 数量控制判断
            // Every grid path that adds rows goes through this override, so quantity control
            // blocks manual rows as well as the automatic one from InitSheetMaster.
            if (_htSysVar["dm_qty_contrl"].Equals("1"))
            {
                MsgBox.Show("必须按调出单收货，不允许增加商品！");
                return;
            }
            #endregion 
            base.AddNewRow();
        }
        

        //导入商品
        protected override void tliBtnGetInItemForQty_Click(object sender, EventArgs e)
        {
            #region 数量控制判断
            // The import button is refused under quantity control. Otherwise the base import runs,
            // which can end in NewImportS3 below.
            if (_htSysVar["dm_qty_contrl"].Equals("1"))
            {
                MsgBox.Show("必须按调出单收货，不允许导入商品！");
                return;
            }
            #endregion 
            base.tliBtnGetInItemForQty_Click(sender, e);
        }
         /// <summary>
        /// 明细信息新增行末尾结束编辑单元格后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report row -1 and are ignored.
            if (e.RowIndex < 0) return; //判断选择的由哪一行
            // spec converts between pieces and cases. It stays 1 when purchase_spec is 0, so the
            // divisions below never divide by zero. For example, purchase_spec 12 with real_qty 24
            // gives large_qty 2.
            decimal spec = 1; //默认进货规格0则为1
            DataGridViewColumn currentColumn = dgvDetail.Columns[e.ColumnIndex];
            // The row is taken from DefaultView by display index, so a sorted or filtered view
            // still maps the edited grid row to the right data row.
            System.Data.DataRowView currentRow = ((sender as DataGridView).DataSource as System.Data.DataTable).DefaultView[e.RowIndex];
            if (SIString.TryDec(currentRow["purchase_spec"]) != 0) spec = SIString.TryDec(currentRow["purchase_spec"]);
            _Msg = string.Empty;

            #region 判断单头
            // The header must pass before any detail edit is kept. On failure the cell gets back
            // _backUpData, its value from before the edit.
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }
            #endregion
            //校验选择
            #region 商品货号和自编码判断
            switch (currentColumn.Name)
            {
                case "item_no":
                case "item_subno":
                    // Under quantity control item codes cannot be typed. The method leaves before
                    // the totals refresh and the lookup.
                    if (_htSysVar["dm_qty_contrl"].Equals("1"))
                    {
                        MsgBox.Show("必须按照原始单据录入！");
                        return;
                    }
                    break;
                case "valid_price":
                    if (!_htSysVar["dm_qty_contrl"].Equals("1"))
                    {
                        // The amount follows the price. For example, real_qty 5 with valid_price
                        // 3.20 gives sub_amt 16.00. Under quantity control the price reverts
                        // instead.
                        currentRow["sub_amt"] = SIString.TryDec(currentRow["real_qty"]) * SIString.TryDec(currentRow["valid_price"]);
                    }
                    else
                    {
                        MsgBox.Show("禁止修改单价！");
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                        return;
                    }
                    break;
                case "real_qty":
                    if (!_htSysVar["dm_qty_contrl"].Equals("1"))
                    {
                        // A quantity edit derives cases and both amounts. For example, real_qty 30
                        // with spec 12 gives large_qty 2.5. With valid_price 2 and sale_price 3 it
                        // also gives sub_amt 60 and sale_amt 90.
                        currentRow["large_qty"] = SIString.TryDec(currentRow["real_qty"]) / spec;
                        currentRow["sub_amt"] = SIString.TryDec(currentRow["real_qty"]) * SIString.TryDec(currentRow["valid_price"]);
                        currentRow["sale_amt"] = SIString.TryDec(currentRow["real_qty"]) * SIString.TryDec(currentRow["sale_price"]);
                    }
                    else
                    {
                        MsgBox.Show("禁止修改收货数量！");
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                        return;
                    }
                    break;
                case "large_qty":
                    if (!_htSysVar["dm_qty_contrl"].Equals("1"))
                    {
                        // This is the inverse of the quantity edit: large_qty 2 with spec 12 gives
                        // real_qty 24, and the amounts follow from that quantity.
                        currentRow["real_qty"] = SIString.TryDec(currentRow["large_qty"]) * spec;
                        currentRow["sub_amt"] = SIString.TryDec(currentRow["real_qty"]) * SIString.TryDec(currentRow["valid_price"]);
                        currentRow["sale_amt"] = SIString.TryDec(currentRow["real_qty"]) * SIString.TryDec(currentRow["sale_price"]);
                    }
                    else
                    {
                        MsgBox.Show("禁止修改收货箱数！");
                        dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                        return;
                    }
                    break;
                default:
                    break;
            } 
            #endregion
            //非货号、自编码列只刷新汇总
            if (currentColumn.Name != "item_no" && currentColumn.Name != "item_subno")
            {
                // For every column except item_no and item_subno the method ends here, after
                // marking the sheet changed and recalculating grid totals. The item lookup below
                // runs only for the code columns.
                _isChange = true;
                dgvDetail.RecalculateSummary();
                dgvDetail.Refresh();
                return;
            }
            #region 校验选择的目标值是否重复
            string itemNoValue = string.Empty;
            string itemSubNoValue = string.Empty;
            if (currentColumn.Name == "item_subno")
            {
                // A subno is first checked by FindSameItemSubNo for use in other rows. A false
                // result restores the old value and shows _Msg if it was set. A subno that matches
                // no item only shows a message, and the typed text stays in the cell.
                itemSubNoValue = SIString.TryStr(currentRow[currentColumn.Name]);

                if (string.IsNullOrEmpty(itemSubNoValue))
                {
                    // An empty subno leaves both code values empty, which leads to the
                    // row-clearing branch further down.
                    itemNoValue = string.Empty;
                }
                else
                {
                    if (!this.FindSameItemSubNo(itemSubNoValue, e.RowIndex, ref _Msg))
                    {
                        currentRow[currentColumn.Name] = _backUpData.ToString();
                        if (!string.IsNullOrEmpty(_Msg))
                        {
                            MsgBox.Show(_Msg);
                        }
                        return;
                    }
                    DataTable dtTmp = _itemInfoBll.GetItemNoByItemSubNo(itemSubNoValue);
                    if (dtTmp == null || dtTmp.Rows.Count == 0)
                    {
                        string strMsg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", itemSubNoValue);
                        MessageBox.Show(strMsg);
                        return;
                    }
                }
            }
            else
            {
                itemNoValue = SIString.TryStr(currentRow[currentColumn.Name]);
            }
            #endregion

            #region 处理电子秤条码
            //处理电子秤条码
            string pluCode = string.Empty;
            decimal qty = 0;
            decimal amt = 0;
            bool isAmt = false;
            string strMsg2 = string.Empty;
            Common.ParseBarcodes2 parseBarCode = new Common.ParseBarcodes2();
            // ParseBarcode2 recognises electronic-scale barcodes. When isAmt comes back true, the
            // PLU code replaces the typed code and qty is later written into real_qty. A false
            // return restores the old cell value and shows strMsg2.
            bool blnParseBarCode = parseBarCode.ParseBarcode2(itemNoValue, ref isAmt, ref pluCode, ref qty, ref amt, ref strMsg2);
            if (!blnParseBarCode)
            {
                MsgBox.Show(strMsg2);
                currentRow[currentColumn.Name] = _backUpData.ToString();
                return;
            }
            if (isAmt) //若是电子秤条码将PluCode赋值
            {
                itemNoValue = pluCode;
            }
            #endregion

            // _backUpData may be null for a cell that had no value before editing. It is turned
            // into an empty string so the ToString calls below cannot throw.
            if (_backUpData == null)
            {
                _backUpData = string.Empty;
            }
            // Re-entering the same item code with no subno typed does nothing, so an unchanged
            // cell keeps its quantities and prices instead of being reset by a new lookup.
            if (itemNoValue.Trim() == _backUpData.ToString().Trim() && itemSubNoValue.Trim() == "")
            {
                return;
            }
            //将该行清空
            if (itemNoValue == string.Empty && itemSubNoValue == string.Empty)
            {
                // Clearing both codes blanks every field of the row, numbers included, and commits
                // it with EndEdit. The row itself stays in the grid.
                currentRow["item_no"] = string.Empty;
                currentRow["item_subno"] = string.Empty;
                currentRow["item_name"] = string.Empty;
                currentRow["unit_no"] = string.Empty;
                currentRow["purchase_spec"] = 0;
                currentRow["real_qty"] = 0;
                currentRow["large_qty"] = 0;
                currentRow["valid_price"] = 0;
                currentRow["sub_amt"] = 0;
                currentRow["orgi_price"] = 0;
                currentRow["sale_price"] = 0;
                currentRow["sale_amt"] = 0;
                currentRow["memo"] = string.Empty;
                currentRow.EndEdit();
                return;
            }

            if (currentColumn.Name == "item_no")
            {
                //校验特殊符号
                if (!GPubClass.CheckInput(itemNoValue.Trim(), _transNo.ToString(), out itemNoValue))
                {
                    currentRow["item_no"] = string.Empty;
                    currentRow.EndEdit();

                    OpenFrmItemSelect(FilterMode.Cls, "", false, itemNoValue.Trim());
                    return;
                }
            }
            else if (currentColumn.Name == "item_subno")
            {
                //校验特殊符号
                if (!GPubClass.CheckInput(itemSubNoValue.Trim(), _transNo.ToString(), out itemSubNoValue))
                {
                    currentRow["item_subno"] = string.Empty;
                    currentRow.EndEdit();

                    OpenFrmItemSelect(FilterMode.Cls, "", false, itemSubNoValue.Trim());
                    return;
                }

                // From here on the subno is looked up exactly as if it had been typed as an item
                // code.
                itemNoValue = itemSubNoValue;
            }
            //获取主商品
            DataTable dtItemInfo = null;
            // GetAutoItemNo maps a code to its main item when one exists, and the lookup then uses
            // the main item. An empty result means the code is used as typed. The messages below
            // name both codes whenever a main item was involved.
            string autoItemNo = GCommonBll.GetAutoItemNo(itemNoValue);
            if (!string.IsNullOrEmpty(autoItemNo))
            {
                // The lookup passes the out-branch, the in-branch, the current branch, the code,
                // the shared item filter and the transaction type "DI". Only the first returned
                // row is used.
                dtItemInfo = _itemInfoBll.GetSingleInfoByDcm(ucOutBranch.Value, ucBranchNO.Value,GVar.BranchNo, autoItemNo, GPubClass.GetItemWhereModel(), "DI");
            }
            else
            {
                dtItemInfo = _itemInfoBll.GetSingleInfoByDcm(ucOutBranch.Value, ucBranchNO.Value, GVar.BranchNo, itemNoValue, GPubClass.GetItemWhereModel(), "DI");
            }
            //查找非同步商品
            if (dtItemInfo != null && dtItemInfo.Rows.Count > 0)
            {
                System.Data.DataRow thisRow = dtItemInfo.Rows[0];
                // Only the exact status string "2" blocks the item. The row is left untouched and
                // the totals are not refreshed.
                if (SIString.TryStr(thisRow["status"]) == "2")
                {
                    if (string.IsNullOrEmpty(autoItemNo))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许发生业务!", itemNoValue));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许发生业务!", itemNoValue, autoItemNo));
                    }
                    return;
                }
                int sameRowIndex = 0;
                string strMsg = string.Empty;
                //检查重复
                if (string.IsNullOrEmpty(autoItemNo))
                {
                    // FindSameItem gives the number of another row holding the same code. Any
                    // value above 0 counts as a duplicate, restores the previous cell value and
                    // shows where the item already is.
                    sameRowIndex = FindSameItem(itemNoValue, e.RowIndex);
                    if (sameRowIndex > 0)
                    {
                        strMsg = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", itemNoValue, sameRowIndex);
                    }
                }
                else
                {
                    sameRowIndex = FindSameItem(autoItemNo, e.RowIndex);
                    if (sameRowIndex > 0)
                    {
                        strMsg = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNoValue, autoItemNo, sameRowIndex);
                    }
                }

                if (sameRowIndex > 0)
                {
                    currentRow[currentColumn.Name] = _backUpData.ToString();
                    MsgBox.Show(strMsg);
                    return;
                }
                

                // The row is filled from the lookup row with quantities and amounts set to 0, so
                // amounts appear only once a quantity or price is edited.
                currentRow["item_no"] = thisRow["item_no"];
                currentRow["item_subno"] = thisRow["item_subno"];
                currentRow["item_name"] = thisRow["item_name"];
                currentRow["unit_no"] = thisRow["unit_no"];
                currentRow["purchase_spec"] = thisRow["purchase_spec"];
                currentRow["item_size"] = thisRow["item_size"];
                currentRow["real_qty"] = 0;
                currentRow["large_qty"] = 0;
                //是电子秤商品
                if (isAmt)
                {
                    // A scale barcode carries its own quantity. For example, qty 1.5 with
                    // purchase_spec 1 gives real_qty 1.5 and large_qty 1.5.
                    currentRow["real_qty"] = qty;
                    if (SIString.TryDec(currentRow["purchase_spec"]) != 0) spec = SIString.TryDec(currentRow["purchase_spec"]);
                    currentRow["large_qty"] = SIString.TryDec(currentRow["real_qty"]) / spec;
                }
                currentRow["valid_price"] = thisRow["valid_price"];
                currentRow["sub_amt"] = 0;
                currentRow["orgi_price"] = thisRow["scheme_price"];
                currentRow["sale_price"] = thisRow["sale_price"];
                currentRow["sale_amt"] = 0;
                currentRow["memo"] = string.Empty;
                

                currentRow.EndEdit();
                // Completing the last grid row appends a new blank row for the next entry.
                if (e.RowIndex == (dgvDetail.RowCount - 1))
                {
                    tlDetailList_AddNewRow(sender, null);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(autoItemNo))
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", itemNoValue, autoItemNo));
                }
                else
                {
                    // This message covers both a missing item and one that the "DI" lookup filters
                    // out.
                    MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", itemNoValue));
                }
            }

            // This point is reached after a successful fill or after a not-found message, and in
            // both cases the sheet is marked changed.
            _isChange = true;
            dgvDetail.RecalculateSummary();
            dgvDetail.Refresh();
        }
        
        /// <summary>
        /// 单据头部验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            ucConsigner.CheckData();
            #region 数量控制判断
            // Checks run in a fixed order. The first failure shows its own message and returns
            // false, so later rules are not reached.
            if(_htSysVar["dm_qty_contrl"].Equals("1") && string.IsNullOrEmpty(ucVoucherNo.Value.Trim()))
            {
                MsgBox.Show("不允许无订单进货，请首先选择订单号！");
                return false;
            }
            #endregion 
            #region 根据分部「必须按调出单收货」处理
            if (_htSysVar["delivery_order"].Equals("1"))
            {
                // With delivery_order "1" the voucher must be non-empty and contain "DO" anywhere,
                // using case-sensitive ordinal matching. For example, "DO0001" passes and "do0001"
                // or "PO0001" fail.
                if (string.IsNullOrEmpty(ucVoucherNo.Value.Trim()) || !SIString.TryStr(ucVoucherNo.Value).Contains("DO"))
                {
                    MsgBox.Show("分部必须按调出单收货！");
                    return false;
                }
            }
            #endregion

            if (string.IsNullOrEmpty(ucOutBranch.Value))
            {
                MsgBox.Show("请选择调出分店！");
                return false;
            }

            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MsgBox.Show("请选择调入分店！");
                return false;
            }

            //检查调出分店
            DataTable dtBranch = _branchInfoBll.GetBranchInfo(ucOutBranch.Value.Substring(0, 3));
            // Only the first three characters of the out-branch are looked up, matching the
            // three-character cut in ucOrder_ButtonClick. The equality test with the in-branch
            // just below compares the full values.
            if (dtBranch == null || dtBranch.Rows.Count < 1)
            {
                MsgBox.Show("分店不存在！");
                return false;
            }
            //调出仓库与调入仓库不能相同
            if (ucBranchNO.Value.Equals(ucOutBranch.Value))
            {
                MsgBox.Show("调入分店与调出分店不能相同！");
                return false;
            }
            #region 数量控制
            if (_htSysVar["dm_qty_contrl"].Equals("1"))
            {
                // Under quantity control the voucher must be non-empty and must exist as a master
                // sheet. Exists receives an entity with only sheet_no set.
                if (string.IsNullOrEmpty(ucVoucherNo.Value))
                {
                    MsgBox.Show("请输入原始单号");
                    return false;
                }
                if (!_iMSheetMasterBll.Exists(new t_im_sheet_master() { sheet_no = ucVoucherNo.Value }))
                {
                    MsgBox.Show("原始单号不存在");
                    return false;
                }
            }
            #endregion
            //订单号只能引入一次
            if (!string.IsNullOrEmpty(ucVoucherNo.Value.Trim()) && _htSysVar["dm_import_once"].Equals("1"))
            {
                // This repeats the import-once check from ucOrder_ButtonClick, and here it runs
                // only when a voucher is entered.
                if (_iMSheetMasterBll.ExistsVoucherNo(ucVoucherNo.Value.Trim(), _sheetNo))

                {
                    MsgBox.Show("原始单号只能被引入一次");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取数据验证
        /// </summary>
        /// <returns></returns>
        protected override IEntity GetMasterEntityData()
        {
            // EndEdit pushes any cell still being edited into the table. AcceptChanges then
            // commits all row changes, so the sub_amt sum below uses final values.
            dgvDetail.EndEdit();
            dgvDetail.DtSource.AcceptChanges();
            t_im_sheet_master masterModel;
            if (_sheetState == SheetState.New)
            {
                masterModel = new t_im_sheet_master();
            }
            else
            {
                // Existing sheets update the entity loaded in InitSheetMaster, so fields not set
                // here keep their stored values. New sheets start from a fresh entity, so their
                // unassigned fields keep the entity defaults.
                masterModel = (t_im_sheet_master)_domainModel;
            }
            masterModel.trans_no = _transNo.ToString();
            masterModel.db_no = "+";
            masterModel.branch_no = ucOutBranch.Value; 
            masterModel.d_branch_no = ucBranchNO.Value; 
            masterModel.order_man = ucConsigner.Value;     //业务员
            masterModel.voucher_no = ucVoucherNo.Value; //摘要:原始单号
            //是否审核
            if (string.IsNullOrEmpty(masterModel.approve_flag))
            {
                // Only a missing flag is defaulted to "0". An existing "1" or other value is kept.
                masterModel.approve_flag = "0";
            }
            // sheet_amt is the sum of sub_amt over all grid rows. For example, rows of 16.00 and
            // 60.00 give 76.00.
            masterModel.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));
            //操作人
            masterModel.oper_id = GOper.OperId;
            // The operator and operator date are overwritten with the current operator and time on
            // every call, existing sheets included. The other approval fields get the same values.
            masterModel.oper_date = DateTime.Now;
            masterModel.other_appr_man = GOper.OperId;
            masterModel.other_appr_date = DateTime.Now;
            masterModel.memo = txtMemo.Text.Trim();
            
            return masterModel;
        }

        /// <summary>
        /// 获取详细信息数据
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <returns></returns>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Rows with an empty item_name are dropped first. Rows whose item_no is still empty
            // are then skipped by the loop.
            ClearItemNameEmptyRow();
            t_im_sheet_master masterModel = (t_im_sheet_master)masterEntity;
            List<IEntity> list = new List<IEntity>();
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    // Each row's tax comes from the item record at GVar.StockNo. An item that
                    // returns no row gets a tax of 0.
                    DataTable dtTmp = _itemInfoBll.GetSingleInfoByBas(GVar.StockNo, dgvDetail.DtSource.Rows[i]["item_no"].ToString(), GPubClass.GetItemWhereModel());

                    //税点
                    decimal tmpTax = 0;
                    if (dtTmp != null && dtTmp.Rows.Count > 0)
                    {
                        tmpTax = SIString.TryDec(dtTmp.Rows[0]["purchase_tax"].ToString());
                    }
                    //获取税点

                    t_im_sheet_detail entity = new t_im_sheet_detail()
                    {
                        sheet_no = masterModel.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        tax = tmpTax,
                        sub_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sub_amt"].ToString()),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        memo = SIString.TryStr(dgvDetail.DtSource.Rows[i]["memo"])
                    };
                    
                    list.Add(entity);
                }
            }

            return list;
        }

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlDetailList_DelRow(object sender, EventArgs e)
        {
            #region 数量控制判断
            // Deleting is refused under quantity control, so the grid keeps exactly the voucher
            // lines.
            if (_htSysVar["dm_qty_contrl"].Equals("1"))
            {
                MsgBox.Show("必须按调出单收货，不允许增加商品！");
                return;
            }
            #endregion 
            // Approved sheets never lose rows. A cell still in edit mode also stops the delete, so
            // the row being edited is not removed mid-edit.
            if (_sheetState == SheetState.Check)
            {
                return;
            }
            if (!dgvDetail.Focused)
            {
                dgvDetail.Focus();
            }
            if (dgvDetail.CurrentCell != null)
            {
                if (dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }
                dgvDetail.Rows.Remove(dgvDetail.CurrentRow);
                // Removing through the grid deletes the bound row. AcceptChanges makes that
                // removal final at once.
                dgvDetail.DtSource.AcceptChanges();
            }

            // When more than one row remains and item_no is visible, focus moves to the item_no
            // cell of the last row, ready for the next entry.
            if (dgvDetail.RowCount > 1 && dgvDetail.Columns.Contains("item_no") && dgvDetail.Columns["item_no"].Visible)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.RowCount - 1];
            }
            dgvDetail.RecalculateSummary();
            _isChange = true;
        }

        /// <summary>
        /// 商品查询后回传事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection returns at once, and under quantity control the whole selection
            // is refused.
            if (e.DataGridViewRows.Count <= 0) return;
            #region 数量控制判断
            if (_htSysVar["dm_qty_contrl"].Equals("1"))
            {
                MsgBox.Show("必须按照原始单据录入!");
                return;
            }
            #endregion 

            #region 判断是否需要移除空行
            if (dgvDetail.Rows.Count > 0)
            {
                // A trailing blank row is removed so that selected items append after the real
                // rows. Indexing DtSource by the grid's row count relies on grid rows and table
                // rows matching one to one.
                if (dgvDetail.DtSource.Rows[dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    dgvDetail.DtSource.Rows.RemoveAt(dgvDetail.Rows.Count - 1);
                }
            }
            #endregion
            dgvDetail.DtSource.AcceptChanges();

            string autoItemNo = string.Empty;
            //填充进货规格，实进箱数为零
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                autoItemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                string unitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string purchaseSpec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                string itemSize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string itemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                decimal validPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value);
                decimal orgiPrice = SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);
                decimal salePrice = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                string status = e.DataGridViewRows[i].Cells["status"].Value.ToString();
                string flag = string.Empty;
                // GetAutoItemNo also returns a flag for the main item. A main item already in the
                // grid, or one whose flag is "2", skips that selected row with a message.
                string mainItemNo = GCommonBll.GetAutoItemNo(autoItemNo, out flag);
                //编码转自编码商品
                if (!string.IsNullOrEmpty(mainItemNo))
                {
                    if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", mainItemNo)).Length > 0)
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", autoItemNo, mainItemNo, this.FindSameItem(mainItemNo)));
                        continue;
                    }
                    //如果商品是自编码淘汰的商品
                    if (flag.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", autoItemNo, mainItemNo));
                        continue;
                    }
                    DataTable dtItemInfoByNo = _itemInfoBll.GetSingleInfoByDcm(ucOutBranch.Value, ucBranchNO.Value, GVar.BranchNo, mainItemNo, GPubClass.GetItemWhereModel(), "DI");
                    // If the main item is found, every field comes from its record. If not,
                    // mainItemNo is cleared and the selected row's own values and code are used.
                    if (dtItemInfoByNo != null && dtItemInfoByNo.Rows.Count > 0)
                    {
                        DataRow rowItemInfo = dtItemInfoByNo.Rows[0];
                        mainItemNo = SIString.TryStr(rowItemInfo["item_no"]);

                        itemName = SIString.TryStr(rowItemInfo["item_name"]);
                        unitNo = SIString.TryStr(rowItemInfo["unit_no"]);
                        purchaseSpec = SIString.TryStr(rowItemInfo["purchase_spec"]);
                        itemSize = SIString.TryStr(rowItemInfo["item_size"]);
                        itemSubNo = SIString.TryStr(rowItemInfo["item_subno"]);
                        validPrice = SIString.TryDec(rowItemInfo["valid_price"]);
                        orgiPrice = SIString.TryDec(rowItemInfo["scheme_price"]);
                        salePrice = SIString.TryDec(rowItemInfo["sale_price"]);
                        status = SIString.TryStr(rowItemInfo["status"]);
                    }
                    else
                    {
                        mainItemNo = string.Empty;
                    }
                }

                //检查重复
                if (string.IsNullOrEmpty(mainItemNo) && dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", autoItemNo)).Length > 0)
                {
                    // The duplicate check here applies only when no main item replaced the code.
                    // The main-item duplicate was already handled above.
                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", autoItemNo, this.FindSameItem(autoItemNo)));
                }
                else if (status == "2")
                {
                    if (string.IsNullOrEmpty(mainItemNo))
                    {
                        // status "2" marks a retired item, so the row is skipped with a message
                        // and nothing is added.
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", autoItemNo));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", autoItemNo, mainItemNo));
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(mainItemNo))
                    {
                        autoItemNo = mainItemNo;
                    }

                    // Each accepted item becomes a new row with zero quantities and amounts. Its
                    // prices come from the selection or from the main item.
                    DataRow row = dgvDetail.DtSource.NewRow();

                    row["item_no"] = autoItemNo;
                    row["item_subno"] = itemSubNo;
                    row["item_name"] = itemName;
                    row["unit_no"] = unitNo;
                    row["purchase_spec"] = purchaseSpec;
                    row["item_size"] = itemSize;
                    row["real_qty"] = 0;
                    row["large_qty"] = 0;
                    row["valid_price"] = validPrice;
                    row["sale_price"] = salePrice;
                    row["sub_amt"] = 0;
                    row["sale_amt"] = 0;
                    row["orgi_price"] = orgiPrice;
                    _isChange = true;
                    dgvDetail.DtSource.Rows.Add(row);
                    _isChange = true;
                }
            }
            // Committing after the loop leaves every added row Unchanged, like rows loaded from
            // the database.
            dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// 重写pos下载打印
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            // The POS receipt is built line by line as PrintString items. It holds the title, a
            // dash rule PrtLen wide and the header fields. A detail title follows, then one line
            // per grid row, then totals and signature lines.
            List<PrintString> list = new List<PrintString>();
            #region 标题
            list.Add(new PrintString(Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            list.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            list.Add(new PrintString("调出分店:" + ucOutBranch.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("调入分店:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("单    号:" + uctlSheetNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("原始单号:" + ucVoucherNo.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            // The approver line is printed only when the confirm-man field is not blank.
            if (uctvConfirmMan.Value.Trim() != "")
            {
                list.Add(new PrintString("审 核 人:" + uctvConfirmMan.Value, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            }
            list.Add(new PrintString("时    间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));

            GPrinter.GetDetailTitle(list);
            #endregion

            #region 商品明细输出
            string strTmp = string.Empty;
            string posDisplay = "0";
            try
            {
                // sheet_posprint "0" prints subno/name, and any other value prints item_no/name.
                // If reading the parameter throws, posDisplay keeps "0".
                posDisplay = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception ex)
            {
                string strErrMsg = ex.Message;
            }

            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                strTmp = string.Empty;

                string itemInfo = SIString.TryStr(row["item_no"]) + "/" + SIString.TryStr(row["item_name"]);
                if (posDisplay == "0")
                {
                    itemInfo = SIString.TryStr(row["item_subno"]) + "/" + SIString.TryStr(row["item_name"]);
                }

                // Each detail line is four fixed-width fields from PrintInfo: item, price,
                // quantity and amount. Numbers use two decimals.
                strTmp = PrintString.PrintStrAlignEx(itemInfo, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                strTmp += PrintString.PrintStrAlignEx(SIString.TryDec(row["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                strTmp += PrintString.PrintStrAlignEx(SIString.TryDec(row["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                strTmp += PrintString.PrintStrAlignEx(SIString.TryDec(row["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                list.Add(new PrintString(strTmp));
            }

            #endregion 商品明细输出

            #region 输出尾部信息
            list.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            strTmp = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            strTmp += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // The totals line sums real_qty and sub_amt over every table row, and the price column
            // stays blank.
            strTmp += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            strTmp += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            list.Add(new PrintString(strTmp));

            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("业 务 员:" + ucConsigner.ObjName));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("取货签名:"));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("收货签名:"));
            list.Add(new PrintString(string.Empty));
            #endregion
            return list;
        }

        protected override void tlDetailList_Scan(object sender, EventArgs e)
        {
            #region 数量控制判断
            // Barcode scanning is another way to add items, so quantity control blocks it here as
            // well.
            if (_htSysVar["dm_qty_contrl"].Equals("1"))
            {
                MsgBox.Show("必须按照原始单据录入!");
                return;
            }
            #endregion
            base.tlDetailList_Scan(sender, e);
        }

        /// <summary>
        ///  清空商品名称为空的数据
        /// </summary>
        private void ClearItemNameEmptyRow()
        {
            // Accepting first makes every row Unchanged. Delete then only marks rows, and the
            // final AcceptChanges removes them. The backward loop keeps indexes valid while rows
            // are deleted.
            dgvDetail.DtSource.AcceptChanges();
            for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_name"].ToString().Trim()))
                {
                    dgvDetail.DtSource.Rows[i].Delete();
                }
            }
            dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// 详细信息通过检查返回true
        /// </summary>
        /// <returns></returns>
        protected override bool DetailDataValiad()
        {
            _IsPriceEmpty = true;
            if (!base.DetailDataValiad())
            {
                return false;
            }

            ClearItemNameEmptyRow();

            // Only New and Read sheets check for retired items, where IsItemNomal returns "2".
            // Approved sheets skip this check.
            if (_sheetState == SheetState.Read || _sheetState == SheetState.New )
        {
                string itemno = string.Empty;
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    itemno = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                    if (!string.IsNullOrEmpty(itemno) && _itemInfoBll.IsItemNomal(GVar.BranchNo, itemno) == "2")
                    {
                        MsgBox.Show("商品[" + itemno + "]为淘汰商品,不允许发生业务!");
                        return false;
                    }
                }
            }
            // dtNew copies the grid's schema to collect component rows. itemList gathers lowercase
            // codes of the grid rows to remove: each bundle, and each component already in the
            // grid.
            DataTable dtNew = dgvDetail.DtSource.Clone();
            bool isExecuted = false;
            List<string> itemList = new List<string>();
            //BD006：捆绑商品在调拨验收时，自动分解商品
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                string itemno = SIString.TryStr(row["item_no"]).Trim();
                decimal realQty = SIString.TryDec(row["real_qty"]);
                decimal validPrice = SIString.TryDec(row["valid_price"]);
                ListParams listParams1 = new ListParams();
                listParams1.Add("item_no", ComparOperators.Equal, ParamDataType.String, itemno);
                // Each grid row's item is reloaded by item_no. A combine_sta of "1" marks it as a
                // bundle whose component list is then read.
                DataTable dtItem = _itemInfoBll.Select(listParams1);
                //捆绑品
                if (dtItem != null && dtItem.Rows.Count > 0)
                {
                    DataRow itemRow = dtItem.Rows[0];
                    string combineSta = SIString.TryStr(itemRow["combine_sta"]);
                    //捆绑品
                    if (combineSta == "1")
                    {
                        isExecuted = true;
                        if (!itemList.Contains(itemno.ToLower()))
                        {
                            itemList.Add(itemno.ToLower());
                        }
                        BDItemCombsplitBll itemCombsplitBll = new BDItemCombsplitBll();
                        ListParams listParamsForCombsplit = new ListParams();
                        listParamsForCombsplit.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, itemno);
                        DataTable dtCombsplitDtl = itemCombsplitBll.Select(listParamsForCombsplit);
                        if (dtCombsplitDtl != null && dtCombsplitDtl.Rows.Count > 0)
                        {
                            //捆绑的数量之和
                            decimal togetherQtySum = 0;

                            foreach (DataRow combsplitRow in dtCombsplitDtl.Rows)
                            {
                                togetherQtySum += SIString.TryDec(combsplitRow["item_qty"]);
                            }
                            //单价
                            decimal unitPreice = validPrice / togetherQtySum;

                            // The bundle price is shared equally per component unit. For example,
                            // a bundle at 10 with component quantities 2 and 3 gives a unit price
                            // of 2. Receiving 4 bundles then gives component rows of 8 and 12
                            // pieces, with sub_amt 16 and 24, totalling 40 = 4 × 10.
                            foreach (DataRow combsplitRow in dtCombsplitDtl.Rows)
                            {
                                string item_no = SIString.TryStr(combsplitRow["item_no"]);
                                decimal tmp_qty = SIString.TryDec(combsplitRow["item_qty"]);

                                DataTable dtTmp = _itemInfoBll.GetSingleInfoByDcm(ucOutBranch.Value, ucBranchNO.Value, GVar.BranchNo, item_no, GPubClass.GetItemWhereModel(), "DI");

                                if (dtTmp != null && dtTmp.Rows.Count > 0)
                                {
                                    DataRow itemInfoRow = dtTmp.Rows[0];

                                    decimal otherqty = realQty * tmp_qty;
                                    decimal otherSalePrice = SIString.TryDec(itemInfoRow["sale_price"]);
                                    decimal otherPurchaseSpec = SIString.TryDec(itemInfoRow["purchase_spec"]);
                                    // A component with no positive purchase_spec counts one piece
                                    // per case.
                                    if (otherPurchaseSpec <= 0) otherPurchaseSpec = 1;

                                    //dtNew追加前先查verCombQty有没有相同的ItemNo，有的话将数量追加到dtNew对应的行之后再追加dtNew
                                    DataRow[] othRows = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", item_no.Replace("'", "''")));
                                    //如果让有相同的商品，需将商品包含的数量加到现存的数量上
                                    if (othRows != null && othRows.Length > 0)
                                    {
                                        // The grid row with the same component code adds its
                                        // quantity to the new row, and that code is queued for
                                        // removal. The grid then keeps one merged row priced at
                                        // the bundle-derived unit price. Only the first matching
                                        // grid row is added.
                                        itemList.Add(item_no.ToLower());
                                        otherqty = SIString.TryDec(othRows[0]["real_qty"]) + otherqty;

                                    }
                                    DataRow newRow = dtNew.NewRow();
                                    newRow["item_no"] = itemInfoRow["item_no"];
                                    newRow["item_subno"] = itemInfoRow["item_subno"];
                                    newRow["item_name"] = itemInfoRow["item_name"];
                                    newRow["unit_no"] = itemInfoRow["unit_no"];
                                    newRow["purchase_spec"] = itemInfoRow["purchase_spec"];
                                    newRow["real_qty"] = otherqty;
                                    newRow["large_qty"] = otherqty / otherPurchaseSpec;
                                    newRow["valid_price"] = unitPreice;
                                    newRow["sub_amt"] = otherqty * unitPreice;
                                    newRow["sale_price"] = otherSalePrice;
                                    newRow["sale_amt"] = otherqty * otherSalePrice;
                                    newRow["orgi_price"] = itemInfoRow["scheme_price"];
                                    newRow["item_stock"] = itemInfoRow["item_stock"];
                                    dtNew.Rows.Add(newRow);
                                }



                            }
                        }

                    }
                }

            }

            // Replacement happens only if a bundle was found. The marked rows are removed by
            // case-insensitive code, and then every dtNew row is appended.
            if (isExecuted == true)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    //删除verCombQty里相同的ItemNo的行
                    for (int i = dgvDetail.DtSource.Rows.Count - 1; i >= 0; i--)
                    {
                        string ItemNo = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                        // Codes are compared in lowercase, so "AB01" and "ab01" count as the same
                        // item.
                        if (itemList.Contains(ItemNo.ToLower()))
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                    }
                    dgvDetail.DtSource.AcceptChanges();

                }
                //dtNew追加到dgvDetail.DtSource
                foreach (DataRow row in dtNew.Rows)
                {
                    DataRow newrow = dgvDetail.DtSource.NewRow();


                    newrow["item_no"] = row["item_no"];
                    newrow["item_subno"] = row["item_subno"];
                    newrow["item_name"] = row["item_name"];
                    newrow["unit_no"] = row["unit_no"];
                    newrow["purchase_spec"] = row["purchase_spec"];
                    newrow["real_qty"] = row["real_qty"];
                    newrow["large_qty"] = row["large_qty"];


                    newrow["sale_price"] = row["sale_price"];
                    newrow["sale_amt"] = row["sale_amt"];

                    newrow["valid_price"] = row["valid_price"];
                    newrow["sub_amt"] = row["sub_amt"];
                    newrow["orgi_price"] = row["orgi_price"];
                    newrow["item_stock"] = row["item_stock"];

                    dgvDetail.DtSource.Rows.Add(newrow);

                }
                dgvDetail.DtSource.AcceptChanges();
            }

            return true;
        }
        #region 编辑子类需重载属性
        /// <summary>
        /// These are the column names returned to the base for expression editing. The second list
        /// adds orgi_price to the three columns of the first.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            return new List<string> () { "real_qty", "large_qty", "valid_price" };
        }
        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string> () { "real_qty", "large_qty", "valid_price", "orgi_price" };
        }
        /// <summary>
        /// Each import row supplies item_no and qty. Items found are merged into _DtImprot, and
        /// failures go to _DtNotImport with a reason. An empty or null table does nothing.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }
            string strWhereIn = GenWhereIn(dtIn);

            t_bd_item_info_select listParams3 = GPubClass.GetItemWhereModel();
            // All imported codes are fetched in one query, by adding an IN clause built by
            // GenWhereIn to the shared item filter.
            listParams3.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", strWhereIn);
            _DtPreItem = _itemInfoBll.GetItemInfoByDcm(ucBranchNO.Value, ucOutBranch.Value, GVar.BranchNo, listParams3, "DI");

            foreach (DataRow rowIn in dtIn.Rows)
            {
                string strItemNo = rowIn["item_no"].ToString().Trim();
                decimal decItemQty = SIString.TryDec(rowIn["qty"]);
                decimal spec = 1; //进货规格

                //判断是否已经存在
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    // A code already in _DtImprot is merged into it. For example, importing it
                    // with 5 and then 7 gives real_qty 12, and cases and amounts are recomputed
                    // from that total.
                    DataRow[] rowsOut2 = _DtImprot.Select(string.Format("item_no='{0}'", strItemNo));
                    if (rowsOut2 != null && rowsOut2.Length > 0)
                    {
                        //如果存在则数量与金额累加
                        rowsOut2[0]["real_qty"] = SIString.TryDec(rowsOut2[0]["real_qty"]) + decItemQty;
                        if (SIString.TryDec(rowsOut2[0]["purchase_spec"]) != 0) spec = SIString.TryDec(rowsOut2[0]["purchase_spec"]);
                        rowsOut2[0]["large_qty"] = SIString.TryDec(rowsOut2[0]["real_qty"]) / spec;
                        rowsOut2[0]["sub_amt"] = SIString.TryDec(rowsOut2[0]["real_qty"]) * SIString.TryDec(rowsOut2[0]["valid_price"]);
                        rowsOut2[0]["sale_amt"] = SIString.TryDec(rowsOut2[0]["real_qty"]) * SIString.TryDec(rowsOut2[0]["sale_price"]);
                        continue;
                    }
                }

                //不存在则继续加载商品基本信息
                DataRow[] tmpRows2 = _DtPreItem.Select(string.Format("item_no='{0}'", strItemNo));
                if (tmpRows2 != null && tmpRows2.Length > 0)
                {
                    //如果商品状态是淘汰的 则提示不允许发生业务
                    string strIsNormal = tmpRows2[0]["sale_flag"].ToString().Trim();
                    // Here the retired test reads sale_flag "2" from the fetched item row.
                    if (strIsNormal == "2")
                    {
                        _DtNotImport.Rows.Add(strItemNo, "商品为淘汰商品!");
                        continue;
                    }
                    if (SIString.TryDec(tmpRows2[0]["purchase_spec"]) != 0) spec = SIString.TryDec(tmpRows2[0]["purchase_spec"]);
                    //构造要显示的DataRow
                    DataRow rowOut = _DtImprot.NewRow();
                    rowOut["item_no"] = tmpRows2[0]["item_no"];
                    rowOut["item_subno"] = tmpRows2[0]["item_subno"];
                    rowOut["item_name"] = tmpRows2[0]["item_name"];
                    rowOut["unit_no"] = tmpRows2[0]["unit_no"];
                    rowOut["purchase_spec"] = tmpRows2[0]["purchase_spec"];
                    rowOut["item_size"] = tmpRows2[0]["item_size"];
                    rowOut["real_qty"] = decItemQty;
                    // For example, qty 24 with purchase_spec 12 gives large_qty 2. spec stays 1
                    // when purchase_spec is 0.
                    rowOut["large_qty"] = decItemQty / spec;
                    rowOut["valid_price"] = tmpRows2[0]["valid_price"];
                    rowOut["sub_amt"] = decItemQty * SIString.TryDec(rowOut["valid_price"]);
                    rowOut["sale_price"] = tmpRows2[0]["sale_price"];
                    rowOut["sale_amt"] = decItemQty * SIString.TryDec(rowOut["sale_price"]);
                    rowOut["orgi_price"] = tmpRows2[0]["scheme_price"];
                    rowOut["memo"] = string.Empty;
                    _DtImprot.Rows.Add(rowOut);
                }
                else
                {
                    // Codes missing from the batch result are recorded, not added.
                    _DtNotImport.Rows.Add(strItemNo, "商品不存在或为淘汰商品！");
                }
            }
        }
        protected override void tlMain_Print(object sender, EventArgs e)
        {
           
            // The report gets the grid's column list, and its parameters come straight from the
            // header controls and the detail table.
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetDI;
            Dictionary<string, object> paramterValues = new Dictionary<string, object>();
            paramterValues.Add("ItemTable", this.dgvDetail.DtSource);
            paramterValues.Add("sheet_no", this.uctlSheetNo.Value);
            paramterValues.Add("print_title","直调入库单");
            paramterValues.Add("order_no",this.ucVoucherNo.Value);
            paramterValues.Add("operatorName", this.uctvOperId.Value);
            paramterValues.Add("order_man", this.ucConsigner.ObjName);
            // DateTime.Parse needs uctvOperDate to hold a date. work_date, by contrast, is printed
            // empty when its field is empty.
            paramterValues.Add("oper_date", DateTime.Parse( this.uctvOperDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            paramterValues.Add("branch_name", this.ucBranchNO.ObjName);
            // branch_name receives the in-branch control's name, and d_branch_name receives the
            // out-branch name.
            paramterValues.Add("d_branch_name", this.ucOutBranch.ObjName);
            paramterValues.Add("memo", this.txtMemo.Text);
            paramterValues.Add("confirm_man", this.uctvConfirmMan.Value);
            paramterValues.Add("work_date", this.uctvWorkDate.Value == "" ? "" : DateTime.Parse(this.uctvWorkDate.Value).ToString("yyyy-MM-dd HH:mm:ss"));
            // Only SheetState.Save prints "已保存". Every other state prints "已审核".
            paramterValues.Add("sheet_status",  this._sheetState == SheetState.Save? "已保存":"已审核");
            _printInitData.ParamterValues = paramterValues;
            PrintSheet2.PrintSheet(_printInitData);
        }
        protected override void InitOnceOnLoad()
        {
            // Electronic-scale settings are loaded once when the form loads. The barcode parsing
            // in dgvDetail_CellEndEdit handles scale barcodes.
            InitParams.InitElectronicScaleParams();
        }
        #endregion
        #endregion
        
    }
}
