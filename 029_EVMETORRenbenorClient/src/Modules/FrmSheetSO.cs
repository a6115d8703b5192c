/*
 * Runs a wholesale sales sheet on top of FrmSheet, with the customer, order, warehouse and payment
 * fields above and the item lines in dgvDetail. The constructor loads system parameters into
 * _htSysVar, and InitSheetMaster then loads or creates the master and fills every header control.
 * Picking an order or a customer fills the credit and debt boxes; a customer change can reprice
 * the lines through RefreshData. Every cell edit goes through dgvDetail_CellEndEdit, which keeps
 * quantity, boxes, price, discount and amount in step and refreshes txtSheetAmt. Before saving,
 * MasterDataValiad and DetailDataValiad check the sheet, drop empty lines, merge rows and split
 * bundle items; on approval tlMain_Approve can apply promotions and write deposit and receipt
 * sheets through SavePayRecord.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using FrmAtoncePay = EVMETOR.FOOD.Client.Modules.FrmAtoncePay;
using FrmDctBySheet = EVMETOR.FOOD.Client.Modules.FrmDctBySheet;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Template;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetSO : FrmSheet
    {
        /// <summary>
        /// Shared business object for sheet headers. The constructor also assigns it to
        /// _baseSheetBll, so base-class loading and saving and this form's order lookups use the
        /// same instance.
        /// </summary>
        private WMSheetMasterBll _wMSheetMasterBll = new WMSheetMasterBll();
        /// <summary>
        /// Item queries: price and stock lookups, status checks, bundle detection and the minimum
        /// sale price.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        /// <summary>
        /// Customer queries: entity, credit, prepaid balance, unpaid totals, the freeze flag and
        /// the default pay date.
        /// </summary>
        private BDSupcustInfoBll _supcustInfoBll = new BDSupcustInfoBll();
        private FMRecpayFlowBll _fmRecpayFlowBll = new FMRecpayFlowBll();
        /// <summary>
        /// 参数
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Set once in the constructor from "stock_check". DetailDataValiad reads it only when
        /// _stockCtrl is false. It then turns a stock shortfall into a single yes/no question
        /// instead of a hard stop.
        /// </summary>
        private bool _stockCheck;       //销售允许库存不足销售
        /// <summary>
        /// Set from "stock_base_ctrl". When true, DetailDataValiad rejects any line whose real_qty
        /// + send_qty exceeds warehouse stock, and _stockCheck is not consulted.
        /// </summary>
        private bool _stockCtrl;    //销售强制进销平衡
        /// <summary>
        /// Set from "pay_atonce". In tlMain_Approve it decides whether an approved sheet with an
        /// outstanding balance offers to collect payment at once.
        /// </summary>
        private bool _payAtonce;    //审核结算
        /// <summary>
        /// Filled only by ucOrder_ButtonClick from the chosen order's paid_amt, so it stays 0
        /// unless an order was picked in this form instance. tlMain_Approve subtracts it from the
        /// sheet amount and records it as a deposit receipt.
        /// </summary>
        private decimal _paid_amt;   // 订金金额
        /// <summary>
        /// 当前客户资料
        /// </summary>
        private string renbenorUcunSupcut;
        /// <summary>
        /// 价格类型
        /// </summary>
        private string _wmPrice;

        /// <summary>
        /// Builds the form for a new sheet; the string overload chains here first. The steps run in
        /// order: controls, then sheet identity, then parameters.
        /// </summary>
        public FrmSheetSO()
        {
            InitializeComponent();
            // _transNo and _domainModel tell the base class which transaction type and entity this
            // form handles. _transNo.ToString() is also written into trans_no on save.
            _transNo = SheetTransNo.SO;
            _domainModel = new t_wm_sheet_master();
            // Pointing the base BLL at _wMSheetMasterBll makes base methods such as
            // GetDataBySheetNo and GetSheetNo run against sheet headers of this kind.
            _baseSheetBll = _wMSheetMasterBll;

            // Defaults go into the table before GetSysParm runs, so lookups such as
            // _htSysVar["must_order"].Equals("1") later have a value to call on. All values are
            // strings, and every later test compares against the string "1".
            _htSysVar.Add("must_order", "0");  // 按订单销售
            _htSysVar.Add("ss_qoute_one", "0");                    //订单只允许引用一次
            _htSysVar.Add("so_qtylimit_byorder", "0");
            _htSysVar.Add("show_customername", "0");
            _htSysVar.Add("show_message_cust", "11111");
            _htSysVar.Add("stock_sale_min_price", "0");        // 批发销售价格参考最低售价
            _htSysVar.Add("stock_check", "0");  //销售允许库存不足销售
            _htSysVar.Add("stock_base_ctrl", "0");  //销售强制进销平衡
            _htSysVar.Add("pay_atonce", "0");//审核结算
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            _htSysVar.Add("ro_auto_calc_prices", "0");
            _htSysVar.Add("bi_wm_price_h", "0");

            // Reads the stored values for these keys under the "000" code into the same hashtable.
            GCommonBll.GetSysParm("000", _htSysVar);

            // Only the exact string "1" turns a flag on; "0", an empty string or any other text
            // leaves it false.
            _stockCheck = SIString.TryStr(_htSysVar["stock_check"]) == "1";
            _stockCtrl = SIString.TryStr(_htSysVar["stock_base_ctrl"]) == "1";
            _payAtonce = SIString.TryStr(_htSysVar["pay_atonce"]) == "1";
            // Kept as raw text and passed unchanged to every item price query (GetSingleInfoByWsm,
            // GetRefreshInfoByWsm, GetItemInfoByWsm).
            _wmPrice = SIString.TryStr(_htSysVar["bi_wm_price_h"]);
        }
        /// <summary>
        /// 作修改是使用
        /// </summary>
        /// <param name="sheetNo"></param>
        public FrmSheetSO(string sheetNo)
            : this()
        {
            // this() has already run, so parameters and controls exist. InitSheetMaster later
            // loads the sheet by this number, and if none is found it starts a new sheet.
            _sheetNo = sheetNo;
        }

        /// <summary>
        /// Hooks the customer and order pickers and grid validation. The Designer already wires
        /// ucunSupcut.Enter and btnRate.Click, so those are not repeated here.
        /// </summary>
        protected override void InitMasterComponent()
        {
            ucunSupcut.ButtonClick += ucunSupcut_ButtonClick;
            ucOrder.ButtonClick += ucOrder_ButtonClick;
            dgvDetail.CellValidating += dgvDetail_CellValidating;
        }

        /// <summary>
        /// Rejects negative entries in the numeric columns before they reach the row, and tax rates
        /// above 1. Text that does not parse leaves edit at 0 and is not cancelled here. For
        /// example, "-5" in real_qty or "1.2" in tax is cancelled, while "abc" passes on.
        /// </summary>
        void dgvDetail_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewEx dgv = sender as DataGridViewEx;
            // FormattedValue holds the text the user typed, not the value already in the row.
            string editValue = e.FormattedValue.ToString();
            // Checks are skipped when the sender is not a DataGridViewEx.
            if (dgv != null)
            {
                string dgvColumnName = dgv.Columns[e.ColumnIndex].Name;
                // Only these quantity, price, discount and tax columns are checked; other columns
                // accept any text at this stage.
                if (dgvColumnName == "real_qty"
                    || dgvColumnName == "send_qty"
                    || dgvColumnName == "send_large_qty"
                    || dgvColumnName == "valid_price"
                    || dgvColumnName == "orgi_price"
                    || dgvColumnName == "num1"
                    || dgvColumnName == "send_amt"
                    || dgvColumnName == "sale_price"
                    || dgvColumnName == "prefer_price"
                    || dgvColumnName == "tax"
                    || dgvColumnName == "large_qty"
                    )
                {
                    decimal edit = 0;
                    // The TryParse result is ignored on purpose; unparseable input simply counts
                    // as 0.
                    decimal.TryParse(editValue, out edit);
                    if (edit < 0)
                    {
                        dgvDetail.CancelEdit();
                    }
                    // Tax is held as a fraction, matching the tax_money expression sub_amt *
                    // tax/(1+tax). So 0.17 is accepted and 17 is cancelled.
                    if (dgvColumnName == "tax" && edit > 1)
                    {
                        dgvDetail.CancelEdit();
                    }
                }
            }
        }

        /// <summary>
        /// 客户赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucunSupcut_Enter(object sender, EventArgs e)
        {
            // Captures the customer code when the picker gains focus. ucunSupcut_ButtonClick
            // compares against it to decide whether a real change happened and prices need
            // refreshing.
            renbenorUcunSupcut = ucunSupcut.Value;
        }

        /// <summary>
        /// 按订单销售 -- 取订单单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucOrder_ButtonClick(object sender, EventArgs e)
        {
            #region 添加验证
            // With "ss_qoute_one" set, an order that GetPOSheet reports as already used is refused
            // and the order box is cleared.
            if (_htSysVar["ss_qoute_one"].Equals("1") && _wMSheetMasterBll.GetPOSheet(ucOrder.Value))
            {
                MsgBox.Show("批发订单【" + ucOrder.Value.Trim() + "】已被引用,批发订单设置了订单只允许引用一次！");
                ucOrder.Value = "";
                return;
            }
            // Every failed check below clears ucOrder.Value and returns, so no field is
            // half-filled from a rejected order.
            if (string.IsNullOrEmpty(ucOrder.Value))
            {
                MsgBox.Show("获取单号失败！");
                ucOrder.Value = "";
                return;
            }
            // Loads the order header. A missing or unreadable order stops here, before any
            // customer data is touched.
            t_wm_sheet_master model = _wMSheetMasterBll.GetEntity(ucOrder.Value) as t_wm_sheet_master;
            if (model == null)
            {
                MsgBox.Show(string.Format("获取订单{0}详细信息失败或资料不完整！", ucOrder.Value));
                ucOrder.Value = "";
                return;
            }
            // The customer is looked up by the order's supcust_no with the "C" type code, as
            // elsewhere in this form.
            t_bd_supcust_info supMode = _supcustInfoBll.GetEntity("C", model.supcust_no) as t_bd_supcust_info;
            if (supMode == null)
            {
                MsgBox.Show("客户资料被删除或资料不完整！");
                ucOrder.Value = "";
                return;
            }

            // order_flag "1" and pay_flag "1" are two separate freezes. Either one blocks selling
            // to the customer.
            if (supMode.order_flag == "1")
            {
                MsgBox.Show(string.Format("当前客户[{0}]业务已经被冻结,不能销售！", model.supcust_name));
                ucOrder.Value = "";
                return;
            }

            if (supMode.pay_flag == "1")
            {
                MsgBox.Show(string.Format("当前客户[{0}]账款已经被冻结,不能销售！", model.supcust_name));
                ucOrder.Value = "";
                return;
            }
            #endregion

            // Header fields are copied from the order. ucOpertor is set twice, first RealValue
            // from order_man and then Value/ObjName from oper_id/oper_name; the later assignments
            // come last.
            ucunSupcut.Value = model.supcust_no;
            ucunSupcut.ObjName = model.supcust_name;

            ucBranchNO.RealValue = model.branch_no;
            ucOpertor.RealValue = model.order_man;
            ucPayway.RealValue = model.pay_way;
            ucOpertor.Value = model.oper_id;
            ucOpertor.ObjName = model.oper_name;

            // Locks the customer so the lines loaded below stay tied to the order's customer.
            // InitSheetMaster re-enables it for a new sheet.
            ucunSupcut.Enabled = false;
            txtMemo.Text = model.memo;
            // Remembered for approval, where it is subtracted from the amount due and written as a
            // deposit receipt.
            _paid_amt = model.paid_amt;
            // Fills the credit boxes. Available credit = credit_amt minus the customer's total
            // unpaid amount; for example, 5000 credit with 1200 unpaid shows 3800.
            if (ucunSupcut.Value != null)
            {
                textBoxEx5.Text = SIString.TryStr(supMode.credit_amt);

                txtRcAmt.Text = SIString.TryStr(_supcustInfoBll.GetRcAmt(ucunSupcut.Value));

                textBoxEx4.Text = SIString.TryStr(_supcustInfoBll.GetLastNoPayAmt(supMode.supcust_no, ""));//上次欠款

                textBoxEx8.Text = SIString.TryStr(_supcustInfoBll.GetSumNoPayAmt(supMode.supcust_no));//累计欠款

                textBoxEx5.Text = SIString.TryStr(supMode.credit_amt);//信用额度

                textBoxEx6.Text = SIString.TryStr(supMode.credit_amt - _supcustInfoBll.GetSumNoPayAmt(supMode.supcust_no));//可用额度
            }
            //结算日期
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("C", model.supcust_no);
            // Replaces the grid source with the order's lines, so any lines typed before picking
            // the order are no longer shown.
            dgvDetail.DataSource = _wMSheetMasterBll.GetDetailsBySheetNoByOrder(model.sheet_no.Trim());
        }

        /// <summary>
        /// 客户选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucunSupcut_ButtonClick(object sender, EventArgs e)
        {
            // Runs after the customer picker returns a code. The entity is fetched before the
            // freeze check, so a frozen customer is cleared before any box is filled.
            t_bd_supcust_info model = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;

            // IsOrderFlag refuses a frozen customer. RealValue is emptied so the code cannot be
            // saved.
            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show(string.Format("当前客户[{0}]业务已经被冻结,不能销售！", SIString.TryStr(ucunSupcut.Value)));
                ucunSupcut.RealValue = string.Empty;
                return;
            }

            // When the code does not match a customer, the credit boxes keep their previous text;
            // only the pay date below is still recomputed.
            if (model != null)
            {
                textBoxEx5.Text = SIString.TryStr(model.credit_amt);

                txtRcAmt.Text = SIString.TryStr(_supcustInfoBll.GetRcAmt(ucunSupcut.Value));

                // The customer's own salesperson replaces the current one only when the customer
                // record has one; otherwise the current selection stays.
                if (!string.IsNullOrEmpty(model.oper_id))
                {
                    ucOpertor.RealValue = model.oper_id;
                }

                textBoxEx4.Text = SIString.TryStr(_supcustInfoBll.GetLastNoPayAmt(model.supcust_no, ""));//上次欠款

                textBoxEx8.Text = SIString.TryStr(_supcustInfoBll.GetSumNoPayAmt(model.supcust_no));//累计欠款

                textBoxEx5.Text = SIString.TryStr(model.credit_amt);//信用额度

                textBoxEx6.Text = SIString.TryStr(model.credit_amt - _supcustInfoBll.GetSumNoPayAmt(model.supcust_no));//可用额度
            }
            // The default settlement date comes from the customer's terms via AutoSetPayDate.
            ucdtValidDate.DateValue = _supcustInfoBll.AutoSetPayDate("C", ucunSupcut.Value.Trim());

            // Reprices lines only when the code differs from the one captured on Enter. For
            // example, entering with C001 and picking C002 triggers RefreshData; re-picking C001
            // does not.
            if (renbenorUcunSupcut != ucunSupcut.Value)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Reprices existing lines for the current warehouse, customer and _wmPrice. It collects
        /// the item numbers, fetches prices in one query, then writes valid_price and sub_amt back
        /// into each matching row.
        /// </summary>
        public void RefreshData()
        {
            List<string> itemNoList = new List<string>();

            // Blank placeholder rows (empty item_no) are left out of the query.
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(dr["item_no"]) != string.Empty)
                {
                    itemNoList.Add(SIString.TryStr(dr["item_no"]));
                }
            }

            // With no items, or an empty or null price result below, the method returns and the
            // grid is left unchanged.
            if (itemNoList.Count <= 0)
            {
                return;
            }

            // A single query for all items, rather than one query per line.
            DataTable itemPriceInfoList = _itemInfoBll.GetRefreshInfoByWsm(ucBranchNO.Value, ucunSupcut.Value, _wmPrice, itemNoList);

            if (itemPriceInfoList == null)
            {
                return;
            }

            if (itemPriceInfoList.Rows.Count <= 0)
            {
                return;
            }

            // Nested loop over lines × results. Several lines with the same item are all updated,
            // and if the result holds an item twice, its last row wins.
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                if (SIString.TryStr(dr["item_no"]) != string.Empty)
                {
                    foreach (DataRow drNew in itemPriceInfoList.Rows)
                    {
                        if (SIString.TryStr(dr["item_no"]) == SIString.TryStr(drNew["item_no"]))
                        {
                            dr["valid_price"] = drNew["valid_price"];
                            // Only real_qty is charged; send_qty lines stay free. For example, 10
                            // × 3.5 gives sub_amt 35. orgi_price and num1 are not touched.
                            dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                        }
                    }
                }
                // Commits each row's edit so bound summaries and expressions see the new values.
                dr.EndEdit();
            }
        }

        /// <summary>
        /// 重写组装datagridview 读取详细信息列表中的数据
        /// </summary>
        /// <returns></returns>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            // Defines the grid columns. The trailing string arguments are DataTable expressions,
            // so computed columns follow the row values automatically: with sub_amt 117 and tax
            // 0.17, tax_money is 17 and notax_amt is 100.
            List<DataColumnParm> dataColumnList = new List<DataColumnParm>();

            // item_no is the key column that dgvDetail_CellEndEdit, the save checks and
            // GetDetailEntityData all read.
            dataColumnList.Add(new DataColumnParm("item_no", "货号", 80, AlignmentMethod.Left, false, GlobalFormatType.NoType, PriceGrantType.Null, true, false, true));
            DataColumnParm _item_subno = new DataColumnParm("item_subno", "自编码", 150, AlignmentMethod.Left, false, GlobalFormatType.NoType, PriceGrantType.Null, false, false, false);
            // item_subno is created hidden and shown only when "branch_order_disp_item_subno"
            // converts to 1.
            if (SIString.TryInt(_htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                _item_subno.IsVisiable = true;
            }
            dataColumnList.Add(_item_subno);
            dataColumnList.Add(new DataColumnParm("item_name", "商品名称", 150, AlignmentMethod.Left, true, true));
            dataColumnList.Add(new DataColumnParm("item_size", "规格", 40, true));
            dataColumnList.Add(new DataColumnParm("unit_no", "单位", 40, AlignmentMethod.Center, true, true));
            dataColumnList.Add(new DataColumnParm("large_qty", "箱数", 40, AlignmentMethod.Center, true, GlobalFormatType.Number, PriceGrantType.Null, true, false, true));
            dataColumnList.Add(new DataColumnParm("real_qty", "数量", 70, AlignmentMethod.Center, true, GlobalFormatType.Number, PriceGrantType.Null, true, false, true));
            dataColumnList.Add(new DataColumnParm("send_qty", "赠送数量", 70, AlignmentMethod.Center, true, GlobalFormatType.Number, PriceGrantType.Null, true, false, false));
            dataColumnList.Add(new DataColumnParm("send_large_qty", "赠送箱数", 70, AlignmentMethod.Center, true, GlobalFormatType.Number, PriceGrantType.Null, true, false, false));
            // Total quantity includes free goods: real_qty 10 plus send_qty 2 gives 12.
            dataColumnList.Add(new DataColumnParm("real_qty_sum", "数量小计", 70, AlignmentMethod.Center, true, GlobalFormatType.Number, PriceGrantType.Null, true, false, true, "real_qty + send_qty", false));
            dataColumnList.Add(new DataColumnParm("valid_price", "单价", 80, AlignmentMethod.Center, false, GlobalFormatType.Money, PriceGrantType.Input, true, false, true));
            dataColumnList.Add(new DataColumnParm("sub_amt", "金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.Input, true, true, true));
            dataColumnList.Add(new DataColumnParm("orgi_price", "原价", 100, AlignmentMethod.Center, false, GlobalFormatType.Money, PriceGrantType.Input, true, true, false));
            dataColumnList.Add(new DataColumnParm("orgi_money", "原价金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.Input, true, true, true, "orgi_price * (real_qty + send_qty)", false));
            dataColumnList.Add(new DataColumnParm("num1", "折扣", 40, AlignmentMethod.Center, false, GlobalFormatType.Percent4, PriceGrantType.Null, true, false, true));
            // Discount amount covers only charged units. With orgi_price 20, valid_price 15 and
            // real_qty 4, it is 20.
            dataColumnList.Add(new DataColumnParm("num1_amt", "折扣金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.Input, true, true, true, @" (orgi_price - valid_price)  * (real_qty)", false));
            dataColumnList.Add(new DataColumnParm("send_amt", "赠送金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.Input, true, true, true, "send_qty * valid_price", false));
            dataColumnList.Add(new DataColumnParm("sale_price", "零售价", 100, AlignmentMethod.Center, false, GlobalFormatType.Money, PriceGrantType.PriceView, true, false, false));
            dataColumnList.Add(new DataColumnParm("sale_money", "零售价金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.PriceView, true, true, true, "(real_qty + send_qty) * sale_price", false));
            dataColumnList.Add(new DataColumnParm("prefer_price", "优惠价", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.PriceView, true, true, true, "sale_price - valid_price", false));
            dataColumnList.Add(new DataColumnParm("prefer_money", "优惠价金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.PriceView, true, true, true, "(sale_price - valid_price) * real_qty", false));
            dataColumnList.Add(new DataColumnParm("cost_price", "成本价", 100, AlignmentMethod.Center, GlobalFormatType.Money, PriceGrantType.Cost, false));
            dataColumnList.Add(new DataColumnParm("cost_money", "成本金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.Cost, true, true, true, "(real_qty + send_qty) * cost_price", false));
            dataColumnList.Add(new DataColumnParm("main_supcust", "主供应商编号", 100, AlignmentMethod.Left, false, GlobalFormatType.NoType, PriceGrantType.Null, false, true, false));
            dataColumnList.Add(new DataColumnParm("sup_name", "主供应商", 100, AlignmentMethod.Left, false, GlobalFormatType.NoType, PriceGrantType.Null, false, true, false));
            dataColumnList.Add(new DataColumnParm("tax", "税率", 100, AlignmentMethod.Center, false, GlobalFormatType.Percent4, PriceGrantType.Null, true, false, false));
            // Tax is extracted from a tax-inclusive amount, which is why tax is limited to 0..1 in
            // CellValidating.
            dataColumnList.Add(new DataColumnParm("tax_money", "税额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.Input, true, true, true, "sub_amt * tax/(1+tax)", false));
            dataColumnList.Add(new DataColumnParm("notax_amt", "不含税金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Amount, PriceGrantType.Input, true, true, true, "sub_amt-tax_money", false));
            // item_stock is a combo column whose choices come from the item table; the save checks
            // later test its text against "1".
            dataColumnList.Add(new DataColumnParm("item_stock", "管理库存", 100, ColumnType.ComboBox, GPubClass.GetComboTableData("t_bd_item_info", "item_stock")));
            dataColumnList.Add(new DataColumnParm("memo", "备注", 150, AlignmentMethod.Left, false, GlobalFormatType.NoType, PriceGrantType.Null, true, false, false));
            // Maximum input lengths for the editable text cells, applied to the grid by column
            // name.
            Dictionary<string, int> lstInputMax = new Dictionary<string, int>();
            lstInputMax.Add("item_no", 20);
            lstInputMax.Add("real_qty", 12);
            lstInputMax.Add("large_qty", 12);
            lstInputMax.Add("send_qty", 12);
            lstInputMax.Add("valid_price", 12);
            lstInputMax.Add("sub_amt", 12);
            lstInputMax.Add("memo", 30);

            // Must be set before the columns are returned, so the grid has the limits when it
            // builds its editors.
            dgvDetail.InputTextBoxColumnMaxLength = lstInputMax;

            return dataColumnList;
        }

        /// <summary>
        /// 初始化主表
        /// </summary>
        protected override void InitSheetMaster()
        {
            // Loads the sheet by _sheetNo. When nothing is found the form treats it as a new
            // sheet.
            t_wm_sheet_master _sheet = _wMSheetMasterBll.GetEntity(_sheetNo) as t_wm_sheet_master;

            // The state chosen here drives the switch below, SetSheetControlsState, and whether a
            // blank row is added at the end.
            if (_sheet == null)
            {
                _sheetState = SheetState.New;
            }
            else
            {
                _sheetNo = _sheet.sheet_no;
                // An approved sheet (approve_flag "1") opens read-only in View; any other flag
                // opens in Edit.
                _sheetState = _sheet.approve_flag == "1" ? SheetState.View : SheetState.Edit; //单据为审核状态
                // Keeping the loaded entity lets GetMasterEntityData update it in place on save
                // instead of creating a new one.
                _domainModel = _sheet;
            }

            switch (_sheetState)
            {
                case SheetState.New:
                    // A fresh header: the current operator and time, no confirmer or confirm date,
                    // and the warehouse from GVar.StockNo.
                    _sheet = new t_wm_sheet_master();
                    _sheet.trans_no = _transNo.ToString();
                    _sheet.oper_date = DateTime.Now;
                    _sheet.oper_id = GOper.OperId;
                    _sheet.sheet_no = string.Empty;
                    _sheet.confirm_man = "";

                    _sheet.work_date = null;
                    // ucOrder is disabled in both New and Edit, so an order can only come from the
                    // saved voucher_no or the picker button.
                    _sheet.branch_no = GVar.StockNo;
                    ucOrder.isEnable = false;
                    ucRate.Value = "";
                    btnRate.Enabled = true;
                    // Re-enables the customer picker in case ucOrder_ButtonClick locked it on an
                    // earlier sheet.
                    ucunSupcut.Enabled = true;
                    break;

                // Edit allows cell-level editing; View switches to read-only full-row selection
                // and blocks the sheet discount button.
                case SheetState.Edit:
                    ucOrder.isEnable = false;
                    dgvDetail.ReadOnly = false;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    btnRate.Enabled = true;
                    break;
                case SheetState.View:
                    dgvDetail.ReadOnly = true;
                    dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    btnRate.Enabled = false;
                    break;
            }
            // Applies the state just chosen to the base form's toolbar and controls. It must run
            // after the switch.
            SetSheetControlsState();


            //添加空值  默认值
            if (string.IsNullOrEmpty(_sheet.sheet_no))
            {
                // These blanks guard later calls such as branch_no.Trim(), ucunSupcut.Value.Trim()
                // and sheet_no.Trim() from null values.
                _sheet.sheet_no = string.Empty;
            }

            if (string.IsNullOrEmpty(_sheet.branch_no))
            {
                _sheet.branch_no = string.Empty;
            }

            if (string.IsNullOrEmpty(_sheet.supcust_no))
            {
                _sheet.supcust_no = string.Empty;
            }

            // Missing pay date = today plus "sh_def_pay_date" days for the current branch,
            // defaulting to "1". With 7, a sheet created today is due a week from now.
            if (_sheet.pay_date == null)
            {
                int iDate = SIString.TryInt(GCommonBll.GetSysParm(GVar.BranchNo, "sh_def_pay_date", "1"));
                _sheet.pay_date = DateTime.Today.AddDays(iDate);
            }

            //主表UI赋值
            uctlSheetNo.Value = _sheet.sheet_no;
            // From here down the controls are filled from _sheet. For a new sheet these are the
            // defaults set above.
            ucunSupcut.Value = _sheet.supcust_no;
            ucunSupcut.ObjName = _sheet.supcust_name;
            // Trimmed because branch codes may carry padding from storage; the picker matches on
            // the trimmed code.
            ucBranchNO.RealValue = _sheet.branch_no.Trim();
            ucPayway.RealValue = _sheet.pay_way;
            ucdtValidDate.DateValue = Convert.ToDateTime(_sheet.pay_date);
            ucOpertor.RealValue = _sheet.order_man;
            ucOrder.Value = _sheet.voucher_no;
            txtMemo.Text = _sheet.memo;
            ucRate.Value = _sheet.sheet_dct;
            txtSheetAmt.Text = SIString.TryStr(_sheet.sheet_amt);
            textBoxEx2.Text = SIString.TryStr(_sheet.already_amt);
            textBoxEx3.Text = SIString.TryStr(_sheet.no_pay_amt);
            // Passing _sheetNo excludes this sheet from the last-unpaid figure. The customer
            // pickers pass "" instead.
            textBoxEx4.Text = SIString.TryStr(_supcustInfoBll.GetLastNoPayAmt(_sheet.supcust_no, _sheetNo));//上次欠款

            // Resets the change baseline so reopening a sheet does not trigger a price refresh
            // until the customer actually changes.
            renbenorUcunSupcut = ucunSupcut.Value;

            // When no customer is found, credit and available credit show "0" rather than keeping
            // values from a previous sheet.
            t_bd_supcust_info supMode = _supcustInfoBll.GetEntity("C", ucunSupcut.Value.Trim()) as t_bd_supcust_info;
            if (supMode != null)
            {
                textBoxEx5.Text = SIString.TryStr(supMode.credit_amt);//信用额度
                textBoxEx6.Text = SIString.TryStr(supMode.credit_amt - _supcustInfoBll.GetSumNoPayAmt(_sheet.supcust_no));//可用额度
            }
            else
            {
                textBoxEx5.Text = "0";
                textBoxEx6.Text = "0";
            }
            //预存金额
            txtRcAmt.Text = SIString.TryStr(-_sheet.rc_amt);
            // Cumulative unpaid total for the customer, the same figure subtracted from credit_amt
            // above.
            textBoxEx8.Text = SIString.TryStr(_supcustInfoBll.GetSumNoPayAmt(_sheet.supcust_no));//累计欠款
            uctvOperId.Value = _sheet.oper_id;
            uctvOperDate.Value = _sheet.oper_date.ToString();
            uctvConfirmMan.Value = _sheet.confirm_man;
            uctvWorkDate.Value = _sheet.work_date.ToString();
            /**
             * 按订单销售：销售时，添加销售商品时，新加入的商品不允许按订单销售
             */
            if (_htSysVar["must_order"].Equals("1"))
            {
                // Under "must_order" the third item of the detail toolbar is disabled, matching
                // the guards in AddNewRow, tlDetailList_Scan and dgvDetail_CellEndEdit.
                tlDetailList.Items[2].Enabled = false;
            }
            //初始化列表
            dgvDetail.DataSource = _baseSheetBll.GetDataBySheetNo(_sheet.sheet_no.Trim());

            // With "ro_auto_calc_prices" on, sub_amt becomes editable (except in View), and the
            // "sub_amt" case of dgvDetail_CellEndEdit then derives the price from it.
            if (_sheetState != SheetState.View && SIString.TryStr(_htSysVar["ro_auto_calc_prices"]) == "1")
            {
                if (dgvDetail.Columns.Contains("sub_amt"))
                {
                    dgvDetail.Columns["sub_amt"].ReadOnly = false;
                }
            }
            /**
             * 按订单销售：销售时，添加销售商品时，新加入的商品不允许按订单销售
             */
            if (_sheetState == SheetState.New && !_htSysVar["must_order"].Equals("1"))
            {
                // A new sheet starts with one blank line unless it must come from an order; there
                // the lines are loaded by ucOrder_ButtonClick.
                base.AddNewRow();
            }
        }
        /// <summary>
        /// Blocks manual line creation while "must_order" is on; otherwise the base behaviour runs.
        /// </summary>
        protected override void AddNewRow()
        {
            if (_htSysVar["must_order"].Equals("1"))
            {
                MsgBox.Show("按单销售不允许增加商品！");
                return;
            }
            base.AddNewRow();
        }


        /// <summary>
        /// Central recalculation after each cell edit. It validates the header, handles the edited
        /// column, then refreshes the summary row and txtSheetAmt. _backUpData holds the cell value
        /// from before the edit, and the rollbacks restore it.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events carry a negative row index and have no data row.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Defaults to 1, so box conversions fall back to a 1:1 ratio when purchase_spec is 0
            // or blank.
            decimal _packAmt = 1;

            DataGridViewColumn Column = dgvDetail.Columns[e.ColumnIndex];

            // Reads through DefaultView so the grid row index maps to the row the user sees, even
            // when the view is sorted.
            DataRowView dr = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

            // Cleared so a message from FindSameItemSubNo or InputSameItem belongs to this edit
            // only.
            _Msg = string.Empty;

            //主表数据验证
            if (false == MasterDataValiad())
            {
                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                // Any cell edit with an invalid header (for example no customer or no warehouse)
                // is undone by restoring the previous value.
                return;
            }

            // Each case updates the dependent columns of the edited row; cases without a match
            // fall through to the shared summary refresh below.
            switch (Column.Name)
            {
                case "item_no":
                case "item_subno":
                    // Lines of an order-based sheet cannot change item, so the old code is put
                    // back.
                    if (_htSysVar["must_order"].Equals("1"))
                    {
                        ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        MsgBox.Show("按订单批发销售不允许添加商品！");
                        return;
                    }
                    //商品代码修改
                    string _editNo = string.Empty;
                    string _editSubNo = string.Empty;
                    // For an edited item_subno the row's subno is read. An empty subno leaves
                    // _editNo empty, so the row is cleared further down.
                    if (Column.Name == "item_subno") //修改的是商品自编码
                    {
                        _editSubNo = SIString.TryStr(dr[Column.Name]);
                        if (string.IsNullOrEmpty(_editSubNo))
                        {
                            _editNo = string.Empty;
                        }
                        else
                        {
                            //自定义的条码不能重复
                            if (!FindSameItemSubNo(_editSubNo, e.RowIndex, ref _Msg))
                            {
                                // A duplicate subno is reverted to the previous value, and the
                                // reason is shown when one was given.
                                dr[Column.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                                return;
                            }

                            // An unknown subno shows a message and returns, leaving the typed text
                            // in the cell.
                            DataTable dtEditItemNo = _itemInfoBll.GetItemNoByItemSubNo(_editSubNo);
                            if (dtEditItemNo == null || dtEditItemNo.Rows.Count == 0)
                            {
                                string error = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", _editSubNo);
                                MessageBox.Show(error);
                                return;
                            }
                        }
                    }
                    else
                    {
                        _editNo = SIString.TryStr(dr[Column.Name]);
                    }

                    // A null backup becomes "" so the comparisons below can call ToString().
                    if (_backUpData == null)
                    {
                        _backUpData = string.Empty;
                    }
                    // Re-entering the same item number, ignoring spaces, is a no-op. For example,
                    // "1001 " over "1001" returns without reloading prices.
                    if (_editNo.Trim() == _backUpData.ToString().Trim() && _editSubNo.Trim() == "")
                    {
                        return;
                    }
                    //商价删除的处理
                    if (_editNo == string.Empty && _editSubNo == string.Empty)
                    {
                        // Clearing the code blanks the whole line and zeroes its numbers. num1
                        // goes back to 1 (no discount) and item_stock to "0".
                        dr["item_no"] = string.Empty;
                        dr["item_subno"] = string.Empty;
                        dr["item_name"] = string.Empty;
                        dr["item_size"] = string.Empty;
                        dr["unit_no"] = string.Empty;
                        dr["tax"] = 0;                 //税费
                        dr["sup_name"] = string.Empty;
                        dr["sale_price"] = 0;
                        dr["orgi_price"] = 0;
                        dr["valid_price"] = 0;
                        dr["cost_price"] = 0;
                        dr["real_qty"] = 0;
                        dr["large_qty"] = 0;
                        dr["send_qty"] = 0;
                        dr["send_large_qty"] = 0;
                        dr["sub_amt"] = 0;
                        // 1 means full price, the same neutral value used for new lines.
                        dr["num1"] = 1;
                        dr["memo"] = string.Empty;
                        dr["item_stock"] = "0";
                        dr.EndEdit();
                        return;
                    }
                    //编辑的是商品代码
                    if (Column.Name == "item_no")
                    {
                        //检查输入的合法性（商品输入时进销存打通调用,需确认）
                        if (!GPubClass.CheckInput(_editNo.Trim(), _transNo.ToString(), out _editNo))
                        {
                            // An invalid code clears the cell and opens the item selector.
                            // CheckInput's out parameter has already replaced _editNo by then, so
                            // the selector is filtered by that returned text.
                            dr["item_no"] = string.Empty;
                            dr.EndEdit();
                            OpenFrmItemSelect(FilterMode.Cls, "", false, _editNo.Trim());
                            return;
                        }
                    }

                    if (Column.Name == "item_subno")
                    {
                        //检查输入的合法性（商品输入时进销存打通调用,需确认）
                        if (!GPubClass.CheckInput(_editSubNo.Trim(), _transNo.ToString(), out _editSubNo))
                        {
                            dr["item_subno"] = string.Empty;
                            dr.EndEdit();
                            OpenFrmItemSelect(FilterMode.Cls, "", false, _editSubNo.Trim());
                            return;
                        }
                        // From here on the subno text is used as the lookup code in place of an
                        // item number.
                        _editNo = _editSubNo;
                    }

                    //查询条码是否淘汰
                    string _subFlag = string.Empty;
                    // GetAutoItemNo returns the main item behind the code and its flag. A main
                    // item flagged "2" blocks the line and refocuses the cell.
                    string _editItemNo = GCommonBll.GetAutoItemNo(_editNo, out _subFlag);
                    if (!string.IsNullOrEmpty(_editItemNo) && _subFlag.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", _editNo, _editItemNo));
                        ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                        ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex];
                        return;
                    }

                    // Prices come from the warehouse, customer and _wmPrice setting, so the same
                    // item can price differently per customer.
                    DataTable dtItemInfo = _itemInfoBll.GetSingleInfoByWsm(ucBranchNO.Value, ucunSupcut.Value, _editNo, _wmPrice, GPubClass.GetItemWhereModel());
                    if (dtItemInfo.Rows.Count > 0)//检查表中是否有次商品
                    {
                        // Only a row whose item_no equals the entered code, trimmed, is used;
                        // other rows in the result are ignored.
                        DataRow dr_new = null;
                        foreach (DataRow ditem in dtItemInfo.Rows)
                        {
                            if (_editNo.Trim() == ditem["item_no"].ToString().Trim())
                            {
                                dr_new = ditem;
                                break;
                            }
                        }

                        if (dr_new != null)
                        {
                            // Status "3" and status "2" are both refused with separate messages.
                            // The cell reverts and keeps focus.
                            if (SIString.TryStr(dr_new["status"]) == "3")
                            {
                                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex];
                                MsgBox.Show("商品[" + _editNo + "]为停售商品,不允许销售!");
                                return;
                            }

                            if (SIString.TryStr(dr_new["status"]) == "2")
                            {
                                ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                                ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex];
                                MsgBox.Show("商品[" + _editNo + "]为淘汰商品,不允许销售!");
                                return;
                            }

                            // InputSameItem decides whether the item may appear again on this
                            // sheet. When it returns false the old value comes back and _Msg
                            // explains why.
                            if (InputSameItem(_editNo, e.RowIndex, ref _Msg))
                            {
                                dr["item_no"] = _editNo;
                                dr["item_subno"] = dr_new["item_subno"];
                                dr["item_name"] = dr_new["item_name"];
                                dr["item_size"] = dr_new["item_size"];
                                dr["unit_no"] = dr_new["unit_no"];
                                dr["tax"] = dr_new["sale_tax"];//税费
                                dr["sup_name"] = dr_new["sup_name"];
                                dr["main_supcust"] = dr_new["main_supcust"];
                                dr["purchase_spec"] = dr_new["purchase_spec"];
                                dr["sale_price"] = SIString.TryDec(dr_new["sale_price"], 0); //零售价
                                // Base price is preferred and valid_price is the fallback. For
                                // example, base 0 with valid 12.5 gives 12.5, while base 10 gives
                                // 10.
                                dr["orgi_price"] = SIString.TryDec(dr_new["base_price"], 0) == 0 ? SIString.TryDec(dr_new["valid_price"], 0) : SIString.TryDec(dr_new["base_price"], 0); //价格：基础价格存在读基础价格，否则读取有效价格
                                // Starting price equals original price, matching num1 = 1 below.
                                dr["valid_price"] = dr["orgi_price"];//折后价
                                dr["cost_price"] = SIString.TryDec(dr_new["cost_price"]);
                                // A newly chosen item starts with zero quantities, so sub_amt is 0
                                // until a quantity is entered.
                                dr["real_qty"] = 0;
                                dr["large_qty"] = 0;
                                dr["send_qty"] = 0;
                                dr["send_large_qty"] = 0;
                                dr["sub_amt"] = 0;
                                dr["num1"] = 1;
                                dr["item_stock"] = SIString.TryDec(dr_new["item_stock"]);
                                dr.EndEdit();

                                // Filling the last line appends a new blank line for the next
                                // item.
                                if (e.RowIndex == dgvDetail.RowCount - 1)
                                {
                                    tlDetailList_AddNewRow(sender, null);//选择后 新加一行
                                }
                            }
                            else
                            {
                                // Rejected duplicate: the previous code is restored in the row.
                                dr[Column.Name] = _backUpData.ToString();
                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }
                            }
                        }
                        else
                        {
                            ((DataGridView)dgvDetail)[e.ColumnIndex, e.RowIndex].Value = _backUpData.ToString().Trim();
                            MsgBox.Show("该商品[" + _editNo + "]不存在!");
                        }
                    }
                    else
                    {
                        // No item matched, so the code is cleared rather than restored.
                        dr["item_no"] = string.Empty;
                        MsgBox.Show("没有找到相应的商品[" + _editNo + "]!");
                        return;
                    }
                    break;
                case "valid_price":
                    // Validates a typed unit price and derives the discount from it.
                    decimal prefer_price = SIString.TryDec(dr[Column.Name]);
                    // With "stock_sale_min_price" on, a price below the item's minimum shows a
                    // warning and returns before num1 and sub_amt are recomputed. DetailDataValiad
                    // enforces the same minimum at save.
                    if (SIString.TryStr(_htSysVar["stock_sale_min_price"]) == "1")
                    {
                        string _item_no = dr["item_no"].ToString().Trim();
                        if (!string.IsNullOrEmpty(_item_no))
                        {
                            if (prefer_price < _itemInfoBll.GetItemISaleMinPrice(_item_no))
                            {
                                MsgBox.Show("注意，本次输入的有效批发单价低于最低售价,不允许出库！\r\n本提示可在[采购设置]中关闭！");
                                return;
                            }
                        }
                    }


                    // Discount = new price / original price. With orgi 20 and valid 15, num1 is
                    // 0.75 and sub_amt is real_qty × 15. With orgi 0 the discount is taken as 1.
                    if (SIString.TryDec(dr["orgi_price"]) != 0)
                    {
                        dr["num1"] = SIString.TryDec(dr["valid_price"]) / SIString.TryDec(dr["orgi_price"]);
                    }
                    else
                    {
                        dr["num1"] = 1;
                    }
                    dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                    // A ratio outside 0..1 (for example a price of 25 against an original of 20,
                    // giving 1.25) resets num1 to 1 and the price to the original.
                    decimal _real_discount = SIString.TryDec(dr["num1"]);
                    if (_real_discount < 0 || _real_discount > 1)
                    {
                        MsgBox.Show("输入价格反算折扣范围超出,单据中折扣请在0～1间输入");
                        dr["num1"] = 1;
                        dr["valid_price"] = dr["orgi_price"];
                    }
                    break;
                // Quantity edit: the order limit comes first, then boxes and amount follow from
                // the final quantity.
                case "real_qty":
                    //按订单销售加订单量限制
                    if (_htSysVar["must_order"].Equals("1") && _htSysVar["so_qtylimit_byorder"].Equals("1"))
                    {
                        // With both "must_order" and "so_qtylimit_byorder" on, the quantity is
                        // capped at the order's remaining amount for this item.
                        string _item_no = dr["item_no"].ToString().Trim();
                        WMSheetDetailBll sheetDetail = new WMSheetDetailBll();
                        ListParams param1 = new ListParams();
                        param1.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        param1.Add("item_no", ComparOperators.Equal, ParamDataType.String, _item_no);
                        DataTable dt = sheetDetail.Select(param1);
                        if (dt.Rows.Count > 0)
                        {

                            // Remaining = ordered real_qty minus the order's order_qty. For
                            // example, 100 − 30 = 70, so typing 80 is set back to 70.
                            decimal _order_qty = SIString.TryDec(dt.Rows[0]["real_qty"].ToString())
                                - SIString.TryDec(dt.Rows[0]["order_qty"].ToString());
                            if (SIString.TryDec(dr["real_qty"]) > _order_qty)
                            {
                                MsgBox.Show(string.Format("本单销售数量大于订单未发货数量，实际未发货数量为 {0}", _order_qty.ToString(GVar.NumberFormat)));
                                dr["real_qty"] = _order_qty;
                            }
                        }
                    }
                    //如果保存商品的规格数量则根据规格数量进行计算，如果不保存采用原来计算方法，箱数为数量除以1
                    if (SIString.TryDec(dr["purchase_spec"]) != 0)
                    {
                        // When purchase_spec is set it is the pack size used for boxes.
                        _packAmt = SIString.TryDec(dr["purchase_spec"]);
                    }

                    // Boxes = quantity / pack size. For example, 30 units at 12 per box gives 2.5
                    // boxes.
                    dr["large_qty"] = SIString.TryDec(dr["real_qty"]) / _packAmt;
                    dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                    break;
                // Box edit: units are derived from boxes first, then capped by the order if
                // needed, then boxes are recalculated from the capped units.
                case "large_qty":
                    if (SIString.TryDec(dr["purchase_spec"]) != 0)
                    {
                        _packAmt = SIString.TryDec(dr["purchase_spec"]);
                    }

                    // For example, 10 boxes at 12 per box gives 120 units.
                    dr["real_qty"] = SIString.TryDec(dr["large_qty"]) * _packAmt;

                    // Same cap as the real_qty case. A remaining 100 turns 120 units into 100 and
                    // boxes into 8.333….
                    if (_htSysVar["must_order"].Equals("1") && _htSysVar["so_qtylimit_byorder"].Equals("1"))
                    {
                        string _item_no = dr["item_no"].ToString().Trim();
                        WMSheetDetailBll sheetDetail = new WMSheetDetailBll();
                        ListParams param1 = new ListParams();
                        param1.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        param1.Add("item_no", ComparOperators.Equal, ParamDataType.String, _item_no);
                        DataTable dt = sheetDetail.Select(param1);
                        if (dt.Rows.Count > 0)
                        {

                            decimal _order_qty = SIString.TryDec(dt.Rows[0]["real_qty"].ToString())
                                - SIString.TryDec(dt.Rows[0]["order_qty"].ToString());
                            if (SIString.TryDec(dr["real_qty"]) > _order_qty)
                            {
                                MsgBox.Show(string.Format("本单销售数量大于订单未发货数量，实际未发货数量为 {0}", _order_qty.ToString(GVar.NumberFormat)));
                                dr["real_qty"] = _order_qty;
                                if (_packAmt != 0)
                                {
                                    // _packAmt is 1 or a non-zero purchase_spec at this point, so
                                    // the guard always passes here.
                                    dr["large_qty"] = _order_qty / SIString.TryDec(_packAmt);
                                }
                            }
                        }
                    }
                    // Amount always follows the final real_qty, whichever way it was reached.
                    dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);

                    break;
                // Discount edit: values outside 0..1 fall back to 1, then the price is rebuilt
                // from the discount.
                case "num1":
                    decimal _discount = SIString.TryDec(dr["num1"]);
                    if (_discount < 0 || _discount > 1)
                    {
                        MsgBox.Show("单据中折扣请在0～1间输入");
                        dr["num1"] = 1;
                    }

                    // Without an original price the discount scales the current price, so repeated
                    // edits compound: 10 × 0.9 = 9, then 9 × 0.9 = 8.1.
                    if (SIString.TryDec(dr["orgi_price"]) == 0)
                    {
                        MsgBox.Show("该商品的原价为:0.00\r\n 商品单价 = 单价 * 折扣");
                        dr["valid_price"] = SIString.TryDec(dr["valid_price"]) * SIString.TryDec(dr["num1"]);
                    }
                    else
                    {
                        // With an original price the discount is always applied to it, so editing
                        // num1 again replaces the earlier discount instead of compounding.
                        dr["valid_price"] = SIString.TryDec(dr["orgi_price"]) * SIString.TryDec(dr["num1"]);//折扣处理 （用折后价处理即可,）
                    }
                    dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                    break;
                // Amount edit: only acts when "ro_auto_calc_prices" is on and there is a quantity,
                // so there is no division by zero.
                case "sub_amt":
                    //按金额反算单价
                    if (SIString.TryStr(_htSysVar["ro_auto_calc_prices"]) == "1" && SIString.TryDec(dr["real_qty"]) != 0)
                    {
                        // The price is derived from the amount and rounded through
                        // GVar.PriceFormat, then the amount is recomputed from the rounded price.
                        // With a two-decimal format, 100 over 3 units becomes 33.33 and 99.99.
                        dr["valid_price"] = (SIString.TryDec(dr["sub_amt"]) / SIString.TryDec(dr["real_qty"])).ToString(GVar.PriceFormat);
                        dr["sub_amt"] = SIString.TryDec(dr["real_qty"]) * SIString.TryDec(dr["valid_price"]);
                    }
                    break;
                // Free-goods edits only convert between units and boxes; they do not change
                // sub_amt, since free goods are not charged.
                case "send_qty":
                    if (SIString.TryDec(dr["purchase_spec"]) != 0)
                    {
                        _packAmt = SIString.TryDec(dr["purchase_spec"]);
                    }

                    // For example, 24 free units at 12 per box gives 2 free boxes.
                    dr["send_large_qty"] = SIString.TryDec(dr["send_qty"]) / _packAmt;
                    break;
                case "send_large_qty":
                    if (SIString.TryDec(dr["purchase_spec"]) != 0)
                    {
                        _packAmt = SIString.TryDec(dr["purchase_spec"]);
                    }

                    // Reverse of the case above: 3 free boxes at 12 per box gives 36 free units.
                    dr["send_qty"] = SIString.TryDec(dr["send_large_qty"]) * _packAmt;
                    break;
            }

            // Marks the sheet as modified for the base class's change tracking.
            _isChange = true;
            // Summary and refresh come before reading totals, so the displayed footer matches the
            // new row values.
            dgvDetail.RecalculateSummary();
            ((DataGridView)dgvDetail).Refresh();
            // The header amount is the plain sum of line amounts to two decimals. Free goods are
            // excluded because they never enter sub_amt.
            txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00");
            dr.EndEdit();
        }

        /// <summary>
        /// Header checks, run before every cell edit and before saving. The first failure shows its
        /// message and returns false; later checks are not reached.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            // CheckData refreshes the salesperson picker's value from what was typed.
            ucOpertor.CheckData();

            //必须按订单销售
            if (_htSysVar["must_order"].Equals("1"))
            {
                if (string.IsNullOrEmpty(ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无订单销售，请首先选择订单号！");
                    return false;
                }
            }

            // The customer must be filled in, must exist, and must not be frozen, checked in that
            // order.
            if (string.IsNullOrEmpty(ucunSupcut.Value))
            {
                MsgBox.Show("请选择客户！");
                return false;
            }

            // Exists is queried with only supcust_no filled in on the probe entity.
            if (_supcustInfoBll.Exists(new t_bd_supcust_info { supcust_no = ucunSupcut.Value }) == false)
            {
                MsgBox.Show("客户不存在！请重新选择客户！");
                return false;
            }

            // A frozen customer is also cleared from the picker, so the next cell edit fails at
            // "choose a customer".
            if (!string.IsNullOrEmpty(ucunSupcut.Value) && _supcustInfoBll.IsOrderFlag(ucunSupcut.Value))
            {
                MsgBox.Show("客户[" + ucunSupcut.ObjName.Trim() + "]已被冻结业务，可到[客户]中解除冻结！");
                ucunSupcut.RealValue = string.Empty;
                return false;
            }

            // A warehouse is required because price and stock lookups are made per warehouse.
            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                MsgBox.Show("请选择仓库！");
                return false;
            }

            // Only dates are compared: today passes and yesterday fails, whatever the time of day.
            if (DateTime.Compare(ucdtValidDate.DateValue.Date, DateTime.Now.Date) < 0)
            {
                MsgBox.Show("付款日期不能小于当前日期！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Line checks before saving, in stages. First it removes lines with bad quantities, then
        /// merges rows, then checks limits, prices and stock per line. Finally it replaces bundle
        /// items with their components and recalculates all amounts. Returning false aborts the
        /// save.
        /// </summary>
        protected override bool DetailDataValiad()
        {
            string _item_no = string.Empty;
            decimal _price = 0;
            decimal _qty = 0;
            decimal _sendqty = 0;

            // c1 makes the remove-bad-lines question appear once; c2 makes the low-stock question
            // appear once.
            bool c1 = false;
            bool c2 = false;

            //按订单销售
            if (_htSysVar["must_order"].Equals("1"))
            {
                if (string.IsNullOrEmpty(ucOrder.Value.Trim()))
                {
                    MsgBox.Show("不允许无订单销售，请首先选择订单号！");
                    return false;
                }
            }

            // GetDetailEntityData counts only lines with an item number, so a sheet of blank lines
            // cannot be saved.
            if ((GetDetailEntityData(_domainModel)).Count <= 0)
            {
                MsgBox.Show("没有明细数据，不能保存");
                return false;
            }

            // First pass: status checks and removal of lines with a negative or zero total
            // quantity.
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                _price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"]);
                _qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                _sendqty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"]);
                _item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(_item_no))
                {
                    // Status "3" and status "2" stop the save at the first such line.
                    if (_itemInfoBll.CheckItemStatus(_item_no).Equals("3"))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为停购商品！不能销售！", _item_no));
                        return false;
                    }

                    if (_itemInfoBll.CheckItemStatus(_item_no).Equals("2"))
                    {
                        MsgBox.Show(string.Format("商品[{0}]为淘汰商品！不能销售！", _item_no));
                        return false;
                    }
                    // For example, qty 0 with free 0, or qty 5 with free −1, is removed, while qty
                    // 0 with free 2 is kept.
                    if (_qty < 0 || _sendqty < 0 || _sendqty + _qty <= 0)
                    {
                        // Only the first bad line asks. After "Yes", later bad lines are removed
                        // without asking; "No" focuses that line's quantity cell.
                        if (!c1)
                        {
                            if (MsgBox.ShowYesNo(string.Format(" 当前单据存在数量异常或为零的商品[如：{0}]，\r\n 是否继续该操作? \r\n\r\n 选择<是>--将删除数量异常或为零的商品；\r\n 选择<否>--返回该操作！", _item_no)) == DialogResult.No)
                            {
                                ((DataGridView)dgvDetail).CurrentCell = ((DataGridView)dgvDetail)["real_qty", i];
                                return false;
                            }
                            else
                            {
                                c1 = true;
                            }
                        }

                        if (i < dgvDetail.DtSource.Rows.Count)
                        {
                            // AcceptChanges after RemoveAt keeps the table without pending
                            // deletions, and i-- revisits the row that moved into position i.
                            dgvDetail.DtSource.Rows.RemoveAt(i);
                            dgvDetail.DtSource.AcceptChanges();
                            i--;//确保不会跳行
                        }
                    }
                }
            }

            // Merging runs after the bad lines are gone, so removed rows are not merged into good
            // ones.
            MergeAllRows();

            // Second pass on the merged rows.
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                _price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"]);
                _qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                _sendqty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"]);
                decimal _large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"]);
                _item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(_item_no))
                {
                    //按订单销售：不允许重复
                    if (_htSysVar["must_order"].Equals("1") && _htSysVar["so_qtylimit_byorder"].Equals("1"))
                    {
                        // Compares only real_qty (free goods excluded) with the order's remaining
                        // quantity, using the same formula as the cell edit cap.
                        WMSheetDetailBll sheetDetail = new WMSheetDetailBll();
                        ListParams param1 = new ListParams();
                        param1.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, ucOrder.Value);
                        param1.Add("item_no", ComparOperators.Equal, ParamDataType.String, _item_no);
                        DataTable dt = sheetDetail.Select(param1);
                        if (dt.Rows.Count > 0)
                        {

                            decimal _order_qty = SIString.TryDec(dt.Rows[0]["real_qty"].ToString())
                                - SIString.TryDec(dt.Rows[0]["order_qty"].ToString());
                            if (_qty > _order_qty)
                            {
                                MsgBox.Show(string.Format("本单货号【" + _item_no + "】销售数量大于订单未发货数量，实际未发货数量为 {0}", _order_qty.ToString(GVar.NumberFormat)));
                                return false;
                            }
                        }
                    }

                    //不允许按零售价格出库
                    if (SIString.TryStr(_htSysVar["stock_sale_min_price"]) == "1")
                    {
                        if (!string.IsNullOrEmpty(_item_no))
                        {
                            // Same minimum price rule as the valid_price edit. Here it blocks the
                            // save and focuses the price cell.
                            if (_price < _itemInfoBll.GetItemISaleMinPrice(_item_no))
                            {
                                dgvDetail.CurrentCell = dgvDetail["valid_price", i];
                                MsgBox.Show("批发销售单价小于最低售价不允许库存出库！");
                                return false;
                            }
                        }
                    }
                    //箱数允许为零或负数,形成赠货的箱数
                    if (_large_qty == 0 && _sendqty == 0)
                    {
                        // A line with no boxes and no free goods is refused. Because boxes follow
                        // from quantity, this catches lines with no quantity.
                        MsgBox.Show("箱数不允许为0");
                        return false;
                    }

                    //不管理库存项不检查库存
                    if (SIString.TryStr(dgvDetail.DtSource.Rows[i]["item_stock"]) != "1")
                    {
                        //检查销售库存是否足够
                        if (_stockCtrl)
                        {
                            //强制进销平衡则库存补足
                            if (_qty + _sendqty > _itemInfoBll.GetItemStock(ucBranchNO.Value, _item_no))
                            {
                                // The stock check skips rows whose item_stock text is "1".
                                // _stockCtrl refuses when real + free quantity exceeds stock, for
                                // example 8 + 2 against 9 on hand.
                                MsgBox.Show("商品[" + _item_no + "]库存量不足，不允许出库!");
                                return false;
                            }
                        }
                        else if (_stockCheck)
                        {
                            //允许库存不足出库
                            if (_qty + _sendqty > _itemInfoBll.GetItemStock(ucBranchNO.Value, _item_no) && !c2)
                            {
                                // Without the hard control, _stockCheck asks once. "Yes" lets
                                // every later shortfall through; "No" aborts. With neither flag,
                                // stock is not checked.
                                if (MsgBox.ShowYesNo("商品[" + _item_no + "]库存量不足，是否继续出库?") == DialogResult.Yes)
                                {
                                    c2 = true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            //保存前商品信息的检查处理
            //检查捆绑商品，转换成成分商品保存

            DataTable m_dtDetailNew = dgvDetail.DtSource.Clone();

            //标识是否有捆绑商品
            bool bBundleItem = false;
            // Lower-cased codes of bundle items, plus components already on the sheet. Those rows
            // are removed before the expanded rows are added back.
            List<string> lstAllItemNo = new List<string>();

            // Bundle expansion: each line's item is read, and combine_sta "1" marks a bundle.
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                string _itmeno = SIString.TryStr(dr["item_no"]).Trim();
                decimal _qty_Src = SIString.TryDec(dr["real_qty"]);
                decimal _sendqty_Src = SIString.TryDec(dr["send_qty"]);
                decimal valid_price = SIString.TryDec(dr["valid_price"]);

                ListParams tmpParam = new ListParams();
                tmpParam.Add("item_no", ComparOperators.Equal, ParamDataType.String, _itmeno);
                // One lookup per line, including blank lines, whose empty code matches nothing.
                DataTable dt_item_info = _itemInfoBll.Select(tmpParam);

                if (dt_item_info != null && dt_item_info.Rows.Count > 0)
                {
                    DataRow dr_tmp = dt_item_info.Rows[0];
                    string _itemCombineSta = SIString.TryStr(dr_tmp["combine_sta"]);
                    // A bundle is split into its components using the component list keyed by
                    // comb_item_no.
                    if (_itemCombineSta == "1")//检查到商品是捆绑商品，捆绑商品转换成成分商品
                    {
                        bBundleItem = true;
                        lstAllItemNo.Add(_itmeno.ToLower());
                        //将捆绑商品拆成组合商品
                        BDItemCombsplitBll tmpCombineItemBll = new BDItemCombsplitBll();
                        ListParams tmpCombineItemParam = new ListParams();
                        tmpCombineItemParam.Add("comb_item_no", ComparOperators.Equal, ParamDataType.String, _itmeno);
                        DataTable dt_comb_item = tmpCombineItemBll.Select(tmpCombineItemParam);
                        if (dt_comb_item != null && dt_comb_item.Rows.Count > 0)
                        {
                            // Total component units in one bundle; the bundle price is spread
                            // evenly over them.
                            decimal unit_item_qty = 0m;
                            foreach (DataRow tmpdr in dt_comb_item.Rows)
                            {
                                unit_item_qty += SIString.TryDec(tmpdr["item_qty"]);//每套的基本商品总数量
                            }

                            // For example, a bundle priced 30 with components A×2 and B×1 gives 30
                            // / 3 = 10 per unit. One bundle then yields A 2 × 10 = 20 and B 1 × 10
                            // = 10, which is 30 again.
                            decimal valid_price_item = valid_price / unit_item_qty; //基本商品的总有效单价=捆绑商品有效单价/基本商品总数量

                            foreach (DataRow drCombineItem in dt_comb_item.Rows)
                            {
                                string comb_item_no = SIString.TryStr(drCombineItem["item_no"]);
                                decimal item_qty_comb = SIString.TryDec(drCombineItem["item_qty"]); //每套捆绑商品中基本商品的数量
                                // Component details (names, unit, prices, tax, pack size) come
                                // from the same customer-priced query as manual entry.
                                DataTable dt_item_info_comb = _itemInfoBll.GetSingleInfoByWsm(ucBranchNO.Value, ucunSupcut.Value, comb_item_no, _wmPrice, GPubClass.GetItemWhereModel());
                                if (dt_item_info_comb != null && dt_item_info_comb.Rows.Count > 0)
                                {
                                    DataRow dr_item_info_comb = dt_item_info_comb.Rows[0];

                                    // Quantities scale by units per bundle. For example, 3 bundles
                                    // of A×2 gives 6 A, and 1 free bundle gives 2 free A.
                                    decimal _real_qty_Src = _qty_Src * item_qty_comb; //销售数量
                                    decimal _send_qty_Src = _sendqty_Src * item_qty_comb; //赠品数量
                                    decimal _purchase_spec_Src = SIString.TryDec(dr_item_info_comb["purchase_spec"]);
                                    // A missing or non-positive pack size counts as 1 for the box
                                    // figures.
                                    if (_purchase_spec_Src <= 0)
                                    {
                                        _purchase_spec_Src = 1;
                                    }
                                    //多个捆绑商品中含有相同的基本商品时，与单据中已有的该基本商品合并为一条记录
                                    DataRow[] tmpSelCombItem = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", comb_item_no.Replace("'", "''"))); //检查单据中是否已存在该商品
                                    // If the component is already a line on the sheet, its
                                    // real_qty is added to the new row and the old row is marked
                                    // for removal. The merged row is priced at the per-unit bundle
                                    // price.
                                    if (tmpSelCombItem != null && tmpSelCombItem.Length > 0)
                                    {
                                        lstAllItemNo.Add(comb_item_no.ToLower());
                                        _real_qty_Src += SIString.TryDec(tmpSelCombItem[0]["real_qty"]);
                                    }
                                    // New rows go into a clone of the detail table, so the loop
                                    // over the live table is not disturbed while it runs.
                                    DataRow drNew = m_dtDetailNew.NewRow();
                                    drNew["item_no"] = dr_item_info_comb["item_no"];
                                    drNew["item_subno"] = dr_item_info_comb["item_subno"];
                                    drNew["item_name"] = dr_item_info_comb["item_name"];
                                    drNew["unit_no"] = dr_item_info_comb["unit_no"];
                                    drNew["item_size"] = dr_item_info_comb["item_size"];
                                    drNew["real_qty"] = _real_qty_Src;
                                    drNew["large_qty"] = _real_qty_Src / _purchase_spec_Src;
                                    drNew["send_qty"] = _send_qty_Src;
                                    drNew["send_large_qty"] = _send_qty_Src / _purchase_spec_Src;
                                    drNew["valid_price"] = valid_price_item;
                                    drNew["sub_amt"] = _real_qty_Src * valid_price_item;
                                    // orgi_price takes the component's own customer price, while
                                    // valid_price takes the bundle's per-unit share.
                                    drNew["orgi_price"] = dr_item_info_comb["valid_price"];
                                    drNew["sale_price"] = dr_item_info_comb["sale_price"];
                                    drNew["cost_price"] = dr_item_info_comb["cost_price"];
                                    drNew["tax"] = dr_item_info_comb["sale_tax"];
                                    m_dtDetailNew.Rows.Add(drNew);
                                }
                            }
                        }
                    }
                }
            }

            // The grid is only rewritten when at least one bundle was found.
            if (bBundleItem)
            {
                MsgBox.Show("捆绑商品将被转换成成份商品！");

                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    //清空原有的捆绑商品及对应的成份商品
                    for (int i1 = dgvDetail.DtSource.Rows.Count - 1; i1 >= 0; i1--)
                    {
                        // Iterating backwards lets RemoveAt run without skipping the next row.
                        string tmpitemNo = dgvDetail.DtSource.Rows[i1]["item_no"].ToString().Trim();
                        if (lstAllItemNo.Contains(tmpitemNo.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(i1);
                        }
                    }
                    // Commits the removals before the replacement rows are added.
                    dgvDetail.DtSource.AcceptChanges();
                }

                // The expanded rows are copied column by column into new rows of the live table.
                foreach (DataRow drnew in m_dtDetailNew.Rows)
                {
                    DataRow dr = dgvDetail.DtSource.NewRow();
                    dr["item_no"] = drnew["item_no"];
                    dr["item_subno"] = drnew["item_subno"];
                    dr["item_name"] = drnew["item_name"];
                    dr["unit_no"] = drnew["unit_no"];
                    dr["item_size"] = drnew["item_size"];
                    dr["real_qty"] = drnew["real_qty"];
                    dr["large_qty"] = drnew["large_qty"];
                    dr["send_qty"] = drnew["send_qty"];
                    dr["send_large_qty"] = drnew["send_large_qty"];
                    dr["valid_price"] = drnew["valid_price"];
                    dr["sub_amt"] = drnew["sub_amt"];
                    dr["num1"] = drnew["num1"];
                    dr["orgi_price"] = drnew["orgi_price"];
                    dr["sale_price"] = drnew["sale_price"];
                    dr["cost_price"] = drnew["cost_price"];
                    dr["tax"] = drnew["tax"];
                    dgvDetail.DtSource.Rows.Add(dr);
                }
                dgvDetail.DtSource.AcceptChanges();
            }
            #region   计算所有行的折扣
            // Base recalculation of every line's amounts after the merges and splits above.
            ReCalcSubAmt();
            #endregion
            return true;
        }

        /// <summary>
        /// Builds the header entity to save from the controls.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            ((DataGridView)dgvDetail).EndEdit();
            // EndEdit plus AcceptChanges makes sure a cell still being edited is part of the
            // totals below.
            dgvDetail.DtSource.AcceptChanges();

            t_wm_sheet_master _sheet;
            // New sheets get a fresh entity; existing sheets update the loaded _domainModel in
            // place, so fields not set here keep their stored values.
            if (_sheetState == SheetState.New)
            {
                _sheet = new t_wm_sheet_master();
            }
            else
            {
                _sheet = (t_wm_sheet_master)_domainModel;
            }

            // db_no is fixed to "-" and order_status to "0" on every save.
            _sheet.trans_no = _transNo.ToString();
            _sheet.db_no = "-";
            _sheet.branch_no = ucBranchNO.Value;
            _sheet.voucher_no = ucOrder.Value.Trim();  // 对应的订单ID
            _sheet.supcust_no = ucunSupcut.Value;
            _sheet.pay_way = ucPayway.Value;
            // approve_flag is only set to "0" when empty, so saving never clears an existing
            // approval flag.
            if (string.IsNullOrEmpty(_sheet.approve_flag))
            {
                _sheet.approve_flag = "0";
            }
            // The creator and creation time are overwritten with the current operator and time on
            // each save, as are the modified fields.
            _sheet.oper_id = GOper.OperId;
            _sheet.oper_date = DateTime.Now;
            _sheet.modified_id = GOper.OperId;
            _sheet.modified_date = DateTime.Now;

            _sheet.pay_date = ucdtValidDate.DateValue;

            // Header amount = sum of line amounts, the same figure shown in txtSheetAmt.
            _sheet.sheet_amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));

            _sheet.order_status = "0";
            _sheet.order_man = ucOpertor.Value;
            _sheet.memo = txtMemo.Text.Trim();
            // Stores the text that btnRate_Click put in ucRate, which records the discount type
            // and value.
            _sheet.sheet_dct = ucRate.Value.Trim();

            return _sheet;
        }



        /// <summary>
        /// One detail entity per line with an item number; blank lines are skipped.
        /// DetailDataValiad also uses the count.
        /// </summary>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_wm_sheet_master _sheet = (t_wm_sheet_master)masterEntity;
            List<IEntity> listDetail = new List<IEntity>();
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                // Rows are read from the table in order, so the save order follows the grid source
                // order.
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {


                    // Only stored columns are copied. Computed expression columns and display-only
                    // columns such as item_name are left out.
                    t_wm_sheet_detail _sheetDetail = new t_wm_sheet_detail()
                    {
                        sheet_no = _sheet.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        real_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                        large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                        send_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_qty"].ToString()),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        send_large_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["send_large_qty"].ToString()),
                        sub_amt = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sub_amt"].ToString()),

                        orgi_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                        valid_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                        cost_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["cost_price"].ToString()),
                        memo = dgvDetail.DtSource.Rows[i]["memo"].ToString().Trim(),
                        tax = SIString.TryDec(dgvDetail.DtSource.Rows[i]["tax"].ToString().Trim())
                    };
                    listDetail.Add(_sheetDetail);
                }
            }
            return listDetail;
        }

        /// <summary>
        /// Adds the items picked in the item selector. It drops the trailing blank line first, then
        /// appends one row per accepted item.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty pick changes nothing.
            if (e.DataGridViewRows.Count <= 0)
                return;
            //先判断最后一条数据是否为空，如为空则去掉
            if (((DataGridView)dgvDetail).Rows.Count > 0
                && dgvDetail.DtSource.Rows[((DataGridView)dgvDetail).Rows.Count - 1]["item_no"].ToString() == "")
            {
                // The grid row count is used as an index into DtSource, which assumes the grid and
                // table rows line up one to one.
                dgvDetail.DtSource.Rows.RemoveAt(((DataGridView)dgvDetail).Rows.Count - 1);
            }
            //遍历选择的所有商品信息 合并到列表上
            AcceptChanges();   //提交事务
            string _item_no = string.Empty;

            // Iterates backwards and appends, so the rows land in reverse order of
            // e.DataGridViewRows.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                _item_no = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);

                // A duplicate asks before adding. "No" skips only that item; the others are still
                // added.
                if (dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", _item_no)).Length > 0)
                {
                    if (MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？", _item_no, FindSameItem(_item_no, -1))) == DialogResult.No)
                    {
                        continue;
                    }
                }

                //主单位淘汰或停购状态商品不允许销售
                if (SIString.TryStr(e.DataGridViewRows[i].Cells["status"].Value) == "2"
                    || SIString.TryStr(e.DataGridViewRows[i].Cells["status"].Value) == "3")
                {
                    // Status "2" and "3" items are skipped with a message; the remaining picks
                    // continue.
                    MsgBox.Show("商品[" + _item_no + "]为淘汰或停售商品,不允许销售!");
                    continue;
                }

                //通过货号获取到主货号如果已淘汰则直接返回
                string _subFlag = string.Empty;
                // The same main-item check as in dgvDetail_CellEndEdit, applied per picked item.
                string _itemNo = GCommonBll.GetAutoItemNo(_item_no, out _subFlag);
                if (!string.IsNullOrEmpty(_itemNo) && _subFlag.Trim() == "2")
                {
                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", _item_no, _itemNo));
                    continue;
                }

                // The new row copies the selector's columns, so the selector must supply every
                // cell named below.
                DataRow dr = dgvDetail.DtSource.NewRow();//进销存打通

                dr["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                dr["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                dr["item_rem"] = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                dr["unit_no"] = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                dr["tax"] = e.DataGridViewRows[i].Cells["sale_tax"].Value.ToString();//税费，只用于销售
                dr["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                dr["item_clsname"] = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                dr["sale_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value, 0); //零售价
                // orgi_price and valid_price both take the selector's valid_price, so a picked
                // line starts at num1 = 1 with no discount.
                dr["orgi_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value, 0); //折后价
                dr["valid_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value, 0); //折后价
                dr["cost_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["cost_price"].Value, 0); //成本价
                dr["main_supcust"] = e.DataGridViewRows[i].Cells["main_supcust"].Value.ToString();
                dr["sup_name"] = e.DataGridViewRows[i].Cells["sup_name"].Value.ToString();
                dr["item_size"] = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                dr["purchase_spec"] = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                // Quantities start at zero; the user enters them in the grid, where
                // dgvDetail_CellEndEdit derives boxes and amount.
                dr["real_qty"] = 0.0;//实际订量
                dr["send_qty"] = 0.0;//赠送数量
                dr["send_large_qty"] = 0;
                dr["sub_amt"] = 0.0;
                dr["num1_amt"] = 0.0;
                dr["large_qty"] = 0;
                dr["item_stock"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_stock"].Value);
                _isChange = true;
                dgvDetail.DtSource.Rows.Add(dr);//不是新添加行

            }
            // Commits all added rows at once.
            dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// Approval, then optional promotion, deposit and receipt handling. The sheet's own
        /// approval runs in the base first; the rest depends on _sheetState having become View.
        /// </summary>
        protected override void tlMain_Approve(object sender, EventArgs e)
        {
            // The base approval must come first; the checks below on _sheetState ==
            // SheetState.View rely on the state it leaves.
            base.tlMain_Approve(sender, e);

            decimal promoteAmt = 0;
            WMSheetMasterBll bLL = new WMSheetMasterBll();

            // The promotion step runs only when AppInfo.ProductFlag is Franchisor and GetPromote
            // returns rows for this sheet.
            if (AppInfo.ProductFlag == ProductType.Franchisor)
            {
                DataTable dt = bLL.GetPromote(_sheetNo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FrmPromotion fp = new FrmPromotion(dt);
                    fp.ShowDialog();
                    // A cancelled promotion dialog leaves promoteAmt at 0.
                    if (!fp.IsCancel)
                        promoteAmt = fp.PromoteAmt;
                }
            }

            // The order's deposit is recorded as its own receipt against this sheet, with the
            // order number in the detail memo. A failure only shows a message and does not stop
            // the rest.
            if (_sheetState == SheetState.View && ucOrder.Value != string.Empty && _paid_amt > 0 && !SavePayRecord(_sheetNo, ucOrder.Value.Trim(), ucunSupcut.Value, _paid_amt))
            {
                MsgBox.Show("更新订金金额失败，请重试！");
            }

            // Both early returns below skip the receipt step and the reload at the end.
            t_bd_supcust_info customerEntity = _supcustInfoBll.GetEntity("C", SIString.TryStr(ucunSupcut.Value)) as t_bd_supcust_info;

            if (customerEntity == null)
            {
                MsgBox.Show("客户信息获取失败！");
                return;
            }

            // Contains("1") treats any pay_flag text with a "1" in it as frozen.
            if (customerEntity.pay_flag.Contains("1"))
            {
                MsgBox.Show("当前客户账款已冻结，不能结算！");
                return;
            }

            //审核后支持自动收款方式
            if (_sheetState == SheetState.View && _payAtonce && SIString.TryDec(txtSheetAmt.Text) - _paid_amt - promoteAmt > 0)
            {
                // Amount due = sheet − deposit − promotion. For example, 1000 − 200 − 50 = 750;
                // only a positive figure offers collection.
                StringBuilder _sbMessage = new StringBuilder();
                _sbMessage.AppendLine("您是否现在对当前销售单进行收款处理？");
                _sbMessage.AppendLine(string.Format("单据号：[{0}] 客户编码：[{1}] ", _sheetNo, ucunSupcut.Value));
                if (promoteAmt > 0)
                {
                    // The message explains the deduction; the promotion term appears only when
                    // there is one.
                    _sbMessage.AppendLine(string.Format("收款金额：{0}元(单据金额[{1}]-订金金额[{2}]-促销优惠金额[{3}])。", SIString.TryDec(txtSheetAmt.Text) - _paid_amt - promoteAmt, SIString.TryDec(txtSheetAmt.Text), _paid_amt, promoteAmt));
                }
                else
                {
                    _sbMessage.AppendLine(string.Format("收款金额：{0}元(单据金额[{1}]-订金金额[{2}])。", SIString.TryDec(txtSheetAmt.Text) - _paid_amt, txtSheetAmt.Text, _paid_amt));
                }
                _sbMessage.AppendLine("");
                _sbMessage.AppendLine(@"选择<是>--执行审核收款动作;");
                _sbMessage.AppendLine(@"选择<否>--取消收款动作。");
                _sbMessage.AppendLine("");
                _sbMessage.AppendLine("您也可以在[结算单]中处理该销售单的收款业务！");

                // Declining reloads the sheet and ends without writing a receipt.
                if (MsgBox.ShowYesNo(_sbMessage.ToString()) == DialogResult.No)
                {
                    InitSheetMaster();
                    return;
                }

                // The dialog opens with the computed due amount. What is saved is the dialog's
                // RetAmt, and 0 means cancelled.
                FrmAtoncePay frmAtoncePay = new FrmAtoncePay(SIString.TryDec(txtSheetAmt.Text) - _paid_amt - promoteAmt);//售出-预付 的差价
                frmAtoncePay.ShowDialog();
                decimal retAmt = frmAtoncePay.RetAmt;
                frmAtoncePay.Dispose();
                // Each exit from the receipt flow reloads the sheet through InitSheetMaster so the
                // form shows the stored state.
                if (retAmt == 0)
                {
                    InitSheetMaster();
                    return;
                }

                // The receipt is written with no order reference in the memo, which separates it
                // from the deposit receipt above.
                if (!SavePayRecord(_sheetNo, null, ucunSupcut.Value, retAmt))
                {
                    InitSheetMaster();
                    return;
                }

                // The promotion amount is stored only after the receipt is saved.
                if (AppInfo.ProductFlag == ProductType.Franchisor && promoteAmt > 0)
                {
                    bLL.UpdatePromoteAmt(_sheetNo, promoteAmt);
                }

                MsgBox.Show("该笔销售单[" + _sheetNo + "]收款审核成功！");
            }
            // Reloading after approval switches the form to its read-only approved view.
            InitSheetMaster();
        }


        /// <summary>
        /// Writes and approves a one-line receipt sheet for payAmt against sheetNo. VouCherNo goes
        /// into the detail memo. Any exception is logged and reported as false, and the caller
        /// decides what to show.
        /// </summary>
        private bool SavePayRecord(string sheetNo, string VouCherNo, string CustNo, decimal payAmt)
        {
            try
            {
                // The new receipt number comes from the "RP" sequence for the current branch,
                // before the sheetNo check.
                string recpay_sheet_no = this._baseSheetBll.GetSheetNo("RP", "t_fm_recpay_master", GVar.BranchNo);
                // Without a sales sheet number no receipt is written.
                if (string.IsNullOrEmpty(sheetNo))
                {
                    return false;
                }

                t_fm_recpay_master master = new t_fm_recpay_master();
                master.sheet_no = recpay_sheet_no;
                master.trans_no = "RP";
                master.ralvibex_type = "2";
                master.supcust_no = CustNo;
                master.settle_date = this.ucdtValidDate.DateValue;

                // Uses the sheet's payment method, or "RMB" when none was chosen.
                if (!string.IsNullOrEmpty(ucPayway.Value))
                {
                    master.pay_way = ucPayway.Value;
                }
                else
                {
                    master.pay_way = "RMB";
                }

                // The receipt amount is the full payAmt, with no split across several sheets.
                master.sheet_amt = payAmt; //批发结算单的未收金额转出
                master.is_bysheet = "1";
                master.approve_flag = "0";
                master.flag_post = "0";
                master.branch_no = GVar.BranchNo;
                master.memo = string.Empty;

                master.oper_id = GOper.OperId;
                master.oper_date = DateTime.Now;
                master.confirm_man = GOper.OperId;
                master.work_date = DateTime.Now;

                List<IEntity> lstDetail = new List<IEntity>();

                // A single detail line ties the receipt to the sales sheet through voucher_no,
                // with discount 1 and no other charges.
                t_fm_recpay_detail detail = new t_fm_recpay_detail()
                {
                    sheet_no = recpay_sheet_no,
                    voucher_no = sheetNo,
                    discount = 1,
                    coin_no = "RMB",
                    sheet_amt = payAmt,
                    sheet_amt_native = payAmt,
                    other_amt = 0,
                    memo = VouCherNo
                };
                lstDetail.Add(detail);

                FMRecpayMasterBll master_Bll = new FMRecpayMasterBll();
                // The receipt is inserted and then approved on the same master object within the
                // same try block. A failure in either step returns false.
                master_Bll.InsertSheet(master, lstDetail);

                // Sets the number and confirmer on the entity again right before Approve.
                GCommonBll.SetEntityFieldValue(master, "sheet_no", recpay_sheet_no);
                GCommonBll.SetEntityFieldValue(master, "confirm_man", GOper.OperId);
                master_Bll.Approve(master);

                return true;
            }
            catch (Exception e)
            {
                // The exception is logged rather than rethrown, so the caller only sees false.
                EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Barcode scanning is blocked for order-based sheets, like the other ways of adding items.
        /// </summary>
        protected override void tlDetailList_Scan(object sender, EventArgs e)
        {
            //按订单批发销售不允许添加商品
            if (_htSysVar["must_order"].Equals("1"))
            {
                MsgBox.Show("按订单批发销售不允许添加商品！");
                return;
            }
            base.tlDetailList_Scan(sender, e);
        }

        /// <summary>
        /// Builds the lines for a receipt-printer copy: title, customer, branch, time, one line per
        /// item, totals and signature lines, padded to the PrintInfo widths.
        /// </summary>
        protected override List<PrintString> GetPosPrintList()
        {
            List<PrintString> list = new List<PrintString>();
            list.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            list.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            list.Add(new PrintString("客户:" + ucunSupcut.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("分店:" + ucBranchNO.ObjName, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            list.Add(new PrintString("时间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(list);
            string Str = string.Empty;

            string sPostShow = "0"; //商品商品货号是指商品的6位商品代码而不是自编助记符码。
            // If reading "sheet_posprint" fails, sPostShow keeps "0".
            try
            {
                sPostShow = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception e)
            {
                // The message is kept only in a local variable; printing continues with the
                // default.
                string err = e.Message;
            }

            string sTempPosTitle;
            foreach (DataRow dr in dgvDetail.DtSource.Rows)
            {
                Str = string.Empty;
                sTempPosTitle = SIString.TryStr(dr["item_no"]) + "/" + SIString.TryStr(dr["item_name"]);
                // With "0" each line starts with item_subno/name; any other value prints
                // item_no/name.
                if (sPostShow == "0")
                {
                    sTempPosTitle = SIString.TryStr(dr["item_subno"]) + "/" + SIString.TryStr(dr["item_name"]);
                }

                // Each column is padded to its fixed width so the line fits PrintInfo.PrtLen.
                Str = PrintString.PrintStrAlignEx(sTempPosTitle, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                Str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["valid_price"]).ToString("0.00"), PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
                Str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["real_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                Str += PrintString.PrintStrAlignEx(SIString.TryDec(dr["sub_amt"]).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
                list.Add(new PrintString(Str));
            }

            list.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            Str = PrintString.PrintStrAlignEx("合计:", PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            Str += PrintString.PrintStrAlignEx(string.Empty, PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            // Totals sum real_qty and sub_amt over every table row, blank rows included.
            Str += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            Str += PrintString.PrintStrAlignEx(SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00"), PrintInfo.CntLen, ContentAlignment.MiddleRight);
            list.Add(new PrintString(Str));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("业 务 员:" + ucOpertor.ObjName));
            list.Add(new PrintString(string.Empty));
            list.Add(new PrintString("客户签名:"));
            list.Add(new PrintString(string.Empty));
            return list;
        }

        /// <summary>
        /// Applies a whole-sheet discount given either as a rate or as a target amount. Each line's
        /// price becomes original × rate, and in amount mode the last priced line absorbs any
        /// surplus.
        /// </summary>
        private void btnRate_Click(object sender, EventArgs e)
        {
            // An empty sheet or an approved sheet is refused with a message.
            if (dgvDetail.DtSource.Rows.Count <= 0)
            {
                MsgBox.Show("无有效数据");
                return;
            }
            else if (_sheetState == SheetState.View)
            {
                MsgBox.Show("该单据已经审核，不允许进行折扣!");
                return;
            }
            // The base is the original-price total (orgi_money); the line amounts are used when
            // that total is not positive.
            decimal orgiAmt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(orgi_money)", ""));
            if (orgiAmt <= 0)
            {
                orgiAmt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", ""));
            }

            // A zero or negative base leaves the sheet unchanged, which also avoids dividing by it
            // below.
            if (orgiAmt <= 0)
            {
                return;
            }

            // The dialog opens with the base amount. RetAmt is the rate or the target amount, and
            // 0 means cancelled.
            FrmDctBySheet dlg = new FrmDctBySheet(orgiAmt);
            dlg.ShowDialog();
            if (dlg.RetAmt == 0)
            {
                dlg.Dispose();
                return;
            }

            // DctTyep true means RetAmt is a rate; false means it is a target amount.
            decimal discount = dlg.RetAmt;
            if (dlg.DctTyep)
            {
                ucRate.Value = "折扣度:" + discount.ToString();
            }
            else
            {
                ucRate.Value = "折扣金额:" + discount.ToString();
                // Target amount → rate. For example, a base of 1000 and a target of 900 gives 0.9.
                discount = discount / orgiAmt;

            }

            string _item_no = string.Empty;
            decimal _price = 0;
            decimal _orgi_pri = 0;
            decimal _qty = 0;
            decimal _orgi_amt = 0;

            ////标记最后一行折扣后单价 大于 0 的行
            int lastIndex = -1;
            // Lines without an item are skipped. lastIndex ends on the last line whose quantity
            // and pre-discount price are both non-zero.
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                _price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["valid_price"]);
                _orgi_pri = SIString.TryDec(dgvDetail.DtSource.Rows[i]["orgi_price"]);
                _qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["real_qty"]);
                _item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString().Trim();
                if (!string.IsNullOrEmpty(_item_no))
                {
                    if (_qty != 0 && _price != 0)
                    {
                        lastIndex = i;
                    }
                    // The rate applies to orgi_price, so repeated discounts replace each other.
                    // Lines with no original price are discounted from their current price
                    // instead.
                    _orgi_amt = _orgi_pri * discount;
                    if (_orgi_amt == 0)
                    {
                        _orgi_amt = _price * discount;
                    }
                    ((DataGridView)dgvDetail).Rows[i].Cells["valid_price"].Value = _orgi_amt;
                    ((DataGridView)dgvDetail).Rows[i].Cells["num1"].Value = discount;
                    ((DataGridView)dgvDetail).Rows[i].Cells["sub_amt"].Value = _orgi_amt * _qty;
                }
            }

            // Only amount mode corrects rounding; a rate is applied as is.
            if (dlg.DctTyep == false)
            {
                if (lastIndex >= 0)
                {
                    ////因为保留2位小数 可能会有少一两分钱的情况，最后一条数据补齐
                    decimal amt = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")) - dlg.RetAmt;
                    if (amt > 0)
                    {
                        ((DataGridView)dgvDetail).Rows[lastIndex].Cells["sub_amt"].Value = SIString.TryDec(dgvDetail.DtSource.Rows[lastIndex]["sub_amt"]) - amt;
                        ((DataGridView)dgvDetail).Rows[lastIndex].Cells["valid_price"].Value = SIString.TryDec(dgvDetail.DtSource.Rows[lastIndex]["sub_amt"]) / SIString.TryDec(dgvDetail.DtSource.Rows[lastIndex]["real_qty"]);

                    }
                }
            }
            // The dialog is disposed only after its RetAmt has been read for the correction above.
            dlg.Dispose();
            ((DataGridView)dgvDetail).EndEdit();
            dgvDetail.RecalculateSummary();
            ((DataGridView)dgvDetail).Refresh();
            // Refreshes the header amount the same way dgvDetail_CellEndEdit does.
            txtSheetAmt.Text = SIString.TryDec(dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00");
        }


        /// <summary>
        /// Column names the base form allows for expression editing; this list is a subset of
        /// GetEditExprCanUseCol.
        /// </summary>
        protected override List<string> GetEditExprEditCol()
        {
            return new List<string>() { "real_qty", "large_qty", "valid_price", "num1", "send_qty", "send_large_qty", "tax" };
        }

        /// <summary>
        /// Same as the list above plus sale_price, orgi_price and cost_price.
        /// </summary>
        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string>() { "real_qty", "large_qty", "valid_price", "num1", "send_qty", "send_large_qty", "tax", "sale_price", "orgi_price", "cost_price" };
        }

        /// <summary>
        /// Imports item_no/qty rows into _DtImprot with customer pricing. Rows that cannot be
        /// imported go to _DtNotImport with a reason.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0)
            {
                return;
            }
            // Builds the quoted IN list used in the single item query below.
            string _whereIn = BuildItemNoInList(dtIn); //货号的集合

            t_bd_item_info_select listParams = GPubClass.GetItemWhereModel();


            // Compares trimmed item numbers, so stored codes with padding still match the trimmed
            // input.
            listParams.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", _whereIn);

            // One query loads prices, specs and status for all imported items into _DtPreItem.
            _DtPreItem = _itemInfoBll.GetItemInfoByWsm(ucBranchNO.Value, ucunSupcut.Value, _wmPrice, listParams);


            // Duplicate input codes accumulate. For example, 1001 ×5 then 1001 ×7 becomes one row
            // of 12, which is 2 boxes at 6 per box.
            foreach (DataRow dr in dtIn.Rows)
            {
                string ItemNo = dr["item_no"].ToString().Trim();
                decimal qty = SIString.TryDec(dr["qty"]);
                decimal _packAmt = 1;
                //遍历汇总数据列表，同商品数量相加
                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    // Single quotes are doubled so the code is read as literal text inside the
                    // filter.
                    DataRow[] selectRow = _DtImprot.Select(string.Format("item_no='{0}'", ItemNo.Replace("'", "''")));

                    if (selectRow != null && selectRow.Length > 0)
                    {
                        // Adds to the existing row and recomputes its boxes and amount, then moves
                        // to the next input row.
                        selectRow[0]["real_qty"] = SIString.TryDec(selectRow[0]["real_qty"]) + qty;
                        if (SIString.TryDec(selectRow[0]["purchase_spec"]) != 0)
                        {
                            _packAmt = SIString.TryDec(selectRow[0]["purchase_spec"]);
                        }
                        // The pack size falls back to 1 when purchase_spec is 0.
                        selectRow[0]["large_qty"] = SIString.TryDec(selectRow[0]["real_qty"]) / _packAmt;
                        selectRow[0]["sub_amt"] = SIString.TryDec(selectRow[0]["real_qty"]) * SIString.TryDec(selectRow[0]["valid_price"]);
                        continue;
                    }
                }

                // Looks up the item in the prefetched table.
                DataRow[] drs = _DtPreItem.Select(string.Format("item_no='{0}'", ItemNo.Replace("'", "''")));
                if (drs != null && drs.Length > 0)
                {
                    string status = drs[0]["status"].ToString().Trim();
                    // Status "2" items are listed as not imported instead of being added.
                    if (status == "2")
                    {
                        _DtNotImport.Rows.Add(ItemNo, "商品为淘汰商品!");
                        continue;
                    }
                    // The pack size for this item's boxes.
                    if (SIString.TryDec(drs[0]["purchase_spec"]) != 0)
                    {
                        _packAmt = SIString.TryDec(drs[0]["purchase_spec"]);
                    }
                    DataRow drAdd = _DtImprot.NewRow();
                    drAdd["item_no"] = drs[0]["item_no"];
                    drAdd["item_subno"] = drs[0]["item_subno"];
                    drAdd["item_name"] = drs[0]["item_name"];
                    drAdd["item_size"] = drs[0]["item_size"];
                    drAdd["unit_no"] = drs[0]["unit_no"];
                    drAdd["tax"] = drs[0]["sale_tax"];//税费，只用于销售,对应销售单缴税标志
                    drAdd["sup_name"] = drs[0]["sup_name"];             //主供应商名称，只用于显示
                    drAdd["main_supcust"] = drs[0]["main_supcust"];      //主供应商编码
                    drAdd["purchase_spec"] = drs[0]["purchase_spec"];
                    drAdd["sale_price"] = SIString.TryDec(drs[0]["sale_price"], 0); //零售价
                    // orgi_price and valid_price both take the fetched valid_price, so an imported
                    // line starts at num1 = 1.
                    drAdd["orgi_price"] = SIString.TryDec(drs[0]["valid_price"], 0); //折后价
                    drAdd["valid_price"] = SIString.TryDec(drs[0]["valid_price"], 0); //折后价
                    drAdd["cost_price"] = SIString.TryDec(drs[0]["cost_price"]);
                    drAdd["real_qty"] = qty;//实际订量
                    // For example, 30 imported units at 12 per box gives 2.5 boxes.
                    drAdd["large_qty"] = qty / _packAmt;
                    drAdd["send_qty"] = 0;//赠送数量
                    drAdd["send_large_qty"] = 0;
                    drAdd["sub_amt"] = qty * SIString.TryDec(drAdd["valid_price"]);    //金额等于数量*价格
                    drAdd["num1"] = 1;
                    drAdd["item_stock"] = SIString.TryDec(drs[0]["item_stock"]);
                    _DtImprot.Rows.Add(drAdd);
                }
                else
                {
                    // Codes missing from the query result are listed as not imported.
                    _DtNotImport.Rows.Add(ItemNo, "商品不存在或为淘汰商品！");
                }
            }
        }

        /// <summary>
        /// Joins the codes into a SQL IN list. Each code is trimmed, its quotes are doubled and it
        /// is wrapped in quotes. For example, A'1 and B2 become 'A''1','B2'.
        /// </summary>
        private static string BuildItemNoInList(DataTable dtIn)
        {
            List<string> items = new List<string>();
            foreach (DataRow dr in dtIn.Rows)
            {
                // Quote doubling keeps each code a single string literal inside the generated SQL.
                items.Add("'" + SIString.TryStr(dr["item_no"]).Trim().Replace("'", "''") + "'");
            }
            return string.Join(",", items.ToArray());
        }

        /// <summary>
        /// Fills the print parameters for the sheet report and prints it. Lookups that fail leave
        /// their fields empty.
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            string operatorName = "";
            string confirmManName = "";
            string branchTel = "";
            string supTel = "";
            string supAddress = "";
            string ItemAmt = txtSheetAmt.Text;
            decimal itemAmtNum = 0;
            // Any exception inside this block is swallowed, so printing continues with whatever
            // was collected.
            try
            {
                SYSOperatorBll operBll = new SYSOperatorBll();
                // The creator's name falls back to the code when the name is blank.
                DataTable dt = operBll.GetOperInfo(uctvOperId.Value);
                if (dt != null && dt.Rows.Count > 0)
                {
                    operatorName = dt.Rows[0]["oper_name"].ToString();
                    if (string.IsNullOrEmpty(operatorName))
                    {
                        operatorName = uctvOperId.Value;
                    }
                    operatorName = operatorName.Trim();
                }
                // The confirmer's name is looked up the same way.
                dt = operBll.GetOperInfo(uctvConfirmMan.Value);
                if (dt != null && dt.Rows.Count > 0)
                {
                    confirmManName = dt.Rows[0]["oper_name"].ToString();
                    if (string.IsNullOrEmpty(confirmManName))
                    {
                        confirmManName = uctvOperId.Value;
                    }
                    confirmManName = confirmManName.Trim();
                }
                // Branch and customer contact details are read for the report.
                BDBranchInfoBll branchBll = new BDBranchInfoBll();
                dt = branchBll.GetBranchInfo(ucBranchNO.Value);
                if (dt != null && dt.Rows.Count > 0)
                {
                    branchTel = dt.Rows[0]["branch_tel"].ToString();
                    if (string.IsNullOrEmpty(branchTel))
                    {
                        branchTel = "";
                    }
                    branchTel = branchTel.Trim();
                }
                BDSupcustInfoBll supbll = new BDSupcustInfoBll();
                // The customer query uses the same "C" type code as the other customer lookups.
                dt = supbll.Select(ucunSupcut.Value,"C"); //批发客户
                if (dt != null && dt.Rows.Count > 0)
                {
                    supTel = dt.Rows[0]["sup_tel"].ToString();
                    if (string.IsNullOrEmpty(supTel))
                    {
                        supTel = "";
                    }
                    supTel = supTel.Trim();
                    supAddress = dt.Rows[0]["sup_addr"].ToString();
                    if (string.IsNullOrEmpty(supAddress))
                    {
                        supAddress = "";
                    }
                    supAddress = supAddress.Trim();

                }
                // A numeric amount is reformatted to two decimals, for example "1234.5" becomes
                // "1234.50". Otherwise itemAmtNum stays 0 and the raw text is printed.
                if (decimal.TryParse(ItemAmt, out itemAmtNum))
                {
                    ItemAmt = itemAmtNum.ToString("#0.00");
                }
            }
            catch (Exception)
            {
            }
            // An empty report file name combined with PrintSheetType SheetSO selects the report
            // through the sheet type.
            _printInitData.PrintReportFileName = "";
            _printInitData.PrintSheetType = PrintSheetTypeEnum.SheetSO;
            Dictionary<string, object> dataSource = new Dictionary<string, object>();
            // The live detail table is passed as the item table.
            dataSource.Add("ItemTable", dgvDetail.DtSource);
            dataSource.Add("sheet_no", uctlSheetNo.Value);
            dataSource.Add("print_title", "批发团购销售单");//批发销售
            dataSource.Add("operatorName", operatorName);
            dataSource.Add("sup_name", ucunSupcut.ObjName);
            dataSource.Add("saleMan", ucOpertor.ObjName);
            dataSource.Add("oper_date", uctvOperDate.Value);
            dataSource.Add("pay_date", ucdtValidDate.DateValue.ToShortDateString());
            dataSource.Add("branch_name", ucBranchNO.ObjName);
            dataSource.Add("memo", txtMemo.Text);
            dataSource.Add("confirm_man", confirmManName);
            dataSource.Add("work_date", uctvWorkDate.Value);
            dataSource.Add("cusName", ucunSupcut.ObjName);
            dataSource.Add("cusAddress", supAddress);
            // SheetState.Save prints one status label; every other state prints the other.
            dataSource.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            dataSource.Add("order_no", ucOrder.Value);
            dataSource.Add("sheet_amt", ItemAmt);
            // The amount in capital characters comes from the parsed number, so unparseable text
            // prints as zero.
            dataSource.Add("sheet_amt_chinese", ChineseMoney.UpMoney(itemAmtNum));
            _printInitData.ParamterValues = dataSource;
            // Printing runs once the parameter dictionary is assigned.
            PrintSheet2.PrintSheet(_printInitData);
        }


    }
}
