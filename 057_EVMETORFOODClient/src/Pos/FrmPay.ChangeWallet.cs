/*
 * Handles the payment side of a POS sale: paying an order with its default payment way, cancelling
 * or confirming payments made through the "kz" service, moving small change into or out of a
 * member's wallet, settling a micro-order, logging third-party payments, and building gift
 * certificate records. The methods share the form's state: order, VIP and sale data on _frmMain,
 * the pay flow lists, _balancePayAmt and KeZhiPayResult. Wallet payments and deposits are recorded
 * by appending rows to _bindingPayFlow. Closing paths set _retType before calling Close so the
 * caller can tell how the form ended.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    /// <summary>
    ///     FrmPOSPAY
    /// </summary>
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        ///     默认付款方式的收款处理
        /// </summary>
        public bool FirstPayWay()
        {
            // The default payment way is applied only when the order status flag is set; otherwise
            // the method returns true and takes no payment.
            if (_frmMain.OrderInfo.isOrderStatus)
            {
                var order = _payBll.GetPayWayInfo(_frmMain.OrderInfo.pay_way);
                // && binds tighter than ||, so this rejects a missing payment way, or a disabled
                // one whose code is not "ORD"; a disabled "ORD" way still goes on to payment.
                if (order == null || !order.available && order.pay_way != "ORD")
                {
                    // Focus and select the input before the message so the cashier can type over
                    // it straight away.
                    txtPayInput.Focus();
                    txtPayInput.SelectAll();
                    if (order == null)
                    {
                        ShowMessage("付款方式数据残缺!");
                    }
                    else
                    {
                        ShowMessage(string.Format("付款方式[{0}]已经禁用,不允许付款!", order.pay_name));
                    }

                    return false;
                }
                // The whole order amount goes to PayAmt in one call, and its result becomes this
                // method's result.
                return PayAmt(order, _frmMain.OrderInfo.order_amt);
            }
            PosSaleWay curSaleWay = _frmMain.CurSaleWay;
            return true;
        }

        /// <summary>
        /// Builds a goods list from every item in the sale flow, then sends one sale-return request
        /// for the "kz" payment, with the refund amount taken from _balancePayAmt.
        /// </summary>
        private void CancelKeZhi()
        {
            var list = new List<Goods>();
            //退货流程中的商品项目
            foreach (var item in _frmMain.ListSaleFlow)
            {
                list.Add(new Goods
                             {
                                 goodsId = item.item_no,
                                 goodsName = item.item_name,
                                 brandId = item.item_brand,
                                 classsId = item.item_clsno,
                                 gPrice = Convert.ToDouble(item.sale_money),
                                 num = Convert.ToDouble(item.sale_qnty)
                             });
            }
            //结算流程中的支付方式
            foreach (var item in ListPayFlow)
            {
                // The code is trimmed and compared without regard to case; because of the break
                // below, only the first matching row triggers a request, even if there are
                // several.
                if (item.pay_way.Trim().Equals("kz", StringComparison.CurrentCultureIgnoreCase))
                {
                    SaleReturnKeZhiParam param = new SaleReturnKeZhiParam
                                                     {
                                                         memberId =
                                                             _frmMain.MemberKeZhi == null
                                                                 ? ""
                                                                 : _frmMain.MemberKeZhi.memberId,
                                                         shopId = EVMETOR.FOOD.Common.AppInfo.BranchNo,
                                                         terminalNo = GSale.PosId,
                                                         keyt = GParam.KeZhiKeyt,
                                                         merchantId = GParam.KeZhiMerchantId,
                                                         repealFee = Convert.ToDouble(_balancePayAmt),
                                                         paySeq = "",
                                                         kzPaySeq = KeZhiPayResult == null ? "" : KeZhiPayResult.kzPaySeq,
                                                         goodsList = list
                                                     };
                    _keZhiService.KeZhiSaleReturn(param);
                    break;
                }
            }
        }

        #region
        /// <summary>
        /// Confirms the "kz" settlement with operFlg "0" when any pay flow row uses that way.
        /// Unlike CancelKeZhi, the code is not trimmed here, and KeZhiPayResult must already be set
        /// because it is read without a null check.
        /// </summary>
        private void KeZhi_AllCancel()
        {
            bool hasKeZhiPay = false;
            foreach (var item in _listPayFlow)
            {
                if (item.pay_way.Equals("kz", StringComparison.CurrentCultureIgnoreCase))
                {
                    hasKeZhiPay = true;
                    break;
                }

            }
            if (hasKeZhiPay)
            {
                double kPrice = 0;
                // kPrice is the sum of all detail fees, e.g. fees 3.00 and 1.50 give 4.50, while
                // tPrice carries the remaining balance.
                foreach (var item in KeZhiPayResult.payDetails)
                {
                    kPrice += item.fee;
                }
                var param = new SettlementKeZhiParam
                                {
                                    memberId = _frmMain.MemberKeZhi == null ? "" : _frmMain.MemberKeZhi.memberId,
                                    operFlg = "0",
                                    payKey = KeZhiPayResult.payKey,
                                    shopId = EVMETOR.FOOD.Common.AppInfo.BranchNo,
                                    terminalNo = GSale.PosId,
                                    paySeq = "",
                                    kzPaySeq = KeZhiPayResult.kzPaySeq,
                                    tPrice = Convert.ToDouble(_balancePayAmt),
                                    kPrice = Convert.ToDouble(kPrice),
                                    goodsList = null,
                                    keyt = GParam.KeZhiKeyt,
                                    merchantId = GParam.KeZhiMerchantId
                                };
                _keZhiService.ConfirmKeZhiSettlement(param);
            }
        }
        #endregion 
        /// <summary>
        /// Waits GParam.WaitTime seconds on the current thread, then marks the form as timed out
        /// and closes it. A negative value disables the timeout, and zero closes the form at once.
        /// </summary>
        private void doWork()
        {
            int iWaitTime = GParam.WaitTime; //seconds
            if (iWaitTime >= 0)
            {
                Thread.Sleep(1000 * iWaitTime);
                _retType = 0; //超时
                // Invoke runs Close on the thread that owns the form, which this needs when it
                // runs on a worker thread.
                Invoke(new DelegateClose(Close));
            }
        }

        /// <summary>
        ///     零钱包付款
        /// </summary>
        /// <param name="isSav">取款还是存款 true表示是存款</param>
        /// <param name="needPay">应付金额</param>
        /// <returns>是否成功</returns>
        private bool VipSmallManage(bool isSav, decimal needPay)
        {
            // Each unmet condition returns false without adding a row; only the offline case shows
            // a message.
            if (!GParam.IsVipSmallPay) return false;
            if (!_frmMain.VipSaleState) return false;
            if (!GConn.IsConnectServer)
            {
                MessageBox.Show("断网情况下，不支持零钱存卡！");
                return false;
            }
            if (_frmMain.VipInfo == null) return false;
            if (string.IsNullOrEmpty(_frmMain.VipInfo.card_id)) return false;
            // For cards with saving_flag "1", only deposits are allowed, and only when
            // IsSavSmallPay is on.
            if ((_frmMain.VipInfo.saving_flag == "1"))
            {
                if (!GParam.IsSavSmallPay) return false;
                if (!isSav) return false;
            }

            decimal savedSmallAmt = 0;
            decimal payedAmt = 0;
            var vipBll = new VipBll();
            // The stored wallet balance is read once and used by both branches.
            savedSmallAmt = vipBll.GetResidualAmtByVip(_frmMain.VipInfo.card_id);

            if (isSav)
            {
                // Deposit branch: a non-positive amount is refused, otherwise an "LEV" row records
                // the amount while sale_amount keeps the sale total.
                if (needPay <= 0) return false;
                string tips = "零钱包存卡:" + needPay.ToString("0.00") + "元";
                decimal residualAmt = savedSmallAmt + needPay;
                if (needPay > 0)
                {
                    var payflow = new t_rm_payflow();
                    payflow.pay_way = "LEV";
                    payflow.pay_name = "零钱包存款";
                    payflow.coin_no = COIN_RMB;
                    payflow.coin_rate = 1;
                    payflow.sale_amount = TotalAmt;
                    payflow.pay_amount = needPay;
                    payflow.convert_amt = needPay;
                    payflow.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
                    payflow.card_no = "";
                    payflow.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.TryStr().Trim() : string.Empty;
                    payflow.vip_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_no.TryStr().Trim() : string.Empty;
                    payflow.oper_id = GSale.CashierNo;
                    payflow.oper_date = DateTime.Now;
                    // When no salesman id is set, the row is attributed to "9999".
                    payflow.sale_man = GSale.SaleMan.sale_id.TryStr().Trim() != string.Empty ? GSale.SaleMan.sale_id.TryStr().Trim() : "9999";
                    // flow_id continues the numbering from the current row count, e.g. with 2 rows
                    // the new one gets 3.
                    payflow.flow_id = _bindingPayFlow.Count + 1;
                    _bindingPayFlow.Add(payflow);
                }
            }
            else
            {
                // Withdrawal branch: pays the smaller of the balance and the amount due. For
                // example, a balance of 3.50 against 0.80 due pays 0.80, and a balance of 0.30
                // against 0.80 due pays 0.30.
                if (savedSmallAmt <= 0)
                {
                    MessageBox.Show("零钱包中已无钱支付！");
                    return false;
                }

                if (savedSmallAmt >= needPay)
                {
                    payedAmt = needPay;
                    decimal residualAmt = savedSmallAmt - needPay;
                }
                else
                {
                    payedAmt = savedSmallAmt;
                }

                string tips = "零钱包支付:" + payedAmt.ToString("0.00") + "元";
                if (payedAmt > 0)
                {
                    // The "LEP" row is built like the deposit row, except that sale_man is not set
                    // here.
                    var payflow = new t_rm_payflow();
                    payflow.pay_way = "LEP";
                    payflow.pay_name = "零钱包支付";
                    payflow.coin_no = COIN_RMB;
                    payflow.coin_rate = 1;
                    payflow.sale_amount = TotalAmt;
                    payflow.pay_amount = payedAmt;
                    payflow.convert_amt = payedAmt;
                    payflow.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
                    payflow.card_no = "";
                    payflow.card_id = _frmMain.VipSaleState ? _frmMain.VipInfo.card_id.TryStr().Trim() : string.Empty;
                    payflow.vip_no = _frmMain.VipSaleState ? _frmMain.VipInfo.card_no.TryStr().Trim() : string.Empty;
                    payflow.oper_id = GSale.CashierNo;
                    payflow.oper_date = DateTime.Now;
                    payflow.flow_id = _bindingPayFlow.Count + 1;
                    _bindingPayFlow.Add(payflow);
                }
            }
            return true;
        }

        /// <summary>
        /// Offers to pay the loose change of the remaining balance from the member's wallet. A
        /// false result means the wallet does not apply; true means the prompt was handled, even
        /// when the cashier cancels.
        /// </summary>
        private bool IsVipSamllPay(t_rm_vip_info vipinfo)
        {
            if (string.IsNullOrEmpty(vipinfo.card_id)) return false;
            if (vipinfo.saving_flag == "1") return false;
            decimal smallAmt = 0;
            decimal payedAmt = 0;
            decimal needPay = 0;
            // The change portion depends on SmallPayNormSet. For a balance of 23.47: the default
            // takes the cents, 2347 % 100 / 100 = 0.47; case 0 takes the last cent digit, 0.07;
            // case 2 gives 3.47; case 3 gives 23.47.
            needPay = (_balancePayAmt * 100 % 100) / 100;
            switch (GParam.SmallPayNormSet)
            {
                case 0:
                    needPay = (_balancePayAmt * 100 % 10) / 100;
                    break;
                case 2:
                    needPay = _balancePayAmt % 10;
                    break;
                case 3:
                    needPay = _balancePayAmt % 100;
                    break;
            }
            // A balance with no change portion, such as 23.00 under the default setting, skips the
            // wallet.
            if (needPay <= 0) return false;
            var vipBll = new VipBll();
            smallAmt = vipBll.GetResidualAmtByVip(vipinfo.card_id);
            if (smallAmt <= 0) return false;
            string tips = string.Format("您的零钱包中存有零钱[{0}]，\n[是(Y)]付零钱包全部零钱\n[否(N)]只付本单零钱\n[取消(Cancel)]取消零钱包付款！", smallAmt.ToString("0.00"));
            DialogResult dr = MessageBox.Show(tips, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // Cancel or closing the dialog returns true with nothing paid.
            if (dr != DialogResult.Yes && dr != DialogResult.No) return true;
            // Yes pays the whole wallet, capped at the balance; No pays only this sale's change,
            // capped at the wallet. With 5.00 in the wallet and 23.47 due, Yes pays 5.00 and No
            // pays 0.47.
            if (dr == DialogResult.Yes)
            {
                if (_balancePayAmt < smallAmt) smallAmt = _balancePayAmt;
            }
            else if (dr == DialogResult.No)
            {
                if (needPay < smallAmt) smallAmt = needPay;
            }
            payedAmt = smallAmt;
            if (payedAmt > 0)
            {
                // VipSmallManage checks its own guards again and reads the balance again; its
                // result is not used here.
                VipSmallManage(false, payedAmt);
                RefreshPayScreen();
            }
            return true;
        }

        /// <summary>
        /// 微订单的支付方式是WXZ
        /// </summary>
        /// <returns></returns>
        private void ProcWddPay()
        {
            // With no payment way recorded, the micro-order is paid as "WXZ".
            if (string.IsNullOrEmpty(_frmMain.WddPayWay))
            {
                _frmMain.WddPayWay = "WXZ";
            }
            string payway = _frmMain.WddPayWay;
            // Only a micro-order that has a sheet number needs the server connection check.
            if (!string.IsNullOrEmpty(_frmMain.WddSheetNo))
            {
                if (!GConn.CheckDbConnect2())
                {
                    MsgBox.Show("与服务器连接失败！不允许结算微订单！");
                    return;
                }
            }
            var _PayBll = new PayBll();
            // When the payment way is not found, the method returns without a message or any
            // change of state.
            t_bd_payment_info order = _PayBll.GetPayWayInfo(payway);
            if (order != null)
            {
                // A disabled payment way is still accepted when _frmMain.PaiedByWx is set.
                if (!order.available && !_frmMain.PaiedByWx)
                {
                    MsgBox.Show(string.Format("付款方式[{0}]已经禁用,不允许付款!", order.pay_name));
                    return;
                }
                if (_frmMain.VipSaleState && _frmMain.VipInfo != null)
                {
                    order.PayCardNo = _frmMain.VipInfo.card_id;
                    order.VipName = _frmMain.VipInfo.vip_name;
                }
                _frmMain.SetPosState(PosOpState.paysale);
                // A second FrmPay is created only to run PayAmt with the micro-order amount and
                // the sheet number as the remark. The using block disposes it, and it is never
                // shown here.
                using (var f = new FrmPay(_frmMain, true))
                {
                    f.PayRemark = _frmMain.WddSheetNo;
                    f.PayAmt(order, _frmMain.WddAmt);
                }
                // After payment, the sheet is marked as processed, the micro-order fields are
                // cleared, the sale state is reset, and this form closes with _retType 0.
                var wddBll = new WddBll();
                wddBll.UpdateWddInfo(AppInfo.BranchNo, _frmMain.WddSheetNo);
                _frmMain.PaiedByWx = false;
                _frmMain.WddSheetNo = "";
                _frmMain.ResetSaleState(false, false);
                _isSaleOver = true;
                _retType = 0;
                Close();
            }
        }

        /// <summary>
        /// 银联及第三方支付日志插入
        /// </summary>
        public void AddMobilePayLog(string payWay, string flowNo, string mFlowNo, string success, string memo, decimal payAmt)
        {
            // Writes one log row with com_flag "0" for the current branch. Any exception is shown
            // as a message and not rethrown, so the payment flow goes on.
            try
            {
                var paylog = new t_rm_mobile_paylog
                                 {
                                     oper_date = DateTime.Now,
                                     pay_way = payWay,
                                     success = success,
                                     memo = memo,
                                     com_flag = "0",
                                     flow_no = flowNo,
                                     m_flow_no = mFlowNo,
                                     branch_no = EVMETOR.FOOD.Common.AppInfo.BranchNo,
                                     pay_amount = payAmt
                                 };
                var _paylogbll = new MobilePayLogBll();
                _paylogbll.SavePayLog(paylog);
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Creates gift certificate records for a purchase promotion. Each key of OperBll.dicGift
        /// is read as the face value, and its count gives the number of certificates. Each
        /// certificate gets one branch row and one or more item class rows. List_rand_code is
        /// replaced on each call, while the three model lists are only added to.
        /// </summary>
        private bool setGiftModel()
        {
            DataTable dt;
            t_rm_gift_certificate rm_certify;
            t_rm_gift_branch rm_certify_branch;
            t_rm_gift_item_cls rm_certify_cls;
            try
            {
                dt = new DataTable();
                rm_certify = new t_rm_gift_certificate();
                rm_certify_branch = new t_rm_gift_branch();
                rm_certify_cls = new t_rm_gift_item_cls();
                // With item class control on, the certificate is limited to the returned classes;
                // otherwise dt stays empty and a single "ALL" class row is written.
                if (GParam.pos_Gift_exctrl_itemcls) //控制商品类别
                {
                    dt = _certificatebll.GetSysGiftItemCls();
                }
                List_rand_code = new List<string>();
                foreach (string item in OperBll.dicGift.Keys)
                {
                    for (int i = 0; i < OperBll.dicGift[item]; i++)
                    {
                        string randcode;
                        // getRandCode checks codes already stored, and this loop also rejects
                        // codes handed out earlier in this same call, since those are not saved
                        // yet.
                        do
                        {
                            randcode = getRandCode("获取5位礼券随机码");
                        } while (List_rand_code.Exists(delegate(string code) { return code.Equals(randcode); }));

                        List_rand_code.Add(randcode);
                        rm_certify = new t_rm_gift_certificate();
                        rm_certify.giftcert_no = randcode;
                        rm_certify.gift_type = "0"; //购物赠送禮券
                        rm_certify.gift_money = item.TryDec(); //1次购物送一张礼券
                        rm_certify.status = "1";
                        rm_certify.begin_date = DateTime.Now;
                        // The certificate is valid from now until pos_Gift_use_days days later.
                        rm_certify.end_date = DateTime.Now.AddDays(GParam.pos_Gift_use_days);
                        rm_certify.oper_id = GSale.CashierNo;
                        rm_certify.oper_date = DateTime.Now;
                        rm_certify.send_branch = GSale.StoreNo; //发行门店
                        List_t_rm_gift_certificate.Add(rm_certify);
                        if (List_t_rm_gift_certificate.Count.Equals(0))
                            continue;
                        rm_certify_branch = new t_rm_gift_branch();
                        rm_certify_branch.Gift_no = randcode;
                        rm_certify_branch.Gift_flow = ""; //序号
                        rm_certify_branch.Gift_branch = GSale.StoreNo;
                        rm_certify_branch.Use_branch = GParam.pos_Gift_exctrl_branch ? GSale.StoreNo : "ALL";
                        //倘若系统配置为发行、兑换均限制在当前门店，那么branchcontrol也是Store级别的，branch_no当前门店
                        //反之，兑换均不限制门店，那么branchcontrol设置为ALL
                        List_t_rm_gift_branch.Add(rm_certify_branch);
                        if (dt == null || dt.Rows.Count < 1)
                        {
                            rm_certify_cls = new t_rm_gift_item_cls();
                            rm_certify_cls.Gift_no = randcode;
                            rm_certify_cls.Gift_flow = ""; //序号
                            rm_certify_cls.Gift_branch = GSale.StoreNo;
                            rm_certify_cls.Item_clsno = "ALL";
                            List_t_rm_gift_item_cls.Add(rm_certify_cls);
                        }
                        else
                        {
                            // One class row is added per configured class row, so three classes
                            // give three rows for each certificate.
                            foreach (DataRow dr in dt.Rows)
                            {
                                rm_certify_cls = new t_rm_gift_item_cls();
                                rm_certify_cls.Gift_no = randcode;
                                rm_certify_cls.Gift_flow = ""; //序号
                                rm_certify_cls.Gift_branch = GSale.StoreNo;
                                rm_certify_cls.Item_clsno = dr["item_clsno"].TryStr();
                                List_t_rm_gift_item_cls.Add(rm_certify_cls);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the original message is kept in the new exception.
                throw new Exception("构造促销买满赠券相关模型出错：" + ex.Message);
            }
        }

        /// <summary>
        /// 获取5位随机码
        /// </summary>
        /// <param name="RandCode"></param>
        /// <returns></returns>
        private string getRandCode(string RandCode)
        {
            // Builds a five-digit code from five cryptographic random bytes, one digit per byte by
            // taking the byte modulo 10. For example, bytes 37, 200, 9, 255 and 128 give "70958".
            // The argument's value is never read; it is overwritten.
            try
            {
                byte[] bytes = new byte[5];
                using (var rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(bytes);
                }
                int digit1 = bytes[0] % 10;
                int digit2 = bytes[1] % 10;
                int digit3 = bytes[2] % 10;
                int digit4 = bytes[3] % 10;
                int digit5 = bytes[4] % 10;
                RandCode = digit1.ToString("D") + digit2.ToString("D") + digit3.ToString("D") +
                           digit4.ToString("D") + digit5.ToString("D");
                // A code that already exists in storage is drawn again by recursion, so every
                // returned code is one that was not found in storage. There are only 100000
                // possible codes.
                if (_certificatebll.IsExistGiftRandCode(RandCode.Trim())) //验证是否有重复礼卷 
                {
                    RandCode = getRandCode(RandCode); //递归 保证礼券的唯一性
                }
                return RandCode;
            }
            catch (Exception ex)
            {
                // Errors from the random source or the existence check are rethrown with only
                // their message kept.
                throw new Exception("递归获取礼券随机码出错：" + ex.Message);
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
