/*
 * Handles one item entry at the register, turning the cashier's input into a sale line. The input
 * is resolved in order through a coupon, a fresh-scale barcode, the item number, a sub-code, a
 * mnemonic code and then a fuzzy match. Each lookup that finds a different item number writes it
 * back to the input and calls FunKeyPLU again with false. Once resolved, the line is checked for
 * status, weight, zero price, return limits, member entry, salesperson and stock, then added to
 * ListSaleFlow, priced by promotions and merged with a matching row. The UI, operation log,
 * power-loss save and customer display are updated at the end, and the result comes back as an
 * OperResult code.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using EVMETOR.Renbenor.Util;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;

using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;

using EVMETOR.Renbenor.Client.Common;

using EVMETOR.Renbenor.Device.Balance;
using PosOptype = EVMETOR.Renbenor.Model.Pos.Enums.PosOpState;
using VSaleFlow = EVMETOR.Renbenor.Model.Pos.t_rm_saleflow;
namespace EVMETOR.Renbenor.Client.POS.Bll
{
    public partial class OperBll : IDisposable
    {
        #region 商品销售
        /// <summary>
        /// 商品销售
        /// </summary>
        /// <returns></returns>
        public int FunKeyPLU(Boolean bCallFlag)
        {
            // The first call after the main form loads only runs FirstLoad and clears the flag,
            // returning success. The cashier's input is not processed on that call.
            if (_frmMain.isFirstLoad)
            {
                FirstLoad();
                _frmMain.isFirstLoad = false;
                return (int)OperResult.RetSuccess;
            }

            // Items are accepted only in the normal POS state while selling or returning. Any
            // other combination shows a message and returns an error, and the input is left in
            // place.
            if (_frmMain.PosState != PosOpState.PosStateNormal
                || (_frmMain.CurSaleWay != PosSaleWay.Sale
                    && _frmMain.CurSaleWay != PosSaleWay.Return))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return (int)OperResult.RetError;
            }

            // Empty input returns an error without any message.
            if (_frmMain.InputText.Length == 0)
            {
                return (int)OperResult.RetError;
            }

            // The "timeType" key in the "pos" section of the ini file beside the executable
            // defaults to "0". Only "1" makes the method write lookup, promotion and total
            // durations to the monitor log.
            string configPath = string.Format("{0}\\{1}", Application.StartupPath,
               "renbenor9.ini");
            string strTimeType = SIIniFile.GetLocalSysParam("pos", "timeType", "0", configPath);

            DateTime dtOne = DateTime.Now;

            // sMatnr starts as the trimmed input and can later be replaced by a coupon item number
            // or a barcode item number. iInputLen keeps the untrimmed length, which later decides
            // whether the entry was an 18-character barcode.
            string sMatnr = SIString.TryStr(_frmMain.InputText).Trim();//商品码
            int iInputLen = _frmMain.InputText.Length;//录入长度
            string sCertNo = string.Empty;//凭证号
            // The quantity starts at the form's default item quantity and can be replaced by a
            // coupon quantity or a barcode quantity.
            decimal dMatnrQty = _frmMain.DefaultItemQnty;//数量
            // With gift items enabled, the input may be a coupon code. A non-empty result replaces
            // the item number and quantity and fills sCertNo, which later zeroes the line's money.
            // The "Qty" entry is unboxed as decimal, so it must hold a decimal. A null or empty
            // result leaves the input as an item code.
            if (GParam.IsPosGiftItem)
            {
                Dictionary<string, Object> dicResult = GetCouponItemInfo(_frmMain.ListSaleFlow, sMatnr, ref sCertNo);
                if (dicResult != null && dicResult.Count > 0)
                {
                    sMatnr = dicResult["ItemNo"].ToString().Trim();
                    dMatnrQty = (decimal)dicResult["Qty"];
                }
            }
            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("商品[" + sMatnr + "]----------处理开始----------");
                GLog.WriteItemSLog("取商品信息开始");
            }
            // Holds the quantity of this item across the bound rows plus the new line, and is
            // handed to the stock check.
            decimal dTotatlItemQty = 0;//累计数量变量
            VSaleFlow vSaleFlow = null;
            bool IsFreshCode = false;//是否生鲜码
            string itemNoFromFresh = string.Empty;// 生鲜条码解析的货号
            decimal qtyFromFresh = 0;// 生鲜条码解析的数量
            decimal amtFromFresh = 0;// 生鲜条码解析的金额
            // Set to 1 once the zero-price check has run on the 11-to-17-character fresh path, so
            // the general zero-price check near the end is skipped for that entry.
            int saleTimes = 0;//销售次数
            #region 生鲜码处理

            // Fresh barcode parsing runs only for entries typed or scanned by the cashier.
            // Recursive calls made with a resolved item number skip it.
            if (bCallFlag)
            {
                try
                {
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("生鲜条码解析开始");
                    }

                    // ParseBarcode receives the fresh prefix, EAN-13 check, weight-or-amount mode,
                    // weight length and amount settings. It returns true when the input is a fresh
                    // code and fills the item number, quantity and amount through the ref
                    // arguments.
                    IsFreshCode = _barcodeBll.ParseBarcode(sMatnr, GParam.PluFreshNo,
                     GParam.PluFreshEan13Chk, GParam.IsPluBarWght, GParam.WeightLen,
                        GParam.PluFreshAmt, ref itemNoFromFresh, ref qtyFromFresh,
                        ref amtFromFresh);

                    if (GLog.IsRecordItemSLog)
                    {
                        string logStr = "";
                        if (GParam.IsPluBarWght)
                        {
                            //如果设置了是重量模式
                            logStr = "重量模式，重量：" + qtyFromFresh.ToString("#0.00");
                        }
                        else
                        {
                            logStr = "金额模式，金额： " + amtFromFresh.ToString("#0.00");
                        }
                        GLog.WriteItemSLog(logStr);
                    }
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("生鲜条码解析结束");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while parsing aborts the entry: a message box is shown, the
                    // input is cleared and an error is returned.
                    MsgBox.Show("生鲜条码异常，详细信息：\r\n" + ex.Message);
                    _frmMain.ClearInput();
                    return (int)OperResult.RetError;
                }


                if (IsFreshCode)//此次录入是生鲜码
                {
                    // 销售商品信息
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("生鲜处理-取商品信息开始");
                    }
                    // The item is looked up by the number taken from the barcode, using the
                    // quantity read from it.
                    vSaleFlow = _itemBll.GetItemInfo(GSale.BranchNo,
                        itemNoFromFresh, qtyFromFresh, GParam.IsShowItemFullName);
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("生鲜处理-取商品信息结束");
                    }
                    // If the barcode's item number is unknown, the entry falls back to ordinary
                    // handling. IsFreshCode is reset and vSaleFlow stays null, so the general
                    // lookup below uses the full original input.
                    if (vSaleFlow == null)
                    {
                        IsFreshCode = false;

                    }
                    else
                    {
                        // Inputs of 11 to 17 characters get the zero-price check here with its
                        // flag set to false. saleTimes becomes 1 so the check is not repeated
                        // later, and any non-success result is returned at once.
                        if (_frmMain.InputText.Length < 18 && _frmMain.InputText.Length > 10
                           )
                        {
                            // 价格为0 提示
                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("13位生鲜码检查开始");
                            }
                            int iret = CheckSalePriceZero(vSaleFlow, false);
                            saleTimes++;
                            if (iret != (int)OperResult.RetSuccess)
                            {
                                return iret;
                            }
                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("13位生鲜码检查结束");
                            }
                        }
                        // 如果生鲜码模式=重量 则重新测定数量
                        if (GParam.IsPluBarWght
                            || _frmMain.InputText.Length == 18)
                        {
                            // Weight mode, or any 18-character code in either mode, takes the
                            // quantity from the barcode, and price and money are then handled per
                            // mode.
                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("生鲜数量处理开始");
                            }
                            // 称重
                            if (vSaleFlow.measure_flag == 1)
                            {
                                // For weighed items the raw barcode quantity is scaled by
                                // WeightDec; for example raw 1250 with WeightDec 0.001 gives 1.25.
                                // With IsQtyMultiply set it is doubled to 2.5. Counted items (flag
                                // 2) are only doubled.
                                qtyFromFresh *= GParam.WeightDec;
                                // 双公斤模式
                                if (GParam.IsQtyMultiply)
                                {
                                    qtyFromFresh *= 2;
                                }
                            }
                            // 计数
                            // 双公斤模式
                            else if (vSaleFlow.measure_flag == 2)
                            {
                                if (GParam.IsQtyMultiply)
                                {
                                    qtyFromFresh *= 2;
                                }
                            }
                            // 如果条码规则使用的数量为零，则把数量设置为1
                            if (qtyFromFresh == 0)
                            {
                                // A zero barcode quantity becomes 1, which also keeps the
                                // unit-price division below from dividing by zero.
                                qtyFromFresh = 1;
                            }
                            // 重新测定销售数量
                            vSaleFlow.sale_qnty = qtyFromFresh;
                            //金额模式-条码金额处理
                            if (_frmMain.InputText.Length == 18)
                            {
                                // An 18-character code carries both quantity and amount, and the
                                // unit price is derived from them: amount 12.50 with quantity 2.5
                                // gives price 5.00. The source price and money are set equal, so
                                // no discount appears on this line.
                                vSaleFlow.sale_price = amtFromFresh / qtyFromFresh;
                                vSaleFlow.source_price = vSaleFlow.sale_price;
                                vSaleFlow.sale_money = amtFromFresh;
                                vSaleFlow.source_money = amtFromFresh;
                                vSaleFlow.IsFreshItem = true;
                            }
                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("生鲜数量处理结束");
                            }
                        }
                        else if (!GParam.IsPluBarWght)
                        {
                            // 非重量模式，商品需要进行促销计算
                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("促销价处理开始");
                            }
                            // In amount mode the amount is fixed and the quantity is derived from
                            // the price. The line is added to ListSaleFlow only long enough for
                            // SaleQtyInPLU to work out the promotion price among the other lines,
                            // then removed; it is added for good later.
                            _frmMain.ListSaleFlow.Add(vSaleFlow);
                            // 价格促销计算
                            SaleQtyInPLU(_frmMain.ListSaleFlow, vSaleFlow, true, true);
                            _frmMain.ListSaleFlow.Remove(vSaleFlow);

                            if (GLog.IsRecordFlowUpdateLog)
                            {
                                string logStr = "促销价记录： 商品编号：" + vSaleFlow.item_no
                           + " 原价：" + vSaleFlow.source_price
                           + " 促销价：" + vSaleFlow.sale_price
                           + " 促销编号：" + vSaleFlow.plan_no;
                                GLog.WriteFlowUpdateLog(logStr);
                            }

                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("促销价处理结束");
                            }

                            // 卖价为0
                            if (vSaleFlow.sale_price == 0)
                            {
                                // A zero price is set to 1 before dividing. The quantity is then
                                // amount / price, so amount 9.00 at a promotion price of 3.00
                                // gives quantity 3.
                                vSaleFlow.sale_price = 1;
                            }
                            vSaleFlow.sale_qnty = amtFromFresh / vSaleFlow.sale_price;
                            vSaleFlow.sale_money = amtFromFresh;
                            vSaleFlow.source_money = amtFromFresh;
                            vSaleFlow.IsFreshItem = true;
                            // 修正会员售价
                            if (_frmMain.VipSaleState &&
                                _frmMain.VipInfo != null)
                            {
                                // The member price is applied after the quantity has been derived,
                                // and the quantity is not recalculated from the member price here.
                                if (GLog.IsRecordItemSLog)
                                {
                                    GLog.WriteItemSLog("会员价处理开始");
                                }
                                //生鲜码是否参与会员折扣
                                SetVipPrice(vSaleFlow);

                                if (GLog.IsRecordItemSLog)
                                {
                                    GLog.WriteItemSLog("会员价处理结束");
                                }
                            }
                        }
                        // 必须设置称重商品计量方式
                        if (vSaleFlow.measure_flag == 0)
                        {
                            // Every fresh item must have a measure flag; 0 aborts the entry with
                            // the input cleared.
                            _frmMain.ShowMessage(string.Format("必须设置称重商品[{0}]的“计价方式!”",
                                vSaleFlow.item_no));
                            _frmMain.ClearInput();
                            return (int)OperResult.RetError;
                        }

                        // After a successful fresh parse, the barcode's item number and quantity
                        // replace the raw input in the messages and logs that follow.
                        sMatnr = itemNoFromFresh;
                        dMatnrQty = qtyFromFresh;
                    }

                }
            }
            #endregion

            #region 检查商品信息
            // Ordinary lookup by item number, run when the fresh path produced nothing.
            if (vSaleFlow == null)
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("按货号查询商品信息(普通商品）开始");
                }
                vSaleFlow = _itemBll.GetItemInfo(GSale.BranchNo, sMatnr, dMatnrQty, GParam.IsShowItemFullName);
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("按货号查询商品信息(普通商品）结束");
                }
            }
            // When the item is still unknown, the sub-code and mnemonic searches run only for
            // direct entries. The fuzzy match runs for every call, and the not-found handling
            // comes last.
            if (vSaleFlow == null)
            {
                if (bCallFlag)
                {
                    string sItemNo = string.Empty;
                    #region 按自编码查询
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("获取商品自编码开始");
                    }
                    // A single matching row by sub-code is taken directly; several rows open a
                    // picker. A non-empty choice is written to the input, the method is called
                    // again with false, and RetFindItemNo is returned whatever that inner call
                    // returned.
                    DataTable dt = _itemBll.GetItemByItemSubNo(sMatnr);
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("获取商品自编码结束");
                    }
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (dt.Rows.Count == 1)
                        {
                            sItemNo = SIString.TryStr(dt.Rows[0]["item_no"]).Trim();
                        }
                        else
                        {
                            FrmQueryItem frmQueryItem = new FrmQueryItem(sMatnr);
                            frmQueryItem.ShowDialog();
                            sItemNo = frmQueryItem.RetItemNo.Trim();
                        }
                        // An empty choice falls through to the mnemonic search, if enabled, and
                        // then to the fuzzy match.
                        if (!string.IsNullOrEmpty(sItemNo))
                        {
                            _frmMain.InputText = sItemNo;
                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("按自编码销售重新触发FunKeyPlu开始");
                            }
                            FunKeyPLU(false);
                            if (GLog.IsRecordItemSLog)
                            {
                                GLog.WriteItemSLog("按自编码销售重新触发FunKeyPlu结束");
                            }
                            return (int)(OperResult.RetFindItemNo);
                        }
                    }
                    #endregion

                    if (GParam.IsZjmSale)
                    {
                        #region 按助记码查询
                        if (GLog.IsRecordItemSLog)
                        {
                            GLog.WriteItemSLog("按助记码销售，查询商品开始");
                        }
                        string sItemNoByRem = string.Empty;
                        // The mnemonic search receives the two mnemonic matching settings. It
                        // resolves one or several rows the same way as the sub-code search, ending
                        // in a recursive call and RetFindItemNo.
                        DataTable dtItem = _itemBll.GetItemByItemRem(sMatnr, GParam.IsZjmSaleEqualFirst, GParam.IsZjmSaleLike);
                        if (GLog.IsRecordItemSLog)
                        {
                            GLog.WriteItemSLog("按助记码销售，查询商品结束");
                        }
                        if (dtItem != null && dtItem.Rows.Count > 0)
                        {
                            if (dtItem.Rows.Count == 1)
                            {
                                sItemNoByRem = SIString.TryStr(dtItem.Rows[0]["item_no"]).Trim();
                            }
                            else
                            {
                                FrmQueryItemByRem frmQueryItemByRem = new FrmQueryItemByRem(sMatnr);
                                frmQueryItemByRem.ShowDialog();
                                sItemNoByRem = frmQueryItemByRem.RetItemNo.Trim();
                            }
                            if (!string.IsNullOrEmpty(sItemNoByRem))
                            {
                                _frmMain.InputText = sItemNoByRem;
                                if (GLog.IsRecordItemSLog)
                                {
                                    GLog.WriteItemSLog("按助记码销售重新触发FunKeyPlu开始");
                                }
                                FunKeyPLU(false);
                                if (GLog.IsRecordItemSLog)
                                {
                                    GLog.WriteItemSLog("按助记码销售重新触发FunKeyPlu结束");
                                }
                                return (int)(OperResult.RetFindItemNo);
                            }
                        }
                        #endregion
                    }
                }

                #region 进行模糊查询
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("模糊查询匹配开始");
                }
                // On a fuzzy match the picker opens. A chosen item with combine status "4" or "6"
                // (raw material or semi-finished, per the messages) is refused with RetSuccess and
                // the input kept; other choices are re-entered recursively. The method returns
                // RetSuccess whatever the picker returned.
                if (_itemBll.ItemLikeExists(sMatnr))
                {
                    FrmQueryItem frmQueryItemLike = new FrmQueryItem(sMatnr);
                    frmQueryItemLike.ShowDialog();
                    if (SIString.TryStr(frmQueryItemLike.RetItemNo).Trim() != string.Empty)
                    {
                        _frmMain.InputText = SIString.TryStr(frmQueryItemLike.RetItemNo).Trim();
                        string sCombineSta;
                        sCombineSta = _itemBll.GetItemCombineSta(_frmMain.InputText);
                        if (sCombineSta.Trim().Equals("4"))
                        {
                            _retMsg = string.Format("该商品为原料,不能销售！");
                            _frmMain.ShowMessage(_retMsg);
                            return (int)OperResult.RetSuccess;
                        }
                        if (sCombineSta.Trim().Equals("6"))
                        {
                            _retMsg = string.Format("该商品为半成品,不能销售！");
                            _frmMain.ShowMessage(_retMsg);
                            return (int)OperResult.RetSuccess;
                        }
                        FunKeyPLU(false);
                    }
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("模糊查询匹配结束");
                    }
                    return (int)OperResult.RetSuccess;
                }
                #endregion

                // The not-found message is shown in the main form before any prompt.
                _retMsg = string.Format("货号为[{0}]商品不存在！", sMatnr);

                _frmMain.ShowMessage(_retMsg);

                #region 货号不存在是否继续
                if (GParam.IsItemNoFoundPrompt)
                {
                    // The loop's k--, k++ leaves k at 0 on every pass, so the Yes/No box repeats
                    // until Yes is chosen. No is the default button. Yes clears the input and
                    // returns RetNoFindItem.
                    for (int k = 0; k < 1; k--, k++)
                    {
                        if (MessageBox.Show(_retMsg + "是否继续?", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            k = 1;
                            _frmMain.ClearInput();
                            return (int)OperResult.RetNoFindItem;
                        }
                    }
                }
                else
                {
                    // Without the prompt setting, the not-found case clears the input and returns
                    // RetNoFindItem straight away.
                    _frmMain.ClearInput();
                    return (int)OperResult.RetNoFindItem;
                }
                #endregion
            }
            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("取商品信息结束");
            }
            if (vSaleFlow != null)
            {
                // The coupon number is copied onto the line, and a coupon line with positive money
                // gets zero money, so coupon items add nothing to the total.
                vSaleFlow.CertNo = sCertNo;
                if (vSaleFlow.sale_money > 0
                    && !string.IsNullOrEmpty(vSaleFlow.CertNo))
                {
                    vSaleFlow.sale_money = 0;
                }
            }
            #endregion

            #region 检查商品是否为要取消
            // In cancel mode the entry removes instead of adds. The first bound row with the same
            // item number loses one unit if its quantity is above 1; otherwise the row is removed.
            // The loop breaks right after Remove, so enumeration does not continue over the
            // changed list.
            if (_frmMain.IsItemCancel)
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("取消商品信息开始");
                }
                decimal dCancelQnty = 1; //商品取消数量
                bool isExists = false;
                int count = _frmMain.BindingSaleFlow.Count;
                foreach (t_rm_saleflow sf in _frmMain.BindingSaleFlow)
                {
                    if (sf.item_no == vSaleFlow.item_no)
                    {
                        if (sf.sale_qnty > dCancelQnty)
                        {
                            sf.sale_qnty = sf.sale_qnty - dCancelQnty;
                        }
                        else
                        {
                            _frmMain.BindingSaleFlow.Remove(sf);
                        }
                        isExists = true;
                        break;
                    }
                }
                if (isExists)
                {
                    // After a cancel the grid bindings are refreshed and the power-loss copy is
                    // rewritten from ListSaleFlow, with member info only while a member sale is
                    // active.
                    _frmMain.BindingSaleFlow.ResetBindings(false);
                    _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
                    _retMsg = string.Format(
                                    "成功取消{0}个商品[{1}]",
                                    dCancelQnty.ToString(GParam.FormatQty),
                                    sMatnr
                                    );

                    // The DEL log entry records money as price times the one cancelled unit.
                    GLog.WritePosOperLog(
                            "DEL",
                            false,
                            sMatnr,
                            vSaleFlow.sale_price * dCancelQnty,
                            vSaleFlow.sale_price,
                            _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty,
                            string.Empty,
                            _retMsg,
                            GSale.CashierNo
                        );
                }
                else
                {
                    _retMsg = "不存在要取消的商品！";
                }

                // Cancel mode stays on only with IsDelItemType set. It is also switched off
                // whenever the bound list becomes empty.
                if (!GParam.IsDelItemType)
                {
                    _frmMain.IsItemCancel = false;
                }

                if (_frmMain.BindingSaleFlow.Count <= 0)
                {
                    _frmMain.IsItemCancel = false;
                }
                _frmMain.ClearInput();
                _frmMain.ShowMessage(_retMsg);
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("取消商品信息结束");
                }
                return (int)OperResult.RetSuccess;
            }
            #endregion

            #region 商品状态判断
            // Status checks apply only while selling, so returns skip them. Stopped (sale_flag 3)
            // and discontinued (2) items and the configured bottle item are refused with the input
            // cleared. Raw-material (combine_sta 4) and semi-finished (6) items return RetSuccess
            // with the input left in place.
            if (_frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("商品状态判断开始");
                }
                if (!CheckItemCombine(vSaleFlow))
                {
                    _frmMain.ClearInput();
                    return (int)OperResult.RetError;
                }
                if (vSaleFlow.sale_flag == 3)
                {
                    _retMsg = string.Format("商品[{0}]已设置为停售商品,不允许销售！", sMatnr);
                    _frmMain.ShowMessage(_retMsg);
                    _frmMain.ClearInput();
                    return (int)OperResult.RetError;
                }

                if (vSaleFlow.sale_flag == 2)
                {
                    _retMsg = string.Format("商品[{0}]已设置为淘汰商品,不允许销售！", sMatnr);
                    _frmMain.ShowMessage(_retMsg);
                    _frmMain.ClearInput();
                    return (int)OperResult.RetError;
                }
                if (vSaleFlow.combine_sta == 4)
                {
                    _retMsg = string.Format("该商品为原料,不能销售！");
                    _frmMain.ShowMessage(_retMsg);
                    return (int)OperResult.RetSuccess;
                }
                if (vSaleFlow.combine_sta == 6)
                {
                    _retMsg = string.Format("该商品为半成品,不能销售！");
                    _frmMain.ShowMessage(_retMsg);
                    return (int)OperResult.RetSuccess;
                }
                // The bottle item number is compared with the line's item number after trimming
                // both and converting them to upper case, and only when the setting is not blank.
                if (!string.IsNullOrEmpty(GParam.BottleItemNo) && !string.IsNullOrEmpty(GParam.BottleItemNo.Trim())
                    && vSaleFlow.item_no.Trim().ToUpper() == GParam.BottleItemNo.Trim().ToUpper())
                {
                    _retMsg = string.Format("商品[{0}]已设置为瓶子,不允许销售！", sMatnr);
                    _frmMain.ShowMessage(_retMsg);
                    _frmMain.ClearInput();
                    return (int)OperResult.RetError;
                }
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("商品状态判断结束");
                }
            }
            #endregion

            #region  以下商品为非条码秤商品
            // Only items that did not come from a fresh barcode can take their weight from the
            // attached scale.
            if (!IsFreshCode)
            {
                if (vSaleFlow.measure_flag == 1)//称重商品
                {
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("非生鲜称重商品数量设置开始");
                    }
                    // With a scale display active, a weighed item's quantity comes from the weight
                    // label. The label's Tag prefix is removed from its text and the rest is
                    // parsed, so a label reading the tag followed by "0.456" gives 0.456.
                    if (BalanceFatory.IsDisplayWgt) //如果本机连接电子称，则根据称上的重量采集
                    {
                        bool IsPlace = false;

                        string lblWeightStr = _frmMain.lblWeight.Text;
                        string lblWeightTag = _frmMain.lblWeight.Tag.ToString();
                        decimal lblWeightQty = SIString.TryDec(lblWeightStr.Replace(lblWeightTag, ""));
                        if (lblWeightQty > 0)
                        {
                            IsPlace = false;
                            vSaleFlow.sale_qnty = lblWeightQty;
                        }
                        else
                        {
                            // A weight not above zero shows a box asking for the item to be
                            // placed, then clears the input and aborts. IsPlace only selects this
                            // exit.
                            MsgBox.Show("请放置商品称重!");
                            IsPlace = true;
                        }
                        if (IsPlace)//是重新放置，还是退出
                        {
                            _frmMain.InputText = string.Empty;
                            _frmMain.ClearInput();
                            _frmMain.ShowMessage("请录入商品!");
                            return (int)OperResult.RetError;
                        }
                    }

                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("非生鲜称重商品数量设置结束");
                    }
                }
            }

            #endregion

            #region 设置金额
            if (vSaleFlow != null)
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("金额设置开始");
                }
                // sell_way stores the character whose code is the current sale-way value. A "B"
                // line gets negative quantity and money through -Math.Abs, so the result is
                // negative whichever sign the lookup produced.
                vSaleFlow.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
                if (vSaleFlow.sell_way == "B")
                {
                    vSaleFlow.sale_qnty = -Math.Abs(vSaleFlow.sale_qnty);
                    vSaleFlow.sale_money = -Math.Abs(vSaleFlow.sale_money);
                    vSaleFlow.source_money = -Math.Abs(vSaleFlow.source_money);
                }
                // Cashier, entry time and POS id are stamped on every line that reaches this
                // point.
                vSaleFlow.oper_id = GSale.CashierNo;
                vSaleFlow.oper_date = DateTime.Now;
                vSaleFlow.posid = GSale.PosId;
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("金额设置结束");
                }
            }
            #endregion

            #region 进行商品售价为0判断

            // The general zero-price check runs with its flag set to true, unless the fresh path
            // already ran it. A non-success result is returned as is, without clearing the input
            // here.
            if (saleTimes == 0)
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("价格为零检查开始");
                }

                int iret = CheckSalePriceZero(vSaleFlow, true);

                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("价格为零检查结束");
                }

                if (iret != (int)OperResult.RetSuccess)
                {
                    return iret;
                }
            }
            #endregion

            #region 进行退货
            if (_frmMain.CurSaleWay == PosSaleWay.Return)//退货
            {

                // Limits apply only to returns against a receipt with IsRetInSales enabled and a
                // non-empty receipt table.
                if (_frmMain.RetInfo.IsReturnBySheet
                    && GParam.IsRetInSales
                    && _frmMain.RetInfo.SaleDt.Rows.Count != 0)
                {
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("退货处理开始");
                    }

                    bool bRdmRet = !string.IsNullOrEmpty(_frmMain.RetInfo.RdmNo);
                    // Single quotes in the item number are doubled so the DataTable.Select filter
                    // stays a valid string literal.
                    DataRow[] rows = _frmMain.RetInfo.SaleDt.Select(" item_no = '" + vSaleFlow.item_no.Replace("'", "''") + "'");
                    if (rows.Length == 0)
                    {
                        // The message names the redemption number when there is one, otherwise the
                        // source flow number.
                        _frmMain.ShowMessage(string.Format("输入的商品不属于[{0}]销售小票，请重新输入！",
                            bRdmRet ? _frmMain.RetInfo.RdmNo : _frmMain.RetInfo.ReturnSrcFlowNo));
                        _frmMain.ClearInput();
                        return (int)OperResult.RetError;
                    }
                    decimal dSumItemQty = 0;//原单数量
                    // The limit counts this entry plus the same item's lines already in
                    // ListSaleFlow, which does not yet hold the new line. Values are compared as
                    // absolutes because return lines are negative: a receipt with 3, lines of -2
                    // and a new -2 give 4 > 3, which is refused.
                    decimal dTotalItemQty = vSaleFlow.sale_qnty;//退货总数量

                    foreach (DataRow r in rows)
                    {
                        dSumItemQty += SIString.TryDec(r["sale_qnty"]);
                    }

                    foreach (t_rm_saleflow sf in _frmMain.ListSaleFlow)
                    {
                        if (sf.item_no == vSaleFlow.item_no)
                        {
                            dTotalItemQty += sf.sale_qnty;
                        }
                    }
                    if (Math.Abs(dTotalItemQty) > Math.Abs(dSumItemQty))
                    {
                        _frmMain.ShowMessage(string.Format("输入的商品数量大于[{0}]销售小票原单商品总数[{1}]，请重新输入！",
                            bRdmRet ? _frmMain.RetInfo.RdmNo : _frmMain.RetInfo.ReturnSrcFlowNo,
                            dSumItemQty.ToString(GParam.FormatQty)));
                        _frmMain.ClearInput();
                        return (int)OperResult.RetError;
                    }

                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("退货处理结束");
                    }
                }
            }
            #endregion

            #region 会员销售处理
            if (!_frmMain.VipSaleState)//非会员销售
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("会员校验开始");
                }
                // Member entry is demanded only on an empty list, because FunKeyVip is called only
                // when the count is 0. A cancelled entry clears VipIsFirst. Only IsVipMust aborts,
                // so the first-order rule lets the sale continue without a member.
                if (GVip.IsVipMust//必须要求录入会员
                    || (GVip.IsVipMustFisrt && _frmMain.VipIsFirst))//首单必须要求录入会员）
                {
                    //当前清空状态下录入商品，如果启用了会员必须要输入，则弹出输入会员界面
                    if (_frmMain.ListSaleFlow.Count == 0 && FunKeyVip() == false)//清空状态获取焦点
                    {
                        _retMsg = "会员输入取消!";
                        _frmMain.ShowMessage(_retMsg);
                        _frmMain.VipIsFirst = false;

                        if (GVip.IsVipMust)
                        {
                            _frmMain.ClearInput();
                            return (int)OperResult.RetError;
                        }
                    }
                }
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("会员校验结束");
                }
            }
            #endregion

            #region 营业员校验
            // A salesperson is required before the first bound line when IsSalesCtrl is on.
            if (GParam.IsSalesCtrl && _frmMain.BindingSaleFlow.Count == 0)
            {
                //检查营业员(第一笔是否需要营业员)
                if (GSale.SaleMan == null || GSale.SaleMan.sale_id == "" || GSale.SaleMan.sale_id == "9999")
                {
                    // A missing salesperson, an empty id or id "9999" opens the salesperson
                    // dialog, except during a return by receipt. A null result aborts the entry; a
                    // chosen salesperson is kept in GSale and reused for the later lines.
                    if (!_frmMain.RetInfo.IsReturnBySheet)
                    {
                        if (GLog.IsRecordItemSLog)
                        {
                            GLog.WriteItemSLog("营员业校验开始");
                        }
                        FrmInputSaler frmInputSaler = new FrmInputSaler();
                        frmInputSaler.ShowDialog();
                        t_rm_saleman saleMan = frmInputSaler.RetSaleMan;
                        if (saleMan == null)
                        {
                            _retMsg = "营业员输入取消!";
                            _frmMain.ShowMessage(_retMsg);
                            _frmMain.ClearInput();
                            return (int)OperResult.RetError;
                        }
                        else
                        {
                            GSale.SaleMan = saleMan;

                            _retMsg = string.Format("当前营业员:{0}[{1}]", saleMan.sale_name, saleMan.sale_id);
                            GLog.WriteLocalOperLog(_retMsg);
                            _frmMain.ShowMessage(_retMsg);
                            _frmMain.ClearInput();
                        }
                    }
                }
            }
            #endregion


            _frmMain.SetScreenForSaleMan();//设置双屏中营业员名称显示
            // Salesperson id, name and rates are copied onto the line from GSale.SaleMan. The
            // merge step below uses sale_man to keep different salespeople on separate rows.
            vSaleFlow.sale_man = GSale.SaleMan.sale_id;//营业员ID
            vSaleFlow.SaleManName = GSale.SaleMan.sale_name;
            vSaleFlow.sale_rate = GSale.SaleMan.return_rate;//营业员提成比例
            vSaleFlow.sale_duty_rate = GSale.SaleMan.sale_duty_rate;
            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("营员业校验结束");
            }

            #region 库存检测

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("库存检测开始");
            }
            // && binds tighter than ||, so a bound row counts when it has the same item and a
            // price above zero, or the same item and sell_way "C". For example, rows of 2 and 1
            // plus a new 1 pass 4 to CheckItemStockQty.
            foreach (t_rm_saleflow sf in _frmMain.BindingSaleFlow)
            {
                if (sf.item_no == vSaleFlow.item_no
                    && sf.sale_price > 0 || sf.item_no == vSaleFlow.item_no
                    && sf.sell_way == "C"
                    )
                {
                    dTotatlItemQty += sf.sale_qnty;
                }
            }
            dTotatlItemQty += vSaleFlow.sale_qnty;


            // A failed stock check clears the input and aborts before the line is added anywhere.
            if (!CheckItemStockQty(dTotatlItemQty, vSaleFlow, _frmMain.ListSaleFlow))
            {
                _frmMain.ClearInput();
                return (int)OperResult.RetError;
            }

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("库存检测结束");
            }

            #endregion

            DateTime dtTwo = DateTime.Now;
            if (strTimeType.Equals("1"))
            {
                GLog.WriteMonitorLog(string.Format("录入商品{0}：{1}读取耗时{2}s",
                    vSaleFlow.item_no, GConn.IsConnectServer ? "联网" : "断网", (dtTwo - dtOne).TotalSeconds));
            }

            DateTime dt3 = DateTime.Now;

            // Money is recalculated from price times quantity before the line is added, except on
            // coupon lines, which keep zero money. For the amount-mode fresh paths this replaces
            // the barcode amount, and the promotion step below is skipped for those paths.
            vSaleFlow.sale_money = string.IsNullOrEmpty(vSaleFlow.CertNo) ? vSaleFlow.sale_price * vSaleFlow.sale_qnty : 0;
            // The line joins ListSaleFlow before the promotion step, so SaleQtyInPLU sees it
            // together with the lines already entered.
            _frmMain.ListSaleFlow.Add(vSaleFlow);

            #region 促销相关
            // Promotions run for non-fresh lines and for weight-mode fresh codes that are not 18
            // characters. Amount-mode and 18-character lines were already priced above. The member
            // price is set first, then the quantity promotion is worked out over the whole list.
            if (!IsFreshCode ||
                (IsFreshCode && GParam.IsPluBarWght && iInputLen != 18))
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("非生鲜商品或重量条码商品特价处理开始");
                }

                //会员价

                if (_frmMain.VipSaleState &&
                    _frmMain.VipInfo != null)
                {
                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("非生鲜商品或重量条码商品会员价处理开始");
                    }

                    SetVipPrice(vSaleFlow);

                    if (GLog.IsRecordItemSLog)
                    {
                        GLog.WriteItemSLog("非生鲜商品或重量条码商品会员价处理结束");
                    }
                }

                //汇总数量促销
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("非生鲜商品或重量条码商品促销价处理开始");
                }

                SaleQtyInPLU(_frmMain.ListSaleFlow, vSaleFlow, true, true);
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("非生鲜商品或重量条码商品促销价处理结束");
                }

                if (GLog.IsRecordFlowUpdateLog)
                {
                    string logStr = "促销价记录： 商品编号：" + vSaleFlow.item_no
                          + " 原价：" + vSaleFlow.source_price
                          + " 促销价：" + vSaleFlow.sale_price
                          + " 促销编号：" + vSaleFlow.plan_no;
                    GLog.WriteFlowUpdateLog(logStr);
                }

                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("非生鲜商品或重量条码商品特价处理结束");
                }

            }
            #endregion


            // Weight-mode fresh lines recompute money from the promoted price. With quantity 1.25,
            // source price 8.00 and sale price 6.40, money is 8.00, source money 10.00 and
            // pref_amt 2.00. A zero price becomes 1 first.
            if (IsFreshCode
                && GParam.IsPluBarWght && iInputLen != 18) 
            {
                if (vSaleFlow.sale_price == 0)
                {
                    vSaleFlow.sale_price = 1;
                }
                vSaleFlow.sale_money = vSaleFlow.sale_qnty * vSaleFlow.sale_price;
                vSaleFlow.source_money = vSaleFlow.sale_qnty * vSaleFlow.source_price;
                vSaleFlow.pref_amt = vSaleFlow.source_money - vSaleFlow.sale_money;
            }

            DateTime dt4 = DateTime.Now;
            if (strTimeType.Equals("1"))
            {
                GLog.WriteMonitorLog(string.Format("录入商品{0}：{1}促销耗时{2}s",
                    vSaleFlow.item_no, GConn.IsConnectServer ? "联网" : "断网", (dt4 - dt3).TotalSeconds));
            }

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("刷新双屏显示开始");
            }


            // Totals are refreshed after promotions, so they include any price the promotion step
            // changed.
            _frmMain.SetTotalAmt();
            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("刷新双屏显示结束");
            }

            #region 相同商品累加
            // Merging runs only with IsSumItem set and at least one bound row.
            if (GParam.IsSumItem
                && _frmMain.BindingSaleFlow.Count > 0)
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("累加相同商品开始");
                }
                // With IsNoAddWeight set, fresh lines and weighed (measure_flag 1) lines are never
                // merged; the cursor just moves to the last row.
                if (!GParam.IsNoAddWeight || (!IsFreshCode && vSaleFlow.measure_flag != 1))
                {
                    List<t_rm_saleflow> flow
                       = _frmMain.BindingSaleFlow.DataSource as List<t_rm_saleflow>;
                    // Coupon lines are left out of the candidates, so coupon rows never absorb
                    // ordinary entries.
                    List<t_rm_saleflow> saleFlowNotCert = flow.Where(item => string.IsNullOrEmpty(item.CertNo)).ToList();
                    // A merge needs the same item, price and salesperson, must be another row
                    // than the new one, and is not done for serial-tracked items. The new row is
                    // removed after its quantity is added to the match.
                    t_rm_saleflow curRow
                        = saleFlowNotCert.Find(o =>
                            o.item_no == vSaleFlow.item_no
                            && o.sale_price == vSaleFlow.sale_price
                            && o.sale_man == vSaleFlow.sale_man //营业员 
                            && o != vSaleFlow
                            && vSaleFlow.allow_flag != "1"
                        );
                    if (curRow != null)
                    {
                        curRow.sale_qnty += vSaleFlow.sale_qnty;
                        flow.Remove(vSaleFlow);
                    }

                    // The cursor moves to the first row with the same item number. hIndex is
                    // 1-based, so Position = hIndex - 1 is that row's 0-based index; MoveLast on
                    // the non-matching passes leaves the cursor at the end if none matches.
                    int hIndex = 1;//行索引，用于判断是否被删除
                    foreach (t_rm_saleflow sf in _frmMain.BindingSaleFlow)
                    {
                        if (vSaleFlow.item_no == sf.item_no)
                        {
                            _frmMain.BindingSaleFlow.Position = hIndex - 1;//-1是为了使该行处于顶端
                            break;
                        }
                        _frmMain.BindingSaleFlow.MoveLast();
                        hIndex++;
                    }
                }
                else //存在称重商品则把新扫描的移到最后一行
                {
                    _frmMain.BindingSaleFlow.MoveLast();
                }
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("累加相同商品结束");
                }
            }
            #endregion
            #region 商品串号管理
            // Serial entry happens after merging. Serial-tracked lines are not merged, so the
            // serial stays on its own row.
            if (vSaleFlow.allow_flag == "1") //调出序列号页面 
            {
                // For serial-tracked items a serial dialog opens. A cancelled dialog leaves
                // serials_no unchanged.
                FrmSerialInput frm = new FrmSerialInput();
                frm.ShowDialog();
                if (!frm.IsCancel)
                    vSaleFlow.serials_no = frm.RetSerialNo;
            }
            #endregion

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("界面/断电/日志开始");
            }

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("刷新界面开始");
            }
            _frmMain.GeneralRefresh(); //刷新界面主要是为了把序列号显示出来
            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("刷新界面结束");
            }

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("写商品交易日志开始");
            }
            // The PLU operation log records final quantity, money and price after merging and
            // promotions.
            _retMsg = "交易商品" + "<" + vSaleFlow.item_no + ">" + "数量" + "<"
                        + vSaleFlow.sale_qnty.ToString(GParam.FormatQty) + ">";
            GLog.WritePosOperLog(
                   PosOptype.PLU.ToString(),
                   false,
                   vSaleFlow.item_no,
                   vSaleFlow.sale_money,
                   vSaleFlow.sale_price,
                   _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty,
                   string.Empty,
                   _retMsg,
                   GSale.CashierNo
               );

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("写商品交易日志结束");
            }

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("保存断电数据开始");
            }
            // The power-loss copy is written from ListSaleFlow after each accepted entry, with
            // member info only during a member sale.
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("保存断电数据结束");
            }

            if (GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("界面/断电/日志结束");
            }

            #region 刷新客显
            if (GDevice.PosDisplay != null)
            {
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("刷新客显开始");
                }
                // In BNECDIS mode the display shows unit price and running total, or zeros when
                // the grid is empty or has no current row. Otherwise it shows name, quantity,
                // price and money, but only when MoneyDispWay is off.
                if (GDevice.PosDisplay.BNECDIS)
                {
                    if (
                        _frmMain.GvSaleFlow.RowCount == 0
                        || _frmMain.BindingSaleFlow.Current == null
                        )
                    {
                        GDevice.PosDisplay.Display(
                           PosOpState.PosStateNormal,
                           "",
                           "",
                          "0.00",
                          "0.00"//显示一个 共计0 
                         );
                    }

                    else //切换显示 显示商品名称或金额
                    {
                        GDevice.PosDisplay.Display(
                          PosOpState.PosStateNormal,
                           "",
                           "",
                           vSaleFlow.sale_price.ToString("0.00"),
                           _frmMain.TotalAmt
                          );
                    }

                }
                else if (!(GDevice.PosDisplay.MoneyDispWay))
                {
                    GDevice.PosDisplay.Display(
                        PosOpState.PosStateNormal,
                        vSaleFlow.last_item_name,
                        vSaleFlow.sale_qnty.ToString(GParam.FormatQty),
                        vSaleFlow.sale_price.ToString(GParam.FormatPrice),
                        vSaleFlow.sale_money.ToString(GParam.FormatMoney)
                    );
                }
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("刷新客显结束");
                }
            }
            #endregion





            // For non-fresh weighed items with a scale display, the money label is rewritten as
            // its Tag prefix plus live weight times the line price, formatted as money.
            if (!IsFreshCode
                && vSaleFlow.measure_flag == 1
                && BalanceFatory.IsDisplayWgt)
            {
                //按本机电子称，实时改变收银界面显示的金额
                string lblWeightStr = _frmMain.lblWeight.Text;
                string lblWeightTag = _frmMain.lblWeight.Tag.ToString();
                decimal lblWeightQty = SIString.TryDec(lblWeightStr.Replace(lblWeightTag, ""));
                if (lblWeightQty > 0)
                {
                    string moneyStr = (lblWeightQty * vSaleFlow.sale_price).ToString(GParam.FormatMoney);

                    string lblMoneyStr = _frmMain.lblMoney.Text;
                    string lblMoneyTag = _frmMain.lblMoney.Tag.ToString();
                    decimal lblMoneyQty = SIString.TryDec(lblMoneyStr.Replace(lblMoneyTag, ""));

                    _frmMain.lblMoney.Text = string.Format("{0}{1}", _frmMain.lblMoney.Tag.ToString(), moneyStr);
                }
            }

            // The total duration is measured from the start of the method and logged only when
            // timeType is "1".
            dt4 = DateTime.Now;
            if (strTimeType.Equals("1"))
            {
                GLog.WriteMonitorLog(string.Format("录入商品{0}：{1}总耗时{2}s",
                    vSaleFlow.item_no, GConn.IsConnectServer ? "联网" : "断网", (dt4 - dtOne).TotalSeconds));
            }

            if (GLog.IsRecordItemSLog)
            {
                if (vSaleFlow != null)
                {
                    GLog.WriteItemSLog("最终商品金额：" + vSaleFlow.sale_money.ToString("#0.00"));
                }
                GLog.WriteItemSLog("商品[" + sMatnr + "]----------处理结束----------");
            }
            // Reaching the end means the line was added, or merged into an existing row, and every
            // display and log was updated.
            return (int)OperResult.RetSuccess;
        }
        #endregion
    }
}
