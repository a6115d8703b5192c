/*
 * Settles and cleans up local POS orders. It merges sale lines by item, deletes in-process local
 * orders and gives back their item quantities, commits finished orders to offline storage and
 * uploads them, frees their desks, and checks whether an order may still be paid. All methods work
 * through the partial class's shared proxies (m_saleorderproxy, m_deskProxy, m_orderProxy) and
 * report problems in ErrMessage on an SQLResult, so callers must check ErrMessage before trusting
 * Data. Every method except CommitTemporaryOrder catches exceptions; that one lets them propagate.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
    using System.Collections.Concurrent;

    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 合并数据
        /// </summary>
        /// <param name="saleItemDatas"></param>
        /// <returns></returns>
        public SQLResult<List<SaleItemData>> MergeItemList(List<SaleItemData> saleItemDatas)
        {
            // Data is only assigned after the whole loop succeeds. If saleItemDatas is null, the
            // foreach throws, the catch stores the message, and Data stays at its default.
            SQLResult<List<SaleItemData>> rslt = new SQLResult<List<SaleItemData>>();
            try
            {
                // Builds a flat output list keyed by ItemId with a linear Find per line. Example:
                // input A(qty 2, child B qty 1) and B(qty 3) gives A 2 and B 4. Only one level of
                // ChildItems is visited; children of children are not merged.
                List<SaleItemData> SaleItemDatas = new List<SaleItemData>();
                foreach (SaleItemData _item in saleItemDatas)
                {
                    SaleItemData _saleItem = SaleItemDatas.Find(f => f.ItemId == _item.ItemId);
                    if (_saleItem == null)
                    {
                        // A line's first occurrence is added as the Serial.Copy result, so later
                        // duplicates add their quantity onto that added entry.
                        SaleItemData item = Serial.Copy(_item) as SaleItemData;
                        SaleItemDatas.Add(item);
                    }
                    else
                    {
                        // Only SaleQuantity is summed. Price and every other field of a later
                        // duplicate are ignored, and the first occurrence's values are kept.
                        _saleItem.SaleQuantity += _item.SaleQuantity;
                    }

                    if (_item.ChildItems != null)
                    {
                        foreach (SaleItemData _childItem in _item.ChildItems)
                        {
                            // Children share the same lookup as top-level lines. A child whose
                            // ItemId matches a parent is therefore added into that parent's entry,
                            // not kept apart.
                            SaleItemData _ChildsaleItem = SaleItemDatas.Find(f => f.ItemId == _childItem.ItemId);
                            if (_ChildsaleItem == null)
                            {
                                SaleItemData item = Serial.Copy(_childItem) as SaleItemData;

                                SaleItemDatas.Add(item);
                            }
                            else
                            {
                                _ChildsaleItem.SaleQuantity += _childItem.SaleQuantity;
                            }
                        }
                    }
                }
                rslt.Data = SaleItemDatas;
            }
            catch (Exception ex)
            {
                rslt.ErrMessage = ex.Message;
            }
            return rslt;
        }

        /// <summary>
        /// 退还沽清数量
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        private SQLResult<bool> ReturnQuantity(string _billno)
        {
            // Data starts true and stays true on the early error returns; only the catch sets it
            // false. ErrMessage, not Data, is the reliable failure signal.
            SQLResult<bool> rslt = new SQLResult<bool>() { Data = true };
            try
            {
                // A null bill number becomes an empty string so that Trim cannot throw.
                _billno = _billno ?? "";
                SQLResult<SaleOrderData> orderResult = m_saleorderproxy.SelectByOrderNo(_billno.Trim(), false);
                if (!string.IsNullOrEmpty(orderResult.ErrMessage))
                {
                    rslt.ErrMessage = orderResult.ErrMessage;
                    return rslt;
                }

                // A missing order or one not in the Process state counts as success with nothing
                // done.
                if (orderResult.Data != null && orderResult.Data.State == OrderState.Process)
                {
                    // The order is deleted before any quantity is given back. If an item update
                    // fails later, the order stays deleted and the earlier items' quantities stay
                    // returned.
                    SQLResult<SaleOrderData> delResult = m_saleorderproxy.Delete(orderResult.Data);
                    if (!string.IsNullOrEmpty(delResult.ErrMessage))
                    {
                        rslt.ErrMessage = delResult.ErrMessage;
                        return rslt;
                    }

                    foreach (SaleItemData itemData in orderResult.Data.ItemList)
                    {
                        // Each item's quantity is reversed by passing the negated sale quantity to
                        // UpdateQuantity.
                        SQLResult<bool> UpdateResult = UpdateQuantity(itemData.ItemData, itemData.SaleQuantity * -1);
                        if (!string.IsNullOrEmpty(UpdateResult.ErrMessage))
                        {
                            // In the message, placeholder 2 is the bill number, 0 the item name
                            // and 1 the update error.
                            rslt.ErrMessage = string.Format("订单[{2}]品项[{0}]退沽清数量:{1}", itemData.ItemName, UpdateResult.ErrMessage, _billno);
                            return rslt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                rslt.ErrMessage = ex.Message;
                rslt.Data = false;
            }
            return rslt;
        }
        /// <summary>
        /// 退还桌台订单
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        private SQLResult<bool> ReturnBill(string _billno)
        {
            // Does the same lookup, Process-state check and delete as ReturnQuantity but leaves
            // item quantities untouched.
            SQLResult<bool> rslt = new SQLResult<bool>() { Data = true };
            try
            {
                _billno = _billno ?? "";
                SQLResult<SaleOrderData> orderResult = m_saleorderproxy.SelectByOrderNo(_billno.Trim(), false);
                if (!string.IsNullOrEmpty(orderResult.ErrMessage))
                {
                    rslt.ErrMessage = orderResult.ErrMessage;
                    return rslt;
                }

                if (orderResult.Data != null && orderResult.Data.State == OrderState.Process)
                {
                    SQLResult<SaleOrderData> delResult = m_saleorderproxy.Delete(orderResult.Data);
                    if (!string.IsNullOrEmpty(delResult.ErrMessage))
                    {
                        rslt.ErrMessage = delResult.ErrMessage;
                        return rslt;
                    }
                }
            }
            catch (Exception ex)
            {
                rslt.ErrMessage = ex.Message;
                rslt.Data = false;
            }
            return rslt;
        }

        /// <summary>
        /// Walks every order of the member and deletes in-process ones, giving back their item
        /// quantities. Orders of type 桌台就餐 are skipped.
        /// </summary>
        private SQLResult<bool> ReturnQuantityByMemberId(long _memberId)
        {
            SQLResult<bool> rslt = new SQLResult<bool>() { Data = true };
            try
            {
                SQLResult<List<SaleOrderData>> orderResult = m_saleorderproxy.SelectByMemberId(_memberId);
                if (!string.IsNullOrEmpty(orderResult.ErrMessage))
                {
                    rslt.ErrMessage = orderResult.ErrMessage;
                    return rslt;
                }

                // If the select returns null Data without an ErrMessage, this foreach throws, and
                // the catch turns that into Data false.
                foreach (SaleOrderData order in orderResult.Data)
                {
                    if (order != null && order.State == OrderState.Process && order.FromType != OrderFromType.桌台就餐)
                    {
                        SQLResult<SaleOrderData> delResult = m_saleorderproxy.Delete(order);
                        if (!string.IsNullOrEmpty(delResult.ErrMessage))
                        {
                            rslt.ErrMessage = delResult.ErrMessage;
                            return rslt;
                        }

                        foreach (SaleItemData itemData in order.ItemList)
                        {
                            SQLResult<bool> UpdateResult = UpdateQuantity(itemData.ItemData, itemData.SaleQuantity * -1);
                            if (!string.IsNullOrEmpty(UpdateResult.ErrMessage))
                            {
                                rslt.ErrMessage = string.Format("订单[{2}]品项[{0}]退沽清数量:{1}", itemData.ItemName, UpdateResult.ErrMessage, order.OrderNo);
                                return rslt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                rslt.ErrMessage = ex.Message;
                rslt.Data = false;
            }
            return rslt;
        }

        /// <summary>
        /// Cleans up the orders found for sxid. It gives back quantities only for non-temporary,
        /// non-桌台就餐 orders in the Process state that have either no payment or a 取消冻结 state old
        /// enough.
        /// </summary>
        private SQLResult<bool> ReturnQuantityBysxid(string sxid)
        {
            SQLResult<bool> rslt = new SQLResult<bool>() { Data = true };
            try
            {
                SQLResult<List<SaleOrderData>> orderResult = m_saleorderproxy.SelectBysxid(sxid);
                if (!string.IsNullOrEmpty(orderResult.ErrMessage))
                {
                    rslt.ErrMessage = orderResult.ErrMessage;
                    return rslt;
                }
                if (orderResult.Data != null && orderResult.Data.Any())
                {
                    // Temporary orders are filtered out before the loop, so they are never deleted
                    // here.
                    orderResult.Data = orderResult.Data.FindAll(c => c.IsTemporary == false);
                    foreach (SaleOrderData order in orderResult.Data)
                    {
                        if (order != null && order.FromType != OrderFromType.桌台就餐 && order.State == OrderState.Process)
                        {
                            // This outer 600-second test is narrower than the inner 259200-second
                            // one, so only the inner test decides. Example: a 取消冻结 order with a
                            // GetTotalSeconds value of 1200 passes here, fails the inner test, and
                            // is left alone.
                            if (order.PayState == OrderPayState.毫无付款 ||
                                (order.PayState == OrderPayState.取消冻结 && DateTime.Now.GetTotalSeconds(order.UpdateTime) > 10 * 60))
                            {
                                // A cancelled-freeze order is deleted only after 3 * 24 * 60 * 60 =
                                // 259200 seconds, and its stock is returned only with the delete,
                                // so a kept order does not give it back again on every call.
                                if (order.PayState == OrderPayState.毫无付款 ||
                                    (order.PayState == OrderPayState.取消冻结 && DateTime.Now.GetTotalSeconds(order.UpdateTime) > 3 * 24 * 60 * 60))
                                {
                                    SQLResult<SaleOrderData> delResult = m_saleorderproxy.Delete(order);
                                    if (!string.IsNullOrEmpty(delResult.ErrMessage))
                                    {
                                        rslt.ErrMessage = delResult.ErrMessage;
                                        return rslt;
                                    }

                                    // Stock is returned by adding the negative sale quantity. For
                                    // example, 3 sold gives UpdateQuantity(..., -3).
                                    foreach (SaleItemData itemData in order.ItemList)
                                    {
                                        SQLResult<bool> UpdateResult = UpdateQuantity(itemData.ItemData, itemData.SaleQuantity * -1);
                                        if (!string.IsNullOrEmpty(UpdateResult.ErrMessage))
                                        {
                                            rslt.ErrMessage = string.Format("订单[{2}]品项[{0}]退沽清数量:{1}", itemData.ItemName, UpdateResult.ErrMessage, order.OrderNo);
                                            return rslt;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                rslt.ErrMessage = ex.Message;
                rslt.Data = false;
            }
            return rslt;
        }
        /// <summary>
        /// 会员预订结账
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> CommitOrder(SaleOrderData _order, bool isSavPay = false, string openDeskOrderNo = "")
        {

            // Data stays false on every path except full success, including the empty-order-number
            // return and the catch.
            SQLResult<bool> rslt = new SQLResult<bool>();
            try
            {
                if (string.IsNullOrEmpty(_order.OrderNo))
                {
                    rslt.ErrMessage = string.Format("自动结账失败:订单号为空");
                    return rslt;
                }
                // Stored-value settlement runs only when isSavPay is set and the order is a member
                // reservation or a self order, or has any SAV, SCO or BT payment.
                if (isSavPay)
                {
                    if (_order.FromType == OrderFromType.会员预约 || _order.FromType == OrderFromType.自助点单 ||
                    _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO" || f.PayMode.PayModeCode == "BT").Count() > 0)
                    {
                        SQLResult<bool> delResult = new SaleOrderService().SavCommit(_order, false, false);
                        if (!string.IsNullOrEmpty(delResult.ErrMessage))
                        {
                            // A "sale already exists" error is treated as already settled. The
                            // local order is deleted and the commit continues. Any other error
                            // sets IsReceivedDeskOrder and stops before the offline save.
                            if (delResult.ErrMessage.Contains(string.Format("销售单[{0}]已存在", _order.OrderNo)))
                            {
                                m_saleorderproxy.Delete(_order);
                            }
                            else
                            {
                                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                                rslt.ErrMessage = delResult.ErrMessage;
                                return rslt;
                            }
                        }
                        // The order's remaining balance and score are copied onto the member and
                        // written back through UpdateMmemberSavingAndScore.
                        if (_order.MemberInfo != null)
                        {
                            _order.MemberInfo.RemainAmount = _order.RemainAmount;
                            _order.MemberInfo.RemainScore = _order.RemainScore;

                            m_saleorderproxy.UpdateMmemberSavingAndScore(_order.MemberInfo);
                        }

                        if (_order.MemberInfo != null)
                        {
                            _order.MemberInfo.RemainAmount = _order.RemainAmount;
                            _order.MemberInfo.RemainScore = _order.RemainScore;
                        }
                    }
                }
                // Memberstatus is set before the save so that the stored order carries it.
                _order.Memberstatus = 1;
                // An upload of pending data is started only when the offline save succeeded.
                SQLResult<SaleOrderData> InvokeData = m_saleorderproxy.SaveToOffline(_order);
                if (string.IsNullOrEmpty(InvokeData.ErrMessage))
                {
                    DataExchangeProxy dataExchangeProxy = new DataExchangeProxy();
                    dataExchangeProxy.UploadData(true);
                }
                else
                {
                    rslt.ErrMessage = InvokeData.ErrMessage;
                }
                // On a failed save the method returns before deleting the local order or freeing
                // desks, so the order stays in place for another try.
                if (!string.IsNullOrEmpty(rslt.ErrMessage))
                {
                    return rslt;
                }
                // The delete result is not checked here. Its ErrMessage becomes the method's
                // ErrMessage at the end, even though Data is set true.
                SQLResult<SaleOrderData> delResult2 = m_saleorderproxy.Delete(_order);

                // A non-empty DeskList takes precedence, and every desk in it is set Free.
                // Otherwise the single DeskData desk, if any, is freed.
                if (_order.DeskList != null && _order.DeskList.Any())
                {
                    foreach (DeskData desk in _order.DeskList)
                    {
                        m_deskProxy.UpdataState(_order.TenantId, _order.BranchId, desk.DeskId, DeskState.Free);
                    }
                }
                else
                {
                    if (_order.DeskData != null)
                    {
                        m_deskProxy.UpdataState(_order.TenantId, _order.BranchId, _order.DeskData.DeskId, DeskState.Free);
                    }
                }
                // The open-desk order is removed only when its number contains "MP"; other numbers
                // are left alone.
                if (!string.IsNullOrEmpty(openDeskOrderNo) && openDeskOrderNo.Contains("MP"))//删除开台单
                {
                    SaleOrderProxy saleorderproxy = new SaleOrderProxy();
                    saleorderproxy.DeleteMobilePosOrder(_order.TenantId, openDeskOrderNo);
                }
                rslt.ErrMessage = delResult2.ErrMessage;
                rslt.Data = true;
            }
            catch (Exception ex)
            {
                rslt.ErrMessage = ex.Message;
            }
            return rslt;
        }
        /// <summary>
        /// 过单提交订单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        protected SQLResult<bool> CommitTemporaryOrder(SaleOrderData _order, string source = "")
        {
            // Picks the flow number in order: the order's FlowNo, then the temporary bill number
            // stored for its desk, then "ZJ" plus the next temporary number. If that last lookup
            // has null Data, bllno is just "ZJ". This runs before the order-number check and
            // outside any try.
            string bllno = _order.FlowNo;
            if (string.IsNullOrWhiteSpace(bllno))
            {
                bllno = new TemporaryBillDao().GetTemporaryBillNo(_order.TenantId, _order.BranchId, _order.DeskId).Data;
                if (string.IsNullOrWhiteSpace(bllno))
                {
                    SQLResult<string> OrderNo = m_orderProxy.SelectNextTemporaryOrderNo();
                    bllno = "ZJ" + OrderNo?.Data;
                }
            }
            SQLResult<bool> rslt = new SQLResult<bool>();
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                rslt.ErrMessage = string.Format("自动结账失败:订单号为空");
                return rslt;
            }
            // Unlike CommitOrder, there is no flag here. Stored-value settlement needs both a
            // member-reservation or self-order type and a SAV, SCO or BT payment.
            if (_order.FromType == OrderFromType.会员预约 || _order.FromType == OrderFromType.自助点单)
            {
                if (_order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO" || f.PayMode.PayModeCode == "BT").Count() > 0)
                {
                    //会员预定要先处理会员储值和积分
                    SaleOrderService saleOrderService = new SaleOrderService();
                    // SavCommit works on a copy. Its resulting RemainAmount and RemainScore are
                    // later copied back onto _order's member.
                    SaleOrderData order = Serial.Copy(_order) as SaleOrderData;

                    SQLResult<bool> delResult = saleOrderService.SavCommit(order, false, false);
                    if (!string.IsNullOrEmpty(delResult.ErrMessage))
                    {
                        // A "sale already exists" error deletes the local order but does not clear
                        // the error. So, apart from the multiple-payment case, the flow continues
                        // with the error still set.
                        if (delResult.ErrMessage.Contains(string.Format("销售单[{0}]已存在", _order.OrderNo)))
                        {
                            m_saleorderproxy.Delete(_order);
                        }
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                        rslt.ErrMessage = delResult.ErrMessage;
                        // Only a multiple-payment error stops here. Any other SavCommit error
                        // still updates the member and runs SaveToOfflineNew, then returns that
                        // error at the check below, unless a save error replaced it.
                        if (rslt.ErrMessage.Contains("当前会员存在多次付款"))
                        {
                            return rslt;
                        }
                    }
                    if (order.MemberInfo != null)
                    {
                        order.MemberInfo.RemainAmount = order.RemainAmount;
                        order.MemberInfo.RemainScore = order.RemainScore;
                        m_saleorderproxy.UpdateMmemberSavingAndScore(order.MemberInfo);
                    }
                    if (_order.MemberInfo != null)
                    {
                        _order.MemberInfo.RemainAmount = order.RemainAmount;
                        _order.MemberInfo.RemainScore = order.RemainScore;
                    }
                }
            }

            // The order is saved under the chosen flow number, so lines committed to the same desk
            // can share one temporary bill.
            SQLResult<SaleOrderData> invokeData = m_saleorderproxy.SaveToOfflineNew(_order, bllno);
            if (!string.IsNullOrEmpty(invokeData.ErrMessage))
            {
                rslt.ErrMessage = invokeData.ErrMessage;
            }
            if (!string.IsNullOrEmpty(rslt.ErrMessage))
            {
                return rslt;
            }

            // Reached only when both ErrMessage values are empty. Data is never set in this
            // method, so success is signalled only by an empty ErrMessage.
            rslt.ErrMessage = invokeData.ErrMessage;
            return rslt;
        }

        /// <summary>
        /// Checks that a local order exists and has no payment lines. On success it returns a
        /// message string in Data.
        /// </summary>
        public SQLResult<string> CheckPay(string billno, string tableno, string kind)
        {
            SQLResult<string> rslt = new SQLResult<string>();
            try
            {
                string billno1 = billno;
                if (string.IsNullOrEmpty(billno1))
                {
                    rslt.ErrMessage = "传入订单号不能为空！";
                    return rslt;
                }
                SQLResult<SaleOrderData> r = m_saleorderproxy.SelectByOrderNo(billno1, false);
                // The select's error is copied but not acted on yet. It is returned only when no
                // order came back, in place of the generic not-found message.
                rslt.ErrMessage = r.ErrMessage;
                if (r.Data == null)
                {
                    if (string.IsNullOrEmpty(rslt.ErrMessage)) rslt.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", billno1);
                    return rslt;
                }
                // Any existing payment line blocks payment here, however small the amount.
                if (r.Data.PayList != null && r.Data.PayList.Count > 0)
                {
                    rslt.ErrMessage = string.Format("订单[{0}]已有部分付款，请到前台进行结账", billno1);
                    return rslt;
                }
                rslt.Data = string.Format("订单[{0}]可以结账", billno1);
                // PayState is changed on the loaded object only; no save call follows in this
                // method.
                r.Data.PayState = OrderPayState.取消冻结;
            }
            catch (Exception ex)
            {
                rslt.ErrMessage = ex.Message;
            }
            return rslt;
        }
    }
}
