/*
 * Runs the checkout side of the self-service ordering screen. ThreeInOneFunc reads each scanned
 * code: codes of other lengths order a dish, 18-character codes start a scan-to-pay checkout
 * chosen by prefix, and some 20-character codes open a UCMemberPay control. That control receives
 * a copy of the order split into single-quantity lines. UCMemberPay calls back PaySubmit to record
 * the payment lines, save the order and checkout, log, print in the background and show the result
 * dialog, or it calls MemberPayExitAction to restore the ordering panels. These methods share the
 * tlpMain layout, _ListCurrentOrderDish, _currentOrder and the cached _allPayMode list, while
 * MobliePayDataAction separately records a mobile payment whose settlement failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using System.Threading;
using System.Data;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.BaseData;
using Newtonsoft.Json;
using EVMETOR.AutoOrder.Properties;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using static EVMETOR.Middleware.Models.Sys.SysSettingModel.MobilePaySettingModel;
using System.Linq.Expressions;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 自助大屏点餐界面
    /// </summary>
    public partial class UCOrderDish : UserControl
    {
		/// <summary>
		/// 扫码结账
		/// </summary>
		/// <param name="vipMemberModel"></param>
		/// <param name="_dCurAmt"></param>
		/// <param name="_checkout"></param>
		private void PaySubmit(VipMemberModel vipMemberModel, decimal _dCurAmt, CheckoutMasterModel _checkout, OrderMasterModel currentOrder, PayModeModel payWay, List<OrderDishModel> SaleList)
		{
            try
            {
                // When PaySubmitCheck returns false, nothing is added to the checkout or saved
                // here.
                if (!PaySubmitCheck(currentOrder, SaleList))
                    return;
                var checkoutDetail = new CheckoutDetailModel();
                checkoutDetail.DtOperdate = DateTime.Now;
                checkoutDetail.Face = _dCurAmt;
                // FlowID numbers payment lines from 1 in the order they are added: with two lines
                // already present this one becomes 3, and the wipe line added below takes the next
                // number.
                checkoutDetail.FlowID = _checkout.Details.Count + 1;
                // The line's operator comes from _oper, whereas the system logs below use the
                // Singleton operator ID.
                checkoutDetail.OperID = _oper.VchOperID;
                checkoutDetail.PayMode = payWay;
                // Face, Payamount and RealAmount all carry the full amount and ChangeRmb is zero,
                // so the line records an exact payment with no change.
                checkoutDetail.Payamount = _dCurAmt;
                checkoutDetail.RealAmount = _dCurAmt;
                checkoutDetail.ChangeRmb = decimal.Zero;
                checkoutDetail.PayModeNo = payWay.Paymodeno;
                checkoutDetail.Rate = payWay.Rate;
                checkoutDetail.Upflag = "N";
                checkoutDetail.Kind = "D";
                checkoutDetail.Computer = AutoOrderConfig.Current.ComputerName;
                checkoutDetail.PosNo = ClientConfig.Current.PosNo;
                checkoutDetail.Memo = "自助点餐微会员结算";
                // With no member supplied, the member number is stored as an empty string.
                checkoutDetail.MemberNo = vipMemberModel != null ? vipMemberModel.Memberno : "";
                _checkout.Details.Add(checkoutDetail);
                
                // The log memo names at most the first three dishes, because the loop breaks after
                // index 2 and trims the comma there. For five dishes A to E it lists A,B,C, then
                // the count 5 and the due amount.
                string chMemo = $"ZalreNo结账品项销售落单包括";
                for (int i = 0; i < SaleList.Count; i++)
                {
                    var item = SaleList[i];
                    chMemo = chMemo + item.ChDishName + ",";
                    if (i > 1)
                    {
                        chMemo = chMemo.TrimEnd(",".ToArray());
                        break;
                    }
                }
                chMemo = chMemo + "等" + SaleList.Count.ToString() + "条品项销售记录，总消费金额：" + _checkout.Due.TryDec().ToString("0.00") + "元";
                // This sale log is keyed by ClientConfig's TempBillNo, while the later logs use
                // _checkout.Billno as it stands after the save.
                CommonService.SaveSystemLog("前台营业日志", "落单", chMemo, "消费单", ClientConfig.Current.TempBillNo, Singleton<OperatorModel>.Instance.VchOperID, "");

                //自助点餐   扣赠券和储值
                if (_checkout.Wipe != 0M)
                {
                    // A wipe line is added only when Wipe is non-zero and no XX line exists yet,
                    // so an existing XX line is never doubled. SingleOrDefault throws if two XX
                    // lines exist, which ends in the outer catch.
                    if (_checkout.Details.Where(d => d.PayModeNo.Equals("XX")).SingleOrDefault() == null)
                    {
                        // Pay modes are fetched once and cached in _allPayMode. A null or empty
                        // result leaves the cache null, so the next call fetches again.
                        if (_allPayMode == null)
                        {
                            var allPayModeObj = _payModeService.GetAllPayMode();
                            if (allPayModeObj != null && allPayModeObj.Count() > 0)
                            {
                                _allPayMode = allPayModeObj.ToList();
                            }
                        }
                        if (_allPayMode != null && _allPayMode.Count > 0)
                        {
                            var ccPayMode = _allPayMode.Where(p => p.Paymodeno.Equals("XX")).SingleOrDefault();
                            // If the pay modes contain no XX entry, no wipe line is added and the
                            // recomputed Due does not include the wipe.
                            if (ccPayMode != null)
                            {
                                _checkout.Details.Add(new CheckoutDetailModel()
                                {
                                    DtOperdate = DateTime.Now,
                                    Computer = AutoOrderConfig.Current.ComputerName,
                                    PosNo = ClientConfig.Current.PosNo,
                                    Face = _checkout.Wipe,
                                    FlowID = _checkout.Details.Count + 1,
                                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                                    PayMode = ccPayMode,
                                    Kind = "D",
                                    Payamount = _checkout.Wipe,
                                    RealAmount = _checkout.Wipe,
                                    PayModeNo = ccPayMode.Paymodeno,
                                    Rate = ccPayMode.Rate,
                                    Upflag = "N"
                                });
                            }
                        }
                    }
                }

                //总的应收要重新计算
                _checkout.Due = _checkout.Details.Sum(S => S.RealAmount);

                string msg = string.Empty;
                // Due was just recomputed as the sum of every line's RealAmount; for example, a
                // 45.50 payment plus a 0.50 wipe line gives 46.00. Order, checkout and msg are
                // passed by ref, so the Payno, Billno and GetFoodNo read afterwards are whatever
                // the service leaves in them, and msg carries the failure reason.
                if (_orderMasterService.SaveOrderAndCheckout("2", ref currentOrder, ref _checkout, ref msg))
                {
                    //支付完成后增送优惠劵
                    try
                    {
                        // Gifts are sent only for checkouts with a member. A failure here is
                        // logged with the Payno and does not undo the completed save.
                        if (_checkout.VipMember != null)
                        {
                            CommonService.CostSendGiftGiving(
                             _checkout.Due.ToString("0.00"), //消费金额
                             "1", //门店消费发送
                             "1", //优惠券发送模式
                             currentOrder,//菜单模型
                             _checkout //签单模型
                             );
                        }
                    }
                    catch //发生异常时不处理，沿用SP处理结果
                    {
                        Logger.LogCheckout($"自助点餐: CommonService.CostSendGiftGiving调用时发生异常。Payno：{_checkout.Payno}");
                    }
                    
                    // _IsPay is set only after a successful save.
                    _IsPay = true;
                    //消费记录埋单时记录1次处理结果，消费记录的主档记录为当前操作员。（支付处理单独作为一条日志）

                    chMemo = $"埋单金额：{_checkout.Due.ToString("0.00")},结算单号：{_checkout.Payno}";
                    CommonService.SaveSystemLog("前台营业日志", "埋单", chMemo, "消费单", _checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, _oper.VchOperID);

                    // One cashier log is written per payment line, the wipe line included, each
                    // with its pay mode name and RealAmount.
                    foreach (var item in _checkout.Details)
                    {
                        chMemo = $"使用收银方式{item.PayMode.Paymode}付款：{item.RealAmount.ToString("0.00")}";
                        CommonService.SaveSystemLog("前台营业日志", "收银", chMemo, "消费单", _checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, "");
                    }

                    // The order and checkout are copied through byte serialization, so the
                    // background print task works on its own instances, unaffected by later
                    // changes to currentOrder or _checkout on the UI thread.
                    byte[] orderByte = SerializationHelper.SerializeObjectToBytes(currentOrder);
                    byte[] checkoutByte = SerializationHelper.SerializeObjectToBytes(_checkout);

                    // The print task is started and not awaited, and exceptions raised inside it
                    // are not caught by this method's try block.
                    Task.Factory.StartNew(() =>
                    {
                        var order = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(orderByte);
                        CheckoutMasterModel checkout = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(checkoutByte);
                        //打印结账信息
                        PosPrint(order, checkout);
                        // Kitchen, dish-out and label printing, plus the call-number command, run
                        // only when the auto setting enables kitchen printing and the sale mode is
                        // not TABLE, compared case-insensitively through ToUpper.
                        if (_autoSetting.IsKitchenPrint && ClientConfig.Current.SaleMode.ToUpper() != "TABLE")
                        {
                            // For an order with IsWMAdditionalSelected, the kitchen and dish-out
                            // tickets print only if the order also has IsKitchenPrint; other
                            // orders always get both.
                            if (order.IsWMAdditionalSelected)
                            {
                                //外卖单按钮才打印补单
                                if (order.IsKitchenPrint) //设置了后厨单
                                {
                                    GKitchenLabelPrinter.KitchenPrint(order, "外卖补单", null);  //后厨补单
                                    GKitchenLabelPrinter.DishOutPrint(order, "出品单");
                                }
                            }
                            else
                            {
                                GKitchenLabelPrinter.KitchenPrint(order, "厨打单", null);
                                GKitchenLabelPrinter.DishOutPrint(order, "出品单");
                            }
                            //打印标签
                            GKitchenLabelPrinter.LabelPrint(order, "1", null);
                            //叫号
                            GKitchenLabelPrinter.DishOutCommand(order, false);
                        }
                    });
                    // Blocks the UI thread for 500 ms before refreshing the bill number; this does
                    // not wait for the print task to finish.
                    Thread.Sleep(500);
                    HisBillNoModel model = CommonService.RefreshBillNo(ClientConfig.Current.TempBillNo, _checkout.Billno);
                    var f1 = new Forms.FrmShowCheckout();
                    // The shared form _f is shown, owned by this control's form, and the result
                    // dialog then runs modally over it with the Payno, the amount received and
                    // GetFoodNo. After it closes, btnBack is clicked to leave the payment screen.
                    ClientConfig.Current._f.Show(this.FindForm());
                    f1._pForm = ClientConfig.Current._f;
                    f1._billno = _checkout.Payno;
                    f1._decRecivied = _dCurAmt;
                    f1._getfoodno = _checkout.GetFoodNo;
                    f1.ShowDialog(ClientConfig.Current._f);
                    this.Focus();
                    btnBack.PerformClick();
                }
                else
                {
                    // The service's msg is both logged and shown in the kiosk message box.
                    Logger.AutoOrderLog(string.Format("结账失败：" + msg));
                    MessageBoxEX.Show(string.Format("结账失败：" + msg));//自助机界面特殊处理，窗体集成到内部控件的中间，并且无背景
                }
            }
            catch (Exception error)
            {
                // Any exception, including one from PaySubmitCheck or the lookups above, logs the
                // full exception text but shows the customer only its Message.
                Logger.AutoOrderLog(string.Format("自助点餐结算：{0}", error.ToString()));
                MessageBoxEX.Show(string.Format("结账失败：" + error.Message));//自助机界面特殊处理，窗体集成到内部控件的中间，并且无背景
            }
        }
        /// <summary>
        /// Reverses the layout ThreeInOneFunc set up for member payment: the card reader is
        /// stopped, the UCMemberPay control is removed, and the dish, middle and pay panels return
        /// to rows 0, 1 and 2.
        /// </summary>
        private void MemberPayExitAction(UCMemberPay ucMemberPay)
        {
            try
            {
                //退出
                StopReadICCard();
                tlpMain.Controls.Remove(ucMemberPay);//退出会员结算界面

                tlpMain.Controls.Add(panelMiddle, 0, 1);
                tlpMain.Controls.Add(panelDish, 0, 0);
                tlpMain.Controls.Add(panelPay, 0, 2);
                panelPayShow.Visible = false;//隐藏扫码付款界面

                // The barcode box is cleared and focused so the next scan starts in an empty box.
                btnScanPay.Visible = true;//显示扫码付款按钮
                txtBarCode.Text = "";
                txtBarCode.Focus();
                //退出时保留当前订单的菜单内容
                if (_currentOrder != null)
                {
                    // When the order has no table record yet, its dishes are attached through one
                    // new table with State 1. OrderDishes references _ListCurrentOrderDish itself,
                    // not a copy. Cost counts net quantity times price plus NumPriceAdd once per
                    // line: 3 ordered, 1 returned, price 12.00 and add 2.00 give 26.00.
                    if (_currentOrder.Tables == null || _currentOrder.Tables.Count == 0)
                    {
                        List<OrderTableModel> tableList = new List<OrderTableModel>();
                        tableList.Add(new OrderTableModel
                        {
                            OperID = _oper.VchOperID,
                            DtOperdate = DateTime.Now,
                            Upflag = "N",
                            State = "1",//挂单
                            OrderDishes = _ListCurrentOrderDish,
                            Cost = _ListCurrentOrderDish.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
                        });
                        // Tables may be null or an empty list, and either case ends with exactly
                        // this one table.
                        if (_currentOrder.Tables == null)
                            _currentOrder.Tables = tableList;
                        else
                            _currentOrder.Tables.AddRange(tableList);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so this exit callback never throws back into
                // UCMemberPay.
                Logger.AutoOrderLog(string.Format("会员结算退出异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 重新设置条码扫令牌
        /// </summary>
        public void focusBarCode() { this.txtBarCode.Focus(); }

        /// <summary>
        /// 获取 条码扫描令牌上是否有焦点
        /// </summary>
        /// <returns></returns>
        public bool getBarCodeFocus() { return this.txtBarCode.Focused; }

        /// <summary>
        /// 将第三方支付机构的移动支付流水号及付款方式上传服务端库，自动营业SP处理（营业结账、生成小票、厨打、后厨、标签、免单等操作）。
        /// 同时更新异常数据表的数据状态（在SP处理成功后，修改状态为1处理成功）
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <param name="payModeNo"></param>
        /// <param name="payAmt"></param>
        private void MobliePayDataAction(string tradeNo, string payModeNo, decimal payAmt)
        {
            try
            {
                // Without a trade number or a pay mode number, nothing is recorded.
                if (string.IsNullOrWhiteSpace(tradeNo) || string.IsNullOrWhiteSpace(payModeNo))
                    return;
                // DtOperdate and DtUpdateTime share one formatted timestamp string, so a new
                // record starts with both equal.
                string dateNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                CommonService.SaveMobilePayExecptionData(new MobliePayDataModel
                {
                    TradeNo = tradeNo,
                    TradeType = "0",
                    ActionStatus = "0",
                    MemberNo = "",//可选参数
                    PayModeNo = payModeNo,
                    PayAmt = payAmt,
                    Memo = $"自助大屏【{payModeNo}】付款成功，结算处理失败！",
                    Tag1 = "",//可选，备用字段
                    Tag2 = "",//可选，备用字段
                    Tag3 = "",//可选，备用字段
                    DtOperdate = dateNow,
                    DtUpdateTime = dateNow
                });
            }
            catch (Exception ex)
            {
                // Errors while saving are logged and not rethrown, so the caller cannot tell
                // whether the record was written.
                Logger.ErrorLog("自助大屏 MobliePayDataAction 异常！", ex);
            }
        }

        /// <summary>
        /// 控制在点餐控制面板的条码扫描事件
        /// 包括静态菜单点餐、套包添加、结账
        /// </summary>
        private void ThreeInOneFunc(object sender, KeyEventArgs e)
        {
            // The box is cleared before processing, so each scan is read once and the next one
            // starts empty.
            String qCode = txtBarCode.Text;
            txtBarCode.Text = "";
            // Only 18- and 20-character codes are treated as payment codes. Any other length,
            // including an empty box, is ordered as a dish code.
            if (qCode.Length != 18 && qCode.Length != 20)
            {
                //扫码点餐                    
                OrderDishItem(qCode, "");
                return;
            }

            // Payment needs at least one ordered dish and saved mobile pay settings; otherwise a
            // message is shown and the layout is left alone.
            if (_ListCurrentOrderDish == null || _ListCurrentOrderDish.Count == 0)
            {
                MessageBoxEX.Show("您还没有点餐!");//自助机界面特殊处理，窗体集成到内部控件的中间，并且无背景
                return;
            }
            if (_mobliePaySetting == null)
            {
                MessageBoxEX.Show("移动支付相关参数未设置，请到门店系统—“系统管理”—“移动支付设置”页面中设置!");//自助机界面特殊处理，窗体集成到内部控件的中间，并且无背景
                return;
            }
            // An empty ZalreNo_ID turns _isZalreNo off, and this method never turns it back on.
            if (string.IsNullOrEmpty(_mobliePaySetting.ZalreNo_ID))
            {
                _isZalreNo = false;//如果可Siss支付ID为空，
            }
            // _BarCode holds the code; InitVildMember and the member-card case below read it from
            // there.
            _BarCode = qCode;

            //显示 
            tlpMain.Controls.Remove(panelMiddle);
            // The menu panels give way to panelPayShow spanning rows 0 and 1, and panelPay stays
            // in row 2 until the member path removes it.
            tlpMain.Controls.Remove(panelDish);
            tlpMain.Controls.Add(panelPayShow, 0, 0);
            tlpMain.SetRowSpan(panelPayShow, 2);
            panelPayShow.Visible = true;//显示扫码付款界面
            panelPayShow.Dock = DockStyle.Fill;

            // Length is at least 18 here, so the prefix substrings stay in range. An 18-character
            // code with prefix 10 to 15 goes to WPCheckout, and one with prefix 25 to 30 goes to
            // AliPayCheckout; ZalreNoCheckout replaces either when _isZalreNo is set. For example,
            // a code starting 13 with _isZalreNo false calls WPCheckout.
            var prefix = qCode.Substring(0, 2);
            if (qCode.Length == 18 && (new[] { "10", "11", "12", "13", "14", "15" }.Contains(prefix)))
            {
                panelPayShow.BackgroundImage = Resources.evmetor_wxpayidx;
                if (_isZalreNo)
                    ZalreNoCheckout();//ZalreNo微信支付开始扫码结账。
                else
                    WPCheckout();//微信支付开始扫码结账。
            }
            else if (qCode.Length == 18 && (new[] { "25", "26", "27", "28", "29", "30" }.Contains(prefix)))
            {
                panelPayShow.BackgroundImage = Resources.evmetor_alipayidx;
                if (_isZalreNo)
                    ZalreNoCheckout();//ZalreNo支付宝支付开始扫码结账。
                else
                    AliPayCheckout();//支付宝支付开始扫码结账。
            }
            else if (qCode.Length == 20)
            {
                // Among 20-character codes, only prefixes 695, 696 and 697 open member payment.
                // Other prefixes, like 18-character codes outside both ranges, leave panelPayShow
                // displayed without a checkout starting.
                if (qCode.Substring(0, 3) == "695"
                        || qCode.Substring(0, 3) == "696"
                        || qCode.Substring(0, 3) == "697"
                        )
                {
                    panelPayShow.BackgroundImage = Resources.evmetor_msjvip_pay;
                    var memberNo = "";
                    // When _PayMode is 30, the scanned code is used directly as the member number.
                    // Otherwise InitVildMember must resolve it into memberNo; on failure the scan
                    // is dropped with the pay panel still showing.
                    if (_PayMode == 30) //现金会员卡 
                    {
                        memberNo = _BarCode;
                    }
                    else if (InitVildMember(_BarCode, ref memberNo) == false)
                    {
                        txtBarCode.Focus();
                        return;//单次扫码领用翻牌卡失败                                        
                    }

                    // This is the same cached fetch of pay modes as in PaySubmit.
                    if (_allPayMode == null)
                    {
                        var allPayModeObj = _payModeService.GetAllPayMode();
                        if (allPayModeObj != null && allPayModeObj.Count() > 0)
                        {
                            _allPayMode = allPayModeObj.ToList();
                        }
                    }

                    if (_allPayMode == null || _allPayMode.Count <= 0)
                    {
                        MessageBoxEX.Show("当前未开启微会员付款！");
                        this.txtBarCode.Focus();
                        return;
                    }
                    // Member payment needs pay mode 02. Without it, or without any pay modes, the
                    // same message is shown and no member control is created.
                    var vipPayMode = _allPayMode.Where(p => p.Paymodeno.Equals("02")).FirstOrDefault();
                    if (vipPayMode == null)
                    {
                        MessageBoxEX.Show("当前未开启微会员付款！");
                        this.txtBarCode.Focus();
                        return;
                    }
                    _ucMemberPay = new UCMemberPay();
                    _ucMemberPay.Size = this.Size;
                    _ucMemberPay.VipPayMode = vipPayMode;
                    _ucMemberPay.AllPayModes = _allPayMode;
                    _ucMemberPay.MemberNo = memberNo;
                    _ucMemberPay.AllSpecsDishes = AutoOrderConfig.Current.AllSpecsDishes;
                    // The split below works on _list, built by ClientConfig.Current.Clone and
                    // sorted by IntId, and the result goes into a separate list.
                    List<OrderDishModel> _list = ClientConfig.Current.Clone<OrderDishModel>(_ListCurrentOrderDish).OrderBy(p => p.IntId).ToList();
                    List<OrderDishModel> _ListCurrentOrderDish2 = new List<OrderDishModel>();
                    var normalOrderDish = _list.GetNormalOrderDishes();
                    //将已点品项的数量>1的序列化拆分成一样的品项，以便于会员扫码结算的SP处理
                    var iMax = _list.Max(a => a.IntId) + 1;//之拆分出来的IntID一次加1
                    foreach (var item in _list)
                    {
                        var dishList = normalOrderDish.Where(c => c.DishNoAndSpec.Equals(item.DishNoAndSpec)); // 普通落单品项

                        // A blank ChSuitflag is normalised to N on the line itself. A line is
                        // split only when its net quantity exceeds 1, it matches a normal order
                        // dish by DishNoAndSpec, and ChSuitflag is neither P nor Y.
                        item.ChSuitflag = string.IsNullOrWhiteSpace(item.ChSuitflag) ? "N" : item.ChSuitflag;
                        //已点品项的数量>1  且是普通落单品项
                        if (item.NumNum - item.NumBack > 1 && dishList.Count() > 0 && !item.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase) && !item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //深度克隆当前品项
                            var itemNum = item.DeepClone();
                            // itemNum keeps the original quantities, while the line drops to a net
                            // quantity of 1: NumNum 4 with NumBack 1 becomes NumNum 2 with NumBack
                            // 1.
                            item.NumNum = item.NumBack + 1;

                            //将数量都设为1，金额同样进行相应的减免
                            if (item.Memo != null && item.Memo.Count > 0)
                            {
                                foreach (var wei in item.Memo)
                                {

                                    if (!string.IsNullOrWhiteSpace(wei.ChQtyflag))
                                    {
                                        if (wei.ChQtyflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) ||
                                            wei.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Memo entries flagged Y or B are divided by the
                                            // dish's net quantity so each split line carries its
                                            // share. A memo net of 6 on a dish net of 3 becomes 2,
                                            // with NumBack 0.
                                            wei.NumNum = (wei.NumNum - wei.NumBack) / (itemNum.NumNum - itemNum.NumBack);
                                            wei.NumBack = 0;
                                        }
                                    }
                                }
                            }
                            _ListCurrentOrderDish2.Add(item);
                            // Adds net quantity minus one clones, each a fresh copy of itemNum
                            // with quantity 1 and no returns.
                            for (int i = 0; i < itemNum.NumNum - itemNum.NumBack - 1; i++)
                            {
                                var cloneItem = itemNum.DeepClone();
                                cloneItem.NumNum = 1;
                                cloneItem.NumBack = 0;
                                cloneItem.IntId = iMax;


                                if (cloneItem.Memo != null && cloneItem.Memo.Count > 0)
                                {
                                    cloneItem.FlashOrderDishMemoIntId();
                                    foreach (var wei in cloneItem.Memo)
                                    {

                                        if (!string.IsNullOrWhiteSpace(wei.ChQtyflag))
                                        {
                                            if (wei.ChQtyflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) ||
                                                wei.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                // The clone's memo starts from itemNum's original
                                                // values, so it gets the same per-line share as the
                                                // first line.
                                                wei.NumNum = (wei.NumNum - wei.NumBack) / (itemNum.NumNum - itemNum.NumBack);
                                                wei.NumBack = 0;
                                            }
                                        }
                                    }
                                }
                                _ListCurrentOrderDish2.Add(cloneItem);
                                iMax++;
                            }
                        }
                        else
                        {
                            _ListCurrentOrderDish2.Add(item);
                        }
                    }
                    _ucMemberPay.ListCurrentOrderDish = _ListCurrentOrderDish2;

                    // PaySubmit and MemberPayExitAction become the member control's submit and
                    // exit callbacks.
                    _ucMemberPay.OnSubmitPay = PaySubmit;
                    _ucMemberPay.OnExitClick = MemberPayExitAction;
                    // panelPayShow and panelPay are removed and the member control fills all three
                    // rows; MemberPayExitAction puts the panels back.
                    tlpMain.Controls.Remove(this.panelPayShow);
                    //增加付款方式选择面板（微会员，微信、支付宝、ZalreNo）
                    tlpMain.Controls.Remove(panelPay);

                    tlpMain.Controls.Add(_ucMemberPay);
                    tlpMain.SetRowSpan(_ucMemberPay, 3);
                    _ucMemberPay.Dock = DockStyle.Fill;
                    tlpMain.Focus();
                }
            }
        }

    }
}
