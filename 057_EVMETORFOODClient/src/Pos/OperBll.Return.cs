/*
 * Runs the cashier-key checks and actions used around a sale or a return: it prompts for a price
 * on unpriced items, checks stock, bundles and mix ratios, merges duplicate sale lines, sends
 * output to the pole display, opens item and bill lookup, starts a return, and applies purchase
 * promotions. Most checks show a message and return false or -1 when they fail, so the caller must
 * stop adding the item. Several checks also change the passed saleflow in place. Return setup
 * fills _frmMain.RetInfo and BindingSaleFlow before it switches the sale way. Promotion evaluation
 * reads the shared static plan lists and reloads them only under WCF or when the main form's
 * IsReRead flag is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Promote;
using EVMETOR.FOOD.VIP;
using EVMETOR.FOOD.Client.Pos;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 操作类 control 负责处理收银机前端程序上的所有操作，包括销售、查询、退货等
    /// </summary>
    public partial class OperBll : IDisposable
    {        
        /// <summary>
        /// Returns 0 when the item may be sold and -1 when the cashier cancels or the price is
        /// rejected. A line already priced above zero returns 0 with no prompt. For a price of zero
        /// or less it asks for a price, then copies that price into source_price and into each VIP
        /// price that is still zero or less, so member pricing never falls back to zero.
        /// </summary>
        private int CheckSalePriceZero(t_rm_saleflow saleflow, bool allowZero)
        {
            if (saleflow.sale_price <= 0)
            {
                _retMsg = string.Format("商品[{0}]价格为0，请输入价格。", saleflow.item_name);
                _frmMain.ShowMessage(_retMsg);
                // Hides the on-screen key form, if it is showing, before the modal price dialog
                // opens.
                if ((_frmMain.FrmAbcKey != null) && _frmMain.FrmAbcKey.Visible)
                {
                    _frmMain.FrmAbcKey.Visible = false;
                }
                FrmInputPrice prc = new FrmInputPrice();
                prc.ShowDialog();
                if (prc.IsCancel)
                {
                    _frmMain.ClearInput();
                    return -1;
                }
                saleflow.sale_price = prc.RetPrice;
                // A negative entry is clamped to 0, which then goes through the zero-price rules
                // below instead of selling at a negative price.
                if (saleflow.sale_price <= 0)
                {
                    saleflow.sale_price = 0;
                }
                if (saleflow.vip_price <= 0)
                {
                    saleflow.vip_price = saleflow.sale_price;
                }
                if (saleflow.vip_price2 <= 0)
                {
                    saleflow.vip_price2 = saleflow.sale_price;
                }
                if (saleflow.vip_price3 <= 0)
                {
                    saleflow.vip_price3 = saleflow.sale_price;
                }
                if (saleflow.vip_price4 <= 0)
                {
                    saleflow.vip_price4 = saleflow.sale_price;
                }
                if (saleflow.vip_price5 <= 0)
                {
                    saleflow.vip_price5 = saleflow.sale_price;
                }
                saleflow.source_price = saleflow.sale_price;

                // The minimum price applies only when the item's limit is above 0. For example, a
                // limit of 5.00 and an entered price of 4.50 returns -1. The entered price has
                // already been written to saleflow at this point.
                decimal minPrice = _itemBll.GetItemMinPrice(saleflow.item_no);
                if ((minPrice > 0) && (minPrice > saleflow.sale_price))
                {
                    _retMsg = string.Format("商品{0}价格不能低于最低限价:{1:N2}", saleflow.item_no, minPrice);
                    _frmMain.ShowMessage(_retMsg);
                    _frmMain.ClearInput();
                    EVMETOR.Renbenor.Common.MsgBox.Show(_retMsg);
                    return -1;
                }
                _frmMain.ShowMessage("");

                // A zero price passes only when the caller allows it (allowZero) and
                // GParam.IsSaleZeroPrice is set, and even then only after the cashier answers Yes.
                if (saleflow.sale_price == 0)
                {
                    if (!allowZero || !GParam.IsSaleZeroPrice)
                    {
                        _retMsg = "当前系统不允许销售单价为零的商品！";
                        _frmMain.ShowMessage(_retMsg);
                        _frmMain.ClearInput();
                        return -1;
                    }
                    else
                    {
                        if (GParam.IsSaleZeroPrice)
                        {
                            _retMsg = "当前商品售价是零,是否允许销售?";
                            if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo(_retMsg) != System.Windows.Forms.DialogResult.Yes)
                            {
                                _retMsg = "取消商品！";
                                _frmMain.ShowMessage(_retMsg);
                                _frmMain.ClearInput();
                                return -1;
                            }
                            else
                            {
                                _retMsg = "商品更改价格成功！";
                                _frmMain.ShowMessage(_retMsg);
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 检查商品的库存数量是否与销售的数量相同
        /// </summary>
        /// <param name="countQty">需要销售的数量 </param>
        /// <param name="lstSaleflow">已经销售的商品</param>
        /// <returns></returns>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow, List<t_rm_saleflow> lstSaleflow)
        {
            // Stock is not checked when the register is offline or running under WCF; both cases
            // return true so the sale goes ahead.
            if (!GConn.IsConnectServer)
                return true;
            if (EVMETOR.FOOD.Common.AppInfo.EnableWCF)
                return true;

            string msg = string.Empty;
            bool canSale = false;
            decimal itemStockQty = 0;

            //非子礼品、非捆绑、库存校验
            if (string.IsNullOrEmpty(saleflow.MainItem) && saleflow.combine_sta == 0 && saleflow.item_stock == "0")
            {
                // Only lines that are not gift children (empty MainItem), not bundles (combine_sta
                // 0) and have item_stock "0" are looked up. Any other line leaves canSale false
                // and passes.
                itemStockQty = _itemBll.GetItemStockQty(GSale.StoreNo, saleflow.item_no);
                // canSale becomes true when stock is short: stock 3 with countQty 5 sets it, while
                // stock 5 with countQty 5 does not. The message text depends on whether selling
                // without stock is allowed and, if so, whether an alert is wanted.
                canSale = itemStockQty < countQty;
                if (!GParam.IsNonStockSale)
                    msg = string.Format("商品[{0}]的库存为[{1}],不允许销售！", saleflow.item_no, itemStockQty);
                else
                    if (GParam.IsNonStockAlert)
                        msg = string.Format("商品[{0}]的库存为[{1}],是否允许销售！", saleflow.item_no, itemStockQty);
            }

            // When stock is short and selling without stock is not allowed, the message blocks the
            // sale with false. When it is allowed, the alert setting alone decides whether a
            // Yes/No question appears, and No stops the sale.
            if (canSale)
            {
                if (!GParam.IsNonStockSale)
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show(msg);
                    return false;
                }
                else
                {
                    if (GParam.IsNonStockAlert)
                    {
                        if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo(msg) == DialogResult.No)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 显示销售灯的显示
        /// </summary>
        /// <param name="saleflow"></param>
        public void ShowPriceVIVA(t_rm_saleflow saleflow)
        {
            // Shows the line's unit price, or its amount when MoneyDispWay is set, on the display
            // reached through _frmMain.Father. A null saleflow shows zero, and only lines with
            // measure_flag 1 show a value; all others show 0.
            decimal dSalePrice = 0.00M;
            decimal dSaleMoney = 0.00M;

            if (saleflow != null)
            {
                dSalePrice = saleflow.measure_flag == 1 ? saleflow.sale_price : 0.00M;
                dSaleMoney = dSalePrice * saleflow.sale_qnty;
            }

            // Produces exactly six ASCII digits with two implied decimals. It takes the absolute
            // value, caps it at 9999.99, formats it as "##0.00", drops the dot and left-pads with
            // zeros. For example, 12.5 becomes "12.50", then "1250", then "001250"; 0 becomes
            // "0.00", then "000000".
            byte[] pricebuf = System.Text.ASCIIEncoding.ASCII.GetBytes(Math.Min(Math.Abs(GParam.MoneyDispWay ? dSaleMoney : dSalePrice), 9999.99M).ToString("##0.00").Replace(".", "").PadLeft(6, '0'));

            byte[] sendbuf;

            //显示灯测试部分
            if (_frmMain.Father != null)
            {
                sendbuf = new byte[13] { (byte)0x04, (byte)0x02, (byte)48, (byte)49, (byte)27, (byte)48, (byte)48, (byte)48, (byte)48, (byte)48, (byte)48, (byte)27, (byte)3 };
                // The six digits overwrite indexes 5 through 10 of the 13-byte frame, and the
                // frame is built and sent only when Father exists.
                pricebuf.CopyTo(sendbuf, (int)5);
                _frmMain.Father.SendData(sendbuf);
            }
        }

        /// <summary>
        /// Refuses a bundle item (combine_sta 1) with a message box when _itemBll.ItemCombine
        /// reports no components for it; every other item passes.
        /// </summary>
        private bool CheckItemCombine(t_rm_saleflow saleflow)
        {
            if (saleflow.combine_sta == 1)
            {
                if (!_itemBll.ItemCombine(saleflow.item_no))
                {
                    string msg = string.Format("货号为[{0}]的捆绑商品未设置成份商品，不允许销售！", saleflow.item_no);
                    EVMETOR.Renbenor.Common.MsgBox.Show(msg);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A mix-sale item (combine_staStr "A") needs component rows for the current branch whose
        /// item_qty values sum to exactly 100. For example, 60 and 40 pass, while 60 and 30, or no
        /// rows at all, are refused. Any other item passes.
        /// </summary>
        private bool CheckItemMixSale(t_rm_saleflow saleflow)
        {
            if (saleflow.combine_staStr == "A")
            {
                DataTable dt = _itemBll.GetItemElementQty(saleflow.item_no, AppInfo.BranchNo);
                if (dt.Rows.Count == 0)
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show(String.Format("货号为[{0}]的混售商品未设置成份商品，不允许销售！", saleflow.item_no));
                    return false;
                }
                else
                {
                    if (SIString.TryDec(dt.Compute("SUM(item_qty)", string.Empty)) != 100)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show(String.Format("混售商品[{0}]对应成分商品的比例之和不等于100%，不允许销售！", saleflow.item_no));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// When IsSumItem is on, merges a later line into an earlier one if both have the same
        /// item_no, sale_price, sale_man and sell_way: the later sale_qnty is added to the earlier
        /// line and the later line is removed. The count of removed lines is returned; A×2, B×1,
        /// A×3 becomes A×5, B×1 and returns 1. Gift lines (sell_way "C") never merge. With
        /// IsNoAddWeight, weighed lines (measure_flag 1) are skipped, or every line when
        /// bIsFreshItem is true.
        /// </summary>
        public static int RemoveOverlap(List<t_rm_saleflow> listSale, bool bIsFreshItem = false)
        {
            int cnt = 0;
            if (GParam.IsSumItem && listSale != null && listSale.Count > 1)
            {
                for (int i = 0; i < listSale.Count - 1; i++)
                {
                    if (listSale[i].sell_way == "C")
                        continue;
                    //不累加重量
                    if (GParam.IsNoAddWeight && (bIsFreshItem || listSale[i].measure_flag == 1))
                        continue;

                    for (int j = i + 1; j < listSale.Count; j++)
                    {
                        if (listSale[j].sell_way == "C")
                            continue;
                        //售货员有区别
                        if (listSale[j].item_no == listSale[i].item_no && listSale[j].sale_price == listSale[i].sale_price
                            && listSale[j].sale_man == listSale[i].sale_man && listSale[j].sell_way == listSale[i].sell_way)
                        {
                            listSale[i].sale_qnty += listSale[j].sale_qnty;
                            listSale.Remove(listSale[j]);
                            cnt++;
                            // Stepping j back makes the loop re-check the element that shifted
                            // into position j after the removal.
                            j--;//防止被移除
                        }
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// 商品查询
        /// </summary>
        public bool QureyForItem()
        {
            //商品查询与查看商品详细共用一个按键配置
            _frmMain.ShowMessage("商品查询！");

            // The grant check is given a Clone of the current operator by ref, not GSale.Operator
            // itself.
            t_sys_operator op = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref op, PosGrant.ItemQuery))
            {
                _frmMain.ShowMessage("商品查询取消！");
                return false;
            }

            FrmQueryItem frmQuery = new FrmQueryItem();
            frmQuery.ShowDialog();
            // A chosen item number is put into the input box and sold through FunKeyPLU as if it
            // had been typed. Closing the dialog without a choice still returns true.
            if (!string.IsNullOrEmpty(frmQuery.RetItemNo))
            {
                _frmMain.InputText = frmQuery.RetItemNo;
                FunKeyPLU(false);
                _frmMain.SendSellDataToViceOrEndSell();
            }
            return true;
        }
        /// <summary>
        /// 交易查询
        /// </summary>
        public bool QureyForBill()
        {
            _frmMain.ShowMessage("交易查询！");
            // Bill lookup is refused while the register is in return mode.
            if (_frmMain.CurSaleWay == PosSaleWay.Return)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            t_sys_operator op = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref op, PosGrant.SaleBillQuery))
            {
                _frmMain.ShowMessage("交易查询取消！");
                return false;
            }
            FrmQureyBill frmBill = new FrmQureyBill(_frmMain);
            frmBill.ShowDialog();
            return true;
        }
        /// <summary>
        /// 退货
        /// </summary>
        public bool FunKeyRet()
        {
            this._frmMain.ShowMessage("退货开始！");
            // A return can start only when the state is idle or the sale way is normal sale, and
            // only while the current sale list is empty.
            if ((this._frmMain.PosState != PosOpState.Nothing)
                && (this._frmMain.CurSaleWay != PosSaleWay.Sale))
            {
                this._frmMain.ShowMessage("当前状态，退货键无效!");
                return false;
            }
            if (this._frmMain.BindingSaleFlow.Count > 0)
            {
                this._frmMain.ShowMessage("当前已有商品销售，不能退货");
                return false;
            }
            _frmMain.ClearInput();
            t_sys_operator op = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref op, PosGrant.Return))
            {
                this._frmMain.ShowMessage("退货取消！");
                return false;
            }

            // Pressing the key again while idle in return mode offers to go back to sale mode;
            // both answers return false, so no new return starts.
            if ((this._frmMain.PosState == PosOpState.Nothing) && (this._frmMain.CurSaleWay == PosSaleWay.Return))
            {
                if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("当前状态为退货状态，是否返回至销售状态？") == System.Windows.Forms.DialogResult.Yes)
                {
                    this._frmMain.ResetSaleState(false, false);
                    return false;
                }
                else
                {
                    return false;
                }
            }

            // A fresh RetInfo is set so nothing from an earlier return carries over; the steps
            // below fill it in.
            _frmMain.SetRetInfo(new t_rm_ret_info());


            //在连接服务器，且未启用不显示退货初始界面时，需要询问
            if (GConn.IsConnectServer && !GParam.IsNoDiaplayRetMemo)
            {
                FrmReturnMemo frmReturnMemo = new FrmReturnMemo();
                frmReturnMemo.ShowDialog();
                if (frmReturnMemo.IsCancel)
                {
                    _frmMain.ShowMessage("取消退货！");
                    return false;
                }
                // The reason and refund pay way chosen in the memo dialog stay on RetInfo for the
                // rest of the return.
                _frmMain.RetInfo.ReturnMemo = frmReturnMemo.RetMemo;
                _frmMain.RetInfo.ReturnPayWay = frmReturnMemo.RetPayWay;
            }

            SaleBillBll saleBll = new SaleBillBll();
            VipBll vipBll = new VipBll();

            string cardID = string.Empty;
            string man = string.Empty;
            //连接服务器，且未启用不显示退货初始界面时
            if (GConn.IsConnectServer && !GParam.IsNoDiaplayRetMemo)
            {
                // With IsReturnOpenMust the return is always made against an original bill without
                // asking. Otherwise the cashier chooses, and No marks it as a return without a
                // source bill.
                if (GParam.IsReturnOpenMust||EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("是否按单退货？") == System.Windows.Forms.DialogResult.Yes)
                {
                    FrmInputRetFlowNo frmInput = new FrmInputRetFlowNo();
                    frmInput.ShowDialog();
                    if (frmInput.IsCancel)
                    {
                        this._frmMain.ShowMessage("取消退货！");
                        return false;
                    }

                    // Earlier member state is cleared so that the member can be taken from the
                    // original bill below.
                    _frmMain.SetVipSaleState(false, new t_rm_vip_info());
                    _frmMain.SetScreenForVip();

                    string srcFlowNo = frmInput.RetFlowNo;
                    
                    _frmMain.RetInfo.IsReturnBySheet = true;
                    _frmMain.RetInfo.ReturnSrcFlowNo = srcFlowNo;
                    //外送单非全退不能在POS机退货，退所有后需改变收货状态、去审核
                    t_rm_salecust_send custSendMst = new WsBll().GetCusSendEntity(GSale.StoreNo, srcFlowNo);        //外送单
                    // A delivery order whose pay_flag trims to "0" cannot be returned here; the
                    // cashier is sent to the delivery screen instead.
                    if (custSendMst != null && !string.IsNullOrEmpty(custSendMst.pay_flag) && custSendMst.pay_flag.Trim() == "0")
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("单号[" + srcFlowNo + "]为未回款外送单，请到[外送]里进行退单操作!");
                        _frmMain.ShowMessage(String.Format("单号[{0}]为未回款外送单，请到[外送]里进行退单操作!", srcFlowNo));
                        return false;
                    }

                    // Loads the source bill's returnable lines, its header info and its payment
                    // rows. An empty line table is treated below as a bill that has already been
                    // fully returned.
                    _frmMain.RetInfo.SaleDt = saleBll.GetReteSaleFlowData(GSale.StoreNo, srcFlowNo);
                    _frmMain.RetInfo.PayDt = saleBll.GetSaleFlowInfo(GSale.StoreNo, srcFlowNo, false);
                    _frmMain.RetInfo.PayWayDt = saleBll.GetPayDateTable(GSale.StoreNo, srcFlowNo);

                    if (_frmMain.RetInfo.SaleDt.Rows.Count > 0)
                    {
                        // The member card and the salesman default to the values on the first sale
                        // line.
                        cardID = SIString.TryStr(_frmMain.RetInfo.SaleDt.Rows[0]["card_id"]).Trim();
                        man = SIString.TryStr(_frmMain.RetInfo.SaleDt.Rows[0]["sale_man"]).Trim();
                    }

                    //退货时会员优先级卡号大于物理卡号
                    if (GVip.IsReturnVipSaleFace)
                    {
                        // With IsReturnVipSaleFace, the card number of a stored-value payment row
                        // (pay_way "SAV") replaces the card. If there are several such rows, the
                        // last one wins.
                        foreach (DataRow dr in _frmMain.RetInfo.PayWayDt.Rows)
                        {
                            if (SIString.TryStr(dr["pay_way"]) == "SAV")
                            {
                                cardID = SIString.TryStr(dr["card_no"]).Trim();
                            }
                        }
                    }

                    if (_frmMain.RetInfo.SaleDt.Rows.Count == 0)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("销售单[" + srcFlowNo + "]的商品已全部退货，不允许再退货!");
                        _frmMain.ShowMessage(String.Format("销售单[{0}]的商品已全部退货，不允许再退货!", srcFlowNo));
                        return false;
                    }

                    // With IsRiOpenWindow the cashier picks the lines to return, and each picked
                    // row becomes a new negative line in BindingSaleFlow. Without it, no lines are
                    // added here.
                    if (GParam.IsRiOpenWindow)
                    {
                        FrmReturnItem frmReturn = new FrmReturnItem(_frmMain.RetInfo.SaleDt);
                        frmReturn.ShowDialog();
                        if (frmReturn.IsCancel)
                        {
                            this._frmMain.ShowMessage("取消退款操作！");
                            _frmMain.RetInfo.ReturnSrcFlowNo = "";
                            return false;
                        }

                        //将销售单的零做整理
                        foreach (DataRow dr in frmReturn.RetDt.Rows)
                        {
                            // The current item data is fetched and then overwritten with the
                            // original bill's prices, rates and unit data. Rows whose item is not
                            // found are skipped without a message.
                            t_rm_saleflow row = _itemBll.GetItemInfo(GSale.StoreNo, SIString.TryStr(dr["item_no"]),1, GParam.IsShowItemFullName, GParam.ItemDisplayUnit);
                            if (row != null)
                            {
                                row.source_price = SIString.TryDec(dr["source_price"]);
                                row.sale_price = SIString.TryDec(dr["sale_price"]);
                                // Quantities are negated so that return lines reduce totals.
                                // Returning 2 with source price 10 and sale price 8 gives
                                // sale_qnty -2, sale_money -16 and pref_amt -4.
                                row.sale_qnty = (-1) * SIString.TryDec(dr["sale_qnty"]);
                                row.sale_money = row.sale_qnty * row.sale_price;
                                
                                string sellWay = SIString.TryStr(dr["sell_way"]).Trim();
                                // Lines that were sold as gifts ("赠送") return as sell_way "C", and
                                // every other line returns as "B".
                                row.sell_way = sellWay == "赠送" ? "C" : "B";
                                row.oper_id = GSale.CashierNo;
                                row.sale_man = SIString.TryStr(dr["sale_man"]);
                                row.shift_no = SIString.TryDec(dr["shift_no"]);
                                row.spec_flag = SIString.TryStr(dr["spec_flag"]);
                                row.pref_amt = row.sale_qnty * (row.source_price - row.sale_price);
                                row.in_price = SIString.TryDec(dr["in_price"]);
                                row.ralvibex_num = SIString.TryDec(dr["ralvibex_num"]);
                                row.clss_rate = SIString.TryDec(dr["clss_rate"]);
                                row.Brand_rate = SIString.TryDec(dr["Brand_rate"]);
                                row.sale_rate = SIString.TryDec(dr["sale_rate"]);
                                row.sale_duty_rate = SIString.TryDec(dr["sale_duty_rate"]);

                                // flow_id numbers the lines in the order they are added,
                                // continuing after any lines already bound.
                                row.flow_id = _frmMain.BindingSaleFlow.Count + 1;
                                // The salesman is taken from each picked row in turn, so the last
                                // row decides GSale.SaleMan below.
                                man = row.sale_man;
                                row.plan_no = SIString.TryStr(dr["plan_no"]);
                                row.card_id = SIString.TryStr(dr["card_id"]);
                                row.card_no = SIString.TryStr(dr["card_no"]);
                                row.item_unitcode = SIString.TryStr(dr["item_unitcode"]);
                                row.unit_no2 = SIString.TryStr(dr["unit_no2"]);
                                row.is_muchunit = row.unit_no2.Length > 0;
                                row.unit_qty = SIString.TryDec(dr["unit_qty"]);
                                row.unit_spec = SIString.TryDec(dr["unit_spec"]);
                                // A unit_spec of 0 is treated as 1. For multi-unit lines both
                                // prices are then multiplied by unit_spec, after sale_money and
                                // pref_amt have already been computed.
                                if (row.unit_spec == 0)
                                    row.unit_spec = 1;
                                if (row.is_muchunit)
                                {
                                    row.source_price *= row.unit_spec;
                                    row.sale_price *= row.unit_spec;
                                }

                                this._frmMain.BindingSaleFlow.Add(row);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(cardID))
                    {
                        // A member that is found switches the register into member state. The
                        // message shows the card number (masked when IsVipNoInvisible is set), the
                        // name, the points as ralvibex_num minus dec_num (0 when null), and the
                        // type.
                        t_rm_vip_info vipInfo = vipBll.GetVipInfo(cardID);
                        if (vipInfo != null)
                        {

                            _frmMain.SetVipSaleState(true, vipInfo);
                            string msg = string.Format("会员卡号[{0}] 姓名[{1}] 积分：{2} 类型：{3}！", EVMETOR.FOOD.VIP.GVip.IsVipNoInvisible ? "*******" : vipInfo.card_no, vipInfo.vip_name, ((vipInfo.ralvibex_num - vipInfo.dec_num) ?? 0).ToString("0.00"), vipInfo.type_name);
                            _frmMain.ShowMessage(msg);
                            _frmMain.SetScreenForVip();
                        }
                    }

                    if (!string.IsNullOrEmpty(man))
                    {
                        SaleManBll saleManBll = new SaleManBll();
                        // Looks up the salesman by trimmed code for the current store and shows it
                        // on screen.
                        GSale.SaleMan = saleManBll.GetSaleManInfo(man.Trim(), GSale.StoreNo);
                        _frmMain.SetScreenForSaleMan();
                    }


                    //显示数据
                    _frmMain.GeneralRefresh();
                    // The screen and the customer display are refreshed only on the return-by-bill
                    // path.
                    _frmMain.SendSellDataToVice();
                }
                else
                {
                    _frmMain.RetInfo.IsReturnBySheet = false;
                }
            }


            //写日至
            _frmMain.SetSaleWay(PosSaleWay.Return);
            // Every path that reaches here ends in return mode, including offline use and returns
            // without a source bill. The log records any card found and the operator left in op by
            // the grant check.
            GLog.WritePosOperLog("RET", false, string.Empty, 0, 0, cardID, string.Empty, "退货：" + op.oper_id, op.oper_id);
            
            // Saves the current sale list, including any return lines added above, through
            // _lostSaveBll.
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);
            return true;
        }

        #region 促销函数

        /// <summary>
        /// Static, so the loaded plan list is shared by every OperBll instance; SaleQtyInPLU clears
        /// or replaces it.
        /// </summary>
        public static List<t_rm_plan_master> lstPlanMaster
        {
            get { return OperBll._lstPlanMaster; }
            set { OperBll._lstPlanMaster = value; }
        }
        /// <summary>
        /// Preloaded plans that SaleQtyInPLU filters by member type when preload_prom is on.
        /// </summary>
        public static List<t_rm_plan_master> lstPlanMasterPre
        {
            get { return OperBll._lstPlanMasterPre; }
            set { OperBll._lstPlanMasterPre = value; }
        }

        /// <summary>
        /// 2010-06-30,销售前判断商品是否有购物类促销（商品里中含有子商品时需判断），导入目前流水做运算（SaleQtyInPLU、ExecResultOfPLU），
        /// 运算前先做字段复位（ResetSaleflow,会员价判断、会员折扣率）；会员价优先级比促销品高
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="saleflow"></param>
        /// <param name="isPlu"></param>
        /// <returns></returns>
        public bool SaleQtyInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, bool isPlu)
        {
            // Uses the current member's card_type as the plan filter, or an empty string for a
            // non-member.
            string cardType = string.Empty;
            if (_frmMain.VipSaleState)
            {
                cardType = _frmMain.VipInfo.card_type;
            }
            return SaleQtyInPLU(listSaleFlow, saleflow, isPlu, cardType);

        }
        public bool SaleQtyInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, bool isPlu, string cardType)
        {
            //保存除事后促销（PBC、PD、PAC）之外的促销方案单，供购物类促销前使用（未退出或换新调整不用重读）
            if (EVMETOR.FOOD.Common.AppInfo.EnableWCF)
            {
                // Under WCF the plan list is reloaded from the server on every call, and no plans
                // means false without running any rule.
                if (_lstPlanMaster != null) _lstPlanMaster.Clear();
                DataTable dt = _promoteBll.GetPromoteMaster(GSale.StoreNo, cardType, "0", false);   //0－预加载0－开放期间内的 1－开放期间以前启用的 2－开放结束以后 ；A-全部 
                if (dt == null || dt.Rows.Count <= 0)
                {
                    return false;
                }
                _lstPlanMaster = _promoteBll.GetPlanMaster(dt, "0", GSale.StoreNo);
            }
            else
            {
                // Outside WCF, plans are rebuilt only when IsReRead is set. IsReRead is cleared
                // only after a rebuild, so an early false return on an empty server result leaves
                // it set and the next call tries again.
                if (_frmMain.IsReRead)
                {
                    if (_lstPlanMaster != null) _lstPlanMaster.Clear();
                   
                    if (GParam.preload_prom)
                    {
                        if (_lstPlanMasterPre != null)
                        {
                            // Non-members get plans whose vip_type is "", "ALL", "N" or "无".
                            // Members get plans for their exact card type, "ALL", "Y" or "无". When
                            // the preloaded list is null, the list stays empty or null and the
                            // count check below returns false.
                            if (string.IsNullOrEmpty(cardType))
                                _lstPlanMaster = _lstPlanMasterPre.FindAll(a => a.vip_type == "" || a.vip_type == "ALL" || a.vip_type == "N" || a.vip_type == "无");
                            else
                                _lstPlanMaster = _lstPlanMasterPre.FindAll(a => a.vip_type == cardType || a.vip_type == "ALL" || a.vip_type == "Y" || a.vip_type == "无");
                        }
                    }
                    else
                    {
                        DataTable dt = _promoteBll.GetPromoteMaster(GSale.StoreNo, cardType, "0", false);   //0－预加载0－开放期间内的 1－开放期间以前启用的 2－开放结束以后 ；A-全部 
                        if (dt == null || dt.Rows.Count <= 0)
                        {
                            return false;
                        }
                        _lstPlanMaster = _promoteBll.GetPlanMaster(dt, "0", GSale.StoreNo);
                    }
                    _frmMain.IsReRead = false;
                }
            }

            if (lstPlanMaster == null || lstPlanMaster.Count <= 0)
            {
                return false;
            }

            // Each distinct item that the rules must run for is collected once, keyed by
            // item_unitcode for multi-unit lines and by item_no otherwise.
            List<t_rm_saleflow> saleListAll = new List<t_rm_saleflow>();//当前促销规则商品，用于购物类促销复位显示
            if (!isPlu)//商品销售时查找可能对应的促销规则
            {
                foreach (t_rm_saleflow drinput in listSaleFlow)
                {
                    // Lines with sell_way "C" or "B" are neither reset nor re-evaluated.
                    if (drinput.sell_way == "C" || drinput.sell_way == "B")
                        continue;

                    // A line is re-evaluated when its plan is a DQ plan, or when it already
                    // carries a plan and is the same item as saleflow. Multi-unit items match by
                    // unit code and others by item number.
                    if (lstPlanMaster.Exists(a => a.plan_no.Equals(drinput.plan_no) && a.rule_no == "DQ")//组合商品优先价格
                        || (!string.IsNullOrEmpty(drinput.plan_no) && saleflow.is_muchunit == drinput.is_muchunit && ((saleflow.is_muchunit && drinput.item_unitcode.Equals(saleflow.item_unitcode)) || (!saleflow.is_muchunit && drinput.item_no.Equals(saleflow.item_no)))))
                    {
                        // Only the first matching line per item is collected, as a Clone.
                        if (!saleListAll.Exists(a => drinput.is_muchunit == a.is_muchunit && ((drinput.is_muchunit && a.item_unitcode == drinput.item_unitcode) || (!drinput.is_muchunit && a.item_no == drinput.item_no))))
                        {
                            t_rm_saleflow trs = drinput.Clone() as t_rm_saleflow;
                            saleListAll.Add(trs);
                        }
                        //ResetSaleflow 参数：是否考虑savip_plan为空的情况，在会员促销结果中为非会员价的，也做逻辑清零会员清除
                        PromotionHelper.ResetSaleflow(drinput, true);
                        //会员促销复位，不需后续处理（优先会员购物价）
                        if (drinput.source_vip_price > 0 && drinput.source_vip_price < drinput.sale_price)
                        {
                            // After the reset, a member price below the current sale price is
                            // applied and marked "pv". For example, source 10, sale 10, member
                            // price 9 and qty 2 give sale_money 18 and pref_amt 2.
                            drinput.spec_flag = "pv";
                            drinput.sale_price = drinput.source_vip_price;
                            drinput.sale_money = drinput.sale_price * drinput.sale_qnty;
                            drinput.pref_amt = (drinput.source_price - drinput.sale_price) * drinput.sale_qnty;
                        }
                    }
                }
                // The incoming saleflow itself, not a clone, is added when no collected line
                // matches it.
                if (!saleListAll.Exists(a => saleflow.is_muchunit == a.is_muchunit && ((saleflow.is_muchunit && a.item_unitcode == saleflow.item_unitcode) || (!saleflow.is_muchunit && a.item_no == saleflow.item_no))))
                {
                    saleListAll.Add(saleflow);
                }
            }

            List<string> ruleCodes = new List<string>();
            // Multi-unit items run only PS; other items run the listed rules in this fixed order.
            if (saleflow.is_muchunit)
            {
                ruleCodes.Add("PS");                 //单品购物价
            }
            else
            {
                ruleCodes.Add("DD");                //按天计算折扣：单笔金额、数量累加
                ruleCodes.Add("DT");             //按天单笔累加
                ruleCodes.Add("PT");         //累加促销
                ruleCodes.Add("DQ");                 //组合商品优先价格
                ruleCodes.Add("PE");     //单笔阶梯折扣价                        
                ruleCodes.Add("PQ");        //单品单笔折扣价 
                ruleCodes.Add("PS");           //单品购物价
            }
            string vipID = string.Empty;
            //促销结果执行
            if (_frmMain.VipSaleState)
            {
                vipID = _frmMain.VipInfo.card_id;
            }
            foreach (string ruleNo in ruleCodes)
            {
                // Rules with no loaded plan are skipped. With isPlu only saleflow is evaluated;
                // otherwise every collected row is evaluated against the whole listSaleFlow. vipID
                // stays empty for non-members.
                List<t_rm_plan_master> planMaster = lstPlanMaster.FindAll(a => a.rule_no == ruleNo);
                if (planMaster != null && planMaster.Count > 0)
                {
                    if (!isPlu)
                    {
                        foreach (t_rm_saleflow row in saleListAll)
                        {
                            PromotionHelper.ExecResultOfPLU(listSaleFlow, planMaster, ruleNo, row, GParam.IsPosJsNsNz, vipID);
                        }
                    }
                    else
                    {
                        PromotionHelper.ExecResultOfPLU(listSaleFlow, planMaster, ruleNo, saleflow, GParam.IsPosJsNsNz, vipID);
                    }
                }
            }
            // Returns true once plans exist, whether or not any rule applied.
            return true;

        }
        //会员等级促销的规则匹配
        public bool KZSaleQtyInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, bool isPlu)
        {
            // Runs the same evaluation with _frmMain.MemberKeZhi.levelCode as the plan filter
            // instead of the card type.
            return SaleQtyInPLU(listSaleFlow, saleflow, isPlu, _frmMain.MemberKeZhi.levelCode);

        }
        #endregion
    }
}
