/*
 * Confirms a mobile pre-meal order that arrives as JSON dish and memo lists, and turns it into
 * saved local sale orders on the target table. The flow runs in order: a duplicate-push guard, a
 * gift-permission check, the table lock, and optional gathering of linked orders for merged
 * tables. Each gathered bill number is then converted, merged as new or added to an existing
 * order, checked for promotions, sell-out and premiums, saved, has its table opened, and is
 * printed. Every exit after locking releases the table lock with the operator id and uuid. When
 * billPrint is false, the receipt text lines are returned in Data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.WctPushConfirmOrder;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 点单接口
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {

        /// <summary>
        /// 餐前点单企业点单结果确认下单
        /// </summary>
        /// <param name="uuid">移动支付生成订单后返回的订单UUid</param>
        /// <param name="midDishDetailJson">点单数据-json字符串</param>
        /// <param name="midMemosJson">点单备注等数据-json字符串</param>
        /// <param name="int_people">用餐人数</param>
        /// <param name="operId">员工ID</param>
        /// <param name="uid"> 点单数据字符串  在驾校自身MD5校验不一致的是一  采用现有唯一的数据作为校验</param>
        /// <param name="is_multi_table_oper">是否是合台操作方式，是-1，否-0</param>
        /// <param name="billPrint">是否打印，false-打印</param>
        /// <param name="serviceFee">服务费入账，Y-入账，N-不入账</param>
        /// <param name="weightConfirm">产生重量码，Y-产生重量码，N-不产生重量码</param>
        /// <returns></returns>
        public SQLResult<Object> ConfirmNew(string uuid, string midDishDetailJson, string midMemosJson, int int_people, string operId, string uid, string is_multi_table_oper,bool billPrint=true, string serviceFee = "Y", string weightConfirm = "Y")
        {
            // A blank ErrMessage on the returned result means success; early failures leave Data
            // unset.
            SQLResult<Object> result = new SQLResult<object>();

            // These are declared outside the try block so the catch handler can still use
            // localdesk to release the table lock.
            string tableNo = string.Empty;
            string completeEventParam = "";

            DeskData localdesk = null;
            try
            {
                GLog.Instance.WriteLog("落单serviceFee：" + serviceFee, GLogEnum.WebSync);
                GLog.Instance.WriteLog("落单operId：" + operId, GLogEnum.WebSync);
                // An empty or unparsable dish list makes First() below throw. The catch handler
                // then logs both JSON payloads and returns the exception message.
                List<selrofen_u_tmp_orderdish> midDishDetailData = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                List<selrofen_u_orderdish_memo> midMemosData = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                
                // The table number and bill number are taken from the first dish row. Every row is
                // treated as belonging to the same table and bill.
                tableNo = midDishDetailData.First().tableno;
                string billNo = midDishDetailData.First().billno;
                #region 企业微信点单是否可以备单继续进行一下的单子

                // The push record for this bill, table and uid decides whether the order may
                // continue. Data false with no message means the order was already confirmed. The
                // caller gets the fixed ErrKey "order_confirm_success" so it can treat a repeated
                // push as already done rather than as a failure.
                SQLResult<bool> existsPushOrderMessage = WctPushConfirmOrderDao.ExsitWCTOrderConfirmPush(billNo, tableNo, uid);

                if (!existsPushOrderMessage.Data)
                {
                    // No lock has been taken yet, so this check and the gift check below can
                    // return without unlocking.
                    if (existsPushOrderMessage.ErrMessage.IsNullOrEmpty())
                    {
                        result.ErrMessage = "此单前次已下单成功,请勿重复下单！";
                        result.ErrKey = "order_confirm_success";
                    }
                    else
                    {
                        result.ErrMessage = existsPushOrderMessage.ErrMessage;
                    }
                    return result;
                }

                #endregion

                #region 执行临时单是否赠送校验逻辑

                if (midDishDetailData != null)
                {
                    // The gift permission is checked only when at least one row has presentFlag
                    // "Y". Orders without gift items skip the operator lookup entirely.
                    if (midDishDetailData.Any(c => c.presentFlag == "Y"))
                    {
                        OperatorData operatorData = GetMobileUser(operId);

                        // The operator's POS grant is wrapped in GrantData, and its
                        // ItemSalePresent flag decides whether gift items are allowed.
                        GrantData grantData = new GrantData() { Grant = operatorData.PosGrant };
                        if (!grantData.ItemSalePresent)
                        {
                            result.ErrMessage = "您没有品项赠送权限，请联系管理员";
                            return result;
                        }
                    }
                }

                #endregion

                //解析订单流水关联关系
                Dictionary<string/*流水号*/, string/*桌位号*/> keyValuePairs = new Dictionary<string, string>();
                // The uid is stamped as sxid on every converted order and on each of its items.
                // This ties the saved rows back to the push that created them.
                string _Midbill = uid;
                //key===>订单流水号  value=====》桌号
                keyValuePairs.Add(midDishDetailData.First().billno, tableNo);





                // This collects local orders that may be the target of an add-item. The loop looks
                // them up by OrderNo when the requested bill already exists.
                List<SaleOrderData> _orderDatas = new List<SaleOrderData>();

                // The diner count is applied unchanged to every order created or converted below.
                int presonCount = int_people;
                bool tableOtherOrder = false;
                SaleOrderData tableOtherOrderData = null;
                SQLResult<List<DeskData>> mpDeskResult = null;

                #region 业务处理

                // This is a local lookup of the table by its number. When nothing is found, a
                // placeholder desk carrying only the name is used, so locking and unlocking still
                // have a desk name to work with.
                List<DeskData> tables = GetTableByCardNo(tableNo, "", "0");

                localdesk = tables.FirstOrDefault();
                if (localdesk==null)
                {
                    localdesk = new DeskData();
                    localdesk.DeskName = tableNo;
                }
                //当前桌位订单对象
                if (localdesk?.OrderData != null)
                {
                    _orderDatas.Add(localdesk.OrderData);
                }

                // The lock is only checked here, not taken. An error, or a non-empty Tag
                // describing who holds the lock, ends the call before any lock exists, so these
                // returns do not unlock.
                SQLResult<LockedData> isLockedSQLResutl = m_tableLockProxy.GetLocked(localdesk.DeskName, TableLockType.CashierTermianl, false, string.Format("移动POS:{0}_{1}", operId,uuid));
                if (!string.IsNullOrWhiteSpace(isLockedSQLResutl.ErrMessage))
                {
                    result.ErrMessage = isLockedSQLResutl.ErrMessage;
                    return result;
                }
                if (isLockedSQLResutl.Tag != null && !string.IsNullOrWhiteSpace(isLockedSQLResutl.Tag.ToString()))
                {
                    result.ErrMessage = isLockedSQLResutl.Tag.ToString();
                    return result;
                }
                //移动POS点餐加锁是，由于最后释放锁调用UnLocked方法时未传锁编号，而导致未走锁释放流程
                if(localdesk != null && string.IsNullOrWhiteSpace(operId)){
                    SQLResult<bool> lockSQLResutl = Locked(TableLockType.CashierTermianl, TableLockType.MobileCastOrder, localdesk.DeskName, "移动POS点餐确认下单", string.Format("移动POS:{0}_{1}", operId, uuid));
                    if (!lockSQLResutl.Data)
                    {
                        result.ErrMessage = lockSQLResutl.ErrMessage;
                        return result;
                    }
                }
                //多合台
                if (is_multi_table_oper == "1")
                {
                    List<DeskData> childDesks = new List<DeskData>();
                    DeskQuery query_mut = new DeskQuery();
                    // The desk query uses the "mobile_temporary_table" action for the logged-in
                    // tenant. It returns desks together with their master desk and orders.
                    query_mut.Action = "mobile_temporary_table";
                    query_mut.TenantId = POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
                    query_mut.Timetype = TimeType.Default;
                    mpDeskResult = m_deskProxy.SelectForMp(query_mut);
                    // The table number must be numeric in merged mode. Otherwise Convert throws,
                    // and the catch handler reports the error and unlocks.
                    long tableId = Convert.ToInt64(tableNo);
                    if (!string.IsNullOrEmpty(mpDeskResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog("error from WebOrderProxy.ConfirmNew.SelectForMp()" + mpDeskResult.ErrMessage, GLogEnum.WctError);
                        if (localdesk != null)
                        {
                            UnLocked(localdesk.DeskName, string.Format("{0}_{1}",operId,uuid));
                        }

                        return null;
                    }
                    string mOrderId = "";
                    string firstMOrderTableNo = "";
                    // These are desks whose master is this table. Finding any of them means the
                    // requested table is itself the master. Finding none means it is either a
                    // single table or a child of another master.
                    List<DeskData> deskDatas = mpDeskResult.Data.FindAll(c => { return c.MasterDesk != null && c.MasterDesk.DeskId == tableId; });
                    if (deskDatas == null || !deskDatas.Any())//点单菜的桌是个单桌
                    {
                        // The requested table is a child. For example, with master 101 and
                        // children 102 and 103, a request on 102 records 101's order number, and
                        // only 103 is collected as a further child, because both the master and
                        // the requested desk are excluded.
                        if (mpDeskResult.Data.Any(c => { return c.MasterDesk != null && c.DeskId == tableId; }))
                        {
                            firstMOrderTableNo = mpDeskResult.Data.Find(c => { return c.MasterDesk != null && c.DeskId == tableId; }).MasterDesk.DeskId.ToString();
                            SaleOrderData mOrder = mpDeskResult.Data.Find(c => { return c.MasterDesk != null && c.DeskId == tableId; }).MasterDesk.OrderData;
                            if (mOrder != null)
                            {
                                mOrderId = mOrder.OrderNo;
                                if (mOrder.DeskList != null && mOrder.DeskList.Any())
                                {
                                    childDesks.AddRange(mOrder.DeskList.FindAll(c => { return c.DeskId != mOrder.DeskId && c.DeskId != tableId; }));
                                }
                            }
                            // The master's order is added to the map under the master table
                            // number. Its local copy is added so the order can be found later as
                            // an add-item target.
                            if (!string.IsNullOrWhiteSpace(mOrderId) && !keyValuePairs.Keys.Contains(mOrderId))
                            {
                                keyValuePairs.Add(mOrderId, firstMOrderTableNo);
                                DeskData localFirstDesk = GetTableByCardNo(firstMOrderTableNo, "", "0").FirstOrDefault();
                                if (localFirstDesk != null)
                                {
                                    _orderDatas.Add(localFirstDesk.OrderData);
                                }
                            }
                        }
                    }
                    else//点单菜的桌是个主桌
                    {
                        // The requested table is the master, so the bill itself is the main order.
                        // Children come from the local order's desk list, excluding this table.
                        mOrderId = billNo;
                        //现取当前本地订单中的子桌点到集合中(localdesk为主桌，当前订单落在主桌上，但部分菜品已添加到子桌上)
                        SaleOrderData locaOrder = localdesk.OrderData;
                        if(locaOrder != null && locaOrder.DeskList!=null  && locaOrder.DeskList.Any())
                        {
                            childDesks.AddRange(locaOrder.DeskList.FindAll(c => { return c.DeskId != tableId; }));
                        }
                    }
                    foreach (DeskData item in childDesks)
                    {
                        DeskData mitem = item;
                        // Each child table is checked for an order linked to the main order
                        // number. A lookup error falls through to the else branch, not to order
                        // creation.
                        SQLResult<bool> deskOrderSQLResult = m_saleorderproxy.ExistForDeskId(mitem.DeskId, mOrderId);
                        //如果订单不在子桌上，则创建新单绑定桌
                        if (string.IsNullOrEmpty(deskOrderSQLResult.ErrMessage) && !deskOrderSQLResult.Data)
                        {
                            // A child without an order gets a fresh order number. It is converted
                            // with an empty dish list, so only the order header is saved for that
                            // table; the requested dishes are added when the main loop reaches
                            // this bill.
                            SQLResult<SaleOrderData> initOrder = m_saleorderproxy.CreateInitOrder();
                            if (string.IsNullOrWhiteSpace(initOrder.ErrMessage))
                            {
                                string newOrderBillNo = initOrder.Data.OrderNo;
                                string print_memo = "";
                                // The print memo comes from the memo entry of type "3". If there
                                // is none, it stays empty.
                                selrofen_u_orderdish_memo t1 = midMemosData?.Find(f => { return f.type == "3"; });
                                if (t1 != null)
                                {
                                    print_memo = t1.print_memo;
                                }
                                //可追加订单数据（需先修改某些参数，方可预新订单上进行菜品新增）
                                SaleOrderData dataAdd = ConvertToSaleOrderData(newOrderBillNo, mitem, new List<DeskData>() { mitem }, new List<selrofen_u_tmp_orderdish>(), midMemosData, presonCount, 0, operId, "", serviceFee, weightConfirm, print_memo);
                                m_saleorderdao.Insert(dataAdd);


                                // The new bill is mapped to the child's desk id. Its initial order
                                // is also registered as a possible add-item target.
                                if (!string.IsNullOrWhiteSpace(newOrderBillNo) && !keyValuePairs.Keys.Contains(newOrderBillNo))
                                {
                                    keyValuePairs.Add(newOrderBillNo, mitem.DeskId.ToString());

                                    _orderDatas.Add(initOrder.Data);

                                }
                            }
                        }
                        //如果订单存在子桌上，则直接获取订单
                        else if (mpDeskResult.Data != null)
                        {
                            // When a child already has an order, it is found in the query result
                            // and queued by its own order number.
                            DeskData existDesk = mpDeskResult.Data.Find(c => c.DeskId == mitem.DeskId && c.OrderData != null
                            && c.OrderData.OrderId != mOrderId);
                            if (existDesk != null && existDesk.OrderData != null && !string.IsNullOrWhiteSpace(existDesk.OrderData.OrderNo) && !keyValuePairs.Keys.Contains(existDesk.OrderData.OrderNo))
                            {
                                keyValuePairs.Add(existDesk.OrderData.OrderNo, existDesk.DeskId.ToString());
                                DeskData localDeskData = GetTableByCardNo(existDesk.DeskId.ToString(), "", "0").FirstOrDefault();
                                if (localDeskData != null)
                                {
                                    _orderDatas.Add(localDeskData.OrderData);
                                }
                            }
                        }
                    }

                }


                // This is read before anything is changed, so it tells whether the table already
                // had items. The add-item print receives it to distinguish the first items from
                // later additions.
                bool hasOrderItem = localdesk?.OrderData?.ItemList.Count>0;


                // This collects the receipt text. Entries are string arrays for the heading and
                // plain strings for body lines. It becomes result.Data at the end.
                ArrayList printDatas = new ArrayList();
                // Every queued bill is converted from the same dish and memo data, desk and table
                // list, and is then processed independently. A failure on any bill stops the whole
                // call, and bills saved earlier are kept.
                foreach (string _billno in keyValuePairs.Keys)
                {
                    string print_memo = "";
                    selrofen_u_orderdish_memo t1 = midMemosData?.Find(f => { return f.type == "3"; });
                    if (t1 != null)
                    {
                        print_memo = t1.print_memo;
                    }
                    SaleOrderData saleOrderData = ConvertToSaleOrderData(_billno, localdesk, tables, midDishDetailData, midMemosData, presonCount, 0, operId, "", serviceFee, weightConfirm, print_memo);
                    saleOrderData.sxid = _Midbill;
                    saleOrderData.FromType = GetOrderType(saleOrderData.OrderNo);
                    m_otherSettingProxy.GetWaiterInType();

                    // These are the request's own items, kept before the merge and before any
                    // append to an existing order. Add-item prints use this list so that only the
                    // newly ordered items are printed.
                    List<SaleItemData> cacheItemDatas = new List<SaleItemData>();
                    //添加菜品
                    foreach (var item in saleOrderData.ItemList)
                    {
                        item.sxid = _Midbill;
                        saleOrderData.sxid = _Midbill;
                        cacheItemDatas.Add(item);
                    }
                    //合并菜品
                    SQLResult<List<SaleItemData>> itemsSqlResult = MergeItemList(saleOrderData.ItemList);

                    if (!string.IsNullOrEmpty(itemsSqlResult.ErrMessage))
                    {
                        result.Data = false;
                        result.ErrMessage = itemsSqlResult.ErrMessage;

                        if (localdesk != null)
                        {
                            UnLocked(localdesk.DeskName, string.Format("{0}_{1}",operId, uuid));
                        }
                        return result;
                    }
                    List<SaleItemData> itemsList = itemsSqlResult.Data;

                    #region 不可追单判断

                    if (!string.IsNullOrWhiteSpace(_billno))
                    {
                        //重新读取订单状态

                        SQLResult<bool> existsOrder = m_saleorderproxy.Exist(_billno.Trim());
                        if (!string.IsNullOrEmpty(existsOrder.ErrMessage))
                        {
                            result.ErrMessage = existsOrder.ErrMessage;
                            if (localdesk != null)
                            {
                                UnLocked(localdesk.DeskName, string.Format("{0}_{1}",operId, uuid));
                            }
                            return result;
                        }
                        bool sixxd = false;
                        GLog.Instance.WriteLog(string.Format("落单_检查订单是否下过单子：{0}", existsOrder.Data), GLogEnum.WebSync);
                        // When the bill is unknown but the table holds orders, unpaid orders are
                        // taken as candidates. Unpaid here means no payments and not in the Done
                        // state. One candidate makes this an add-item to that order. Two or more
                        // are ambiguous and rejected. None means a new order.
                        if (!existsOrder.Data && localdesk.OrderList != null && localdesk.OrderList.Count>0)
                        {
                            //请求的单不存在，请求的桌下存在单据且菜品为空
                            List<SaleOrderData> localOrderByPayMents = localdesk.OrderList.FindAll(f => { return
                                     (f.PayList == null || f.PayList.Count == 0)
                                     && !(f.PayState == OrderPayState.Done); });
                            if (localOrderByPayMents != null)
                            {
                                if (localOrderByPayMents.Count == 1)
                                {
                                    tableOtherOrder = true;
                                    tableOtherOrderData = localOrderByPayMents.FirstOrDefault();
                                }
                                else if (localOrderByPayMents.Count > 1)
                                {
                                    // The message reports the count of the unpaid orders that
                                    // triggered the error.
                                    result.ErrMessage = string.Format("桌位[{0}]存在[{1}]张未付款订单", tableNo, localOrderByPayMents.Count);
                                    if (localdesk != null)
                                    {
                                        UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                                    }
                                    return result;
                                }
                            }
                        }
                        GLog.Instance.WriteLog(string.Format("落单__tableOtherOrder：{0}", tableOtherOrder), GLogEnum.WebSync);
                        // This uses a non-short-circuit OR on two bools, which gives the same
                        // result as ||.
                        if (existsOrder.Data | tableOtherOrder)
                        {
                            //已存在订单ID，则追加
                            if (existsOrder.Data)
                            {
                                // For an existing bill, the target is looked up in the collected
                                // local orders. A table whose only order has no items sets sixxd,
                                // so it is printed like a new order with its full item list.
                                tableOtherOrderData = _orderDatas.FirstOrDefault(c => c.OrderNo == _billno);

                                if (localdesk.OrderList != null && localdesk.OrderList.Count == 1 && localdesk.OrderData.ItemList.Count == 0 )
                                {
                                    sixxd = true;
                                }
                            }
                            //问题单MyTAPD【BUG】BUG过菜情况下，驱动打印定位账单异常
                            if (tableOtherOrderData!=null && tableOtherOrderData.State == OrderState.New)
                            {
                                SQLResult<bool> rqSQLResult = ReturnQuantity(_billno);
                                if (!string.IsNullOrEmpty(rqSQLResult.ErrMessage))
                                {
                                    result.ErrMessage = rqSQLResult.ErrMessage;
                                    if (localdesk != null)
                                    {
                                        UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                                    }
                                    return result;
                                }

                                completeEventParam = "NewOrder";
                            }
                            else
                            {
                                //问题单MyTAPD已结帐订单被转成加菜
                                SQLResult<bool> existOfflineSQLResult = m_saleorderdao.ExistOffline(_billno.Trim());
                                if (!string.IsNullOrEmpty(existOfflineSQLResult.ErrMessage))
                                {
                                    result.ErrMessage = existOfflineSQLResult.ErrMessage;
                                    if (localdesk != null)
                                    {
                                        UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                                    }
                                    return result;
                                }
                                if (existOfflineSQLResult.Data)
                                {
                                    result.ErrMessage = $"订单[{_billno}]已结账，不能加菜！";
                                    if (localdesk != null)
                                    {
                                        UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                                    }
                                    return result;
                                }

                                if (tableOtherOrderData != null)
                                {
                                    // Items go into both ItemList and ItemNewList, so the
                                    // additions are kept apart as the new part of the order.
                                    tableOtherOrderData.ItemList.AddRange(saleOrderData.ItemList);
                                    tableOtherOrderData.ItemNewList.AddRange(saleOrderData.ItemList);
                                    if (saleOrderData.MemberInfo != null)
                                    {
                                        tableOtherOrderData.MemberId = saleOrderData.MemberId;
                                        tableOtherOrderData.MemberInfo = saleOrderData.MemberInfo;
                                    }
                                    if (!string.IsNullOrEmpty(saleOrderData.Memo))
                                    {
                                        // The memos are joined with no separator. For example,
                                        // "少辣" followed by "加饭" gives "少辣加饭".
                                        tableOtherOrderData.Memo = string.IsNullOrWhiteSpace(tableOtherOrderData.Memo) ? saleOrderData.Memo : tableOtherOrderData.Memo + saleOrderData.Memo;
                                    }
                                    // From here on the existing order, not the converted one, is
                                    // the order that is checked, saved and printed.
                                    saleOrderData = tableOtherOrderData;
                                }
                                completeEventParam = "addItem";
                            }
                        }
                        else
                        {
                            completeEventParam = "NewOrder";
                        }
                        GLog.Instance.WriteLog("落单__m_completeEventParam：" + completeEventParam, GLogEnum.WebSync);

                        #endregion

                        // Promotions, then the sell-out check on the merged items, then premiums
                        // all run before the save. A failure in any of them leaves this bill
                        // unsaved.
                        SQLResult<bool> calculatePromotion = CalculatePromotion(saleOrderData);
                        if (!string.IsNullOrEmpty(calculatePromotion.ErrMessage))
                        {
                            if (localdesk != null)
                            {
                                UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                            }
                            result.ErrMessage = calculatePromotion.ErrMessage;
                            return result;
                        }
                        SQLResult<bool> isItemsSellOut = IsItemsSellOut(itemsList);
                        if (!string.IsNullOrEmpty(isItemsSellOut.ErrMessage))
                        {
                            result.ErrMessage = isItemsSellOut.ErrMessage;
                            if (localdesk != null)
                            {
                                UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                            }
                            return result;
                        }

                        SQLResult<bool> addPremiumSQLResult = AddPremium(saleOrderData);
                        if (!string.IsNullOrEmpty(addPremiumSQLResult.ErrMessage))
                        {
                            if (localdesk != null)
                            {
                                UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                            }
                            result.ErrMessage = addPremiumSQLResult.ErrMessage;
                            return result;
                        }

                        // The take number is copied from the card number before the order is
                        // saved.
                        saleOrderData.TakeNo = saleOrderData.CardNo;
                        GLog.Instance.WriteLog(string.Format("落单_m_saleorderdao.Insert:ItemList数量：{0}，itemnewlist数量：{1}", saleOrderData.ItemList?.Count, saleOrderData.ItemNewList?.Count), GLogEnum.WebSync);
                        //保存订单头和订单菜品到本地
                        SQLResult<SaleOrderData> saveOrderDataSQLResult = m_saleorderdao.Insert(saleOrderData, null, true);
                        if (!string.IsNullOrEmpty(saveOrderDataSQLResult.ErrMessage))
                        {
                            result.ErrMessage = string.Format("订单[{0}]保存数据到本地出错:{1}", saleOrderData.OrderNo, saveOrderDataSQLResult.ErrMessage);
                            if (localdesk != null)
                            {
                                UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                            }
                            return result;
                        }

                        //打印数据需要取最新数据
                        SaleOrderData orderData = saveOrderDataSQLResult.Data;

                        if (orderData == null)
                        {
                            result.ErrMessage = string.Format("订单[{0}]保存数据到本地返回值为null", saleOrderData.OrderNo);
                            if (localdesk != null)
                            {
                                UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                            }
                            return result;
                        }
                        //判断该订单下是否已开桌
                        if (orderData.DeskList != null && orderData.DeskList.Count > 0)
                        {
                            // Tables are switched On, stamped with the current time in "yyyy-MM-dd
                            // HH:mm:ss" format, only when none of the order's tables is already
                            // Occupied.
                            if (!orderData.DeskList.Any(c => { return c.UseState == DeskState.Occupied; }))
                            {
                                SQLResult<List<DeskData>> openDeskSQLResult = m_deskproxy.UpdataState(orderData.DeskList, DeskState.On, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                if (!string.IsNullOrEmpty(openDeskSQLResult.ErrMessage))
                                {
                                    result.ErrMessage = string.Format("订单[{0}]开桌出错:{1}", saleOrderData.OrderNo, openDeskSQLResult.ErrMessage);
                                    if (localdesk != null)
                                    {
                                        UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                                    }
                                    return result;
                                }
                            }
                        }
                        #region 打印

                        OperatorData operatorData = null;
                        // The operator is looked up by code within the login tenant. If the lookup
                        // fails, the operator stays null and printing still goes ahead without
                        // one.
                        var operatorDa = m_operatorDao.Select(0, operId,SysEnvironment.LoginData.OperatorData.TenantCode);

                        if (operatorDa != null && string.IsNullOrEmpty(operatorDa.ErrMessage) && operatorDa.Data!=null)
                        {
                            operatorData = operatorDa.Data;
                        }

                        //打印订单
                        if (completeEventParam.ToString() == "NewOrder" | sixxd)
                        {
                            PrintOrder(orderData, orderData.ItemList, billPrint, operId, false, operatorData);

                        }
                        else
                        {
                            PrintOrder(orderData, cacheItemDatas, billPrint, operId, hasOrderItem, operatorData);
                        }
                        // When billPrint is false, receipt text is built and returned instead. It
                        // is built on a serialized copy, so setting the operator code and name
                        // does not change the saved order data.
                        if (!billPrint)
                        {
                            PrintTemplate printTemplate = new PrintTemplate();
                            SaleOrderData singleOrder = Serial.Copy(orderData) as SaleOrderData;
                            if(operatorData!=null)
                            {
                                singleOrder.OperatorData.UserCode = operId;
                                singleOrder.OperatorData.UserName = operatorData.Name;
                            }
                            #region 小票数据

                            List<SaleItemData> items = new List<SaleItemData>();
                            // The full item list is used only for new orders when the
                            // premium-print setting is on. Otherwise only the request's items
                            // appear.
                            if (completeEventParam.ToString() == "NewOrder" && Proxy.SystemParm.SystemParmProxy.Wct3PrintPremium)
                            {
                                items = orderData.ItemList;
                            }
                            else
                            {
                                items = cacheItemDatas;
                            }

                            #endregion

                            // This builds the "总单" receipt as labels, from the copied order and
                            // the chosen items.
                            SQLResult<List<PrintOutContentLable>> receipt = printTemplate.MobileShopTotalReceipt(singleOrder, items, false, false, false, 1, "总单");
                            if (receipt.Data != null && receipt.Data.Count > 0)
                            {
                                string text = string.Empty;
                                // The first label becomes a heading entry {"wh", text}. Later
                                // labels are joined until one marked IsOneLine closes the line.
                                // For example, labels "Title", "A" (not one-line) and "B"
                                // (one-line) give {"wh","Title"} followed by "AB".
                                for (int index = 0; index < receipt.Data.Count; index++)
                                {
                                    PrintOutContentLable single = receipt.Data[index];
                                    if (index < 1)
                                    {
                                        printDatas.Add(new string[] { "wh", single.Text });
                                        continue;
                                    }
                                    if (string.IsNullOrEmpty(single.Text))
                                    {
                                        // An empty or null label becomes TextWidth spaces, so a
                                        // width of 8 gives eight spaces and keeps the columns
                                        // aligned.
                                        single.Text = (single.Text ?? string.Empty).PadLeft(single.TextWidth, ' ');
                                    }
                                    if (single.IsOneLine)
                                    {
                                        if (!string.IsNullOrWhiteSpace(text))
                                        {
                                            text += $"{single.Text}";
                                        }
                                        else
                                        {
                                            text = $"{single.Text}";
                                        }
                                        printDatas.Add(text);
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        text += $"{single.Text}";
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                }
                // When billPrint is true, this list is empty, because printing was done directly
                // by PrintOrder.
                result.Data = printDatas;
                if (localdesk != null)
                {
                    UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                }
                //MyTAPD问题单【BUG】小程序企业微信点单更新到本地后，操作PC机开台扣库存异常
                POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                // The raw JSON payloads are logged together with the exception, so a failed push
                // can be examined later. The lock is released whenever a desk was found or
                // created.
                GLog.Instance.WriteLog("餐前临时表数据:" + midDishDetailJson + "做法：" + midMemosJson, GLogEnum.WebError);
                GLog.Instance.WriteLog("餐前支付请求线下菜品数据"+ex?.ToString(), GLogEnum.WebError);
                result.ErrMessage = ex.Message;
                if (localdesk != null)
                {
                    UnLocked(localdesk.DeskName, string.Format("{0}_{1}", operId, uuid));
                }
                return result;
            }
           
        }

    }
}
