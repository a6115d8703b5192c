/*
 * Takes payment for a kiosk order by a scanned mobile payment code and then books and prints the
 * sale. ZalreNoCheckout checks the settings and pay modes, then calls EditPayModelsBeforeZalreNo
 * to rebuild _currentOrder and _checkout. It then splits the amount still owed into discountable
 * and undiscountable parts and sends a ZalreNoInfo request through PayMain.Main. Depending on the
 * reply it fails, submits at once, or starts a background task that polls until the customer
 * confirms on the phone. ZalreNoSubmit then adds payment lines to the checkout, saves order and
 * checkout together, logs, prints on a worker task and shows the result dialog. The methods share
 * _checkout, _currentOrder, _zalreNoWay, _dCurAmt and _CurrentTradeStatus, so the rebuild must
 * come before any amount is read from _checkout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Core.Utils;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using GalriNex;
using Newtonsoft.Json;
using System.Threading;
using EVMETOR.Hardware;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// 移动支付结账
        /// </summary>
        private void ZalreNoCheckout()
        {
            // Payment settings are reloaded from the server on every call, so changes made in the
            // store system apply at the next scan without restarting.
            _mobliePaySetting = MobilePaySettingModel.GetMobilePaySetting(ClientConfig.Current.ServerAddress, ClientConfig.Current.PosNo);
            if (_mobliePaySetting != null)
            {
                _Setting_Ali_YH_Mode = _mobliePaySetting.alipay_dis_mode;
            }
            var dishes = this._ListCurrentOrderDish;
            if (dishes.Count < 1)
            {
                MessageBoxEX.Show("请先点菜！");
                return;
            }
            if (_mobliePaySetting == null)
            {
                MessageBoxEX.Show("云瑞Pay相关参数未设置，请到门店系统—“系统管理”—“移动支付设置”页面中设置!");
                return;
            }
            // The "ZU" pay mode must exist before paying, because later lookups fall back to it.
            // Pay mode codes are expected to be unique, since SingleOrDefault throws when more
            // than one entry matches.
            this._zalreNoWay = this._allPayMode.Where(p => p.Paymodeno.Equals("ZU")).SingleOrDefault();
            if (this._zalreNoWay == null || string.IsNullOrEmpty(this._zalreNoWay.ToString()))
            {
                MessageBoxEX.Show("基础资料：云瑞Pay付款方式缺失，请联系工作人员处理！");
                return;
            }
            if (string.IsNullOrEmpty(_mobliePaySetting.ZalreNo_ID)) {
                MessageBoxEX.Show("云瑞Pay相关参数未设置，请到门店系统—“系统管理”—“移动支付设置”页面中设置!");
                return;
            }
            // While an earlier scan is still waiting for the buyer's password, a new scan is
            // ignored, so two polling tasks never run for the same order.
            if (_CurrentTradeStatus == TradeStatusEnum.WAIT_BUYER_PAY)
            {
                Logger.LogCheckout("【自助大屏 #001】ZalreNoCheckout--前次发起的支付还在处理中，本次操作无效！");
                return;
            }
            // This replaces _checkout and _currentOrder with freshly built objects and recomputes
            // Due, so every amount below comes from the rebuilt checkout.
            EditPayModelsBeforeZalreNo();
            // A Due of zero or less, for example when discounts cover the whole bill, cannot be
            // sent as a mobile payment. The discounts applied during the rebuild are cleared
            // before returning.
            if(_checkout.Due<=0){
                MessageBoxEX.Show("应付金额小于等于0，不能使用云瑞Pay!");
                ClearDiscount(this._checkout, this._currentOrder);
                return;
            }

            decimal itemPaytypeAmt = this._checkout.Details.Sum(d => d.RealAmount);

            // For example, with Due 50.00 and detail lines already on the checkout summing to
            // 20.00, the mobile payment asks for 30.00.
            _dCurAmt =_checkout.Due - itemPaytypeAmt;//已经使用了代金券/储值卡/积分支付的话，就不用再支付这部分了

            CommonService _commonService = new CommonService();
            string _checkoutTemp = string.Empty;
            string _serialbill;
            // The new number uses a yyMMdd date part and a 4-digit counter for the wechat trade
            // sheet type. The next line drops its first character before it is used as the flow
            // number.
            _serialbill = _commonService.GenerateNewNum(SheetType.WxPayTrade, "yyMMdd", "", 4);//结算单号 生成


            _serialbill = _serialbill.Substring(1, _serialbill.Length - 1);

            //金额的拆分
            decimal _discountableamount = 0;//参与优惠金额     
            decimal _undiscountableamountDeal = 0;//具有优惠的金额
            // Mode "1" sends the whole remainder as undiscountable. Mode "2" sends it as
            // undiscountable if the checkout already has payment lines or any dish is discounted,
            // given away or below 100 percent. Otherwise it goes as discountable. Any other mode
            // leaves both parts at 0.00. Example: mode "2", no lines, no discounted dish, 30.00
            // owed gives discountable "30.00" and undiscountable "0.00".
            if (_mobliePaySetting.alipay_dis_mode == "1")
            {
                _undiscountableamountDeal = _dCurAmt;
            }
            else if (_mobliePaySetting.alipay_dis_mode == "2")
            {
                if (_checkout.Details != null && _checkout.Details.Count > 0)
                {
                    _undiscountableamountDeal = _dCurAmt;
                }
                else
                {
                    bool hasDis = false;
                    foreach (var item in _currentOrder.Tables[0].OrderDishes)
                    {
                        if (item.DiscountAmt > 0 || item.ChPresentflag == "Y" || item.IntDiscount < 100)//有赠送，有折扣 无法享受优惠金额
                        {
                            hasDis = true;
                            break;
                        }
                    }
                    if (hasDis)
                    {
                        _undiscountableamountDeal = _dCurAmt;
                    }
                    else
                    {
                        _discountableamount = _dCurAmt;
                    }
                }
            }
            //#5 根据 可优惠部分 和 不可优惠部分 (重新)拆分需要支付的金额 ===***===

            //待支付的单据
            DateTime dtNow = DateTime.Now;
            // The request is kept in the field zalrenoInfo because the polling task below reuses
            // and changes this same object.
            zalrenoInfo = new ZalreNoInfo();
            zalrenoInfo.interface_type = 6;//3.3.11 二维码支付整合退货接口 
            zalrenoInfo.app_name = ClientConfig.Current.ProductName;//调用名称
            zalrenoInfo.softdog_id = ServerUtils.GetDogId();//软件锁编号
            zalrenoInfo.branch_no = ClientConfig.Current.BranchNo;//门店编号
            zalrenoInfo.flow_no = _serialbill;//串流号
            zalrenoInfo.discountable_amount = _discountableamount.ToString("0.00");//商户可参与优惠的订单金额
            zalrenoInfo.undiscountable_amount = _undiscountableamountDeal.ToString("0.00");//商户不参与优惠的订单金额
            zalrenoInfo.server_ip = _mobliePaySetting.EvmetorServerip;//ZalreNo服务器IP 
            zalrenoInfo.zalreno_id = _mobliePaySetting.ZalreNo_ID;//ZalreNo门店编号
            zalrenoInfo.sub_appid = _mobliePaySetting.Evmetor_SubAppID;//微信配置子商户appid
            // The title and branch_name fall back to the branch number when no owner branch is
            // loaded.
            zalrenoInfo.order_title = "条码支付-" + (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);//支付标题
            zalrenoInfo.total_amount = (_dCurAmt).ToString("0.00");//支付总金额
            zalrenoInfo.OrgTradeTime = dtNow.ToString("yyyy-MM-dd HH:mm:ss");//原交易流水的交易发生时间
            zalrenoInfo.pay_way = "ALI";//原支付方式    
            zalrenoInfo.goods_detail = new List<goods_detail>();
            // One goods entry is sent per ordered dish, with price and quantity formatted to two
            // decimals. A dish without a name is sent under its dish number.
            for (int i = 0; i < this._currentOrder.Tables[0].OrderDishes.Count; i++)
            {
                var item = this._currentOrder.Tables[0].OrderDishes[i];
                zalrenoInfo.goods_detail.Add(new goods_detail()
                {
                    goods_id = item.ChDishno,
                    goods_name = string.IsNullOrEmpty(item.ChDishName) ? item.ChDishno : item.ChDishName,
                    price = item.NumPrice.ToString("0.00"),
                    quantity = item.NumNum.ToString("0.00"),
                });
            }
            zalrenoInfo.branch_name = ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany;
            zalrenoInfo.evmetor_posid = ClientConfig.Current.PosNo;
            zalrenoInfo.evmetor_oper_id = Singleton<OperatorModel>.Instance.VchOperID;
            zalrenoInfo.evmetor_oper_name = Singleton<OperatorModel>.Instance.VchOperator;
            zalrenoInfo.EnableQueryOrderBtn = 1;//启用查单按钮               
            zalrenoInfo.lock_serial_no = ServerUtils.GetSerailNo();//锁串号/*********/
            // The scanned payment code is passed as auth_code. The Main call is synchronous, so
            // the form waits here for the first reply.
            zalrenoInfo.auth_code = _BarCode;


            PayMain mn = new PayMain();
            PayReturnToProduct rt = mn.Main(zalrenoInfo);

            Logger.LogCheckout(string.Format("【云瑞pay】二维码支付，返回结果：{0}", JsonConvert.SerializeObject(rt)));
            //空代表支付模块未选择付款方式
            //ALI 代表支付宝付款
            //WX 代表微信付款
            if (rt.mobile_pay_way == "WX")
            {
                this._zalreNoWay = this._allPayMode.Where(p => p.Paymodeno.Equals("ZW")).SingleOrDefault();//微信扫码
                Logger.LogCheckout(string.Format("UCOrderDish 使用云瑞pay-微信支付，返回sub_openid：{0}  \r\n rt:{1}", rt.sub_openid, JsonConvert.SerializeObject(rt)));
                //#折扣和自动调价应该在发起支付宝、微信扫描前进行
                if (string.IsNullOrEmpty(_checkout.MemberNo) && !string.IsNullOrEmpty(rt.sub_openid))
                {
                    try
                    {
                        Logger.IsShowConnectError = false;
                        VipMemberModel m = ServiceProxy.Create<EVMETOR.Middleware.Services.Vip.IVipMember>(ClientConfig.Current.ServerAddress).GetMemberByOpenid(rt.sub_openid, ClientConfig.Current.BranchNo, true);                                               

                        if (m!=null)
                        {
                            Logger.LogCheckout(string.Format("UCOrderDish 使用云瑞pay-微信支付，返回sub_openid：{0}，找到对应的微餐厅绑定会员：{1}", rt.sub_openid, m.Memberno));
                            this._checkout.VipMember = m;
                            this._checkout.MemberNo = m.Memberno;
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                    Logger.IsShowConnectError = true;
                }
            }
            else if (rt.mobile_pay_way == "ALI")
            {
                this._zalreNoWay = this._allPayMode.Where(p => p.Paymodeno.Equals("ZA")).SingleOrDefault();//支付宝扫码
            }
            else//空
            {//取付款方式 其他扫码
                this._zalreNoWay = this._allPayMode.Where(p => p.Paymodeno.Equals("ZN")).SingleOrDefault();
            }
            // If the channel-specific pay mode is missing from the pay mode list, the generic ZU
            // mode is used instead.
            if (this._zalreNoWay == null) { this._zalreNoWay = this._allPayMode.Where(p => p.Paymodeno.Equals("ZU")).SingleOrDefault(); }
            // payflag starts as the returned tradeflag, and a "SUCCESS" code forces it to "1".
            // Below, only "0" counts as failure, so any other value goes on to submit.
            string payflag = rt.tradeflag.ToString();
            if (rt.code.ToUpper() == "SUCCESS")
            {
                payflag = "1";
            }


            // When the buyer must confirm on the phone, the status is set so that re-entry is
            // blocked, and the method returns at once. A background task then waits 3 seconds and
            // polls every 5 seconds until tradeflag is 1 or _IsBreakQuery is set.
            if (rt.code.ToUpper() == "WAIT_BUYER_PAY")
            {
                this.lbPayMsg.Text = "请在手机上输入支付密码......";
                this._CurrentTradeStatus = TradeStatusEnum.WAIT_BUYER_PAY;
                Task.Factory.StartNew(() =>
                {
                    // Polling reuses the same request with interface_type 3, and with pay_way set
                    // to the channel returned by the first reply.
                    zalrenoInfo.interface_type = 3;//3.3.3 获取二维码支付结果  
                    zalrenoInfo.pay_way = rt.mobile_pay_way;//0808v1.8.是（ALI、WX）支付宝、微信支付渠道为获取二维码支付结果必传参数
                    Logger.AutoOrderLog(string.Format("付款码：{1}  结账需要输入密码验证等待,{0} ", rt.code, _BarCode));
                    Thread.Sleep(3000);
                    while (true)
                    {
                        if (_IsBreakQuery)
                        {
                            payflag = "0";
                            break;
                        }
                        rt = mn.Main(zalrenoInfo);
                        if (rt.tradeflag == 1)
                        {
                            this._CurrentTradeStatus = TradeStatusEnum.TRADE_SUCCESS;//交易支付成功                    
                            Logger.AutoOrderLog(string.Format("付款码：{1}  结账输入密码验证成功,{0} ", rt.tradeflag, _BarCode));
                            payflag = "1";
                            // On success, the label update and the submit run through
                            // MarshalInvoke, because this loop runs on a pool thread. Copies of
                            // the pay mode and dish lists are passed in.
                            this.MarshalInvoke(() =>
                            {
                                this.lbPayMsg.Text = "付款成功";
                                ZalreNoSubmit(rt, this._dCurAmt, this._allPayMode.ToList(), this._checkout, this._currentOrder, this._zalreNoWay, this._ListCurrentOrderDish.ToList());
                            });
                            break;
                        }
                        Thread.Sleep(5000);
                    }
                });
                return;
            }


            // On failure the reply message is shown on the label, and ClearDiscount resets the
            // discounts applied to the checkout and order before a retry.
            if (payflag == "0")
            {
                this.Focus();       
                this.lbPayMsg.Text = "付款失败：" + rt.msg + " 请重试！";
                Logger.AutoOrderLog(string.Format("付款码：{1}  结账失败,{0} ", rt.msg, _BarCode));
                //Reset 
                ClearDiscount(this._checkout, this._currentOrder);
            }
            else
            {
                this.lbPayMsg.Text = "付款成功";
                // The synchronous success path passes the dishes list read at the start, which is
                // the same list the rebuilt order holds.
                ZalreNoSubmit(rt, this._dCurAmt, this._allPayMode.ToList(), this._checkout, this._currentOrder, this._zalreNoWay, dishes.ToList());
            }
            return;
        }
        /// <summary>
        /// Returns false when the sale list is null or empty, when the order has no tables, or when
        /// the first table has no dishes. ZalreNoSubmit uses this to avoid saving a checkout with
        /// no order lines.
        /// </summary>
        private bool PaySubmitCheck(OrderMasterModel currentOrder, List<OrderDishModel> saleList) {
            if (saleList==null||saleList.Count<=0)
            {
                Logger.AutoOrderLog("【PaySubmitCheck #001】菜品明细丢失（客户手动点返回到主界面会清空已点品项）");
                return false;
            }
            if (currentOrder == null || currentOrder.Tables == null || currentOrder.Tables.Count <= 0)
            {
                Logger.AutoOrderLog("【PaySubmitCheck #002】菜品明细丢失（客户手动点返回到主界面会清空已点品项）");
                return false;
            }
            if (currentOrder.Tables[0].OrderDishes == null || currentOrder.Tables[0].OrderDishes.Count <= 0)
            {
                Logger.AutoOrderLog("【PaySubmitCheck #003】菜品明细丢失（客户手动点返回到主界面会清空已点品项）");
                return false;
            }
            return true;
        }
        private void ZalreNoSubmit(
            PayReturnToProduct rt,
            decimal _dCurAmt,
            List<PayModeModel> _allPayMode,
            CheckoutMasterModel _checkout,
            OrderMasterModel currentOrder,
            PayModeModel zalreNoWay,
            List<OrderDishModel> SaleList)
        {
            // The money has already been taken at this point, so the trade number, pay mode code
            // and reported amount are handed to MobliePayDataAction before returning without
            // saving.
            if (!PaySubmitCheck(currentOrder, SaleList)) { MobliePayDataAction(rt.out_trade_no, zalreNoWay.Paymodeno, rt.total_amount); return; }
            string out_trade_no = rt.out_trade_no;///微信的单号最多支持32位长度 可以用用来支付成功后 主动查单功能和退货  三月三十号开发

            decimal total_amount = rt.total_amount; //本次实际支付金额 
            try
            {
                // If the channel reports less than was asked, and not zero, the difference is
                // booked as a UF line. For example, 30.05 owed and 30.00 paid adds a UF line of
                // 0.05 and a payment line of 30.00. Without a UF pay mode, or when zero or at
                // least the full amount is reported, the payment line is set to exactly _dCurAmt.
                if (total_amount < _dCurAmt && total_amount != 0)//抹零
                {
                  
                    PayModeModel paym = _allPayMode.Where(p => p.Paymodeno.Equals("UF")).SingleOrDefault();
                    if (paym != null)
                    {
                        CheckoutDetailModel itemWipe = new CheckoutDetailModel();
                        itemWipe.Computer = AutoOrderConfig.Current.ComputerName;
                        itemWipe.PosNo = ClientConfig.Current.PosNo;
                        itemWipe.DtOperdate = DateTime.Now;
                        itemWipe.Face = _dCurAmt - total_amount;
                        // FlowID numbers the detail lines in order. The UF line is added before
                        // the payment line, so it gets the lower number.
                        itemWipe.FlowID = _checkout.Details.Count + 1;
                        itemWipe.OperID = _oper.VchOperID;
                        itemWipe.PayMode = paym;
                        itemWipe.Payamount = _dCurAmt - total_amount;
                        itemWipe.RealAmount = _dCurAmt - total_amount;
                        itemWipe.PayModeNo = paym.Paymodeno;
                        itemWipe.Rate = paym.Rate;
                        itemWipe.Upflag = "N";
                        itemWipe.Kind = "D";
                        itemWipe.ChangeRmb = 0;
                        itemWipe.Memo = rt.mobile_pay_way + "-" + out_trade_no;
                        _checkout.Details.Add(itemWipe);
                    }
                    else
                    {
                        total_amount = _dCurAmt;
                    }
                }
                else
                {
                    total_amount = _dCurAmt;//通知的总金额是否和我们实际的参与支付的金额一致不一致是客户端的责任 此处小钱可以忽略
                }

                // This main payment line carries the channel and trade number in Memo, the WeChat
                // sub_openid, and the store's ZalreNo ID so the trade can be traced later.
                CheckoutDetailModel item = new CheckoutDetailModel();
                item.DtOperdate = DateTime.Now;                
                item.Face = total_amount;
                item.FlowID = _checkout.Details.Count + 1;
                item.OperID = _oper.VchOperID;
                item.PayMode = zalreNoWay;
                item.Payamount = total_amount;
                item.RealAmount = total_amount;
                item.ChangeRmb = 0;
                item.PayModeNo = zalreNoWay.Paymodeno;
                item.Rate = zalreNoWay.Rate;
                item.Upflag = "N";
                item.Kind = "D";
                item.Computer = AutoOrderConfig.Current.ComputerName;
                item.PosNo = ClientConfig.Current.PosNo;
                item.Memo = rt.mobile_pay_way + "-" + out_trade_no;
                item.WX_sub_openid = rt.sub_openid;//子账户 openid
                item.PayShopid = _mobliePaySetting.ZalreNo_ID;
                _checkout.Details.Add(item);

                string _Allitems = "ZalreNo结账品项销售落单包括";//记录日志中 + "菜品"
                // Only the first three dish names are logged. The loop stops after index 2 and
                // trims the trailing comma. With five dishes A to E the text reads "A,B,C"
                // followed by the count 5. With two dishes the comma after B stays.
                for (int _i = 0; _i < SaleList.Count; _i++)
                {
                    var _temp = SaleList[_i];
                    _Allitems = _Allitems + _temp.ChDishName + ",";
                    if (_i > 1)
                    {
                        _Allitems = _Allitems.TrimEnd(",".ToArray());
                        break;
                    }
                }
                _Allitems = _Allitems + "等" + SaleList.Count.ToString() + "条品项销售记录，总消费金额：" + _checkout.Due.TryDec().ToString("0.00") + "元";
                CommonService.SaveSystemLog("前台营业日志", "落单", _Allitems, "消费单", ClientConfig.Current.TempBillNo, Singleton<OperatorModel>.Instance.VchOperID);

                //#8 保存押金 抹数 
                if (_checkout.Wipe != 0)
                {
                    var itemWipe = _checkout.Details.Where(d => d.PayModeNo.Equals("XX")).SingleOrDefault();
                    if (itemWipe == null)
                    {
                        var _wipePayMode = this._payModeService.GetAllPayMode().Where(p => p.Paymodeno.Equals("XX")).SingleOrDefault();
                        if (_wipePayMode != null)
                        {
                            _checkout.Details.Add(
                               new CheckoutDetailModel()
                               {
                                   DtOperdate = DateTime.Now,
                                   Computer = AutoOrderConfig.Current.ComputerName,
                                   PosNo = ClientConfig.Current.PosNo,
                                   Face = _checkout.Wipe,
                                   FlowID = _checkout.Details.Count + 1,
                                   OperID = Singleton<OperatorModel>.Instance.VchOperID,
                                   PayMode = _wipePayMode,
                                   Kind = "D",
                                   Payamount = _checkout.Wipe,
                                   RealAmount = _checkout.Wipe,
                                   PayModeNo = _wipePayMode.Paymodeno,
                                   Rate = _wipePayMode.Rate,
                                   Upflag = "N"
                               }
                           );
                        }
                    }
                }
                string checkoutTemp = string.Empty;
                // Order and checkout are saved in one call with mode "2". Both are passed by ref
                // and may be replaced, and on failure the message comes back in checkoutTemp.
                if (this._orderMasterService.SaveOrderAndCheckout("2", ref currentOrder, ref _checkout, ref checkoutTemp))
                {
                    try
                    {
                        // Spending gifts are only sent for member checkouts. A failure there is
                        // logged with the Payno and does not undo the saved sale.
                        if (_checkout.VipMember != null)
                        {
                            CommonService.CostSendGiftGiving(_checkout.Due.ToString("0.00"), "1", "1", currentOrder, _checkout);
                        }
                    }
                    catch
                    {
                        EVMETOR.Middleware.Logger.LogCheckout(string.Format("自助点餐 云瑞Pay: CommonService.CostSendGiftGiving调用时发生异常。Payno：{0}", _checkout.Payno));
                    }
                    this._IsPay = true;
                    //写入日志
                    _Allitems = "埋单金额：" + _checkout.Due.ToString("0.00") + ",结算单号：" + _checkout.Payno;
                    CommonService.SaveSystemLog("前台营业日志", "埋单", _Allitems, "消费单", _checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, this._oper.VchOperID);
                    // One log entry is written per payment line, including any UF and XX lines
                    // added above.
                    foreach (var item2 in _checkout.Details)
                    {
                        _Allitems = "使用收银方式" + item2.PayMode.Paymode + "付款：" + item2.RealAmount.ToString("0.00");
                        CommonService.SaveSystemLog("前台营业日志", "收银", _Allitems, "消费单", _checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID);
                    }

                    // Order and checkout are copied by serializing to bytes, so the printing task
                    // works on its own objects while the form goes on and resets its state.
                    var currentOrderTmp = SerializationHelper.SerializeObjectToBytes(currentOrder);
                    var _checkoutTmp = SerializationHelper.SerializeObjectToBytes(_checkout);
                    Task.Factory.StartNew(() =>
                    {
                        EVMETOR.Middleware.Models.Pos.OrderMasterModel _orderMasterModel = SerializationHelper.DeserializeObjectFromBytes<EVMETOR.Middleware.Models.Pos.OrderMasterModel>(currentOrderTmp);
                        CheckoutMasterModel _checkoutNew = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(_checkoutTmp);
                        this.PosPrint(_orderMasterModel, _checkoutNew);
                        // Kitchen and label printing run only when enabled and the sale mode is
                        // not TABLE. Takeaway add-on orders print kitchen and dish-out tickets
                        // only if their IsKitchenPrint flag is set, while all orders in this
                        // branch get labels and the dish-out command.
                        if (_autoSetting.IsKitchenPrint && ClientConfig.Current.SaleMode.ToUpper() != "TABLE")
                        {
                            if (_orderMasterModel.IsWMAdditionalSelected)
                            {
                                if (_orderMasterModel.IsKitchenPrint)
                                {
                                    GKitchenLabelPrinter.KitchenPrint(_orderMasterModel, "外卖补单");
                                    GKitchenLabelPrinter.DishOutPrint(_orderMasterModel, "出品单");
                                }
                            }
                            else
                            {
                                GKitchenLabelPrinter.KitchenPrint(_orderMasterModel, "厨打单");
                                GKitchenLabelPrinter.DishOutPrint(_orderMasterModel, "出品单");
                            }

                            GKitchenLabelPrinter.LabelPrint(_orderMasterModel, "1");
                            GKitchenLabelPrinter.DishOutCommand(_orderMasterModel);
                        }


                        return;
                    });

                    // The UI thread pauses for half a second after starting the print task, before
                    // refreshing the bill number.
                    System.Threading.Thread.Sleep(500);

                    // The temporary bill number is refreshed against the bill number assigned by
                    // the save.
                    CommonService.RefreshBillNo(ClientConfig.Current.TempBillNo, _checkout.Billno);

                    // The result dialog receives the pay number, the mobile amount and the pickup
                    // number, and it opens over ClientConfig.Current._f. Once it closes, clicking
                    // the back button returns to the main screen.
                    FrmShowCheckout frm = new FrmShowCheckout();
                    ClientConfig.Current._f.Show(this.FindForm());
                    frm._pForm = ClientConfig.Current._f;
                    frm._billno = _checkout.Payno;
                    frm._decRecivied = _dCurAmt;
                    frm._getfoodno = _checkout.GetFoodNo;
                    frm.ShowDialog(ClientConfig.Current._f);
                    this.Focus();
                    btnBack.PerformClick();
                }
                else
                {                  
                         // When the save fails after a successful payment, the trade is handed to
                         // MobliePayDataAction with the amount booked on the payment line, and the
                         // failure is shown to the customer.
                         MobliePayDataAction(out_trade_no, zalreNoWay.Paymodeno, total_amount);                   

                    Logger.AutoOrderLog(string.Format("结账失败：" + checkoutTemp));
                    MessageBoxEX.Show(string.Format("结账失败：" + checkoutTemp));
                }
            }
            catch (Exception ex)
            {
                // Any exception while booking also hands the paid trade to MobliePayDataAction, so
                // the payment is passed on rather than lost with the failed checkout.
                MobliePayDataAction(out_trade_no, zalreNoWay.Paymodeno, total_amount);
                Logger.ErrorLog("自助大屏 ZalreNoSubmit异常！", ex);
            }
        }

        private void EditPayModelsBeforeZalreNo()
        {
            var dishes = this._ListCurrentOrderDish;
            // With no dishes nothing is rebuilt. ZalreNoCheckout has already returned in that
            // case, so only other callers reach this path.
            if (dishes.Count < 1)
            {
                return;
            }

            this._cashSetting = CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
            var oper = Singleton<OperatorModel>.Instance;
            // A new order and checkout replace any previous ones on each call, so earlier detail
            // lines and discounts do not carry over into the new payment attempt.
            this._currentOrder = new OrderMasterModel()
            {
                OperDate = DateTime.Now,
                OperID = oper.VchOperID,
            }; ;
            this._checkout = new CheckoutMasterModel()
            {
                OperID = oper.VchOperID,
                DtOperdate = DateTime.Now,
                Discount = 0,
                Present = 0,
                PayDiscount = 0,
                State = "Y",
                Computer = AutoOrderConfig.Current.ComputerName,
                PosNo = ClientConfig.Current.PosNo,
                Gift = 0,
                Giftflag = "N",
                Upflag = "N",
                DtDate = ClientConfig.Current.CurrentSettime,

            };

          
            this._payModeService = ServiceProxy.Create<IPayModeService>();
            this._orderMasterService = ServiceProxy.Create<IOrderMasterService>();
            // All ordered dishes go on a single table. Cost is the sum of (NumNum - NumBack) *
            // NumPrice + NumPriceAdd per dish, for example 2 ordered, 0 returned at 10.00 with
            // 1.00 added gives 21.00. NumPriceAdd is counted once per dish line, not per unit.
            this._currentOrder.Tables.Add(new OrderTableModel()
            {
                TableNo = this._tableNo,
                Person = this._person,
                TableName = this._tableName,
                OperID = oper.VchOperID,
                DtOperdate = DateTime.Now,
                Upflag = "N",
                State = "1",
                OrderDishes = dishes,
                Cost = dishes.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
            });

            #region 使用订单菜品再次初始化优惠项  Since3.0.1222
            // Offers are initialised from the rebuilt order before Calcuate runs, so the discount
            // and present totals below include them.
            YHInit(false, this._checkout, this._currentOrder);
            #endregion

            this._checkout.Calcuate(this._currentOrder, this._cashSetting, "ZU");//随便送一个pay代码
            // Due is recomputed after Calcuate from its fields. For example, cost 100, present 10,
            // discount 5, wipe 0.5 and allowance 0 give 84.5, and the invoice amount is set to the
            // same value.
            this._checkout.Due = this._checkout.Cost - this._checkout.Present - this._checkout.Discount - this._checkout.Wipe - this._checkout.Allowance;
            this._checkout.Invoice = this._checkout.Due;
        }
    }
}
