/*
 * Handles table-side requests from mobile ordering. Most public methods take a table number, pick
 * the first desk returned by GetTableByCardNo, check the desk and its orders, and then act on
 * them: calling up or urging dishes, moving or merging orders between desks, opening, editing and
 * clearing tables, confirming weighed items, and listing tables for the client. Each state change
 * is written through a sale-order proxy first. It is then mirrored to the dish-out records and
 * sent to kitchen printing, and some of that printing runs on background tasks that are never
 * awaited. Results come back as SQLResult values, and an empty ErrMessage is the success signal.
 */
using EasyConfig;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// On every failure path the method returns an SQLResult with ErrMessage set and Data left at
    /// its default. Several bool-returning methods never set Data to true on success, so callers
    /// should test ErrMessage rather than Data. Where a method loops over several orders, messages
    /// are concatenated, so one result can carry several errors run together.
    /// </summary>
    public class WebDinnerTableProxy : WebBaseMobileShopProxy
    {
        private readonly Proxy.Setting.KitchenPrint.KitchenPrintProxy m_kitchenprintproxy = new Proxy.Setting.KitchenPrint.KitchenPrintProxy();
        private readonly Proxy.Setting.PrintTicket.PrintModel.PrintTemplate m_printtemplate = new Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
        /// <summary>
        /// Looks up operators by id in GetOperator and by code in GetOperatorByCode.
        /// </summary>
        private readonly Proxy.Operator.OperatorProxy m_operatorProxy = new Proxy.Operator.OperatorProxy();
        /// <summary>
        /// Used by the single-item progress update and by the empty-order delete in ClearDesk. The
        /// order-level paths go through m_saleorderproxy instead.
        /// </summary>
        private readonly Proxy.Sale.SaleOrder.SaleOrderProxy m_orderProxy = new Proxy.Sale.SaleOrder.SaleOrderProxy();
        /// <summary>
        /// Locks a desk by name in TableLock, and supplies the lock rows that GetTablesByCondition
        /// uses to prefix locked desk names.
        /// </summary>
        private readonly Proxy.Lock.TableLockProxy m_tableLockProxy = new Proxy.Lock.TableLockProxy();
        /// <summary>
        /// Reads the dish-out rows for GetTableReadyDishs. The progress-update paths create their
        /// own DishOutProxy on each call instead of using this field.
        /// </summary>
        private readonly DishOutProxy m_dishOutProxy = new DishOutProxy();
        /// <summary>
        /// Stock checker that IsEnoughQuantity consults when a weighed quantity grows beyond the
        /// ordered quantity.
        /// </summary>
        private readonly Proxy.SellOff.SellOffProxy m_sellOffProxy = new Proxy.SellOff.SellOffProxy();
        /// <summary>
        /// 餐次
        /// </summary>
        DeskSub.MealTimeModel mealTimeModel = new DeskSub.MealTimeModel();
        PaginationResult<List<DeskData>> m_pageData = new PaginationResult<List<DeskData>>() { PageIndex = 0 };
        /// <summary>
        /// Used by TransferOrder to re-read the source desk with its orders when that desk is 暂结 or
        /// no order was passed in.
        /// </summary>
        private readonly Proxy.BaseInfo.Desk.DeskProxy deskProxy = new BaseInfo.Desk.DeskProxy();

        public WebDinnerTableProxy() : base()
        {
        }
        /// <summary>
        /// 整单叫起
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="isFast"></param>
        /// <returns></returns>
        public SQLResult<bool> CallAllDishes(string uuid, string tableNo, bool isFast = false)
        {
            // Calls up every suspended item on the table. The checks run in a fixed order: desk,
            // orders, fast mode, callable items. Only after all four pass is any state written.
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位的信息");
                return _result;
            }
            List<SaleOrderData> orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位不存在订单");
                return _result;
            }
            // The fast-mode refusal comes after the desk and order checks. A missing desk or an
            // empty order list therefore reports its own message even in fast mode.
            if (isFast)
            {
                _result.ErrMessage = string.Format("该模式下没有叫起功能");
                return _result;
            }
            // Only the first order is tested for callable items. If it has none, the whole call is
            // refused, even when a later order on the same desk would qualify.
            if (this.IsCanWakeUp(orderList.FirstOrDefault()) == false)
            {
                _result.ErrMessage = string.Format("不存在待叫品项,不需要整单叫起");
                return _result;
            }
            // Each order is passed to the order-level UpdateProgressState with 等叫 as the new state
            // and 挂起 as the filter, so only items currently in 挂起 move. A failure on one order is
            // appended and the loop goes on to the next.
            foreach (var orderData in orderList)
            {
                ///修改状态
                var tmpRs = UpdateProgressState(orderData, SaleItemProgressStatus.等叫, SaleItemProgressStatus.挂起);
                _result.ErrMessage += tmpRs.ErrMessage;
            }
            return _result;

        }

        /// <summary>
        /// Calls up one item. The item is matched by the text of its ItemId against dishNo and the
        /// text of its RowNo against dishInitId, so the comparison is exact string equality: a
        /// dishNo of "007" does not match ItemId 7. Every order on the desk is scanned, so matching
        /// rows in several orders are each updated.
        /// </summary>
        public SQLResult<bool> CallDish(string uuid, string tableNo, string dishInitId, string dishNo, string operId)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                return _result;
            }
            List<SaleOrderData> orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在订单", tableNo);
                return _result;
            }

            ///修改品项表
            SaleItemProgressStatus status = SaleItemProgressStatus.等叫;
            // The new state is always 等叫. The per-item overload writes that value and picks the
            // kitchen print type from it.
            foreach (var orderData in orderList)
            {
                foreach (var data in orderData.ItemList)
                {
                    if (data.ItemId.ToString() == dishNo)
                    {
                        if (data.RowNo.ToString() == dishInitId)
                        {
                            // A "Premium" row returns at once with its message, and any orders not
                            // yet scanned are left untouched.
                            if (data.Memo == "Premium")
                            {
                                _result.ErrMessage = string.Format("附加费用不需要叫起！");
                                return _result;
                            }
                            // A row not in 挂起 appends a message and breaks out of the item loop
                            // for the current order only. The outer loop still goes on to the next
                            // order.
                            if (data.ProgressState != SaleItemProgressStatus.挂起)
                            {
                                _result.ErrMessage += "不是挂起菜品不需要叫起！";
                                break;
                            }
                            // The per-item overload returns false only when the store or
                            // mobile-bill write fails. In that case a message is appended and
                            // scanning of this order stops.
                            if (UpdateProgressState(status, orderData, data) == false)
                            {
                                _result.ErrMessage += "更新菜品起叫失败！";
                                break;
                            }
                        }

                    }
                }
            }
            return _result;
        }

        public SQLResult<bool> CancelOpenedTable(string uuid, string tableNo, string billNo, string operId)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位的信息");
                return _result;
            }
            // The result is replaced by ClearDesk's result, whose Data is true only when the desk
            // reached the point of being set to 闲置.
            _result = this.ClearDesk(deskData);
            return _result;
        }

        /// <summary>
        /// Moves a table's orders to another desk. Both desks must be found, and the source desk
        /// must have at least one order.
        /// </summary>
        public SQLResult<bool> ChangeTable(string uuid, string originalTableNo, string newTableNo, string operId)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(originalTableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", originalTableNo);
                return _result;
            }
            List<SaleOrderData> orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在订单", originalTableNo);
                return _result;
            }
            var newDeskData = this.GetTableByCardNo(newTableNo).FirstOrDefault();
            if (newDeskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", newTableNo);
                return _result;
            }
            // A 暂结 desk moves a single order. If any order carries a FlowNo, the order chosen is
            // the first whose OrderNo differs from that FlowNo and which is neither 移动点单 nor
            // temporary; otherwise the desk's OrderData is used. Example: orders A (FlowNo "B"), B
            // and a temporary T give A. If no order qualifies, null is passed and TransferOrder
            // takes its re-read path.
            if (deskData.UseState==DeskState.暂结
                && deskData.OrderList != null && deskData.OrderList.Any())
            {
                var tmpOrder = deskData.OrderData;
                var tmpFlowNo = deskData.OrderList.FirstOrDefault(c =>
                {
                    return !string.IsNullOrWhiteSpace(c.FlowNo);
                })?.FlowNo ?? "";
                if (!string.IsNullOrWhiteSpace(tmpFlowNo))
                {
                    tmpOrder = deskData.OrderList.FirstOrDefault(c =>
                    {
                        if (c.OrderNo != tmpFlowNo &&
                        c.FromType != OrderFromType.移动点单&&
                        !c.IsTemporary)
                        {
                            return true;
                        }
                        return false;
                    });
                }
                _result = TransferOrder(tmpOrder, deskData, newDeskData);
            }
            else
            {
                // Desks in any other state move every order one at a time. Only each call's
                // ErrMessage is kept, so on success the returned Data stays false.
                foreach (var saleOrderData in orderList)
                {
                    var tmpRs = TransferOrder(saleOrderData, deskData, newDeskData);
                    _result.ErrMessage += tmpRs.ErrMessage;
                }
            }
            return _result;
        }
            

        /// <summary>
        /// 获取桌台订单品项详情
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="isAfter"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> GetTableDishs(string uuid, string tableNo, bool isAfter)
        {
            // Returns the single open order of a table, along with the items of any temporary
            // orders on the desk.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();

            // Refuses at once when isAfter is false, before the desk is looked up.
            if (!isAfter)
            {
                _result.ErrMessage = @"仅支持正餐后结模式查看";
                return _result;
            }

            //获取桌位直接取第一个
            var deskData = this.GetTableByCardNo(tableNo, uuid).FirstOrDefault();
            // Unlike most methods here, this lookup also passes uuid. The OrderList filter below
            // calls FindAll on it directly, so OrderList is expected to be non-null.
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                return _result;
            }
            // An order counts as unpaid when it has no PayList entries and its PayState is not
            // 已付款. Both conditions must hold.
            var orderList = deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.已付款);
            if (orderList == null || orderList.Count == 0)
            {

                _result.ErrMessage = string.Format("桌位[{0}]不存在未付款订单", tableNo);
                return _result;
            }
            // Orders in 结账 are dropped next. Exactly one order must remain: zero and several are
            // both refused, with different messages.
            orderList = orderList.FindAll(f =>
            {
                return f.State != OrderState.结账;
            });
            if (orderList == null || orderList.Count < 1)
            {
                _result.ErrMessage = "没有找到对应的单号!";
                return _result;
            }
            if (orderList != null && orderList.Count > 1)
            {
                _result.ErrMessage = "餐桌存在多订单!!";
                return _result;
            }
            // The log line describes deskData.OrderData, which is read from the desk and is not
            // necessarily the same object as the order returned below.
            var DeskOrderInfo = string.Join("，", deskData.OrderData.ItemList.Select(s => $"{s.ItemName}*{s.SaleQuantity}"));
            GLog.Instance.WriteLog(string.Format("获取桌台订单品项详情：桌台号[{0}]，订单号[{1}]，品项[{2}]", deskData.DeskName, deskData.OrderData.OrderNo, DeskOrderInfo), GLogEnum.AddDishLog);
            var data = orderList.First();
            // When any order on the desk is temporary, the returned order gets a fresh
            // TemporaryItemList holding the items of every temporary order, replacing whatever it
            // held. If the returned order is itself temporary, its own items are included in that
            // list too.
            if (deskData.OrderList != null)
            {
                //判断是否有临时单标记有的话判断当前桌台下是否有临时台
                if (deskData.OrderList.Any(c => c.IsTemporary == true))
                {
                    data.TemporaryItemList = new List<SaleItemData>();
                    foreach (var item in deskData.OrderList)
                    {
                        if (item.IsTemporary == true)
                        {
                            data.TemporaryItemList.AddRange(item.ItemList);
                        }
                    }

                }
            }
            _result.Data = data;
            return _result;
        }

        /// <summary>
        /// Merges subTableNo into mainTableNo. The main desk's OrderData becomes the shared order,
        /// and neither desk may be 暂结.
        /// </summary>
        public SQLResult<bool> MergeTable(string uuid, string mainTableNo, string subTableNo, string operId)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            var tmpDeskData = this.GetTableByCardNo(mainTableNo).FirstOrDefault();
            if (tmpDeskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", mainTableNo);
                return _result;
            }
            if (tmpDeskData.UseState==DeskState.暂结)
            {
                _result.ErrMessage = string.Format("暂结桌台[{0}]不允许并桌", mainTableNo);
                return _result;
            }
            
            var tmpDeskData2 = this.GetTableByCardNo(subTableNo).FirstOrDefault();
            if (tmpDeskData2 == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", subTableNo);
                return _result;
            }
            if (tmpDeskData2.UseState == DeskState.暂结)
            {
                _result.ErrMessage = string.Format("暂结桌台[{0}]不允许并桌", subTableNo);
                return _result;
            }
            // AddDesk marks the main desk as master and the sub desk as non-master, saves the
            // order and sets every listed desk to 占用. If the main desk had no OrderData, AddDesk
            // creates a new "MP" order.
            _result = this.AddDesk(tmpDeskData.OrderData, tmpDeskData, tmpDeskData2);
            if (string.IsNullOrEmpty(_result.ErrMessage))
            {
                // The dish-out side is told about the merge only after a clean save. A SideTable
                // failure is logged, not returned, so the merge still reports success.
                var dishOutProxy = new DishOutProxy();
                var tmpRs = dishOutProxy.SideTable(tmpDeskData.OrderData);
                if (string.IsNullOrEmpty(tmpRs.ErrMessage) == false)
                {
                    GLog.Instance.WriteLog(tmpRs.ErrMessage, GLogEnum.DebugLog);
                }
            }
            return _result;
        }

        /// <summary>
        /// 催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SQLResult<bool> UrgeDishes(string uuid, string tableNo, string operId)
        {
            // Urges every dish on a table that holds exactly one order. A table with several
            // orders is refused and sent to the front desk.
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位的信息");
                return _result;
            }
            List<SaleOrderData> orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位不存在订单");
                return _result;
            }
            if (deskData.OrderList.Count > 1)
            {
                _result.ErrMessage = "餐桌存在多订单，不允许整单催菜，请到前台整单催菜!";
                return _result;
            }
            if (deskData.OrderList == null || deskData.OrderList.Count < 1)
            {
                _result.ErrMessage = "没有找到对应的单号!";
                return _result;
            }
            // UpdateProgressState sets 催菜 with a None filter, so every item except 退菜 ones is
            // flagged. Items already urged within the last five minutes are left out of the
            // kitchen reprint. If all items were urged that recently, the call returns an error
            // instead.
            foreach (var orderData in orderList)
            {
                ///修改状态
                var tmpRs = UpdateProgressState(orderData, SaleItemProgressStatus.催菜, SaleItemProgressStatus.None);
                _result.ErrMessage += tmpRs.ErrMessage;
            }
            return _result;
        }

        /// <summary>
        /// 催某一样菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <param name="dishno"></param>
        /// <param name="dishIntId"></param>
        /// <returns></returns>
        public SQLResult<bool> UrgeOneDish(string uuid, string tableNo, string operId, string dishno, string dishIntId)
        {
            // Urges one item, identified by the numeric values of dishno (ItemId) and dishIntId
            // (RowNo), in every order of the table.
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位的信息");
                return _result;
            }
            List<SaleOrderData> orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位不存在订单");
                return _result;
            }
            if (deskData.OrderList == null || deskData.OrderList.Count < 1)
            {
                _result.ErrMessage = "没有找到对应的单号!";
                return _result;
            }

            foreach (var orderData in orderList)
            {
                if (orderData.ItemList != null && orderData.ItemList.Any())
                {
                    // TryParse leaves 0 on failure, so an unparsable dishno or dishIntId matches
                    // only an item whose ItemId and RowNo are both 0.
                    long itemId = 0;
                    long.TryParse(dishno, out itemId);
                    int rowInt = 0;
                    int.TryParse(dishIntId, out rowInt);
                    // Only the first matching row per order is taken. The same ids in several
                    // orders urge one row in each of them.
                    var tmpData = orderData.ItemList.Where(c => c.ItemId == itemId && c.RowNo==rowInt).FirstOrDefault();
                    if (tmpData != null)
                    {
                        tmpData.ProgressState = SaleItemProgressStatus.催菜;
                        if (this.UpdateProgressState(SaleItemProgressStatus.催菜,orderData, tmpData) == false)
                        {
                            _result.ErrMessage += "更新品项催项失败！";
                            // Unlike CallDish, this break leaves the order loop itself, so the
                            // first failed write stops every remaining order.
                            break;
                        }
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// Order-level state change. The steps run in this order: set the order's ProgressState;
        /// for 催菜, find the items urged in the last five minutes; write the change to the store
        /// with the filter state and those rows; update the matching items in memory; mirror the
        /// whole item list to dish-out; print. Only the store write and the two early checks return
        /// errors.
        /// </summary>
        private SQLResult<bool> UpdateProgressState(SaleOrderData saleOrderData, SaleItemProgressStatus _modifyState
            , SaleItemProgressStatus _whereState)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            Proxy.Sale.SaleOrder.SaleOrderProxy saleOrderProxy = m_saleorderproxy;
            // The order's state is changed in memory before any check, so it stays changed even
            // when a later step returns an error.
            saleOrderData.ProgressState = _modifyState;
            List<SaleItemData> changeList = new List<SaleItemData>();
            if (_modifyState == SaleItemProgressStatus.催菜)
            {
                // Each item already in 催菜 must have a ProgressTime that DateTime.Parse accepts.
                // Example: an item urged at 12:00 counts as recent at 12:04 but not at 12:06.
                changeList = saleOrderData.ItemList.Where(f => f.ProgressState == SaleItemProgressStatus.催菜 && DateTime.Parse(f.ProgressTime).AddMinutes(5) > DateTime.Now).ToList();
                // When every item is recent, the call stops before touching the store. An empty
                // ItemList also stops here, since 0 equals 0.
                if (changeList.Count == saleOrderData.ItemList.Count) { _result.ErrMessage = "已整单催菜，无需频繁催菜"; return _result; }
            }

            // For states other than 催菜, changeList stays empty, so no rows are passed with the
            // store update.
            List<int> _rows = changeList.Select(f => f.RowNo).ToList();
            var ret = saleOrderProxy.UpdateOrderProgressState(saleOrderData, _whereState, _rows);
            if (!string.IsNullOrEmpty(ret.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("ActionLeftPanel:[{0}]", ret.ErrMessage), GLogEnum.DebugLog);
                _result.ErrMessage = ret.ErrMessage;
                return _result;
            }

            #region DishOut
            // The empty-list check comes after the store write, so for non-催菜 states that write
            // has already run when it fails.
            if (saleOrderData.ItemList.Count < 1)
            {
                _result.ErrMessage = "没有点菜记录，不需要此操作!";
                return _result;
            }
            List<long> dishIds = new List<long>();
            // 退菜 items are always skipped. With a None filter every other item qualifies;
            // otherwise only items currently in _whereState qualify. Example: with 挂起 as the
            // filter, 挂起 items become 等叫 and items in any other state keep their state. dishIds
            // records the RowNo of each changed item.
            foreach (var item in saleOrderData.ItemList)
            {
                if (item.ProgressState != SaleItemProgressStatus.退菜
                    && (_whereState == SaleItemProgressStatus.None
                    || (_whereState != SaleItemProgressStatus.None && item.ProgressState == _whereState)))
                {
                    dishIds.Add(item.RowNo);
                    item.ProgressState = _modifyState;
                }
            }
            // 厨打无打印机 stands for no print. Only 等叫 and 催菜 map to a kitchen print type here.
            KitPrintType type = KitPrintType.厨打无打印机;
            switch (_modifyState)
            {
                case SaleItemProgressStatus.等叫:
                    type = KitPrintType.等叫;
                    break;
                case SaleItemProgressStatus.催菜:
                    type = KitPrintType.催菜;
                    break;
            }

            // Dish-out receives the full item list with the states just set. Its error is logged
            // and does not affect the result.
            SQLResult<List<DishOutData>> rsp = new DishOutProxy().UpdateOrderProgressState(saleOrderData, _modifyState, saleOrderData.ItemList);
            if (!string.IsNullOrEmpty(rsp.ErrMessage))
            {
                GLog.Instance.WriteLog(rsp.ErrMessage, GLogEnum.Error);
            }

            if (type != KitPrintType.厨打无打印机)
            {
                Proxy.Setting.KitchenPrint.KitchenPrintProxy kitchenPrintProxy = new Proxy.Setting.KitchenPrint.KitchenPrintProxy();
                if (type == KitPrintType.等叫)
                {
                    // For 等叫, only the rows changed in this call are printed.
                    var selValue = saleOrderData.ItemList.Where(f => dishIds.Contains(f.RowNo)).ToList();
                    var printRs = kitchenPrintProxy.KitPrint(saleOrderData, selValue, type);
                }
                else
                {
                    // For 催菜, every item that is not 退菜 and was not urged in the last five minutes
                    // is printed.
                    var changeValue = saleOrderData.ItemList.Where(f => f.ProgressState != SaleItemProgressStatus.退菜 && !_rows.Contains(f.RowNo)).ToList();
                    var printRs = kitchenPrintProxy.KitPrint(saleOrderData, changeValue, type);
                }
                if (type == KitPrintType.厨打完成)
                {
                    Task.Factory.StartNew(() =>
                    {
                        var printTemplateProxy = new Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
                        var printRs = printTemplateProxy.PrintTotalReceipt(saleOrderData, saleOrderData.ItemList, false, true, false, 1, OrderFromType.移动开台, "总单");//打印总单数据
                        if (!string.IsNullOrEmpty(printRs.ErrMessage) && printRs.ErrMessage.Contains("未开启") == false)
                        {
                            GLog.Instance.WriteLog(printRs.ErrMessage, GLogEnum.Error);
                        }
                    });
                }
            }
            #endregion
            return _result;
        }

        /// <summary>
        /// Item-level state change. A 移动点单 order is written through the mobile bill and any other
        /// order through m_orderProxy. ProgressTime is then stamped, dish-out is updated and the
        /// item is printed. The method returns false only when that first write fails; dish-out and
        /// print failures leave it true.
        /// </summary>
        private bool UpdateProgressState(SaleItemProgressStatus _state, SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            Proxy.Sale.SaleOrder.SaleOrderProxy saleOrderProxy = m_orderProxy;

            // The state is set in memory before the write, so it stays set even when the method
            // returns false.
            _saleItemData.ProgressState = _state;
            // A null order falls to the else branch and goes through m_orderProxy.
            if (_saleOrderData != null && _saleOrderData.FromType == OrderFromType.移动点单)
            {
                var mobileProxy = new Proxy.Mobile.MobileProxy();
                JObject order = mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject item = mobileProxy.DeConvertSaleItemData(_saleItemData);
                if (mobileProxy.MobileBillUpdateItem(order, item, false, null) == false)
                {
                    return false;
                }
            }
            else
            {
                //修改品项表
                var ret = saleOrderProxy.UpdateItemProgressState(_saleItemData);
                if (!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("BrowserList1:[{0}]", ret.ErrMessage), GLogEnum.DebugLog);
                    return false;
                }
            }
            // The timestamp is written only after a successful store write. Its yyyy-MM-dd
            // HH:mm:ss format is what the five-minute check in the order-level overload parses
            // back.
            _saleItemData.ProgressTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var rsp = new DishOutProxy().UpdateOrderProgressState(_saleOrderData, _state, new List<SaleItemData> { _saleItemData });
            if (!string.IsNullOrEmpty(rsp.ErrMessage))
            {
                GLog.Instance.WriteLog(rsp.ErrMessage, GLogEnum.DebugLog);
            }
            this.PrintItem(_state, _saleOrderData, _saleItemData);
            return true;
        }

        /// <summary>
        /// 打印项
        /// </summary>
        /// <param name="_status"></param>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        private void PrintItem(SaleItemProgressStatus _status, SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            // Printing is skipped only when both the order and the item are null.
            if (_saleOrderData == null && _saleItemData == null)
            {
                return;
            }
            List<SaleItemData> _itemList = new List<SaleItemData>() { _saleItemData };
            var type = KitPrintType.厨打无打印机;
            // Maps the item state to a kitchen print type. Any state not listed keeps 厨打无打印机, and
            // KitPrint is still called with it below.
            switch (_status)
            {
                case SaleItemProgressStatus.等叫:
                    type = KitPrintType.等叫;
                    break;
                case SaleItemProgressStatus.催菜:
                    type = KitPrintType.催菜;
                    break;
                case SaleItemProgressStatus.已起叫:
                    type = KitPrintType.厨打;
                    break;
                case SaleItemProgressStatus.分屏完成:
                    type = KitPrintType.分单打印;
                    break;
                // 退菜 also starts a background print of the total receipt for this one item. That
                // task is not awaited, and its result is discarded.
                case SaleItemProgressStatus.退菜:
                    type = KitPrintType.厨打完成;
                    Task.Factory.StartNew(() =>
                    {
                        var printTemplateProxy = new Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
                        var printRs = printTemplateProxy.PrintTotalReceipt(_saleOrderData, _itemList, false, true, false, 1, OrderFromType.移动开台, "总单");//打印总单数据
                    });
                    break;
            }
            var kitchenPrintProxy = new Proxy.Setting.KitchenPrint.KitchenPrintProxy();
            var printRs2 = kitchenPrintProxy.KitPrint(_saleOrderData, _itemList, type);
        }

        /// <summary>
        /// 清空桌位
        /// </summary>
        /// <param name="deskData"></param>
        /// <returns></returns>
        private SQLResult<bool> ClearDesk(DeskData deskData)
        {
            // Clears a table. Only the first order is examined. It is deleted when it holds
            // nothing but "Premium", 沽清 or 退菜 items and no deposit, and the desk is then set to
            // 闲置.
            SQLResult<bool> _result = new SQLResult<bool>();
            var tmpDesk = deskData;
            if (tmpDesk.OrderList != null && tmpDesk.OrderList.Any())
            {
                var tmpOrder = tmpDesk.OrderList[0];
                foreach (var item in tmpOrder.ItemList)
                {
                    // Any other item blocks clearing. Example: an order with one 退菜 dish and one
                    // Premium row passes, while a single dish in 已起叫 fails.
                    if (item.Memo != "Premium" && item.ProgressState != SaleItemProgressStatus.沽清 && item.ProgressState != SaleItemProgressStatus.退菜)
                    {
                        _result.Data = false;
                        _result.ErrMessage = "存在已点品项不能消台!";
                        return _result;
                    }
                }
                // A positive DepAmount blocks clearing, because the deposit has to be settled at
                // the front desk.
                if (tmpOrder.DepAmount > 0)
                {

                    _result.Data = false;
                    _result.ErrMessage = "存在押金，请到前台结账处理！";
                    return _result;

                }
                // The order is deleted before the desk state changes. A failed delete returns at
                // once and leaves the desk untouched.
                var tmpRs = m_orderProxy.Delete(tmpOrder);
                if (!string.IsNullOrEmpty(tmpRs.ErrMessage))
                {
                    _result.Data = false;
                    _result.ErrMessage = tmpRs.ErrMessage;
                    return _result;
                }
                GLog.Instance.WriteLog(string.Format("对餐桌{1}进行删除空单操作，订单号：{0}", tmpOrder.OrderNo, tmpOrder.DeskData.DeskName), GLogEnum.AddDishLog);
                var tmpRs2 = m_deskProxy.UpdataState(tmpOrder.TenantId, tmpOrder.BranchId, tmpOrder.DeskId, DeskState.闲置);
            }
            else
            {
                // A desk with no orders is simply set to 闲置.
                var tmpRs2 = m_deskProxy.UpdataState(deskData.TenantId, deskData.BranchId, deskData.DeskId, DeskState.闲置);
            }
            _result.Data = true;
            return _result;
        }

        /// <summary>
        /// 对订单的转台
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="fromDesk"></param>
        /// <param name="toDesk"></param>
        /// <returns></returns>
        private SQLResult<bool> TransferOrder(SaleOrderData _saleOrderData,DeskData fromDesk, DeskData toDesk)
        {
            // Moves one order from fromDesk to toDesk. When the source is 暂結 or no order is given,
            // the temporary orders and the flow order are collected and moved after it. It then
            // sends a transfer record in the background.
            SQLResult<bool> _result = new SQLResult<bool>();
            // IsExistEffectItems returns false for a null order, so it is safe to call before the
            // null checks below.
            bool isEffectItem = this.IsExistEffectItems(_saleOrderData);

            if (fromDesk == null)
            {
                _result.ErrMessage = "未开台不能转桌!";
                return _result;
            }
            // A desk that is not 暂结 needs a non-null order with at least one item that is not
            // Premium, 退菜 or 沽清. A 暂结 desk passes even with a null order.
            if (fromDesk.UseState!=DeskState.暂结&&
                !(_saleOrderData != null && isEffectItem))
            {
                _result.ErrMessage = "未点菜不需要转桌!";
                return _result;
            }
            List<SaleOrderData> temporaryOrderData = null;
            // The source desk is re-read with its orders. All temporary orders are collected. If
            // any order carries a FlowNo, the order whose OrderNo equals the first FlowNo found is
            // added as well. Example: temporary T plus order A with FlowNo "F1" collects T and the
            // order numbered F1.
            if (fromDesk.UseState == DeskState.暂结||_saleOrderData==null)
            {
                var tmpDeskRs = this.deskProxy.GetTableByDeskId(fromDesk.DeskId.ToString(), "", true, "1", "0", false);
                if(tmpDeskRs.Data!=null && tmpDeskRs.Data.Any()
                    && tmpDeskRs.Data.FirstOrDefault().OrderList != null
                    && tmpDeskRs.Data.FirstOrDefault().OrderList.Any())
                {
                    temporaryOrderData = tmpDeskRs.Data.FirstOrDefault().OrderList.FindAll(c =>
                      { return c.IsTemporary; });

                    if (tmpDeskRs.Data.FirstOrDefault().OrderList.Any(c =>
                    {
                        return string.IsNullOrWhiteSpace(c.FlowNo) == false;
                    }))
                    {
                        var flowNo = tmpDeskRs.Data.FirstOrDefault().OrderList.FindAll(c =>
                        { return !string.IsNullOrWhiteSpace(c.FlowNo); }).FirstOrDefault().FlowNo;
                        if (temporaryOrderData!=null)
                        {
                            temporaryOrderData.Add(tmpDeskRs.Data.FirstOrDefault().OrderList.FirstOrDefault(c =>
                            {
                                return c.OrderNo == flowNo;
                            }));
                        }
                    }
                    
                }
            }
            // The main move goes through m_saleorderproxy.TransferDeskOrder. The collected orders
            // follow only if this returns no error.
            _result = m_saleorderproxy.TransferDeskOrder(_saleOrderData, fromDesk, toDesk, "", true, true);
            if(string.IsNullOrEmpty(_result.ErrMessage))
            {
                if (temporaryOrderData != null && temporaryOrderData.Any())
                {
                    m_saleorderproxy.UpdateTemporaryTransferDeskOrder(temporaryOrderData, fromDesk, toDesk);
                }
                if (_saleOrderData != null)
                {
                    // The transfer record uses the order's OrderNo as both the from and to bill
                    // number, and the logged-in operator as tenant, branch and transfer operator.
                    // It is sent on a background task whose outcome is not observed.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        var model = new TransferItemModel()
                        {
                            TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                            BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                            TransferTime = System.DateTime.Now,
                            FromBillNo = _saleOrderData.OrderNo,

                            FromDeskId = fromDesk.DeskId,
                            FromDeskName = fromDesk.DeskName,
                            FromAreaId = fromDesk.AreaId,
                            FromAreaName = fromDesk.AreaName,

                            ToDeskId = toDesk.DeskId,
                            ToAreaId = toDesk.AreaId,
                            ToAreaName = toDesk.AreaName,
                            ToDeskName = toDesk.DeskName,
                            ToBillNo = _saleOrderData.OrderNo,

                            TransferOperId = SysEnvironment.LoginData.OperatorData.UserId
                        };
                        var proxy = new Proxy.Sale.SaleOrder.SaleOrderProxy();
                        proxy.SendTransferDesk(model);
                    });
                }
            }
            // The received-order flag is set whether or not the transfer succeeded.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return _result;
        }

        /// <summary>
        /// 添加桌位
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="mainDesk"></param>
        /// <param name="subDesk"></param>
        /// <returns></returns>
        public SQLResult<bool> AddDesk(SaleOrderData _saleOrderData, DeskData mainDesk, DeskData subDesk = null)
        {
            // Saves an order across one or more desks and marks those desks occupied. Exceptions
            // are caught, logged in full and returned as ErrMessage.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {

                var _masterDesk = mainDesk;
                // IsMaster is set on the caller's DeskData object itself, not on a copy.
                _masterDesk.IsMaster = "1";

                // A null order is replaced by a new "MP" order: 门店 source, 未结业 state, one
                // consumer, and ModifyStatus "add". An existing order is marked "update". This
                // reassigns only the local parameter.
                if (_saleOrderData == null)
                {
                    _saleOrderData = this.CreateInitOrder("MP");
                    if (_saleOrderData == null)
                    {
                        result.ErrMessage = "新建订单失败";
                        return result;
                    }
                    _saleOrderData.FromType = OrderFromType.门店;
                    _saleOrderData.State = OrderState.未结业;
                    _saleOrderData.AuxState.ModifyStatus = @"add";
                    _saleOrderData.ConsumerCount = 1;
                }
                else
                {
                    _saleOrderData.AuxState.ModifyStatus = @"update";
                }
                _saleOrderData.UpdateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Items already in 转台前锁定 keep that state and every other item is set to 已起叫. Items
                // that were 挂起 or 等叫 on an existing order therefore lose those states when saved.
                foreach (var item in _saleOrderData.ItemList)
                {
                    if (item.ProgressState == SaleItemProgressStatus.转台前锁定)
                    {
                        item.ProgressState = SaleItemProgressStatus.转台前锁定;
                    }
                    else
                    {
                        item.ProgressState = SaleItemProgressStatus.已起叫;
                    }
                }
                var tmpDeskList = _saleOrderData.DeskList ?? new List<DeskData>();
                // Desks already on the order are re-flagged so that only the master's DeskId
                // carries "1".
                foreach (var oo in tmpDeskList)
                {
                    if (oo.DeskId == _masterDesk.DeskId)
                    {
                        oo.IsMaster = "1";
                    }
                    else
                    {
                        oo.IsMaster = "0";
                    }
                }
                // The sub desk is inserted at the front if absent, then the master at the front if
                // absent. Example: an empty list with main 5 and sub 7 ends as [5, 7].
                if (subDesk != null)
                {
                    subDesk.IsMaster = @"0";
                    if (tmpDeskList.Exists(f => f.DeskId == subDesk.DeskId) == false)
                    {
                        tmpDeskList.Insert(0, subDesk);
                    }
                }
                if (tmpDeskList.Exists(f => f.DeskId == _masterDesk.DeskId) == false)
                {
                    tmpDeskList.Insert(0, _masterDesk);
                }
                if (tmpDeskList.Count > 0)
                {
                    _saleOrderData.DeskList = tmpDeskList;
                }

                // The save must succeed before desk states change. Every listed desk is then set
                // to 占用 with the current time.
                var _result = m_saleorderproxy.Save(_saleOrderData, true, true);
                if (string.IsNullOrEmpty(_result.ErrMessage) == false)
                {
                    result.ErrMessage = _result.ErrMessage;
                    return result;
                }
                var tmpRs = m_deskProxy.UpdataState(_saleOrderData.DeskList, DeskState.占用, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                if (string.IsNullOrEmpty(tmpRs.ErrMessage) == false)
                {
                    result.ErrMessage = tmpRs.ErrMessage;
                    return result;
                }
                // The order is refreshed only when it spans more than one desk and has a positive
                // DeskId.
                if (_saleOrderData.DeskList.Count > 1 && _saleOrderData.DeskId > 0)
                {
                    _result.Data = m_saleorderproxy.RefreshOrder(_saleOrderData);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("WebDinnerTableProxy_AddDesk异常：{0}", ex.ToString()), GLogEnum.DebugLog);
            }
            return result;
        }

        /// <summary>
        /// Returns true at the first item that is not Premium, 退菜 or 沽清. A null order or an empty
        /// item list gives false.
        /// </summary>
        private bool IsExistEffectItems(SaleOrderData _order)
        {
            if (_order == null)
            {
                return false;
            }

            foreach (var si in _order.ItemList)
            {
                if (si.Memo != "Premium" && si.ProgressState != SaleItemProgressStatus.退菜 && si.ProgressState != SaleItemProgressStatus.沽清)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 是否可整单叫起
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private bool IsCanWakeUp(SaleOrderData _order)
        {
            // The per-item rule lives in SaleOrderTool.IsCanWakeUp; the first item that passes
            // makes the whole order callable.
            if (_order == null) { return false; }
            foreach (var item in _order.ItemList)
            {
                if (SaleOrderTool.IsCanWakeUp(item))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 创建一个以billNo为订单号的内存订单
        /// </summary>
        /// <returns></returns>
        public SaleOrderData CreateInitOrder(string _prefix, string billno = "")
        {
            // The prefix is passed through unchanged, and callers here use "MP" or "PD". An empty
            // billno is forwarded as is. Any error is logged and null returned, so callers must
            // check for null.
            var saleOrderRs = this.m_saleorderproxy.CreateInitOrderByOrderNo(billno, _prefix);
            if (!string.IsNullOrEmpty(saleOrderRs.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("FrmOpen->4:[{0}]", saleOrderRs.ErrMessage), GLogEnum.Error);
                return null;
            }
            return saleOrderRs.Data;
        }

        public List<UserData> GetOperator(string operId = "")
        {
            // An empty id returns an empty list without a query. Otherwise the proxy's Data is
            // returned even after an error is logged.
            if (string.IsNullOrEmpty(operId))
            {
                return new List<UserData>();
            }
            else
            {
                var operatorRs = m_operatorProxy.SelectUserDataList(operId);
                if (!string.IsNullOrEmpty(operatorRs.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取操作员[{0}]错误:{1}", operId, operatorRs.ErrMessage), GLogEnum.Error);
                }
                return operatorRs.Data;
            }
        }

        /// <summary>
        /// 获取操作员
        /// </summary>
        /// <param name="operCode"></param>
        /// <returns></returns>
        public OperatorData GetOperatorByCode(string operCode)
        {
            // An empty code returns a blank OperatorData rather than null. Lookups use the
            // logged-in operator's tenant code.
            if (string.IsNullOrEmpty(operCode))
            {
                return new OperatorData();
            }
            else
            {
                var operatorRs = m_operatorProxy.SelectCode(operCode, SysEnvironment.LoginData.OperatorData.TenantCode);
                if (!string.IsNullOrEmpty(operatorRs.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取操作员[{0}]错误:{1}", operCode, operatorRs.ErrMessage), GLogEnum.Error);
                }
                return operatorRs.Data;
            }
        }

        /// <summary>
        /// Edits the first order of an open table: consumer count, operator and memo.
        /// </summary>
        public SQLResult<bool> ModifyOpenedTable(string uuid, string tableNo, int preson, string bookNo, string operId, string markid, string waiter, string memo)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                return _result;
            }
            var orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在订单", tableNo);
                return _result;
            }
            var orderData = orderList.First();
            var isUpdateConsumerCount = false;
            // The count is compared before it is overwritten. UpdateConsumerCount then runs only
            // when the count really changed and the update returned an order.
            if (orderData.ConsumerCount != preson)
            {
                isUpdateConsumerCount = true;
            }
            orderData.ConsumerCount = preson;
            var operatorList = GetOperator(operId);
            // The operator comes from operId when that finds anyone, otherwise from the logged-in
            // operator. If neither exists, the order's operator is left unchanged.
            if (operatorList.Count > 0)
            {
                orderData.OperatorData = operatorList[0];
            }
            else if (SysEnvironment.LoginData?.OperatorData != null)
            {
                orderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            }
            // The memo is always replaced, including with an empty or null value.
            orderData.Memo = memo;
            var updRs = m_saleorderproxy.UpdateSaleOrderData(orderData);
            _result.ErrMessage = updRs.ErrMessage;
            if (isUpdateConsumerCount && updRs.Data != null)
            {
                orderData = updRs.Data;
                var rstmp = m_saleorderproxy.UpdateConsumerCount(orderData);
                if (string.IsNullOrEmpty(rstmp.ErrMessage) == false)
                {
                    GLog.Instance.WriteLog(string.Format("WebDinnerTableProxy,ModifyOpenedTable->UpdateConsumerCount,3:[{0}]", rstmp.ErrMessage), GLogEnum.DebugLog);
                }
            }
            return _result;
        }

        /// <summary>
        /// 获取桌台订单品项详情
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="isAfter"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLResult<List<object>> GetTableReadyDishs(string uuid, string tableNo, bool isAfter, string model = "0")
        {
            // Lists dishes still to be served. Model "0" reads the dish-out rows of the table's
            // single unpaid order. Any other model queries by table number against offbillinfo.
            // Each row becomes a flat object with short keys.
            SQLResult<List<object>> _result = new SQLResult<List<object>>();
            DishOutQuery query = new DishOutQuery();
            if (model == "0")
            {
               
                var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
                if (deskData == null)
                {
                    _result.ErrMessage = string.Format("没有找到桌位的信息");
                    return _result;
                }
                // Unpaid means no PayList entries and a PayState other than 已付款, applied in two
                // steps. More than one remaining order is refused, and the message reports the
                // count.
                var orderList = deskData.OrderList.FindAll(f => f.PayList == null || f.PayList.Count == 0);
                orderList = orderList.FindAll(f =>
                {
                    return f.PayState != OrderPayState.已付款;
                });              
                if (orderList == null || orderList.Count == 0)
                {
                    _result.ErrMessage = string.Format("桌位不存在未付款订单");
                    return _result;
                }
                if (orderList != null && orderList.Count > 1 && orderList.Count != 1)
                {
                    _result.ErrMessage = string.Format("桌位存在拼桌存在[{0}]张订单", orderList.Count);
                    return _result;
                }
                var orderTmp = orderList[0];
                query.OrderBy = " a.int_id ";
                // Single quotes in the order number are doubled so the SQL literal stays intact.
                // The where clause is built as text.
                query.Where = " a.ch_billno ='" + (orderTmp.OrderNo ?? "").Replace("'", "''") + "'";
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                SQLResult<List<DishOutData>> tmpRs = m_dishOutProxy.Select(query);
                if (!string.IsNullOrEmpty(tmpRs.ErrMessage))
                {
                    _result.ErrMessage = tmpRs.ErrMessage;
                    return _result;
                }
                var dishIds = tmpRs.Data;
                var dishList = new List<object>();
                if (dishIds != null &&
                   dishIds.Count > 0)
                {
                    // Only rows with quantity left are listed. Example: Num 3 and NumOut 1 give
                    // NUM 2, while Num 2 and NumOut 2 are skipped.
                    dishIds.ForEach(x =>
                    {
                        var dispatchingCenter = "";
                        string isColor = "";
                        isColor = "N";
                        dispatchingCenter = "N";
                        if (x.Num - x.NumOut > 0)
                        {
                            // The dish-out Id is converted to int and matched to the item's RowNo.
                            // WH is "Y" when the item is 挂起, and C is "Y" when its discount is
                            // 优惠券抵扣.
                            var curitem1 = orderTmp.ItemList.Where(y => y.RowNo == Convert.ToInt32(x.Id))?.FirstOrDefault();
                            if(curitem1!=null)
                            {
                                if(curitem1.ProgressState== SaleItemProgressStatus.挂起)
                                {
                                    isColor = "Y";
                                }
                                if(curitem1.DiscountType== DiscountType.优惠券抵扣)
                                {
                                    dispatchingCenter = "Y";
                                }
                            }
                            dishList.Add(new
                            {
                                T = x.BillNo,
                                F = x.FlowId,
                                M = x.DishNo,
                                B = 0,
                                G = x.Spec == null ? "" : x.Spec.ToString(),
                                N = x.DishName,
                                NUM = x.Num - x.NumOut,
                                P = x.Price.ToString("#0.00"),
                                C = dispatchingCenter,
                                WH = isColor,
                                D = "N"
                            });
                        }
                    });
                }
                else
                {
                    // No dish-out rows returns with Data null and no error.
                    return _result;
                }

                _result.Data = dishList;
            }
            else
            {
                query.OrderBy = " a.int_id ";
                // This mode selects rows for the table whose bill has an offbillinfo row with
                // saletype 0, and no offbillinfo row with saletype 1 that names it as
                // sourcebillno.
                query.Where = " a.ch_tableno ='" + (tableNo ?? "").Replace("'", "''") + "' and exists( select 1 from offbillinfo where a.ch_billno = billno and saletype =0) and not exists( select 1 from offbillinfo where a.ch_billno = sourcebillno and saletype = 1) ";
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                SQLResult<List<DishOutData>> tmpRs = m_dishOutProxy.Select(query);
                if (!string.IsNullOrEmpty(tmpRs.ErrMessage))
                {
                    _result.ErrMessage = tmpRs.ErrMessage;
                    return _result;
                }
                var dishIds = tmpRs.Data;
                var dishList = new List<object>();
                if (dishIds != null &&
                   dishIds.Count > 0)
                {
                    dishIds.ForEach(x =>
                    {
                        var dispatchingCenter = "";
                        string isColor = "";
                        isColor = "N";
                        dispatchingCenter = "N";
                        // No order items are consulted in this mode, so C and WH are always "N".
                        if (x.Num - x.NumOut > 0)
                        {
                            dishList.Add(new
                            {
                                T = x.BillNo,
                                F = x.FlowId,
                                M = x.DishNo,
                                B = 0,
                                G = x.Spec == null ? "" : x.Spec.ToString(),
                                N = x.DishName,
                                NUM = x.Num - x.NumOut,
                                P = x.Price.ToString("#0.00"),
                                C = dispatchingCenter,
                                WH = isColor,
                                D = "N"
                            });
                        }
                    });
                }
                else
                {
                    return _result;
                }

                _result.Data = dishList;
            }

            return _result;
        }

        /// <summary>
        /// 锁台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="billNo"></param>
        public SQLResult<bool> TableLock(string uuid, string tableNo, string billNo)
        {
            // Locks a table by desk name for 点单 against 买单. The lock proxy's result is returned as
            // is.
            SQLResult<bool> result = new SQLResult<bool>();
            DeskData tmpDesk = null;
            DeskData desk = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (desk == null)
            {
                result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                return result;
            }
            // Either branch leaves tmpDesk with the same DeskName, and only DeskName is passed to
            // Locked.
            string deskName = desk.DeskName;
            if (!string.IsNullOrEmpty(deskName))
            {
                tmpDesk = new DeskData() { DeskName = deskName };
            }
            else
            {
                tmpDesk = desk;
            }
            return m_tableLockProxy.Locked(TableLockType.点单, TableLockType.买单, tmpDesk.DeskName, "餐桌加锁", true, "");
        }

        public SQLResult<bool> OpenTable(string uuid, string billno, string tableNo, int preson, string bookNo, string operId, string markid, string waiter, string memo, string original, string billkind = "0")
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            // A non-positive count becomes 1, so only the upper bound can fail below. Example: 0
            // opens with one person, while 10000 is refused.
            if( preson <= 0)
            {
                preson = 1;
            }
            if (preson <= 0 || preson >= 10000)
            {
                _result.ErrMessage = "开台人数范围1-9999";
                return _result;
            }
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = "没有找到桌位的信息";
                return _result;
            }

            //判断是否已经存在开台订单
            List<SaleOrderData> existsOrderList = deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.已付款);
            // Any unpaid order already on the desk blocks opening. OrderList must be non-null
            // here, because FindAll is called on it directly.
            if (existsOrderList != null && existsOrderList.Any())
            {
                _result.ErrMessage = string.Format("桌位[{0}]存在已开台!", deskData.DeskName);
                return _result;
            }
            // original "1" gives prefix "PD" and source 开台; any other value gives "MP" and 移动开台.
            var orderData = this.CreateInitOrder(original == "1" ? "PD":"MP",billno);
            if (orderData == null)
            {
                _result.ErrMessage = string.Format("生成订单[{0}]错误", billno);
                return _result;
            }
            orderData.FromType = original == "1" ? OrderFromType.开台: OrderFromType.移动开台;
           
            orderData.ConsumerCount = preson;
            orderData.Memo = memo;
            // billkind "1" prefixes the memo with 开台订单.
            if (billkind=="1")
            {
                orderData.Memo = "开台订单," + memo;
            }
            // GetOperatorByCode returns a blank object for an empty code, so operId itself is
            // checked before the lookup result is used. Tenant and branch ids are cast to int.
            var operatorData = this.GetOperatorByCode(operId);
            if (operatorData != null && !string.IsNullOrEmpty(operId))
            {
                orderData.OperatorData = new UserData
                {
                    UserCode = operatorData.Code,
                    UserId = operatorData.Id,
                    UserName = operatorData.Name,
                    TenantId = (int)operatorData.TenantId,
                    TenantCode = operatorData.TenantCode,
                    BranchId = (int)operatorData.BranchId
                };
            }
            else if (SysEnvironment.LoginData?.OperatorData != null)
            {
                orderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            }

            // AddDesk is called without a sub desk. The received-order flag is set even when
            // AddDesk reports an error.
            _result = this.AddDesk(orderData, deskData);
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;//桌位已经点菜
            return _result;
        }

        /// <summary>
        /// 开台时/开台后桌位检查
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> OpenTableCheck(string uuid, string tableNo)
        {
            // Returns an order only when the desk has several. They are filtered by sxid when uuid
            // is given, and exactly one must remain. Example: two orders with no uuid fail with a
            // count of 2. A desk with zero or one order returns Data null and no error.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            var deskData = this.GetTableByCardNo(tableNo, uuid).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                return _result;
            }
            var orderList = deskData.OrderList;
            if (orderList != null &&
                orderList.Count > 1)
            {
                    if (!string.IsNullOrEmpty(uuid))
                    {
                        orderList = orderList.FindAll(f => uuid.Equals(f.sxid));
                    }
                    if (orderList.Count != 1)
                    {
                        _result.ErrMessage = string.Format("桌位[{0}]存在拼桌存在[{1}]张订单", tableNo, orderList.Count);
                        return _result;
                    }
                    _result.Data = orderList.First();
               
            }
            else
            {
                _result.Data = null;
            }
            return _result;
        }

        /// <summary>
        /// Confirms the weight of one weighed item on a single-order table. It updates quantity,
        /// amount and state, saves the order and may send a kitchen print.
        /// </summary>
        public SQLResult<bool> ConfirmWeight(string uuid, string tableNo, string dishInitId, string dishNo, string operId, decimal weight)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                return _result;
            }
            var orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在订单", tableNo);
                return _result;
            }
            if (orderList.Count > 1)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在拆台", tableNo);
                return _result;
            }
            // The item is matched by the text of both its ItemId and its RowNo. No match falls to
            // the final else, which reports that no dish was found.
            var saleItemData = orderList[0].ItemList.Where(x => x.ItemId.ToString() == dishNo && x.RowNo.ToString() == dishInitId).FirstOrDefault();
            var kitchenPrintProxy = new Proxy.Setting.KitchenPrint.KitchenPrintProxy();
            var isKitWeightConfrimResult = kitchenPrintProxy.IsKitWeightConfrim;
            if (saleItemData != null && saleItemData.ItemId.ToString() == dishNo)
            {
                if (saleItemData.RowNo.ToString() == dishInitId)
                {
                    bool isConfirm = saleItemData.IsWeightConfrim;
                    if (saleItemData.Memo == "Premium")
                    {
                        _result.ErrMessage = string.Format("附加费用不需要称重！");
                        return _result;
                    }
                    // An item already weight-confirmed is refused, so each item is confirmed at
                    // most once.
                    if (saleItemData.IsWeightConfrim)
                    {
                        _result.ErrMessage += "不是待称重菜品不需要称重！";
                        return _result;
                    }
                    /// 新库存大于原来的才做库存判断
                    var weightQuantity = weight;
                    // Stock is checked only for the increase. Example: ordered 1.2 and weighed 1.5
                    // checks 0.3, while weighed 1.0 skips the check.
                    var origQuantity = saleItemData.SaleQuantity;
                    if(weightQuantity> origQuantity)
                    {
                        var stockRs = this.IsEnoughQuantity(saleItemData.ItemData, weightQuantity - origQuantity);
                        if (!string.IsNullOrEmpty(stockRs.ErrMessage))
                        {
                            _result.ErrMessage = stockRs.ErrMessage;
                            return _result;
                        }
                    }
                    // The item is flagged as checked and confirmed and takes the weighed quantity.
                    // Its amount becomes quantity times price, and since IsWeightConfrim was just
                    // set, the progress state is always 已称重.
                    saleItemData.AuxState.Checked = "1";
                    saleItemData.IsWeightConfrim = true;
                    saleItemData.SaleQuantity = weight;
                    saleItemData.WeightState = SaleItemWeightStatus.已称重未确认;
                    saleItemData.SaleAmount = saleItemData.SaleQuantity * saleItemData.SalePrice;
                    saleItemData.ProgressState = saleItemData.IsWeightConfrim ? SaleItemProgressStatus.已称重 : SaleItemProgressStatus.已起叫;
                    // A failed save returns an error but leaves the item's in-memory changes in
                    // place.
                    if (this.UpdateOrderData(orderList[0]) == false)
                    {
                        _result.ErrMessage += "称重确认失败！";
                        return _result;
                    }
                    if (isConfirm==false)
                    {
                        // kitOrder sends the kitchen print only when the KitWeightConfrim setting
                        // is on.
                        this.kitOrder(orderList[0], saleItemData);
                    }
                }
            }
            else
            {
                _result.ErrMessage = string.Format("没有找到对应的菜品！");
                return _result;
            }
            return _result;
        }

        /// <summary>
        /// Like ConfirmWeight, but it also sets the price and can pick the order by billNo.
        /// </summary>
        public SQLResult<bool> ConfirmWeightAndPrice(string uuid, string tableNo, string wayNo  //捞号
            , string billNo //流水单号
            , string dishInitId, string dishNo, string operId, decimal weight, decimal price)
        {
            GLog.Instance.WriteLog(string.Format("称重确认并改价(时价菜)：桌台号[{0}],wayNo:{1}，订单号[{2}],dishInitId:{3}，品项[{4}],operId:{5},weight:{6},price:{7}",
                tableNo, wayNo, billNo, dishInitId, dishNo, operId, weight, price), GLogEnum.AddDishLog);
            SQLResult<bool> _result = new SQLResult<bool>();
            var deskData = this.GetTableByCardNo(tableNo).FirstOrDefault();
            if (deskData == null)
            {
                _result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", tableNo);
                return _result;
            }
            var orderList = deskData.OrderList;
            if (orderList == null || orderList.Count == 0)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在订单", tableNo);
                return _result;
            }
            if (orderList.Count > 1)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在拆台", tableNo);
                return _result;
            }
            SaleOrderData orderData = null;
            // A blank billNo falls back to the first order. A billNo that matches no order is
            // refused.
            if (!string.IsNullOrWhiteSpace(billNo))
            {
                orderData = orderList.FirstOrDefault(c => c.OrderNo == billNo);
            }
            else
            {
                orderData = orderList.FirstOrDefault();
            }
            if (orderData == null)
            {
                _result.ErrMessage = string.Format("桌位[{0}]不存在该订单", tableNo);
                return _result;
            }
            var saleItemData = orderData.ItemList.Where(x => x.ItemId.ToString() == dishNo && x.RowNo.ToString() == dishInitId).FirstOrDefault();
            var isKitWeightConfrimResult = new Proxy.Setting.KitchenPrint.KitchenPrintProxy().IsKitWeightConfrim;
            if (saleItemData != null && saleItemData.ItemId.ToString() == dishNo)
            {
                if (saleItemData.RowNo.ToString() == dishInitId)
                {
                    bool isConfirm = saleItemData.IsWeightConfrim;
                    if (saleItemData.Memo == "Premium")
                    {
                        _result.ErrMessage = string.Format("附加费用不需要称重！");
                        return _result;
                    }
                    if (saleItemData.IsWeightConfrim)
                    {
                        _result.ErrMessage += "不是待称重菜品不需要称重！";
                        return _result;
                    }
                    /// 这里做一个库存判断
                    var weightQuantity = weight;
                    var origQuantity = saleItemData.SaleQuantity;
                    if (weightQuantity > origQuantity)
                    {
                        var stockRs = this.IsEnoughQuantity(saleItemData.ItemData, weightQuantity - origQuantity);
                        if (!string.IsNullOrEmpty(stockRs.ErrMessage))
                        {
                            _result.ErrMessage = stockRs.ErrMessage;
                            return _result;
                        }
                    }
                    // The price is set before the amount is computed, so the amount uses the new
                    // price. Example: weight 2 at price 38 gives 76.
                    saleItemData.SalePrice = price;//更改价格
                    saleItemData.AuxState.Checked = "1";
                    saleItemData.IsWeightConfrim = true;
                    saleItemData.SaleQuantity = weight;
                    saleItemData.WeightState = SaleItemWeightStatus.已称重未确认;
                    saleItemData.SaleAmount = saleItemData.SaleQuantity * saleItemData.SalePrice;
                    saleItemData.ProgressState = saleItemData.IsWeightConfrim ? SaleItemProgressStatus.已称重 : SaleItemProgressStatus.已起叫;
                    if (this.UpdateOrderData(orderData) == false)
                    {
                        _result.ErrMessage += "称重确认失败！";
                        return _result;
                    }
                    if (isConfirm == false)
                    {
                        this.kitOrder(orderData, saleItemData);
                    }
                }
            }
            else
            {
                _result.ErrMessage = string.Format("没有找到对应的菜品！");
                return _result;
            }
            return _result;
        }

        private SQLResult<bool> IsEnoughQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            // Data starts true, and a failure from IsEnough is copied across. An exception turns
            // into Data false with the exception's message.
            SQLResult<bool> _result = new SQLResult<bool>() { Data = true };
            try
            {
                var enoughRs = m_sellOffProxy.IsEnough(_itemData, _sellQuantity);
                if (!enoughRs.Data)
                {
                    _result.Data = enoughRs.Data;
                    _result.ErrMessage = enoughRs.ErrMessage;
                    return _result;
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
                _result.Data = false;
            }
            return _result;
        }

        /// <summary>
        /// Recomputes and stores the order after an item change. It adds surcharge rows,
        /// recalculates promotions, totals SaleAmount and calls Update. Returns false on either
        /// proxy error, without a message.
        /// </summary>
        public bool UpdateOrderData(SaleOrderData saleOrderData)
        {
            // Whether a Premium row existed is recorded before AddPremium runs. Premium rows are
            // copied into ItemNewList only when none existed beforehand, so an order that already
            // had one adds nothing new here.
            bool isNoPremium = saleOrderData.ItemList.Where(x => x.Memo == "Premium").FirstOrDefault() == null;
            var premiumRs = m_saleorderproxy.AddPremium(saleOrderData);
            if (!string.IsNullOrEmpty(premiumRs.ErrMessage))
            {
                return false;
            }
            if (isNoPremium)
            {
                var premiumList = saleOrderData.ItemList.Where(x => x.Memo == "Premium");
                if (premiumList != null && premiumList.Count() > 0)
                {
                    saleOrderData.ItemNewList.AddRange(premiumList);
                }
            }
            AOP.Promotion.CalculateFace.Calculate(saleOrderData, "add");
            // The total is the sum over every item of SaleRealAmount, AttachAmount,
            // ChildAttachAmount and ChildddPriceAmount.
            saleOrderData.SaleAmount = saleOrderData.ItemList.Sum(x => x.SaleRealAmount + x.AttachAmount + x.ChildAttachAmount + x.ChildddPriceAmount);
            var updateRs = m_saleorderproxy.Update(saleOrderData, true);
            if (!string.IsNullOrEmpty(updateRs.ErrMessage))
            {
                return false;
            }
            return true;
        }

        private void kitOrder(SaleOrderData _data, SaleItemData itemDatas)
        {
            List<SaleItemData> itemDatasList = new List<SaleItemData>();
            // The state is changed only in memory after the save, which stored 已称重. The print then
            // sees 已起叫.
            itemDatas.ProgressState = SaleItemProgressStatus.已起叫;
            itemDatasList.Add(itemDatas);
            // The setting is read on a background task. Print failures and exceptions are logged
            // and never reach the caller.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var otherSettingProxy = new Proxy.Setting.OtherSetting.OtherSettingProxy("KitWeightConfrim");
                    otherSettingProxy.GetKitWeightConfrim();
                    if (otherSettingProxy.KitWeightConfrim)
                    {
                        new Proxy.Setting.KitchenPrint.KitchenPrintProxy().KitPrint(_data, itemDatasList, KitPrintType.厨打);
                    }
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("厨打失败：{0}", ex), GLogEnum.DebugLog);
                }
            });
        }

        /// <summary>
        /// Builds one page of the table list. Desks are queried, sorted and de-duplicated by
        /// DeskId, then each is flattened with its merge, lock, amount and reservation details. The
        /// whole result is logged before returning.
        /// </summary>
        public SQLResult<List<TableConditionData>> GetTablesByCondition(string uuid, string tableType, string tableState, string filterValue, int pageIndex, string billkind)
        {
            SQLResult<List<TableConditionData>> _result = new SQLResult<List<TableConditionData>>();
            try
            {
                DeskQuery query = new DeskQuery();
                query.sxid = uuid;
                // billkind "0" or "1" selects mobile_temporary_table, but only "1" sets
                // isTemporary for the page query.
                query.Action = billkind == "1" || billkind == "0" ? "mobile_temporary_table" : "mobile_table";
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.Timetype = TimeType.All;
                query.IsAttachSubcrible = "1";
                query.IsAttachOrder = "1";
                bool isTemporary = billkind == "1";
                if (!string.IsNullOrWhiteSpace(tableState))
                {
                    // tableState "1" filters 闲置 and any other non-blank value filters 占用.
                    query.State = tableState == "1" ? DeskState.闲置 : DeskState.占用;
                }
                if (!string.IsNullOrWhiteSpace(tableType))
                {
                    // tableType must be numeric. Convert.ToInt64 throws otherwise, and the catch
                    // below turns that into ErrMessage.
                    query.AreaId = Convert.ToInt64(tableType);
                }
                if (!string.IsNullOrWhiteSpace(filterValue))
                {
                    query.DeskName = filterValue;
                }
                // Pages hold 24 desks. The incoming pageIndex is 1-based and the query takes it
                // 0-based.
                int pageSize = 24;
                var _rs = m_deskProxy.SelectPage(query, pageIndex - 1, pageSize, true, isTemporary);
                var _tableLockRs = m_tableLockProxy.Select(new TableLockQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId });
                var tableList = new List<TableConditionData>();
                if (_rs.Data != null)
                {
                    // If any desk has a positive SortNo, the order is SortNo, then area, then
                    // DeskId. Otherwise it is area, then DeskName under FileNameComparer.
                    if (_rs.Data.Count(f => f.SortNo > 0) > 0)
                    {
                        _rs.Data = _rs.Data.OrderBy(f => f.SortNo).ThenBy(f => f.AreaId).ThenBy(f => f.DeskId).ToList();
                    }
                    else
                    {
                        _rs.Data = _rs.Data.OrderBy(f => f.AreaId).ThenBy(f => f.DeskName, new FileNameComparer()).ToList();
                    }
                    string mergeTableNames = "";
                    string mergeTableNos = "";
                    _rs.Data.ForEach(o =>
                    {
                        // A DeskId already listed is skipped, so only its first row after sorting
                        // is shown.
                        if (tableList.Any(c => c.tno == o.DeskId))
                        {
                            return;
                        }
                        string lockFlag = "";
                        // These strings are shared across iterations, so they are reset for each
                        // desk.
                        mergeTableNames = "";
                        mergeTableNos = "";
                        if (o.MasterDesk != null)
                        {
                            // A merged sub desk takes its names from the master found on the same
                            // page, the row with that DeskId and no MasterDesk. If the master is
                            // not on the page, both strings stay empty.
                            var masterDesk = _rs.Data.Find(c => c.DeskId == o.MasterDesk.DeskId && c.MasterDesk == null);
                            if (masterDesk != null)
                            {
                                mergeTableNames = masterDesk.OrderData != null && masterDesk.OrderData.DeskList != null && masterDesk.OrderData.DeskList.Count >= 1
                                    ? string.Join(",", masterDesk.OrderData.DeskList.Select(c => c.DeskName)) : masterDesk.DeskName;
                                mergeTableNos = masterDesk.OrderData != null && masterDesk.OrderData.DeskList != null && masterDesk.OrderData.DeskList.Count >= 1
                                    ? string.Join(",", masterDesk.OrderData.DeskList.Select(c => c.DeskId)) : masterDesk.DeskId.ToString();
                            }
                        }
                        else
                        {
                            // A desk without a master lists the desks on its own order, or its own
                            // name. Example: an order on desks A and B gives "A,B".
                            mergeTableNames = o.OrderData != null && o.OrderData.DeskList != null && o.OrderData.DeskList.Count >= 1
                                ? string.Join(",", o.OrderData.DeskList.Select(c => c.DeskName)) : o.DeskName;
                            mergeTableNos = o.OrderData != null && o.OrderData.DeskList != null && o.OrderData.DeskList.Count >= 1
                                ? string.Join(",", o.OrderData.DeskList.Select(c => c.DeskId)) : o.DeskId.ToString();
                        }
                        // A desk is marked locked when any lock row has its name and a LockedInfo
                        // with a non-zero State.
                        if (_tableLockRs.Data != null && _tableLockRs.Data.Any(c => c.DeskName == o.DeskName && c.LockedInfo != null && c.LockedInfo.State != 0))
                        {
                            lockFlag = "[锁]";
                        }
                        TableConditionData tableData = new TableConditionData() { wayNo = "", wayName = "" };
                        tableData.billno = o.OrderData?.OrderNo ?? "";
                        tableData.tno = o.DeskId;
                        tableData.tablename = lockFlag + o.DeskName;
                        tableData.typeno = o.AreaId;
                        tableData.typename = o.AreaName;
                        tableData.state = o.UseState == DeskState.闲置 ? "1" : "2";
                        tableData.forpeople = o.SeatCount;
                        tableData.people = o.SeatCount;
                        // A master or standalone desk shows SaleMoney. A merged sub desk shows the
                        // SaleAmount of the first row with its DeskId that carries an order, and 0
                        // when there is none.
                        tableData.amount = o.MasterDesk == null
                            ? o.SaleMoney
                            : (_rs.Data.Any(c => c.DeskId == o.DeskId && c.OrderData != null)
                                ? _rs.Data.Find(c => c.DeskId == o.DeskId && c.OrderData != null).OrderData.SaleAmount
                                : 0m);
                        // The open time is the lock time, with 1970-1-1 when there is none.
                        tableData.opentime = o.LockedInfo != null && !string.IsNullOrWhiteSpace(o.LockedInfo.LockedTime) ? Convert.ToDateTime(o.LockedInfo.LockedTime) : Convert.ToDateTime("1970-1-1");
                        tableData.memo = string.Empty;
                        tableData.isPrePay = o.UseState == DeskState.暂结;
                        // Reservation names longer than five characters are cut. Example:
                        // "ABCDEFG" shows as "ABCDE...".
                        tableData.reservePerson = o.DeskSubdata != null && !string.IsNullOrWhiteSpace(o.DeskSubdata.SubCustomer)
                            ? (o.DeskSubdata.SubCustomer.Length > 5 ? o.DeskSubdata.SubCustomer.Substring(0, 5) + "..." : o.DeskSubdata.SubCustomer)
                            : "";
                        tableData.reserveNo = o.DeskSubdata?.DeskSubId.ToString() ?? "";
                        tableData.reserveTime = o.DeskSubdata?.SubTime.ToString("HH:mm") ?? "";
                        // isMerge is 1 when the desk's order spans more than one desk or the desk
                        // has a master. mergeInfo marks the first case 主桌 and the second with 并
                        // followed by the master's name.
                        tableData.isMerge = (o.OrderData == null || o.OrderData.DeskList == null || o.OrderData.DeskList.Count <= 1) && o.MasterDesk == null ? 0 : 1;
                        tableData.mergeInfo = o.OrderData != null && o.OrderData.DeskList != null && o.OrderData.DeskList.Count > 1
                            ? "主桌"
                            : (o.MasterDesk != null ? "并" + o.MasterDesk.DeskName : "");
                        tableData.mergeTableNames = mergeTableNames;
                        tableData.mergeTableNos = mergeTableNos;
                        tableList.Add(tableData);
                    });
                }
                // Tag counts the page rows before de-duplication, so it can exceed the number of
                // tables returned.
                _result.Tag = _rs.Data.Count;
                _result.Data = tableList;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "获取对应条件下的餐桌信息出错了" + ex.ToString();
            }
            // The whole result is serialized into the web-service log, on success and on error
            // alike.
            GLog.Instance.WriteLog("获取对应条件下的餐桌信息:[" + JsonConvert.SerializeObject(_result) + "]", GLogEnum.WebServiceLog);
            return _result;
        }

        public SQLResult<object> GetTableInfoByNo(string uuid, string tableno)
        {
            SQLResult<object> _result = new SQLResult<object>();
            try
            {
                // Only the first desk returned is projected. Unlike the list, people here is
                // ConsumerCount rather than SeatCount. No desk leaves Data null with no error.
                var deskRs = m_deskProxy.GetTableByDeskId(tableno, uuid, false, "1", "1", false);
                if (deskRs.Data != null && deskRs.Data.Count > 0)
                {
                    _result.Data = deskRs.Data.Select(o => new
                    {
                        wayNo = "",
                        wayName = "",
                        tno = o.DeskId,
                        tablename = o.DeskName,
                        typeno = o.AreaId,
                        typename = o.AreaName,
                        state = o.UseState == DeskState.闲置 ? "1" : "2",
                        forpeople = o.SeatCount,
                        people = o.ConsumerCount,
                        amount = o.SaleMoney,
                        opentime = o.LockedInfo != null && !string.IsNullOrWhiteSpace(o.LockedInfo.LockedTime) ? Convert.ToDateTime(o.LockedInfo.LockedTime) : Convert.ToDateTime("1970-1-1"),
                        memo = string.Empty,
                        isPrePay = o.UseState == DeskState.暂结,
                        reservePerson = o.DeskSubdata != null && !string.IsNullOrWhiteSpace(o.DeskSubdata.SubCustomer)
                            ? (o.DeskSubdata.SubCustomer.Length > 5 ? o.DeskSubdata.SubCustomer.Substring(0, 5) + "..." : o.DeskSubdata.SubCustomer)
                            : "",
                        reserveNo = o.DeskSubdata?.DeskSubId.ToString() ?? "",
                        reserveTime = o.DeskSubdata?.SubTime.ToString("HH:mm") ?? ""
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "获取餐桌信息出错了" + ex.ToString();
            }
            return _result;
        }

        public SQLResult<string> GetTableStateByNo(string uuid, string tableno)
        {
            SQLResult<string> _result = new SQLResult<string>();
            try
            {
                // Returns "200" when the desk has no orders, or when it is 暂结 and holds a
                // temporary order; && binds tighter than ||. Any other case returns "201".
                // Example: a 暂结 desk with only regular orders gives "201". No desk leaves Data
                // null.
                var deskRs = m_deskProxy.GetTableByDeskId(tableno, uuid, false, "1", "0", false);
                if (deskRs.Data != null && deskRs.Data.Any())
                {
                    var desk = deskRs.Data.FirstOrDefault();
                    if (desk.OrderList.Count() == 0
                        || desk.UseState == DeskState.暂结 && desk.OrderList.Any(c => c.IsTemporary))
                    {
                        _result.Data = "200";
                    }
                    else
                    {
                        _result.Data = "201";
                    }
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "获取餐桌信息出错了" + ex.ToString();
            }
            return _result;
        }
    }
}
