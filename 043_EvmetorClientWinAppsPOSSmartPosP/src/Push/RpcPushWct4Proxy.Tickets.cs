/*
 * Handles the restaurant-ordering RPC operations for this proxy: accepting a table's order,
 * printing new dishes to the kitchen, receipt and label printers, reporting an order's bill state,
 * and applying coupons as payment lines. It also manages table and order locks. Coupon code runs
 * in two steps that share state. OrderDishDishFav first writes dish-coupon codes into each sale
 * item's CouponNo. CheckOutDishFavTicket then matches on those codes, so the first call must come
 * before the second for matching to succeed. Most handlers report failure through ErrMessage on
 * the returned RpcResult and catch exceptions into that field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Common;
using Newtonsoft.Json;
using RabbitQMClient;
using WCT3.PBWebBrowser;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Wct;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    using Microsoft.Common; // SQLResult<> 取 Microsoft.Common 的(RabbitQMClient 也有一个)
    /// <summary>
    /// 微餐厅4.0业务
    /// </summary>
    public partial class RpcPushWct4Proxy : RpcBaseProxy
    {
        #region>>>>>>>1300 RPC_WCT_Execute_SaveUnReceiveOrder 提交接单状态

        /// <summary>
        /// RPC_WCT_Execute_SaveUnReceiveOrder 提交接单状态
        /// </summary>
        private RpcResult<object> SaveUnReceiveOrder(string tableno)
        {
            // Returns an empty result on success; callers should check ErrMessage, since Data is
            // never set here.
            RpcResult<object> response = new RpcResult<object>();

            try
            {
                // The argument is looked up as a card number. An empty list is treated the same as
                // null.
                var desk = GetTableByCardNo(tableno);
                if (desk == null || desk.Count == 0)
                {
                    response.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableno);
                    return response;
                }
                string wctbaseUrl = SysConfig.WctbaseUrl;
                long tenant_id = SysEnvironment.LoginData.OperatorData.TenantId;
                long branchid = SysEnvironment.LoginData.OperatorData.BranchId;
                // Fetches the cached confirmed order for this tenant, branch and table from the
                // configured base URL.
                APIResult apiResult = m_pbwebbrowserproxy.GetCacheConfimOrder(wctbaseUrl, tenant_id, branchid, tableno);
                // This only fails when a message comes back with no data. A message that arrives
                // alongside data is ignored, and processing continues.
                if (!string.IsNullOrEmpty(apiResult.Msg) && apiResult.Data == null)
                {
                    response.ErrMessage = apiResult.Msg;
                    return response;
                }

                // Starts with the raw cast value -99, which is kept whenever no order data came
                // back.
                DeskWctState state = (DeskWctState)(-99);

                //写入桌位微餐厅状态
                if (apiResult.Data != null && !string.IsNullOrEmpty(apiResult.Data + ""))
                {
                    state = DeskWctState.Received;
                }
                else
                {
                    state = (DeskWctState)(-99);
                }

                // The as-cast gives null when Data is some other type, so UpdataWctState can
                // receive a null model even when the state is Received.
                ScanCodeOrderMasterModel scanCodeModel = apiResult.Data as ScanCodeOrderMasterModel;
                SQLResult<List<DeskData>> sqlResultDesk = m_deskproxy.UpdataWctState(desk, state, scanCodeModel);
                if (!string.IsNullOrEmpty(sqlResultDesk.ErrMessage))
                {
                    response.ErrMessage = string.Format("更新桌位[{0}]微餐厅状态[{1}]出错:{2}", tableno, DeskWctState.Received.ToString(), sqlResultDesk.ErrMessage);
                    return response;
                }

                // This shared cache flag is set only after the desk update succeeded. Any earlier
                // return leaves it unchanged.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
            catch (Exception error)
            {
                response.ErrMessage = error.Message;
            }

            return response;
        }

        #endregion

        #region>>>>>>>1301 RPC_WCT_Execute_PrintOrder 点餐厨打

        /// <summary>
        /// 厨打
        /// </summary>
        private void PrintOrder(SaleOrderData _newOrder, List<SaleItemData> _newitemDatas, bool isAdd = false)
        {
            #region 厨打
            try
            {
                KitPrintType printkitType;
                // Items whose Memo is "Premium" are excluded from both counts. If the order holds
                // no more of the remaining items than the new batch does, the batch is the whole
                // order and is printed as WctUnWeight. Otherwise it is an add-on, printed as
                // WctDishOrder. For example, 3 order items and 3 new items give WctUnWeight, while
                // 5 and 2 give WctDishOrder.
                if (_newOrder.ItemList.Where(f => f.Memo != "Premium").Count() == _newitemDatas.Where(f => f.Memo != "Premium").Count())
                {
                    printkitType = KitPrintType.WctUnWeight;
                }
                else
                    printkitType = KitPrintType.WctDishOrder;

                // Collects the new items whose ProgressState is Weight, copied through
                // Serial.Copy. When there are none, the synchronous branch below prints
                // everything.
                List<SaleItemData> unWeight = Serial.Copy(_newitemDatas.FindAll(c => c.ProgressState == SaleItemProgressStatus.Weight)) as List<SaleItemData>;
                if (unWeight != null && unWeight.Any())
                {
                    List<SaleItemData> weight = Serial.Copy(_newitemDatas.FindAll(c => c.ProgressState != SaleItemProgressStatus.Weight)) as List<SaleItemData>;
                    // Weighted printing runs on a background task, so PrintOrder returns before it
                    // finishes. Exceptions thrown inside the task are not seen by the surrounding
                    // catch.
                    Task.Factory.StartNew(() =>
                    {
                        KitchenPrintProxy proxyWeight = new KitchenPrintProxy();
                        // The weight notice covering the weighted items prints only when
                        // IsHxPrintWeightNotice is true.
                        if (proxyWeight.IsHxPrintWeightNotice == true)
                        {
                            proxyWeight.KitPrint(_newOrder, unWeight, KitPrintType.WctWeightNotice);
                        }

                        // When weight confirmation is on, only the non-weighted items go to the
                        // kitchen now. Otherwise, every new item is marked Saled and the full
                        // batch is printed.
                        if (proxyWeight.IsKitWeightConfrim)
                        {
                            if (weight != null && weight.Any())
                                proxyWeight.KitPrint(_newOrder, weight, printkitType);
                        }
                        else
                        {
                            // This changes the ProgressState of the caller's item objects from the
                            // background thread.
                            foreach (SaleItemData saleItem in _newitemDatas)
                            {
                                saleItem.ProgressState = SaleItemProgressStatus.Saled;
                            }
                            proxyWeight.KitPrint(_newOrder, _newitemDatas, printkitType);
                        }
                    });
                }
                else
                {
                    KitchenPrintProxy proxyWeight = new KitchenPrintProxy();
                    proxyWeight.KitPrint(_newOrder, _newitemDatas, printkitType);
                }
            }
            catch (Exception e)
            {
                // Kitchen print failures are only logged, so receipt and label printing below
                // still run.
                GLog.Instance.WriteLog(string.Format("厨打失败：{0}", e), GLogEnum.Roscosys);
            }

            #endregion
            // 小票打印
            Task.Factory.StartNew(() =>
            {
                #region 小票打印
                PrintTemplate proxyPrint = new PrintTemplate();
                // Prints the total receipt for the new items, tagged as coming from
                // OrderFromType.Wct4.
                SQLResult<string> printResult = proxyPrint.PrintTotalReceipt(_newOrder, _newitemDatas, true, false, false, 1, OrderFromType.Wct4);
                if (!string.IsNullOrEmpty(printResult.ErrMessage))
                {
                    // Errors containing "未开启" (not enabled) mean the receipt is switched off, so
                    // they are not logged.
                    if (!printResult.ErrMessage.Contains("未开启"))
                    {
                        GLog.Instance.WriteLog(string.Format("小票总单打印失败：{0}", printResult.ErrMessage), GLogEnum.Roscosys);
                    }
                }

                #endregion

                #region 标签打印
                // Label printing has its own try, so a label failure does not affect the receipt
                // that was already printed.
                try
                {
                    PrintTemplate printLabel = new PrintTemplate();
                    printLabel.PrintLabel(_newOrder, _newitemDatas, true);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("标签打印失败：{0}", ex), GLogEnum.Roscosys);
                }
                #endregion
            });

            // Runs on the calling thread right after starting the print tasks, without waiting for
            // them.
            UpdateProgressState(_newOrder);
        }

        #endregion

        #region>>>>>>>1308 RPC_WCT_Execute_GetOrderState 获取订单点餐状态

        /// <summary>
        /// RPC_WCT_Execute_GetOrderState 获取订单点餐状态
        /// </summary>
        private RpcResult<object> GetOrderState(BaseRpcRequest data)
        {
            RpcResult<object> response = new RpcResult<object>();
            // UnPayOrder is the fallback. It is returned when the order is found in neither the
            // sale-order store nor the offline store.
            response.Data = BillState.UnPayOrder;
            try
            {
                // QueryData is deserialized from its string form. The order number comes from
                // billno.
                GetOrderStateRequest request = JsonConvert.DeserializeObject<GetOrderStateRequest>(data.QueryData + "");
                string orderNo = request.billno;

                if (string.IsNullOrEmpty(orderNo))
                {
                    response.ErrMessage = "传入订单号不能为空！";
                    return response;
                }

                //检查是不是未结账订单
                SQLResult<SaleOrderData> resultSaleOrder = m_saleorderproxy.SelectByOrderNo(orderNo, false);
                if (!string.IsNullOrEmpty(resultSaleOrder.ErrMessage))
                {
                    response.ErrMessage = resultSaleOrder.ErrMessage;
                    return response;
                }
                SaleOrderData saleOrder = resultSaleOrder.Data;

                // The checks go in a fixed order, and later ones overwrite earlier ones. A Normal
                // order gives Saled. Any other state gives SettlingAccounts. Any item in
                // ReturnTemp gives Returning, whatever the state. For example, a non-Normal order
                // with one ReturnTemp item reports Returning.
                if (saleOrder != null)
                {
                    response.Data = BillState.Saled;
                    if (saleOrder.State != OrderState.Normal)
                    {
                        response.Data = BillState.SettlingAccounts;
                    }

                    if (saleOrder.ItemList != null)
                    {
                        if (saleOrder.ItemList.Find(f => f.ProgressState == SaleItemProgressStatus.ReturnTemp) != null)
                        {
                            response.Data = BillState.Returning;
                        }
                    }
                    return response;
                }

                //如果是离线订单
                SQLResult<OfflineOrderData> resultoffOrder = m_offlineorderproxy.SelectByOrderNo(orderNo);
                if (!string.IsNullOrEmpty(resultoffOrder.ErrMessage))
                {
                    response.ErrMessage = resultoffOrder.ErrMessage;
                    return response;
                }

                OfflineOrderData offlineOrder = resultoffOrder.Data;
                if (offlineOrder != null)
                {
                    // Settled becomes ReturnProduct when any item has a ReturnQuantity above zero.
                    response.Data = BillState.Settled;
                    if (offlineOrder.ItemList != null)
                    {
                        if (offlineOrder.ItemList.Find(f => f.ReturnQuantity > 0) != null)
                        {
                            response.Data = BillState.ReturnProduct;
                        }
                    }
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.ErrMessage = ex.Message;
            }

            return response;
        }

        #endregion

        #region>>>>>>>1309 RPC_WCT_Execute_CheckOutTicket 优惠卷结算

        /// <summary>
        /// RPC_WCT_Execute_CheckOutTicket 优惠卷结算
        /// </summary>
        private RpcResult<object> CheckOutTicket(BaseRpcRequest data)
        {
            RpcResult<object> response = new RpcResult<object>();
            // Data stays UnPayOrder on every path, including success, so callers tell outcomes
            // apart by ErrMessage alone.
            response.Data = BillState.UnPayOrder;
            try
            {
                var request      = JsonConvert.DeserializeObject<CheckOutTicketRequest>(data.QueryData + "");
                string orderNo   = request.payno;
                // couponamt is the discount amount, and it is applied unchanged as the payment
                // amount.
                decimal money    = request.couponamt;//优惠金额
                string couponNo  = request.membercouponId;//优惠券号
                string ticketNo  = request.ticketno;//优惠券类型，内部码
                // The branch id is converted to a string by concatenation, which gives an empty
                // string when it is null.
                string branchId  = request.branchid+"";

                if (string.IsNullOrEmpty(orderNo))
                {
                    response.ErrMessage = "传入订单号不能为空！";
                    return response;
                }

                SQLResult<SaleOrderData> resultSaleOrder = m_saleorderproxy.SelectByOrderNo(orderNo, true);
                if (!string.IsNullOrEmpty(resultSaleOrder.ErrMessage))
                {
                    response.ErrMessage = resultSaleOrder.ErrMessage;
                    return response;
                }
                // If a payment line already carries this coupon number, the call returns success
                // without adding another line. This keeps a repeated push from using the same
                // coupon twice.
                if (resultSaleOrder.Data.PayList != null && resultSaleOrder.Data.PayList.Count(f=>f.PayCardNo== couponNo) > 0)
                {
                    return response;
                }

                SaleOrderData order = resultSaleOrder.Data;

                //扣除优惠规则金额
                PayModeData payMode = GetPayMode("COU");
                CreatePayItem(order, payMode, money, couponNo, ticketNo, branchId);

                // Nothing is persisted until this save. An exception thrown before it leaves the
                // stored order untouched.
                SQLResult<SaleOrderData> resultSave = m_saleorderproxy.Save(order, true, true);
                if (!string.IsNullOrEmpty(resultSave.ErrMessage))
                {
                    response.ErrMessage = resultSave.ErrMessage;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("CheckOutTicket异常：{0}", ex.ToString()), GLogEnum.Roscosys);
            }
            return response;
        }

        #endregion

        #region>>>>>>>1313 RPC_WCT_Execute_CheckOutTicket 首单填加菜，自动优惠券核销

        /// <summary>
        /// RPC_WCT_Execute_CheckOutTicket 首单填加菜，自动优惠券核销
        /// </summary>
        private RpcResult<object> CheckOutDishFavTicket(BaseRpcRequest data)
        {
            RpcResult<object> response = new RpcResult<object>();
            response.Data = BillState.UnPayOrder;
            try
            {
                BaseApiRequest baseApiRequest = JsonConvert.DeserializeObject<BaseApiRequest>(data.QueryData + "");
                // The coupon entries sit inside the mlist field as a nested JSON string, so they
                // are deserialized a second time.
                List<CheckOutDishFavTicket> _list = JsonConvert.DeserializeObject<List<CheckOutDishFavTicket>>(baseApiRequest.mlist + "");


                // The order number and the duplicate check both come from the first entry only.
                // All entries are assumed to belong to the same order.
                string orderNo = _list[0].payno;

                if (string.IsNullOrEmpty(orderNo))
                {
                    response.ErrMessage = "传入订单号不能为空！";
                    return response;
                }

                SQLResult<SaleOrderData> resultSaleOrder = m_saleorderproxy.SelectByOrderNo(orderNo, false);
                if (!string.IsNullOrEmpty(resultSaleOrder.ErrMessage))
                {
                    response.ErrMessage = resultSaleOrder.ErrMessage;
                    return response;
                }

                SaleOrderData order = resultSaleOrder.Data;
                // The call is skipped as already applied when the first entry's coupon id is found
                // among the payment lines. Later entries are not checked on their own.
                if (order.PayList != null && order.PayList.Count(f => f.PayCardNo == _list[0].membercouponId) > 0)
                {
                    return response;
                }
                if (_list != null && _list.Count>0)
                {
                    foreach (var item in _list)
                    {
                        //找到对应菜品（此菜赠送优惠券)
                        SaleItemData dishItem = order.ItemList.Find(f => f.ItemId == item.itemId
                                                            && f.SpecId == item.SpecId
                                                            && f.CouponNo != null
                                                            && f.CouponNo.Contains(item.ch_dishfavno));
                        if (dishItem == null)
                        {
                            // Returning here skips the save below. Pay lines added for earlier
                            // entries exist only in memory and are never stored.
                            response.ErrMessage = string.Format("没有找到优惠券[{0}]对应的菜品", item.ch_dishfavno);
                            return response;
                        }
                        // The dish's sale price becomes the coupon payment amount, which makes the
                        // dish free. For example, a dish priced 28 adds a 28 "COU" pay line.
                        decimal salePrice = dishItem.SalePrice;


                        string couponNo = item.membercouponId;
                        string ticketNo = item.ch_dishfavno;
                        string branchId = baseApiRequest.branchid + "";

                        //扣除优惠规则金额
                        PayModeData payMode = GetPayMode("COU");
                        // One pay line is added per entry. Two entries pointing at the same dish
                        // therefore add two lines.
                        CreatePayItem(order, payMode, salePrice, couponNo, ticketNo, branchId);
                    }
                    
                }

                SQLResult<SaleOrderData> resultSave = m_saleorderproxy.Save(order, true, true);
                if (!string.IsNullOrEmpty(resultSave.ErrMessage))
                {
                    response.ErrMessage = resultSave.ErrMessage;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("CheckOutDishFavTicket异常：{0}", ex.ToString()), GLogEnum.Roscosys);
            }
            return response;
        }

        #endregion

        #region>>>>>>>1314 OrderDishDishFav 联机版拆赠信息

        /// <summary>
        /// OrderDishDishFav 联机版拆赠信息
        /// </summary>
        private RpcResult<object> OrderDishDishFav(BaseRpcRequest data)
        {
            RpcResult<object> response = new RpcResult<object>();
            response.Data = BillState.UnPayOrder;
            try
            {
                BaseApiRequest baseApiRequest = JsonConvert.DeserializeObject<BaseApiRequest>(data.QueryData + "");
                // Like CheckOutDishFavTicket, the entries are a nested JSON string in mlist, and
                // the order number comes from the first entry.
                List<OrderDishDishFav> _list = JsonConvert.DeserializeObject<List<OrderDishDishFav>>(baseApiRequest.mlist + "");
                string orderNo = _list[0].billno;

                if (string.IsNullOrEmpty(orderNo))
                {
                    response.ErrMessage = "传入订单号不能为空！";
                    return response;
                }

                SQLResult<SaleOrderData> resultSaleOrder = m_saleorderproxy.SelectByOrderNo(orderNo, false);
                if (!string.IsNullOrEmpty(resultSaleOrder.ErrMessage))
                {
                    response.ErrMessage = resultSaleOrder.ErrMessage;
                    return response;
                }
                SaleOrderData order = resultSaleOrder.Data;

                //先循环置空 优惠券号
                order.ItemList.ForEach(f =>
                {
                    f.CouponNo = "";
                });

                foreach (OrderDishDishFav item in _list)
                {
                    //找到对应菜品（此菜赠送优惠券)
                    SaleItemData saleItem = (item.int_id >= 1 && item.int_id <= order.ItemList.Count) ? order.ItemList[item.int_id - 1] : null;
                    if (saleItem != null)
                    {
                        // Each code is appended after a leading space. If item 2 receives codes X
                        // and Y, its CouponNo becomes " X Y", which the substring match in
                        // CheckOutDishFavTicket can later find.
                        saleItem.CouponNo = saleItem.CouponNo + " " + item.ch_dishfavno;
                    }
                }

                SQLResult<SaleOrderData> resultSave = m_saleorderproxy.Save(order, true, true);
                if (!string.IsNullOrEmpty(resultSave.ErrMessage))
                {
                    response.ErrMessage = resultSave.ErrMessage;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("OrderDishDishFav异常：{0}", ex.ToString()), GLogEnum.Roscosys);
            }
            return response;
        }

        #endregion

        #region>>>>>>>1311 RPC_WCT_Execute_GetPromotionItemList 获取符合优惠券条件的菜品

        /// <summary>
        /// RPC_WCT_Execute_GetPromotionItemList 获取符合优惠券条件菜品（目前支持整单优惠,菜品优惠）
        /// </summary>
        private RpcResult<object> GetPromotionItemList(BaseRpcRequest data)
        {
            RpcResult<object> response = new RpcResult<object>();
            // Data stays null when the order has no items. The call returns with no error message,
            // so callers see an empty success.
            response.Data = null;
            try
            {
                GetPromotionItemListRequest request = JsonConvert.DeserializeObject<GetPromotionItemListRequest>(data.QueryData + "");
                string orderNo = request.BillNo;
                var hallid = request.branchid+""; // 数据作用范围分馆

                if (string.IsNullOrEmpty(orderNo))
                {
                    response.ErrMessage = "传入订单号不能为空！";
                    return response;
                }

                SQLResult<SaleOrderData> resultSaleOrder = m_saleorderproxy.SelectByOrderNo(orderNo, true);
                if (!string.IsNullOrEmpty(resultSaleOrder.ErrMessage))
                {
                    response.ErrMessage = resultSaleOrder.ErrMessage;
                    return response;
                }

                SaleOrderData saleOrder = resultSaleOrder.Data;
                if (saleOrder == null || saleOrder.ItemList == null || saleOrder.ItemList.Count == 0)
                {
                    return response;
                }
                // Returns the promotion rules that currently apply to the order. Any error message
                // from it is passed straight through.
                SQLResult<List<RegularData>> getEffectPromotionList = CalculateFace.GetEffectPromotionList(saleOrder);
                if (!string.IsNullOrEmpty(getEffectPromotionList.ErrMessage))
                {
                    response.ErrMessage = getEffectPromotionList.ErrMessage;
                    return response;
                }
                // The rules are converted against the order's SaleAmount, and the result is
                // returned as a JSON string instead of an object.
                List<WctPromotion> wctPromotions = DeConvertToWctPromotion(getEffectPromotionList.Data, saleOrder.SaleAmount);
                response.Data = JsonConvert.SerializeObject(wctPromotions);
            }
            catch (Exception error)
            {
                response.ErrMessage = error.Message;
            }

            return response;
        }

        #endregion

        #region 微餐厅，锁描述表
        /// <summary>
        /// 加锁，加锁描述表
        /// </summary>
        /// <param name="pretableLockType">父类型</param>
        /// <param name="tableLockType">子类型</param>
        /// <param name="_deskName">桌位名称</param>
        /// <param name="lockReason">锁定原因</param>
        /// <returns></returns>
        public RpcResult<bool> Locked(TableLockType pretableLockType, TableLockType tableLockType, string _deskName, string lockReason, string sxid = null)
        {
            RpcResult<bool> response = new RpcResult<bool>();
            // Data starts as true, so the early returns below report that the lock succeeded.
            response.Data = true;
            // Locking is skipped when the desk name is empty, or when the config's IsWctLocked is
            // "0". A missing config counts as "1", which leaves locking on.
            if (string.IsNullOrEmpty(_deskName) || (EasyConfig.EasyConfigCy.Instance.Config?.wct3Config?.IsWctLocked ?? "1") == "0")
            {
                return response;
            }

            try
            {
                // Reads the current lock of the parent type for this desk. A non-null Tag means a
                // lock already exists and holds the text to show the user.
                var qres = m_tableLockProxy.GetLocked(_deskName, pretableLockType, false, sxid);
                if (!string.IsNullOrEmpty(qres.ErrMessage))
                {
                    response.ErrMessage = qres.ErrMessage;
                    response.Data = false;
                    return response;
                }
                if (qres.Tag != null)
                {
                    // An existing lock is allowed only when its OperCode equals sxid, so the same
                    // holder can lock again. A null sxid always fails this check while a lock
                    // exists.
                    if (string.IsNullOrEmpty(qres.Data?.OperCode) || (!qres.Data.OperCode.Equals(sxid)))
                    {
                        response.ErrMessage = qres.Tag + "";
                        response.Data = false;
                        return response;
                    }
                }

                // Creates or renews the lock, recording both parent and child types and the
                // reason.
                var res = m_tableLockProxy.Locked(pretableLockType, tableLockType, _deskName, lockReason, false, sxid);
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    response.ErrMessage = res.ErrMessage;
                    response.Data = false;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the result still reports success with no error
                // message, so a lock failure here never blocks the caller.
                GLog.Instance.WriteLog("微餐厅锁异常：" + ex.Message, GLogEnum.Roscosys);
                response.Data = true;
            }
            return response;
        }
        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="_deskName"></param>
        /// <returns></returns>
        public RpcResult<bool> UnLocked(string _deskName = "")
        {
            RpcResult<bool> response = new RpcResult<bool>();
            response.Data = true;
            // An empty desk name, which is the default, is treated as nothing to unlock and
            // returns success.
            if (string.IsNullOrEmpty(_deskName))
            {
                return response;
            }

            // There is no try block here, so exceptions from UnlockedWct reach the caller instead
            // of being turned into ErrMessage.
            var res = m_tableLockProxy.UnlockedWct(_deskName);
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                response.ErrMessage = res.ErrMessage;
                response.Data = false;
                return response;
            }

            return response;
        }

        /// <summary>
        /// 临开单加锁
        /// </summary>
        /// <param name="tableLockType"></param>
        /// <param name="mark"></param>
        /// <param name="lockReason"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public RpcResult<bool> OrderLocked(TableLockType tableLockType, string mark, string lockReason, string user)
        {
            RpcResult<bool> response = new RpcResult<bool>();
            response.Data = true;
            if (string.IsNullOrEmpty(mark))
            {
                return response;
            }
            try
            {
                #region 临开单加锁
                // Locks by order number under MainLockType.OrderSn. It applies to orders that have
                // no table.
                var qres = m_mainLockProxy.GetLocked(MainLockType.OrderSn, mark, user, false);
                if (!string.IsNullOrEmpty(qres.ErrMessage))
                {
                    response.ErrMessage = qres.ErrMessage;
                    response.Data = false;
                    return response;
                }
                // Unlike Locked, any existing lock is rejected here, even one held by the same
                // user.
                if (qres.Tag != null)
                {
                    response.ErrMessage = qres.Tag+"";
                    response.Data = false;
                    return response;
                }

                // The lock records the user, the lock type and the reason against the order
                // number.
                var res = m_mainLockProxy.Locked(MainLockType.OrderSn, mark, tableLockType, lockReason, user, false);
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    response.ErrMessage = res.ErrMessage;
                    response.Data = false;
                    return response;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // As in Locked, an exception is logged and reported as a successful lock with no
                // error message.
                GLog.Instance.WriteLog("微餐厅锁异常：" + ex.Message, GLogEnum.Roscosys);
                response.Data = true;
            }

            return response;
        }
        #endregion
    }
}
