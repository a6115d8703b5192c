/*
 * Adjusts sale orders after premiums, discounts and free-item rewards, and rebuilds sale orders
 * from stored offline orders. The item-level methods change a line, save it through
 * UpdateSaleFlow, rerun UpdatePremium to refresh the rows whose Memo is "Premium" or
 * "PremiumItem", recompute the order's SaleAmount and then save the order through
 * UpdateSaleOrderData. UpdatePremium keeps refreshed premium rows on their existing row identities
 * by matching them against copies taken before PremiumProxy.AddPremium runs. The offline part asks
 * OfflineOrderProxy for offline orders and converts them into SaleOrderData.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// Refreshes the order's premium rows and saves each one. If an exception is thrown, it is
        /// logged and its message goes into ErrMessage. The result then holds the input order, or
        /// whatever AddPremium returned if that call had already finished.
        /// </summary>
        public SQLResult<SaleOrderData> UpdatePremium(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> rs = new SQLResult<SaleOrderData>
            {
                Data = _saleOrderData
            };
            try
            {
                // Stays null when the order had no premium rows before the refresh. Later matching
                // is then skipped, so refreshed rows keep the ids AddPremium gave them.
                List<SaleItemData> saleitem = null;
                if (_saleOrderData.ItemList != null)
                {
                    bool hasPremium = _saleOrderData.ItemList.ToList().Exists(f => f.Memo == "Premium");
                    bool hasPremiumItem = _saleOrderData.ItemList.ToList().Exists(f => f.Memo == "PremiumItem");
                    if (hasPremium || hasPremiumItem)
                    {
                        // Copies of the premium rows taken before AddPremium runs. Their
                        // SaleItemId, row numbers and discount settings are copied back onto the
                        // refreshed rows below.
                        saleitem = Microsoft.Common.Serial.Copy(_saleOrderData.ItemList.ToList().Where(f => f.Memo == "Premium" || f.Memo == "PremiumItem").ToList()) as List<SaleItemData>;
                    }
                }
                Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Premium.PremiumProxy premiumProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Premium.PremiumProxy();
                rs = premiumProxy.AddPremium(_saleOrderData);

                // The list is read again after AddPremium, so the loop works on the rows that
                // exist after the refresh.
                List<SaleItemData> lstSaleItem = _saleOrderData.ItemList.ToList().Where(f => f.Memo == "Premium" || f.Memo == "PremiumItem").ToList();
                if (lstSaleItem != null && lstSaleItem.Count > 0)
                {
                    foreach (SaleItemData item in lstSaleItem)
                    {
                        if (saleitem != null && saleitem.Count > 0)
                        {
                            // An earlier row counts as the same premium only when ItemId, ItemName
                            // and DiscountType all match.
                            var sameItems = saleitem.Where(w => w.ItemId == item.ItemId && w.ItemName == item.ItemName && w.DiscountType == item.DiscountType).ToList();


                            // The default match is the first earlier row that matches.
                            SaleItemData citem = sameItems.Where(w => w.DiscountType == item.DiscountType).FirstOrDefault();
                            if (item.SaleItemId > 0)
                            {
                                // A row that already has an id is matched only to the earlier row
                                // with that same id. If there is none, citem is null and the row
                                // keeps its own numbers.
                                citem = sameItems.Where(w => w.DiscountType == item.DiscountType && w.SaleItemId == item.SaleItemId).FirstOrDefault();
                            }
                            else
                            {
                                // A new row (id 0) takes over the first match. Every other
                                // matching earlier row with a different id is passed to
                                // DeleteSaleFlow. For example, earlier matches with ids 7 and 9
                                // keep 7 and delete 9.
                                foreach (SaleItemData newitem in sameItems)
                                {
                                    if (citem.SaleItemId != newitem.SaleItemId)
                                    {
                                        DeleteSaleFlow(newitem);
                                    }
                                }
                            }

                            // The refreshed row inherits the old row's ids, row numbers, order
                            // number and discount, so UpdateSaleFlow writes to that row rather
                            // than adding a new one.
                            if (citem != null)
                            {
                                item.SaleItemId = citem.SaleItemId;
                                item.RowNo = citem.RowNo;
                                item.ServerRowNo = citem.ServerRowNo;
                                item.OrderNo = citem.OrderNo;
                                item.DiscountType = citem.DiscountType;
                                item.DiscountRate = citem.DiscountRate;
                            }
                        }
                        //重新计算单位的金额
                        SaleOrderTool.CalculateItemDefaultAmount(item);
                        UpdateSaleFlow(item);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("更新附加费异常:{0}", ex.Message), GLogEnum.Error);
                rs.ErrMessage = ex.Message;
            }
            return rs;
        }

        /// <summary>
        /// Only ScanOrder orders get a result from a handler. OffLine and PreOrder do nothing.
        /// Other types call Update but drop its result, so the caller gets the fresh, empty result.
        /// </summary>
        public SQLResult<SaleOrderData> DiscountOrder(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            switch (_saleOrderData.FromType)
            {
                case OrderFromType.ScanOrder:
                    result = DiscountOrder_Scan(_saleOrderData);
                    break;
                case OrderFromType.OffLine:
                    break;
                case OrderFromType.PreOrder:
                    break;
                default:
                    Update(_saleOrderData, true);
                    break;
            }
            return result;
        }

        /// <summary>
        /// For ordinary orders, the item is saved before premiums are refreshed. The order total is
        /// computed after both, so it reflects the refreshed premium rows.
        /// </summary>
        public SQLResult<SaleOrderData> DiscountItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> s = new SQLResult<SaleOrderData>();
            try
            {
                switch (_saleOrderData.FromType)
                {
                    case OrderFromType.ScanOrder:
                        s = DiscountItem_Scan(_saleOrderData, _saleItemData);
                        break;
                    case OrderFromType.OffLine:
                        break;
                    case OrderFromType.PreOrder:
                        break;
                    default:
                        UpdateSaleFlow(_saleItemData);
                        UpdatePremium(_saleOrderData);
                        _saleOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(_saleOrderData);
                        s = UpdateSaleOrderData(_saleOrderData);
                        break;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("单品折扣异常:{0}", ex.Message), GLogEnum.Error);
                s.ErrMessage = ex.Message;
            }
            return s;
        }

        /// <summary>
        /// Marks a quantity of a line as a free gift (DiscountType.Present at price zero). If the
        /// quantity equals the whole line, the line changes in place. Otherwise the line is split
        /// into a paid part and a free copy. No exception is caught here, so failures reach the
        /// caller.
        /// </summary>
        public SQLResult<SaleOrderData> RewardItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData, decimal _rewardQuantity = 1)
        {
            SQLResult<SaleOrderData> r = new SQLResult<SaleOrderData>();
            SaleOrderDao dao = new SaleOrderDao();
            if (_rewardQuantity == _saleItemData.SaleQuantity)
            {
                string oldamount = _saleItemData.OriginalAmount.ToString("0.##");
                _saleItemData.DiscountType = DiscountType.Present;
                _saleItemData.SalePrice = decimal.Zero;
                _saleItemData.SaleAmount = SaleOrderTool.CalculatItemSaleAmount(_saleItemData);
            }
            else
            {
                // The copy is taken before the original's children are rescaled below, so both
                // sets of child quantities start from the same values.
                SaleItemData _newSaleItemData = Microsoft.Common.Serial.Copy(_saleItemData) as SaleItemData;
                if (_newSaleItemData.ChildItems != null && _newSaleItemData.ChildItems.Count > 0)
                {
                    _newSaleItemData.ChildItems.ForEach(citem =>
                    {
                        citem.SaleItemId = 0;
                        citem.RowNo = 0;
                        citem.ParentNo = _newSaleItemData.RowNo;
                        citem.ServerRowNo = 0;
                        citem.ReturnSaleQty = decimal.Zero;
                        // A child's quantity per parent unit is multiplied by the reward quantity.
                        // For a parent of 3 with a child of 6 and a reward of 1, the free copy's
                        // child gets 6 / 3 * 1 = 2.
                        citem.SaleQuantity = (citem.SaleQuantity / _newSaleItemData.SaleQuantity) * _rewardQuantity;
                        citem.DiscountType = DiscountType.Present;
                        citem.AttachPropertyItemList = citem.AttachPropertyItemList != null && citem.AttachPropertyItemList.Any() ? citem.AttachPropertyItemList.FindAll(c => c.IsItemNumEqual) : new List<AttachPropertyItemData>();
                    });
                }

                if (_saleItemData.ChildItems != null && _saleItemData.ChildItems.Count > 0)
                {
                    _saleItemData.ChildItems.ForEach(citem =>
                    {
                        // The paid line keeps the rest. In the same example the child becomes 6 /
                        // 3 * (3 - 1) = 4.
                        citem.SaleQuantity = (citem.SaleQuantity / _saleItemData.SaleQuantity) * (_saleItemData.SaleQuantity - _rewardQuantity);
                    });
                }
                string oldamout = _saleItemData.OriginalAmount.ToString("0.##");
                _saleItemData.SaleQuantity = _saleItemData.SaleQuantity - _rewardQuantity;
                SaleOrderTool.CalculateItemDefaultAmount(_saleItemData);


                _newSaleItemData.SaleQuantity = _rewardQuantity;

                _newSaleItemData.DiscountType = DiscountType.Present;
                _newSaleItemData.SalePrice = decimal.Zero;
                _newSaleItemData.SaleItemId = 0;
                _newSaleItemData.ReturnSaleQty = decimal.Zero;
                // On the free copy, only attach properties with IsItemNumEqual set are kept.
                if (_newSaleItemData.AttachPropertyItemList != null && _newSaleItemData.AttachPropertyItemList.Any())
                {
                    _newSaleItemData.AttachPropertyItemList = _newSaleItemData.AttachPropertyItemList.FindAll(c => c.IsItemNumEqual);
                }
                SaleOrderTool.CalculateItemDefaultAmount(_newSaleItemData);

                // New numbers are the current maximum plus one, found before the copy is added to
                // the list. Existing RowNo values 1, 2 and 5 give 6.
                _newSaleItemData.RowNo = _saleOrderData.ItemList.Select(f => f.RowNo).Max() + 1;
                _newSaleItemData.RowIndex = _saleOrderData.ItemList.Select(f => f.RowIndex).Max() + 1;
                _newSaleItemData.ServerRowNo = _saleOrderData.ItemList.Select(f => f.ServerRowNo).Max() + 1;
                _saleOrderData.ItemList.Add(_newSaleItemData);
                // The new free row is saved directly through the DAO. The remaining paid line is
                // saved by UpdateSaleFlow below.
                dao.UpdateSaleFlow(_newSaleItemData, null, false);
            }
            UpdateSaleFlow(_saleItemData);
            UpdatePremium(_saleOrderData);
            _saleOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(_saleOrderData);
            return UpdateSaleOrderData(_saleOrderData);
        }

        /// <summary>
        /// Puts the line back to full price: no discount reason or type, rate 100 and SalePrice
        /// equal to OriginalPrice. Only this row changes. A row split off by RewardItem is not
        /// merged back.
        /// </summary>
        public SQLResult<SaleOrderData> CancelRewardItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> s = new SQLResult<SaleOrderData>();
            _saleItemData.DiscountReason = DiscountReason.None;
            _saleItemData.DiscountType = DiscountType.None;
            _saleItemData.DiscountRate = 100;
            _saleItemData.SalePrice = _saleItemData.OriginalPrice;
            _saleItemData.SaleAmount = SaleOrderTool.CalculatItemSaleAmount(_saleItemData);
            UpdateSaleFlow(_saleItemData);
            UpdatePremium(_saleOrderData);
            _saleOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(_saleOrderData);
            return UpdateSaleOrderData(_saleOrderData);
        }

        /// <summary>
        /// Always returns the same order object, even when a step fails. Errors are only logged, so
        /// callers cannot tell a failed refresh from a successful one.
        /// </summary>
        public SaleOrderData RefreshOrder(SaleOrderData _orderData)
        {
            SQLResult<SaleOrderData> s = new SQLResult<SaleOrderData>();
            SaleOrderProxy proxy = new SaleOrderProxy();
            try
            {
                s = proxy.AddPremium(_orderData);
                if (!string.IsNullOrEmpty(s.ErrMessage))
                {
                    GLog.Instance.WriteLog(s.ErrMessage, GLogEnum.Error);
                    // Leaving here skips both the total recalculation and the save.
                    return _orderData;
                }
                // The total is rebuilt from every line as SaleRealAmount + AttachAmount +
                // ChildAttachAmount + ChildddPriceAmount.
                _orderData.SaleAmount = decimal.Zero;
                foreach (SaleItemData item in _orderData.ItemList)
                {
                    _orderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                }
                s = proxy.Update(_orderData, true);
                if (!string.IsNullOrEmpty(s.ErrMessage))
                {
                    GLog.Instance.WriteLog(s.ErrMessage, GLogEnum.Error);
                    return _orderData;
                }
                return _orderData;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("并桌更新主桌附加费等信息 异常:[{0}]", ex.Message), GLogEnum.Error);
            }
            return _orderData;
        }

        #region 从离线数据重建订单

        /// <summary>
        /// 根据离线订单编号查询离线订单的全部信息
        /// </summary>
        public SQLResult<SaleOrderData> SelectOfflineById(OfflineOrderQuery _offlineOrderQuery)
        {
            SQLResult<SaleOrderData> s = new SQLResult<SaleOrderData>();
            SaleOrderDao dao = new SaleOrderDao();
            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline.OfflineOrderProxy proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline.OfflineOrderProxy();
            SQLResult<OfflineOrderData> offlineSQLResult = proxy.SelectById(_offlineOrderQuery);
            // An error from the offline lookup comes first. If there is no error and no data, the
            // result reports the requested BillNo as not found.
            if (!string.IsNullOrEmpty(offlineSQLResult.ErrMessage))
                s.ErrMessage = offlineSQLResult.ErrMessage;
            else if (offlineSQLResult.Data != null)
                s.Data = ConvertToSaleOrder(offlineSQLResult.Data, false);
            else
                s.ErrMessage = string.Format("未找到订单[{0}]的离线数据", _offlineOrderQuery.BillNo);
            return s;
        }

        /// <summary>
        /// 查询离线订单数据
        /// </summary>
        public SQLResult<List<SaleOrderData>> SelectOffline(OfflineOrderQuery _offlineOrderQuery)
        {
            SQLResult<List<SaleOrderData>> s = new SQLResult<List<SaleOrderData>>();
            SaleOrderDao dao = new SaleOrderDao();
            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline.OfflineOrderProxy proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline.OfflineOrderProxy();
            SQLResult<List<OfflineOrderData>> offlineSQLResult = proxy.Select(_offlineOrderQuery);
            // The error text is copied even when it is empty. The list is converted only when
            // there is no error, with NoHavSaleFlow passed on to the conversion.
            s.ErrMessage = offlineSQLResult.ErrMessage;
            if (string.IsNullOrEmpty(offlineSQLResult.ErrMessage))
            {
                s.Data = ConvertToSaleOrderList(offlineSQLResult.Data,_offlineOrderQuery.NoHavSaleFlow);
            }
            return s;
        }
        #endregion
    }
}
