/*
 * Handles scanner and keyboard input for the self-order control and starts checkout. Keys,
 * including those forwarded from the barcode box, are ignored unless the pay panel is showing or
 * the three-in-one setting is on. Enter then reads the scanned code and routes it by _PayMode to
 * Alipay, WeChat, aggregated or member payment. The member path splits multi-quantity dishes into
 * single units and hands them to a UCMemberPay control that replaces the pay panels.
 * ZalreNoCheckoutPrePay builds an order and checkout from _ListCurrentOrderDish, works out the
 * amount still due, shows a payment code dialog, and on success passes the result to
 * ZalreNoSubmit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Client.Common.Business;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Client.Common;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// Entry point for scanned codes; txtBarCode_KeyDown forwards here too. Any exception is
        /// logged and the barcode box is cleared, so a failed scan leaves no stale text behind.
        /// </summary>
        private void UCOrderDish_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Outside the pay screen, with three-in-one off, the key goes to the base handler
                // and nothing is scanned.
                if (!panelPayShow.Visible && !_autoSetting.IsThreeInOne)
                {
                    Logger.AutoOrderLog("准备结账：反扫！");
                    base.OnKeyDown(e);
                    return;
                }
                // Focus returns to the barcode box on every key, so scanner input keeps landing
                // there.
                txtBarCode.Focus();
                if (e.KeyData == Keys.Enter)
                {
                    // Both the setting and the isThreeInOne field must be true. The field is set
                    // back to true at the end of a normal Enter, but the early returns in the
                    // member path skip that.
                    if (_autoSetting.IsThreeInOne && isThreeInOne)
                    {
                        this.ThreeInOneFunc(sender, e);
                        return;
                    }
                    #region 扫码完成，直接戴出对话框界面，做结账处理
                    Logger.LogFaceManager("UCOrderDish_KeyDown:Enter开始付款");
                    // Face-pay modes 10, 20 and 30 have no scanned code, so a fixed marker is
                    // written and the non-empty check below takes the payment branch.
                    if (_PayMode == 10 || _PayMode == 20 || _PayMode == 30)
                    {
                        txtBarCode.Text = "win-pay";
                    }

                    #region 准备付款
                    // This label is used only in log lines. Modes without a case, such as 4, log
                    // an empty name.
                    string strPayMode = "";
                    if (_PayMode == 1)
                    {
                        strPayMode = "支付宝";
                    }
                    else if (_PayMode == 2)
                    {
                        strPayMode = "微信";
                    }
                    else if (_PayMode == 3)
                    {
                        strPayMode = "微会员";
                    }
                    else if (_PayMode == 10)
                    {
                        strPayMode = "支付宝刷脸";
                    }
                    else if (_PayMode == 20)
                    {
                        strPayMode = "微信刷脸";
                    }
                    else if (_PayMode == 30)
                    {
                        strPayMode = "微会员刷脸";
                    }
                    Logger.LogFaceManager(string.Format("{0}：准备结账", strPayMode));
                    #endregion

                    #region 付款方式为微支付，支付宝
                    if (!string.IsNullOrEmpty(txtBarCode.Text.Trim()))
                    {
                        // The trimmed code is kept in _BarCode for the checkout methods that
                        // follow.
                        _BarCode = txtBarCode.Text.Trim();
                        Logger.LogFaceManager(string.Format("准备结账,{0} 付款码：{1}", strPayMode, _BarCode));
                        // Face modes are handled before _isZalreNo is tested, so aggregated
                        // payment applies only to scanned modes 1 and 2.
                        if (_PayMode == 1 || _PayMode == 10 || _PayMode == 2 || _PayMode == 20)
                        {
                            if (_PayMode == 10)
                            {
                                AliPayCheckout("1");
                            }
                            else if (_PayMode == 20)
                            {
                                // An empty WinAutoOrderPayType counts as "2"; any other value
                                // sends "1" to WPCheckout.
                                if (string.IsNullOrWhiteSpace(ClientConfig.Current.WinAutoOrderPayType) || ClientConfig.Current.WinAutoOrderPayType == "2")
                                {
                                    WPCheckout("2");
                                }
                                else
                                {
                                    WPCheckout("1");
                                }
                            }
                            else if (_isZalreNo)
                            {
                                ZalreNoCheckout();
                            }
                            else if (_PayMode == 1)
                            {
                                AliPayCheckout("");
                            }
                            else
                            {
                                WPCheckout("");
                            }
                        }
                        #region 微会员，微会员刷脸支付
                        else if (_PayMode == 4 || _PayMode == 3 || _PayMode == 30)
                        {
                            string memberNo = "";
                            // For member face pay (30) and mode 4, the scanned value is used as
                            // the member number as is. Mode 3 must pass InitVildMember, which
                            // fills memberNo through ref; if it fails, the box is cleared and the
                            // scan ends.
                            if (_PayMode == 30 || _PayMode == 4)
                            {
                                memberNo = _BarCode;
                            }
                            else
                            {
                                if (!InitVildMember(_BarCode, ref memberNo))
                                {
                                    txtBarCode.Text = "";
                                    txtBarCode.Focus();
                                    return;
                                }
                            }
                            // Payment modes are loaded once and cached in _allPayMode. An empty
                            // result leaves it null, so the next scan queries again.
                            if (_allPayMode == null)
                            {
                                var query = _payModeService.GetAllPayMode();
                                if (query != null && query.Count() > 0)
                                {
                                    _allPayMode = query.ToList();
                                }
                            }
                            if (_allPayMode == null || _allPayMode.Count <= 0)//没有付款方式
                            {
                                MessageBoxEX.Show("当前未开启微会员付款！");
                                txtBarCode.Text = "";
                                txtBarCode.Focus();
                                return;
                            }
                            // Member payment needs the mode numbered "02"; without it the scan is
                            // dropped.
                            PayModeModel vipTo = _allPayMode.Where(p => p.Paymodeno.Equals("02")).FirstOrDefault();
                            if (vipTo == null)
                            {
                                MessageBoxEX.Show("当前未开启微会员付款！");
                                txtBarCode.Text = "";
                                txtBarCode.Focus();
                                return;
                            }
                            _ucMemberPay = new UCMemberPay();
                            _ucMemberPay.Size = this.Size;
                            _ucMemberPay.VipPayMode = vipTo;
                            _ucMemberPay.AllPayModes = _allPayMode;
                            _ucMemberPay.MemberNo = memberNo;
                            _ucMemberPay.AllSpecsDishes = AutoOrderConfig.Current.AllSpecsDishes;

                            // Splitting works on a clone of the current order sorted by IntId. New
                            // split rows get IntIds starting one above the highest existing one.
                            List<OrderDishModel> tempList = ClientConfig.Current.Clone<OrderDishModel>(_ListCurrentOrderDish).OrderBy(p => p.IntId).ToList();


                            List<OrderDishModel> listDishs = new List<OrderDishModel>();
                            var normalDish = tempList.GetNormalOrderDishes();
                            // Max throws on an empty list; the outer catch then logs the error and
                            // clears the box.
                            int max = tempList.Max((OrderDishModel a) => { return a.IntId; }) + 1;
                            foreach (OrderDishModel item in tempList)
                            {
                                var queryDishlist = normalDish.Where((OrderDishModel c) => { return c.DishNoAndSpec.Equals(item.DishNoAndSpec); });

                                // Blank suit flags become "N", so the P/Y comparisons below never
                                // meet a null.
                                item.ChSuitflag = string.IsNullOrWhiteSpace(item.ChSuitflag) ? "N" : item.ChSuitflag;
                                // A row is split into single units only if its net quantity is
                                // over one, it matches a normal dish by DishNoAndSpec, and it is
                                // not a suit row (P or Y). All other rows pass through unchanged.
                                if (item.NumNum - item.NumBack > 1 && queryDishlist.Count() > 0 && !item.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase) && !item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // k is cloned before the item's quantity is reset. Its net
                                    // count is the divisor for memo amounts and sets how many
                                    // extra units are made.
                                    OrderDishModel k = item.DeepClone();
                                    // The original row becomes one net unit: NumNum 5 with NumBack
                                    // 1 gives NumNum 2, net 1.
                                    item.NumNum = item.NumBack + 1;

                                    if (item.Memo != null && item.Memo.Count > 0)
                                    {
                                        foreach (OrderDishMemoModel m in item.Memo)
                                        {
                                            if (!string.IsNullOrWhiteSpace(m.ChQtyflag))
                                            {
                                                if (m.ChQtyflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || m.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    // Quantity-bound memos (flag Y or B) are spread per
                                                    // unit. A net memo quantity of 6 over a net dish
                                                    // quantity of 3 leaves 2 on each unit, and NumBack
                                                    // is zeroed.
                                                    m.NumNum = (m.NumNum - m.NumBack) / (k.NumNum - k.NumBack);
                                                    m.NumBack = 0;
                                                }
                                            }
                                        }
                                    }


                                    listDishs.Add(item);
                                    // Adds net-minus-one extra rows. For NumNum 3 and NumBack 0
                                    // the loop adds two, each with NumNum 1, NumBack 0 and the
                                    // next free IntId.
                                    for (int i = 0; i < k.NumNum - k.NumBack - 1; i++)
                                    {
                                        OrderDishModel dish = k.DeepClone();
                                        dish.NumNum = 1;
                                        dish.NumBack = 0;
                                        dish.IntId = max;
                                        if (dish.Memo != null && dish.Memo.Count > 0)
                                        {
                                            // Memo ids are renumbered for the clone before its
                                            // memo quantities are divided in the same way as the
                                            // original's.
                                            dish.FlashOrderDishMemoIntId();
                                            foreach (OrderDishMemoModel m in dish.Memo)
                                            {
                                                if (!string.IsNullOrWhiteSpace(m.ChQtyflag))
                                                {
                                                    if (m.ChQtyflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || m.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        m.NumNum = (m.NumNum - m.NumBack) / (k.NumNum - k.NumBack);
                                                        m.NumBack = 0;
                                                    }
                                                }
                                            }
                                        }
                                        listDishs.Add(dish);
                                        max++;
                                    }
                                }
                                else
                                {
                                    listDishs.Add(item);
                                }
                            }

                            // The split list and both callbacks go to the member pay control. It
                            // then replaces both pay panels in tlpMain and spans three rows.
                            _ucMemberPay.ListCurrentOrderDish = listDishs;
                            _ucMemberPay.OnSubmitPay = PaySubmit;
                            _ucMemberPay.OnExitClick = MemberPayExitAction;
                            tlpMain.Controls.Remove(panelPayShow);
                            tlpMain.Controls.Remove(panelPay);
                            tlpMain.Controls.Add(_ucMemberPay);
                            tlpMain.SetRowSpan(_ucMemberPay, 3);
                            _ucMemberPay.Dock = DockStyle.Fill;
                            tlpMain.Focus();
                        }
                        #endregion
                    }

                    else
                    {
                        // Reached only when the box is empty; face modes avoid this through the
                        // marker set above.
                        Logger.AutoOrderLog(string.Format("准备结账,{0} 付款码扫码失败", strPayMode));
                    }
                    #endregion

                    // The box is reset after every Enter on the payment path, including after the
                    // checkout methods return.
                    txtBarCode.Text = "";
                    txtBarCode.Focus();
                    Logger.LogFaceManager("[支付完成。。。。]");

                    // Re-arms three-in-one handling for the next Enter.
                    isThreeInOne = true;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("UCOrderDish_KeyDown获取扫码结果异常：{0}", ex.ToString()));
                txtBarCode.Text = "";
                txtBarCode.Focus();
            }
        }

        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys in the barcode box run the same handler, so scans work whichever of the two
            // controls has focus.
            this.UCOrderDish_KeyDown(sender, e);
        }

        private void txtBarCode_MouseDown(object sender, MouseEventArgs e)
        {
            // The caret is hidden on click and on focus, so the scan box never shows a blinking
            // cursor.
            HideCaret((sender as TextBox).Handle);
        }

        private void txtBarCode_GotFocus(object sender, EventArgs e)
        {
            HideCaret((sender as TextBox).Handle);
        }


        /// <summary>
        /// 聚合支付 扫码处理
        /// </summary>
        private void ZalreNoCheckoutPrePay()
        {
            #region 移动支付设置初始化
            // Payment settings are reloaded from the server address and POS number on each call. A
            // null result is reported only after the order has been built.
            _mobliePaySetting = MobilePaySettingModel.GetMobilePaySetting(ClientConfig.Current.ServerAddress, ClientConfig.Current.PosNo);
            if (null != _mobliePaySetting)
            {
                _Setting_Ali_YH_Mode = _mobliePaySetting.alipay_dis_mode;
            }
            #endregion

            // An empty order has nothing to pay, so the method returns without a message.
            if (_ListCurrentOrderDish == null || _ListCurrentOrderDish.Count < 1)
            {
                return;
            }
            #region 创建订单

            List<OrderDishModel> lsDish = new List<OrderDishModel>();


            //查询出唯一菜品信息
            foreach (var model in _ListCurrentOrderDish)
            {
                // Each dish number and spec pair is checked once. If CheckDishWarn returns false
                // for any of them, checkout is aborted. lsDish serves only this de-duplication.
                var curDish = lsDish.Where(a => a.ChDishno.Equals(model.ChDishno) && a.VchSpec.Equals(model.VchSpec));
                if (curDish.Count() == 0)
                {
                    #region 沽清菜品提示
                    if (this.CheckDishWarn(model, true) == false)
                    {
                        return;
                    }

                    #endregion

                    lsDish.Add(model);
                }
            }

            // A fresh order and checkout are made for this payment, with discount, present and
            // gift starting at zero.
            _currentOrder = new OrderMasterModel()
            {
                OperDate = System.DateTime.Now,
                OperID = _oper.VchOperID
            };
            _checkout = new CheckoutMasterModel()
            {
                OperID = _oper.VchOperID,
                DtOperdate = System.DateTime.Now,
                Discount = 0,
                Present = 0,
                PayDiscount = 0,
                State = "Y",
                Computer = AutoOrderConfig.Current.ComputerName,
                PosNo = ClientConfig.Current.PosNo,
                Gift = 0,
                Giftflag = "N",
                Upflag = "N",
                DtDate = ClientConfig.Current.CurrentSettime
            };
            _payModeService = ServiceProxy.Create<IPayModeService>();
            _orderMasterService = ServiceProxy.Create<IOrderMasterService>();
            var op = _ListCurrentOrderDish;
            // The table holds op, the same list object as _ListCurrentOrderDish. Cost adds
            // NumPriceAdd once per row, not per unit: NumNum 2, NumBack 0, price 15 and add 3 give
            // 33.
            _currentOrder.Tables.Add(new OrderTableModel()
            {
                TableNo = this._tableNo,
                Person = this._person,
                TableName = this._tableName,
                OperID = _oper.VchOperID,
                DtOperdate = System.DateTime.Now,
                Upflag = "N",
                State = "1",
                OrderDishes = op,
                Cost = op.Sum(o => { return (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd; })
            });
            #endregion

            #region 聚合支付付款
            if (_mobliePaySetting == null)
            {
                MessageBoxEX.Show("云汇Pay相关参数未设置，请到门店系统—“系统管理”—“移动支付设置”页面中设置!");
                return;
            }
            // SingleOrDefault throws if "ZU" appears more than once. This line relies on
            // _allPayMode being non-null.
            _zalreNoWay = _allPayMode.Where(p => p.Paymodeno.Equals("ZU")).SingleOrDefault();
            if (null == _zalreNoWay)
            {
                MessageBoxEX.Show("基础资料：云汇Pay付款方式缺失，请联系工作人员处理！");
                return;
            }
            if (string.IsNullOrEmpty(_mobliePaySetting.ZalreNo_ID))
            {
                MessageBoxEX.Show("云汇Pay相关参数未设置，请到门店系统—“系统管理”—“移动支付设置”页面中设置!");
                return;
            }
            PayModeModel zalrenoItem = _zalreNoWay;
            // Aggregated payment is refused if the checkout already carries more than one detail.
            if (_checkout != null && _checkout.Details.Count > 1)
            {
                MessageBoxEX.Show("已存在其它支付方式,不能使用云汇Pay!");
                return;
            }
            #region 验证金额是否合法

            #region 验证金额
            // YHInit and Calcuate fill the checkout figures for the ZU mode before Due is derived
            // from them.
            this.YHInit(false, _checkout, _currentOrder);
            _checkout.Calcuate(_currentOrder, _cashSetting, zalrenoItem.Paymodeno);

            // Example: Cost 100, Present 10, Discount 5, Wipe 0.5 and Allowance 0 give a Due of
            // 84.5, which is also set as the invoice amount.
            _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
            _checkout.Invoice = _checkout.Due;
            // On a zero or negative due, discounts are cleared from the checkout and the order
            // before leaving.
            if (_checkout.Due <= 0)
            {
                MessageBoxEX.Show(string.Format("应付金额小于等于0，不能使用云汇Pay!"));
                this.ClearDiscount(_checkout, _currentOrder);
                return;
            }

            #endregion

            #region 计算本次需要付款金额
            decimal dPayXJ = 0.00M;
            dPayXJ = _checkout.Details.Sum(d => { return d.RealAmount; });

            // The amount to charge is Due less the RealAmount already recorded in the checkout
            // details.
            _dCurAmt = (_checkout.Due - dPayXJ);
            #endregion
            #endregion
            #region 开始付款
            Logger.LogCheckout(string.Format("开始云汇pay付款：{0} ", _dCurAmt));

            CommonService uc = new CommonService();
            // Flow number for the mobile payment; its first character is removed before use.
            string strFlowno = uc.GenerateNewNum(SheetType.MobilePay, "yyMMdd", "", 4);        // 流水号
            strFlowno = strFlowno.Substring(1, strFlowno.Length - 1);

            decimal dYHTemp = 0;
            decimal djfTemp = 0;

            // Mode "1" sends the whole amount as undiscountable. Mode "2" marks it discountable
            // only when there are no details and no dish has a discount amount, a present flag "Y"
            // or an IntDiscount below 100. Any other mode leaves both fields at 0. Example: 50 due
            // in mode "2" with plain dishes gives discountable "50.00" and undiscountable "0.00".
            if (_mobliePaySetting.alipay_dis_mode == "1")
            {
                djfTemp = _dCurAmt;
            }
            else if (_mobliePaySetting.alipay_dis_mode == "2")
            {
                if (_checkout.Details != null && _checkout.Details.Count > 0)
                {
                    djfTemp = _dCurAmt;
                }
                else
                {
                    bool bHavePresentOrDiscount = false;
                    foreach (var item in _currentOrder.Tables[0].OrderDishes)
                    {
                        if (item.DiscountAmt > 0 || item.ChPresentflag == "Y" || item.IntDiscount < 100)
                        {
                            bHavePresentOrDiscount = true;
                            break;
                        }
                    }
                    if (bHavePresentOrDiscount)
                    {
                        djfTemp = _dCurAmt;
                    }
                    else
                    {
                        dYHTemp = _dCurAmt;
                    }
                }



            }

            DateTime Tempnow = DateTime.Now;
            zalrenoInfo = new GalriNex.ZalreNoInfo();
            zalrenoInfo.interface_type = 10;
            zalrenoInfo.app_name = ClientConfig.Current.ProductName;
            zalrenoInfo.softdog_id = Core.Utils.ServerUtils.GetDogId();
            zalrenoInfo.branch_no = ClientConfig.Current.BranchNo;
            zalrenoInfo.flow_no = strFlowno;
            zalrenoInfo.discountable_amount = dYHTemp.ToString("0.00");
            zalrenoInfo.undiscountable_amount = djfTemp.ToString("0.00");
            zalrenoInfo.server_ip = _mobliePaySetting.EvmetorServerip;
            zalrenoInfo.zalreno_id = _mobliePaySetting.ZalreNo_ID;
            // The title and branch_name use the company of OwnerBranch, or the branch number when
            // OwnerBranch is null.
            zalrenoInfo.order_title = "自助点餐-" + (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);
            zalrenoInfo.total_amount = _dCurAmt.ToString("0.00");
            zalrenoInfo.OrgTradeTime = Tempnow.ToString("yyyy-MM-dd HH:mm:ss");

            // The request always says "ALI"; the channel actually used comes back in
            // mobile_pay_way.
            zalrenoInfo.pay_way = "ALI";//WX ALI


            //商品
            zalrenoInfo.goods_detail = new List<GalriNex.goods_detail>();
            // Each order row becomes one goods line. The quantity is the gross NumNum, not net of
            // NumBack, and the dish number stands in for an empty name.
            for (int i = 0; i < _currentOrder.Tables[0].OrderDishes.Count; i++)
            {
                var dish = _currentOrder.Tables[0].OrderDishes[i];

                zalrenoInfo.goods_detail.Add(new GalriNex.goods_detail()
                {
                    goods_id = dish.ChDishno,
                    goods_name = string.IsNullOrEmpty(dish.ChDishName) ? dish.ChDishno : dish.ChDishName,
                    price = dish.NumPrice.ToString("0.00"),
                    quantity = dish.NumNum.ToString("0.00")
                });
            }
            zalrenoInfo.branch_name = (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);
            zalrenoInfo.evmetor_posid = ClientConfig.Current.PosNo;
            zalrenoInfo.evmetor_oper_id = Singleton<OperatorModel>.Instance.VchOperID;
            zalrenoInfo.evmetor_oper_name = Singleton<OperatorModel>.Instance.VchOperator;
            zalrenoInfo.EnableQueryOrderBtn = 1;
            zalrenoInfo.lock_serial_no = Core.Utils.ServerUtils.GetSerailNo();

            EVMETOR.AutoOrder.Forms.FrmPayCodeShow frmPayShow = new Forms.FrmPayCodeShow(zalrenoInfo, _dCurAmt);
            frmPayShow._Type = "EVMETOR";
            // The shared form _f is shown over this control's form and then owns the modal payment
            // dialog.
            ClientConfig.Current._f.Show(this.FindForm());
            frmPayShow._pForm = ClientConfig.Current._f;
            frmPayShow.ShowDialog(ClientConfig.Current._f);
            this.Focus();
            #region 付款成功、失败处理
            // Any result other than OK counts as no trade: discounts are cleared and the dialog is
            // disposed.
            if (frmPayShow.DialogResult != DialogResult.OK)
            {
                _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                this.ClearDiscount(_checkout, _currentOrder);
                frmPayShow.Dispose();
                return;
            }
            #endregion

            #region code
            _CurrentTradeStatus = TradeStatusEnum.TRADE_SUCCESS;

            // The payment result is read from the dialog before it is disposed.
            GalriNex.PayReturnToProduct resultPay = frmPayShow._rt;
            frmPayShow.Dispose();
            // The channel maps WX to ZW, ALI to ZA and anything else to ZN. ZU is used if that
            // mode is not configured.
            if (resultPay.mobile_pay_way == "WX")
            {
                _zalreNoWay = _allPayMode.Where(p => p.Paymodeno.Equals("ZW")).SingleOrDefault();
            }
            else if (resultPay.mobile_pay_way == "ALI")
            {
                _zalreNoWay = _allPayMode.Where(p => p.Paymodeno.Equals("ZA")).SingleOrDefault();//ALI
            }
            else
            {
                _zalreNoWay = _allPayMode.Where(p => p.Paymodeno.Equals("ZN")).SingleOrDefault();
            }
            if (_zalreNoWay == null) { _zalreNoWay = _allPayMode.Where(p => p.Paymodeno.Equals("ZU")).SingleOrDefault(); }
            string strYHInfo = resultPay.tradeflag.ToString();
            // ZalreNoSubmit receives the chosen pay mode, list copies of the pay modes and dishes,
            // and the amount charged.
            ZalreNoSubmit(resultPay, _dCurAmt, _allPayMode.ToList(), _checkout, _currentOrder, _zalreNoWay, op.ToList());
            #endregion

            #endregion
            #endregion
        }
    }
}
