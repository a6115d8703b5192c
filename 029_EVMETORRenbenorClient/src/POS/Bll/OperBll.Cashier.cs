/*
 * Checks an item line before it goes on the sale (coupon lookup, zero price, stock, bundle setup)
 * and runs cashier function keys: preparation notes, loading an online order, starting a return,
 * setting a ranking number and opening the cash drawer. Every method works on the shared main form
 * in _frmMain, reading and changing its sale list, position state and sale way, with helpers such
 * as _itemBll and _lostSaveBll. Many branches depend on global settings and on
 * GConn.IsConnectServer. Offline, the coupon lookup finds nothing, stock checks pass, the
 * online-order key refuses to run, and a return skips the reason and receipt prompts. FunKeyRet
 * must create RetInfo before ReturnByOrder fills it and adds return lines, and only then is the
 * sale way switched to return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    /// <summary>
    /// 收银操作
    /// </summary>
    public partial class OperBll : IDisposable
    {
        /// <summary>
        /// 获取券(Ticket) 商品
        /// </summary>
        /// <param name="saleflowData">发券表</param>
        /// <param name="itemInfo">输入的券号</param>
        /// <param name="certNo"></param>
        /// <returns></returns>
        private Dictionary<string, object> GetCouponItemInfo(List<t_rm_saleflow> saleflowData, string itemInfo, ref string certNo)
        {
            // The result has three forms: null when the coupon is already used in this sale or an
            // exception occurs; an empty dictionary when offline or when no single certificate or
            // gift item matches; otherwise "ItemNo" and "Qty" from the matching gift item.
            try
            {
                PayBll payBll = new PayBll();
                Dictionary<string, object> dic = new Dictionary<string, object>();
                // A number already stored as CertNo on any line of the current sale is refused, so
                // one coupon cannot be redeemed twice in the same sale.
                var verificationSalveFlow = saleflowData.ToList().Where(item => item.CertNo == itemInfo).ToList();
                if (verificationSalveFlow.Count > 0)
                {
                    MsgBox.Show("该券已经被使用，请勿重复！");
                    return null;
                }
                if (GConn.IsConnectServer)
                {
                    List<string> lst = new List<string>();
                    lst.Add(itemInfo);
                    var lstObj = payBll.GettGiftCertificate(lst);
                    // Only certificates whose status is "3" and whose number equals the typed text
                    // count. The filter is lazy and runs at the ToList below.
                    var lstCert = lstObj.Where(cert => cert.status.Equals("3") && cert.giftcert_no.Equals(itemInfo));
                    if (lstCert != null)
                    {
                        List<t_rm_gift_certificate> lstCertInfo = lstCert.ToList();
                        // Exactly one certificate must match. Zero or several leave the dictionary
                        // empty and certNo unchanged.
                        if (lstCertInfo.Count == 1)
                        {
                            // certNo is set before the gift item lookup, so it can be filled even
                            // when the returned dictionary stays empty.
                            certNo = itemInfo;
                            string gifType = lstCertInfo[0].gift_type;
                            var lstItem = payBll.GettGiftItem();
                            // The certificate's gift_type is matched against gift_cls_no across
                            // the whole gift item list, and again only a single match fills the
                            // result. For example, two gift items in the same class give an empty
                            // dictionary.
                            var lstItemNo = lstItem.Where(itemCls => itemCls.gift_cls_no.Equals(gifType));
                            List<t_rm_gift_item> lstItemInfo = lstItemNo.ToList();
                            if (lstItemInfo.Count == 1)
                            {
                                dic.Add("ItemNo", lstItemInfo[0].item_no);
                                dic.Add("Qty", lstItemInfo[0].item_qty);
                            }
                        }
                    }
                }
                return dic;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as null, the same result as a duplicate
                // coupon.
                Logger.Instance.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 检查商品是允许零售
        /// </summary>
        /// <param name="saleflow"></param>
        /// <param name="allowZero">是否允许零售</param>
        /// <returns></returns>
        private int CheckSalePriceZero(t_rm_saleflow saleflow, bool allowZero)
        {
            // Returns 0 to accept the line and -1 to reject it. A positive price passes straight
            // through without any prompt, and allowZero is then not consulted.
            if (saleflow.sale_price <= 0)
            {
                _retMsg = string.Format("商品[{0}]价格为0，请输入价格。", saleflow.item_name);
                _frmMain.ShowMessage(_retMsg);

                FrmInputPrice frm = new FrmInputPrice();
                DialogResult dlgResult = frm.ShowDialog();
                if (dlgResult != DialogResult.OK)
                {
                    return -1;
                }
                // The typed price is clamped at zero. For example, entering -5 becomes 0 and then
                // falls under the zero-price rules below.
                saleflow.sale_price = frm.RetPrice;
                if (saleflow.sale_price <= 0)
                {
                    saleflow.sale_price = 0;
                }
                // The VIP and source prices are set to the typed price, so later discount or
                // preference amounts are measured from it.
                saleflow.vip_price = saleflow.sale_price;
                saleflow.source_price = saleflow.sale_price;
                decimal minPrice = _itemBll.GetItemMinPrice(saleflow.item_no);//获取最低售价限价
                // A minimum price of 0 means no limit. With a minimum of 3.00, a typed 2.50 is
                // refused, and a clamped 0 is also refused here before the zero-price rules are
                // reached.
                if (minPrice > 0 && minPrice > saleflow.sale_price)
                {
                    _retMsg = string.Format("商品{0}价格不能低于最低限价:{1:N2}", saleflow.item_no, minPrice);
                    _frmMain.ShowMessage(_retMsg);
                    _frmMain.ClearInput();
                    MsgBox.Show(_retMsg);
                    return -1;
                }
                _frmMain.ShowMessage("");
                if (saleflow.sale_price == 0)
                {
                    // A zero price needs both the caller's allowZero and the global
                    // IsSaleZeroPrice setting. If either is false, the line is rejected without
                    // asking.
                    if (!allowZero || !GParam.IsSaleZeroPrice)
                    {
                        _retMsg = "当前系统不允许销售单价为零的商品！";
                        _frmMain.ShowMessage(_retMsg);
                        _frmMain.ClearInput();
                        return -1;
                    }
                    // IsSaleZeroPrice is already known to be true at this point, so the cashier is
                    // always asked to confirm a zero-priced sale.
                    if (GParam.IsSaleZeroPrice)
                    {
                        _retMsg = "当前商品售价是零,是否允许销售?";
                        if (MsgBox.ShowYesNo(_retMsg) != DialogResult.Yes)
                        {
                            _retMsg = "取消商品！";
                            _frmMain.ShowMessage(_retMsg);
                            _frmMain.ClearInput();
                            return -1;
                        }

                        _retMsg = "商品更改价格成功！";
                        _frmMain.ShowMessage(_retMsg);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 检查库存
        /// </summary>
        /// <param name="countQty"></param>
        /// <param name="saleflow"></param>
        /// <returns></returns>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow, List<t_rm_saleflow> lstSaleflow)
        {
            // stock_num is refreshed on every call, before the return and offline exits, so the
            // line carries current store stock even when no check follows.
            saleflow.stock_num = _itemBll.GetItemStockQty(GSale.StoreNo, saleflow.item_no);
            // Returns and offline sales are never stock-limited.
            if (_frmMain.CurSaleWay == PosSaleWay.Sale_Return)
            {
                return true;
            }
            if (!GConn.IsConnectServer)//离线不控制库存
            {
                return true;
            }
            if (GParam.IsNonStockAlert || GParam.IsNonStockSale == false)//负库存提醒或不允许负库存销售，才判断销售数量是否大于库存数量
            {
                string msg = string.Empty;
                bool qtyIsOut = false;
                decimal oStockQty = 0;
                // Lines with MainItem set skip every stock check.
                if (string.IsNullOrEmpty(saleflow.MainItem))
                {
                    //不是捆绑商品，判断库存
                    if (saleflow.combine_sta != 1 && saleflow.item_stock == "0")
                    {
                        oStockQty = saleflow.stock_num;
                        qtyIsOut = oStockQty < countQty;
                        if (GParam.IsNonStockSale == false)
                        {
                            if (qtyIsOut)
                            {
                                msg = string.Format("商品[{0}]的库存为[{1}],不允许销售！", saleflow.item_no, oStockQty);
                                MsgBox.Show(msg);
                                return false;
                            }
                        }
                        if (GParam.IsNonStockAlert)
                        {
                            if (qtyIsOut)
                            {
                                msg = string.Format("商品[{0}]的库存为[{1}],是否允许销售！", saleflow.item_no, oStockQty);
                                if (MsgBox.ShowYesNo(msg) == System.Windows.Forms.DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else if (GParam.IsNonStockSale == false)//判断成份库存
                    {
                        // Otherwise, when negative sales are disallowed, component stock is
                        // checked instead. Any component at or below zero blocks the sale, and all
                        // such components are listed in one message with one line each. A null
                        // table lets the sale through.
                        DataTable dtStockQty = _itemBll.GetChildItemStockQty(GSale.StoreNo, saleflow.item_no);
                        if (dtStockQty != null)
                        {
                            DataRow[] rows = dtStockQty.Select(" stock_qty <=0 ");
                            if (rows.Length > 0)
                            {
                                msg = string.Empty;
                                for (int i = 0; i < rows.Length; i++)
                                {
                                    var stock_qty = SIString.TryDec(rows[i]["stock_qty"].ToString());
                                    msg += string.Format("商品[{0}]的成份商品[{1}]库存为[{2}],不允许销售！", saleflow.item_no, rows[i]["child_item_no"].ToString().Trim(), stock_qty.ToString("N2"));
                                    if (i < rows.Length - 1)
                                    {
                                        msg += Environment.NewLine;
                                    }
                                }
                                MsgBox.Show(msg);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 检查商品组合
        /// </summary>
        /// <param name="saleflow">销售单行信息</param>
        /// <returns></returns>
        private bool CheckItemCombine(t_rm_saleflow saleflow)
        {
            //组合商品，检查是否设置组合关系
            if (saleflow.combine_sta == 1)//组合
            {
                // Only combined lines (combine_sta 1) are checked, and they must have component
                // items set up according to _itemBll.ItemCombine. Every other line passes.
                if (!_itemBll.ItemCombine(saleflow.item_no))
                {
                    string msg = string.Format("货号为[{0}]的捆绑商品未设置成份商品，不允许销售！", saleflow.item_no);
                    MsgBox.Show(msg);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Works on the currently selected line. If it already has a preparation note, answering No
        /// keeps the note and stops. Answering Yes removes the note's price add-on, then clears the
        /// note and offers a new choice.
        /// </summary>
        public void FunKeyMake()//做法
        {
            _frmMain.ShowMessage("做法操作!");
            if (_frmMain.PosState == PosOpState.Sale && _frmMain.CurSaleWay == PosSaleWay.Sale_Return)
            {
                _frmMain.ShowMessage("退货不需要选择做法!");
                return;
            }
            t_rm_saleflow drv = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            if (drv == null)
            {
                _frmMain.ShowMessage("请先选择商品!");
                return;
            }
            //做法取消
            if (!string.IsNullOrEmpty(drv.memo))
            {
                if (MsgBox.ShowYesNo("当前商品已存在做法，是否取消？") == DialogResult.Yes)
                {
                    // Reversing the add-on restores the price. For example, 12.00 with a 2.00
                    // add-on goes back to 10.00, and sale_money is recomputed from the current
                    // quantity.
                    if (drv.maf_add_price != 0)
                    {
                        drv.memo = string.Empty;
                        drv.maf_price_memo = string.Empty;
                        drv.sale_price = drv.sale_price - drv.maf_add_price;
                        drv.sale_money = drv.sale_price * drv.sale_qnty;
                        drv.maf_add_price = 0;
                    }
                    _frmMain.GvSaleFlow.Refresh();
                }
                else
                {
                    return;
                }
            }


            //选择做法
            drv.memo = string.Empty;
            // The memo has already been cleared, so cancelling this dialog leaves the line with no
            // preparation note.
            FrmPractices frm = new FrmPractices();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                drv.memo = frm.KitchenPractices;
                // A price add-on is asked for only when IsMafPrice is on and a non-empty note was
                // chosen. A nonzero add-on is added to sale_price and the original price is
                // recorded in maf_price_memo. For example, 10.00 plus 2.00 gives 12.00, and with
                // quantity 3 sale_money becomes 36.00.
                if (GParam.IsMafPrice)
                {
                    //输入做法加价
                    if (frm.KitchenPractices != null && frm.KitchenPractices != string.Empty)
                    {
                        FrmInputAddPrice frmAddPrice = new FrmInputAddPrice(drv);
                        if (frmAddPrice.ShowDialog() == DialogResult.OK)
                        {
                            if (frmAddPrice.AddPrice != 0)
                            {
                                drv.maf_add_price = frmAddPrice.AddPrice;
                                drv.maf_price_memo = "原售价：" + drv.sale_price.ToString("f2") + "元，做法加价：" + drv.maf_add_price.ToString("f2") + "元";
                                drv.sale_price += drv.maf_add_price;
                                drv.sale_money = drv.sale_price * drv.sale_qnty;
                            }
                        }
                    }
                }
                _frmMain.GvSaleFlow.Refresh();
            }
            else
            {
                _frmMain.ShowMessage("取消做法操作!");
            }
        }
        /// <summary>
        /// 微订单
        /// </summary>
        /// <returns></returns>
        public bool FunKeyWdd()
        {
            // Loading an online order needs the server and is refused while in return mode.
            if (!GConn.IsConnectServer)
            {
                MsgBox.Show("断网情况下，不能查询微订单!");
                return false;
            }
            if (_frmMain.CurSaleWay == PosSaleWay.Sale_Return)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            FrmWdd frm = new FrmWdd();
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                return false;
            }
            string sheetNo = frm.SheetNo;
            decimal totalPrice = 0;
            WddBll wddBll = new WddBll();
            // Each order row is resolved to an item with the order's price, and sale_money is
            // price times quantity. For example, rows of 3×5.00 and 1×8.00 give a totalPrice of
            // 23.00. If any item is missing, the method stops before anything is added to the sale
            // list.
            DataTable dt = wddBll.GetWddSaleRow(GSale.BranchNo, sheetNo);
            List<t_rm_saleflow> wddItems = new List<t_rm_saleflow>();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    t_rm_saleflow item = _itemBll.GetItemInfo(GSale.BranchNo, SIString.TryStr(row["item_no"]), SIString.TryDec(row["real_qty"]), GParam.IsShowItemFullName);
                    if (item != null)
                    {
                        //销售单行信息重新赋值
                        item.sale_price = SIString.TryDec(row["price"]);
                        item.sale_money = SIString.TryDec(row["price"]) * item.sale_qnty;
                        totalPrice += item.sale_money;
                        wddItems.Add(item);
                    }
                    else
                    {
                        _frmMain.ShowMessage("订单商品[" + SIString.TryStr(row["item_no"]) + "]不存在，调出订单失败！");
                        return false;
                    }
                }
            }
            // Lines are added only after every row has resolved, so the sale list never holds part
            // of an order.
            foreach (t_rm_saleflow wddItem in wddItems)
            {
                _frmMain.ListSaleFlow.Add(wddItem);
            }
            _frmMain.WddCusName = frm.WddCusName;
            _frmMain.WddCusTel = frm.WddCusTel;
            _frmMain.WddCusAddr = frm.WddCusAddr;
            bool isPaied = false;
            //获取微订单是否支付
            if (!string.IsNullOrEmpty(GPAR2.wx_pay_url) && !string.IsNullOrEmpty(GPAR2.wx_pay_appid) && !string.IsNullOrEmpty(GPAR2.wx_pay_appsecret) && !string.IsNullOrEmpty(GPAR2.wx_pay_parentid)
                && !string.IsNullOrEmpty(GPAR2.wx_pay_signkey) && !string.IsNullOrEmpty(GPAR2.wx_pay_partnerkey))
            {
                isPaied = WxOrderIsPay(frm.WxShopID, frm.WxOpenID, frm.SheetNo);
            }
            if (isPaied)
            {
                _frmMain.GeneralRefresh();//刷新屏幕显示信息
                MsgBox.Show("此微订单已支付！");
                if (!string.IsNullOrEmpty(_frmMain.WddCusAddr))
                {
                    MsgBox.Show("此微订单需要外送！");
                }
                PayBll payBll = new PayBll();
                // For a paid order, the "WXZ" payment way is looked up. If it is found, the sale
                // is settled through FrmPay for totalPrice with PaiedByWx set only for that call,
                // and the sale state is then reset. If it is not found, the lines stay on the sale
                // unpaid.
                t_bd_payment_info payWay = payBll.GetPayWayInfo("WXZ");
                if (payWay != null)
                {
                    _frmMain.PaiedByWx = true;
                    _frmMain.SetPosState(PosOpState.Pay);
                    FrmPay frmPay = new FrmPay(_frmMain, true);
                    frmPay.PayAmt(payWay, totalPrice);
                    _frmMain.PaiedByWx = false;
                    _frmMain.ResetSaleState(false, false);
                }
            }
            else
            {
                _frmMain.GeneralRefresh();//刷新屏幕显示信息
                if (!string.IsNullOrEmpty(_frmMain.WddCusAddr))
                {
                    MsgBox.Show("此微订单需要外送！");
                }
            }
            _frmMain.ShowMessage("调出微订单成功");

            //不管微订单是否已支付，都更改微订单标志（以免被二次结算）
            wddBll.UpdateWddInfo(GSale.BranchNo, sheetNo);

            return true;
        }
        /// <summary>
        /// 获取微信订单信息，判断微信订单是否已支付
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="openId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool WxOrderIsPay(string shopId, string openId, string orderNo)
        {
            // Returns true only when the response parses and Data.trade_state equals "0". A
            // timeout, HTTP error or bad JSON is logged and yields false, so the caller treats the
            // order as unpaid.
            bool isPayed = false;
            try
            {
                //获取微信订单是否付款
                string requestUrl = string.Format("{0}?opration=getpaylog&shopid={1}&branchno={2}&openid={3}&orderno={4}", GPAR2.wx_pay_url, shopId, GSale.BranchNo, openId, orderNo);
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(requestUrl);
                // Timeout is 6000 ms.
                webRequest.Timeout = 6000;
                webRequest.ContentType = "application/json; charset=utf-8";
                webRequest.Method = "GET";
                string content;
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    content = reader.ReadToEnd();
                }
                ReturnData entity = Newtonsoft.Json.JsonConvert.DeserializeObject<ReturnData>(content);
                if (entity != null && entity.Data != null && !string.IsNullOrEmpty(entity.Data.trade_state) && entity.Data.trade_state == "0")
                {
                    isPayed = true;
                }
            }
            catch (Exception ex)
            {
                GLog.WriteErrorLog("获取微信订单是否付款时出错：" + ex.Message);
            }
            return isPayed;
        }
        /// <summary>
        /// 退货
        /// </summary>
        /// <returns></returns>
        public bool FunKeyRet()
        {
            // Flow: check the state and that the sale list is empty, check the return grant,
            // toggle back if already in return mode, create RetInfo, optionally ask for a reason
            // and a source receipt, then switch to return mode and log the action.
            SaleBillBll saleBillBll = new SaleBillBll();
            VipBll vipBll = new VipBll();
            _frmMain.ShowMessage("退货开始！");
            GLog.WriteLocalOperLog("退货开始！");

            if (_frmMain.PosState != PosOpState.Sale && _frmMain.CurSaleWay != PosSaleWay.Sale_Normal)
            {
                _frmMain.ShowMessage("当前状态，退货键无效!");
                return false;
            }
            // A return cannot start while items are on the sale, because return lines are added to
            // the same list.
            if (_frmMain.BindingSaleFlow.Count > 0)
            {
                _frmMain.ShowMessage("当前已有商品销售，不能退货");
                return false;
            }
            _frmMain.ClearInput();

            //判断是否有退货的权限
            t_sys_operator grantOper = GSale.Operator.Clone() as t_sys_operator;
            // The clone is passed by ref, and the operator it holds after the check supplies the
            // id written to the log at the end.
            if (!GFunc.PosCheckGrant(ref grantOper, PosGrant.SaleRet))
            {
                _frmMain.ShowMessage("退货取消！");
                return false;
            }

            //退货状态
            if (_frmMain.PosState == PosOpState.Sale && _frmMain.CurSaleWay == PosSaleWay.Sale_Return)
            {
                // Pressing the key in return mode acts as a toggle. Yes resets to normal sale, and
                // either answer returns false, so no new return starts.
                if (MsgBox.ShowYesNo("当前状态为退货状态，是否返回至销售状态？") == DialogResult.Yes)
                {
                    _frmMain.ResetSaleState(false, false);
                    return false;
                }
                return false;
            }

            // A fresh RetInfo is set before any prompt, so cancelling a later prompt leaves this
            // new, partly filled RetInfo in place.
            _frmMain.SetRetInfo(new t_rm_ret_info());//创建并设置退货信息
            if (GConn.IsConnectServer && GParam.IsNoDiaplayRetMemo == false)
            {
                //输入退款原因
                FrmReturnMemo frmMemo = new FrmReturnMemo();
                frmMemo.ShowDialog();
                if (frmMemo.IsCancel)
                {
                    _frmMain.ShowMessage("取消退货！");
                    return false;
                }
                _frmMain.RetInfo.ReturnMemo = frmMemo.RetMemo;
                _frmMain.RetInfo.ReturnPayWay = frmMemo.RetPayWay;
            }
            
            string cardId = string.Empty;
            string sale_id = string.Empty;
            // A return by receipt is possible only online with the reason prompt enabled.
            // Otherwise the flow goes straight to return mode with an empty cardId.
            // MustReturnByOrder makes the receipt mandatory, and without it the cashier chooses.
            if (GConn.IsConnectServer && GParam.IsNoDiaplayRetMemo == false)
            {
                //是否允许非按单退货
                if (GParam.MustReturnByOrder)
                {
                    if (!this.ReturnByOrder(out cardId, out sale_id))
                    {
                        return false;
                    }
                }
                else
                {
                    //是否按单退货
                    DialogResult dlg = MsgBox.ShowYesNo("是否按单退货？");
                    if (dlg == DialogResult.Yes)
                    {
                        if (!this.ReturnByOrder(out cardId, out sale_id))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        _frmMain.RetInfo.IsReturnBySheet = false;
                    }
                }
            }
            // The log records "RET" with the member card taken from the original sale, if any.
            _frmMain.SetSaleWay(PosSaleWay.Sale_Return);
            GLog.WritePosOperLog("RET", false, string.Empty, 0, 0, cardId, string.Empty, "退货：" + grantOper.oper_id, grantOper.oper_id);
            return true;
        }
        /// <summary>
        /// 输入退货信息退货
        /// </summary>
        /// <returns></returns>
        private bool ReturnByOrder(out string cardId, out string sale_id)
        {
            // The out values start empty and are filled only from the loaded sale.
            cardId = string.Empty;
            sale_id = string.Empty;
            SaleBillBll saleBillBll = new SaleBillBll();
            VipBll vipBll = new VipBll();
            //输入原流水账、退货小票号
            FrmInputRetFlowNo frmRetFlow = new FrmInputRetFlowNo();
            frmRetFlow.ShowDialog();
            if (frmRetFlow.IsCancel)
            {
                _frmMain.ShowMessage("取消退货！");
                return false;
            }
            // Member state is cleared before the original sale is loaded, so an earlier member
            // does not carry over. It is set again below from the sale's card_id.
            _frmMain.SetVipSaleState(false, new t_rm_vip_info());
            _frmMain.SetScreenForVip();
            string retFlowNo = frmRetFlow.RetFlowNo.Trim();
            string rdmNo = frmRetFlow.RdmNo.Trim();

            _frmMain.RetInfo.RdmNo = string.Empty;
            _frmMain.RetInfo.IsReturnBySheet = true;
            _frmMain.RetInfo.ReturnSrcFlowNo = retFlowNo;
            _frmMain.RetInfo.RdmNo = rdmNo;
            // All three queries use the store and the source flow number. SaleDt drives the rest
            // of the method, and an empty SaleDt means everything was already returned.
            _frmMain.RetInfo.SaleDt = saleBillBll.GetReteSaleFlowData(GSale.StoreNo, retFlowNo);
            _frmMain.RetInfo.PayDt = saleBillBll.GetSaleFlowInfo(GSale.StoreNo, retFlowNo);
            _frmMain.RetInfo.PayWayDt = saleBillBll.GetPayDateTable(GSale.StoreNo, retFlowNo);
            if (_frmMain.RetInfo.SaleDt.Rows.Count > 0)
            {
                cardId = SIString.TryStr(_frmMain.RetInfo.SaleDt.Rows[0]["card_id"]).Trim();
                sale_id = SIString.TryStr(_frmMain.RetInfo.SaleDt.Rows[0]["sale_man"]).Trim();
            }
            if (_frmMain.RetInfo.SaleDt.Rows.Count == 0)
            {
                MsgBox.Show(string.Format("销售单[{0}]的商品已全部退货，不允许再退货!", string.IsNullOrEmpty(rdmNo) ? retFlowNo : rdmNo));
                _frmMain.ShowMessage(string.Format("销售单[{0}]的商品已全部退货，不允许再退货!", string.IsNullOrEmpty(rdmNo) ? retFlowNo : rdmNo));
                return false;
            }
            // A gift certificate on the original sale only produces a warning and does not block
            // the return.
            DataTable dt = saleBillBll.CheckSaleBillCertificate(retFlowNo);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                MsgBox.Show(@"原单有送【" + row["pro_des"] + "】，数量【" + row["sale_qty"] + "】,如需退购物券，请收回购物券！");
            }

            // Return lines are added only when IsRiOpenWindow is set. Otherwise RetInfo holds the
            // source data and the sale list stays empty.
            if (GParam.IsRiOpenWindow)//是否显示退货窗口
            {
                FrmReturnItem frmRetItem = new FrmReturnItem(_frmMain.RetInfo.SaleDt);
                frmRetItem.ShowDialog();
                if (frmRetItem.IsCancel)
                {
                    _frmMain.ShowMessage("取消退款操作！");
                    _frmMain.ResetSaleState(false, false);//退货取消时，重置销售状态，到销售模式
                    return false;
                }

                foreach (DataRow row in frmRetItem.RetDt.Rows)
                {
                    // Rows whose item cannot be found are skipped without any message.
                    t_rm_saleflow item = _itemBll.GetItemInfo(GSale.BranchNo, SIString.TryStr(row["item_no"]), 1, GParam.IsShowItemFullName);
                    if (item != null)
                    {
                        item.source_price = SIString.TryDec(row["source_price"]);
                        item.sale_price = SIString.TryDec(row["sale_price"]);
                        // Quantities are negated so return lines carry negative values. For
                        // example, returning 2 at 5.00 with a source price of 6.00 gives quantity
                        // -2, sale_money -10.00 and pref_amt -2×(6.00-5.00) = -2.00.
                        item.sale_qnty = -SIString.TryDec(row["sale_qnty"]);
                        item.sale_money = item.sale_qnty * item.sale_price;
                        // Rows whose sell_way text is 赠送 become "C" and all others become "B".
                        item.sell_way = SIString.TryStr(row["sell_way"]).Trim() == "赠送" ? "C" : "B";
                        item.oper_id = GSale.CashierNo;
                        item.sale_man = SIString.TryStr(row["sale_man"]);
                        item.shift_no = SIString.TryDec(row["shift_no"]);
                        item.spec_flag = SIString.TryStr(row["spec_flag"]);
                        item.pref_amt = item.sale_qnty * (item.source_price - item.sale_price);
                        item.in_price = SIString.TryDec(row["in_price"]);
                        item.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
                        item.plan_no = SIString.TryStr(row["plan_no"]);
                        // flow_id numbers lines from 1 in the order they are added.
                        item.flow_id = _frmMain.BindingSaleFlow.Count + 1;
                        // sale_id is overwritten by each row, so the last row's salesperson is the
                        // one loaded below.
                        sale_id = item.sale_man;
                        _frmMain.BindingSaleFlow.Add(item);
                    }
                }
                _frmMain.SacAmt = frmRetItem.RetSacAmt;
            }
            //设置会员状态
            t_rm_vip_info vipInfo;
            // Member state is restored only when the original sale had a card and the member
            // lookup succeeds.
            if (cardId != string.Empty)
            {
                vipInfo = vipBll.GetVipInfo(cardId);
                if (vipInfo != null)
                {
                    _frmMain.SetVipSaleState(true, vipInfo);
                    _frmMain.SetScreenForVip();
                }
            }
            if (sale_id != "")
            {
                SaleManBll saleManBll1 = new SaleManBll();
                GSale.SaleMan = saleManBll1.GetSaleManInfo(sale_id.Trim(), GSale.StoreNo);
                _frmMain.SetScreenForSaleMan();
            }
            _frmMain.GeneralRefresh();//刷新屏幕显示信息
            // The current lines and member info, if a member is active, are saved to the temporary
            // store after the return lines are loaded.
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
            return true;
        }

        public void FunKeyRankingNo()//牌号操作
        {
            _frmMain.ShowMessage("牌号操作!");

            // Ranking numbers work only when IsPosRankingNo is on, and never in return mode.
            if (GParam.IsPosRankingNo == false)
            {
                _frmMain.ShowMessage("当前收银设置没有启用牌号功能。");
                return;
            }

            if (_frmMain.PosState == PosOpState.Sale && _frmMain.CurSaleWay == PosSaleWay.Sale_Return)
            {
                _frmMain.ShowMessage("退货不需要选择牌号!");
                return;
            }

            if (string.IsNullOrEmpty(_frmMain.lblRankingNo.Text.Trim()) == false)
            {
                if (MsgBox.ShowYesNo("确定要取消当前牌号吗?") != DialogResult.Yes)
                {
                    return;
                }
            }
            // The label is cleared before the dialog, so cancelling after agreeing to drop the old
            // number leaves no number set.
            _frmMain.lblRankingNo.Text = string.Empty;

            FrmInputRankingNo frm = new FrmInputRankingNo();
            frm.StartPosition = FormStartPosition.CenterScreen;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _frmMain.lblRankingNo.Text = frm.RankingNo;

                // The chosen number is stamped on every line already on the sale. Lines added
                // afterwards are not updated here.
                _frmMain.ListSaleFlow.ToList().ForEach(p => { p.ranking_no = frm.RankingNo; });
            }
            else
            {
                _frmMain.ShowMessage("取消牌号操作!");
            }
        }
        /// <summary>
        /// 打开钱箱
        /// </summary>
        /// <returns></returns>
        public bool FunKeyOpd()//开钱箱
        {
            _frmMain.ShowMessage("开钱箱...");
            //判断是否有开钱箱的权限
            t_sys_operator grantOper = GSale.Operator.Clone() as t_sys_operator;
            // The drawer opens only after the grant check for OpenCashier succeeds, and
            // GDevice.OpenCash receives the cashier number.
            if (!GFunc.PosCheckGrant(ref grantOper, PosGrant.OpenCashier))
            {
                _frmMain.ShowMessage("开钱箱取消！");
                return false;
            }
            GDevice.OpenCash(GSale.CashierNo);
            return true;
        }
    }
}
