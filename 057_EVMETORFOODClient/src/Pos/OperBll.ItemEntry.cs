/*
 * Adds one scanned or typed item to the current sale when the cashier presses the item-entry key.
 * The input text is resolved to a t_rm_saleflow row by trying, in turn, a fresh-food barcode
 * parse, an auxiliary-barcode lookup, an item-number lookup, and finally subcode, mnemonic or
 * fuzzy search dialogs that feed the chosen item number back into FunKeyPLU with bCallFlag false.
 * The row then goes through cancel mode, status, price, return-sheet, member, salesperson and
 * stock checks, gets priced and weighed, and is added to _frmMain.ListSaleFlow, merged with a
 * matching row where allowed, saved for recovery and shown on the customer display. Returns are 0
 * when the entry is done or handled, -1 to stop further processing, -2 to keep the caller's
 * existing handling, or whatever nonzero value the price check gives. When GLog.IsRecordItemSLog
 * is on, each stage's duration is gathered into one list and written at the end of the normal
 * path.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.VIP;
using EVMETOR.FOOD.Common;
using EVMETOR.Balance;
using EVMETOR.FOOD.Device;
using System.Diagnostics;
using Microsoft.Win32;
using EVMETOR.FOOD.Client.Pos.Commen;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Promote;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Transfer;
using System.Security.Principal;
using EVMETOR.Renbenor.ExControls;
using System.ComponentModel.Design;
using System.Net.Sockets;
using KzMemberPay;
using System.Drawing.Printing;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    public partial class OperBll : IDisposable
    {
        #region 功能键

        /// <summary>
        /// 功能键：检定码[(枚举型OPER.PLU)]
        /// </summary>
        /// <returns>
        /// -1 输入错误，后续操作就不再继续执行了；
        /// -2 输入错误，后续保持原有相关处理逻辑
        /// </returns>
        public Int32 FunKeyPLU(Boolean bCallFlag)
        {
            #region 功能约束

            // The key is accepted only while the POS is idle and the sale way is SALE or RTN; any
            // other state shows a message and returns -1 without clearing the input.
            if ((_frmMain.PosState != PosOpState.IDLE) || (_frmMain.CurSaleWay != PosSaleWay.SALE && _frmMain.CurSaleWay != PosSaleWay.RTN))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return -1;
            }

            // Empty input returns -1 with no message, so pressing the key on a blank field does
            // nothing.
            if (_frmMain.InputText.Length == 0) { return -1; }

            #endregion

            #region 日志

            // This millisecond timestamp is the id passed with every monitoring entry of this
            // call, so all stage rows of one scan can be grouped; two calls within the same
            // millisecond would get the same id.
            string yySnowflakeId = DateTime.Now.ToString("yyMMddHHmmssfff");
            Stopwatch yyStopwatch = new Stopwatch();
            string yyItemName = "----商品----";
            // Each timed stage first stores the stopwatch reading here and, once the stage ends,
            // replaces it with the reading minus the stored value. For example, a reading of 120
            // ms before a lookup and 150 ms after logs a duration of 30 ms.
            int yyExcuteTime = 0;
            var yyStart = DateTime.Now;
            // 创建日志列表对象
            string yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
            // Entries pile up in this local list and reach WriteMonitorLog only at the end of the
            // normal path; a return before that point never reaches that call.
            List<t_sys_monitoring_log> yyMonitoring_log = new List<t_sys_monitoring_log>();

            // 同步变量
            string barcode = SIString.TryStr(_frmMain.InputText).Trim().ToUpper();

            if (GLog.IsRecordItemSLog)
            {

                // The first entry goes in with a duration of 0, before the stopwatch is started.
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);

                // 记录过程开始时间
                yyStopwatch.Start();
            }

            #endregion 日志

            /*****************************
             * 商品查询
             * 1.包装
             * 2.辅助条码
             * 3.货号 以上两步由GetItemInfo一次查询实现
             * 4.生鲜码
             * 需要针对列表商品挨个进行校验判断
             * *****************************/

            decimal qty = _frmMain.DefaultItemQnty;
            // Total stock units of this item in the sale, built up before the stock check.
            decimal num = 0;
            t_rm_saleflow saleflow = null;
            bool isFresh = false;
            string fCode = string.Empty;
            decimal itemAmt = 0, itemWeight = 0;
            // Iz holds the result of the early zero-price check for fresh items, and
            // priceCheckCount records that it ran so the general check further down is skipped and
            // not run twice.
            int Iz = 0;
            int priceCheckCount = 0;

            // Recursive calls made after a dialog or subcode lookup pass false, which skips the
            // fresh parse, the first-load lookup, the auxiliary-barcode lookup and the subcode and
            // mnemonic searches, going straight to the item-number lookup.
            if (bCallFlag)
            {
                try
                {

                    // 检查生鲜标识
                    isFresh = _barcodeBll.ParseBarcode(barcode, GParam.PluFreshNo, GParam.PluFreshEan13Chk,
                     GParam.IsPluBarWght, GParam.WeightLen, GParam.PluFreshAmt, ref fCode, ref itemWeight, ref itemAmt);

                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyItemName = "解析生鲜条码";
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                        yyStart = DateTime.Now;
                        yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                    }
                    #endregion

                    //用户扫描非商品情况处理
                    if (_frmMain.isFirstLoad)
                    {
                        #region 日志
                        if (GLog.IsRecordItemSLog)
                        {
                            yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                        }
                        #endregion

                        isFresh = false;
                        string itemNo = _itemBll.GetOneItemNo();
                        if (String.IsNullOrEmpty(itemNo)) { return 0; }

                        saleflow = _itemBll.GetItemInfo(GSale.StoreNo, itemNo, 1,
                            GParam.IsShowItemFullName, GParam.ItemDisplayUnit);

                        if (saleflow == null) { return 0; }

                        _frmMain.isFirstLoad = false;

                        #region 日志
                        if (GLog.IsRecordItemSLog)
                        {
                            yyItemName = "首次加载校验";
                            yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                            yyStart = DateTime.Now;
                            yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                            GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                        }
                        #endregion
                    }
                }
                catch (Exception e)
                {
                    // An exception from the parse or from the first-load lookup shows its message,
                    // clears the input and returns -1.
                    MsgBox.Show($"生鲜条码异常，详细信息：\r\n{e.Message}");
                    _frmMain.ClearInput();
                    return -1;
                }
                if (isFresh)
                {


                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                    }
                    #endregion

                    // The parsed weight is passed as the lookup quantity, so the row starts out
                    // with the barcode's raw weight value.
                    saleflow = _itemBll.GetItemInfo(GSale.StoreNo, fCode, itemWeight,
                        GParam.IsShowItemFullName, GParam.ItemDisplayUnit);

                    // A fresh code that matches no item is treated as an ordinary barcode; barcode
                    // still holds the full input here, so the auxiliary-barcode lookup below
                    // searches for the whole code.
                    if (saleflow == null)
                    {
                        #region 非烫样物品售卖
                        isFresh = false;
                        #endregion
                    }
                    else
                    {
                        //增加份量验证，烫样份量系数为1
                        if (_frmMain.InputText.Length < 18 && _frmMain.InputText.Length > 10)
                        {

                            Iz = CheckSalePriceZero(saleflow, false);
                            priceCheckCount += 1;
                            if (Iz != 0) { return Iz; }
                        }

                        // Weight-in-barcode mode, or any 18-character code, scales the raw value:
                        // by WeightDec for measure_flag 1, doubled again when IsQtyMultiply is
                        // set, or by NumberDec for measure_flag 2. With a raw value of 1250 and a
                        // WeightDec of 0.001, the quantity is 1.25, or 2.5 when doubled.
                        if (GParam.IsPluBarWght || _frmMain.InputText.Length == 18)
                        {
                            if (saleflow.measure_flag == 1)
                            {
                                itemWeight = itemWeight * GParam.WeightDec;
                                if (GParam.IsQtyMultiply)
                                {
                                    //重量扩大2倍
                                    itemWeight = itemWeight * 2;
                                }
                            }
                            else if (saleflow.measure_flag == 2)
                            {
                                //数量
                                itemWeight = itemWeight * GParam.NumberDec;
                            }
                            // A zero quantity becomes 1 so the division by itemWeight just below
                            // never divides by zero.
                            if (itemWeight == 0)
                            {
                                itemWeight = 1;
                            }
                            saleflow.sale_qnty = itemWeight;
                            if (_frmMain.InputText.Length == 18)
                            {
                                // An 18-character code carries both the amount and the weight, so
                                // the unit price is derived from them: an amount of 12.50 over 2.5
                                // gives 5.00. source_price is filled in only when the item had
                                // none.
                                saleflow.sale_price = itemAmt / itemWeight;
                                if (saleflow.source_price <= 0)
                                {
                                    saleflow.source_price = saleflow.sale_price;
                                }
                                saleflow.sale_money = itemAmt;
                            }
                        }
                        else if (!GParam.IsPluBarWght)
                        {
                            //判断促销
                            if (_frmMain.CurSaleWay == PosSaleWay.SALE)
                            {
                                // sell_way at this point is still the value the lookup returned;
                                // it is overwritten with the current sale way only further down.
                                if ((saleflow.promote_flag.Equals("N")) == false && saleflow.sell_way != "C" && saleflow.sell_way != "B")
                                {
                                    decimal mprice = _promoteBll.GetPrice(GVar.BranchNo, fCode);
                                    if (mprice > 0)
                                    { saleflow.sale_price = mprice; }
                                }
                            }

                            if (saleflow.sale_price == 0)
                            {
                                saleflow.sale_price = 1;
                            }

                            saleflow.sale_qnty = itemAmt / saleflow.sale_price;
                            saleflow.sale_money = itemAmt;
                            saleflow.source_money = itemAmt;
                        }
                        // A fresh item whose measure_flag is 0 is rejected with -1 only after the
                        // quantity and price work above, so those values are simply thrown away.
                        if (saleflow.measure_flag == 0)
                        {
                            this._frmMain.ShowMessage($"必须设置称重商品[{saleflow.item_no}]的“计价方式!”");
                            _frmMain.ClearInput();
                            return -1;
                        }

                        // From here on, messages, logs and the stock check use the parsed item
                        // code and weight, not the raw scanned text.
                        barcode = fCode;
                        qty = itemWeight;
                    }

                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyItemName = "生鲜处理";
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                        yyStart = DateTime.Now;
                        yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                    }
                    #endregion
                }


                #region 辅助条码查询

                // The auxiliary-barcode lookup runs only on the first call and only when the fresh
                // steps found nothing; this overload takes no quantity.
                if (saleflow == null)
                {
                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                    }
                    #endregion


                    saleflow = _itemBll.GetItemInfo(GSale.StoreNo, barcode, GParam.IsShowItemFullName, GParam.ItemDisplayUnit);

                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyItemName = $"辅助条码查询商品信息，条码：{barcode}";
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                        yyStart = DateTime.Now;
                        yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                    }
                    #endregion
                }
                #endregion
            }

            #region 商品货号查询
            // Item-number lookup with the default quantity; this is the only lookup a recursive
            // call performs.
            if (saleflow == null)
            {
                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                }
                #endregion

                saleflow = _itemBll.GetItemInfo(GSale.StoreNo, barcode, qty, GParam.IsShowItemFullName,
                    GParam.ItemDisplayUnit);

                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyItemName = $"货号查询商品信息，货号：{barcode}";
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                    yyStart = DateTime.Now;
                    yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                }
                #endregion
            }
            #endregion

            #region 其他处理
            if (saleflow != null)
            {
                // sell_way is overwritten with the current sale way as a one-character string. For
                // "B", the row quantity, qty and itemAmt are all made negative.
                saleflow.sell_way = Convert.ToChar(this._frmMain.CurSaleWay).ToString();
                if (saleflow.sell_way == "B") //兑奖：负数
                {
                    // Negating the absolute value keeps the sign negative whatever it was before:
                    // 2 becomes -2, and -2 stays -2.
                    saleflow.sale_qnty = -Math.Abs(saleflow.sale_qnty);
                    qty = -Math.Abs(qty);
                    itemAmt = -Math.Abs(itemAmt);
                }

                saleflow.oper_id = GSale.CashierNo;
                saleflow.oper_date = System.DateTime.Now;
                saleflow.posid = GSale.PosId;
            }
            #endregion

            #region 商品类型及会员状态判断
            //判断商品是否为空,商品不为空跳过，否则按一下流程判断

            if (saleflow == null)
            {
                // Set when the mnemonic search found several items and showed its dialog; that
                // path then skips the fuzzy search below, clears the input and returns 0 even if
                // nothing was chosen.
                bool bCheck = false;    //录入编码有多个商品
                if (bCallFlag)
                {
                    string itemNo = string.Empty;

                    // More than one subcode match opens the query dialog, and exactly one match is
                    // used directly. Either way the item number is fed back through a recursive
                    // call, whose own result is ignored, and this call returns -2. A cancelled
                    // dialog falls through to the mnemonic search.
                    DataTable dtReturnNo = _itemBll.GetItemByItemSubNo(barcode); //客户录入编码多个商品
                    if (dtReturnNo.Rows.Count > 1)
                    {
                        //商品模糊查询界面   
                        FrmQueryItem frmQuery = new FrmQueryItem(barcode);
                        frmQuery.ShowDialog();
                        if (SIString.TryStr(frmQuery.RetItemNo).Trim() != string.Empty)
                        {
                            this._frmMain.InputText = SIString.TryStr(frmQuery.RetItemNo).Trim();
                            FunKeyPLU(false);
                            return -2; //-2输入错误，后续保持原有相关处理逻辑
                        }
                    }
                    else if (dtReturnNo.Rows.Count > 0)
                    {
                        itemNo = dtReturnNo.Rows[0]["item_no"].ToString().Trim();
                        if (SIString.TryStr(itemNo) != string.Empty && SIString.TryStr(itemNo).Trim() != string.Empty)
                        {
                            this._frmMain.InputText = itemNo;
                            FunKeyPLU(false);
                            return -2; //-2输入错误，后续保持原有相关处理逻辑
                        }
                    }

                    // Mnemonic search runs only when IsZjmSale is on, using exact or LIKE matching
                    // according to IsZjmSaleLike; a single row is used directly and several rows
                    // open the mnemonic dialog.
                    if (GParam.IsZjmSale)
                    {
                        string retItemNo = string.Empty;
                        DataTable dt = _itemBll.GetItemByItemRem(barcode, GParam.IsZjmSaleLike);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            if (dt.Rows.Count == 1)
                            {
                                retItemNo = SIString.TryStr(dt.Rows[0]["item_no"]).Trim();
                            }
                            else
                            {
                                FrmQueryItemByRem frm = new FrmQueryItemByRem(barcode);
                                frm.ShowDialog();
                                retItemNo = frm.RetItemNo.Trim();
                                bCheck = true;
                            }
                            if (!string.IsNullOrEmpty(retItemNo))
                            {
                                this._frmMain.InputText = retItemNo;
                                FunKeyPLU(false);
                                return -2; //-2输入错误，后续保持原有相关处理逻辑
                            }
                        }
                    }
                }

                // A recursive call that still finds nothing also ends up here. A fuzzy match opens
                // the query dialog and returns 0 whether or not an item was chosen; with no match
                // at all, the not-found message shows in the status line and a message box, the
                // input is cleared and -2 is returned.
                if (bCheck == false)
                {
                    if (_itemBll.ItemLikeExists(barcode))
                    {
                        //商品模糊查询界面                       
                        FrmQueryItem frmQuery = new FrmQueryItem(barcode);
                        frmQuery.ShowDialog();
                        if (SIString.TryStr(frmQuery.RetItemNo).Trim() != string.Empty)
                        {
                            this._frmMain.InputText = SIString.TryStr(frmQuery.RetItemNo).Trim();
                            FunKeyPLU(false);
                        }
                        return 0;
                    }
                    else
                    {
                        this._retMsg = $"货号为[{barcode}]商品不存在！";
                        this._frmMain.ShowMessage(this._retMsg);
                        EVMETOR.Renbenor.Common.MsgBox.Show(this._retMsg);
                        _frmMain.ClearInput();
                        return -2; //-2输入错误，后续保持原有相关处理逻辑
                    }
                }

                _frmMain.ClearInput();
                return 0;
            }
            #endregion

            #region 商品取消
            // Cancel mode removes one unit from the first row with this item number, or removes
            // the row when its quantity is 1 or less. A row of 3 becomes 2, while rows of 1 or 0.5
            // are removed. The break right after the removal ends the foreach before it moves on.
            if (this._frmMain.IsItemCancel)
            {
                decimal cancelQty = 1;  //默认减少1
                //取消某商品
                //明细销售根据货号显示起到批量取消的作用，但是不报表统计不支持合并多行
                bool existCancel = false;
                foreach (t_rm_saleflow item in this._frmMain.BindingSaleFlow)
                {
                    if (item.item_no == saleflow.item_no)
                    {
                        if (item.sale_qnty > cancelQty)
                        {
                            item.sale_qnty -= cancelQty;
                        }
                        else
                        {
                            this._frmMain.BindingSaleFlow.Remove(item);
                        }
                        existCancel = true;
                        break;
                    }
                }

                if (existCancel)
                {
                    // After a cancel, the list is re-bound and saved for recovery, and the
                    // deletion is logged at unit price times the cancelled quantity.
                    this._frmMain.BindingSaleFlow.ResetBindings(false);
                    _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);
                    this._retMsg = $"成功取消{cancelQty.ToString(GParam.FormatQty)}个商品[{barcode}]";
                    GLog.WritePosOperLog("DEL", false, barcode, (saleflow.sale_price * cancelQty), saleflow.sale_price,
                    this._frmMain.VipSaleState ? this._frmMain.VipInfo.card_id : string.Empty, string.Empty, this._retMsg, GSale.CashierNo);
                }
                else
                {
                    this._retMsg = "不存在要取消的商品！";
                }
                // With IsDelItemType on, cancel mode stays active for the next scan, but it always
                // switches off once the list is empty.
                if (!GParam.IsDelItemType)
                {
                    this._frmMain.IsItemCancel = false;
                }
                if (this._frmMain.BindingSaleFlow.Count <= 0)
                {
                    this._frmMain.IsItemCancel = false;
                }
                this._frmMain.ClearInput();
                this._frmMain.ShowMessage(_retMsg);
                return 0;
            }
            #endregion

            #region 商品状态判断
            // Status checks run only in SALE. A discontinued item (sale_flag 2) returns -2 before
            // the combine and mix-sale checks, while a stopped item (sale_flag 1) is caught after
            // them and returns -1.
            if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
            {
                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                }
                #endregion

                //销售
                if (saleflow.sale_flag == 2)
                {
                    //已淘汰的商品
                    _retMsg = $"货号为[{barcode}]商品已淘汰！";
                    _frmMain.ShowMessage(_retMsg);
                    _frmMain.ClearInput();
                    return -2; //-2输入错误，后续保持原有相关处理逻辑
                }
                if (!CheckItemCombine(saleflow))
                {
                    _frmMain.ClearInput();
                    return -1;
                }
                //判断混销品是否冲突
                if (!CheckItemMixSale(saleflow))
                {
                    _frmMain.ClearInput();
                    return -1;
                }

                if (saleflow.sale_flag == 1)
                {
                    _retMsg = $"商品[{barcode}]已设置为停售商品,不允许销售！";
                    _frmMain.ShowMessage(_retMsg);
                    _frmMain.ClearInput();
                    return -1;
                }

                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyItemName = $"商品状态判断";
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                    yyStart = DateTime.Now;
                    yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                }
                #endregion
            }
            #endregion

            #region 售价为0时判断

            // This is the general zero-price check, with true as its second argument, for every
            // row that did not get the early fresh-item check.
            if (priceCheckCount == 0)
            {
                int I = CheckSalePriceZero(saleflow, true);
                if (I != 0)
                {
                    return I;
                }
            }

            #endregion

            #region
            // For a return against a sheet, the item must appear in that sheet's rows. The
            // quantity being returned plus the quantities already in the list for this item may
            // not exceed the sheet total, compared by absolute value. With a sheet total of 3, 2
            // already entered and 2 new, the sum of 4 is rejected.
            if (this._frmMain.CurSaleWay == PosSaleWay.RTN && _frmMain.RetInfo.IsReturnBySheet && GParam.IsRetInSales
                && _frmMain.RetInfo.SaleDt.Rows.Count != 0)
            {
                DataRow[] rows = _frmMain.RetInfo.SaleDt.Select(" item_no = '" + saleflow.item_no + "'");
                if (rows.Length == 0)
                {
                    this._frmMain.ShowMessage("输入的商品不属于[" + _frmMain.RetInfo.ReturnSrcFlowNo + "]销售小票，请重新输入！");
                    this._frmMain.ClearInput();
                    return -1;
                }

                decimal curQty = 0;//当前单商品数量
                decimal cureQty = saleflow.sale_qnty;

                foreach (DataRow dr in rows)
                {
                    curQty += SIString.TryDec(dr["sale_qnty"]);
                }

                foreach (t_rm_saleflow sale in _frmMain.ListSaleFlow)
                {
                    if (sale.item_no == saleflow.item_no)
                    {
                        cureQty += sale.sale_qnty;
                    }
                }

                if (Math.Abs(cureQty) > Math.Abs(curQty))
                {
                    this._frmMain.ShowMessage("输入的商品数量大于[" + _frmMain.RetInfo.ReturnSrcFlowNo + "]销售小票原单商品总数[" + curQty.ToString(GParam.FormatQty) + "]，请重新输入！");
                    this._frmMain.ClearInput();
                    return -1;
                }
            }
            #endregion

            #region VIP处理

            // The member prompt appears only when no member is active and the list is still empty,
            // either because membership is mandatory or because a first-item prompt is configured.
            // Cancelling clears VipIsFirst so the first-item prompt is not repeated, and only the
            // mandatory setting aborts with -1.
            if (!this._frmMain.VipSaleState)
            {
                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                }
                #endregion

                //非会员下开始销售
                //我是会员或者 强制开启
                if (GVip.IsVipMust || (GVip.IsVipMustFisrt && this._frmMain.VipIsFirst))
                {
                    if (_frmMain.ListSaleFlow.Count == 0)
                    {
                        if (!FunKeyVip(false))
                        {
                            this._retMsg = "会员输入取消!";
                            this._frmMain.ShowMessage(_retMsg);
                            this._frmMain.VipIsFirst = false;
                            if (GVip.IsVipMust) { _frmMain.ClearInput(); return -1; }
                        }
                    }
                }
                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyItemName = $"会员校验";
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                    yyStart = DateTime.Now;
                    yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                }
                #endregion
            }
            #endregion

            #region 营业员判断
            if (GLog.IsRecordItemSLog)
            {
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
            }

            // With IsSalesCtrl on, the first row of a sale asks for a salesperson when none is set
            // or its sale_id is empty or "9999", but not for returns against a sheet. A visible
            // on-screen keyboard is hidden while the dialog is open and shown again afterwards,
            // and cancelling returns -1.
            if (GParam.IsSalesCtrl && this._frmMain.BindingSaleFlow.Count == 0)
            {
                if (GSale.SaleMan == null ||
                    (GSale.SaleMan.sale_id == "" || GSale.SaleMan.sale_id == "9999"))
                {
                    if (!_frmMain.RetInfo.IsReturnBySheet)
                    {
                        #region 销售控制，弹出营业员输入框
                        bool isshowAbcKey = false;
                        if (_frmMain.FrmAbcKey != null && _frmMain.FrmAbcKey.Visible)
                        {
                            isshowAbcKey = true;
                        }
                        if (isshowAbcKey)
                        {
                            _frmMain.FrmAbcKey.Visible = false;
                        }

                        FrmInputSaler frmSaler = new FrmInputSaler();
                        frmSaler.ShowDialog();

                        if (isshowAbcKey)
                        {
                            _frmMain.FrmAbcKey.Visible = true;
                        }
                        t_rm_saleman saleMan = frmSaler.RetSaleMan;
                        if (saleMan == null)
                        {
                            this._retMsg = "营业员输入取消!";
                            this._frmMain.ShowMessage(this._retMsg);
                            _frmMain.ClearInput();
                            return -1;
                        }
                        GSale.SaleMan = saleMan;
                        this._retMsg = $"当前营业员:{saleMan.sale_name}[{saleMan.sale_id}]";
                        GLog.WriteLocalOperLog(this._retMsg);
                        this._frmMain.ShowMessage(this._retMsg);
                        _frmMain.ClearInput();
                        #endregion
                    }
                }
            }
            // These assignments read GSale.SaleMan directly, so it must already be set on every
            // path that gets this far.
            this._frmMain.SetScreenForSaleMan();
            saleflow.sale_man = GSale.SaleMan.sale_id;
            saleflow.sale_rate = GSale.SaleMan.return_rate;
            saleflow.sale_duty_rate = GSale.SaleMan.sale_duty_rate;
            saleflow.sale_name = GSale.SaleMan.sale_name;

            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyItemName = $"营业员校验";
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                yyStart = DateTime.Now;
                yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
            }
            #endregion

            #endregion

            #region 库存预警

            // Stock is checked only when EnableWCF is off, and never for RTN. The stock quantity
            // is qty times unit_spec summed over existing rows of this item with a positive price,
            // plus the new row: two rows of 2 at spec 6 plus a new 1 at spec 6 gives 30. The check
            // runs only when stock alerts are on or selling without stock is off.
            if (!AppInfo.EnableWCF)
            {
                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                }
                #endregion

                //库存预警//库存处理
                foreach (t_rm_saleflow item in this._frmMain.BindingSaleFlow)
                {
                    if (item.item_no == saleflow.item_no && item.sale_price > 0)
                    {
                        num += item.sale_qnty * item.unit_spec;
                    }
                }
                num += saleflow.sale_qnty * saleflow.unit_spec;

                if (this._frmMain.CurSaleWay != PosSaleWay.RTN)
                {
                    if (GParam.IsNonStockAlert || !GParam.IsNonStockSale)//当无库存预警和无库存商品禁止销售时，才检查库存
                    {
                        if (!CheckItemStockQty(num, saleflow, this._frmMain.ListSaleFlow))
                        {
                            _frmMain.ClearInput();
                            return -1;
                        }
                    }
                }
                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyItemName = $"库存校验";
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                    yyStart = DateTime.Now;
                    yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                }
                #endregion
            }
            #endregion

            #region 第四步 更改相应状态，语音提示，客显提示，图片显示
            // This is where the row enters ListSaleFlow. Every later abort therefore removes it
            // again, re-binds and recalculates the totals.
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;

            this._frmMain.ListSaleFlow.Add(saleflow);

            // An 18-character fresh code keeps the amount printed on the label: price is amount
            // over quantity, pref_amt is cleared, and member and promotion pricing are skipped.
            if (isFresh && _frmMain.InputText.Length == 18)
            {
                if (qty == 0) { qty = 1; }
                saleflow.sale_money = itemAmt;
                saleflow.sale_price = itemAmt / qty;
                saleflow.sale_money = itemAmt;
                saleflow.pref_amt = 0;
            }
            else
            {
                // An active member gets the card fields and member pricing. Otherwise, a
                // KzMemberPay member whose discountflag is not "1" gets SetKZVipPrice, and the
                // promotion step below follows the same split.
                if (_frmMain.VipSaleState && _frmMain.VipInfo != null)
                {
                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                    }
                    #endregion

                    //会员商品价
                    saleflow.card_id = this._frmMain.VipInfo.card_id;
                    saleflow.card_no = this._frmMain.VipInfo.card_no;

                    SetVipPrice(saleflow);

                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyItemName = $"会员价处理";
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                        yyStart = DateTime.Now;
                        yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                    }
                    #endregion
                }
                else if (_frmMain.MemberKeZhi != null && saleflow != null)    //会员信息并且是可钱会员打折
                {
                    if (_frmMain.MemberKeZhi.discountflag != "1")   //不打折
                    {
                        //会员商品价
                        SetKZVipPrice(saleflow);
                    }
                }

                #region 促销处理
                // Promotion quantity pricing runs only in SALE. It runs here while weighed items
                // still carry their pre-weighing quantity, and runs again after weighing in each
                // scale branch.
                if (_frmMain.CurSaleWay == PosSaleWay.SALE)
                {
                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                    }
                    #endregion

                    if (_frmMain.MemberKeZhi != null && saleflow != null && _frmMain.MemberKeZhi.discountflag != "1")    //会员信息并且是可钱会员，不打折
                    {
                        KZSaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                    }
                    else
                    {
                        SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                    }

                    #region 日志
                    if (GLog.IsRecordItemSLog)
                    {
                        yyItemName = $"促销价处理";
                        yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                        yyStart = DateTime.Now;
                        yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                    }
                    #endregion
                }
                #endregion
            }
            #endregion

            #region 金额
            // Fresh rows get their money recalculated after pricing, with a zero price forced to
            // 1. Amount-only barcodes use the row quantity, while weight barcodes use the scaled
            // itemWeight; sale_money uses the sale price and source_money the source price.
            if (isFresh && !GParam.IsPluBarWght)
            {
                if (saleflow.sale_price == 0)
                {
                    saleflow.sale_price = 1;
                }
                saleflow.sale_money = saleflow.sale_qnty * saleflow.sale_price;
                saleflow.source_money = saleflow.sale_qnty * saleflow.source_price;

            }
            else if (isFresh && GParam.IsPluBarWght)
            {
                if (saleflow.sale_price == 0)
                {
                    saleflow.sale_price = 1;
                }
                saleflow.sale_money = itemWeight * saleflow.sale_price;
                saleflow.source_money = itemWeight * saleflow.source_price;
            }
            #endregion

            //称重处理    
            #region 称重处理        
            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
            }
            #endregion

            // IsGetWeight stays true for the whole weighing stage; every exit from that stage and
            // the normal path at the end set it back to false.
            this._frmMain.IsGetWeight = true;
            bool weightHandled = false;
            // Non-fresh weighed items (measure_flag 1) in SALE or RTN are weighed by the first
            // matching branch: the scale API here, then a Simulation, VC15 or VC25 scale with a
            // balance configured, then any other open scale. weightHandled stops the later
            // branches from running once an earlier one has.
            if (!isFresh)
            {
                if (this._frmMain.CurSaleWay == PosSaleWay.SALE || this._frmMain.CurSaleWay == PosSaleWay.RTN)
                {
                    if (saleflow.measure_flag == 1 && GParam.IsUseScaleAPI)
                    {
                        #region PC秤接口 IsPCSacleWeighing
                        // The quantity is zeroed and the binding cursor is moved onto the new row,
                        // found by Equals, so the weight is recorded against that row.
                        weightHandled = true;
                        //称重商品才会是没有数量
                        saleflow.sale_qnty = 0.00m;
                        saleflow.sale_money = 0.00m;
                        this._frmMain.BindingSaleFlow.ResetBindings(true);
                        for (int i = 0; i < this._frmMain.BindingSaleFlow.Count; i++)
                        {
                            t_rm_saleflow tempsaleflow = this._frmMain.BindingSaleFlow[i] as t_rm_saleflow;
                            if (saleflow.Equals(tempsaleflow))
                            {
                                this._frmMain.BindingSaleFlow.Position = i;
                                break;
                            }
                        }

                        // PC weighing treats the reading above the running total as this item's
                        // weight: a reading of 1.80 with 1.20 already counted gives 0.60, and the
                        // total rises to 1.80. With IsSweOpen set, the total goes back down so the
                        // next item is weighed against the same base. A non-positive difference or
                        // _WD other than "1" removes the row and returns -1.
                        if (GParam.IsPCSacleWeighing)
                        {
                            if ((GWeight.CurPCWeight - GWeight.AccumulativeWeight) > 0 && _frmMain._WD == "1")
                            {
                                Commen.GWeight.CurItemNo = saleflow.item_no;
                                GWeight.CurItemNoWeight = GWeight.CurPCWeight - GWeight.AccumulativeWeight;
                                GWeight.AccumulativeWeight += GWeight.CurItemNoWeight;
                                if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                                {
                                    saleflow.sale_qnty = GWeight.CurItemNoWeight;
                                    // The weight is set before SaleQtyInPLU so promotions see the
                                    // real quantity; money is then weight times the possibly
                                    // changed price.
                                    SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                                    saleflow.sale_money = GWeight.CurItemNoWeight * saleflow.sale_price;
                                }
                                if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                                {
                                    // Returns store both the weight and the money as negative
                                    // values.
                                    saleflow.sale_qnty = -Math.Abs(GWeight.CurItemNoWeight);
                                    saleflow.sale_money = -Math.Abs(GWeight.CurItemNoWeight * saleflow.sale_price);
                                }
                                if (GWeight.IsSweOpen)
                                {
                                    GWeight.AccumulativeWeight -= GWeight.CurItemNoWeight;
                                }
                            }
                            else
                            {
                                MsgBox.Show("未取到当前商品重量,请等待稳定后重试!");
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                        }
                        else if (GParam.IsPCConfirmWgt)
                        {
                            // In confirm mode, the weight is typed into a topmost dialog. Empty
                            // input removes the row, unparsable text leaves the weight at 0 for
                            // the final check below, and a negative value removes the row with a
                            // reset-the-scale message.
                            FrmGetWeight frmGetWeight = new FrmGetWeight(saleflow, _frmMain);
                            frmGetWeight.TopMost = true;
                            frmGetWeight.ShowDialog();
                            if (String.IsNullOrEmpty(frmGetWeight.ItemWeight) || frmGetWeight.ItemWeight.Length < 1)
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                            decimal curWgt = 0;
                            decimal.TryParse(frmGetWeight.ItemWeight, out curWgt);
                            // 检查是否为-字符
                            if (curWgt < 0)
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                _frmMain.ShowMessage("当前秤重量异常，请清零后重试!");
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                            {
                                saleflow.sale_qnty = curWgt;
                                SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                                //提示 saleflow.remark
                                saleflow.sale_money = curWgt * saleflow.sale_price;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                            {
                                saleflow.sale_qnty = -Math.Abs(curWgt);
                                saleflow.sale_money = -Math.Abs(curWgt * saleflow.sale_price);
                            }
                        }
                        else
                        {
                            // With no API mode set, the weight comes from the main form's net
                            // label and is accepted only when the label is non-empty and _WD is
                            // "1".
                            if (string.IsNullOrEmpty(_frmMain.lbNet.Text) || _frmMain.lbNet.Text.Length < 1 || _frmMain._WD != "1")
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                this._frmMain.IsGetWeight = false;
                                _frmMain.ShowMessage("当前秤重未稳定，请重试!");
                                return -1;
                            }
                            decimal Currentweight = 0;
                            decimal.TryParse(_frmMain.lbNet.Text, out Currentweight);
                            // 检查是否为-字符
                            if (Currentweight < 0)
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                _frmMain.ShowMessage("当前秤重量异常，请清零后重试!");
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                            {
                                saleflow.sale_qnty = Currentweight;
                                SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                                //提示 saleflow.remark
                                saleflow.sale_money = Currentweight * saleflow.sale_price;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                            {
                                saleflow.sale_qnty = -Math.Abs(Currentweight);
                                saleflow.sale_money = -Math.Abs(Currentweight * saleflow.sale_price);
                            }
                        }
                        #endregion
                    }
                }
            }

            if (!isFresh && !weightHandled)
            {
                if (this._frmMain.CurSaleWay == PosSaleWay.SALE || this._frmMain.CurSaleWay == PosSaleWay.RTN)
                {
                    if (saleflow.measure_flag == 1)
                    {
                        if ((GParam.DefaultScalesType == PCScalesTypeEnum.Simulation) ||
                            (GParam.DefaultScalesType == PCScalesTypeEnum.VC15) ||
                            (GParam.DefaultScalesType == PCScalesTypeEnum.VC25)
                            )
                        {
                            if (BalanceFatory.Balance != BalanceType.No)
                            {
                                weightHandled = true;
                                saleflow.sale_qnty = 0.00m;
                                saleflow.sale_money = 0.00m;
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                for (int i = 0; i < this._frmMain.BindingSaleFlow.Count; i++)
                                {
                                    t_rm_saleflow tempsaleflow = this._frmMain.BindingSaleFlow[i] as t_rm_saleflow;
                                    if (saleflow.Equals(tempsaleflow))
                                    {
                                        this._frmMain.BindingSaleFlow.Position = i;
                                        break;
                                    }
                                }

                                // Iscontince is set before GetWgt, and the input text is saved and
                                // cleared during the read. On "reLoad" or a rejected weight, the
                                // saved text is put back so the cashier can scan again.
                                Iscontince = true;
                                string tempInputText = _frmMain.InputText;
                                _frmMain.InputText = "";
                                string Msginfo = "";
                                this.GetWgt(false, ref Msginfo);

                                if (Msginfo.Equals("reLoad"))      //电子秤设定重量功能 重新称重
                                {
                                    this._frmMain.ListSaleFlow.Remove(saleflow);
                                    this._frmMain.BindingSaleFlow.ResetBindings(true);
                                    this._frmMain.InputText = tempInputText;
                                    this._frmMain.SetTotalAmt();
                                    this._frmMain.IsGetWeight = false;
                                    return -1;
                                }

                                // A zero weight is rejected unless AddZero is set, and a nonzero
                                // weight is rejected unless DurableFlag is set. The message shown
                                // depends on which of the two conditions failed.
                                if ((saleflow.sale_qnty == 0 && !GParam.AddZero) || (saleflow.sale_qnty != 0 && !this._frmMain.DurableFlag))
                                {
                                    this._frmMain.ListSaleFlow.Remove(saleflow);
                                    this._frmMain.BindingSaleFlow.ResetBindings(true);
                                    _frmMain.InputText = tempInputText;
                                    this._frmMain.SetTotalAmt();
                                    this._frmMain.IsGetWeight = false;
                                    if (saleflow.sale_qnty != 0 && !this._frmMain.DurableFlag)
                                    {
                                        this._frmMain.ShowMessage("商品重量未稳定,请等待稳定后重试！");
                                    }
                                    else
                                    {
                                        _frmMain.ShowMessage("未取到当前选择商品重量！");
                                    }
                                    return -1;
                                }

                                #region PC秤接口

                                // Unlike the API branch above and the open-scale branch below,
                                // this PC weighing step does not require _WD to be "1".
                                if (GParam.IsPCSacleWeighing)
                                {
                                    if ((GWeight.CurPCWeight - GWeight.AccumulativeWeight) > 0)
                                    {
                                        Commen.GWeight.CurItemNo = saleflow.item_no;
                                        GWeight.CurItemNoWeight = GWeight.CurPCWeight - GWeight.AccumulativeWeight;
                                        GWeight.AccumulativeWeight += GWeight.CurItemNoWeight;
                                        if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                                        {
                                            saleflow.sale_qnty = GWeight.CurItemNoWeight;
                                            SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                                            saleflow.sale_money = GWeight.CurItemNoWeight * saleflow.sale_price;
                                        }
                                        if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                                        {
                                            saleflow.sale_qnty = -Math.Abs(GWeight.CurItemNoWeight);
                                            saleflow.sale_money = -Math.Abs(GWeight.CurItemNoWeight * saleflow.sale_price);
                                        }
                                        if (GWeight.IsSweOpen)
                                        {
                                            GWeight.AccumulativeWeight -= GWeight.CurItemNoWeight;
                                        }
                                    }
                                    else
                                    {
                                        MsgBox.Show("未取到当前商品重量,请等待稳定后重试!");
                                        this._frmMain.ListSaleFlow.Remove(saleflow);
                                        this._frmMain.BindingSaleFlow.ResetBindings(true);
                                        this._frmMain.SetTotalAmt();
                                        this._frmMain.IsGetWeight = false;
                                        return -1;
                                    }

                                }
                                #endregion

                            }
                        }
                    }
                }
            }

            if (!isFresh && !weightHandled)
            {
                if (this._frmMain.CurSaleWay == PosSaleWay.SALE || this._frmMain.CurSaleWay == PosSaleWay.RTN)
                {
                    // Last branch: any open scale except Simulation, with the same PC weighing,
                    // confirm-dialog or net-label sources as the API branch.
                    if ((saleflow.measure_flag == 1) && BalanceFatory.IsOpen
                        && (GParam.DefaultScalesType != PCScalesTypeEnum.Simulation)
                        )
                    {
                        saleflow.sale_qnty = 0.00m;
                        saleflow.sale_money = 0.00m;
                        this._frmMain.BindingSaleFlow.ResetBindings(true);
                        for (int i = 0; i < this._frmMain.BindingSaleFlow.Count; i++)
                        {
                            t_rm_saleflow tempsaleflow = this._frmMain.BindingSaleFlow[i] as t_rm_saleflow;
                            if (saleflow.Equals(tempsaleflow))
                            {
                                this._frmMain.BindingSaleFlow.Position = i;
                                break;
                            }
                        }
                        #region 非输入框导致的称重
                        if (GParam.IsPCSacleWeighing)
                        {
                            #region PC秤重
                            if ((GWeight.CurPCWeight - GWeight.AccumulativeWeight) > 0 && _frmMain._WD == "1")
                            {
                                Commen.GWeight.CurItemNo = saleflow.item_no;
                                GWeight.CurItemNoWeight = GWeight.CurPCWeight - GWeight.AccumulativeWeight;
                                GWeight.AccumulativeWeight += GWeight.CurItemNoWeight;
                                if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                                {
                                    saleflow.sale_qnty = GWeight.CurItemNoWeight;
                                    SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                                    saleflow.sale_money = GWeight.CurItemNoWeight * saleflow.sale_price;
                                }
                                if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                                {
                                    saleflow.sale_qnty = -Math.Abs(GWeight.CurItemNoWeight);
                                    saleflow.sale_money = -Math.Abs(GWeight.CurItemNoWeight * saleflow.sale_price);
                                }
                                if (GWeight.IsSweOpen)
                                {
                                    GWeight.AccumulativeWeight -= GWeight.CurItemNoWeight;
                                }
                            }
                            else
                            {
                                MsgBox.Show("未取到当前商品重量,请等待稳定后重试!");
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                            #endregion
                        }
                        else if (GParam.IsPCConfirmWgt)
                        {
                            #region PC秤确认
                            FrmGetWeight frmGetWeight = new FrmGetWeight(saleflow, _frmMain);
                            frmGetWeight.TopMost = true;
                            frmGetWeight.ShowDialog();
                            if (String.IsNullOrEmpty(frmGetWeight.ItemWeight) || frmGetWeight.ItemWeight.Length < 1)
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                            decimal curWgt = 0;
                            decimal.TryParse(frmGetWeight.ItemWeight, out curWgt);
                            if (curWgt < 0)
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                _frmMain.ShowMessage("当前秤重量异常，请清零后重试!");
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                            {
                                saleflow.sale_qnty = curWgt;
                                SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                                //提示 saleflow.remark
                                saleflow.sale_money = curWgt * saleflow.sale_price;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                            {
                                saleflow.sale_qnty = -Math.Abs(curWgt);
                                saleflow.sale_money = -Math.Abs(curWgt * saleflow.sale_price);
                            }
                            #endregion
                        }
                        else
                        {
                            #region 客户端接了称压称重
                            if (string.IsNullOrEmpty(_frmMain.lbNet.Text) || _frmMain.lbNet.Text.Length < 1 || _frmMain._WD != "1")
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                this._frmMain.IsGetWeight = false;
                                this._frmMain.ShowMessage("当前秤重未稳定，请重试!");
                                return -1;
                            }
                            decimal Currentweight = 0;
                            decimal.TryParse(_frmMain.lbNet.Text, out Currentweight);
                            // 检查是否为-字符
                            if (Currentweight < 0)
                            {
                                this._frmMain.ListSaleFlow.Remove(saleflow);
                                this._frmMain.BindingSaleFlow.ResetBindings(true);
                                this._frmMain.SetTotalAmt();
                                _frmMain.ShowMessage("当前秤重量异常，请清零后重试!");
                                this._frmMain.IsGetWeight = false;
                                return -1;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                            {
                                saleflow.sale_qnty = Currentweight;
                                SaleQtyInPLU(this._frmMain.ListSaleFlow, saleflow, true);
                                //提示 saleflow.remark
                                saleflow.sale_money = Currentweight * saleflow.sale_price;
                            }
                            if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                            {
                                saleflow.sale_qnty = -Math.Abs(Currentweight);
                                saleflow.sale_money = -Math.Abs(Currentweight * saleflow.sale_price);
                            }
                            #endregion
                        }

                        #endregion
                    }
                }
            }

            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyItemName = $"非生鲜称重商品数量设置";
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                yyStart = DateTime.Now;
                yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
            }
            #endregion

            // Final check on every non-fresh weighed row in SALE or RTN, whichever branch ran,
            // using the same rule as after GetWgt. A weighed item that no branch handled still
            // carries the default quantity, so it is removed unless DurableFlag is set.
            if (!isFresh)
            {
                if (this._frmMain.CurSaleWay == PosSaleWay.SALE || this._frmMain.CurSaleWay == PosSaleWay.RTN)
                {
                    if (saleflow.measure_flag == 1)
                    {
                        if ((saleflow.sale_qnty == 0 && !GParam.AddZero)
                            || (saleflow.sale_qnty != 0 && !this._frmMain.DurableFlag))
                        {
                            for (int i = 0; i < this._frmMain.BindingSaleFlow.Count; i++)
                            {
                                t_rm_saleflow tempsaleflow = this._frmMain.BindingSaleFlow[i] as t_rm_saleflow;
                                if (saleflow.Equals(tempsaleflow))
                                {
                                    this._frmMain.BindingSaleFlow.Position = i;
                                    break;
                                }
                            }
                            this._frmMain.ListSaleFlow.Remove(saleflow);
                            this._frmMain.BindingSaleFlow.ResetBindings(true);
                            this._frmMain.SetTotalAmt();
                            this._frmMain.IsGetWeight = false;
                            if (saleflow.sale_qnty != 0 && !this._frmMain.DurableFlag)
                            {
                                MsgBox.Show("商品重量未稳定,请等待稳定后重试!");
                            }
                            else
                            {
                                MsgBox.Show("未取到当前选择商品重量！");
                            }
                            return -1;
                        }
                    }
                }
            }
            #endregion


            // An extra price display for the VIVACITY balance type.
            if (BalanceFatory.Balance == BalanceType.VIVACITY)
            {
                ShowPriceVIVA(saleflow);
            }

            #region 第五部，显示合计
            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
            }
            #endregion

            this._frmMain.SetTotalAmt();

            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyItemName = $"刷新合计显示";
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                yyStart = DateTime.Now;
                yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
            }
            #endregion
            #endregion

            // Weighing is finished, so the flag is cleared before merging and display.
            this._frmMain.IsGetWeight = false;


            #region 合并商品相同记录
            // Rows are merged only when IsSumItem is on and the item is not serial-tracked
            // (allow_flag "1"); weighed items also need IsNoAddWeight off. The new quantity is
            // added to another row with the same item number and price and the same quantity sign
            // as the sale way, and the new row is then removed. For example, an existing 2 at 3.00
            // plus a new 1 at 3.00 leaves one row of 3.
            if (GParam.IsSumItem && this._frmMain.BindingSaleFlow.Count > 0 && saleflow.allow_flag != "1")
            {
                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
                }
                #endregion


                if (saleflow.measure_flag != 1)
                {
                    //销售中相同的数量可以进行合并
                    List<t_rm_saleflow> tempList = this._frmMain.BindingSaleFlow.DataSource as List<t_rm_saleflow>;
                    t_rm_saleflow tempSaleFlow = null;
                    if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                    {
                        tempSaleFlow = tempList.Find(o => o.item_no == saleflow.item_no && o.sale_price == saleflow.sale_price && !ReferenceEquals(o, saleflow) && o.sale_qnty > 0);
                    }
                    else if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                    {
                        tempSaleFlow = tempList.Find(o => o.item_no == saleflow.item_no && o.sale_price == saleflow.sale_price && !ReferenceEquals(o, saleflow) && o.sale_qnty < 0);
                    }
                    if (tempSaleFlow != null)
                    {
                        tempSaleFlow.sale_qnty += saleflow.sale_qnty;
                        // saleflow still refers to the removed row, so the operation log and
                        // display below report the scanned quantity, not the merged total.
                        tempList.Remove(saleflow);
                    }
                }
                else
                {
                    if (!GParam.IsNoAddWeight)
                    {
                        //称重商品的合并
                        List<t_rm_saleflow> tempList = this._frmMain.BindingSaleFlow.DataSource as List<t_rm_saleflow>;
                        t_rm_saleflow tempSaleFlow = null;
                        if (this._frmMain.CurSaleWay == PosSaleWay.SALE)
                        {
                            tempSaleFlow = tempList.Find(o => o.item_no == saleflow.item_no && o.sale_price == saleflow.sale_price && !ReferenceEquals(o, saleflow) && o.sale_qnty > 0);
                        }
                        else if (this._frmMain.CurSaleWay == PosSaleWay.RTN)
                        {
                            tempSaleFlow = tempList.Find(o => o.item_no == saleflow.item_no && o.sale_price == saleflow.sale_price && !ReferenceEquals(o, saleflow) && o.sale_qnty < 0);
                        }
                        if (tempSaleFlow != null)
                        {
                            tempSaleFlow.sale_qnty += saleflow.sale_qnty;
                            tempList.Remove(saleflow);
                        }
                    }
                }

                #region 日志
                if (GLog.IsRecordItemSLog)
                {
                    yyItemName = $"累加相同商品";
                    yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                    yyStart = DateTime.Now;
                    yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
                }
                #endregion
            }
            #endregion


            #region 酒水商品序列号输入




            // Serial-tracked items ask for a serial number. Cancelling leaves serials_no unchanged
            // and the item stays in the sale.
            if (saleflow.allow_flag == "1")
            {
                FrmSerialInput frm = new FrmSerialInput();
                frm.ShowDialog();
                if (!frm.IsCancel)
                {
                    saleflow.serials_no = frm.RetSerialNo;
                }
            }
            #endregion

            #region 获取商品最低限价
            // The item's minimum price is shown in the status line with two decimals after every
            // entry that gets this far.
            decimal Minprice = _itemBll.GetItemMinPrice(saleflow.item_no);
            _retMsg = string.Format("商品{0}最低限价:{1:N2}", saleflow.item_no, Minprice);
            this._frmMain.ShowMessage(_retMsg);
            #endregion

            #region 页面刷新
            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
            }
            #endregion


            this._frmMain.GeneralRefresh();

            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyItemName = $"刷新前台界面";
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                yyStart = DateTime.Now;
                yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
            }
            #endregion

            #endregion

            // Selecting all the text on the on-screen keyboard lets the next keystrokes replace
            // the previous input.
            if (this._frmMain.FrmAbcKey != null)
            {
                this._frmMain.FrmAbcKey.SelectAll();
            }

            #region 保存日志
            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
            }
            #endregion

            // The operation log records the row's item, money and price, plus the member card id
            // when a member sale is active.
            this._retMsg = $"交易商品<{saleflow.item_no}>数量<{saleflow.sale_qnty.ToString(GParam.FormatQty)}>";
            GLog.WritePosOperLog("PLU", false, saleflow.item_no, saleflow.sale_money, saleflow.sale_price,
            this._frmMain.VipSaleState ? this._frmMain.VipInfo.card_id : string.Empty, string.Empty, this._retMsg, GSale.CashierNo);

            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyItemName = $"操作日志";
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                yyStart = DateTime.Now;
                yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
            }
            #endregion
            #endregion

            #region 保存断点数据
            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
            }
            #endregion

            // The whole list is saved for recovery after each entry, so a restart can restore the
            // sale as it stands.
            _lostSaveBll.SaveTempSaleRow(this._frmMain.ListSaleFlow);

            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyItemName = $"保存断电数据";
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                yyStart = DateTime.Now;
                yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
            }
            #endregion

            #endregion

            #region 客户端显
            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds;
            }
            #endregion

            // The customer display is chosen by the configured scale type; types not listed show
            // nothing here.
            switch (GParam.DefaultScalesType)
            {
                case PCScalesTypeEnum.U3C:
                    #region U3C电子秤客显
                    int cType = 1;
                    int cAmount = 0;
                    String cDispText = "";
                    // U3C: weighed items are sent as type 0 with amount 0, and other items as type
                    // 1 with the quantity cast to int, which truncates 2.7 to 2.
                    if (saleflow.measure_flag == 1)
                    {
                        cType = 0;
                        cAmount = 0;
                        cDispText = "";
                    }
                    else
                    {
                        cType = 1;
                        cAmount = (int)saleflow.sale_qnty;
                        cDispText = "";
                    }

                    StringBuilder nameStr = new StringBuilder(saleflow.last_item_name);
                    StringBuilder dispText = new StringBuilder(cDispText);
                    // The price goes out in hundredths, and the cast truncates, so 12.345 becomes
                    // 1234.
                    int price = (int)(saleflow.sale_price * 100);
                    TLDISMART.ShowProduct_stdcall(nameStr, price, cType, cAmount, dispText, 0);
                    #endregion
                    break;

                case PCScalesTypeEnum.DIGI5800:
                    #region DIGI5800电子秤客显

                    // In display mode, price and total are right-aligned to 14 characters, and
                    // longer strings keep only their last 14; so "5.00" becomes "Price:" followed
                    // by ten spaces and "5.00". Otherwise the POS display shows the full line only
                    // when MoneyDispWay is off.
                    if (GParam.IsDisplayModel)
                    {
                        DIGI5800.ClearDisplayText();

                        String pStr = saleflow.sale_price.ToString(GParam.FormatPrice);
                        String sStr = saleflow.sale_money.ToString(GParam.FormatMoney);

                        if (pStr.Length > 14) { pStr = pStr.Substring(pStr.Length - 14, 14); }
                        pStr = "Price:" + pStr.PadLeft(14, ' ');

                        if (sStr.Length > 14) { sStr = sStr.Substring(sStr.Length - 14, 14); }
                        sStr = "Total:" + sStr.PadLeft(14, ' ');

                        DIGI5800.ShowDisplayText(1, 1, 0, pStr);
                        DIGI5800.ShowDisplayText(1, 2, 0, sStr);
                    }
                    else
                    {
                        if (GDevice.PosDisplay != null && !GDevice.PosDisplay.MoneyDispWay)
                        {
                            GDevice.PosDisplay.Display(PosOpState.IDLE, saleflow.last_item_name, saleflow.sale_qnty.ToString(GParam.FormatQty), saleflow.sale_price.ToString(GParam.FormatPrice), saleflow.sale_money.ToString(GParam.FormatMoney));
                        }
                    }
                    #endregion
                    break;

                case PCScalesTypeEnum.VC15:
                case PCScalesTypeEnum.VC25:
                case PCScalesTypeEnum.Simulation:
                    #region VC15或VC25电子秤客显

                    // An open display with this exact name shows only the unit price, and only
                    // when MoneyDispWay is off. Any other display shows the full line, always when
                    // CustDisplayPrice is set and otherwise only when MoneyDispWay is off.
                    if (GDevice.PosDisplay != null && GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)") &&
                        GDevice.PosDisplay.IsOpen)
                    {
                        if (!GDevice.PosDisplay.MoneyDispWay)
                        {
                            GDevice.PosDisplay.DisplayStr(saleflow.sale_price.ToString(GParam.FormatPrice), "单价");
                        }
                    }
                    else if (GDevice.PosDisplay != null)
                    {
                        if (GPAR2.CustDisplayPrice)
                        {
                            GDevice.PosDisplay.Display(PosOpState.IDLE, saleflow.last_item_name, saleflow.sale_qnty.ToString(GParam.FormatQty), saleflow.sale_price.ToString(GParam.FormatPrice), saleflow.sale_money.ToString(GParam.FormatMoney));
                        }
                        else
                        {
                            if (!GDevice.PosDisplay.MoneyDispWay)
                            {
                                GDevice.PosDisplay.Display(PosOpState.IDLE, saleflow.last_item_name, saleflow.sale_qnty.ToString(GParam.FormatQty), saleflow.sale_price.ToString(GParam.FormatPrice), saleflow.sale_money.ToString(GParam.FormatMoney));

                            }
                        }
                    }

                    #endregion
                    break;
                case PCScalesTypeEnum.ACS:
                    #region 语言播报，华商
                    string temp = string.Empty;
                    // Weighed items send the tare from the main form's label, and other items send
                    // 0.
                    ACS_L.DisplayText(saleflow.measure_flag == 1 ? SIString.TryDec(_frmMain.lbTare.Text) : 0.0m,
                        saleflow.sale_qnty, saleflow.sale_price, saleflow.sale_money, ref temp);
                    #endregion
                    break;
                default: break;
            }

            #region 日志
            if (GLog.IsRecordItemSLog)
            {
                yyItemName = $"客显";
                yyExcuteTime = (int)yyStopwatch.ElapsedMilliseconds - yyExcuteTime;
                yyStart = DateTime.Now;
                yyFormattedStart = yyStart.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(yyMonitoring_log, yySnowflakeId, yyItemName, yyExcuteTime, yyFormattedStart);
            }
            #endregion
            #endregion

            #region 记录日志
            if (GLog.IsRecordItemSLog)
            {
                // The stopwatch stops and every stage entry is written with the total elapsed
                // time.
                yyStopwatch.Stop();
                GLog.WriteMonitorLog(yyMonitoring_log, (int)yyStopwatch.ElapsedMilliseconds);
            }
            #endregion

            t_rm_saleflow CurItem = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;

            // When the current row is a weighed item still at zero quantity on a Simulation scale
            // with no balance, the main form's key-down handler is called with Keys.Multiply as if
            // that key had been pressed.
            if ((CurItem != null) && (CurItem.measure_flag == 1) && (CurItem.sale_qnty == 0) && (GParam.DefaultScalesType == PCScalesTypeEnum.Simulation) &&
                (BalanceFatory.Balance == BalanceType.No))
            {
                _frmMain.CallKeyDown(null, new KeyEventArgs(Keys.Multiply));
            }

            // Reaching this point means the item was added or merged.
            return 0;
        }
        #endregion
    }
}
