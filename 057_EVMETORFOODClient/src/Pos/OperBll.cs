/*
 * Handles three cashier keys on the POS main form: changing the quantity of the selected sale
 * line, negotiating its unit price, and taking an order deposit. Each key first checks the form's
 * operating state and sale way and reports every outcome through the form's message area. Quantity
 * and price changes edit the sale line currently selected in the form's binding list, then refresh
 * the form, write an operation log and save the temporary sale rows. The deposit key builds one
 * payment record, writes it with the order inside a single database transaction, opens the cash
 * drawer and prints a slip. Grant checks work on a clone of the logged-in operator passed by
 * reference, so the authorizing operator can differ from the cashier.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Balance;
using EVMETOR.FOOD.VIP;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DalHelper;
using System.ComponentModel;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    public partial class OperBll : IDisposable
    {
        private FrmMain _frmMain;              // 收银主窗口对象
        private bool _hvaeCash;
        private DshBll _dsh;
        private string _retMsg = string.Empty;
        private ItemBll _itemBll = new ItemBll();
        private BarcodeBll _barcodeBll = new BarcodeBll();
        private LostSaveBll _lostSaveBll = new LostSaveBll();
        private PromoteBll _promoteBll = new PromoteBll();
        private SaleBillBll bll = new SaleBillBll();
        private VipBll _vipBll = new VipBll();
        private BackgroundWorker worker = new BackgroundWorker();
        private bool miscontince = true;
        /// <summary>
        /// Starts true and is not changed in this file, so while IsScalQtyModify is on, weighed
        /// lines always refuse the quantity key.
        /// </summary>
        private bool isModifyQty = true;
        private DateTime firstTime = DateTime.Now;
        private ItemBll itembll = new ItemBll();
        private WsBll _SalecustSendBll = new WsBll();

        public OperBll(FrmMain frmMain)
        {
            _frmMain = frmMain;
            // Both worker handlers are attached exactly once, here, so starting the worker later
            // runs them without further setup.
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        public void Dispose()
        {
        }

        #region 扩展
        /// <summary>
        /// 商品数量输入
        /// </summary>
        /// <param name="isShowWindow">是否显示隐藏窗口</param>
        public bool FunKeyNum(bool isShowWindow)
        {
            // Returns true only after the selected line has been changed, refreshed, logged and
            // saved, and any rejection returns false. The key works only with no pending operation
            // state and in sell or return mode; when isShowWindow is false the quantity comes from
            // the text already typed on the form.
            _frmMain.ShowMessage("数量输入！");

            // 状态判断
            if (_frmMain.PosState != PosOpState.poNone || (_frmMain.CurSaleWay != PosSaleWay.psSell
                && _frmMain.CurSaleWay != PosSaleWay.psRetSell))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                return false;
            }
            // An empty sale list is refused before Current is read, because there would be no line
            // to change.
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                _frmMain.ShowMessage("当前无商品销售，操作取消！");
                return false;
            }
            // Every later check and change applies to this one selected line, not to other lines
            // of the same item.
            t_rm_saleflow itemSale = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;

            // 如果为称重商品时，将不能使用数量键变更数量，使数据窗口保持整体统一性
            if (GParam.IsScalQtyModify)
            {
                // Measure flags 1 and 2 mark lines whose quantity comes from the scale; refusing
                // them keeps the grid consistent with the weighed value.
                if (itemSale.measure_flag == 1 || itemSale.measure_flag == 2)
                {
                    if (isModifyQty)
                    {
                        _frmMain.ShowMessage("当前商品为“电子秤商品”不能更改数量！");
                        _frmMain.ClearInput();
                        return false;
                    }
                }
            }

            #region 弹出窗口输入数量函数
            // The dialog's result is written back into InputText, so both input paths are parsed
            // by the same line below.
            if (isShowWindow)
            {
                // 界面输入数量
                using (FrmInputNum windows = new FrmInputNum())
                {
                    windows.ShowDialog();
                    if (windows.IsCancel)
                    {
                        _frmMain.ShowMessage("取消数量输入！");
                        return false;
                    }
                    _frmMain.InputText = windows.RetNum.ToString();
                }
            }
            // The sign of this value, together with the sale way, picks which of the two branches
            // below runs.
            decimal retNum = SIString.TryDec(_frmMain.InputText);
            // 退货处理
            if (retNum < 0 && _frmMain.CurSaleWay == PosSaleWay.psSell)
            {
                // A negative entry while selling turns the line into a return directly, and only
                // the size limit applies, so the grant, stock, gift and receipt checks of the
                // other branch are skipped. With MaxSaleQty 10000, -10000 is refused and -9999.99
                // is accepted.
                if (Math.Abs(retNum) >= GParam.MaxSaleQty)
                {
                    _frmMain.ShowMessage(string.Format("输入的数值过大，请输入(0.01-{0}间的正负数)！",
                        (GParam.MaxSaleQty - 0.01M).ToString("#,###,###.00")));
                    _frmMain.DefaultItemQnty = 1;
                    _frmMain.ClearInput();
                    return false;
                }
                // Unlike the other branch, unit_qty is left unchanged here; only quantity and the
                // two money fields follow the new signed value, e.g. -2 at price 3.50 gives -7.00.
                itemSale.sale_qnty = retNum;
                itemSale.sale_money = itemSale.sale_qnty * itemSale.sale_price;
                itemSale.source_money = itemSale.source_price * itemSale.sale_qnty;
            }
            else
            {
                // The previous quantity is kept so the grant check below can tell whether the
                // cashier is lowering it.
                decimal oldNum = itemSale.sale_qnty;
                // Both ends are excluded: 0 and MaxSaleQty are refused, which is why the message
                // shows MaxSaleQty minus 0.01 as the top value. Each refusal resets the default
                // quantity to 1 and clears the input.
                if (retNum <= 0 || retNum >= GParam.MaxSaleQty)
                {
                    _frmMain.ShowMessage(string.Format("请正确输入数量值(0.01 - {0})！",
                        (GParam.MaxSaleQty - 0.01M).ToString("#,###,###.00")));
                    _frmMain.DefaultItemQnty = 1;
                    _frmMain.ClearInput();
                    return false;
                }

                // 把负数设置成退货标记
                if (_frmMain.CurSaleWay == PosSaleWay.psRetSell || (_frmMain.CurSaleWay == PosSaleWay.psSell
                    && itemSale.sell_way == "B"))
                {
                    // In return mode, or for a line with sell way B while selling, the typed
                    // positive value is stored negative, so entering 5 makes the quantity -5.
                    retNum = -retNum;
                }

                // 增加敞开销售整数控制
                if (GParam.IsIntQuantity == true)
                {
                    // Any fractional part is refused, e.g. 2.5 fails and -3 passes; the sign flip
                    // above does not change the outcome.
                    if (retNum - Math.Truncate(retNum) != 0)
                    {
                        _frmMain.ShowMessage("禁止输入带小数数量，前台POS设置中的[收银参数]可停止本功能！");
                        _frmMain.DefaultItemQnty = 1;
                        _frmMain.ClearInput();
                        return false;
                    }
                }

                // This exit is silent: it only resets the default quantity, with no message and no
                // change to the line.
                if (_frmMain.IsItemCancel)
                {
                    _frmMain.DefaultItemQnty = 1;
                    return false;
                }

                // 原价为0的商品不能改变数量
                if (itemSale.sale_price <= 0 && itemSale.source_price > 0 && itemSale.sell_way == "C"
                    && !GParam.IsGiftNumModify)
                {
                    // Reached for a gift line (sell way C) whose sale price is zero or below while
                    // its source price is positive, unless IsGiftNumModify allows gift quantities
                    // to change.
                    _frmMain.ShowMessage("当前商品为赠品不能更改数量！");
                    _frmMain.ClearInput();
                    return false;
                }

                // 更改数量检查授权
                t_sys_operator grantOper = GSale.Operator.Clone() as t_sys_operator;
                // A grant is asked only when selling a normal line and lowering its quantity:
                // going from 3 to 1 requires the quantity grant, going from 1 to 3 does not. The
                // clone is passed by ref, so the grant check works on its own copy instead of
                // GSale.Operator.
                if (_frmMain.CurSaleWay == PosSaleWay.psSell && itemSale.sell_way != "B" && retNum < oldNum
                    && !GFunc.PosCheckGrant(ref grantOper, PosGrant.pgqt))
                {
                    _frmMain.ShowMessage("数量取消！");
                    return false;
                }

                // 获取商品累计数量
                decimal cumuQty = 0;
                // Totals the item in base units across every sale line by multiplying each
                // quantity by its unit_spec, then replaces this line's old quantity with the new
                // one. Example: lines of 2 and 1 at unit_spec 6, the second changed to 4: 12 + 6 =
                // 18, plus (4 - 1) * 6 = 36.
                foreach (t_rm_saleflow t in _frmMain.ListSaleFlow)
                {
                    if (itemSale.item_no == t.item_no)
                    {
                        cumuQty += t.sale_qnty * t.unit_spec;
                    }
                }
                // The difference is added because itemSale.sale_qnty still holds the old value at
                // this point and was counted in the loop.
                cumuQty += ((retNum - itemSale.sale_qnty) * itemSale.unit_spec);

                // 检查当前商品是否存在库存
                if (_frmMain.CurSaleWay != PosSaleWay.psRetSell && !AppInfo.EnableWCF) //退货不检查库存
                {
                    // Stock is checked only outside return mode, without WCF, and when either a
                    // low-stock alert is wanted or sale without stock is disallowed.
                    if (GParam.IsNonStockAlert || GParam.IsNonStockSale == false)
                    {
                        // The projected total and the whole sale list go to the stock check; when
                        // it fails the line keeps its old quantity.
                        if (CheckItemStockQty(cumuQty, itemSale, _frmMain.ListSaleFlow) == false)
                        {
                            _frmMain.ClearInput();
                            return false;
                        }
                    }
                }
                // 新增退货原单子数据校验
                //如果销售退货，需要校验[退货原单据]
                if (_frmMain.CurSaleWay == PosSaleWay.psRetSell && _frmMain.RetInfo.IsReturnBySheet &&
                    GParam.IsRetInSales == true && _frmMain.RetInfo.SaleDt.Rows.Count > 0)
                {
                    #region 按电子小票进行退货
                    //检查输入商品是否属于该退货单
                    DataRow[] ret = _frmMain.RetInfo.SaleDt.Select(" item_no = '"
                        + (itemSale.item_no ?? string.Empty).Replace("'", "''") + "'");
                    // The filter doubles single quotes in the item number so it stays one string
                    // literal in the DataTable expression; no matching row means the item is not
                    // on the source receipt.
                    if (ret.Length == 0)
                    {
                        _frmMain.ShowMessage("输入的商品不属于[" + _frmMain.RetInfo.ReturnSrcFlowNo + "]销售小票，请重新输入！");
                        _frmMain.ClearInput();
                        return false;
                    }
                    else
                    {
                        //检查输入数量是否超过原销售的商品数量
                        decimal sourceSaleNum = 0;//原销售数量
                        // Starts with this line's change and then adds every current line of the
                        // item, giving the projected returned total. Example: receipt total 5,
                        // lines of -2 (selected, now -4) and -1: -2 plus -2 plus -1 gives -5, and
                        // |-5| is not above 5, so it passes.
                        decimal retSaleNum = retNum - itemSale.sale_qnty;//退货数量

                        foreach (DataRow rt in ret)
                        {
                            sourceSaleNum += SIString.TryDec(rt["sale_qnty"]);
                        }
                        foreach (t_rm_saleflow s in _frmMain.ListSaleFlow)
                        {
                            if (s.item_no == itemSale.item_no)
                            {
                                retSaleNum = retSaleNum + s.sale_qnty;
                            }
                        }

                        // Magnitudes are compared, so the negative return total is measured
                        // against the source quantity regardless of sign.
                        if (Math.Abs(retSaleNum) > Math.Abs(sourceSaleNum))
                        {
                            _frmMain.ShowMessage("输入的商品数量大于[" + _frmMain.RetInfo.ReturnSrcFlowNo + "]销售小票原单商品总数["
                                + sourceSaleNum.ToString(GParam.FormatQty) + "]，请重新输入！");
                            _frmMain.ClearInput();
                            return false;
                        }
                    }
                    #endregion
                }
                // Runs whenever returning by sheet with source rows, whether or not IsRetInSales
                // is on, so both receipt checks can apply to one entry.
                if (_frmMain.CurSaleWay == PosSaleWay.psRetSell && _frmMain.RetInfo.IsReturnBySheet
                    && _frmMain.RetInfo.SaleDt.Rows.Count > 0)
                {
                    #region 按纸质退货
                    //检查输入的商品是否属于该退货单
                    DataRow[] rows = _frmMain.RetInfo.SaleDt.Select(" item_no = '"
                        + (itemSale.item_no ?? string.Empty).Replace("'", "''") + "'");
                    // Unlike the block above, only the new quantity of this one line is compared,
                    // and an item absent from the sheet passes this block.
                    if (rows.Length > 0)
                    {
                        // The new entry is compared against all matching rows of the source
                        // sheet summed.
                        decimal soueceQty = 0;
                        foreach (DataRow row in rows)
                        {
                            soueceQty += SIString.TryDec(row["sale_qty"]);
                        }
                        // Example: a receipt quantity of 3 and an entry of 4, stored as -4, gives
                        // |-4| > 3 and is refused.
                        if (Math.Abs(retNum) > Math.Abs(soueceQty))
                        {
                            _frmMain.ShowMessage("输入的商品数量大于["
                                + Math.Abs(retNum).ToString("N2") + "]销售小票原单商品数[" + Math.Abs(soueceQty).ToString("N2") + "]，请重新输入！");
                            _frmMain.ClearInput();
                            return false;
                        }
                    }
                    #endregion
                }
                // The line is changed only here, after all checks have passed; unit_qty receives
                // the same signed value as sale_qnty.
                itemSale.sale_qnty = retNum;
                itemSale.unit_qty = retNum;
                itemSale.sale_money = itemSale.sale_qnty * itemSale.sale_price;
                itemSale.source_money = itemSale.source_price * itemSale.sale_qnty;
                // Gift lines and negative quantities are excluded, so a sell-way B line, which was
                // made negative above, never reaches SaleQtyInPLU.
                if (_frmMain.CurSaleWay == PosSaleWay.psSell && itemSale.sell_way != "C" && itemSale.sale_qnty >= 0)
                {
                    SaleQtyInPLU(_frmMain.ListSaleFlow, itemSale, false);
                }
            }
            #endregion

            #region 商品数量输入公共操作
            // Both branches meet here, so refresh, log and temporary save follow either a direct
            // return entry or a checked change.
            _frmMain.GeneralRefresh();
            _retMsg = "将货号为<" + itemSale.item_no + ">的商品数量改为<" + itemSale.sale_qnty + ">";
            // The log carries the VIP card id only while a VIP sale is active and records the
            // cashier number; the temporary save that follows keeps the changed line in case the
            // sale is lost.
            GLog.WritePosOperLog("NUM", false, itemSale.item_no, itemSale.sale_money, itemSale.sale_price,
                (_frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty), string.Empty, _retMsg, GSale.CashierNo);
            // 增加临时销售记录
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);

            #region 更正显示设备
            // LED显示
            switch (GParam.DefaultScalesType)
            {
                // These two scale types receive nothing on a quantity change.
                case PCScalesTypeEnum.Mettler:
                case PCScalesTypeEnum.MettlerCL5000F:
                    // 梅特勒电子秤同时只能显示一条信息
                    break;
                // Weighed lines (flag 1) send flag 0 and count 0; others send flag 1 and the
                // quantity truncated to an int. The price goes in integer hundredths, e.g. 12.345
                // becomes 1234.
                case PCScalesTypeEnum.TianLong:
                    int wareFlg = 0;
                    int wareNum = 0;
                    string wareType = "";
                    if (itemSale.measure_flag == 1)/*称重商品*/
                    {
                        wareFlg = 0;
                        wareNum = 0;
                        wareType = "";
                    }
                    else
                    {/*标准商品*/
                        wareFlg = 1;
                        wareNum = (int)itemSale.sale_qnty;
                        wareType = "";
                    }
                    StringBuilder wareNameTL = new StringBuilder(itemSale.last_item_name);
                    StringBuilder wareType_Num = new StringBuilder(wareType);
                    int pulePrice = (int)(itemSale.sale_price * 100);

                    TLDISMART.ShowProduct_stdcall(wareNameTL, pulePrice, wareFlg, wareNum, wareType_Num, 0);
                    break;
                case PCScalesTypeEnum.Digi5800:
                    // Price and total keep only their last 14 characters and are left-padded to
                    // 14, so each labelled row is exactly 20 characters; a price formatted as 3.50
                    // becomes the label followed by ten spaces and 3.50.
                    if (GParam.IsDisplayModel)
                    {
                        DIGI5800.ClearDisplayText();
                        // 第一行 第0列
                        string price = itemSale.sale_price.ToString(GParam.FormatPrice);
                        string total = itemSale.sale_money.ToString(GParam.FormatMoney);
                        if (price.Length > 14)
                        {
                            price = price.Substring(price.Length - 14, 14);
                        }
                        price = "Price:" + price.PadLeft(14, ' ');
                        if (total.Length > 14)
                        {
                            total = total.Substring(total.Length - 14, 14);
                        }
                        total = "Total:" + total.PadLeft(14, ' ');
                        DIGI5800.ShowDisplayText(1, 1, 0, price);
                        DIGI5800.ShowDisplayText(1, 2, 0, total);
                    }
                    else
                    {
                        // Without the display model the pole display is used, and only when it is
                        // not in money display mode.
                        if (GDevice.PosDisplay != null && !GDevice.PosDisplay.MoneyDispWay)
                        {
                            // 电子秤显示
                            GDevice.PosDisplay.Display(PosOpState.poNone,
                                itemSale.last_item_name,
                                itemSale.sale_qnty.ToString(GParam.FormatQty),
                                itemSale.sale_price.ToString(GParam.FormatPrice),
                                itemSale.sale_money.ToString(GParam.FormatMoney));
                        }
                    }
                    break;
                case PCScalesTypeEnum.ACS_L:
                    string ret = "";
                    // The tare from the form label is sent only for weighed lines (flag 1); any
                    // other line sends 0.
                    decimal tare = SIString.TryDec(_frmMain.lbTare.Text);
                    if (itemSale.measure_flag != 1)
                    {
                        tare = 0.0M;
                    }
                    ACS_L.DisplayText(tare, itemSale.sale_qnty, itemSale.sale_price, itemSale.sale_money, ref ret);
                    break;
                case PCScalesTypeEnum.ACOM:
                    // For one specific pole display model that is open, only the unit price is
                    // shown, and only in price mode; every other display goes to the else branch.
                    if (GDevice.PosDisplay != null && GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)")
                        && GDevice.PosDisplay.IsOpen)
                    {
                        if (!GDevice.PosDisplay.MoneyDispWay)
                        {
                            // 价格模式
                            GDevice.PosDisplay.DisplayStr(itemSale.sale_price.ToString(GParam.FormatPrice), "单价");
                        }
                    }
                    else
                    {
                        // CustDisplayPrice is tested before money mode, so with it on the line is
                        // shown even when the display is in money mode.
                        if (GDevice.PosDisplay != null && GPAR2.CustDisplayPrice)
                        {
                            // 客显保存显示数量以免第一次退货显示商品累加数量
                            GDevice.PosDisplay.DisplayByNumChange = true;
                            GDevice.PosDisplay.Display(PosOpState.poNone, itemSale.last_item_name,
                                itemSale.sale_qnty.ToString(GParam.FormatQty),
                                itemSale.sale_price.ToString(GParam.FormatPrice),
                                itemSale.sale_money.ToString(GParam.FormatMoney));
                            // 恢复
                            GDevice.PosDisplay.DisplayByNumChange = false;
                        }
                        else if (GDevice.PosDisplay != null && !GDevice.PosDisplay.MoneyDispWay)
                        {
                            // 客显
                            GDevice.PosDisplay.Display(PosOpState.poNone,
                                itemSale.last_item_name,
                                itemSale.sale_qnty.ToString(GParam.FormatQty),
                                itemSale.sale_price.ToString(GParam.FormatPrice),
                                itemSale.sale_money.ToString(GParam.FormatMoney));
                        }
                    }
                    break;
            }
            #endregion

            #endregion

            // Reached for every scale type, including ones with no case, since the switch only
            // adds device output.
            return true;
        }

        public bool HvaeCash
        {
            get { return _hvaeCash; }
            set { _hvaeCash = value; }
        }

        /// <summary>
        /// 商品议价
        /// </summary>
        public bool FunKeyPrc()
        {
            // Sets a new unit price on the selected line after checks on state, selection and the
            // line's eligibility, then loops on grant and price entry until the authorizing
            // operator's discount limit allows the price. The line is then flagged as negotiated
            // and refreshed, logged and saved like a quantity change.
            _frmMain.ShowMessage("开始议价！");
            if (_frmMain.PosState != PosOpState.poNone || (_frmMain.CurSaleWay != PosSaleWay.psSell
                && _frmMain.CurSaleWay != PosSaleWay.psRetSell))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                _frmMain.ShowMessage("当前无商品销售，操作取消！");
                return false;
            }
            // A non-empty list can still have no current row, so selection is checked separately.
            if (_frmMain.BindingSaleFlow.Current == null)
            {
                _frmMain.ShowMessage("请选择需要议价的商品！");
                return false;
            }

            t_rm_saleflow itemSale = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            // Only lines whose change_price is exactly "1" may be negotiated.
            if (itemSale.change_price != "1")
            {
                _frmMain.ShowMessage("所选商品[" + itemSale.item_name + "]不允许议价！");
                return false;
            }
            // ToUpper makes a lower-case c count as a gift too.
            if (itemSale.sell_way.ToUpper() == "C")
            {
                _frmMain.ShowMessage("赠送商品[" + itemSale.item_name + "]不允许议价！");
                return false;
            }
            // With IsPriceDctSpecItem off, lines already below source price or flagged ps or ds
            // are refused; with it on, both checks are skipped and a discounted line can be
            // renegotiated.
            if (!GParam.IsPriceDctSpecItem)
            {
                if (itemSale.sale_price < itemSale.source_price)
                {
                    _frmMain.ShowMessage("所选商品[" + itemSale.item_name + "]已存在优惠，不允许议价！");
                    return false;
                }
                if (itemSale.spec_flag == "ps" || itemSale.spec_flag == "ds")
                {
                    _frmMain.ShowMessage("所选商品[" + itemSale.item_name + "]已经议价或议价过，不允许议价！");
                    return false;
                }
            }

            OperatorBll operBll = new OperatorBll();
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
            // 授权并检查当前授权人的折扣额度
            decimal minPrice;
            decimal inputPrice;
            // Each pass asks for a grant and then a price; it ends when the price reaches the
            // operator's floor, or returns false on a cancelled grant, a 100% or missing discount
            // limit, a cancelled dialog or a No answer.
            while (true)
            {
                if (!GFunc.PosCheckGrant(ref oper, PosGrant.pgValuation))
                {
                    _frmMain.ShowMessage("议价取消！");
                    return false;
                }
                if (oper.limit_discount == 1 || oper.limit_discount == null)
                {
                    _frmMain.ShowMessage("收银员[" + oper.oper_id + "]的折扣为100%，不允许议价！");
                    return false;
                }
                // The floor is the operator's discount limit times the current sale price, not the
                // source price: limit 0.8 at price 10.00 gives 8.00, so 7.50 fails and 8.00
                // passes.
                minPrice = oper.limit_discount.Value * itemSale.sale_price;
                // 界面输入价格
                using (FrmInputPrc windows = new FrmInputPrc())
                {
                    windows.ShowDialog();
                    if (windows.IsRetType == -1)
                    {
                        _frmMain.ShowMessage("议价取消！");
                        return false;
                    }
                    inputPrice = windows.IsRetValue;
                    // Return type 1 treats the entry as a line amount and divides it by the
                    // absolute quantity, e.g. 30 over a quantity of -3 gives a unit price of 10.
                    if (windows.IsRetType == 1)
                    {
                        inputPrice = inputPrice / (Math.Abs(itemSale.sale_qnty));
                    }
                }
                if (minPrice <= inputPrice)
                {
                    break;
                }
                else
                {
                    if (MsgBox.ShowYesNo("当前收银员折扣度不足，是否选择其它收银员！") == System.Windows.Forms.DialogResult.No)
                    {
                        _frmMain.ShowMessage("议价取消！");
                        return false;
                    }
                    // Clearing oper means the next grant check starts without the previous
                    // authorizer.
                    oper = null;
                }
            }

            // 检查是否小于最低价
            decimal minSalePrice = _itemBll.GetItemMinPrice(itemSale.item_no);
            // A minimum price of 0 means no minimum; with a minimum of 5, an input of 4.99 is
            // refused.
            if (minSalePrice > inputPrice && minSalePrice != 0)
            {
                _frmMain.ShowMessage("议价后的价格低于该商品的最低售价，不允许议价！");
                return false;
            }
            // The ps flag makes the eligibility check above refuse a second negotiation unless
            // IsPriceDctSpecItem is on, and clearing plan_no detaches the line from its plan.
            itemSale.sale_price = inputPrice;
            itemSale.spec_flag = "ps";
            itemSale.plan_no = string.Empty;

            #region 价格为负显示
            // A price below the branch purchase price only triggers a warning; the new price
            // stays.
            if (GParam.IsNegPrcAlert)
            {
                decimal inPrice = _itemBll.GetItemInPrice(GVar.BranchNo, itemSale.item_no);
                if (itemSale.sale_price < inPrice)
                {
                    MsgBox.Show("商品议价后售价低于商品进价！");
                }
            }
            #endregion

            _frmMain.GeneralRefresh();
            _frmMain.SendSellDataToVice();
            _frmMain.ShowMessage("议价成功！");
            // Logged under the authorizing operator's id, unlike the quantity log, which uses the
            // cashier number.
            GLog.WritePosOperLog("PRC", false, itemSale.item_no, itemSale.sale_money, itemSale.sale_price,
                (_frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty), string.Empty,
                "单笔议价", oper.oper_id);
            // 增加临时销售记录
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);

            return true;
        }
        /// <summary>
        /// 锁定收款机
        /// </summary>
        /// <returns></returns>
        public bool FunForLock()
        {
            // Does nothing and always reports success.
            return true;
        }

        /// <summary>
        /// 订金收取功能
        /// </summary>
        public bool FunKeyDsh()
        {
            // Takes an order deposit; it is refused in return mode, offline, in practice mode, in
            // any state but none or pause, and while the sale has lines, so the deposit is never
            // mixed into a sale.
            if (_frmMain.CurSaleWay == PosSaleWay.psRetSell)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }

            _frmMain.ShowMessage("订金操作！");
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage(@"“订金收取”功能必须在联网状态才能使用！");
                _frmMain.ClearInput();
                return false;
            }

            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }

            if (_frmMain.PosState != PosOpState.poNone && _frmMain.PosState != PosOpState.poPause)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.ListSaleFlow.Count > 0)
            {
                _frmMain.ShowMessage("销售状态下，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            // 检查授权
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
            // The deposit grant uses the same cloned-operator pattern as the other keys.
            if (!GFunc.PosCheckGrant(ref oper, PosGrant.pgGetDsh))
            {
                _frmMain.ShowMessage("取消订金收取操作！");
                return false;
            }

            t_rm_salespe_info saleflow;
            // The dialog returns the order record; its sale_amt becomes both the sale and the paid
            // amount of the payment record below.
            using (FrmGetOrder frm = new FrmGetOrder("DJ", _frmMain.VipInfo))
            {
                frm.ShowDialog();
                if (frm.IsCancel)
                {
                    _frmMain.ShowMessage("取消订金收取操作！");
                    _frmMain.ClearInput();
                    return false;
                }

                saleflow = frm.RetSaleflow;
            }
            // 产生收款机交易记录
            string flowNo = GFunc.GetFlowNo();

            // One payment line is built with flow id 1, a fixed currency at rate 1, shift "1" and
            // the cashier number, under the new flow number.
            t_rm_payflow payflow = new t_rm_payflow();
            payflow.flow_id = 1;
            payflow.flow_no = flowNo;
            payflow.sale_amount = saleflow.sale_amt;
            payflow.branch_no = GSale.StoreNo;
            payflow.pay_way = "RMB";
            payflow.sell_way = "A";
            payflow.card_no = string.Empty;
            payflow.coin_no = "RMB";
            payflow.coin_rate = 1;
            payflow.pay_amount = saleflow.sale_amt;
            payflow.oper_date = DateTime.Now;
            payflow.oper_id = GSale.CashierNo;
            payflow.counter_no = string.Empty;
            payflow.sale_man = GSale.SaleMan.sale_id;
            payflow.shift_no = "1";
            payflow.memo = "订金收取";
            payflow.cashier_no = GSale.CashierNo;
            List<t_rm_payflow> listPayHis = new List<t_rm_payflow>();
            listPayHis.Add(payflow);


            List<t_rm_salespe_info> listOrder = new List<t_rm_salespe_info>();
            listOrder.Add(saleflow);
            DshBll bll = new DshBll();
            // Order and payment are written in one transaction; on any exception it is rolled back
            // and the exception rethrown, so the drawer, printing and state reset below do not
            // run.
            IDbTransaction trans = CommBll.BeginSQLTrans();
            try
            {
                bll.UpdateOrderData(listOrder, listPayHis, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                throw ex;
            }

            // The drawer opens for a board cash box, a non-window printer, a configured drawer
            // port with an instruction, or one scale type that does not open it through printing.
            if (GDevice.IsBoardCashBox || GDevice.PosPrinter.IsWindowPrinter == false || (GDevice.DrawPort != "NONE"
                && GDevice.DrawInstruction != "") || GParam.DefaultScalesType == PCScalesTypeEnum.KaPu)
            {
                //防止KaPuDev机器不打印时不开钱箱情况
                GDevice.OpenCash(GSale.CashierNo);
            }

            #region 打印
            // Printing is skipped when the form has printing stopped; the drawer has already
            // opened.
            if (!_frmMain.IsStopPrint)
            {
                // 电子秤支持打印
                if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null
                         && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                {
                    // The scale printer path builds the same slip lines as the standard path,
                    // ending with FootEmptyLine blank lines instead of the printer's footer lines.
                    List<EVMETORPrintString> printList = new List<EVMETORPrintString>();
                    printList.Add(new EVMETORPrintString("==============================="));
                    printList.Add(new EVMETORPrintString("交易类型: 订金收取"));
                    printList.Add(new EVMETORPrintString(string.Format("交易编号: {0}", flowNo)));
                    printList.Add(new EVMETORPrintString(string.Format("订金金额: {0}", saleflow.sale_amt)));
                    printList.Add(new EVMETORPrintString(string.Format("客户编码: {0}", saleflow.temp_cust_no)));
                    printList.Add(new EVMETORPrintString(string.Format("客户名称: {0}", saleflow.cust_name)));
                    printList.Add(new EVMETORPrintString(string.Format("客户电话: {0}", saleflow.cust_tel)));
                    printList.Add(new EVMETORPrintString(string.Format("联系人:  {0}" , saleflow.cust_man)));
                    printList.Add(new EVMETORPrintString(string.Format("客户备注1:  {0}", saleflow.cust_other1)));
                    printList.Add(new EVMETORPrintString(string.Format("客户备注2:  {0}", saleflow.cust_other2)));

                    for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                    {
                        printList.Add(new EVMETORPrintString("\r\n"));
                    }
                    // 电子称支持的暂时只有PC打印
                    GDevice.EvmetorBalanceFactory.Print(printList);
                }
                else if (GDevice.PosPrinter != null)
                {
                    // 打开打印机
                    GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                    // 标准打印
                    PrintPaper print = new PrintPaper(GDevice.PosPrinter);
                    // The printer is opened before the slip is built and closed after print and
                    // cut, in that order.
                    List<PrintString> listPrt = new List<PrintString>();
                    // 打印单头
                    listPrt.Add(new PrintString("==============================="));
                    listPrt.Add(new PrintString("交易类型: 订金收取"));
                    listPrt.Add(new PrintString(string.Format("交易编号: {0}", flowNo)));
                    listPrt.Add(new PrintString(string.Format("订金金额: {0}", saleflow.sale_amt)));
                    listPrt.Add(new PrintString(string.Format("客户编码: {0}", saleflow.temp_cust_no)));
                    listPrt.Add(new PrintString(string.Format("客户名称: {0}", saleflow.cust_name)));
                    listPrt.Add(new PrintString(string.Format("客户电话: {0}", saleflow.cust_tel)));
                    listPrt.Add(new PrintString(string.Format("联系人:  {0}", saleflow.cust_man)));
                    listPrt.Add(new PrintString(string.Format("客户备注1:  {0}", saleflow.cust_other1)));
                    listPrt.Add(new PrintString(string.Format("客户备注2:  {0}", saleflow.cust_other2)));

                    GFunc.AddListPrt(listPrt, print.PrintFooterEmptyLine());

                    // Printed lines are copied to the log only when bill print logging is on.
                    if (GLog.IsLogBillPrint)
                    {
                        GLog.WritePrintInfo(listPrt);
                    }

                    // 开始打印
                    GDevice.PosPrinter.PrintOut(listPrt);
                    GDevice.PosPrinter.PrintCut();
                    GDevice.PosPrinter.ClosePrinter();
                }
            }
            #endregion

            // 恢复值
            _frmMain.ResetSaleState(false, true);
            // 刷新界面
            _frmMain.GeneralRefresh();
            // Reached after the sale state is reset and the form refreshed, leaving the register
            // ready for a new sale.
            return true;
        }

        #endregion 扩展
    }
}
