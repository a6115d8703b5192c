/*
 * Creates, locks, refreshes and updates sale orders, mostly by building a new SaleOrderDao for
 * each call and passing its SQLResult back, copying ErrMessage upward when a lookup fails. New
 * orders are built by CreateInitOrder or CreateInitOrderByOrderNo, which set an id and number and
 * then hand the same object to CreateInitOrderBase to stamp tenant, branch, work-time and operator
 * defaults onto it. Locking goes through GetLocked, which turns an active lock row into a message
 * in Tag, and Locked refuses to take a lock while that message is present. The return paths run a
 * source-specific step chosen by FromType before saving, and progress updates also notify
 * DishOutProxy.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// 重新提取订单，用于不同POS数据合并时。
        /// 检查本地单据是否最新，最新则用本地内存数据，否则从数据库读取数据。
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ReTakeOrder(SaleOrderData saleOrderData)
        {
            SQLResult<SaleOrderData> sr = new SQLResult<SaleOrderData>();
            SaleOrderDao dao = new SaleOrderDao();
            // The stored update time is the freshness marker for the order. An empty value
            // combined with an offline record for the trimmed order number is treated as an
            // already-settled order and returned as an error.
            SQLResult<string> rsDao = dao.GetUpdatetime(saleOrderData.OrderNo);
            if (!string.IsNullOrEmpty(rsDao.ErrMessage))
            {
                sr.ErrMessage = rsDao.ErrMessage;
                return sr;
            }
            if (string.IsNullOrEmpty(rsDao.Data) && dao.ExistOffline(saleOrderData.OrderNo.Trim()).Data)
            {
                sr.ErrMessage = (string.Format("订单[{0}]已结账", saleOrderData.OrderNo));
                return sr;
            }
            DateTime localDateTime;
            DateTime dbDateTime;
            // TryParse leaves DateTime.MinValue on failure, so two unparsable times compare as
            // equal and the caller's copy is kept.
            DateTime.TryParse(saleOrderData.UpdateTime, out localDateTime);
            DateTime.TryParse(rsDao.Data, out dbDateTime);
            // Tag tells the caller which copy came back. "0" means the in-memory order passed in
            // is returned unchanged, and "1" means it was reloaded. For example, a local time of
            // 12:00:00 against a stored 12:00:05 takes the reload branch.
            if (localDateTime.CompareTo(dbDateTime) == 0)
            {
                sr.Data = saleOrderData;
                sr.Tag = "0";
            }
            else 
            {
                // sr is replaced by the reload result, so any ErrMessage from SelectSaleOrderData
                // reaches the caller. Tag is set to "1" even in that case.
                sr = SelectSaleOrderData(saleOrderData.OrderNo);
                sr.Tag = "1";
            }
            return sr;
        }

        public SQLResult<string> GetTakeNo(string orderNo)
        {
            SQLResult<string> sr = new SaleOrderDao().GetTakeNo(orderNo);
            return sr;
        }
        /// <summary>
        /// 锁住或解锁订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="locked"></param>
        /// <returns></returns>
        public SQLResult<bool> Locked(string orderNo, bool locked)
        {
            SaleOrderDao dao = new SaleOrderDao();
            SQLResult<bool> result = new SQLResult<bool>();
            // The current lock state is read first so that an existing lock can block a new one.
            SQLResult<OrderLockedData> lockedDataResult = GetLocked(orderNo);
            if (!string.IsNullOrEmpty(lockedDataResult.ErrMessage))
            {
                result.ErrMessage = lockedDataResult.ErrMessage;
                return result;
            }
            // Only taking a lock is blocked. Unlocking (locked false) goes ahead even when another
            // operator holds the lock. GetLocked also fills Tag when the current operator holds
            // the lock, so locking an order a second time fails as well.
            if (locked && lockedDataResult.Tag != null)
            {
                result.ErrMessage = lockedDataResult.Tag.ToString();
                return result;
            }
            // From here result is whatever the dao returns, success or error.
            result = dao.Locked(orderNo, locked);
            // The shared cache flag is set after every lock or unlock attempt that reaches the
            // dao, whatever its outcome.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        /// <summary>
        /// 获取订单的加锁信息
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public SQLResult<OrderLockedData> GetLocked(string orderNo)
        {
            SaleOrderDao dao = new SaleOrderDao();
            SQLResult<OrderLockedData> result = new SQLResult<OrderLockedData>();
            SQLResult<OrderLockedData> sqlResult = dao.SelectLockedData(orderNo);
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                result.ErrMessage = sqlResult.ErrMessage;
                return result;
            }
            // Data is returned whether or not a lock is active, so callers can read the lock row
            // even when Tag is null.
            result.Data = sqlResult.Data;
            OrderLockedData lockedData = sqlResult.Data;
            // A lock counts as active only when the trimmed State is "1". No row or any other
            // state leaves Tag null, and Locked reads that as unlocked.
            if (lockedData != null && lockedData.State.Trim() == "1")
            {
                // The message depends on who holds the lock. A different operator code asks the
                // user to talk to that holder, and the current operator's own lock asks them to
                // unlock first.
                if (lockedData.OperCode != SysEnvironment.LoginData.OperatorData.UserCode)
                {
                    result.Tag = string.Format("订单[{0}]已被[{1}]于[{2}]加锁，请沟通后进行解锁\n同时操作可能引起数据异常！", orderNo, lockedData.OperCode, lockedData.LockedTime);
                }
                else
                {
                    result.Tag = string.Format("订单[{0}]已于[{1}]加锁，请先解锁后再操作", orderNo, lockedData.LockedTime);
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// 清理订单锁
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CleanLocked()
        {
            SaleOrderDao dao = new SaleOrderDao();
            SQLResult<bool> result = new SQLResult<bool>();
            return dao.CleanLocked();
        }

        public SQLResult<SaleOrderData> Chargeback(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            return result;
        }

        public SQLResult<SaleOrderData> CreateInitOrder(SaleOrderData _order = null, string _prefix = null)
        {
            if (_order == null)
            {
                _order = new SaleOrderData();
            }
            // sr.Data refers to the same _order instance, so every change below, including those
            // made inside CreateInitOrderBase, shows up in the returned data.
            SQLResult<SaleOrderData> sr = new SQLResult<SaleOrderData>() { Data = _order };
            SaleOrderProxy proxy = new SaleOrderProxy();
            // If no next number can be obtained, the method returns before any field of the order
            // is changed.
            SQLResult<string> newOrderNoResult = proxy.SelectNextOrderNo();
            if (!String.IsNullOrEmpty(newOrderNoResult.ErrMessage))
            {
                sr.ErrMessage = newOrderNoResult.ErrMessage;
                return sr;
            }

            _order.AuxData.Action = "new";
            _order.OrderId = Guid.NewGuid().ToString("N");
            // The prefix is simply prepended. A null prefix adds nothing, so "0012" stays "0012",
            // while "FF" gives "FF0012".
            _order.OrderNo = _prefix + newOrderNoResult.Data;

            // The "FF" prefix alone marks the order as a consignment sale and starts it in the
            // vipConfirmAmount state.
            if (_prefix != null && _prefix == "FF")
            {
                _order.FromType = OrderFromType.ConsignmentSale;
                _order.State = OrderState.vipConfirmAmount;
            }

            // CreateInitOrderBase changes _order in place, so only its error message needs copying
            // here.
            SQLResult<SaleOrderData> result = CreateInitOrderBase(_order);
            if (!String.IsNullOrEmpty(result.ErrMessage))
            {
                sr.ErrMessage = result.ErrMessage;
                return sr;
            }

            return sr;
        }

        public SQLResult<SaleOrderData> CreateInitOrderByOrderNo(string orderNo, string _prefix = null)
        {
            SQLResult<SaleOrderData> sr = new SQLResult<SaleOrderData>();
            // With no number given, the method falls back to generating a new one through
            // CreateInitOrder.
            if (string.IsNullOrEmpty(orderNo))
            {
                return CreateInitOrder(null, _prefix);
            }
            sr = SelectByOrderNo(orderNo, true);
            // An order already stored under this number is returned as found rather than
            // recreated.
            if (sr.Data != null)
            {
                return sr;
            }
            // In this branch the given number, plus any prefix, becomes the order number. Unlike
            // CreateInitOrder, an "FF" prefix does not change FromType or State here.
            SaleOrderData _order = new SaleOrderData();
            _order.AuxData.Action = "new";
            _order.OrderId = Guid.NewGuid().ToString("N");
            _order.OrderNo = _prefix + orderNo;

            SQLResult<SaleOrderData> result = CreateInitOrderBase(_order);
            if (!String.IsNullOrEmpty(result.ErrMessage))
            {
                sr.ErrMessage = result.ErrMessage;
                return sr;
            }

            // When CreateInitOrderBase succeeds, sr carries the newly built order.
            sr.Data = result.Data;
            return sr;
        }

        public SQLResult<SaleOrderData> CreateInitOrderBase(SaleOrderData _order)
        {
            SQLResult<SaleOrderData> sr = new SQLResult<SaleOrderData>();
            try
            {
                //写入默认数据
                _order.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _order.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                _order.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _order.BillDate = SysEnvironment.WorkTime;
                _order.TimeSegment = SysEnvironment.WorkTimeSegment;
                // Any salesperson already on the order is replaced with an empty SaleManData.
                _order.SaleManData = new SaleManData();

                // An operator supplied by the caller is kept only if it exists and has a positive
                // UserId. Otherwise the logged-in operator is used.
                if (_order.OperatorData == null || _order.OperatorData.UserId <= 0)
                {
                    _order.OperatorData = SysEnvironment.LoginData.OperatorData;
                }

                _order.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // This UpdateTime string is the value that ReTakeOrder later parses when it
                // compares the local copy with the stored one.
                _order.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Card-number flows take the bill number from OrderNo, so callers must set OrderNo
                // before calling this method.
                if (_order.SaleCardNoFlows != null && _order.SaleCardNoFlows.Count > 0)
                {
                    foreach (SaleCardNoFlow flow in _order.SaleCardNoFlows)
                    {
                        flow.BillNo = _order.OrderNo;
                    }
                }
                sr.Data = _order;

            }
            catch (Exception ex)
            {
                // Any exception is turned into ErrMessage and Data is left unset, so callers check
                // ErrMessage rather than catching.
                sr.ErrMessage = string.Format("error from SaleOrderProxy.CreateInitOrderBase(),原因:{0}", ex.Message);
            }
            return sr;
        }

        public SQLResult<SaleItemData> CreateSaleItem(SaleOrderData _saleOrderData, ItemData _itemData, decimal qty = 1)
        {
            SaleItemData _saleItemData = SaleOrderTool.CreateSaleItemData(_itemData, qty);
            // The original price is taken from the item's retail price, overriding whatever
            // CreateSaleItemData set.
            _saleItemData.OriginalPrice = _itemData.PriceData.RetailPrice;

            return new SQLResult<SaleItemData>() { Data = _saleItemData };
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public SQLResult<SaleItemData> UpdateItemProgressState(SaleItemData _saleItemData)
        {
            SaleOrderDao dao = new SaleOrderDao();
            return dao.UpdateItemProgressState(_saleItemData);
        }

        /// <summary>
        /// 更新销售单销售项状态
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <param name="_srcState"></param>
        /// <param name="_newState"></param>
        /// <returns></returns>
        public SQLResult<SaleItemData> UpdateItemListProgressState(string _orderNo, SaleItemProgressStatus _srcState, SaleItemProgressStatus _newState)
        {
            SaleOrderDao dao = new SaleOrderDao();
            return dao.UpdateItemListProgressState(_orderNo, _srcState, _newState);
        }

        public SQLResult<SaleItemData> UpdateItemListWeightState(string _orderNo, SaleItemWeightStatus _srcState, SaleItemWeightStatus _newState)
        {
            SaleOrderDao dao = new SaleOrderDao();
            return dao.UpdateItemListWeightState(_orderNo, _srcState, _newState);
        }

        /// <summary>
        /// 更新订单数据的进度状态
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_whereState"></param>
        /// <param name="_rowNoList"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> UpdateOrderProgressState(SaleOrderData _saleOrderData, SaleItemProgressStatus _whereState, List<int> _rowNoList = null)
        {
            SaleOrderDao dao = new SaleOrderDao();
            // The stored progress is updated first, then the dish-out side is notified with the
            // order's ProgressState and its full ItemList. Only the dao result is returned, and
            // the notification runs even if that update failed.
            SQLResult<SaleOrderData> rs = dao.UpdateOrderProgressState(_saleOrderData, _whereState, _rowNoList);
            // 触发出品
            DishOutProxy dishProxy = new DishOutProxy();
            dishProxy.UpdateOrderProgressState(_saleOrderData, _saleOrderData.ProgressState, _saleOrderData.ItemList);
            return rs;

        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> UpdateState(SaleOrderData _saleOrderData)
        {
            SaleOrderDao dao = new SaleOrderDao();
            return dao.UpdateState(_saleOrderData);
        }

        /// <summary>
        /// 更新流水单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> UpdateFlowNo(SaleOrderData _saleOrderData)
        {
            SaleOrderDao dao = new SaleOrderDao();
            return dao.UpdateFlowNo(_saleOrderData);
        }

        /// <summary>
        /// 更新会员
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> UpdateMemberId(SaleOrderData _saleOrderData)
        {
            SaleOrderDao dao = new SaleOrderDao();
            return dao.UpdateMemberId(_saleOrderData);
        }

        /// <summary>
        /// 销售项附加属性加价重新算到销售单里
        /// </summary>
        /// <param name="saleItemDatas"></param>
        /// <returns></returns>
        public SQLResult<List<SaleItemData>> UpdateAttachpropertyjsonAndSaleMoney(List<SaleItemData> saleItemDatas, SaleOrderData order = null)
        {
            SaleOrderDao dao = new SaleOrderDao();
            if (order != null)
            {
                // SaleAmount is recomputed from every item in order.ItemList, not only from
                // saleItemDatas. An item with SaleRealAmount 20, AttachAmount 3, ChildAttachAmount
                // 1 and ChildddPriceAmount 0 adds 24, so two such items give 48.
                order.SaleAmount = order.ItemList.Sum(x => x.SaleRealAmount + x.AttachAmount+x.ChildAttachAmount+x.ChildddPriceAmount);
            }
            return dao.UpdateAttachpropertyjsonAndSaleMoney(saleItemDatas, order);
        }

        /// <summary>
        /// 添加销售项
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> AddItems(SaleOrderData _saleOrderData)
        {
            SaleOrderDao dao = new SaleOrderDao();
            // Whether the order already exists decides between inserting the whole order and
            // appending items to it.
            var exists = this.Exist(_saleOrderData.OrderNo).Data;
            if (!exists)
            {
                return dao.Insert(_saleOrderData, null, true, false);
            }
            else
            {
                bool hasMemberPrice = false;
                // The flag is true when at least one item uses the MemberPrice discount type, and
                // it is passed on to dao.AddItems.
                if (_saleOrderData.ItemList.Count(f => f.DiscountType == DiscountType.MemberPrice) > 0)
                {
                    hasMemberPrice = true;
                }
                return dao.AddItems(_saleOrderData, true, true, hasMemberPrice, false);
            }

        }

        /// <summary>
        /// 转菜功能
        /// </summary>
        /// <param name="_fromOrder"></param>
        /// <param name="_toOrder"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> TransferOrderItems(SaleOrderData _fromOrder, SaleOrderData _toOrder)
        {
            SaleOrderDao dao = new SaleOrderDao();
            return dao.TransferOrderItems(_fromOrder, _toOrder);
        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ReturnOrder(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            // Only Scan, MeiTuan and ELM orders have a source-specific return step. Any other
            // FromType leaves result without an error and goes straight to the local update.
            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    result = ReturnOrder_Scan(_saleOrderData);
                    break;
                case OrderFromType.MeiTuan:
                    result = ReturnOrder_MeiTuan(_saleOrderData);
                    break;
                case OrderFromType.ELM:
                    result = ReturnOrder_ELM(_saleOrderData);
                    break;
            }

            // The local return is saved only if the source-specific step reported no error.
            // Otherwise that step's result is returned and the stored order is left as it was.
            if (string.IsNullOrEmpty(result.ErrMessage))
            {
                //更新销售单
                SaleOrderDao dao = new SaleOrderDao();
                result = dao.ReturnOrder(_saleOrderData);
            }

            return result;
        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ReturnOrderItems(SaleOrderData saleOrderData)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            if (saleOrderData.ItemList != null && saleOrderData.ItemList.Any())
            {
                // All changes below are made to tempOrder, the value produced by Serial.Copy, and
                // that object is what gets logged and saved.
                SaleOrderData tempOrder = Microsoft.Common.Serial.Copy(saleOrderData) as SaleOrderData;
                //退菜
                foreach (SaleItemData item in tempOrder.ItemList)
                {
                    // Every item is fully returned. For example, 3 sold becomes ReturnSaleQty 3
                    // and SaleQuantity 0, with the item marked Delete.
                    item.ReturnSaleQty = item.SaleQuantity;
                    item.SaleQuantity = 0;
                    item.ProgressState = SaleItemProgressStatus.Delete;

                    if (item.ChildItems != null && item.ChildItems.Any())
                    {
                        foreach (SaleItemData child in item.ChildItems)
                        {
                            child.ReturnSaleQty = child.SaleQuantity;
                            child.SaleQuantity = 0;
                            child.ProgressState = SaleItemProgressStatus.Delete;

                            // Child amounts are zeroed directly, and the parent's amounts are
                            // recalculated only after the child loop.
                            child.OriginalAmount = 0;
                            child.SaleAmount = 0;
                        }
                    }

                    SaleOrderTool.CalculateItemDefaultAmount(item);
                    UpdateSaleFlow(item);
                }

                //记录日志
                SaveReturnItemLog(tempOrder, tempOrder.ItemList, tempOrder.ReturnReason);

                // With every item returned, the order's quantity and sale amount drop to zero
                // before saving.
                tempOrder.ItemSaleQty = 0;
                tempOrder.SaleAmount = 0;
                ReferParameter param = new ReferParameter();
                param.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
                param.WorkTime = DateTime.Now.ToString("HH:mm:ss");
                // When ItemList is null or empty, nothing is saved and the empty result, with no
                // Data and no error, is returned.
                sqlResult = UpdateSaleOrderData(tempOrder);
            }
            return sqlResult;
        }

        /// <summary>
        /// 计算指定类型附加属性的金额
        /// </summary>
        /// <param name="attachPropertyItemList"></param>
        /// <param name="saleQuantity"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public decimal CalculateFavAndIngredientAmount(List<AttachPropertyItemData> attachPropertyItemList, decimal saleQuantity, string type)
        {
            decimal amount = new decimal();
            // Only entries whose PropertyCode matches type are summed, and an empty list yields 0.
            foreach (AttachPropertyItemData item in attachPropertyItemList)
            {
                if (item.PropertyCode == type)
                {
                    // When IsItemNumEqual is true, the add-on price also scales with the sold
                    // quantity. With Price 2, Quantity 1 and saleQuantity 3 the entry adds 6, and
                    // when it is false the same entry adds 2.
                    if (!item.IsItemNumEqual)
                    {
                        amount += item.Price * item.Quantity;
                    }
                    else
                    {
                        amount += item.Price * item.Quantity * saleQuantity;
                    }
                }
            }
            return amount;
        }
    }
}
