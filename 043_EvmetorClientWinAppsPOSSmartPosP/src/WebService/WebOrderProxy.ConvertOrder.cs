/*
 * Turns orders and payments that arrive from an online ordering channel into local POS objects,
 * and guards desk locks around such orders. GetPadQrCodePayCheck posts to the scan-code config
 * endpoint and returns tenant and branch IDs only when the returned config matches one specific
 * mode pair. Locked and UnLocked wrap m_tableLockProxy and report success at once when no desk
 * name is given. ConvertToSaleOrderData builds a SaleOrderData from desk, dish and memo rows.
 * ConvertToPayItemData maps each online payment code to a local code and builds a PayItemData
 * through CreatePayItemData, which falls back to a synthetic pay mode when the lookup fails. Most
 * methods report failure through ErrMessage on a SQLResult, while ConvertToSaleOrderData throws.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using selrofen_u_tmp_orderdish = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.selrofen_u_tmp_orderdish;
using selrofen_u_orderdish_memo = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.selrofen_u_orderdish_memo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.Rpc.ApiRequest;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 线上点销订单
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 主动调用线上接口查询餐桌是否已扫码下单
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public SQLResult<Object> GetPadQrCodePayCheck(string tableno)
        {
            // Data stays null unless every check passes, so callers must test ErrMessage or Data
            // before using the result.
            var rlt = new SQLResult<Object>();
            try
            {
                // The request body is an empty JSON object, so the config call sends no
                // parameters.
                JObject pa = new JObject();

                // A null response is treated as a failure to fetch the config.
                var scanCodeRlt = SysHttpHelper.HttpPost<JObject>(SysConfig.SetScanCodeUrl(SysConfig.SCAN_GETCONFIG), pa);
                if (scanCodeRlt == null)
                {
                    rlt.ErrMessage = "获取扫码点餐配置失败";
                    return rlt;
                }
                // A non-blank Msg from the server is returned as the error even when Data is also
                // present.
                if(scanCodeRlt["Msg"] != null && !string.IsNullOrWhiteSpace(scanCodeRlt["Msg"].ToString()))
                {
                    rlt.ErrMessage = scanCodeRlt["Msg"].ToString();
                    return rlt;
                }
                // A missing or empty Data gets the same message as the wrong-mode branch below, so
                // callers cannot tell the two cases apart.
                if (scanCodeRlt["Data"] == null || string.IsNullOrEmpty(scanCodeRlt["Data"].ToString()))
                {
                    rlt.ErrMessage = "必须开启扫码点餐功能，且配置成【正餐后结】";
                    return rlt;
                }
                // Malformed JSON in Data throws here and ends up in the catch block as ErrMessage.
                ClientConfigModel configData = JsonConvert.DeserializeObject<ClientConfigModel>(scanCodeRlt["Data"].ToString());
                // Both values must match; for example ShopMode "1" with ScanCodePayWay "1" falls
                // to the else branch and fails.
                if (configData.ShopMode == "1" && configData.ScanCodePayWay == "2")
                {
                    // On success Data is an anonymous object whose TenantId and BranchId are
                    // strings, not numbers.
                    rlt.Data = new { TenantId = SysEnvironment.LoginData.OperatorData.TenantId.ToString(), BranchId = SysEnvironment.LoginData.OperatorData.BranchId.ToString() };
                }
                else
                {
                    rlt.ErrMessage = "必须开启扫码点餐功能，且配置成【正餐后结】";
                    return rlt;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null LoginData chain, is returned as
                // ErrMessage with Data left null.
                rlt.ErrMessage = ex.Message;

            }
            return rlt;
        }

        /// <summary>
        /// 锁定台位
        /// </summary>
        /// <param name="pretableLockType"></param>
        /// <param name="tableLockType"></param>
        /// <param name="_deskName"></param>
        /// <param name="lockReason"></param>
        /// <param name="sxid"></param>
        /// <returns></returns>
        public SQLResult<bool> Locked(TableLockType pretableLockType, TableLockType tableLockType, string _deskName, string lockReason, string sxid = null)
        {
            var rlt = new SQLResult<bool>();
            // Data starts true, so each early return below means success.
            rlt.Data = true;
            // The setting defaults to "1" when any part of the config chain is null, so locking is
            // skipped only when it is explicitly "0".
            string isWctLocked = EasyConfig.EasyConfigCy.Instance.Config?.wct3Config?.IsWctLocked ?? "1";
            if (string.IsNullOrEmpty(_deskName) || isWctLocked == "0")
            {
                return rlt;
            }

            try
            {
                // The existing lock of the previous lock type is read first, so that a lock held
                // by another operator blocks the change.
                var isPreLock = m_tableLockProxy.GetLocked(_deskName, pretableLockType, false, sxid);
                if (!string.IsNullOrEmpty(isPreLock.ErrMessage))
                {
                    rlt.ErrMessage = isPreLock.ErrMessage;
                    rlt.Data = false;
                    return rlt;
                }
                //是否被别人点锁定
                if (isPreLock.Tag != null)
                {
                    // Only a lock whose OperCode equals sxid lets the call go on; an empty
                    // OperCode blocks, and with sxid null any non-empty OperCode also blocks,
                    // because Equals(null) is false.
                    if (string.IsNullOrEmpty(isPreLock.Data?.OperCode) || !isPreLock.Data.OperCode.Equals(sxid))
                    {
                        rlt.ErrMessage = isPreLock.Tag.ToString();
                        rlt.Data = false;
                        return rlt;
                    }
                }
                // Called only after the pre-lock check passes, to move the desk from the previous
                // lock type to the new one.
                var r2 = m_tableLockProxy.Locked(pretableLockType, tableLockType, _deskName, lockReason, false, sxid);
                if (!string.IsNullOrEmpty(r2.ErrMessage))
                {
                    rlt.ErrMessage = r2.ErrMessage;
                    rlt.Data = false;
                    return rlt;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as errors and returned as a failed result with Data false.
                GLog.Instance.WriteLog("微餐厅锁异常：" + ex.Message, GLogEnum.Error);
                rlt.ErrMessage = ex.Message;
                rlt.Data = false;
            }
            return rlt;

        }

        /// <summary>
        /// 解锁台位
        /// </summary>
        /// <param name="_deskName"></param>
        /// <param name="_useCode"></param>
        /// <returns></returns>
        public SQLResult<bool> UnLocked(string _deskName, string _useCode = "")
        {
            var rlt = new SQLResult<bool>();
            // As in Locked, an empty desk name returns success without calling the lock proxy; the
            // IsWctLocked setting is not consulted here.
            rlt.Data = true;
            if (string.IsNullOrEmpty(_deskName))
            {
                return rlt;
            }

            // This call is not inside a try block, so any exception from the lock proxy reaches
            // the caller.
            var r2 = m_tableLockProxy.UnlockedForPos(_deskName, _useCode);
            if (!string.IsNullOrEmpty(r2.ErrMessage))
            {
                rlt.ErrMessage = r2.ErrMessage;
                rlt.Data = false;
                return rlt;
            }

            return rlt;
        }

        /// <summary>
        /// 转换支付数据
        /// </summary>
        /// <param name="otherPayModeInfo"></param>
        /// <param name="billNo"></param>
        /// <param name="orderFromType"></param>
        /// <returns></returns>
        protected SQLResult<List<PayItemData>> ConvertToPayItemData(List<OtherPayMode> otherPayModeInfo, string billNo, OrderFromType orderFromType)
        {
            // The result holds the converted items plus, at most, one error text.
            var rlt = new SQLResult<List<PayItemData>>();
            var resultData = new List<PayItemData>();
            try
            {
                // A null otherPayModeInfo throws here; it is caught below and Data becomes an
                // empty list.
                foreach (var pm in otherPayModeInfo)
                {
                    SQLResult<string> paymodeR = ConvertToPayItemData(pm.payModeNo);
                    // ErrMessage is overwritten on each pass, so after the loop it holds only the
                    // last payment's mapping error, or null.
                    rlt.ErrMessage = paymodeR.ErrMessage;
                    // payMemo is passed in the card-number position, which CreatePayItemData reads
                    // as a score for code "Z3".
                    var payItem = CreatePayItemData(paymodeR.Data, pm.payCostAmount, pm.payMemo, billNo, orderFromType);
                    if(payItem.PayMode.PayModeCode == "COU")
                    {
                        // A "COU" memo is split on '|'; for example "A123|note" gives PayCardNo
                        // "A123" and Memo "note". A memo with fewer than two parts throws, and the
                        // catch block stops the loop.
                        var memoItem = pm.payMemo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        payItem.Memo = memoItem[1];
                        payItem.PayCardNo = memoItem[0];
                        payItem.PayChannel = VerChannel.Coupon;
                    }
                    resultData.Add(payItem);
                }
            }
            catch (Exception ex)
            {
                rlt.ErrMessage = string.Format("{0}转换支付流水出错:{1}", FromTypeStr, ex.Message);
            }
            // Data is set even after an exception, so callers receive the items converted before
            // the failure.
            rlt.Data = resultData;
            return rlt;
        }

        /// <summary>
        /// 转换支付数据
        /// </summary>
        /// <param name="paymodewct"></param>
        /// <returns></returns>
        private SQLResult<string> ConvertToPayItemData(string paymodewct)
        {
            var rlt = new SQLResult<string>();
            string payMode;
            try
            {
                // Codes are trimmed and upper-cased before matching, so "wp " maps like "WP".
                // Unknown codes pass through normalized, for example "cas" becomes "CAS". A null
                // code throws, is caught, and leaves Data null.
                switch (paymodewct.Trim().ToUpper())
                {
                    case "ZU":
                        payMode = "SXP";
                        break;
                    case "WP":
                        payMode = "WX";
                        break;
                    case "UU":
                        payMode = "ZFB";
                        break;
                    case "00":
                        payMode = "CAS";
                        break;
                    case "MEMBER_PAY":
                        payMode = "SAV";
                        break;
                    case "MEMBER_PAY_BT":
                        payMode = "BT";
                        break;
                    default:
                        payMode = paymodewct.Trim().ToUpper();
                        break;
                }
                rlt.Data = payMode;
            }
            catch (Exception ex)
            {
                rlt.ErrMessage = string.Format("{0}转换支付流水出错:{1}", FromTypeStr, ex.Message);
            }
            return rlt;
        }

        /// <summary>
        /// 创建支付流水
        /// </summary>
        /// <param name="_payment"></param>
        /// <param name="_amount"></param>
        /// <param name="_payCardNo"></param>
        /// <param name="_billNo"></param>
        /// <param name="orderFromType"></param>
        /// <returns></returns>
        private PayItemData CreatePayItemData(string _payment, decimal _amount, string _payCardNo, string _billNo, OrderFromType orderFromType)
        {
            var rlt = new PayItemData();
            // A "Z3" payment is stored as a score payment: the memo is parsed as an integer, for
            // example "150" gives PayScore 150 and non-numeric text gives 0. The code becomes
            // "SCO" and the card number is cleared.
            if (_payment == "Z3")
            {
                var score = 0;
                int.TryParse(_payCardNo, out score);
                _payment = "SCO";
                rlt.PayScore = score;
                _payCardNo = "";
            }

            // The mapped code is looked up among local pay modes.
            var payRltSql = m_paymodeproxy.SelectPayModeByCode(_payment);
            var payMode = payRltSql.Data;
            // If the lookup errors or finds nothing, a synthetic mode with Id 0 and code
            // "WCTORDER" is used. Its name is built from the enum remark of orderFromType and its
            // currency is set to RMB.
            if (!string.IsNullOrEmpty(payRltSql.ErrMessage) || payMode == null)
            {
                payMode = new PayModeData();
                payMode.PayModeId = 0;
                payMode.PayModeCode = "WCTORDER";
                payMode.PayModeName = EnumRemarkAttribute.GetEnumRemark(orderFromType) + "线上支付";
                payMode.CurrencyId = 1;
                payMode.CurrencyCode = "RMB";
                payMode.CurrencyName = "人民币";
                payMode.IsDisabled = "0";
            }

            // Tenant and branch fields come from the logged-in operator, not from the online
            // order.
            rlt.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            rlt.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            rlt.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            rlt.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            rlt.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            rlt.PayMode = payMode;
            rlt.PayAmount = _amount;
            rlt.PayAction = PayAction.Common;
            rlt.OrderNo = _billNo;
            rlt.RewardAmount = 0;
            rlt.PayOrderNo = "";
            rlt.PayCardNo = _payCardNo;
            // The payment source is derived from the order source through ConvertToPayFrom.
            rlt.PayFromType = orderFromType.ConvertToPayFrom();
            rlt.UpdateTime = SysEnvironment.WorkTime;
            // CreateTime is filled with the work time only when it is blank.
            if (string.IsNullOrWhiteSpace(rlt.CreateTime))
            {
                rlt.CreateTime = SysEnvironment.WorkTime;
            }

            return rlt;
        }

        /// <summary>
        /// 转换销售数据
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="deskData"></param>
        /// <param name="_deskList"></param>
        /// <param name="listDish"></param>
        /// <param name="listMemo"></param>
        /// <param name="consumerCount"></param>
        /// <param name="addRessType"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(string billno, DeskData deskData, List<DeskData> _deskList, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, int consumerCount, int addRessType = 0, string operId = "", string oldBillno = "", string serviceFee = "Y", string weightConfirm = "Y", string billMemo = "")
        {
            // Any exception in the body is wrapped and rethrown, so the caller never receives a
            // half-built object.
            var rlt = new SaleOrderData();
            try
            {
                rlt.OrderNo = billno;
                rlt.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                rlt.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                rlt.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                rlt.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                rlt.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                // The desk name is stored in CardNo, and deskData is dereferenced here, so a null
                // desk throws at this point.
                rlt.CardNo = deskData.DeskName;
                rlt.AreaName = deskData.AreaName;
                // The order starts with no discount, as a whole-order rate of 100.
                rlt.DiscountRate = 100;
                rlt.DiscountType = DiscountType.Whole;
                rlt.ConsumerCount = consumerCount;
                // The desk's marketer is copied only when positive, and the item loop at the end
                // then stamps it on every line.
                if (deskData.DeskSubdata != null && deskData.DeskSubdata.MarketerId > 0)
                {
                    rlt.MarketerId = deskData.DeskSubdata.MarketerId;
                }

                long _operId = 0L;
                // An empty or non-numeric operId leaves PayOperId at 0.
                long.TryParse(operId, out _operId);
                rlt.PayOperId = _operId;

                rlt.SaleType = OrderType.Counter;
                // The order source is derived from the bill number through GetOrderType.
                rlt.FromType = GetOrderType(billno);

                rlt.State = OrderState.PrintOn;
                rlt.PayState = OrderPayState.NoPay;
                rlt.DeskList = new List<DeskData>();
                // Every non-empty desk is marked as master. Any desk with a non-empty AreaName
                // overwrites the order's area, so the last such desk wins. A null _deskList
                // throws.
                foreach (var item in _deskList)
                {
                    if (item == null || string.IsNullOrEmpty(item.ToString()))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(item.AreaName))
                    {
                        rlt.AreaName = item.AreaName;
                    }

                    item.IsMaster = "1";
                    rlt.DeskList.Add(item);
                }
                var userCode = "0";
                // If operId matches a user, that user becomes the operator and its UserId is
                // passed to item conversion. Otherwise the logged-in operator is used and userCode
                // stays "0".
                var user_op = m_operatorDao.SelectUser(string.Empty, operId, SysEnvironment.LoginData.OperatorData.TenantCode);
                if (user_op.Data != null)
                {
                    rlt.OperatorData = user_op.Data;
                    userCode = user_op.Data.UserId.ToString();
                }
                else
                {
                    rlt.OperatorData = SysEnvironment.LoginData.OperatorData;
                }
                rlt.Memo = rlt.Memo + billMemo;
                rlt.CustomerInfo = null;
                // BillDate is the earliest dish operdate, formatted as text; with no dishes the
                // current local time is used.
                if (listDish != null && listDish.Any())
                {
                    rlt.BillDate = listDish.Select(f => f.operdate).Min().ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    rlt.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                rlt.TimeSegment = SysEnvironment.WorkTimeSegment;
                rlt.EndBillDate = SysEnvironment.WorkTime;
                rlt.UpdateTime = SysEnvironment.WorkTime;
                // The previous bill number, if any, is kept in FlowNo.
                rlt.FlowNo = oldBillno;
                rlt.SourceBillNo = "";
                rlt.ReturnReason = "";
                rlt.IsPackage = false;
                // Only addRessType 0 gives a dine-in order; any other value, including negatives,
                // gives a take-away order.
                if (addRessType == 0)
                {
                    rlt.OrderDeliverType = OrderDeliverType.Dinner;
                }
                else
                {
                    rlt.OrderDeliverType = OrderDeliverType.Take;
                }
                rlt.SaleAmount = 0;
                // When the desk's current order is this bill and its memo contains the open-desk
                // marker, the same converted list is assigned to both ItemNewList and ItemList. A
                // null Memo on that order throws.
                if (deskData != null && deskData.OrderData != null && deskData.OrderData.OrderNo == billno && deskData.OrderData.Memo.Contains("开台订单"))
                {
                    rlt.ItemNewList = ConvertToSaleItemData(listDish, listMemo, userCode, serviceFee, weightConfirm);
                    rlt.ItemList = rlt.ItemNewList;
                }
                else
                {
                    rlt.ItemList = ConvertToSaleItemData(listDish, listMemo, userCode, serviceFee, weightConfirm);
                }

                // SaleAmount is recomputed from zero as the sum of four amounts on each item; for
                // example 20 + 3 + 0 + 2 adds 25.
                foreach (var item in rlt.ItemList)
                {
                    if (rlt.MarketerId > 0)
                    {
                        item.MarketerId = rlt.MarketerId;
                    }
                    rlt.SaleAmount += (item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount);
                }
            }
            catch (Exception ex)
            {
                // The exception is replaced by a new one whose message starts with FromTypeStr, so
                // only the message text of the original remains.
                throw new Exception(FromTypeStr + "下单转换数据:" + ex.Message);
            }
            return rlt;
        }
    }
}
