/*
 * Settles an order that was paid online and pushed to the POS. CheckOutSumSave takes a bill
 * number, reads the cached payment payload for it, and builds the sale order from that payload or
 * from the stored offline order. It then reconciles member, coupon and pushed payments against the
 * sale amount and saves the order. After a save it prints, may commit, updates desks and sends
 * notices. WCT_BillNoCache, shared across calls, marks bill numbers being processed so a second
 * push of the same bill returns at once, and each exit path clears the marker this call set.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using DalreVo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Microsoft.CSharp.RuntimeBinder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System.Runtime.Remoting.Contexts;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    public partial class RpcPushWct4Proxy : RpcBaseProxy
    {
        /// <summary>
        /// Returns an RpcResult whose ErrMessage is empty both on success and on the silent early
        /// exits (duplicate push, already checked out, already downloaded). After the payload has
        /// been read, Data holds it until a successful save sets Data to null. When the request's
        /// Loop flag is set, a cache read error or a missing payload returns with no error text, so
        /// repeated pushes stay quiet.
        /// </summary>
        private RpcResult<object> CheckOutSumSave(ApiRequest.OrderClient.CheckOutSumBillRequest checkOutSumBillRequest)
        {
            RpcResult<object> result = new RpcResult<object>();

            ApiRequest.OrderClient.CheckOutSumRequest _checkOutSumRequest = null;
            // Set only when this call added the bill number to WCT_BillNoCache, so the finally
            // block removes only a marker this call owns.
            bool _billMarked = false;
            try
            {
                // Cleared when the payments do not match the sale amount; a false value keeps the
                // order from being committed automatically after the save.
                bool _validBalanceAmount = true;

                if (!string.IsNullOrWhiteSpace(checkOutSumBillRequest.BillNo))
                {
                    var cacheBillNo = false;
                    // A true entry means another call is already handling this bill, so this push
                    // is logged and dropped with an empty result instead of saving the order
                    // twice.
                    if (WCT_BillNoCache.TryGetValue(checkOutSumBillRequest.BillNo, out cacheBillNo) && cacheBillNo)
                    {
                        string strMsg = "RpcPushWct4Proxy.CheckOutSumSave：订单[" + checkOutSumBillRequest.BillNo + "]数据：同时推送.";
                        GLog.Instance.WriteLog(strMsg, GLogEnum.Debug);
                        return result;
                    }
                    else
                    {
                        WCT_BillNoCache.Add(checkOutSumBillRequest.BillNo, true);
                        _billMarked = true;
                    }
                }

                // A blank bill number is rejected here; a whitespace-only one skipped the marker
                // above and is checked against the trimmed, empty value below.
                if (string.IsNullOrEmpty(checkOutSumBillRequest.BillNo))
                {
                    result.ErrMessage = "订单号为空！";
                    return result;
                }
                else
                {
                    // An order already checked out offline needs no further work, so the call
                    // returns without an error message.
                    if (m_saleorderdao.ExistOffline(checkOutSumBillRequest.BillNo.Trim()).Data)
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]已结账", checkOutSumBillRequest.BillNo), GLogEnum.Debug);
                        return result;
                    }
                }
              
                // The payload for this bill comes from the table cache; the steps below read it
                // and do not rebuild it.
                RpcResult<CheckOutSumRequest> tableCacheData = GetTableCachePayOrder(checkOutSumBillRequest.BillNo);

                if (!string.IsNullOrWhiteSpace(tableCacheData.ErrMessage))
                {
                    if (!checkOutSumBillRequest.Loop)
                    {
                        result.ErrMessage = tableCacheData.ErrMessage;
                    }
                    return result;
                }

                if (tableCacheData.Data == null)
                {
                    if (!checkOutSumBillRequest.Loop)
                    {
                        result.ErrMessage = "订单数据不存在";
                    }
                    return result;
                }

                // The already-downloaded check is skipped when kind is "1", so those orders can
                // pass through again even if a sale order with this number exists.
                if (tableCacheData.Data.kind!= "1"&&m_saleorderdao.Exist(checkOutSumBillRequest.BillNo.Trim()).Data)
                {
                    GLog.Instance.WriteLog(string.Format("订单[{0}]已下传过", checkOutSumBillRequest.BillNo), GLogEnum.Debug);
                    return result;
                }

                // The cached payload is kept until the order is saved, so a push that fails before
                // the save can read it from the cache again.
                _checkOutSumRequest = tableCacheData.Data;
                result.Data = tableCacheData.Data;
                var _orderBillNo = _checkOutSumRequest.billno;
                var _orderSxuiid = _checkOutSumRequest.evmetor_uuid;
                // DeskId on the sale order is overwritten from its nested DeskData whenever both
                // are present.
                if (_checkOutSumRequest.SaleOrder != null && _checkOutSumRequest.SaleOrder.DeskData != null)
                {
                    _checkOutSumRequest.SaleOrder.DeskId = _checkOutSumRequest.SaleOrder.DeskData.DeskId;
                }

                // Temporary-pay orders take a separate save path; the cached payload is dropped
                // only when that save reports no error, and the bill marker is removed either way.
                if (SysEnvironment.IsTemporaryPay && _checkOutSumRequest.SaleOrder != null && _checkOutSumRequest.shopmode == "1" && _checkOutSumRequest.kind == "0" && _checkOutSumRequest.SaleOrder.FromType == OrderFromType.WeChatSmallStore)
                {
                    result = CheckOutSumTemporarySave(_checkOutSumRequest);
                    if (string.IsNullOrEmpty(result.ErrMessage))
                    {
                        RemoveTableCachePayOrder(checkOutSumBillRequest.BillNo);
                    }
                    WCT_BillNoCache.Remove(checkOutSumBillRequest.BillNo);
                    return result;
                }

                // Any stored offline order with this number is loaded; a read error stops checkout
                // here because a duplicate payment could not be ruled out.
                Microsoft.Common.SQLResult<SaleOrderData> saleOrderData = m_saleorderproxy.SelectByOrderNo(_orderBillNo, true);
                if (!string.IsNullOrEmpty(saleOrderData.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取线下订单[{0}]数据异常，{1}", _orderBillNo, saleOrderData.ErrMessage), GLogEnum.Debug);
                    result.ErrMessage = string.Format("获取线下订单[{0}]数据异常", _orderBillNo);
                    return result;
                }

                var _offlineOrderData = saleOrderData?.Data;

                // The request's out_trade_no is compared with each stored payment's PayCardNo; a
                // match means this online payment was already recorded.
                if (_offlineOrderData != null && _offlineOrderData.PayList.Where(f => f.PayCardNo == _checkOutSumRequest.out_trade_no).Any())
                {
                    GLog.Instance.WriteLog(string.Format("订单[{0}]已支付", checkOutSumBillRequest.BillNo), GLogEnum.Debug);
                    result.ErrMessage = string.Format("订单[{0}]已存在，并已支付，请在订单界面查看！", _orderBillNo);
                    return result;
                }

                SaleOrderData _saleOrdeData = null;
                if (_checkOutSumRequest.SaleOrder != null)
                {
                    _saleOrdeData = _checkOutSumRequest.SaleOrder;

                    StringBuilder itemIds = new StringBuilder();
                    var _itemList = _checkOutSumRequest.SaleOrder.ItemList;
                    if (_itemList != null && _itemList.Count > 0)
                    {
                        // Builds a SQL filter such as " a.id  in ('12','34' ) " from the item ids;
                        // every id goes through QuoteItemIdLiteral, so an id like O'K becomes
                        // 'O''K'.
                        itemIds.Append(string.Format(" a.id  in ({0}", QuoteItemIdLiteral(_itemList[0].ItemId)));
                        for (int i = 1; i < _itemList.Count; i++)
                        {
                            itemIds.Append(string.Format(",{0}", QuoteItemIdLiteral(_itemList[i].ItemId)));
                        }
                        itemIds.Append(" ) ");
                        // Any item carrying an attached property with code Z999 marks the whole
                        // order as a package.
                        for (int i = 0; i < _itemList.Count; i++)
                        {
                            if (_itemList[i].AttachPropertyItemList != null)
                            {
                                if (_itemList[i].AttachPropertyItemList.Any(c => c.PropertyItemCode == "Z999"))
                                {
                                    _saleOrdeData.IsPackage = true;
                                }
                            }
                        }
                    }

                    var itemWhere = itemIds.ToString();

                    if (!string.IsNullOrEmpty(itemWhere))
                    {
                        // 加载最新打印选项信息
                        ItemQuery query = new ItemQuery
                        {
                            Where = itemWhere,
                            TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                            TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode
                        };
                        // The items are requeried so each order line gets the current print
                        // options; lines are matched on ItemData.ItemId and the first match wins.
                        var itemList = m_itemproxy.Select(query);
                        if (string.IsNullOrEmpty(itemList.ErrMessage) && itemList.Data != null)
                        {
                            foreach (var item in _itemList)
                            {
                                foreach (var itemdata in itemList.Data)
                                {
                                    if (item.ItemData.ItemId == itemdata.ItemId)
                                    {
                                        item.ItemData.PrintOptionData = itemdata.PrintOptionData;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (_saleOrdeData != null)
                    {
                        // A fresh OrderId and an AuxData action of "new" make the save treat this
                        // as a new order, not an update.
                        _saleOrdeData.OrderId = Guid.NewGuid().ToString();
                        _saleOrdeData.AuxData = new LocalMode.Common.ComBase.AuxData
                        {
                            Action = "new"
                        };
                        if (_saleOrdeData.CustomerInfo == null)
                        {
                            _saleOrdeData.CustomerInfo = new OrderCustomerData();
                        }

                        // LabelPrintOpened is taken from the cached item list for each line and
                        // each child line; an empty print-option object is created first so the
                        // copy has a target.
                        if (SystemParmProxy.itemDataList != null)
                        {
                            _saleOrdeData.ItemList.ForEach(item =>
                            {
                                if (item.ItemData != null)
                                {
                                    if (item.ItemData.PrintOptionData == null)
                                    {
                                        item.ItemData.PrintOptionData = new ItemOptionPrintData(); ;
                                    }

                                    var itemCache = SystemParmProxy.itemDataList.Find(x => x.ItemId == item.ItemId);
                                    if (itemCache != null && itemCache.PrintOptionData != null)
                                    {
                                        item.ItemData.PrintOptionData.LabelPrintOpened = itemCache.PrintOptionData.LabelPrintOpened;
                                    }

                                    if (item.ChildItems != null)
                                    {
                                        item.ChildItems.ForEach(child =>
                                        {
                                            if (child.ItemData.PrintOptionData == null)
                                            {
                                                child.ItemData.PrintOptionData = new ItemOptionPrintData(); ;
                                            }

                                            var itemaddCache = SystemParmProxy.itemDataList.Find(x => x.ItemId == child.ItemId);
                                            if (itemaddCache != null && itemaddCache.PrintOptionData != null)
                                            {
                                                child.ItemData.PrintOptionData.LabelPrintOpened = itemaddCache.PrintOptionData.LabelPrintOpened;
                                            }
                                        });
                                    }
                                }
                            });
                        }
                    }
                }
                else
                {
                    // With no sale order in the payload, the stored offline order is used instead;
                    // for kind "1" the low-consumption check runs on it and its out values are not
                    // used here.
                    _saleOrdeData = _offlineOrderData;
                    if (_checkOutSumRequest.kind == "1")
                    {
                        DeskAreaProxy _deskArea = new DeskAreaProxy();
                        decimal _amount;
                        string _derate;
                        _deskArea.IsAccordLowConsumer(_saleOrdeData, out _amount, out _derate, true, true, false);
                    }
                }

                if (_saleOrdeData == null)
                {
                    result.ErrMessage = string.Format("无法找到订单[{0}]的数据,无法结账！", _orderBillNo);
                    return result;
                }

                // The request's head count replaces the order's only when the order holds a count
                // of 1 or less but not 0. For example 1 with personnum 4 becomes 4, while 0 stays
                // 0.
                if (_saleOrdeData.ConsumerCount <= 1 && _checkOutSumRequest.personnum > 1 && _saleOrdeData.ConsumerCount != 0)
                {
                    _saleOrdeData.ConsumerCount = _checkOutSumRequest.personnum;
                }

                // The marketer and waiter of the first order on the order's desk are copied to the
                // sale order and to every line on it.
                var _deskData = GetTableById(_saleOrdeData.DeskId, "").FirstOrDefault();

                if (_deskData != null && _deskData.OrderList != null && _deskData.OrderList.Any())
                {
                    _saleOrdeData.MarketerId = _deskData.OrderList.FirstOrDefault().MarketerId;
                    _saleOrdeData.WaiterId = _deskData.OrderList.FirstOrDefault().WaiterId;

                    if (_saleOrdeData.ItemList != null && _saleOrdeData.ItemList.Any())
                    {
                        foreach (var itm in _saleOrdeData.ItemList)
                        {
                            itm.MarketerId = _saleOrdeData.MarketerId;
                            itm.WaiterId = _saleOrdeData.WaiterId;
                        }
                    }
                }

                // PayOperId falls back to 0 when no default operator is available.
                _saleOrdeData.OperatorData = this.GetDefaultOperatorData();
                _saleOrdeData.PayOperId = _saleOrdeData.OperatorData != null ? _saleOrdeData.OperatorData.UserId : 0;
                _saleOrdeData.BillDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                _saleOrdeData.State = OrderState.PayEdButNotInTheKitchen;// 添加菜品状态

                // sxid and TakeNo are filled from the request only when the order does not already
                // carry them.
                if (string.IsNullOrEmpty(_saleOrdeData.sxid) && !string.IsNullOrEmpty(_orderSxuiid))
                {
                    _saleOrdeData.sxid = _orderSxuiid;
                }

                if (string.IsNullOrEmpty(_saleOrdeData.TakeNo))
                {
                    _saleOrdeData.TakeNo = _checkOutSumRequest.TakeNo;
                }

                if (!string.IsNullOrEmpty(_checkOutSumRequest.memberno))
                {
                    var memberData = this.ConvertToMember(_checkOutSumRequest.memberno, true);
                    if (memberData.Data != null)
                    {
                        _saleOrdeData.MemberId = memberData.Data.MemberId;
                        _saleOrdeData.MemberInfo = memberData.Data;
                    }
                }

                // Member amounts come from the request's real-pay amount and card balance, and the
                // member id is written back to the request so it matches the order.
                if (_saleOrdeData.MemberInfo != null)
                {
                    _saleOrdeData.MemberInfo.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    _saleOrdeData.MemberInfo.RemainAmount = _checkOutSumRequest.card_remain;
                    _saleOrdeData.MemberInfo.CurrentConsumeInfoData = new ConsumeInfoData() { ConsumeAmount = _checkOutSumRequest.num_payrealamount };
                    _checkOutSumRequest.memberid = _saleOrdeData.MemberId;
                }

                // The sell-out check runs only for kind "0"; an error from it stops checkout
                // before anything is saved.
                if (_checkOutSumRequest.kind == "0")
                {
                    //check time sale
                    var tSaleRes = this.IsItemsSellOut(_saleOrdeData.ItemList, false);
                    if (!string.IsNullOrWhiteSpace(tSaleRes.ErrMessage))
                    {
                        result.ErrMessage = tSaleRes.ErrMessage;
                        return result;
                    }
                }

                //计算优惠
                CalculateEffectPromotiont(_saleOrdeData, _checkOutSumRequest.ProId);
                // Member-channel payments are sorted by ascending amount so the largest is last
                // and absorbs rounding when the total is scaled down.
                var payMentList = _saleOrdeData.PayList.FindAll(f => f.PayChannel == VerChannel.Member).OrderBy(v => v.PayAmount).ToList();
                if (payMentList != null && payMentList.Count > 0)
                {
                    var payMentAmount = payMentList.Select(f => f.PayAmount).Sum();
                    // When member payments exceed the sale amount they are scaled in proportion,
                    // and the last takes the remainder. For example 30 and 70 against a sale of 80
                    // become 30*80/100 = 24 and 80-24 = 56. A zero sale amount or a zero payment
                    // sets that payment to 0.
                    if (payMentAmount > _saleOrdeData.SaleAmount)
                    {
                        PayItemData _lastPayment = null;
                        decimal totalPayMentAmount = 0;
                        for (int i = 0; i < payMentList.Count; i++)
                        {
                            _lastPayment = payMentList[i];
                            if (_saleOrdeData.SaleAmount == 0 || _lastPayment.PayAmount == 0)
                            {
                                _lastPayment.PayAmount = 0;
                                continue;
                            }
                            if (i != payMentList.Count - 1)
                            {
                                _lastPayment.PayAmount = _lastPayment.PayAmount * _saleOrdeData.SaleAmount / payMentAmount;
                                totalPayMentAmount += _lastPayment.PayAmount;
                            }
                            else
                            {
                                _lastPayment.PayAmount = _saleOrdeData.SaleAmount - totalPayMentAmount;
                            }
                        }
                    }

                    var couParm = new MemberCouponQuery();
                    couParm.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    // Coupon payments carry the coupon id in PayCardNo; long.Parse throws on a
                    // non-numeric value, which lands in the catch block and ends checkout with
                    // that message.
                    couParm.MemberCouponId = payMentList.Where(x => x.PayMode.PayModeCode == "COU").Select(x => x.PayCardNo).Select(long.Parse).ToArray();
                    if (couParm.MemberCouponId != null && couParm.MemberCouponId.Length > 0)
                    {
                        MemberCouponProxy _memberCouponProxy = new MemberCouponProxy();
                        var memberCoupon = _memberCouponProxy.SelectInComeAmount(couParm);
                        if (memberCoupon.Data != null && memberCoupon.Data.Count > 0)
                        {
                            foreach (var item in payMentList)
                            {
                                if (item.PayMode.PayModeCode == "COU")
                                {
                                    var payMode = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == item.PayMode.PayModeCode).FirstOrDefault();
                                    if (payMode != null)
                                    {
                                        item.PayMode = payMode;
                                    }
                                    // Only coupons of Type 1 adjust the difference, recorded as
                                    // income minus paid; income 8 against a payment of 10 gives
                                    // -2.
                                    var cou = memberCoupon.Data.Where(x => x.ECouponId.ToString() == item.PayCardNo && x.Type == 1).FirstOrDefault();
                                    if(cou != null)
                                    {
                                        item.PayDiffAmount = cou.InComeAmount - item.PayAmount;
                                    }
                                }
                            }
                        }
                    }
                }

                // The pushed online payment is converted into pay items; a conversion error stops
                // checkout before the save.
                RabbitQMClient.SQLResult<List<PayItemData>> SQLResult_PayItemData = ConvertToPayItemData(_checkOutSumRequest);

                if (!string.IsNullOrEmpty(SQLResult_PayItemData.ErrMessage))
                {
                    result.ErrMessage = SQLResult_PayItemData.ErrMessage;
                    return result;
                }
                else
                {
                    if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count() > 0)
                    {
                        // Only the first converted item is compared with the existing payments on
                        // order number, amount and action; if it already exists, none of the
                        // converted items are added.
                        var _payData = SQLResult_PayItemData.Data.First();
                        if (_saleOrdeData.PayList.Find(f => f.PayOrderNo == _payData.PayOrderNo && f.PayAmount == _payData.PayAmount && f.PayAction == _payData.PayAction) == null)
                        {
                            _saleOrdeData.PayList.AddRange(SQLResult_PayItemData.Data);
                        }
                    }
                    else
                    {
                        _saleOrdeData.PayList = SQLResult_PayItemData.Data;
                    }
                }

                // PayState becomes PayOff only on an exact match; an underpayment or overpayment
                // is logged with the whole order and clears _validBalanceAmount, yet the order is
                // still saved.
                if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count > 0)
                {
                    if (_saleOrdeData.SaleAmount == _saleOrdeData.PayAmount)
                    {
                        _saleOrdeData.PayState = OrderPayState.PayOff;
                    }
                    else if (_saleOrdeData.SaleAmount > _saleOrdeData.PayAmount)
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]金额与付款金额不一致：SaleAmount:{1}, PayAmount:{2}, 订单信息:{3}",
                            _saleOrdeData.OrderNo, _saleOrdeData.SaleAmount,
                            _saleOrdeData.PayAmount, Newtonsoft.Json.JsonConvert.SerializeObject(_saleOrdeData)), GLogEnum.Debug);
                        _validBalanceAmount = false;
                    }
                    else
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]金额与付款金额不一致：SaleAmount:{1}, PayAmount:{2}, 订单信息:{3}",
                    _saleOrdeData.OrderNo, _saleOrdeData.SaleAmount,
                    _saleOrdeData.PayAmount, Newtonsoft.Json.JsonConvert.SerializeObject(_saleOrdeData)), GLogEnum.Debug);
                        _validBalanceAmount = false;
                    }
                }

                // On a save error the cached payload is left in place and the error is returned.
                Microsoft.Common.SQLResult<SaleOrderData> sqlResultSave = m_saleorderproxy.Save(_saleOrdeData, false, true);
                result.ErrMessage = sqlResultSave.ErrMessage;
                if (!string.IsNullOrEmpty(sqlResultSave.ErrMessage))
                {
                    result.ErrMessage = sqlResultSave.ErrMessage;
                    return result;
                }
                else
                {
                    // Once the save succeeds, the cached payload is removed; kitchen printing and
                    // dish-out below run only when kind is not "1".
                    RemoveTableCachePayOrder(checkOutSumBillRequest.BillNo);
                    if (_checkOutSumRequest.kind != "1")
                    {
                        PrintOrder(_saleOrdeData, _saleOrdeData.ItemList, false);
                    }

                    // Bumps the shared takeaway count under the "received" key on every successful
                    // save.
                    POS.Common.LocalDALCacheData.Instance.Takeaway.WctChildTip["received"].Count += 1;
                    //成功后
                    var _otherSettingProxy = new OtherSettingProxy("NULL");
                    // The order is committed when auto-accounting is on or the order came from a
                    // scan, but only when payments balanced. A commit error is copied into the
                    // result and the remaining steps still run.
                    if (((_otherSettingProxy.GetWct3AutoAccount()) || _saleOrdeData.FromType == OrderFromType.WeChatScanOrder) && _validBalanceAmount)
                    {
                        var resultComit = CommitOrder(_saleOrdeData);

                        if (!string.IsNullOrEmpty(resultComit.ErrMessage))
                        {
                            result.ErrMessage = resultComit.ErrMessage;
                        }

                        // The background receipt job gets the object returned by Serial.Copy
                        // instead of _saleOrdeData, which the later steps keep using.
                        var _orderPrintData = Microsoft.Common.Serial.Copy(_saleOrdeData) as SaleOrderData;
                        Task.Factory.StartNew(() =>
                        {
                            var _printDataTicket = new PrintTemplate();
                            var PrintTicket = _printDataTicket.SaleReceipt(_orderPrintData, _orderPrintData.ItemList, "结账单", false, 1, OrderFromType.WeChatSmallStore);
                            // Print errors that contain the text checked here are not logged;
                            // every other print error is.
                            if (!string.IsNullOrEmpty(PrintTicket.ErrMessage) && !PrintTicket.ErrMessage.Contains("未开启"))
                            {
                                GLog.Instance.WriteLog(string.Format("小票打印失败：{0}", PrintTicket.ErrMessage), GLogEnum.Debug);
                            }
                        });
                    }
                    if (_checkOutSumRequest.kind != "1")
                    {
                        DishOutProxy dishOutProxy = new DishOutProxy();
                        dishOutProxy.DishoutSave(_saleOrdeData, _saleOrdeData.ItemList, "", "");
                    }
                    string tableDesc = string.Empty;
                    if (_saleOrdeData.DeskData != null && !string.IsNullOrEmpty(_saleOrdeData.DeskData.DeskName))
                    {
                        tableDesc = "桌台[" + _saleOrdeData.DeskData.DeskName + "]";
                    }

                    // The notice text names the desk when it has a name. The voice text uses the
                    // desk form only when DeskId is above 0 and the name is not blank, else the
                    // scan-order form with the paid amount.
                    m_completeEventParam = new ApiRequest.OrderClient.CheckOutSumParam
                    {
                        NoticeMsg = string.Format("{0}订单[{1}]已线上付款,请确认结账！",tableDesc, _orderBillNo ?? ""),
                        VoiceMsg = _saleOrdeData?.DeskData?.DeskId > 0 && !string.IsNullOrWhiteSpace(_saleOrdeData.DeskData.DeskName) ? string.Format("桌台{0}已线上付款{1}元请确认结账", _saleOrdeData.DeskData.DeskName, _saleOrdeData.PayAmount) :
                                string.Format("扫码点餐已线上付款{0}元请确认结账", _saleOrdeData.PayAmount.ToString()),
                    };

                    // For kind "1", every desk on the order goes to Empty when AutoClearDesk is
                    // on, otherwise to WaitingSettle.
                    if (_checkOutSumRequest.kind == "1")
                    {
                        if (_saleOrdeData?.DeskList != null)
                        {
                            OtherSettingProxy ccc = new OtherSettingProxy("AutoClearDesk");
                            var _stateTemp = ccc.AutoClearDesk ? DeskState.Empty : DeskState.WaitingSettle;
                            List<DeskData> deskDatas = _saleOrdeData.DeskList;
                            var r = new DeskProxy().UpdataState(deskDatas, _stateTemp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                    }

                    UnLocked(_saleOrdeData.CardNo);

                    // The notification job reads _saleOrdeData itself and may run after this
                    // method has returned.
                    Task.Factory.StartNew(() =>
                    {
                        #region 微信通知
                        var _weChatSendModel = new WeChatMessage
                        {
                            MemberId = _saleOrdeData.MemberId.ToString(),
                            TemplateType = 5,
                            Title = "接单成功通知",
                            First = "餐厅已确定您的订单，菜品正在制作中，请耐心等候",
                            Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,
                            Keyword2 = _saleOrdeData.BillDate,
                            Keyword3 = string.Join(",", _saleOrdeData.ItemList.Select(c => (c.ItemName + "*" + c.SaleQuantity.ToString())).ToList()),
                            Keyword4 = _saleOrdeData.SaleAmount.ToString("0.00") + "元",
                            Remark = string.IsNullOrWhiteSpace(_saleOrdeData.TakeNo) ? "" : ("请留意您的取餐号【" + _saleOrdeData.TakeNo + "】")
                        };
                        GLog.Instance.WriteLog("接单成功微信通知发送：OrderNo:" + _saleOrdeData.OrderNo + ", weChatSendModel:" + JsonConvert.SerializeObject(_weChatSendModel), GLogEnum.Debug);
                        new WeChatMessageService().SendWeChatMessage(_weChatSendModel);

                        #endregion
                    });

                    // Data is set to null on success, so the caller sees a null payload and an
                    // ErrMessage that is empty unless the commit failed.
                    RemoveRedisOrder(_saleOrdeData.OrderNo);
                    result.Data = null;
                    WCT_BillNoCache.Remove(checkOutSumBillRequest.BillNo);
                }
            }
            catch (Exception ex)
            {
                // Any exception clears the bill marker and returns its message; the cached payload
                // is not removed, so a later push can retry.
                WCT_BillNoCache.Remove(checkOutSumBillRequest.BillNo);
                result.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("CheckOutSumSave异常：{0}", ex.ToString()), GLogEnum.Debug);
            }
            finally
            {
                // Runs on every exit, including the early returns that skip the explicit removals,
                // but only for a marker this call added.
                if (_billMarked)
                {
                    WCT_BillNoCache.Remove(checkOutSumBillRequest.BillNo);
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps a value as a quoted SQL string literal and doubles each single quote; a null value
        /// becomes an empty literal '' because Convert.ToString returns an empty string for null.
        /// </summary>
        private static string QuoteItemIdLiteral(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }


    }
}
