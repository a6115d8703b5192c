/*
 * Turns incoming dish and memo rows into local POS sales orders for the order source held in
 * m_fromType, which is Wct unless changed. ConvertToSaleOrderData builds the order header and
 * calls ConvertToSaleItemData, which matches each dish against the cached item list, adds spec and
 * attach properties and folds set-meal children into their parent line. Payment, member, promotion
 * and sell-off helpers then adjust the built order, and CommitOrder or CommitTemporaryOrder write
 * it through the sale-order service and the local stores. Reverse converters build the detail rows
 * and JSON returned to the channel. A few methods post to the scan-code HTTP endpoints, one of
 * them under a lock shared by all instances.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Wct;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using System;
using System.Collections.Generic;
using System.Linq;
using WCT3.PBWebBrowser;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// Holds one set of proxies and DAO objects per instance, plus the order-source setting
    /// m_fromType, which every conversion and commit helper reads. Members that stamp tenant,
    /// branch or operator fields read them from SysEnvironment.LoginData, so these helpers need a
    /// logged-in session before they are called.
    /// </summary>
    public abstract class RpcBaseProxy : BaseRpcPushProxy
    {
        public RpcBaseProxy() : base()
        {
        }

        #region 业务变量

        /// <summary>
        /// Protected slot for an object passed on at completion; no method in this class reads or
        /// writes it.
        /// </summary>
        protected object m_completeEventParam;

        #endregion

        #region 代理变量
        /// <summary>
        /// Each proxy and DAO below is created once, when the instance is constructed, and every
        /// helper reuses it; readonly keeps a helper from replacing one partway through use.
        /// </summary>
        protected readonly BaseInfo.Item.ItemProxy m_itemproxy = new BaseInfo.Item.ItemProxy();
        protected readonly Member.Archive.MemberProxy m_memberproxy = new Member.Archive.MemberProxy();
        protected readonly LocalDAL.Sale.SaleOrder.SaleOrderDao m_saleorderdao = new LocalDAL.Sale.SaleOrder.SaleOrderDao();
        protected readonly Sale.SaleOrder.SaleOrderProxy m_saleorderproxy = new Sale.SaleOrder.SaleOrderProxy();
        protected readonly BaseInfo.Offline.OfflineOrderProxy m_offlineorderproxy = new BaseInfo.Offline.OfflineOrderProxy();
        protected readonly BaseInfo.PayMode.PayModeProxy m_paymodeproxy = new BaseInfo.PayMode.PayModeProxy();

        protected readonly BaseInfo.Desk.DeskProxy m_deskproxy = new BaseInfo.Desk.DeskProxy();

        protected readonly PBWebBrowserProxy m_pbwebbrowserproxy = new PBWebBrowserProxy();
        protected readonly SellOff.SellOffProxy m_sellOffProxy = new SellOff.SellOffProxy();
        protected readonly Lock.TableLockProxy m_tableLockProxy = new Lock.TableLockProxy();
        protected readonly Lock.SQLiteMainLockProxy m_mainLockProxy = new Lock.SQLiteMainLockProxy();
        protected readonly SubdDao m_subdDao = new SubdDao();
        protected readonly Operator.OperatorProxy m_operatorProxy = new Operator.OperatorProxy();
        #endregion

        #region 业务相关参数   
        /// <summary>
        /// Source channel of the orders this instance handles. It is stamped onto each built order
        /// and line, selects the label that FromTypeStr puts in front of log and error text, and
        /// picks the checkout or accept wording in the commit guards.
        /// </summary>
        protected LocalMode.BizCom.OrderFromType m_fromType = LocalMode.BizCom.OrderFromType.Wct;
        /// <summary>
        /// Maps m_fromType to a display label used in messages and in the fallback pay-mode name.
        /// Any source other than Wct and wwg gives an empty string, so those messages then start
        /// with no label.
        /// </summary>
        private string FromTypeStr
        {
            get
            {
                switch (m_fromType)
                {
                    case LocalMode.BizCom.OrderFromType.Wct:
                        return "微餐厅";
                    case LocalMode.BizCom.OrderFromType.wwg:
                        return "微外卖";
                    default:
                        return "";
                }
            }
        }

        private PushDataType m_pushDataType = PushDataType.PushRpcMsg;

        /// <summary>
        /// Exposes the push data kind. It defaults to PushRpcMsg and is only stored here; no method
        /// in this class consults it.
        /// </summary>
        public PushDataType PushDataType
        {
            get { return m_pushDataType; }
            set { m_pushDataType = value; }
        }
        #endregion

        #region 校验支付方式

        /// <summary>
        /// 验证订单不能使用储值卡付款
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> ValidateSavPay(SaleOrderData saleOrderData)
        {
            // The result starts as Data = true. A sub-category lookup error or an exception
            // therefore leaves the answer as allowed, and only ErrMessage reports the problem, so
            // callers must check both fields.
            RabbitQMClient.SQLResult<bool> _result = new RabbitQMClient.SQLResult<bool>()
            {
                Data = true,
            };
            try
            {
                RabbitQMClient.SQLResult<List<SubdData>> subdsResult = GetSubds(saleOrderData);
                if (!string.IsNullOrWhiteSpace(subdsResult.ErrMessage) || subdsResult.Data == null)
                {
                    _result.ErrMessage = subdsResult.ErrMessage;
                    return _result;
                }

                // A sub-category blocks stored-value payment only when IsMember is explicitly 'n'
                // or 'false' (in any case) or '0'; a blank flag means no restriction. For example,
                // flags 'N', '' and 'Y' on sub-categories 5, 6 and 7 put only 5 in the list.
                List<long> noLimitSubdIds = new List<long>();
                List<string> noLimitItemName = new List<string>();
                foreach (var subdData in subdsResult.Data)
                {
                    if (!string.IsNullOrWhiteSpace(subdData.IsMember)) // 使用储值卡支付
                    {
                        if (subdData.IsMember.ToLower() == "n" || subdData.IsMember.ToLower() == "false" || subdData.IsMember == "0")
                        {
                            noLimitSubdIds.Add(subdData.SubdId);
                        }
                    }
                }
                if (noLimitSubdIds.Count == 0) return _result;

                // Only top-level lines are checked and set children in ChildItems are not visited,
                // which matches GetSubds: it gathers sub-category ids from the same top-level
                // lines.
                foreach (var itemData in saleOrderData.ItemList)
                {
                    if (itemData.ItemData != null && noLimitSubdIds.Contains(itemData.ItemData.SubdId))
                    {
                        noLimitItemName.Add(itemData.ItemName);
                    }
                }
                if (noLimitItemName.Count == 0) return _result;

                // Reached only when at least one line is blocked. Data becomes false and the
                // message names the order and every blocked item; for example, blocked lines Tea
                // and Cake give '[Tea,Cake]', and an item that appears on two lines is named
                // twice.
                _result.Data = false;
                _result.ErrMessage = string.Format("订单[{0}]中存在品项[{1}]对应的小类，不支持储值卡付款，请选择其他支付方式或到店支付",
                    saleOrderData.OrderNo, string.Join(",", noLimitItemName));
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 验证订单不能使用券
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> ValidateCouPay(SaleOrderData saleOrderData)
        {
            // Same flow as ValidateSavPay but driven by each sub-category's IsCoupon flag. The
            // values 'n' or 'false' (in any case) or '0' block coupon use, a blank flag blocks
            // nothing, and a lookup failure leaves Data = true with only ErrMessage set.
            RabbitQMClient.SQLResult<bool> _result = new RabbitQMClient.SQLResult<bool>()
            {
                Data = true,
            };
            try
            {
                RabbitQMClient.SQLResult<List<SubdData>> subdsResult = GetSubds(saleOrderData);
                if (!string.IsNullOrWhiteSpace(subdsResult.ErrMessage) || subdsResult.Data == null)
                {
                    _result.ErrMessage = subdsResult.ErrMessage;
                    return _result;
                }

                List<long> noLimitSubdIds = new List<long>();
                List<string> noLimitItemName = new List<string>();
                foreach (var subdData in subdsResult.Data)
                {
                    if (!string.IsNullOrWhiteSpace(subdData.IsCoupon)) //使用验证券
                    {
                        if (subdData.IsCoupon.ToLower() == "n" || subdData.IsCoupon.ToLower() == "false" || subdData.IsCoupon == "0")
                        {
                            noLimitSubdIds.Add(subdData.SubdId);
                        }
                    }
                }
                if (noLimitSubdIds.Count == 0) return _result;

                foreach (var itemData in saleOrderData.ItemList)
                {
                    if (itemData.ItemData != null && noLimitSubdIds.Contains(itemData.ItemData.SubdId))
                    {
                        noLimitItemName.Add(itemData.ItemName);
                    }
                }
                if (noLimitItemName.Count == 0) return _result;

                // Data turns false only after at least one top-level line was found in a blocked
                // sub-category; the message lists those item names joined by commas.
                _result.Data = false;
                _result.ErrMessage = string.Format("订单[{0}]中存在品项[{1}]对应的小类，不支持使用券",
                    saleOrderData.OrderNo, string.Join(",", noLimitItemName));
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        #endregion

        #region 转换数据

        /// <summary>
        /// Builds an unpaid SALE order in Pay state from the bill number, desks and dish and memo
        /// rows, with discount rate 100 and no discount type. SaleAmount is computed last, after
        /// ItemList is filled, because CalculateOrderSaleAmount reads the finished order. Any
        /// exception, including one from ConvertToSaleItemData, is rethrown as a plain Exception
        /// whose message starts with FromTypeStr, so the original exception type is not kept.
        /// </summary>
        public SaleOrderData ConvertToSaleOrderData(string billno, DeskData deskData, List<DeskData> _deskList, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, int consumerCount, int addRessType = 0, string operId = "")
        {
            SaleOrderData saleOrderData = new SaleOrderData();
            try
            {
                saleOrderData.OrderNo = billno;
                saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleOrderData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleOrderData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                // deskData supplies the card number and the starting area. Any desk in _deskList
                // that has an area name overwrites AreaName, so the last such desk wins.
                saleOrderData.CardNo = deskData.DeskName;
                saleOrderData.AreaName = deskData.AreaName;
                saleOrderData.DiscountRate = 100;
                saleOrderData.DiscountType = DiscountType.null_discount;
                saleOrderData.ConsumerCount = consumerCount;
                saleOrderData.SaleType = OrderType.SALE;
                saleOrderData.FromType = m_fromType;
                saleOrderData.State = OrderState.Pay;
                saleOrderData.PayState = OrderPayState.UnPayment;

                saleOrderData.DeskList = new List<DeskData>();
                // Null desks and desks whose ToString is empty are skipped. Each kept desk is
                // marked IsMaster = '1' on the object passed in, so the caller's DeskData
                // instances change too.
                foreach (var item in _deskList)
                {
                    if (item != null && !string.IsNullOrEmpty(item.ToString()))
                    {
                        if (!string.IsNullOrEmpty(item.AreaName))
                        {
                            saleOrderData.AreaName = item.AreaName;
                        }
                        item.IsMaster = "1";
                        saleOrderData.DeskList.Add(item);
                    }
                }

                saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
                saleOrderData.Memo = "";
                if (listDish != null && listDish.Count > 0)
                {
                    // The order memo comes from the memo row whose id is 0; memo rows for dishes
                    // carry the dish's id and are matched per line in ConvertToSaleItemData. The
                    // order memo is looked up only when there is at least one dish.
                    selrofen_u_orderdish_memo memotemp = listMemo?.Find(f => f.id == 0);
                    if (memotemp != null)
                    {
                        saleOrderData.Memo = memotemp.print_memo;
                    }
                }

                saleOrderData.CustomerInfo = null;
                // BillDate is the earliest operdate among the dish rows. An empty list makes Min
                // throw InvalidOperationException, and a null list makes Select throw; both reach
                // the catch below and come out with the source prefix.
                saleOrderData.BillDate = listDish.Select(f => f.operdate).Min().ToString("yyyy-MM-dd HH:mm:ss");
                saleOrderData.TimeSegment = SysEnvironment.WorkTimeSegment;
                saleOrderData.EndBillDate = SysEnvironment.WorkTime;

                saleOrderData.UpdateTime = SysEnvironment.WorkTime;
                saleOrderData.SourceBillNo = "";
                saleOrderData.ReturnReason = "";
                saleOrderData.ItemList = ConvertToSaleItemData(listDish, listMemo);
                saleOrderData.IsPackage = false;
                // addRessType 0 marks the order as not delivered; every other value, negatives
                // included, marks it as delivered.
                if (addRessType == 0)
                {
                    saleOrderData.OrderDeliverType = OrderDeliverType.DELIVERY_NO;
                }
                else
                {
                    saleOrderData.OrderDeliverType = OrderDeliverType.DELIVERY_YES;
                }

                saleOrderData.SaleAmount = LocalMode.Sale.SaleOrder.SaleOrderTool.CalculateOrderSaleAmount(saleOrderData);
            }
            catch (Exception ex)
            {
                throw new Exception(FromTypeStr + "下单转换数据:" + ex.Message);
            }
            return saleOrderData;
        }

        /// <summary>
        /// Turns dish rows into sale lines in ascending id order, so a set parent row (suitflag
        /// 'P') is normally reached before its children (suitflag 'Y'). Children go into the
        /// parent's ChildItems instead of the returned list. A conversion error on one dish is only
        /// logged and the line is still kept, while an exception aborts the whole list and is
        /// rethrown with the source prefix.
        /// </summary>
        private List<SaleItemData> ConvertToSaleItemData(List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo)
        {
            List<SaleItemData> saleItems = new List<SaleItemData>();
            try
            {
                List<selrofen_u_tmp_orderdish> dishList = listDish.OrderBy(f => f.id).ToList();
                SaleItemData suitSet = null;

                // The item cache is loaded on demand. If it is still empty after SetItemDataList,
                // conversion stops with an error asking for item data to be downloaded, since no
                // dish could be matched.
                if (SystemParmProxy.itemDataList == null || SystemParmProxy.itemDataList.Count == 0)
                {
                    SystemParmProxy.SetItemDataList();
                    if (SystemParmProxy.itemDataList == null || SystemParmProxy.itemDataList.Count == 0)
                    {
                        throw new Exception("线下不存在菜品数据，请在后台新增菜品数据，并在本客户端进行数据下传F4");
                    }
                }
                // Lookups for this order run against the result of Serial.Copy rather than against
                // SystemParmProxy.itemDataList itself. ConvertToSaleItemDataDetail later writes
                // ItemId, PriceData and PrintOptionData into the matched ItemData.
                List<ItemData> copyItems = Microsoft.Common.Serial.Copy(SystemParmProxy.itemDataList) as List<ItemData>;
                // dishno is compared as text with ItemId.ToString(), so only numeric dish codes
                // can match a cached item; codes such as DIS0002 never do.
                var _itemIdList = dishList.Select(f => f.dishno);
                List<ItemData> copyItemDataList = copyItems.FindAll(x => _itemIdList.Contains(x.ItemId.ToString()));
                // Items in itemInVisibleDataList are added as well, so a dish whose item is hidden
                // on the POS still resolves to real item data instead of becoming a temporary
                // item.
                if (SystemParmProxy.itemInVisibleDataList != null && SystemParmProxy.itemInVisibleDataList.Any())
                {
                    var delListItem = SystemParmProxy.itemInVisibleDataList.FindAll(x => _itemIdList.Contains(x.ItemId.ToString()));
                    if (delListItem != null && delListItem.Any())
                    {
                        copyItemDataList.AddRange(Microsoft.Common.Serial.Copy(delListItem) as List<ItemData>);
                    }
                }

                foreach (var _dish in dishList)
                {
                    SaleItemData saleItemData = new SaleItemData();
                    // The parent line is remembered before it is converted and added, so the 'Y'
                    // rows that follow with a matching suitno attach to it.
                    if (_dish.suitflag == "P")
                    {
                        suitSet = saleItemData;
                    }

                    // Memo rows are matched to this dish by bill number, table number and dish id.
                    // When listMemo is null, listMemo1 is null and ConvertToAttachProperty returns
                    // an empty list.
                    List<selrofen_u_orderdish_memo> listMemo1 = listMemo?.FindAll(f => f.billno == _dish.billno && f.tableno == _dish.tableno && f.id == _dish.id);
                    RabbitQMClient.SQLResult<SaleItemData> result = ConvertToSaleItemDataDetail(saleItemData, _dish, listMemo1, copyItemDataList);
                    // A failed detail conversion is only logged; the partly filled line stays and
                    // is added below like any other.
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        GLog.Instance.WriteLog(FromTypeStr + result.ErrMessage, GLogEnum.SqliteMsg);
                    }
                    // This promotion lookup matches regularDataList on PromotionItemId, while
                    // ConvertToSaleItemDataDetail matched on ProId. When a rule is found here,
                    // DiscountReason is overwritten with ScanCode after the detail step had set
                    // AutoUniformPrice.
                    if (_dish.ProId > 0)
                    {
                        RegularData regularData = SystemParmProxy.regularDataList.Find(f => f.PromotionItemId == _dish.ProId);
                        if (regularData != null)
                        {
                            saleItemData.DiscountReason = DiscountReason.ScanCode;
                            saleItemData.DiscountType = regularData.DiscountType;
                            saleItemData.PromotionID = regularData.ProId;
                            saleItemData.PromotionName = regularData.Name;
                        }

                        //优惠改价后，正价单品添加
                        if (_dish.special == "P") //正价单品
                        {
                            // For a row whose special is 'P', the discount fields are copied back
                            // onto the previous top-level line when that line has the same item id
                            // and this row's price differs from price_org. For example, a line for
                            // item 12 followed by a 'P' row for 12 priced 15 against 18 gives the
                            // earlier line this row's promotion.
                            SaleItemData newsaleItemData = saleItems.LastOrDefault();
                            if (newsaleItemData != null)
                            {
                                if (newsaleItemData.ItemId.ToString() == _dish.dishno)
                                {
                                    if (_dish.price != _dish.price_org)
                                    {
                                        //赋值优惠信息
                                        newsaleItemData.DiscountReason = saleItemData.DiscountReason;
                                        newsaleItemData.DiscountType = saleItemData.DiscountType;
                                        newsaleItemData.PromotionID = saleItemData.PromotionID;
                                        newsaleItemData.PromotionName = saleItemData.PromotionName;

                                    }
                                }
                            }
                        }
                    }                    
                    if (_dish.suitflag == "Y")
                    {
                        // If the remembered parent is not this child's set (suitno compared as
                        // text with the parent's ItemId), the most recent top-level line in the
                        // same bill with that item id is used instead. If there is no such line,
                        // the child row is dropped entirely.
                        if (suitSet == null || suitSet.ItemId.ToString() != _dish.suitno)
                        {
                            suitSet = saleItems.FindLast(f => f.OrderNo == _dish.billno && f.ItemId.ToString() == _dish.suitno);
                            if (suitSet == null) continue;
                        }
                        if (suitSet.ChildItems == null) suitSet.ChildItems = new List<SaleItemData>();
                        // Children carry no price of their own. Their original, sale and retail
                        // prices are zeroed so the set is priced only through its parent.
                        saleItemData.ParentNo = 0;
                        saleItemData.OriginalPrice = 0;
                        saleItemData.SalePrice = 0;

                        if (saleItemData.ItemData != null && saleItemData.ItemData.PriceData != null)
                        {
                            saleItemData.ItemData.PriceData.RetailPrice = 0;
                        }
                        // amt_add is the child's surcharge on the set. A positive AttachAmount
                        // that is not above amt_add is taken out first; for example, amt_add 5
                        // with AttachAmount 2 adds 3 to the parent, while AttachAmount 7 leaves
                        // the full 5.
                        if (_dish.amt_add > 0)
                        {
                            decimal price = _dish.amt_add;
                            if (price >= saleItemData.AttachAmount && saleItemData.AttachAmount > 0)
                            {
                                price -= saleItemData.AttachAmount;
                            }
                            //套餐加价
                            {
                                // The surcharge raises every price field on the parent, including
                                // those on its ItemData, so its original, sale and VIP prices stay
                                // in step.
                                suitSet.OriginalPrice += price;
                                suitSet.SalePrice += price;
                                suitSet.VipPrice += price;
                                suitSet.ItemVipPrice += price;
                                suitSet.PackageAddPrice += price;
                                if (suitSet.ItemData != null)
                                {
                                    suitSet.ItemData.VipPrice += price;
                                    if (suitSet.ItemData.PriceData != null)
                                    {
                                        suitSet.ItemData.PriceData.RetailPrice += price;
                                    }
                                }
                                // The parent's rate is recomputed after each surcharge; for
                                // example, SalePrice 45 over OriginalPrice 50 gives 90. A parent
                                // with OriginalPrice 0 makes this decimal division throw
                                // DivideByZeroException, which ends the whole conversion through
                                // the outer catch.
                                suitSet.DiscountRate = suitSet.SalePrice / suitSet.OriginalPrice * 100;
                            }
                        }

                        suitSet.ChildItems.Add(saleItemData);
                    }
                    else
                    {
                        saleItems.Add(saleItemData);//普通品项
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("下单转换" + FromTypeStr + "订单为本地订单异常:" + ex.Message);
            }
            return saleItems;
        }

        /// <summary>
        /// Fills the given saleItemData in place from one dish row. The returned result never has
        /// Data set on success, so callers read the line they passed in. The steps run in order:
        /// resolve ItemData, stamp tenant and operator fields, add attach properties, add the spec
        /// entry, then derive the prices.
        /// </summary>
        private RabbitQMClient.SQLResult<SaleItemData> ConvertToSaleItemDataDetail(SaleItemData saleItemData, selrofen_u_tmp_orderdish dish, List<selrofen_u_orderdish_memo> listMemo, List<ItemData> itemList)
        {
            RabbitQMClient.SQLResult<SaleItemData> result = new RabbitQMClient.SQLResult<SaleItemData>();
            try
            {
                long _itemId = 0;
                // A non-numeric dishno leaves _itemId at 0, which then matches only a cached item
                // whose ItemId is 0.
                long.TryParse(dish.dishno, out _itemId);
                ItemData itemdata = null;
                // The two fixed codes become temporary items with id -1 and fixed names instead of
                // being looked up. Their printing is switched off further down.
                if (dish.dishno == "DIS0002" || dish.dishno == "DIS0000")
                {
                    _itemId = -1;
                    itemdata = new ItemData();
                    itemdata.ItemCode = "-1";
                    itemdata.ItemId = -1;
                    itemdata.IsTempItem = "1";
                    itemdata.CategoryId = -1;

                    if (dish.dishno == "DIS0002")
                    {
                        itemdata.ItemName = "餐盒费";
                        itemdata.CategoryName = "餐盒费";
                    }
                    if (dish.dishno == "DIS0000")
                    {
                        itemdata.ItemName = "配送费";
                        itemdata.CategoryName = "配送费";
                        itemdata.CategoryId = -3;
                    }
                }
                else
                {
                    itemdata = itemList.Find(x => x.ItemId == _itemId);
                }

                // A dish not found in itemList becomes a temporary item named after the dish and
                // priced from the row. Convert.ToInt64 rounds price_org to a whole number, but
                // that RetailPrice survives only when price_org is not positive, because PriceData
                // is replaced below whenever price_org > 0.
                if (itemdata == null)
                {
                    _itemId = -1;
                    itemdata = new ItemData();
                    itemdata.ItemName = dish.dishname;
                    itemdata.ItemCode = "-1";
                    itemdata.ItemId = -1;
                    itemdata.IsTempItem = "1";
                    itemdata.CategoryId = -1;
                    itemdata.PriceData = new ItemPriceData() { RetailPrice = Convert.ToInt64(dish.price_org) };
                    itemdata.VipPrice = dish.price;
                    saleItemData.PrinterNo = "1";
                    saleItemData.LabelPrint = "1";
                }

                saleItemData.ItemData = itemdata;

                saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                saleItemData.OrderNo = dish.billno;
                saleItemData.CardNo = dish.tableno;
                saleItemData.FromType = m_fromType;
                saleItemData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                saleItemData.UpdateTime = SysEnvironment.WorkTime;
                // CreateTime is set only when it is empty, so any creation time already on the
                // line is kept.
                if (string.IsNullOrEmpty(saleItemData.CreateTime))
                {
                    saleItemData.CreateTime = SysEnvironment.WorkTime;
                }

                saleItemData.RowNo = 0;
                saleItemData.ServerRowNo = 0;
                // VipPrice is set from the row here and later overwritten with itemdata.VipPrice,
                // while ItemVipPrice keeps the row's price.
                saleItemData.SaleQuantity = dish.num;
                saleItemData.Memo = "";
                saleItemData.ActionType = SeleItemActionType.Sell;
                saleItemData.VipPrice = dish.price;
                saleItemData.ItemVipPrice = dish.price;

                // Attach properties are built with itemdata.ItemId before that id is written back
                // below. A failure here returns early, before the spec, price and print fields are
                // filled, so the line is left partly set.
                RabbitQMClient.SQLResult<List<AttachPropertyItemData>> attachResult = ConvertToAttachProperty(itemdata.ItemId, dish.num, listMemo);
                if (!string.IsNullOrEmpty(attachResult.ErrMessage))
                {
                    result.ErrMessage = attachResult.ErrMessage;
                    return result;
                }

                if (attachResult.Data != null)
                {
                    saleItemData.AttachPropertyItemList.AddRange(attachResult.Data);
                }

                // Runs after the attach properties are added and before OriginalSpecPrice and
                // SpecPrice are read in the price steps below, so any spec entry it adds is
                // already on the line by then.
                CalculateSpecPrice(saleItemData, dish);

                // With a positive original price, the rate is the percentage actually charged; for
                // example, price 18 against price_org 20 gives 90. Otherwise the row's own
                // discount value is used.
                if (dish.price_org > 0)
                {
                    saleItemData.DiscountRate = dish.price / dish.price_org * 100;
                }
                else
                {
                    saleItemData.DiscountRate = (decimal)dish.discount;
                }
                saleItemData.TPPaidMeg = "";

                // ItemId is written back from _itemId, so temporary items keep -1 and a matched
                // item keeps its parsed id. An id of -1 also forces category -1 and code '-1'.
                itemdata.ItemId = _itemId;
                if (string.IsNullOrEmpty(itemdata.ItemCode))
                {
                    itemdata.ItemCode = "-1";
                }
                if (itemdata.ItemId == -1)
                {
                    itemdata.CategoryId = -1;
                    itemdata.ItemCode = "-1";
                }
                // PriceData is rebuilt when it is missing or when the row has a positive original
                // price. Both the retail price and OriginalPrice are price_org minus
                // OriginalSpecPrice; for example, 25 with a spec part of 5 gives 20.
                if (itemdata.PriceData == null || dish.price_org > 0)
                {
                    ItemPriceData itemPriceData = new ItemPriceData();
                    itemPriceData.RetailPrice = dish.price_org - saleItemData.OriginalSpecPrice;
                    itemdata.PriceData = itemPriceData;
                }
                saleItemData.OriginalPrice = dish.price_org - saleItemData.OriginalSpecPrice;
                //20210114修改重复打印[isprint为Y的-1打印]
                if (itemdata.PrintOptionData == null)
                {
                    // A missing print option defaults to printer '1', and items in category 0 have
                    // label printing turned off.
                    itemdata.PrintOptionData = new ItemOptionPrintData();
                    itemdata.PrintOptionData.PrinterNo = "1";
                }
                if (itemdata.CategoryId == 0)
                {
                    itemdata.PrintOptionData.LabelPrintOpened = "N";
                }

                saleItemData.VipPrice = itemdata.VipPrice;
                saleItemData.DiscountType = DiscountType.null_discount;
                saleItemData.DiscountReason = DiscountReason.Normal;
                // A positive ProId links the line to the rule in regularDataList with that ProId.
                // Without a match, the line stays a normal, undiscounted line.
                if (dish.ProId > 0)
                {
                    RegularData regularData = SystemParmProxy.regularDataList.Find(f => f.ProId == dish.ProId);
                    if (regularData != null)
                    {
                        saleItemData.PromotionID = regularData.ProId;
                        saleItemData.PromotionName = regularData.Name;
                        saleItemData.DiscountType = regularData.DiscountType;
                        saleItemData.DiscountReason = DiscountReason.AutoUniformPrice;
                    }
                }
                // New lines start as Cooking; the weight check at the end can move them to
                // WaitWeigh.
                saleItemData.ProgressState = SaleItemProgressStatus.Cooking;


                // The two fee codes print nowhere: printer '0' and label printing off on both the
                // item and the line, overriding the defaults set above.
                if (dish.dishno == "DIS0002" || dish.dishno == "DIS0000")
                {
                    itemdata.PrintOptionData.PrinterNo = "0";
                    itemdata.PrintOptionData.LabelPrintOpened = "N";
                    saleItemData.PrinterNo = "0";
                    saleItemData.LabelPrint = "0";
                }

                // SalePrice is the row's charged price minus SpecPrice, mirroring how
                // OriginalPrice was derived above. PackageAddPrice records the set surcharge
                // carried by the row.
                saleItemData.SalePrice = dish.price - saleItemData.SpecPrice;
                saleItemData.PackageAddPrice = dish.amt_add;

                saleItemData.WarnOne = itemdata.WarnOne;
                saleItemData.WarnTwo = itemdata.WarnTwo;
                // WeightConfrim 'Y' means the item must be weighed, so IsWeightConfrim becomes
                // false and the line waits in WaitWeigh. Any other value, null included, counts as
                // confirmed.
                saleItemData.IsWeightConfrim = itemdata.WeightConfrim == "Y" ? false : true;
                if (!saleItemData.IsWeightConfrim)
                {
                    saleItemData.ProgressState = SaleItemProgressStatus.WaitWeigh;
                }
            }
            catch (Exception ex)
            {
                // On an exception the result carries the source-prefixed message, and saleItemData
                // keeps whatever was filled before the failure.
                result.Data = null;
                result.ErrMessage = FromTypeStr + "转换订单异常:" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Builds one attach entry per memo row, each tied to _itemId. Quantity is per unit of the
        /// dish, memo num divided by dish num; for example, 4 units of a topping on 2 dishes gives
        /// 2 each. A dish quantity of 0 is treated as 1 so the division cannot fail.
        /// </summary>
        private RabbitQMClient.SQLResult<List<AttachPropertyItemData>> ConvertToAttachProperty(long _itemId, decimal _itemNum, List<selrofen_u_orderdish_memo> listMemo)
        {
            RabbitQMClient.SQLResult<List<AttachPropertyItemData>> result = new RabbitQMClient.SQLResult<List<AttachPropertyItemData>>();
            try
            {
                // No memos gives an empty list rather than null, so callers can AddRange without a
                // check.
                if (listMemo == null || listMemo.Count() == 0)
                {
                    result.Data = new List<AttachPropertyItemData>();
                    return result;
                }

                List<AttachPropertyItemData> _attachsAdd = new List<AttachPropertyItemData>();
                foreach (var memo in listMemo)
                {
                    AttachPropertyItemData _data = new AttachPropertyItemData();
                    if (_itemNum == 0)
                    {
                        _itemNum = 1;
                    }
                    _data.Quantity = memo.num / _itemNum;
                    _data.Price = memo.price;
                    _data.PropertyId = 0;
                    //加料去掉量
                    if (memo.qtyflag == "Y")
                    {
                        // qtyflag 'Y' marks a condiment and every other value marks a taste. 'NE'
                        // also fixes the quantity at 1 and sets NotItemNumEqual, so the per-unit
                        // ratio computed above is not used for that entry.
                        _data.PropertyCode = "condiments";
                    }
                    else
                    {
                        _data.PropertyCode = "taste";
                        if (memo.qtyflag == "NE")
                        {
                            _data.Quantity = 1;
                            _data.NotItemNumEqual = 1;
                        }
                    }
                    _data.ItemId = _itemId;

                    _data.PropertyItemId = memo.int_pm_id;
                    _data.PropertyItemCode = memo.no;
                    _data.PropertyItemName = memo.print_memo;
                    _attachsAdd.Add(_data);

                }
                result.Data = _attachsAdd;
            }
            catch (Exception exeption)
            {
                result.ErrMessage = string.Format("error from MobileProxy.ConvertToSaleFlowIngredientData():{0}", exeption.Message);
            }
            return result;
        }

        /// <summary>
        /// Wraps a spec name in a one-element list holding a checked 'spec' attach entry with
        /// quantity 1; an empty name gives an empty list. Negative prices are clamped to 0, and
        /// when vipPrice is left at its default of -9997 the clamped price becomes the VIP price.
        /// For example, price -3 with no VIP price given yields 0 and 0.
        /// </summary>
        private List<AttachPropertyItemData> ToItemSpecNameData(string _ItemSpecName, decimal _Price = 0, decimal vipPrice = -9997, long _specId = 0)
        {
            if (string.IsNullOrEmpty(_ItemSpecName))
            {
                return (new List<AttachPropertyItemData>());
            }

            if (_Price < 0)
            {
                _Price = 0;
            }

            if (vipPrice == -9997)
            {
                vipPrice = _Price;
            }

            AttachPropertyItemData newItem = new AttachPropertyItemData();

            List<AttachPropertyItemData> _specsAdd = new List<AttachPropertyItemData>();
            newItem.PropertyItemId = _specId;
            newItem.PropertyItemName = _ItemSpecName;
            newItem.Price = _Price;
            newItem.VipPrice = vipPrice;
            newItem.Quantity = 1;
            newItem.PropertyCode = "spec";
            newItem.Checked = "1";

            _specsAdd.Add(newItem);

            return (_specsAdd);
        }

        /// <summary>
        /// Adds the dish's spec as an attach entry priced at price_org. The VIP price and spec id
        /// come from the item's 'spec' property when it has an entry with the same name; otherwise
        /// the VIP price is the row's price and the id is 0. Nothing is added when the row has no
        /// spec, or when a set child carries the specific spec text tested below.
        /// </summary>
        private void CalculateSpecPrice(SaleItemData saleItemData, selrofen_u_tmp_orderdish dish)
        {
            decimal price = dish.price_org;
            decimal vipPrice = dish.price;
            long specId = 0;
            if (saleItemData.ItemData?.AttachPropertyList != null)
            {
                AttachPropertyData attachPropertyData = saleItemData.ItemData.AttachPropertyList.Find(f => f.PropertyCode == "spec");
                if (attachPropertyData != null && attachPropertyData.Items != null)
                {
                    AttachPropertyItemData attachPropertyItemData = attachPropertyData.Items.Find(f => f.PropertyItemName == dish.spec);
                    if (attachPropertyItemData != null)
                    {
                        vipPrice = attachPropertyItemData.VipPrice;
                        specId = attachPropertyItemData.PropertyItemId;
                    }
                }
            }
            if (!string.IsNullOrEmpty(dish.spec))
            {
                if (dish.spec == "无" && dish.suitflag == "Y")
                {
                    return;
                }
                List<AttachPropertyItemData> listSpecs = ToItemSpecNameData(dish.spec, price, vipPrice, specId);
                saleItemData.AttachPropertyItemList.AddRange(listSpecs);
            }
        }

        /// <summary>
        /// Builds the pay lines for a checkout: one line for the main pay mode carrying cost and
        /// present, plus a SAV line when memamt &gt; 0 and a BT line when allowanceamt &gt; 0. For
        /// example, cost 50, memamt 20 and allowanceamt 5 give three lines of 50, 20 and 5. Data is
        /// set to the list even after an exception, so it may hold only the lines built before the
        /// failure.
        /// </summary>
        protected RabbitQMClient.SQLResult<List<PayItemData>> ConvertToPayItemData(ApiRequest.OrderClient.CheckOutSumRequest checkOutSumRequest)
        {
            RabbitQMClient.SQLResult<List<PayItemData>> result = new RabbitQMClient.SQLResult<List<PayItemData>>();
            List<PayItemData> _payList = new List<PayItemData>();
            try
            {
                RabbitQMClient.SQLResult<string> resultOfpayModeCode = ConvertToPayItemData(checkOutSumRequest.paymode);
                // A mapping error is kept in ErrMessage, but the method carries on with whatever
                // code the mapping produced.
                result.ErrMessage = resultOfpayModeCode.ErrMessage;

                Microsoft.Common.SQLResult<PayModeData> payModeResult = m_paymodeproxy.SelectPayModeByCode(resultOfpayModeCode.Data);
                PayModeData payModeData = payModeResult.Data;
                // If the mapped pay mode cannot be loaded, a WCTORDER mode in RMB with id 0 is
                // built locally and named with the source label, so the main pay line always has a
                // mode.
                if (!string.IsNullOrEmpty(payModeResult.ErrMessage) || payModeData == null)
                {
                    payModeData = new PayModeData();
                    payModeData.PayModeId = 0;
                    payModeData.PayModeCode = "WCTORDER";
                    payModeData.PayModeName = FromTypeStr + "线上支付";
                    payModeData.CurrencyId = 1;
                    payModeData.CurrencyCode = "RMB";
                    payModeData.CurrencyName = "人民币";
                    payModeData.IsDisabled = "0";
                }

                PayItemData _pay = new PayItemData();
                _pay.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _pay.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                _pay.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                _pay.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _pay.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                _pay.PayMode = payModeData;
                _pay.PayAmount = (checkOutSumRequest.cost);
                _pay.PayAction = PayAction.Pay;
                _pay.OrderNo = checkOutSumRequest.billno;
                _pay.RewardAmount = checkOutSumRequest.present;
                _pay.PayOrderNo = checkOutSumRequest.payno;
                // The main line records card_remain as the member's remaining balance only when
                // the resolved mode is SAV.
                if (_pay.PayMode.PayModeCode == "SAV")
                {
                    _pay.MemberRemainAmount = checkOutSumRequest.card_remain;
                }
                _pay.PayCardNo = checkOutSumRequest.out_trade_no;
                _pay.Memo = string.Format("{0}线上支付[{1}],会员[{2}/{3}]", FromTypeStr, checkOutSumRequest.paymode, checkOutSumRequest.memberno, checkOutSumRequest.cardno);
                _pay.MemberId = checkOutSumRequest.memberid;
                _payList.Add(_pay);

                //会员
                if (checkOutSumRequest.memamt > 0)
                {
                    // The extra lines take whatever SelectPayModeByCode returns for SAV or BT,
                    // with no local fallback mode like the main line has. They carry no reward
                    // amount and no card number.
                    _pay = new PayItemData();
                    payModeResult = m_paymodeproxy.SelectPayModeByCode("SAV");

                    _pay.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _pay.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    _pay.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    _pay.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    _pay.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    _pay.MemberRemainAmount = checkOutSumRequest.memamt;
                    _pay.PayMode = payModeResult.Data;
                    _pay.PayAmount = (checkOutSumRequest.memamt);
                    _pay.PayAction = PayAction.Pay;
                    _pay.OrderNo = checkOutSumRequest.billno;
                    _pay.RewardAmount = 0;
                    _pay.PayOrderNo = checkOutSumRequest.payno;
                    _pay.PayCardNo = string.Empty;
                    _pay.Memo = string.Format("{0}线上支付[{1}],会员[{2}/{3}]", FromTypeStr, "SAV", checkOutSumRequest.memberno, checkOutSumRequest.cardno);
                    _pay.MemberId = checkOutSumRequest.memberid;
                    _payList.Add(_pay);
                }
                //满减
                if (checkOutSumRequest.allowanceamt > 0)
                {
                    // The allowance line shares the pay number and member fields with the main
                    // line, so every line of one checkout carries the same payno and memberid.
                    _pay = new PayItemData();
                    payModeResult = m_paymodeproxy.SelectPayModeByCode("BT");

                    _pay.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    _pay.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    _pay.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    _pay.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    _pay.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                    _pay.PayMode = payModeResult.Data;
                    _pay.PayAmount = (checkOutSumRequest.allowanceamt);
                    _pay.PayAction = PayAction.Pay;
                    _pay.OrderNo = checkOutSumRequest.billno;
                    _pay.RewardAmount = 0;
                    _pay.PayOrderNo = checkOutSumRequest.payno;
                    _pay.PayCardNo = string.Empty;
                    _pay.Memo = string.Format("{0}线上支付[{1}],会员[{2}/{3}]", FromTypeStr, "BT", checkOutSumRequest.memberno, checkOutSumRequest.cardno);
                    _pay.MemberId = checkOutSumRequest.memberid;
                    _payList.Add(_pay);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("{0}转换支付流水出错:{1}", FromTypeStr, ex.Message);
            }
            result.Data = _payList;
            return result;
        }

        /// <summary>
        /// Maps the channel's pay code, trimmed and upper-cased, to a local pay-mode code; for
        /// example, ' wx_wx' gives 'WX' and 'un_ali' gives 'SXYLP'. Any unknown code, an empty one
        /// included, falls back to 'CAS'. A null code throws inside the switch, so Data stays null
        /// and ErrMessage is set.
        /// </summary>
        private RabbitQMClient.SQLResult<string> ConvertToPayItemData(string paymodewct)
        {
            RabbitQMClient.SQLResult<string> result = new RabbitQMClient.SQLResult<string>();
            try
            {
                switch (paymodewct.Trim().ToUpper())
                {
                    case "WM": //储值余额

                        result.Data = "SAV";//储值余额
                        break;
                    case "WX":
                        result.Data = "SXP_WX";//扫码
                        break;
                    case "WX_WX"://微信H5
                        result.Data = "WX";
                        break;
                    case "ALI":
                        result.Data = "SXP_ALI";//扫码
                        break;
                    case "UN_WX":
                    case "UN_ALI":
                    case "UN_UNIONPAY":
                        result.Data = "SXYLP";//银联扫码
                        break;
                    default:
                        result.Data = "CAS";//现金
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("{0}转换支付流水出错:{1}", FromTypeStr, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Looks up a member by the given number, matched against both member code and phone unless
        /// queryMemberCode sets the query type to member code, with break-network support enabled.
        /// A found member is returned and is also passed to MemberDao.Insert with action
        /// 'update-insert'. An empty number returns an empty result with no error.
        /// </summary>
        protected RabbitQMClient.SQLResult<MemberData> ConvertToMember(string memberNo, bool queryMemberCode = false)
        {
            RabbitQMClient.SQLResult<MemberData> _result = new RabbitQMClient.SQLResult<MemberData>();
            MemberData _memberAdd = new MemberData();
            try
            {
                if (string.IsNullOrEmpty(memberNo))
                {
                    return _result;
                }

                MemberQuery _query = new MemberQuery();
                _query.MemberCode = memberNo.Trim();
                _query.Phone = memberNo.Trim();
                _query.IsSupportBreakNetwork = true;
                if (queryMemberCode)
                {
                    _query.QueryType =  MemberQueryType.byMemberCode;
                }
                Microsoft.Common.SQLResult<MemberData> _memberResult = m_memberproxy.SelectById(_query);
                // A lookup error is kept in ErrMessage even when Data is also filled, so callers
                // can receive both at once.
                if (!string.IsNullOrEmpty(_memberResult.ErrMessage))
                {
                    _result.ErrMessage = _memberResult.ErrMessage;
                }
                if (_memberResult.Data != null)
                {
                    _result.Data = _memberResult.Data;

                    _memberAdd = Microsoft.Common.Serial.Copy(_memberResult.Data) as MemberData;
                    _memberAdd.AuxData = new LocalMode.Common.ComBase.AuxData() { Action = "update-insert" };

                    // The insert receives the result of Serial.Copy with its own AuxData; the
                    // object returned in _result.Data is the one the lookup gave.
                    new MemberDao().Insert(_memberAdd);
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = string.Format("转换会员数据[{0}]失败，原因:{1}", memberNo, ex.Message);
            }
            return _result;
        }

        /// <summary>
        /// Writes a line into a JObject flagged teefeetype 'Y', with spec and unit left empty and
        /// the price taken from SaleRealAmount. If a property read throws, it logs and returns
        /// null.
        /// </summary>
        protected Newtonsoft.Json.Linq.JObject DeConvertToTeaFee(SaleItemData saleItemData)
        {
            Newtonsoft.Json.Linq.JObject _teaFee = new Newtonsoft.Json.Linq.JObject();
            try
            {
                _teaFee["ch_dishno"] = saleItemData.ItemCode;
                _teaFee["dishname"] = saleItemData.ItemName;
                _teaFee["teefeetype"] = "Y";
                _teaFee["dish_spec"] = "";
                _teaFee["num_price"] = saleItemData.SaleRealAmount;
                _teaFee["dish_unit"] = "";
                _teaFee["dish_unitname"] = saleItemData.UnitName;
                _teaFee["dishtypeno"] = saleItemData.ItemCategoryId;
                _teaFee["dishtypename"] = saleItemData.ItemCategoryName;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("{0}转成桌位费失败,原因:{1}", FromTypeStr, ex.Message), GLogEnum.SqliteMsg);
                return null;
            }
            return _teaFee;
        }

        /// <summary>
        /// Turns one sale line into a detail row for the channel. i is the row number and defaults
        /// to 0, which is what set children get. Unit price and original amount include the spec
        /// part, the spec name comes from the line's 'spec' attach entry, and the bill number falls
        /// back to the order's when the line has none. On any exception it logs and returns null.
        /// </summary>
        protected ReturnOrderDetailInfo DeConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData, int i = 0)
        {
            ReturnOrderDetailInfo _teaFee = new ReturnOrderDetailInfo();
            try
            {
                _teaFee.iscanusedishticket = false;
                _teaFee.disfav = "0";
                _teaFee.ch_consult = "";
                _teaFee.int_flowid_tmp = 0;
                _teaFee.int_id = i;
                _teaFee.present_amt = 0;
                _teaFee.kd_date = saleorderdata.CreateTime;
                _teaFee.ch_type = "2";
                _teaFee.int_person = saleorderdata.ConsumerCount;
                _teaFee.dishmemo = "";
                _teaFee.int_discount = saleItemData.DiscountRate;
                _teaFee.num_price_add = 0;
                _teaFee.num_price = saleItemData.OriginalPrice + saleItemData.SpecPrice;
                _teaFee.num_num = saleItemData.SaleQuantity;

                var specAttach = saleItemData.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
                if (specAttach != null)
                {
                    _teaFee.vch_spec = specAttach.PropertyItemName;
                }
                else
                {
                    _teaFee.vch_spec = string.Empty;
                }
                _teaFee.ch_seriesno = "";
                _teaFee.vch_seriesname = "";
                _teaFee.ch_typeno = saleItemData.ItemCategoryId.ToString();
                _teaFee.vch_typename = saleItemData.ItemCategoryName;
                string disocuntText = "";
                // The discount label is taken only when the line's progress state is not Gift.
                if (saleItemData.ProgressState != SaleItemProgressStatus.Gift)
                {
                    disocuntText = LocalMode.Sale.SaleOrder.SaleOrderTool.GetDisocuntText(saleItemData);
                    if (!string.IsNullOrWhiteSpace(disocuntText))
                    {
                        disocuntText = "[" + disocuntText + "]";
                    }
                }
                else
                {
                    disocuntText = "";
                }
  
                // A non-blank discount label goes in brackets before the item name; for example,
                // label X and name Soup give '[X]Soup'.
                _teaFee.ch_dishname = disocuntText + saleItemData.ItemName;
                _teaFee.ch_dishno = saleItemData.ItemId.ToString();

                _teaFee.ch_tableno = saleorderdata.CardNo;
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    _teaFee.ch_billno = saleorderdata.OrderNo;
                }
                else
                {
                    _teaFee.ch_billno = saleItemData.OrderNo;
                }
                _teaFee.vch_billmemo = saleorderdata.Memo;
                _teaFee.ret_message = "OK";
                _teaFee.issuccess = "Y";
                _teaFee.payno = "";
                _teaFee.dish_must = false;
                _teaFee.dishfavticket = null;
                _teaFee.num_amt_org = saleItemData.OriginalRealAmount + saleItemData.SpecAmount;
                _teaFee.num_amt = saleItemData.SaleRealAmount;
                _teaFee.disfav = "1";
                // ticket_amt is filled unless the item is explicitly marked IsCashCoupon 'N'; a
                // null or any other flag counts as allowed. It adds the line's own and its
                // children's attach and add-price amounts to the real sale amount.
                if (saleItemData.ItemData != null && saleItemData.ItemData.IsCashCoupon != "N")
                {
                    _teaFee.ticket_amt = saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("{0}转成线上结账信息失败,原因:{1}", FromTypeStr, ex.Message), GLogEnum.SqliteMsg);
                return null;
            }
            return _teaFee;
        }

        private DishFavTicket DeConvertToDishFavTicket(SaleItemData saleItemData)
        {
            DishFavTicket _teaFee = new DishFavTicket();
            try
            {
                _teaFee.vch_memberno = saleItemData.ItemCode;
                _teaFee.ch_dishfavno = saleItemData.ItemCode;
                _teaFee.vch_ticketname = saleItemData.ItemCode;
                _teaFee.tickey_type = saleItemData.ItemCode;
                _teaFee.ch_dishno = saleItemData.ItemCode;
                _teaFee.vch_spec = saleItemData.ItemCode;
                _teaFee.num_ticket = saleItemData.ItemCode;
                _teaFee.num_amt = saleItemData.OriginalPrice;
                _teaFee.dt_begin = saleItemData.ItemCode;
                _teaFee.dt_end = saleItemData.ItemCode;
                _teaFee.ch_payno = saleItemData.ItemCode;
                _teaFee.ch_branchno = saleItemData.ItemCode;
                _teaFee.ch_flag = saleItemData.ItemCode;
                _teaFee.ch_type = saleItemData.ItemCode;
                _teaFee.dt_stime = saleItemData.ItemCode;
                _teaFee.dt_etime = saleItemData.ItemCode;

                _teaFee.int_id = 0;


            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("{0}转成桌位费失败,原因:{1}", FromTypeStr, ex.Message), GLogEnum.SqliteMsg);
                return null;
            }
            return _teaFee;
        }

        /// <summary>
        /// Builds the extra row that carries a line's attach charges. The dish number is 'DISHBE',
        /// the name is PrintAttachroperty with line breaks removed, the price and amount are the
        /// sum of the line's own and its children's attach and add-price amounts, and the original
        /// amount uses their original counterparts. Row number, discount and ticket amount are 0.
        /// </summary>
        protected ReturnOrderDetailInfo AttachPriceConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData)
        {
            ReturnOrderDetailInfo _teaFee = new ReturnOrderDetailInfo();
            try
            {
                _teaFee.iscanusedishticket = false;
                _teaFee.ch_consult = "";
                _teaFee.int_flowid_tmp = 0;
                _teaFee.int_id = 0;
                _teaFee.present_amt = 0;
                _teaFee.kd_date = saleorderdata.CreateTime;
                _teaFee.ch_type = "2";
                _teaFee.int_person = saleorderdata.ConsumerCount;
                _teaFee.dishmemo = "";
                _teaFee.int_discount = 0;
                _teaFee.num_price_add = 0;
                _teaFee.num_price = saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                _teaFee.num_num = saleItemData.SaleQuantity;
                _teaFee.vch_spec = string.Empty;
                _teaFee.ch_seriesno = "";
                _teaFee.vch_seriesname = "";
                _teaFee.ch_typeno = saleItemData.ItemCategoryId.ToString();
                _teaFee.vch_typename = saleItemData.ItemCategoryName;


                _teaFee.ch_dishname = saleItemData.PrintAttachroperty.Replace("\n", "");
                _teaFee.ch_dishno = "DISHBE";

                _teaFee.ch_tableno = saleorderdata.CardNo;
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    _teaFee.ch_billno = saleorderdata.OrderNo;
                }
                else
                {
                    _teaFee.ch_billno = saleItemData.OrderNo;
                }
                _teaFee.vch_billmemo = "";
                _teaFee.ret_message = "OK";
                _teaFee.issuccess = "Y";
                _teaFee.payno = "";
                _teaFee.dish_must = false;
                _teaFee.dishfavticket = null;
                _teaFee.num_amt_org = saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount + saleItemData.OriginalChildddPriceAmount;
                _teaFee.num_amt = saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                _teaFee.disfav = "0";
                _teaFee.ticket_amt = 0;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("转成桌位费失败,原因:{0}", ex.Message), GLogEnum.SqliteMsg);
                return null;
            }
            return _teaFee;
        }

        /// <summary>
        /// Builds the same row as AttachPriceConvertToReturnOrderDetailInfo, except that the name
        /// comes from AttachropertyView instead of PrintAttachroperty.
        /// </summary>
        protected ReturnOrderDetailInfo AttachPriceConvertToReturnOrderChildDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData)
        {
            ReturnOrderDetailInfo _teaFee = new ReturnOrderDetailInfo();
            try
            {
                _teaFee.iscanusedishticket = false;
                _teaFee.ch_consult = "";
                _teaFee.int_flowid_tmp = 0;
                _teaFee.int_id = 0;
                _teaFee.present_amt = 0;
                _teaFee.kd_date = saleorderdata.CreateTime;
                _teaFee.ch_type = "2";
                _teaFee.int_person = saleorderdata.ConsumerCount;
                _teaFee.dishmemo = "";
                _teaFee.int_discount = 0;
                _teaFee.num_price_add = 0;
                _teaFee.num_price = saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                _teaFee.num_num = saleItemData.SaleQuantity;
                _teaFee.vch_spec = string.Empty;
                _teaFee.ch_seriesno = "";
                _teaFee.vch_seriesname = "";
                _teaFee.ch_typeno = saleItemData.ItemCategoryId.ToString();
                _teaFee.vch_typename = saleItemData.ItemCategoryName;


                _teaFee.ch_dishname = saleItemData.AttachropertyView.Replace("\n", "");
                _teaFee.ch_dishno = "DISHBE";

                _teaFee.ch_tableno = saleorderdata.CardNo;
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    _teaFee.ch_billno = saleorderdata.OrderNo;
                }
                else
                {
                    _teaFee.ch_billno = saleItemData.OrderNo;
                }
                _teaFee.vch_billmemo = "";
                _teaFee.ret_message = "OK";
                _teaFee.issuccess = "Y";
                _teaFee.payno = "";
                _teaFee.dish_must = false;
                _teaFee.dishfavticket = null;
                _teaFee.num_amt_org = saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount + saleItemData.OriginalChildddPriceAmount;
                _teaFee.num_amt = saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                _teaFee.disfav = "0";
                _teaFee.ticket_amt = 0;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("转成桌位费失败,原因:{0}", ex.Message), GLogEnum.SqliteMsg);
                return null;
            }
            return _teaFee;
        }

        /// <summary>
        /// A null list gives null rather than an empty list, and any conversion error also gives
        /// null after logging.
        /// </summary>
        protected List<WctPromotion> DeConvertToWctPromotion(List<RegularData> regularDataList, decimal _limitAmount = 0)
        {
            if (regularDataList == null)
            {
                return null;
            }

            List<WctPromotion> proList = new List<WctPromotion>();
            try
            {
                foreach (var pro in regularDataList)
                {
                    WctPromotion wctPro = new WctPromotion();
                    wctPro.ProId = pro.ProId;
                    wctPro.Name = pro.Name;
                    wctPro.SheetNo = pro.SheetNo;
                    // The add-price is stored as a negative value, so it is flipped to a positive
                    // reduction. A reduction larger than the limit is capped, for example 30 with
                    // a limit of 20 becomes 20. A limit of 0 means no cap.
                    wctPro.ReductionAmount = (double)(pro.AddPrice * -1);
                    if (_limitAmount > 0 && wctPro.ReductionAmount > (double)_limitAmount)
                    {
                        wctPro.ReductionAmount = (double)_limitAmount;
                    }
                    proList.Add(wctPro);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("转成线上促销异常,原因:{0}", ex.Message), GLogEnum.SqliteMsg);
                return null;
            }
            return proList;
        }
        /// <summary>
        /// Flattens an order into detail rows and returns them as a JSON string in Data. The order
        /// is each top-level line, then its attach row, then each set child with its own attach
        /// row. Top-level lines are numbered from 1, while children and attach rows get 0. A null
        /// order returns an error, and a null ItemList gives '[]'.
        /// </summary>
        protected RabbitQMClient.RpcResult<object> ConvertToReturnOrderDetailInfoResult(SaleOrderData saleOrderData)
        {
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                if (saleOrderData == null)
                {
                    _result.ErrMessage = string.Format("订单保存数据到本地返回值为null");
                    return _result;
                }

                List<ReturnOrderDetailInfo> _details = new List<ReturnOrderDetailInfo>();
                if (saleOrderData.ItemList != null)
                {
                    int rowno = 1;
                    foreach (SaleItemData saleItem in saleOrderData.ItemList)
                    {
                        var result = DeConvertToReturnOrderDetailInfo(saleOrderData, saleItem, rowno);
                        if (result != null)
                        {
                            _details.Add(result);
                        }
                        //套打加价
                        if (saleItem.AttachPropertyItemList.Count > 0
                            && !string.IsNullOrEmpty(saleItem.PrintAttachroperty.Trim()))
                        {
                            // An attach row is added only when the line has attach entries and
                            // non-blank print text, so lines whose properties print nothing add no
                            // extra row.
                            var attatchResult = AttachPriceConvertToReturnOrderDetailInfo(saleOrderData, saleItem);
                            if (attatchResult != null)
                            {
                                _details.Add(attatchResult);
                            }
                        }
                        // The counter advances once per top-level line whether or not its row was
                        // built, so numbers skip when a conversion returns null.
                        rowno += 1;
                        if (saleItem.ChildItems != null && saleItem.ChildItems.Count > 0)
                        {
                            foreach (SaleItemData childsaleItem in saleItem.ChildItems)
                            {
                                var result1 = DeConvertToReturnOrderDetailInfo(saleOrderData, childsaleItem);
                                if (result1 != null)
                                {
                                    // Child rows get the set prefix and have both amounts zeroed,
                                    // which leaves the set's amount on the parent row only.
                                    result1.ch_dishname = "[套]" + result1.ch_dishname;
                                    result1.num_amt_org = 0;
                                    result1.num_amt = 0;
                                    _details.Add(result1);
                                }

                                //套打加价
                                if (childsaleItem.AttachPropertyItemList.Count > 0
                                    && !string.IsNullOrEmpty(childsaleItem.PrintAttachroperty.Trim()))
                                {
                                    var attatchResult = AttachPriceConvertToReturnOrderDetailInfo(saleOrderData, childsaleItem);
                                    if (attatchResult != null)
                                    {
                                        _details.Add(attatchResult);
                                    }
                                }
                            }
                        }
                    }
                }
                _result.Data = JsonConvert.SerializeObject(_details);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// Returns null when the lookup reports an error, after logging it, and an empty list when
        /// nothing matches, so callers must tell the two cases apart.
        /// </summary>
        public List<DeskData> GetTableByCardNo(string _cardno, string sxid = "")
        {
            Microsoft.Common.SQLResult<List<DeskData>> _result = new PushMobilebuffDao().GetTableByCardNo(_cardno, sxid);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog("error from MobileProxy.GetTableByCardNo()" + _result.ErrMessage, GLogEnum.SqliteMsg);
                return null;
            }
            if (_result.Data != null && _result.Data.Count > 0)
            {
                return _result.Data;
            }
            else
            {
                return new List<DeskData>();
            }
        }

        /// <summary>
        /// Same contract as GetTableByCardNo, but keyed by desk id.
        /// </summary>
        public List<DeskData> GetTableById(long _id, string sxid = "")
        {
            Microsoft.Common.SQLResult<List<DeskData>> _result = new PushMobilebuffDao().GetTableById(_id, sxid);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                GLog.Instance.WriteLog("error from MobileProxy.GetTableById()" + _result.ErrMessage, GLogEnum.SqliteMsg);
                return null;
            }
            if (_result.Data != null && _result.Data.Count > 0)
            {
                return _result.Data;
            }
            else
            {
                return new List<DeskData>();
            }
        }

        #endregion

        #region 促销相关

        /// <summary>
        /// Runs the promotion engine in 'add' mode, then AddPremium. The second step's result
        /// replaces the first, so on success the caller gets AddPremium's result, with SaleAmount
        /// recomputed on the order.
        /// </summary>
        public RabbitQMClient.RpcResult<object> CalculatePromotion(SaleOrderData saleOrderData)
        {
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                Microsoft.Common.SQLResult<bool> calculateResult = CalculateFace.Calculate(saleOrderData, "add");
                _result.ErrMessage = calculateResult.ErrMessage;
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    return _result;
                }

                _result = AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    return _result;
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// Applies the single promotion proid to the order. A non-positive id or an order with no
        /// lines returns an empty result with no error and no change.
        /// </summary>
        public RabbitQMClient.RpcResult<object> CalculateEffectPromotiont(SaleOrderData saleOrderData, long proid )
        {
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                if (proid <= 0 || saleOrderData?.ItemList == null || saleOrderData.ItemList.Count == 0)
                {
                    return _result;
                }
                Microsoft.Common.SQLResult<bool> calculateResult = CalculateFace.CalculateEffectPromotionList(saleOrderData, proid);
                _result.ErrMessage = calculateResult.ErrMessage;
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    return _result;
                }
                #region 活动优惠
                if (proid > 0)
                {
                    var proinfo = SystemParmProxy.regularDataList.Find(f => f.ProId == proid);
                    if (proinfo != null)
                    {                        
                        // 增加一笔 自定义优惠 item 但是不影响其他的菜品
                        SaleItemData saleItemData = new SaleItemData();
                        // When the rule exists, a zero-priced, non-printing temporary line named
                        // after it is built for insertion at the top of ItemList. An unknown id
                        // adds no line.
                        ItemData itemdata = new ItemData
                        {
                            ItemId = -1,
                            ItemCode = "-1",
                            IsTempItem = "1",
                            CategoryId = -1,
                            CategoryName = "",
                            ItemName = proinfo.Name,
                            VipPrice = 0
                        };
                        saleItemData.ItemData = itemdata;
                        saleItemData.PrinterNo = "0";
                        saleItemData.LabelPrint = "0";

                        saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                        saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                        saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                        saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                        saleItemData.OrderNo = saleOrderData.OrderNo;
                        saleItemData.FromType = m_fromType;
                        saleItemData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                        saleItemData.UpdateTime = SysEnvironment.WorkTime;
                        saleItemData.RowNo = 1;
                        saleItemData.ServerRowNo = 1;
                        saleItemData.SaleQuantity = 1;
                        saleItemData.ActionType = SeleItemActionType.Sell;

                        itemdata.ItemId = -1;
                        itemdata.ItemCode = "-1";
                        itemdata.CategoryId = -1;
                        itemdata.ItemCode = "-1";
                        if (itemdata.PrintOptionData == null)
                        {
                            itemdata.PrintOptionData = new ItemOptionPrintData();
                            itemdata.PrintOptionData.PrinterNo = "0";
                            itemdata.PrintOptionData.LabelPrintOpened = "N";
                        }

                        saleItemData.DiscountType = proinfo.DiscountType ;
                        saleItemData.DiscountReason = DiscountReason.AutoUniformPrice;
                        saleItemData.PromotionID = proinfo.ProId;
                        saleItemData.PromotionName = proinfo.Name;


                        foreach (var item in saleOrderData.ItemList)
                        {
                            item.RowNo++;
                            item.ServerRowNo++;
                        }
                        saleOrderData.ItemList.Insert(0, saleItemData);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// Lets the sale-order proxy add premium items to the order, then recomputes SaleAmount
        /// from the top-level lines as real sale amount plus own and child attach and add-price
        /// amounts; for example, lines of 30 + 2 and 18 give 50. On a proxy error, SaleAmount is
        /// left as it was.
        /// </summary>
        public RabbitQMClient.RpcResult<object> AddPremium(SaleOrderData saleOrderData)
        {
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                Microsoft.Common.SQLResult<SaleOrderData> premiumModeResult = m_saleorderproxy.AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(premiumModeResult.ErrMessage))
                {
                    _result.ErrMessage = premiumModeResult.ErrMessage;
                    return _result;
                }
                saleOrderData.SaleAmount = 0;
                foreach (SaleItemData _item in saleOrderData.ItemList)
                {
                    saleOrderData.SaleAmount += (_item.SaleRealAmount + _item.AttachAmount + _item.ChildAttachAmount + _item.ChildddPriceAmount);
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }
        #endregion

        /// <summary>
        /// Moves the order's Cooking lines to IngredientDeduction, first in storage through
        /// UpdateItemListProgressState and then on the lines in memory. If storage reports an
        /// error, the method logs, returns false and leaves the in-memory states unchanged. Only
        /// top-level lines are updated in memory; set children are not visited.
        /// </summary>
        protected bool UpdateProgressState(SaleOrderData saleOrderData)
        {
           
            Entity.GetIDS<SaleItemData>(saleOrderData.ItemList, "SaleItemId", "ProgressState", SaleItemProgressStatus.Cooking, false);
            
            Microsoft.Common.SQLResult<SaleItemData> updateItemResult = m_saleorderproxy.UpdateItemListProgressState(saleOrderData.OrderNo, SaleItemProgressStatus.Cooking, SaleItemProgressStatus.IngredientDeduction);//取出加工制作中的，更改烹饪中。
            if (!string.IsNullOrEmpty(updateItemResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("更改打印状态错误:{0}", updateItemResult.ErrMessage), GLogEnum.SqliteMsg);
                return false;
            }
            foreach (var item in saleOrderData.ItemList)
            {
                if (item.ProgressState == SaleItemProgressStatus.Cooking)
                {
                    item.ProgressState = SaleItemProgressStatus.IngredientDeduction;
                }
            }
            return true;
        }

        #region 本地扣减沽清
        /// <summary>
        /// Deducts sell-off stock for one item, then for each set child by the child's
        /// PackageQuantity cast to int times the sold quantity. For example, package quantity 2
        /// with 3 sets deducts 6, and a package quantity of 1.5 counts as 1. The first failure
        /// stops the loop, and earlier deductions are not undone here.
        /// </summary>
        private RabbitQMClient.SQLResult<bool> UpdateQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                Microsoft.Common.SQLResult<ItemData> sellOffResult = m_sellOffProxy.UpdateQuantityBySaleQuantity(_itemData, _sellQuantity);
                if (!string.IsNullOrEmpty(sellOffResult.ErrMessage))
                {
                    result.ErrMessage = sellOffResult.ErrMessage;
                    result.Data = false;
                    return result;
                }

                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (var cdata in _itemData.ChildItems)
                    {
                        sellOffResult = m_sellOffProxy.UpdateQuantityBySaleQuantity(cdata, (int)cdata.PackageQuantity * _sellQuantity);
                        if (!string.IsNullOrEmpty(sellOffResult.ErrMessage))
                        {
                            result.ErrMessage = sellOffResult.ErrMessage;
                            result.Data = false;
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// Merges lines by item id, set children included, and passes the totals to the sell-off
        /// proxy along with any sell-off rows already queried. A proxy error is reported through
        /// ErrMessage only, so callers test ErrMessage rather than Data.
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> UpdateQuantityBatch(List<SaleItemData> saleItemDatas, List<SellOffData> sellOffData = null)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                RabbitQMClient.SQLResult<List<SaleItemData>> mergeResult = MergeItemList(saleItemDatas);
                if (!string.IsNullOrEmpty(mergeResult.ErrMessage))
                {
                    result.ErrMessage = mergeResult.ErrMessage;
                    return result;
                }

                List<SaleItemData> _list = mergeResult.Data;
                Microsoft.Common.SQLResult<bool> sellOffResult = m_sellOffProxy.UpdateQuantityBatch(_list, sellOffData);//本地更新沽清
                if (!string.IsNullOrEmpty(sellOffResult.ErrMessage))
                {
                    result.ErrMessage = sellOffResult.ErrMessage;
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// Marked Obsolete with error set to true, so any call to it is a compile error.
        /// </summary>
        [Obsolete("弃用20210129", true)]
        private RabbitQMClient.SQLResult<bool> IsEnoughQuantity(SaleItemData _itemData, decimal _sellQuantity)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                var retResult = m_sellOffProxy.IsEnough(_itemData.ItemData, _sellQuantity);
                if (retResult.Data == false)
                {
                    result.Data = retResult.Data;
                    result.ErrMessage = retResult.ErrMessage;
                    return result;
                }

                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (var cdata in _itemData.ChildItems)
                    {
                        retResult = m_sellOffProxy.IsEnough(cdata.ItemData, (int)cdata.ItemData.PackageQuantity * _sellQuantity);//子菜品生成的旧订单，套餐数量为0
                        if (retResult.Data == false)
                        {
                            result.Data = retResult.Data;
                            result.ErrMessage = retResult.ErrMessage;
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// Checks pre-sale stock for the merged lines and, when stock is enough, deducts it. With
        /// alert true, the first item whose remaining quantity is below its total stops the check
        /// with Data false and a message; with alert false, such items are skipped. Items that have
        /// no sell-off row are not limited.
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> IsItemsSellOut(List<SaleItemData> saleItemDatas, bool alert = true)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                RabbitQMClient.SQLResult<List<SaleItemData>> mergeResult = MergeItemList(saleItemDatas);

                if (!string.IsNullOrEmpty(mergeResult.ErrMessage))
                {
                    result.ErrMessage = mergeResult.ErrMessage;
                    return result;
                }

                List<SaleItemData> _list = mergeResult.Data; //主菜明细+套餐子菜明细
                // The query lists each distinct item id, and lines without ItemData contribute id
                // 0.
                var itemIds = _list.Select(f => f.ItemData?.ItemId ?? 0).Distinct();
                string ids = string.Join(",", itemIds);

                SellOffQuery _query = new SellOffQuery();
                _query.Where = $" a.itemId  in ({ids}) ";
                Microsoft.Common.SQLResult<List<SellOffData>> queryResult = m_sellOffProxy.Select(_query);
                if (!string.IsNullOrEmpty(queryResult.ErrMessage))
                {
                    result.ErrMessage = queryResult.ErrMessage;
                    return result;
                }
                if (queryResult.Data != null)
                {
                    bool hasSoldOut = false;
                    List<SellOffData> _sendOverSaleData = new List<SellOffData>();
                    List<long> overSaleItemIds = new List<long>();
                    SellOffData itemsSellData = null;
                    foreach (var _itemData in _list)
                    {
                        itemsSellData = queryResult.Data.Find(f => f.ItemId == _itemData.ItemId);
                        if (itemsSellData != null)
                        {
                            // Totals are compared per merged item, so several lines of one item
                            // are checked together; for example, remaining 3 with two lines of 2
                            // fails.
                            if (itemsSellData.RemainQuantity < _itemData.SaleQuantity)
                            {
                                if (!alert)
                                {
                                    continue;
                                }
                                result.ErrMessage = string.Format("品项[{0}]剩余预售数量[{1}]小于销售数量[{2}]", _itemData.ItemName, itemsSellData.RemainQuantity.ToString("0.##"), _itemData.SaleQuantity.ToString("0.##"));
                                result.Data = false;
                                return result;
                            }
                            else if (itemsSellData.RemainQuantity == _itemData.SaleQuantity)
                            {
                                // Selling exactly the remaining quantity sells the item out, so it
                                // is queued with remaining 0 for upload to the server.
                                hasSoldOut = true;
                                _sendOverSaleData.Add(new SellOffData()
                                {
                                    ItemId = itemsSellData.ItemId,
                                    RemainQuantity = 0
                                });
                            }
                        }

                    }//主菜明细+套餐子菜明细计算完毕

                    if (overSaleItemIds.Count > 0)//标记沽清
                    {
                        saleItemDatas.ForEach(sale =>
                        {
                            if (overSaleItemIds.Contains(sale.ItemId))
                            {
                                sale.OverSale = true;
                            }

                            if (sale.ChildItems != null && sale.ChildItems.Count > 0)
                            {
                                var count = sale.ChildItems.Where(child => overSaleItemIds.Contains(child.ItemId)).Count();
                                if (count > 0)
                                {
                                    sale.OverSale = true;
                                }
                            }
                        });
                    }

                    // Stock is deducted for the lines not flagged OverSale, using the sell-off
                    // rows already queried above.
                    var _outSales = saleItemDatas.Where(f => !f.OverSale).ToList();
                    UpdateQuantityBatch(_outSales, queryResult.Data);

                    if (hasSoldOut)//上传沽清服务器
                    {
                        // The sold-out upload runs on a background task, so the method returns
                        // before it finishes. A failure there is only logged, and the shop cache
                        // is cleared only after a successful upload.
                        System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                Microsoft.Common.SQLResult<List<SellOffData>> preOnlineResult =
                                        new Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.SellOff.SellOffService().
                                        PreSaleVolume(_sendOverSaleData);
                                if (!string.IsNullOrEmpty(preOnlineResult.ErrMessage))
                                {
                                    GLog.Instance.WriteLog("扫码点餐后上传沽清数据失败:" + preOnlineResult.ErrMessage, GLogEnum.InfoMsg);
                                }
                                else {
                                    SystemParmProxy.ClearShopCache();//清除缓存数据
                                }
                            }
                            catch (Exception ex)
                            {
                                GLog.Instance.WriteLog("扫码点餐后上传沽清数据异常:" + ex.ToString(), GLogEnum.InfoMsg);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }

        /// <summary>
        /// Checks remaining pre-sale stock for request lines without merging them or deducting
        /// anything. The first item short of stock returns Data false, with the item named from its
        /// sell-off row.
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> IsItemsSellOut(List<ApiRequest.OrderClient.SaleInfo> infos)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                SellOffQuery _query = new SellOffQuery();
                _query.Where = $" a.itemId  in ({string.Join(",", infos.Select(f => f.ItemId))}) ";
                Microsoft.Common.SQLResult<List<SellOffData>> queryResult = m_sellOffProxy.Select(_query);
                if (!string.IsNullOrEmpty(queryResult.ErrMessage))
                {
                    result.ErrMessage = queryResult.ErrMessage;
                    return result;
                }
                if (queryResult.Data != null)
                {
                    SellOffData itemsSellData = null;
                    foreach (var _info in infos)
                    {
                        itemsSellData = queryResult.Data.Find(f => f.ItemId == _info.ItemId);
                        if (itemsSellData != null)
                        {
                            if (itemsSellData.RemainQuantity < _info.SaleQuantity)
                            {
                                result.ErrMessage = string.Format("品项[{0}]剩余预售数量[{1}]小于销售数量[{2}]", itemsSellData.ItemName, itemsSellData.RemainQuantity.ToString("0.##"), _info.SaleQuantity.ToString("0.##"));
                                result.Data = false;
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }

        /// <summary>
        /// Flattens lines and their set children into one list with a single entry per item id and
        /// summed quantities. For example, item 10 ordered as 1 and 2, plus a set child of item 10
        /// with 1, gives one entry of 4. The first occurrence of each id is added from
        /// Serial.Copy's result, and later ones add their quantity to that entry.
        /// </summary>
        protected RabbitQMClient.SQLResult<List<SaleItemData>> MergeItemList(List<SaleItemData> saleItemDatas)
        {
            RabbitQMClient.SQLResult<List<SaleItemData>> result = new RabbitQMClient.SQLResult<List<SaleItemData>>();
            try
            {
                List<SaleItemData> list = new List<SaleItemData>();
                foreach (SaleItemData _item in saleItemDatas)
                {
                    SaleItemData dishItem = list.Find(f => f.ItemId == _item.ItemId);
                    if (dishItem == null)
                    {
                        SaleItemData newItem = Microsoft.Common.Serial.Copy(_item) as SaleItemData;
                        list.Add(newItem);
                    }
                    else
                    {
                        dishItem.SaleQuantity += _item.SaleQuantity;//主菜的计算
                    }
                    if (_item.ChildItems != null)
                    {

                        foreach (SaleItemData _childItem in _item.ChildItems)//子菜的计算
                        {
                            dishItem = list.Find(f => f.ItemId == _childItem.ItemId);
                            if (dishItem == null)
                            {
                                SaleItemData newItem = Microsoft.Common.Serial.Copy(_childItem) as SaleItemData;
                                list.Add(newItem);
                            }
                            else
                            {
                                dishItem.SaleQuantity += _childItem.SaleQuantity;
                            }

                        }

                    }
                }
                result.Data = list;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Gives back the stock of a locally held order. Only an order in Normal state is deleted;
        /// then all its lines and set children are marked ReturnAdd and passed to
        /// UpdateQuantityBatch. A missing order, or one in another state, returns success with no
        /// changes. The delete comes first, so a failed stock return still leaves the order
        /// deleted.
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> ReturnQuantity(string _billno)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                _billno = _billno ?? "";
                Microsoft.Common.SQLResult<SaleOrderData> resultOfSearch = m_saleorderproxy.SelectByOrderNo(_billno.Trim(), false);
                if (!string.IsNullOrEmpty(resultOfSearch.ErrMessage))
                {
                    result.ErrMessage = resultOfSearch.ErrMessage;
                    return result;
                }
                if (resultOfSearch.Data != null && resultOfSearch.Data.State == OrderState.Normal)
                {
                    Microsoft.Common.SQLResult<SaleOrderData> resultOfDel = m_saleorderproxy.Delete(resultOfSearch.Data);
                    if (!string.IsNullOrEmpty(resultOfDel.ErrMessage))
                    {
                        result.ErrMessage = resultOfDel.ErrMessage;
                        return result;
                    }

                    foreach (SaleItemData _item in resultOfSearch.Data.ItemList)
                    {
                        _item.ActionType = SeleItemActionType.ReturnAdd;
                        if (_item.ChildItems != null)
                        {
                            foreach (SaleItemData _cItem in _item.ChildItems)
                            {
                                _cItem.ActionType = SeleItemActionType.ReturnAdd;
                            }
                        }
                    }

                    RabbitQMClient.SQLResult<bool> returnQuantityResult = UpdateQuantityBatch(resultOfSearch.Data.ItemList);
                    if (!string.IsNullOrEmpty(returnQuantityResult.ErrMessage))
                    {
                        result.ErrMessage = string.Format("订单[{0}]退沽清数量:{1}", resultOfSearch.Data.OrderNo, returnQuantityResult.ErrMessage);
                        return result;
                    }
                }

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// Does the same give-back as ReturnQuantity for every Normal order of a member, skipping
        /// wwg orders. The first failure stops the loop, and the orders already handled stay
        /// deleted.
        /// </summary>
        private RabbitQMClient.SQLResult<bool> ReturnQuantityByMemberId(long _memberId)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                Microsoft.Common.SQLResult<List<SaleOrderData>> resultOfSearch = m_saleorderproxy.SelectByMemberId(_memberId);
                if (!string.IsNullOrEmpty(resultOfSearch.ErrMessage))
                {
                    result.ErrMessage = resultOfSearch.ErrMessage;
                    return result;
                }

                // A null Data from the search makes this loop throw, and the catch reports that
                // with Data false.
                foreach (SaleOrderData saleOrderData in resultOfSearch.Data)
                {
                    if (saleOrderData != null && saleOrderData.State == OrderState.Normal && saleOrderData.FromType != OrderFromType.wwg)
                    {
                        Microsoft.Common.SQLResult<SaleOrderData> resultOfDel = m_saleorderproxy.Delete(saleOrderData);
                        if (!string.IsNullOrEmpty(resultOfDel.ErrMessage))
                        {
                            result.ErrMessage = resultOfDel.ErrMessage;
                            return result;
                        }

                        foreach (SaleItemData _item in saleOrderData.ItemList)
                        {
                            _item.ActionType = SeleItemActionType.ReturnAdd;
                            if (_item.ChildItems != null)
                            {
                                foreach (SaleItemData _cItem in _item.ChildItems)
                                {
                                    _cItem.ActionType = SeleItemActionType.ReturnAdd;
                                }
                            }
                        }

                        RabbitQMClient.SQLResult<bool> returnQuantityResult = UpdateQuantityBatch(saleOrderData.ItemList);
                        if (!string.IsNullOrEmpty(returnQuantityResult.ErrMessage))
                        {
                            result.ErrMessage = string.Format("订单[{0}]退沽清数量:{1}", saleOrderData.OrderNo, returnQuantityResult.ErrMessage);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// Does the same give-back for the orders found by sxid, skipping wwg orders and orders not
        /// in Normal state.
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> ReturnQuantityBysxid(string sxid)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>() { Data = true };
            try
            {
                Microsoft.Common.SQLResult<List<SaleOrderData>> resultOfSearch = m_saleorderproxy.SelectBysxid(sxid);
                if (!string.IsNullOrEmpty(resultOfSearch.ErrMessage))
                {
                    result.ErrMessage = resultOfSearch.ErrMessage;
                    return result;
                }

                foreach (SaleOrderData saleOrderData in resultOfSearch.Data)
                {
                    if (saleOrderData != null && saleOrderData.FromType != OrderFromType.wwg && saleOrderData.State == OrderState.Normal)
                    {
                        // Outer gate: the order is unpaid, or unconfirmed with its last update
                        // more than 600 seconds old. For example, an unconfirmed order updated 300
                        // seconds ago is skipped here.
                        if (saleOrderData.PayState == OrderPayState.UnPayment || (saleOrderData.PayState == OrderPayState.UnConfrim && DateTimeExtend.GetTotalSeconds(DateTime.Now, saleOrderData.UpdateTime) > 600))
                        {

                            // This inner test is stricter than the outer one. An unpaid order is
                            // always deleted. An order still awaiting confirmation is deleted only
                            // once its last update is more than 259200 seconds (72 hours) old.
                            // Between 600 seconds and 72 hours the order is kept. Its
                            // quantities are handed back only when it is deleted, so a kept
                            // order does not give them back again on every call.
                            if (saleOrderData.PayState == OrderPayState.UnPayment || (saleOrderData.PayState == OrderPayState.UnConfrim && DateTimeExtend.GetTotalSeconds(DateTime.Now, saleOrderData.UpdateTime) > 259200))
                            {
                                Microsoft.Common.SQLResult<SaleOrderData> resultOfDel = m_saleorderproxy.Delete(saleOrderData);
                                if (!string.IsNullOrEmpty(resultOfDel.ErrMessage))
                                {
                                    result.ErrMessage = resultOfDel.ErrMessage;
                                    return result;
                                }

                                foreach (SaleItemData _item in saleOrderData.ItemList)
                                {
                                    _item.ActionType = SeleItemActionType.ReturnAdd;
                                    if (_item.ChildItems != null)
                                    {
                                        foreach (SaleItemData _cItem in _item.ChildItems)
                                        {
                                            _cItem.ActionType = SeleItemActionType.ReturnAdd;
                                        }
                                    }
                                }

                                RabbitQMClient.SQLResult<bool> returnQuantityResult = UpdateQuantityBatch(saleOrderData.ItemList);
                                if (!string.IsNullOrEmpty(returnQuantityResult.ErrMessage))
                                {
                                    result.ErrMessage = string.Format("订单[{0}]退沽清数量:{1}", saleOrderData.OrderNo, returnQuantityResult.ErrMessage);
                                    return result;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }
        #endregion

        #region 本地生成订单
        /// <summary>
        /// Commits an order through SaleOrderService when it comes from Wct or wwg or has a SAV or
        /// SCO pay line, then always saves it to the offline store and uploads local data. If no
        /// error is left, it then deletes the order through the sale-order proxy. An empty order
        /// number fails at once, with checkout or accept wording chosen by m_fromType.
        /// </summary>
        protected RabbitQMClient.SQLResult<bool> CommitOrder(SaleOrderData _order)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>();
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                string oper = m_fromType == OrderFromType.Wct ? "结账" : "接单";
                result.ErrMessage = string.Format("自动{0}失败:订单号为空", oper);
                return result;
            }

            Microsoft.Common.SQLResult<SaleOrderData> saveLocalDB;

            // The pay-list check runs only when FromType is neither Wct nor wwg, and it needs
            // PayList and each pay line's PayMode to be non-null.
            if (_order.FromType == OrderFromType.Wct || _order.FromType == OrderFromType.wwg  || _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO").Count() > 0)
            {
                
                SaleOrderService _saleOrderService = new SaleOrderService();

                // A zero pay operator is replaced by the logged-in user, and the change is logged
                // with the order number.
                if (_order.PayOperId == 0)
                {
                    GLog.Instance.WriteLog($"订单[{_order.OrderNo}]结账RpcBaseProxy_CommitOrder支付操作人为0，赋值为当前登录账户id：{SysEnvironment.LoginData.OperatorData.UserId}" , GLogEnum.BillAndPayTypeChangeMsg);
                    _order.PayOperId = SysEnvironment.LoginData.OperatorData.UserId;
                }
                Microsoft.Common.SQLResult<bool> commitResult  = _saleOrderService.Commit(_order, false);//pos线上订单不需要开钱箱
                if (!string.IsNullOrEmpty(commitResult.ErrMessage))
                {
                    // When the service reports that the bill already exists, the order is deleted
                    // through the sale-order proxy. Any commit error also sets IsReceivedDeskOrder
                    // on the shared cache.
                    if (commitResult.ErrMessage.Contains(string.Format("销售单[{0}]已存在", _order.OrderNo)))
                    {
                        m_saleorderproxy.Delete(_order);
                    }
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    result.ErrMessage = commitResult.ErrMessage;
                }
                else
                {
                    //订单抢单模式
                    if (_order.FromType == OrderFromType.wwg)
                    {
                        // Takeaway orders are also committed to the takeaway proxy, but only after
                        // the service commit succeeded; that proxy's error replaces the result
                        // message.
                        WctTakeAwayProxy wctTakeAwayProxy = new WctTakeAwayProxy();
                        var takeAwayCommit = wctTakeAwayProxy.Commit(_order);
                        if (!string.IsNullOrEmpty(takeAwayCommit.ErrMessage))
                        {
                            result.ErrMessage = takeAwayCommit.ErrMessage;
                        }
                    }
                }
                if (_order.FromType == OrderFromType.wwg)
                {
                    //变更外卖接口(非强制性)
                    WctTakeAwayProxy wctTakeAwayProxy = new WctTakeAwayProxy();
                    // SaveWwmTakeawayorder runs for every wwg order, whether or not the commits
                    // succeeded.
                    wctTakeAwayProxy.SaveWwmTakeawayorder(_order);
                }
            }

            // The offline save runs even when the commit failed. On success, local data is
            // uploaded, and for an instance whose source is wwg any earlier error is cleared, so
            // such an order continues to the delete below.
            saveLocalDB = m_saleorderproxy.SaveToOffline(_order, false, null);
            if(string.IsNullOrEmpty(saveLocalDB.ErrMessage))
            {
                DataExchangeProxy exchangeProxy = new DataExchangeProxy();
                exchangeProxy.UploadData(true);
                if (m_fromType == OrderFromType.wwg)
                {
                    result.ErrMessage = "";
                }
            }
            else
            {
                result.ErrMessage = saveLocalDB.ErrMessage;

            }

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }
            // Reached only when no error is left. The order is removed through the sale-order
            // proxy, and that call's error, if any, becomes the result.
            saveLocalDB = m_saleorderproxy.Delete(_order);
            result.ErrMessage = saveLocalDB.ErrMessage;
            return result;
        }

        /// <summary>
        /// Saves an order as a temporary settlement under a temporary bill number: the desk's
        /// existing number from TemporaryBillDao, or 'ZJ' followed by the next number from
        /// SaleOrderProxy. Orders from Wct, or with SAV or SCO pay lines, first go through
        /// SavCommit on Serial.Copy's result and have their member balances synced back.
        /// SaveToOfflineNew then stores the order under the temporary number.
        /// </summary>
        public RabbitQMClient.SQLResult<bool> CommitTemporaryOrder(SaleOrderData _order, string source = "")
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>();
            string temporaryBillNo = "";
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                string oper = m_fromType == OrderFromType.Wct ? "结账" : "接单";
                result.ErrMessage = string.Format("自动{0}失败:订单号为空", oper);
                return result;
            }
            // Requires _order.DeskData. The DAO's Data is used directly, and a blank value leads
            // to generating a new number.
            temporaryBillNo = new TemporaryBillDao().GetTemporaryBillNo(_order.TenantId, _order.BranchId, _order.DeskData.DeskId).Data;
            if (string.IsNullOrWhiteSpace(temporaryBillNo))
            {
                SaleOrderProxy orderProxy = new SaleOrderProxy();
                var orderNo = orderProxy.SelectNextTemporaryOrderNo();
                temporaryBillNo = "ZJ" + orderNo?.Data;
            }
            if (string.IsNullOrWhiteSpace(temporaryBillNo))
            {
                result.ErrMessage = "暂结单号生成失败";
                return result;
            }


            if (_order.FromType == OrderFromType.Wct || _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO").Count() > 0)
            {
                SaleOrderService _saleOrderService = new SaleOrderService();
                SaleOrderData paySaleOrder = Microsoft.Common.Serial.Copy(_order) as SaleOrderData;

                // A commit error is recorded but does not stop the member sync or the offline save
                // below.
                Microsoft.Common.SQLResult<bool> commitResult = _saleOrderService.SavCommit(paySaleOrder, false, false); //银联会判断是否开钱箱，所以扫码点餐直接传入false
                if (!string.IsNullOrEmpty(commitResult.ErrMessage))
                {
                    if (commitResult.ErrMessage.Contains(string.Format("销售单[{0}]已存在", _order.OrderNo)))
                    {
                        m_saleorderproxy.Delete(_order);
                    }
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    result.ErrMessage = commitResult.ErrMessage;
                }

                // The paid order's remaining amount and score are copied to the order's member
                // only when they differ, and only then is the member row updated. For example, a
                // balance of 100 on the member and 80 after payment writes 80.
                if (_order.MemberInfo != null)
                {
                    bool isUpdateMember = false;
                    if (paySaleOrder.RemainAmount != _order.MemberInfo.RemainAmount)
                    {
                        isUpdateMember = true;
                        _order.MemberInfo.RemainAmount = paySaleOrder.RemainAmount;
                    }
                    if (paySaleOrder.RemainScore != _order.MemberInfo.RemainScore)
                    {
                        isUpdateMember = true;
                        _order.MemberInfo.RemainScore = paySaleOrder.RemainScore;
                    }
                    if (isUpdateMember)
                    {
                        new LocalDAL.Member.Archive.MemberDao().UpdateMmemberSavingAndScore(_order.MemberInfo);
                    }
                }
            }

            // A save error replaces any commit error; otherwise the commit error, if there is one,
            // is returned. On full success ErrMessage ends empty and Data keeps its default.
            Microsoft.Common.SQLResult<SaleOrderData> saveLocalDB = m_saleorderproxy.SaveToOfflineNew(_order, temporaryBillNo, false, null);
            if (!string.IsNullOrEmpty(saveLocalDB.ErrMessage))
            {
                result.ErrMessage = saveLocalDB.ErrMessage;
            }
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }

            result.ErrMessage = saveLocalDB.ErrMessage;
            return result;
        }

        #endregion

        #region 会员计算

        /// <summary>
        /// Returns the first pay mode with the given code for the current tenant, or null on a
        /// query error or when none matches.
        /// </summary>
        protected PayModeData GetPayMode(string _code)
        {
            PayModeQuery query = new PayModeQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.PayModeCode = _code;

            PayModeProxy payModeProxy = new PayModeProxy();
            Microsoft.Common.SQLResult<List<PayModeData>> _payModeResult = payModeProxy.Select(query);
            if (!string.IsNullOrEmpty(_payModeResult.ErrMessage))
            {
                return null;
            }
            return _payModeResult.Data.FirstOrDefault();
        }
        /// <summary>
        /// Appends one pay line to the order's PayList, capped at the order's SaleAmount; for
        /// example, 120 on an order of 100 pays 100. branchid must be a numeric string, since
        /// int.Parse throws otherwise and nothing here catches it. Coupon details are stored only
        /// for the COU mode on an order with member info.
        /// </summary>
        protected void CreatePayItem(SaleOrderData saleOrderData, PayModeData _payMode, decimal _amount, string membercouponId, string CouponNo, string branchid)
        {
            SaleOrderData _order = saleOrderData;
            PayItemData pay = new PayItemData();
            pay.OrderId = _order.OrderId;
            pay.OrderNo = _order.OrderNo;
            pay.TenantId = SysEnvironment.TenantData.TenantId;
            pay.BranchId = int.Parse(branchid);
            pay.PayAction = PayAction.Pay;
            pay.PayMode = _payMode;
            pay.PayAmount = _amount > _order.SaleAmount ? _order.SaleAmount : _amount;
            pay.MemberId = _order.MemberId;
            if (_order.MemberInfo != null)
            {
                if (_payMode.PayModeCode.Equals("COU"))
                {
                    pay.PayCardNo = membercouponId;
                    pay.Memo = CouponNo;
                    pay.PayChannel = VerChannel.CouponCenter;
                }
            }
            _order.PayList.Add(pay);
        }
        #endregion

        #region 菜品属性
        /// <summary>
        /// Collects the sub-category ids of top-level lines whose ItemData has a positive SubdId
        /// and loads those sub-categories for the current tenant, sorted by SortNo then Id. No
        /// lines or no ids give an empty list with no error, and an id used by several lines is
        /// repeated in the filter.
        /// </summary>
        private RabbitQMClient.SQLResult<List<SubdData>> GetSubds(SaleOrderData saleOrderData)
        {
            RabbitQMClient.SQLResult<List<SubdData>> result = new RabbitQMClient.SQLResult<List<SubdData>>();
            result.Data = new List<SubdData>();
            try
            {
                if (saleOrderData?.ItemList == null || saleOrderData.ItemList.Count == 0)
                {
                    return result;
                }
                List<long> dishIds = new List<long>();
                foreach (var item in saleOrderData.ItemList)
                {
                    if (item.ItemData?.SubdId > 0)
                    {
                        dishIds.Add(item.ItemData.SubdId);
                    }
                }
                if (dishIds.Count == 0)
                {
                    return result;
                }

                SubdQuery _subdquery = new SubdQuery();
                _subdquery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _subdquery.SubdIds = string.Join(",", dishIds);
                _subdquery.OrderBy = $" a.SortNo,a.Id ";

                Microsoft.Common.SQLResult<List<SubdData>> queryResult = m_subdDao.Select(_subdquery);
                if (!string.IsNullOrWhiteSpace(queryResult.ErrMessage))
                {
                    result.ErrMessage = queryResult.ErrMessage;
                    return result;
                }
                result.Data = queryResult.Data;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 普通订单
        /// <summary>
        /// Picks the operator for incoming orders. When system parameter WCTOperator is set and not
        /// '0', it uses the user with that id; otherwise it uses the user with code '1001' in the
        /// current tenant. In both cases it falls back to the logged-in operator when the lookup
        /// gives no user.
        /// </summary>
        public LocalMode.Authorize.User.UserData GetDefaultOperatorData()
        {
            LocalMode.Authorize.User.UserData operdata = SysEnvironment.LoginData.OperatorData;
            string sys_part = SystemParmProxy.GetValue("WCTOperator", "0");
            //如果默认有服务员存在时
            if (!string.IsNullOrWhiteSpace(sys_part) && sys_part != "0")
            {
                Microsoft.Common.SQLResult<LocalMode.Authorize.User.UserData> sqlresult = m_operatorProxy.SelectUserById(sys_part);
                // A lookup error keeps the logged-in operator, and a lookup that succeeds without
                // a user gives null, which the next check then replaces.
                if (string.IsNullOrWhiteSpace(sqlresult.ErrMessage))
                {
                    operdata = sqlresult.Data;
                }
                if (operdata == null)
                {
                    operdata = SysEnvironment.LoginData.OperatorData;
                }
            }
            else
            {
                Microsoft.Common.SQLResult<LocalMode.Authorize.User.UserData> resultOfWaiter = m_operatorProxy.SelectUserByCode("1001", SysEnvironment.LoginData.OperatorData.TenantCode);
                if (string.IsNullOrWhiteSpace(resultOfWaiter.ErrMessage) && resultOfWaiter.Data != null)
                {
                    operdata = resultOfWaiter.Data;
                }
            }

            return operdata;
        }

        /// <summary>
        /// Resolves an employee number to a user id in the current tenant. It keeps the logged-in
        /// user's id when the number is blank or when no user with a positive id is found.
        /// </summary>
        public long GetCurrentWaiterId(string empno)
        {
            long _waiterid = SysEnvironment.LoginData.OperatorData.UserId;
            if (!string.IsNullOrWhiteSpace(empno))
            {
                var _user = m_operatorProxy.SelectUserByCode(empno, SysEnvironment.LoginData.OperatorData.TenantCode).Data;
                if (_user != null && _user.UserId > 0)
                {
                    _waiterid = _user.UserId;
                }
            }
            return _waiterid;
        }
        #endregion

        #region 结账单数据缓存

        /// <summary>
        /// Reads the cached checkout for a bill from the scan-code service without removing it
        /// (NotRemove true) and unpacks Data into a CheckOutSumRequest through ToResponseObject. An
        /// exception gives ErrMessage with Data null.
        /// </summary>
        public RpcResult<ApiRequest.OrderClient.CheckOutSumRequest> GetTableCachePayOrder(string billNo)
        {
            RpcResult<ApiRequest.OrderClient.CheckOutSumRequest> result = new RpcResult<ApiRequest.OrderClient.CheckOutSumRequest>();
            try
            {
                Newtonsoft.Json.Linq.JObject _result = new Newtonsoft.Json.Linq.JObject();
                _result["BillNo"] = billNo;
                _result["NotRemove"] = true; //获取完缓存不移除缓存里的订单

                string url = SysConfig.SetScanCodeUrl(SysConfig.SCAN_GETTABLEPAYORDER);
                // The post runs under _checkOutSumLock. Because that lock is static, concurrent
                // calls from every instance in the process wait for one another.
                lock (_checkOutSumLock)
                {
                    Newtonsoft.Json.Linq.JObject response = SysHttpHelper.HttpPost<Newtonsoft.Json.Linq.JObject>(url, _result);
                    result = ToResponseObject<ApiRequest.OrderClient.CheckOutSumRequest>(response);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = null;
            }
            return result;
        }
        /// <summary>
        /// Static lock object shared by all instances and held only around the HTTP post in
        /// GetTableCachePayOrder.
        /// </summary>
        private static object _checkOutSumLock = new object();

        /// <summary>
        /// Asks the scan-code service to drop the cached checkout for a bill. The response body is
        /// not inspected, so Data is true whenever the post completes without an exception.
        /// </summary>
        public RpcResult<bool> RemoveTableCachePayOrder(string orderNo)
        {
            RpcResult<bool> result = new RpcResult<bool>();
            try
            {
                Newtonsoft.Json.Linq.JObject _result = new Newtonsoft.Json.Linq.JObject();
                _result["BillNo"] = orderNo;

                string url = SysConfig.SetScanCodeUrl(SysConfig.SCAN_REMOVETABLECACHEPAYORDER);
                Newtonsoft.Json.Linq.JObject response = SysHttpHelper.HttpPost<Newtonsoft.Json.Linq.JObject>(url, _result);
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }


        /// <summary>
        /// 用于比较处理原来被创建的订单 先判断它是否有点过还是没处理过
        /// </summary>
        /// <param name="_cacheData"></param>
        /// <returns></returns>
        public RpcResult<object> GetCheckOutSumCache(ApiRequest.OrderClient.CheckOutSumBillRequest _cacheData)
        {
            // Wraps the cache data in a BaseRpcRequest of type GetCheckOutSumCache, serialises it
            // to JSON and sends it through All.
            string content = JsonConvert.SerializeObject(
                new BaseRpcRequest() { QueryType = QueryType.GetCheckOutSumCache, QueryData = _cacheData });
            return All(content);
        }

        /// <summary>
        /// Unpacks a service reply. A non-blank 'Msg' is taken as the error and ends the method;
        /// otherwise a non-empty 'Data' is deserialised from its string form into T. A null reply,
        /// or one with neither field, gives an empty result, and a deserialisation failure lands in
        /// ErrMessage.
        /// </summary>
        public RpcResult<T> ToResponseObject<T>(JObject _result)
        {
            RpcResult<T> result = new RpcResult<T>();
            try
            {
                if (_result != null)
                {
                    if (_result["Msg"] != null && !string.IsNullOrWhiteSpace(_result["Msg"].ToString()))
                    {
                        result.ErrMessage = _result["Msg"].ToString();
                        return result;
                    }
                    if (_result["Data"] != null && !string.IsNullOrEmpty(_result["Data"].ToString()))
                    {
                        result.Data = JsonConvert.DeserializeObject<T>(_result["Data"].ToString());
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 结账单数据缓存
        /// <summary>
        /// Posts a failed checkout request to the scan-code service. SaleOrder is set to null on
        /// the caller's request object before serialising, so the order is not sent and the
        /// caller's object still holds the null afterwards. Failures are only logged.
        /// </summary>
        public void SaveErrorBill(ApiRequest.OrderClient.CheckOutSumRequest request)
        {
            try
            {
                request.SaleOrder = null;
                JObject objrequest = JObject.FromObject(request);
                string url = SysConfig.SetScanCodeUrl(SysConfig.SCAN_SAVEERRORBILLS);
                var response = SysHttpHelper.HttpPost<object>(url, objrequest);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("缓存异常订单失败:" + ex.Message, GLogEnum.SqliteMsg);
            }
        }
        #endregion
    }
}
