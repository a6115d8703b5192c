/*
 * Turns a checkout request for an order that the customer has already paid for into a saved,
 * temporarily settled order on this terminal, and returns a result whose ErrMessage is empty on
 * success. The request's SaleOrder is enriched step by step in a fixed order: print options,
 * staff, operator, member, sell-out check, coupon amounts and payment items. It is then saved
 * through m_saleorderproxy. When the auto-account setting or the order source allows it, and the
 * paid amount covers the sale, kitchen and receipt printing, dish-out and the temporary commit
 * follow, and m_completeEventParam is set for the completion notice. WeChat notices are always
 * queued on a background task after a successful save.
 */
#region Using Directives
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Branch;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using WeChatTemplateType = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common.WeChatTemplateType;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

#endregion

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    #region 远程过程调用代理类 RpcPushWct4Proxy
    public partial class RpcPushWct4Proxy : RpcBaseProxy
    {
        #region 下面方法提供直接被Wct4调用方法
        /// <summary>
        /// 订单暂结保存（Wct4）
        /// </summary>
        /// <param name="_checkOutSumRequest">Request</param>
        /// <returns></returns>
        private RpcResult<object> CheckOutSumTemporarySave(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient.CheckOutSumRequest _checkOutSumRequest)
        {
            // The result starts with no error; every rejection below sets ErrMessage and returns
            // at once, so callers tell success from failure only by an empty ErrMessage.
            RpcResult<object> res = new RpcResult<object>();
            try
            {
                string billNo = _checkOutSumRequest.billno;
                string evmetor_uuid = _checkOutSumRequest.evmetor_uuid;
                // Cleared later when the sale amount exceeds the paid amount, which skips the
                // whole auto print, dish-out and commit block after saving.
                bool isPrint = true;
                if (string.IsNullOrEmpty(billNo))
                {
                    res.ErrMessage = "传入订单号不能为空！";
                    return res;
                }

                // Rejects a bill number that already has a temporary settlement, so a repeated
                // push of the same order is not saved twice.
                if (new SaleOrderDao().ExistTemporaryBill(billNo).Data)
                {
                    res.ErrMessage = "该订单已经暂结了,请确认后再操作！";
                    return res;
                }

                // Stays null when the request carries no SaleOrder, which leads to the "cannot
                // find order" error below.
                SaleOrderData _saleOrdeData = null;

                #region 订单参数
                if (_checkOutSumRequest.SaleOrder != null)
                {
                    _saleOrdeData = _checkOutSumRequest.SaleOrder;
                    // Builds a SQL IN fragment from the sale items' ItemId values, with each
                    // single quote doubled. For ids 5 and 7 the result is " a.id  in ('5','7' ) ".
                    StringBuilder itemIds = new StringBuilder();
                    List<SaleItemData> saleItems = _checkOutSumRequest.SaleOrder.ItemList;
                    if (saleItems != null && saleItems.Count > 0)
                    {
                        itemIds.Append(string.Format(" a.id  in ('{0}'", ("" + saleItems[0].ItemId).Replace("'", "''")));
                        for (int i = 1; i < saleItems.Count; i++)
                        {
                            itemIds.Append(string.Format(",'{0}'", ("" + saleItems[i].ItemId).Replace("'", "''")));
                        }
                        itemIds.Append(" ) ");
                    }

                    // An empty item list leaves the builder empty, so the item query is skipped
                    // and items keep their incoming print options.
                    string whereInSearch = itemIds.ToString();
                    if (!string.IsNullOrEmpty(whereInSearch))
                    {
                        ItemQuery itemSearch = new ItemQuery();
                        itemSearch.Where = whereInSearch;
                        itemSearch.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        itemSearch.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                        Microsoft.Common.SQLResult<List<ItemData>> selectItems = m_itemproxy.Select(itemSearch);
                        // The print options are copied only when the query reports no error. Each
                        // sale item takes the whole PrintOptionData of the first queried item with
                        // the same ItemId.
                        if (string.IsNullOrEmpty(selectItems.ErrMessage) && selectItems.Data != null)
                        {
                            foreach (SaleItemData saleItem in saleItems)
                            {
                                foreach (ItemData itemData in selectItems.Data)
                                {
                                    if (saleItem.ItemData.ItemId == itemData.ItemId)
                                    {
                                        saleItem.ItemData.PrintOptionData = itemData.PrintOptionData;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (_saleOrdeData != null)
                    {
                        // Every call assigns a new GUID as OrderId and marks the order with Action
                        // "new", so the save treats it as a fresh record.
                        _saleOrdeData.OrderId = Guid.NewGuid().ToString();
                        _saleOrdeData.AuxData = new AuxData() { Action = "new" };
                        if (_saleOrdeData.CustomerInfo == null)
                        {
                            _saleOrdeData.CustomerInfo = new OrderCustomerData();
                        }
                        //更新标签数据
                        if (SystemParmProxy.itemDataList != null)
                        {
                            // Refreshes only the LabelPrintOpened flag from the cached
                            // SystemParmProxy.itemDataList, for the item and its child items.
                            // PrintOptionData is created first when missing, so the flag can be
                            // written even when the cache has no matching item, in which case the
                            // new options keep their defaults.
                            _saleOrdeData.ItemList.ForEach(item =>
                            {
                                if (item.ItemData != null)
                                {
                                    if (item.ItemData.PrintOptionData == null)
                                    {
                                        item.ItemData.PrintOptionData = new ItemOptionPrintData();
                                    }
                                    ItemData itemData = SystemParmProxy.itemDataList.Find(x => x.ItemId == item.ItemId);
                                    if (itemData != null && itemData.PrintOptionData != null)
                                    {
                                        item.ItemData.PrintOptionData.LabelPrintOpened = itemData.PrintOptionData.LabelPrintOpened;
                                    }
                                    if (item.ChildItems != null)
                                    {
                                        item.ChildItems.ForEach(child =>
                                        {
                                            if (child.ItemData.PrintOptionData == null)
                                            {
                                                child.ItemData.PrintOptionData = new ItemOptionPrintData();
                                            }
                                            ItemData childItemData = SystemParmProxy.itemDataList.Find(x => x.ItemId == child.ItemId);
                                            if (childItemData != null && childItemData.PrintOptionData != null)
                                            {
                                                child.ItemData.PrintOptionData.LabelPrintOpened = childItemData.PrintOptionData.LabelPrintOpened;
                                            }
                                        });
                                    }
                                }
                            });
                        }

                    }

                }
                #endregion

                // Reached when the request had no SaleOrder.
                if (_saleOrdeData == null)
                {
                    res.ErrMessage = string.Format("无法找到订单[{0}]的数据,无法结账！", billNo);
                    return res;
                }

                // When the external trade number already appears as the PayCardNo of a payment in
                // the order, the order counts as already paid and is rejected.
                if (!string.IsNullOrEmpty(_checkOutSumRequest.out_trade_no) && _saleOrdeData.PayList.Where(f => f.PayCardNo == _checkOutSumRequest.out_trade_no).Count() > 0)
                {
                    res.ErrMessage = string.Format("订单[{0}]已存在，并已支付，请在订单界面查看！", billNo);
                    return res;
                }

                #region 就餐人数
                // The request's head count replaces the stored count only when the stored count is
                // not 0 and at most 1. With a stored 1 and a request of 4, the count becomes 4; a
                // stored 0 or 3 is left as is.
                if (_saleOrdeData.ConsumerCount <= 1 && _checkOutSumRequest.personnum > 1 && _saleOrdeData.ConsumerCount != 0)
                {
                    _saleOrdeData.ConsumerCount = _checkOutSumRequest.personnum;
                }
                #endregion

                #region 服务员、营销员设置
                // Marketer and waiter come from the first order listed on the order's desk and are
                // copied onto every sale item. When the desk or its order list is missing, the
                // incoming values stay.
                DeskData deskData = GetTableById(_saleOrdeData.DeskId).FirstOrDefault();
                if (deskData != null && deskData.OrderList != null && deskData.OrderList.Any())
                {
                    _saleOrdeData.MarketerId = deskData.OrderList.FirstOrDefault().MarketerId;//营销员  
                    _saleOrdeData.WaiterId = deskData.OrderList.FirstOrDefault().WaiterId;//服务员 
                    if (_saleOrdeData.ItemList != null && _saleOrdeData.ItemList.Any())
                    {
                        foreach (SaleItemData item in _saleOrdeData.ItemList)
                        {
                            item.MarketerId = _saleOrdeData.MarketerId;
                            item.WaiterId = _saleOrdeData.WaiterId;
                        }
                    }
                }
                #endregion

                _saleOrdeData.OperatorData = GetDefaultOperatorData();
                // With no default operator, the paying operator id falls back to 0.
                _saleOrdeData.PayOperId = _saleOrdeData.OperatorData != null ? _saleOrdeData.OperatorData.UserId : 0;

                // A temporary settlement is saved with the checkout-complete state.
                _saleOrdeData.State = OrderState.结账完成; //暂结单状态为结算完成状态 
                // The request's uuid fills sxid only when the order has none, so an existing value
                // is kept.
                if (string.IsNullOrEmpty(_saleOrdeData.sxid) && !string.IsNullOrEmpty(evmetor_uuid))
                {
                    _saleOrdeData.sxid = evmetor_uuid;
                }

                //取餐号
                if (string.IsNullOrEmpty(_saleOrdeData.TakeNo))
                {
                    _saleOrdeData.TakeNo = _checkOutSumRequest.TakeNo;
                }

                // 会员的金额消费更新 20231115
                if ((null == _saleOrdeData.MemberInfo) && !string.IsNullOrEmpty(_checkOutSumRequest.memberno) ||
                        (_saleOrdeData.MemberInfo != null && !(_saleOrdeData.MemberInfo.MemberCode ?? "").Equals(_checkOutSumRequest.memberno) && !(_saleOrdeData.MemberInfo.Phone ?? "").Equals(_checkOutSumRequest.memberno)))
                {
                    // A member lookup by memberno runs when the order has no member but the
                    // request names one, or when the order's member code and phone both differ
                    // from memberno. A memberno equal to either the code or the phone keeps the
                    // current member.
                    RabbitQMClient.SQLResult<MemberData> memberSearchRes = ConvertToMember(_checkOutSumRequest.memberno, true);
                    // A failed lookup leaves the order's member as it was.
                    if (memberSearchRes.Data != null)
                    {
                        _saleOrdeData.MemberId = memberSearchRes.Data.MemberId;
                        _saleOrdeData.MemberInfo = memberSearchRes.Data;
                    }
                }
                // Makes sure the member exists in the local member table, inserting a copy with
                // Action "update-insert" when it is absent. It then overwrites the consume and
                // remain amounts with the request's paid amount and card balance.
                if (_saleOrdeData.MemberInfo != null)
                {
                    MemberDao _memberDao = new MemberDao();
                    MemberQuery _memberSearch = new MemberQuery();
                    _memberSearch.TenantId = _saleOrdeData.MemberInfo.TenantId;
                    _memberSearch.MemberId = _saleOrdeData.MemberInfo.MemberId;
                    Microsoft.Common.SQLResult<List<MemberData>> Members = _memberDao.Select(_memberSearch);
                    if (Members.Data == null || !Members.Data.Any())
                    {
                        // 当前会员不在储蓄点-默认插入当前会员
                        var memberData = Microsoft.Common.Serial.Copy(_saleOrdeData.MemberInfo) as MemberData;
                        memberData.AuxData = new AuxData() { Action = "update-insert" };
                        _memberDao.Insert(memberData);
                    }

                    _saleOrdeData.MemberInfo.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    _saleOrdeData.MemberInfo.RemainAmount = _checkOutSumRequest.card_remain;
                    var cInfo = new ConsumeInfoData();
                    cInfo.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    _saleOrdeData.MemberInfo.CurrentConsumeInfoData = cInfo;
                    // Writes the resolved member id back into the request object, which is later
                    // passed to ConvertToPayItemData.
                    _checkOutSumRequest.memberid = _saleOrdeData.MemberId;
                }

                #region 检查可售容量
                //外卖的则不验证可售容量
                if (_checkOutSumRequest.kind == "0")
                {
                    // The sell-out check runs only for kind "0". Any other kind, such as delivery,
                    // skips it.
                    var itemSellOutRes = IsItemsSellOut(_saleOrdeData.ItemList);
                    if (!string.IsNullOrWhiteSpace(itemSellOutRes.ErrMessage))
                    {
                        res.ErrMessage = itemSellOutRes.ErrMessage;
                        return res;
                    }
                }
                #endregion

                #region 设置优惠券收入金额

                // Runs with the request's promotion id before the coupon amounts are scaled below,
                // so the scaling sees the order's SaleAmount after this call.
                CalculateEffectPromotiont(_saleOrdeData, _checkOutSumRequest.ProId);

                // Coupon payments are sorted by ascending amount, so the largest coupon is last
                // and absorbs the remainder when the amounts are scaled.
                var couponItemList = _saleOrdeData.PayList.FindAll(f => f.PayChannel == VerChannel.优惠券).OrderBy(v => v.PayAmount).ToList();
                if (couponItemList != null && couponItemList.Count > 0)
                {
                    decimal TotalPayAmount = couponItemList.Select(f => f.PayAmount).Sum();

                    // When the coupons exceed the sale amount, each one except the last is scaled
                    // by SaleAmount / TotalPayAmount, and the last gets what is left. For coupons
                    // 30 and 50 on a sale of 60: 30*60/80 = 22.5, then 60 - 22.5 = 37.5, which
                    // sums exactly to 60. A sale amount of 0 sets every coupon to 0.
                    if (TotalPayAmount > _saleOrdeData.SaleAmount)
                    {
                        PayItemData payItemData = null;
                        decimal tmpSumPayAmount = 0;
                        for (int j = 0; j < couponItemList.Count; j++)
                        {
                            payItemData = couponItemList[j];

                            if (_saleOrdeData.SaleAmount == 0 || payItemData.PayAmount == 0)
                            {
                                payItemData.PayAmount = 0;
                            }
                            else
                            {
                                if (j != couponItemList.Count - 1)
                                {
                                    payItemData.PayAmount = payItemData.PayAmount * _saleOrdeData.SaleAmount / TotalPayAmount;
                                    tmpSumPayAmount += payItemData.PayAmount;
                                }
                                else
                                {
                                    payItemData.PayAmount = _saleOrdeData.SaleAmount - tmpSumPayAmount;
                                }
                            }
                        }
                    }

                    MemberCouponQuery memcouponSearch = new MemberCouponQuery();
                    memcouponSearch.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    // Only coupons with pay mode "COU" are looked up, and their PayCardNo must
                    // parse as a long. A non-numeric card number throws, and the outer catch
                    // returns the exception message.
                    memcouponSearch.MemberCouponId = couponItemList.Where(x => x.PayMode.PayModeCode == "COU").Select(x => x.PayCardNo).Select(long.Parse).ToArray();
                    if (memcouponSearch.MemberCouponId != null && memcouponSearch.MemberCouponId.Length > 0)
                    {
                        MemberCouponProxy memcouponProxy = new MemberCouponProxy();

                        Microsoft.Common.SQLResult<List<MemberCouponInComeAmount>> couponIncomeResult = memcouponProxy.SelectInComeAmount(memcouponSearch);
                        if (couponIncomeResult.Data != null && couponIncomeResult.Data.Count > 0)
                        {
                            foreach (var item in couponItemList)
                            {
                                if (item.PayMode.PayModeCode == "COU")
                                {
                                    // Replaces the coupon's pay mode with the cached pay mode that
                                    // has the same code, when one exists.
                                    var newPayMode = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == item.PayMode.PayModeCode).FirstOrDefault();
                                    if (newPayMode != null)
                                    {
                                        item.PayMode = newPayMode;
                                    }


                                    // PayDiffAmount is the income recorded for the coupon minus
                                    // the amount applied. An income of 8 on a coupon applied at 10
                                    // gives -2. Only income rows of Type 1 whose ECouponId matches
                                    // PayCardNo are used.
                                    var payOutcome = couponIncomeResult.Data.Where(x => x.ECouponId.ToString() == item.PayCardNo && x.Type == 1).FirstOrDefault();
                                    if (payOutcome != null)
                                    {
                                        item.PayDiffAmount = payOutcome.InComeAmount - item.PayAmount;
                                    }
                                }

                            }
                        }
                    }
                }

                #endregion

                #region 设置支付方式

                // Payment items built from the request; a conversion error stops the save.
                RabbitQMClient.SQLResult<List<PayItemData>> payItemResult = ConvertToPayItemData(_checkOutSumRequest);
                if (!string.IsNullOrEmpty(payItemResult.ErrMessage))
                {
                    res.ErrMessage = payItemResult.ErrMessage;
                    return res;
                }

                if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count() > 0)
                {
                    // The duplicate check compares only the first converted item against the
                    // existing payments by order number, amount and action. If it matches, none of
                    // the converted items are added; otherwise all of them are appended.
                    PayItemData _payData = payItemResult.Data.First();
                    if (_saleOrdeData.PayList.Find(f => f.PayOrderNo == _payData.PayOrderNo && f.PayAmount == _payData.PayAmount && f.PayAction == _payData.PayAction) == null)
                    {
                        _saleOrdeData.PayList.AddRange(payItemResult.Data);
                    }
                }
                else
                {
                    _saleOrdeData.PayList = payItemResult.Data;
                }
                // Any payment at all marks the order as partly paid at this point.
                if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count > 0)
                {
                    _saleOrdeData.PayState = OrderPayState.部分支付;
                }

                #endregion

                // Created here and read only after a successful save, for the auto-account switch.
                OtherSettingProxy otherSettingProxy = new OtherSettingProxy("NULL");
                // An order whose sale amount is above its paid amount is still saved, but the
                // mismatch and the whole order are logged and the print, dish-out and commit steps
                // are skipped.
                if (_saleOrdeData.SaleAmount > _saleOrdeData.PayAmount)
                {
                    GLog.Instance.WriteLog(string.Format("CheckOutSumTemporarySave金额不一致：SaleAmount:{0}, PayAmount:{1}, PayList:{2}", _saleOrdeData.SaleAmount, _saleOrdeData.PayAmount, Newtonsoft.Json.JsonConvert.SerializeObject(_saleOrdeData)));
                    isPrint = false;//避免重复打印
                }
                // Failure here returns the save error. Nothing has been printed or committed yet
                // at this point.
                Microsoft.Common.SQLResult<SaleOrderData> saveSQLResult = m_saleorderproxy.Save(_saleOrdeData, false, true);

                res.ErrMessage = saveSQLResult.ErrMessage;
                if (!string.IsNullOrEmpty(saveSQLResult.ErrMessage))
                {
                    res.ErrMessage = saveSQLResult.ErrMessage;
                    return res;
                }

                // The auto-print, dish-out and commit block runs only when the amounts matched and
                // either the auto-account switch is on or the order came from the scan-ordering
                // kiosk source.
                if ((otherSettingProxy.GetWct3AutoAccount() || _saleOrdeData.FromType == OrderFromType.扫码智能点餐机) && isPrint)
                {
                    // Print work uses the object returned by Serial.Copy, while dish-out and the
                    // commit below keep using _saleOrdeData.
                    SaleOrderData _orderPrintData = Microsoft.Common.Serial.Copy(_saleOrdeData) as SaleOrderData;
                    // Kind "1" gets no kitchen ticket and no dish-out record; every other kind
                    // gets both.
                    if (_checkOutSumRequest.kind != "1") //外送不打厨房单
                    {
                        PrintOrder(_orderPrintData, _orderPrintData.ItemList, false);
                        DishOutProxy dishOutProxy = new DishOutProxy();
                        dishOutProxy.DishoutSave(_saleOrdeData, _saleOrdeData.ItemList);
                    }


                    // The receipt prints on a background task that is not awaited, so its outcome
                    // cannot change the result. Errors are only logged, and a message containing
                    // "未开启" (switch not enabled) is not logged.
                    Task.Factory.StartNew(() =>
                    {
                        //根据结账打印开关进行处理是否打印单据
                        //暂结单模版打印

                        PrintTemplate _printTemplate = new PrintTemplate();
                        Microsoft.Common.SQLResult<string> printRes = _printTemplate.SaleReceipt(_orderPrintData, _orderPrintData.ItemList, "暂结单", false, 1, OrderFromType.扫码点餐);


                        if (!string.IsNullOrEmpty(printRes.ErrMessage) && !printRes.ErrMessage.Contains("未开启"))
                        {
                            GLog.Instance.WriteLog(string.Format("小票打印失败：{0}", printRes.ErrMessage));
                        }
                    });

                    #region 已支付，下发已生成打印
                    // The order is flagged temporary only now, after the save, and then committed.
                    // A commit error is returned even though the order is already saved and
                    // printing may already be queued.
                    _saleOrdeData.IsTemporary = true;
                    var commitRes = CommitTemporaryOrder(_saleOrdeData, "扫码点餐");
                    if (!string.IsNullOrEmpty(commitRes.ErrMessage))
                    {
                        res.ErrMessage = commitRes.ErrMessage;
                        return res;
                    }
                    #endregion

                    #region 补充结账弹窗
                    // Stores the message that announces the automatic checkout. The voice text
                    // names the desk and amount when the order has a desk with id above 0 and a
                    // non-blank name. For example, desk "A3" with 58 paid gives the desk form, and
                    // otherwise the scan-ordering form with the amount.
                    m_completeEventParam = new ApiRequest.OrderClient.CheckOutSumParam()
                    {
                        NoticeMsg = $"订单[{billNo ?? ""}]已线上付款并自动结账！",
                        VoiceMsg = _saleOrdeData?.DeskData?.DeskId > 0 && !string.IsNullOrWhiteSpace(_saleOrdeData.DeskData?.DeskName) ? $"桌台{_saleOrdeData.DeskData.DeskName}已线上付款{_saleOrdeData.PayAmount}元并自动结账" : $"扫码点餐已线上付款{_saleOrdeData.PayAmount.ToString()}元并自动结账"
                    };
                    #endregion
                }

                // Runs after every successful save, whether or not the auto block ran.
                UnLocked(_saleOrdeData.CardNo);
                //发送微信推送
                Task.Factory.StartNew(() =>
                {
                    //发送微信推送
                    WeChatMessage weChatSendModel = new WeChatMessage()
                    {
                        MemberId = _saleOrdeData.MemberId.ToString(),
                        TemplateType = (int)WeChatTemplateType.接单成功通知,
                        Title = "接单成功通知",
                        First = "餐厅已确定您的订单，菜品正在制作中，请耐心等候",
                        Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,
                        Keyword2 = _saleOrdeData.BillDate,
                        Keyword3 = string.Join(",", _saleOrdeData.ItemList.Select(c => c.ItemName + "*" + c.SaleQuantity).ToList()),
                        Keyword4 = _saleOrdeData.SaleAmount.ToString("0.00") + "元",
                        Remark = string.IsNullOrWhiteSpace(_saleOrdeData.TakeNo) ? "" : "请留意您的取餐号【" + _saleOrdeData.TakeNo + "】"
                    };
                    // The order-accepted notice lists items as name*quantity joined by commas,
                    // shows the sale amount with two decimals and adds the take number only when
                    // one is set.
                    GLog.Instance.WriteLog("CheckOutSumTemporarySave接单成功微信通知发送：OrderNo:" + _saleOrdeData.OrderNo + ", weChatSendModel:" + Newtonsoft.Json.JsonConvert.SerializeObject(weChatSendModel));
                    // Sent from the background task, so a send failure there does not reach the
                    // returned result.
                    new WeChatMessageService().SendWeChatMessage(weChatSendModel);

                    //消费成功通知类目发送
                    if (_saleOrdeData.PayList != null)
                    {
                        // The consumption notice is sent only when some payment uses the "SAV" pay
                        // mode code.
                        if (_saleOrdeData.PayList.Any(c => c.PayMode.PayModeCode == "SAV"))
                        {
                            WeChatMessage weChatPaySendModel = new WeChatMessage()
                            {
                                MemberId = _saleOrdeData.MemberId.ToString(),
                                TemplateType = (int)WeChatTemplateType.消费成功通知,
                                thing5 = SysEnvironment.LoginData.OperatorData.BranchName,
                                phrase11 = SysEnvironment.LoginData.OperatorData.BranchName,
                                Keyword2 = _saleOrdeData.OrderNo
                            };
                            // The consumption notice is logged with its full content before it is
                            // sent as a category message.
                            GLog.Instance.WriteLog("消费成功通知类目发送：OrderNo:" + _saleOrdeData.OrderNo + ", weChatPaySendModel:" + Newtonsoft.Json.JsonConvert.SerializeObject(weChatPaySendModel));
                            new WeChatMessageService().SendWeChatCategoryMsg(weChatPaySendModel);
                        }
                    }

                    //结账完成通知发送
                    WeChatMessage weChatPaySendModel2 = new WeChatMessage()
                    {
                        MemberId = _saleOrdeData.MemberId.ToString(),
                        TemplateType = (int)WeChatTemplateType.结账完成通知,
                        Title = "结账完成通知",
                        First = "您好，您已完成结账",
                        tName = _saleOrdeData.SaleAmount.ToString("0.00"),
                        StoreName = "",
                        gTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        Remark = ""
                    };
                    // The checkout-complete notice carries the sale amount and the current local
                    // time, and is sent to the same member id as the other notices.
                    GLog.Instance.WriteLog("CheckOutSumTemporarySave结账完成通知发送：OrderNo:" + _saleOrdeData.OrderNo + ", weChatPaySendModel:" + Newtonsoft.Json.JsonConvert.SerializeObject(weChatPaySendModel2));
                    new WeChatMessageService().SendWeChatMessage(weChatPaySendModel2);
                });
                // Success returns no data; the empty ErrMessage is the signal.
                res.Data = null;
            }
            catch (Exception ex)
            {
                // Any exception, including those from parsing or lookups, becomes the returned
                // error message. Steps that finished before the exception, such as the save, are
                // not undone here.
                res.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("CheckOutSumTemporarySave异常：{0}", ex.ToString()));
            }
            // Reached both on success and after an exception; early returns above leave the method
            // before this line.
            return res;
        }
        #endregion  
    }
    #endregion
}
