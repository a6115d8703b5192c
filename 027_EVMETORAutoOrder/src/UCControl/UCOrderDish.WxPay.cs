/*
 * Runs one WeChat payment for the current order and records it. WPCheckout picks one of three
 * routes from payType. With "1", FaceManagerExWithPay does both the face capture and the charge.
 * With "2", FaceManagerExNoPay returns a face code that is then charged through EvmetorWxpayMain.
 * With no payType, the scanned _BarCode is charged through EvmetorWxpayMain, and a background loop
 * queries the trade while the buyer confirms on the phone. Each success reaches WPPaySubmit, which
 * adds the payment line to the checkout, adds any gift and wipe amounts, saves order and checkout,
 * prints on a worker task and shows the result dialog. Failed saves and exceptions there go to
 * MobliePayDataAction with the trade number and amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.AutoOrder.FaceRecognitionServices;
using Newtonsoft.Json;
using GalriNex;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Hardware;
using ObneNex;
using EVMETOR.Core;
using System.Threading;
using DalreVo;
using EVMETOR.Core.Utils;
using FaceRecognition;
using FaceRecognition.Model;
using EVMETOR.Win;
namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="payType">空字符串：代表出示付款码付款、 1代表刷脸直接支付、2代表刷脸时不支付，只返回付款码</param>
        private void WPCheckout(string payType = "")
        {
            try
            {
                Logger.LogFaceManager("payType(空字符串：代表出示付款码付款、 1代表刷脸直接支付、2代表刷脸时不支付，只返回付款码):" + payType);
                // With no dishes in the order there is nothing to charge, so the method returns
                // silently before any payment state is touched.
                if (_ListCurrentOrderDish.Count < 1)
                {
                    return;
                }
                // The barcode route below sets WAIT_BUYER_PAY when the buyer must confirm on the
                // phone, and this check keeps a second checkout from starting while that query
                // loop may still be running.
                if (_CurrentTradeStatus == TradeStatusEnum.WAIT_BUYER_PAY)
                {
                    Logger.LogCheckout("【自助大屏 #003】WPCheckout--前次发起的支付还在处理中，本次操作无效！");
                    return;
                }

                // A false result from EditPayModelsBeforeWXPay stops the payment here, and no
                // message is shown by this method.
                if (!this.EditPayModelsBeforeWXPay())
                {
                    return;
                }
                // The amount to charge is what is still due after the payment lines already in the
                // checkout. For example, Due 50 with one earlier line of 20 gives _dCurAmt 30.
                decimal exceAmt= _checkout.Details.Sum(d => d.RealAmount);
                _dCurAmt = this._checkout.Due - exceAmt;

                // In route "1" the face device completes the charge itself, so only its trade
                // number is passed on to WPPaySubmit.
                if (!string.IsNullOrWhiteSpace(payType) && payType.Equals("1"))
                {
                    // DoEvents lets queued UI messages run before the blocking face call starts.
                    Application.DoEvents();
                    // The face parameters come from the current order and checkout with channel
                    // "WX". The same builder is used in route "2", and that route also reads
                    // total_fee, flow_no and goods_detail_wx from the result.
                    FacePayParam fp = FaceContextServices.Current.EditFacePayGoodsInfo(_currentOrder, _checkout, "WX");
                    try
                    {
                        Logger.LogFaceManager("[Face#6 WX win大屏机---带支付]");
                        var fdr = FaceManagerExWithPay.FacePayAction(fp);
                        Logger.LogFaceManager(string.Format("[Face #支付]WX win大屏机刷脸获取支付码，结果：{0}", fdr != null ? JsonConvert.SerializeObject(fdr) : ""));
                        if (fdr.status)
                        {
                            Logger.LogFaceManager(string.Format("WX-FacePay:1----{0}", "支付成功！"));
                            this.lbPayMsg.Text = "支付成功！";
                            this.lbPayMsg.Refresh();
                            _FaceCode = fdr.FaceCode;
                            // The reply object is built here because WPPaySubmit reads only
                            // out_trade_no, sub_openid and, in one log line, wxpay_tradeflag.
                            // Leaving sub_openid blank makes the saved line's WX_sub_openid empty.
                            WxReturnToProduct retFaceCode = new WxReturnToProduct();
                            retFaceCode.sub_openid = "";
                            retFaceCode.out_trade_no = fdr.outTradeNo;
                            WPPaySubmit(retFaceCode, _dCurAmt, _allPayMode.ToList(), _checkout, _currentOrder, _wxPayWay, _ListCurrentOrderDish.ToList());
                        }
                        else
                        {
                            Logger.LogFaceManager(string.Format("WX-FacePay:2---{0}", "支付失败，" + fdr.msg));
                            // The device reports this text when the customer gives up on face pay
                            // for a payment code. _PayMode 2 records that choice, and the label
                            // asks for the code.
                            if (!string.IsNullOrWhiteSpace(fdr.msg) && fdr.msg.Contains("user choose scan payment"))
                            {
                                this.lbPayMsg.Text = "刷脸支付失败，您已选择扫码付款，请出示付款码！";
                                this._PayMode = 2;// _PayMode == 2 您已选择扫码付款
                            }
                            else
                            {
                                this.lbPayMsg.Text = "刷脸支付失败，" + fdr.msg;
                            }
                            this.lbPayMsg.Refresh();
                            // The face code is cleared on every face failure, so a later submit
                            // does not reuse a stale code.
                            _FaceCode = "";
                        }
                    }
                    catch (Exception faceEx)
                    {
                        // An exception from the face call only updates the label. There is no
                        // retry, and the method returns right after the End log.
                        Logger.LogFaceManager(string.Format("WX-FacePay:3---{0}", faceEx.ToString()));
                        this.lbPayMsg.Text = "刷脸支付异常，" + faceEx.Message;
                    }
                    Logger.LogFaceManager(string.Format("WX-FacePay:End"));
                    return;
                }
                // In route "2" recognition only yields a face code and openid, and the charge is
                // then sent explicitly through EvmetorWxpayMain.
                if (!string.IsNullOrWhiteSpace(payType) && payType.Equals("2"))
                {
                    Application.DoEvents();
                    FacePayParam fp = FaceContextServices.Current.EditFacePayGoodsInfo(_currentOrder, _checkout, "WX");
                    try
                    {
                        Logger.LogFaceManager("[Face#001 WX--101 win大屏机---不带支付]");
                        var fdr = FaceManagerExNoPay.FacePayAction(fp);
                        Logger.LogFaceManager(string.Format("[Face #不带支付]win大屏机刷脸获取支付码，结果：{0}", fdr != null ? JsonConvert.SerializeObject(fdr) : ""));
                        if (fdr.status)
                        {
                            Logger.LogFaceManager(string.Format("WX-FacePay:WX--102----FaceManagerExNoPay.FacePayAction执行成功"));
                            this.lbPayMsg.Text = "刷脸成功，等待支付...";
                            this.lbPayMsg.Refresh();
                            _FaceCode = fdr.FaceCode;
                            //显式调用刷脸支付
                            // 微信运营定制  人脸刷脸支付 后台屏机不用二维码支付，直接刷脸支付
                            Logger.LogFaceManager(string.Format("[Face#001 WX--103 win大屏机---获取到的付款码：{0}]", this._BarCode));
                            try
                            {
                                // The request joins the face code and openid from the recognition
                                // result with the merchant settings in _mobliePaySetting and the
                                // amount, flow number, store, operator and goods detail from fp.
                                WxPayInfo payinfo = new WxPayInfo();
                                payinfo.interface_type = 93;
                                payinfo.total_fee = fp.total_fee.TryInt();
                                payinfo.face_code = _FaceCode;
                                payinfo.openid = fdr.Uid;
                                payinfo.appid = _mobliePaySetting.Appid;
                                payinfo.mch_id = _mobliePaySetting.WXPayMchId;
                                payinfo.sub_mch_id = _mobliePaySetting.wxpay_sub_mch_id;
                                payinfo.key = _mobliePaySetting.WXAppkey;
                                payinfo.wxpay_serverip = _mobliePaySetting.WXServerip;
                                // The body names the owning branch's company when OwnerBranch is
                                // set, and falls back to the branch number otherwise.
                                payinfo.body = "刷脸支付-" + (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);
                                payinfo.app_name = ClientConfig.Current.ProductName;
                                payinfo.branch_no = ClientConfig.Current.BranchNo;
                                payinfo.flow_no = fp.flow_no;
                                payinfo.out_trade_no = fdr.outTradeNo;
                                payinfo.softdog_id = ServerUtils.GetDogId();
                                payinfo.lock_serial_no = ServerUtils.GetSerailNo();
                                payinfo.branch_name = fp.store_name;
                                payinfo.evmetor_oper_id = fp.evmetor_oper_id;
                                payinfo.evmetor_oper_name = fp.evmetor_oper_name;
                                payinfo.evmetor_posid = fp.evmetor_posid;
                                payinfo.goods_detail = fp.goods_detail_wx;
                                // The merchant key is swapped for "***" only while the request is
                                // serialized for the log, then put back. It must be restored
                                // before Main is called, or the masked value would be sent.
                                string payKey = payinfo.key;
                                payinfo.key = "***";
                                Logger.LogFaceManager("【#6 微信，人脸支付请求Json串】" + "\r\n" + JsonConvert.SerializeObject(payinfo));
                                payinfo.key = payKey;
                                EvmetorWxpayMain wxPayMain = new EvmetorWxpayMain();
                                WxReturnToProduct rtpd = wxPayMain.Main(payinfo);
                                Logger.LogFaceManager("【#6 微信，人脸支付响应Json串】" + "\r\n" + JsonConvert.SerializeObject(rtpd));
                                // Both return_code and result_code must read SUCCESS, in any case,
                                // for the charge to count. A null code throws here, and the catch
                                // below then reports the result as false.
                                if (rtpd.result_code.ToUpper() != "SUCCESS" || rtpd.return_code.ToUpper() != "SUCCESS")
                                {
                                    Logger.LogFaceManager("人脸支付失败，" + rtpd.err_code_des);
                                    // UpdateResult reports each outcome of the explicit charge
                                    // back to the face manager with the branch number: false here
                                    // and in the catch, true on success.
                                    FaceManagerExNoPay.UpdateResult(false, ClientConfig.Current.BranchNo);
                                    return;
                                }
                                Logger.LogFaceManager("人脸支付成功！");
                                FaceManagerExNoPay.UpdateResult(true, ClientConfig.Current.BranchNo);
                                this.lbPayMsg.Text = "付款成功";
                                WPPaySubmit(rtpd, _dCurAmt, _allPayMode.ToList(), _checkout, _currentOrder, _wxPayWay, _ListCurrentOrderDish.ToList()); return;
                            }
                            catch (Exception eccc)
                            {
                                FaceManagerExNoPay.UpdateResult(false, ClientConfig.Current.BranchNo);
                                Logger.ErrorLog("人脸支付异常", eccc);
                                return;
                            }
                        }
                        else
                        {
                            Logger.LogFaceManager(string.Format("WX-FacePay:2  WX--104 ---{0}", "支付失败，" + fdr.msg));
                            // A failed recognition in this route is handled as in route "1": a
                            // switch to scan payment sets _PayMode 2, and the face code is
                            // cleared.
                            if (!string.IsNullOrWhiteSpace(fdr.msg) && fdr.msg.Contains("user choose scan payment"))
                            {
                                this.lbPayMsg.Text = "刷脸支付失败，您已选择扫码付款，请出示付款码！";
                                this._PayMode = 2;// _PayMode == 2 您已选择扫码付款
                            }
                            else
                            {
                                this.lbPayMsg.Text = "刷脸支付失败，" + fdr.msg;
                            }
                            this.lbPayMsg.Refresh();
                            _FaceCode = "";
                        }
                    }
                    catch (Exception faceEx)
                    {
                        Logger.LogFaceManager(string.Format("WX-FacePay:3  WX--105 ---{0}", faceEx.ToString()));
                        this.lbPayMsg.Text = "刷脸支付异常，" + faceEx.Message;
                    }
                    return;
                }
                // The barcode route reuses the merchant settings, and adds a flow number and an
                // encrypted amount in place of a face code.
                WxPayInfo payinfo1 = new WxPayInfo();
                payinfo1.app_name = ClientConfig.Current.ProductName;
                payinfo1.appid = _mobliePaySetting.Appid;
                payinfo1.mch_id = _mobliePaySetting.WXPayMchId;
                payinfo1.sub_mch_id = _mobliePaySetting.wxpay_sub_mch_id;
                payinfo1.key = _mobliePaySetting.WXAppkey;
                payinfo1.wxpay_serverip = _mobliePaySetting.WXServerip;
                payinfo1.softdog_id = ServerUtils.GetDogId();
                payinfo1.lock_serial_no = ServerUtils.GetSerailNo();
                CommonService serv = new CommonService();
                // The flow number comes from CommonService.GenerateNewNum for
                // SheetType.ALIPAY_WECHAT_WXPAY with the yyMMdd date pattern.
                payinfo1.flow_no = serv.GenerateNewNum(SheetType.ALIPAY_WECHAT_WXPAY, "yyMMdd");
                payinfo1.body = "条码支付-" + (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);
                // The amount is sent in fen as an encrypted string. It is rounded half away from
                // zero to 2 places, then multiplied by 100. For example, 38.505 becomes 38.51,
                // then 3851. A negative remainder is refused below before any charge is sent.
                payinfo1.total_fee_enc = RsaEncryptStr("DalreVo", Convert.ToInt32(Math.Round(Math.Abs(_dCurAmt), 2, MidpointRounding.AwayFromZero) * 100).ToString());   //金额需要加密传输
                payinfo1.out_trade_no = string.Empty;  //交易号
                payinfo1.refund_fee = 0;   //退款需要退款
                payinfo1.sell_way = "A";
                payinfo1.branch_no = ClientConfig.Current.BranchNo;
                payinfo1.appid = _mobliePaySetting.Appid;
                //默认允许主动查单
                payinfo1.EnableQueryOrderBtn = 1;

                // Negative remainders are refused, as are amounts that round to zero fen. For
                // example, 0.004 rounds to 0.00, which gives 0. ClearDiscount is called on
                // checkout and order before leaving, and nothing is sent.
                if (_dCurAmt < 0 || Convert.ToInt32(Math.Round(Math.Abs(_dCurAmt), 2, MidpointRounding.AwayFromZero) * 100) == 0)
                {
                    MessageBoxEX.Show("支付金额为0，请使用其它支付方式！");
                    this.ClearDiscount(_checkout, _currentOrder);
                    return;
                }
                payinfo1.interface_type = 6;//微信被扫 
                // The scanned payment code is the auth code of this charge request.
                payinfo1.auth_code = this._BarCode;
                string tradeno = string.Empty;
                //唯一字段交易号 
                payinfo1.out_trade_no = tradeno;
                EvmetorWxpayMain wxPayMain1 = new EvmetorWxpayMain();
                //返回微信交易结果
                WxReturnToProduct rt = wxPayMain1.Main(payinfo1);
                Logger.LogCheckout(string.Format("【原生微信pay】二维码支付，返回结果：{0}", JsonConvert.SerializeObject(rt)));
                // payflag starts as the gateway's trade flag as text. It becomes "1" when both
                // codes are SUCCESS, and "0" makes the check further down treat the charge as
                // failed.
                this.payflag = rt.wxpay_tradeflag.ToString();
                //10元以上支付可能提醒此错误，中断重试会提示订单号重复
                if (!string.IsNullOrWhiteSpace(rt.return_code) && rt.return_code.ToUpper() == "SUCCESS"
                    && !string.IsNullOrWhiteSpace(rt.result_code) && rt.result_code == "SUCCESS")
                {
                    this.payflag = "1";//交易成功
                }
                else if (!string.IsNullOrWhiteSpace(rt.err_code))
                {
                    // USERPAYING, SYSTEMERROR and BANKERROR all count as pending, not failed. The
                    // status is set, a query task starts, and the method returns at once without
                    // submitting.
                    if (rt.err_code.ToUpper() == "USERPAYING" || rt.err_code.ToUpper() == "SYSTEMERROR" || rt.err_code.ToUpper() == "BANKERROR"
                        )
                    {
                        this.lbPayMsg.Text = "请在手机上输入支付密码......";
                        this._CurrentTradeStatus = TradeStatusEnum.WAIT_BUYER_PAY;//"WAIT_BUYER_PAY";
                        Logger.AutoOrderLog($"付款码：{this._BarCode}  结账需要输入密码验证等待,{rt.err_code} ");
                        // The worker waits 3 s, switches the same payinfo1 to a query, then asks
                        // again every 5 s. It stops only when wxpay_tradeflag reaches 1 or
                        // _IsBreakQuery is set, and the break sets payflag to "0".
                        Task.Factory.StartNew(() =>
                        {
                            Thread.Sleep(3000);//开始让系统自动查询的时候，先休息
                            payinfo1.interface_type = 3; //条码支付查询
                            while (true)
                            {
                                if (_IsBreakQuery)
                                {
                                    this.payflag = "0";
                                    return;
                                }
                                else
                                {
                                    // rt is the variable captured from the method, so each query
                                    // reply replaces it. The success branch submits that latest
                                    // reply, with its out_trade_no.
                                    rt = wxPayMain1.Main(payinfo1);
                                    if (rt.wxpay_tradeflag == 1)
                                    {
                                        Logger.AutoOrderLog($"付款码：{this._BarCode}  结账输入密码验证成功,{rt.wxpay_tradeflag} ");
                                        this.payflag = "1";
                                        // The label change and WPPaySubmit run inside
                                        // MarshalInvoke, not directly on this worker thread.
                                        this.MarshalInvoke(() =>
                                        {
                                            this.lbPayMsg.Text = "付款成功";
                                            this.WPPaySubmit(rt, _dCurAmt, _allPayMode.ToList(), _checkout, _currentOrder, _wxPayWay, _ListCurrentOrderDish.ToList());//付款提交
                                        });
                                        return;
                                    }
                                    else
                                    {
                                        Thread.Sleep(5000);
                                    }
                                }
                            }
                        });
                        return;//这里只给出提示，不需要重试支付
                    }
                }
                // Only "0" is taken as failure. Any other flag not already turned into "1" above,
                // such as a different numeric trade flag, falls through to the submit below.
                if (this.payflag == "0")
                {
                    this.Focus();
                    this.lbPayMsg.Text = "支付失败：" + rt.err_code_des + ",请重试！";
                    Logger.AutoOrderLog($"付款码：{this._BarCode}  结账失败,{rt.err_code_des} ");
                    // On a failed charge the discount is cleared, as in the zero-amount case, so
                    // the order can be paid again.
                    this.ClearDiscount(_checkout, _currentOrder);
                    return;
                }
                this.lbPayMsg.Text = "付款成功";
                this.WPPaySubmit(rt, _dCurAmt, _allPayMode.ToList(), _checkout, _currentOrder, _wxPayWay, _ListCurrentOrderDish.ToList());//付款提交
            }
            catch (Exception ex)
            {
                // Exceptions from building or sending the barcode request end here with only a log
                // entry, and the label keeps its last text.
                Logger.ErrorLog("WPCheckout发生异常！", ex);
            }
        }

        /// <summary>
        /// Records a confirmed WeChat payment and closes the sale. Several parameters share names
        /// with fields and hide them, so _checkout and _allPayMode below are the parameters.
        /// Because currentOrder and _checkout go by ref to SaveOrderAndCheckout, any object it puts
        /// in their place lands in these parameters only, and the fields keep their own references.
        /// </summary>
        private void WPPaySubmit(WxReturnToProduct rt, decimal dCurAmt, List<PayModeModel> _allPayMode, CheckoutMasterModel _checkout, OrderMasterModel currentOrder, PayModeModel wxPayWay, List<OrderDishModel> SaleList)
        {
            // When PaySubmitCheck fails, nothing is saved. The trade number, pay mode number and
            // amount go to MobliePayDataAction.
            if (!this.PaySubmitCheck(currentOrder, SaleList))
            {
                MobliePayDataAction(rt.out_trade_no, wxPayWay.Paymodeno, dCurAmt);
                return;
            }
            string out_tradno = rt.out_trade_no;
            try
            {
                // With _PayMode 10, 20 or 30 the log shows the face code. Any other mode logs the
                // barcode and the trade flag.
                if (this._PayMode == 10 || this._PayMode == 20 || this._PayMode == 30)
                {
                    Logger.AutoOrderLog($"付款码：{this._FaceCode}  付款成功out_trade_no:{rt.out_trade_no}  ");
                }
                else
                {
                    Logger.AutoOrderLog($"付款码：{this._BarCode}  付款成功:{rt.wxpay_tradeflag} out_trade_no:{rt.out_trade_no}  ");
                }
                this.lbPayMsg.Text = "付款成功";
                // The new line numbers itself as count+1, so lines run 1, 2, 3… Face, Payamount
                // and RealAmount all equal the charged amount, with no change, and Memo keeps the
                // gateway trade number.
                CheckoutDetailModel detail = new CheckoutDetailModel
                {
                    DtOperdate = DateTime.Now,
                    Face = dCurAmt,
                    FlowID = (long)(_checkout.Details.Count + 1),
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    PayMode = wxPayWay,
                    Payamount = dCurAmt,
                    RealAmount = dCurAmt,
                    ChangeRmb = 0,
                    PayModeNo = wxPayWay.Paymodeno,
                    Rate = wxPayWay.Rate,
                    Upflag = "N",
                    Kind = "D",
                    Computer = AutoOrderConfig.Current.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Memo = out_tradno,
                    WX_sub_openid = rt.sub_openid
                };
                _checkout.Details.Add(detail);

                decimal d赠送 = 0;
                // The gift amount is computed per gift series. It sums the non-present dishes of
                // the first table whose type matches the series, then turns that into a gift
                // count.
                var 系列信息 = ServiceProxy.Create<IClsService>().GetGiftSeries();
                if (系列信息 != null && 系列信息.Count > 0)
                {
                    int 赠送次数 = 0;
                    foreach (var item in 系列信息)
                    {
                        var 可用菜品 = currentOrder.Tables[0].OrderDishes.ToList().FindAll(x => x.ChPresentflag != "Y" && x.Dish.ChTypeno.Trim() == item.ChSeriesno.Trim());
                        if (可用菜品 != null && 可用菜品.Count > 0)
                        {
                            decimal 用餐金额 = decimal.Zero;
                            // The line value is price × (ordered − returned) × discount percent.
                            // For example, 20 × (3 − 1) × 90 × 0.01 gives 36.
                            用餐金额 = 可用菜品.Sum(x => x.NumPrice * (x.NumNum - x.NumBack) * (x.IntDiscount * 0.01).TryDec());
                            // The sum must reach NumGiftunit, and NumGiftamount must be nonzero. A
                            // zero NumGiftunit makes the third test zero, so the division below
                            // never sees a zero unit.
                            if (用餐金额 >= item.NumGiftunit && item.NumGiftamount != 0 && _cashSetting.Gift_Minamount * item.NumGiftunit / item.NumGiftamount != 0)
                            {
                                // The count grows by the truncated product of units reached and
                                // NumGiftamount. For example, a sum of 250 with unit 100 and
                                // amount 10 gives 2.5 × 10, which is 25.
                                赠送次数 += Convert.ToInt32(Math.Truncate(Convert.ToDecimal(用餐金额 / item.NumGiftunit) * Convert.ToDecimal(item.NumGiftamount)));
                            }
                        }
                    }

                    // Zero Gift_Minamount yields no gift and avoids the division. Otherwise the
                    // count is cut to whole multiples: for example, 25 with Gift_Minamount 10
                    // gives 2 × 10, which is 20.
                    if (_cashSetting.Gift_Minamount != 0)
                    {
                        d赠送 = Math.Truncate(Convert.ToDecimal(赠送次数 / _cashSetting.Gift_Minamount)) * Math.Truncate(_cashSetting.Gift_Minamount);
                    }
                }

                // Only a positive gift overwrites the checkout's Gift, and a zero result leaves
                // any earlier value in place.
                if (d赠送 > decimal.Zero)
                {
                    _checkout.Gift = d赠送;
                }

                //------下单日志.开始-------
                string salebuy = "微信结账品项销售落单包括";
                // The log text names at most the first three dishes. At the third one the trailing
                // comma is trimmed and the loop stops, and the total count and due amount are
                // appended after.
                for (int j = 0; j < SaleList.Count; j++)
                {
                    OrderDishModel orderdish = SaleList[j];
                    salebuy += orderdish.ChDishName + ",";
                    if (j > 1)
                    {
                        salebuy = salebuy.TrimEnd(",".ToArray());
                        break;
                    }
                }
                salebuy += "等" + SaleList.Count + "条品项销售记录，总消费金额：" + _checkout.Due.TryDec().ToString("0.00") + "元";

                CommonService.SaveSystemLog("前台营业日志", "落单", salebuy, "消费单", ClientConfig.Current.TempBillNo, this._oper.VchOperID);
                //------下单日志.结束-------

                //抹零
                if (_checkout.Wipe != 0 &&
                    _checkout.Details.Where(d => d.PayModeNo.Equals("XX")).SingleOrDefault() == null)
                {
                    // The wipe line is added only when Wipe is nonzero, no "XX" line exists yet,
                    // and pay mode "XX" is defined. The existence check keeps a repeated submit
                    // from adding it twice, and SingleOrDefault throws if two "XX" lines or modes
                    // exist.
                    var payMode = _payModeService.GetAllPayMode().Where(p => p.Paymodeno.Equals("XX")).SingleOrDefault();
                    if (payMode != null)
                    {
                        _checkout.Details.Add(new CheckoutDetailModel()
                        {
                            DtOperdate = DateTime.Now,
                            Computer = AutoOrderConfig.Current.ComputerName,
                            PosNo = ClientConfig.Current.PosNo,
                            Face = _checkout.Wipe,
                            FlowID = _checkout.Details.Count + 1,
                            OperID = this._oper.VchOperID,
                            PayMode = payMode,
                            Kind = "D", //收款方式 D:抹零
                            Payamount = _checkout.Wipe,
                            RealAmount = _checkout.Wipe,
                            PayModeNo = payMode.Paymodeno,
                            Rate = payMode.Rate,
                            Upflag = "N"
                        });
                    }
                }

                //付款
                string msg = string.Empty;
                // The save gets mode "2", and msg is filled by reference. Only on success is
                // _IsPay set and the receipt, print and dialog steps run. A false result goes to
                // MobliePayDataAction.
                if (_orderMasterService.SaveOrderAndCheckout("2", ref currentOrder, ref _checkout, ref msg))
                {
                    _IsPay = true;
                    //------收银防伪.开始------
                    string log1 = "埋单金额：" + _checkout.Due.ToString("0.00") + ",结算单号：" + _checkout.Payno;
                    CommonService.SaveSystemLog("前台营业日志", "埋单", log1, "消费单", _checkout.Billno, _oper.VchOperID, _oper.VchOperID);

                    // One cashier log entry is written per payment line, so the WeChat line and
                    // any wipe line each appear.
                    foreach (var x in _checkout.Details)
                    {
                        string log2 = "使用收银方式" + x.PayMode.Paymode + "付款：" + x.RealAmount.ToString("0.00");
                        CommonService.SaveSystemLog("前台营业日志", "收银", log2, "消费单", _checkout.Billno, _oper.VchOperID);
                    }
                    //------收银防伪.结束------

                    var currentOrderStr = SerializationHelper.SerializeObjectToBytes(currentOrder);
                    var checkoutStr = SerializationHelper.SerializeObjectToBytes(_checkout);
                    Task.Factory.StartNew(() =>
                    {
                        var printOrder = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(currentOrderStr);
                        var printCheckout = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(checkoutStr);
                        PosPrint(printOrder, printCheckout);
                        // Kitchen and label printing happen only when the setting is on and the
                        // sale mode is not TABLE. Takeaway-extra orders print kitchen and dish-out
                        // slips only if the order itself asks for it. Label print and
                        // DishOutCommand run in either case.
                        if (_autoSetting.IsKitchenPrint && ClientConfig.Current.SaleMode.ToUpper() != "TABLE")
                        {
                            //外卖补单打印
                            if (printOrder.IsWMAdditionalSelected)
                            {
                                if (printOrder.IsKitchenPrint)
                                {
                                    GKitchenLabelPrinter.KitchenPrint(printOrder, "外卖补单", null);
                                    GKitchenLabelPrinter.DishOutPrint(printOrder, "出品单");
                                }
                            }
                            else
                            {
                                GKitchenLabelPrinter.KitchenPrint(printOrder, "厨打单", null);
                                GKitchenLabelPrinter.DishOutPrint(printOrder, "出品单");
                            }
                            GKitchenLabelPrinter.LabelPrint(printOrder, "1", null);
                            GKitchenLabelPrinter.DishOutCommand(printOrder, false);
                        }
                    });

                    // The UI thread pauses 500 ms before the bill number kept in TempBillNo is
                    // refreshed to the saved Billno.
                    Thread.Sleep(500);
                    CommonService.RefreshBillNo(ClientConfig.Current.TempBillNo, _checkout.Billno);
                    // The result dialog is shown modally over ClientConfig.Current._f with the pay
                    // number, pickup number and _dCurAmt, the field rather than dCurAmt. Once it
                    // closes, btnBack is clicked to leave the order screen.
                    FrmShowCheckout frmShow = new FrmShowCheckout();
                    ClientConfig.Current._f.Show(this.FindForm());
                    frmShow._pForm = ClientConfig.Current._f;
                    frmShow._billno = _checkout.Payno;
                    frmShow._decRecivied = _dCurAmt;
                    frmShow._getfoodno = _checkout.GetFoodNo;//显示取菜号
                    frmShow.ShowDialog(ClientConfig.Current._f);
                    this.Focus();
                    this.btnBack.PerformClick();
                }
                else
                {
                    MobliePayDataAction(out_tradno, wxPayWay.Paymodeno, dCurAmt);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown on this thread, even after a successful save, also goes to
                // MobliePayDataAction. Exceptions inside the print task do not reach this catch.
                MobliePayDataAction(out_tradno, wxPayWay.Paymodeno, dCurAmt);
                Logger.ErrorLog("自助大屏 WPPaySubmit异常！", ex);
            }
        }
    }
}
