/*
 * Handles table requests arriving as DCB calls: printing a pre-settlement bill, printing a total
 * order ticket, and adding dishes to a table's open order. Each method reports through an
 * SQLResult, where a non-empty ErrMessage means failure and Data carries the outcome. OrderDish is
 * the main path. It reloads the table, drops dishes already recorded, and converts the rest
 * through ConvertToSaleOrderData, ConvertToSaleItemData and ConvertToSaleItemDataDetail. It then
 * locks the table, checks the bill is not settled, appends the items, recalculates promotions,
 * premiums and the total, saves, prints and unlocks. Conversion failures travel up as exceptions
 * whose messages gain a prefix at each level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.DCB.Model;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;

namespace Evmetor.Client.WinApps.POS.DCB.Serivce
{
    public partial class DCBService
    {
        /// <summary>
        /// Prints a pre-settlement bill for the table's single order, then marks that order
        /// Success. It refuses when the table is missing, holds several orders, has no order, has
        /// no ordered items or is already paid.
        /// </summary>
        private SQLResult<bool> PrintBill(string tableNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            var deskDataList = GetTableByTableNo(tableNo);
            if (deskDataList == null || deskDataList.Count == 0)
            {
                result.ErrMessage = $"没找到餐台{tableNo}";
                return result;
            }
            var deskData = deskDataList.FirstOrDefault();
            // OrderList is never null (its getter gives an empty list), so this multi-order
            // check can run before the "no order" check below.
            if (deskData.OrderList.Count > 1)
            {
                result.ErrMessage = $"存在多订单，请到前台";
                return result;
            }
            if (deskData.OrderList == null || deskData.OrderList.Count < 1)
            {
                result.ErrMessage = "没找到对应的单号";
                return result;
            }
            if (deskData.OrderList[0].ItemList.Count == 0)
            {
                result.ErrMessage = "没找到对应点菜记录";
                return result;
            }

            // The receipt is built from deskData.OrderData, not OrderList[0]. Because more than
            // one order was rejected above, the loop runs once.
            List<SaleOrderData> saleOrderDataList = new List<SaleOrderData>();
            saleOrderDataList.Add(deskData.OrderData);
            PrintTemplate printTemplate = new PrintTemplate();
            try
            {
                foreach (var item in saleOrderDataList)
                {
                    // Any payment line on the order blocks the pre-bill. The method returns before
                    // printing or changing state.
                    if (item != null && item.PayList != null && item.PayList.Count > 0)
                    {
                        result.ErrMessage = string.Format("已付款,不能预结账单");
                        return result;
                    }
                    var res = printTemplate.SaleReceipt(item, item.ItemList, "预结账单", false, 1, OrderFromType.DCB);
                    if (!string.IsNullOrEmpty(res.ErrMessage))
                    {
                        result.ErrMessage = res.ErrMessage;
                        return result;
                    }
                    // The state change is persisted only after the receipt printed without error.
                    // A failed print leaves the order state unchanged.
                    item.State = OrderState.Success;
                    var updateRes = new SaleOrderProxy().UpdateState(item);
                    if (!string.IsNullOrEmpty(updateRes.ErrMessage))
                    {
                        result.ErrMessage = updateRes.ErrMessage;
                        return result;
                    }
                }
                result.Data = true;
            }
            catch (Exception)
            {
                // Any exception from printing or saving becomes one generic retry message, and
                // Data stays false.
                result.ErrMessage = "系统错误,请重试";
            }
            return result;
        }

        /// <summary>
        /// Prints the table's total order ticket unless the IsPrintBillList system parameter is
        /// "N". A missing parameter falls back to "Y", so printing is on.
        /// </summary>
        private SQLResult<bool> PrintNote(string tableNo)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            var isPrintBillList = SQLiteSystemParmProxy.GetValue("IsPrintBillList", "Y");
            if (isPrintBillList == "N")
            {
                _result.ErrMessage = " 未启用总单打印^_^";
                return _result;
            }
            var deskDataList = GetTableByTableNo(tableNo);
            if (deskDataList == null || deskDataList.Count == 0)
            {
                _result.ErrMessage = $" 没找到餐台{tableNo}^_^";
                return _result;
            }
            var deskData = deskDataList.FirstOrDefault();

            if (deskData.OrderList == null || deskData.OrderList.Count < 1)
            {
                _result.ErrMessage = "没找到对应的单号";
                return _result;
            }

            SaleOrderData saleOrderData = deskData.OrderList[0];
            if (saleOrderData.ItemList.Count == 0)
            {
                _result.ErrMessage = "没找到对应点菜记录";
                return _result;
            }

            // Data is set to true before printing starts. The caller gets its result without
            // waiting for the printer.
            _result.Data = true;
            Task.Factory.StartNew(() =>
            {
                PrintTemplate printTemplate = new PrintTemplate();
                var line = printTemplate.PrintTotalReceipt(saleOrderData, saleOrderData.ItemList, true, false, false, 1, OrderFromType.DCB, "总单");
                // A print error containing "未开启" is ignored. Only other print errors are copied
                // into the result.
                if (!string.IsNullOrEmpty(line.ErrMessage) && !line.ErrMessage.Contains("未开启"))
                {
                    _result.ErrMessage = line.ErrMessage;
                }
            });
            return _result;
        }

        /// <summary>
        /// 点菜落单
        /// </summary>
        /// <returns></returns>
        private SQLResult<bool> OrderDish(string uuid, string tableNo, List<DcbDishData> dishList, string operId, string remark)
        {
            // lockedDeskName stays null until the table lock succeeds. The catch block uses it to
            // decide whether an unlock is needed.
            SQLResult<bool> result = new SQLResult<bool>();
            string sourceBillNo = string.Empty;
            string convertSourceBillNo = string.Empty;
            // This value is passed as the serviceFee argument of ConvertToSaleOrderData.
            string IsTrailCalculation = "Y";
            string moreInfo = "";
            SaleOrderData tempSaleOrderData = null;
            string lockedDeskName = null;
            try
            {
                //------------先重新获取最新桌台单据
                var deskDataList = GetTableByTableNo(tableNo);
                var deskData = deskDataList.FirstOrDefault();
                if (deskData == null)
                {
                    result.ErrMessage = "没找到餐台" + tableNo;
                    return result;
                }

                if (deskData.OrderList == null || deskData.OrderList.Count < 1)
                {
                    result.ErrMessage = tableNo + "未开台";
                    return result;
                }
                //先去处理下已经下的菜
                foreach (var item in deskData.OrderData.ItemList)
                {
                    // Removes incoming dishes already on the order, matched by item code and flow
                    // number (sxid is set from FlowNo during conversion). For example, an existing
                    // line with ItemCode "A1" and sxid "7" removes one incoming dish with DishNo
                    // "A1" and FlowNo "7". Resending the same dishes therefore adds nothing twice.
                    if (!string.IsNullOrEmpty(item.sxid))
                    {
                        DcbDishData dcbDishData = dishList.Find(x => x.DishNo == item.ItemCode && x.FlowNo == item.sxid);
                        if (dcbDishData != null)
                        {
                            dishList.Remove(dcbDishData);
                        }
                    }
                }
                //已经下完菜了
                if (dishList.Count == 0)
                {
                    result.Data = true;
                    result.ErrMessage = "";
                    return result;
                }
                // Only the first dish's Persons value updates the guest count. Zero or negative
                // leaves the count unchanged.
                if (dishList[0].Persons > 0)
                {
                    deskData.OrderData.ConsumerCount = dishList[0].Persons;
                }

                //------------从点菜宝转的单据，点菜员用现在开台员，如果有经手人就用经手人
                long operIdLong = deskData.OrderData.WaiterId;
                // ConvertToSaleOrderData returns deskData.OrderData itself, with ItemNewList
                // filled. saleOrderData, tempSaleOrderData and deskData.OrderData are all the same
                // object, so changes through any of them show up in the totals reported later.
                SaleOrderData saleOrderData = ConvertToSaleOrderData(deskData, dishList, operIdLong, IsTrailCalculation);
                saleOrderData.sxid = moreInfo;

                if (!string.IsNullOrEmpty(remark))
                {
                    // The remark is converted with StringTool.TryInt and looked up among "zf"
                    // mappings by NewID. A hit is mapped through SourceID to a taste property, and
                    // that property's name becomes the memo. Otherwise the raw remark is kept.
                    var dcbTxt = IDMappingList.Find(x => x.TxtType == "zf" && x.NewID == StringTool.TryInt(remark));
                    var memo = remark;
                    if (dcbTxt != null)
                    {
                        var tasteId = dcbTxt.SourceID;
                        var attachPro = m_tasteItemData.Find(x => x.PropertyItemId == tasteId);
                        if (attachPro != null)
                        {
                            memo = attachPro.PropertyItemName;
                        }
                    }
                    deskData.OrderData.Memo = memo;
                }
                foreach (var item in saleOrderData.ItemNewList)
                {
                    // Weighed items are marked with the Old weight state before merging and
                    // saving.
                    if (item.ItemData != null
                        && item.ItemData.DefaultOptionData != null
                        && item.ItemData.DefaultOptionData.IsWeight.Equals("Y"))
                    {
                        item.WeightState = SaleItemWeightStatus.Old;
                    }
                }
                // itemList holds only the newly converted lines, before any merge. It is what gets
                // sent to PrintOrder later, so the printout covers just this round of dishes.
                List<SaleItemData> itemList = new List<SaleItemData>();
                foreach (var item in saleOrderData.ItemNewList)
                {
                    itemList.Add(item);
                }

                var mergeResult = new WebOrderProxy().MergeItemList(saleOrderData.ItemNewList);
                if (!string.IsNullOrEmpty(mergeResult.ErrMessage))
                {
                    result.Data = false;
                    result.ErrMessage = mergeResult.ErrMessage;
                    return result;
                }
                var mergeList = mergeResult.Data;
                if (deskDataList != null && deskDataList.Count > 0)
                {
                    // The table lock is taken before the settled check and the save. From here on,
                    // every early return calls UnLocked.
                    var lockResult = Locked(TableLockType.Unclaimed, TableLockType.LocationLock, deskData.DeskName, $"点菜宝加菜落单", operId);
                    if (!lockResult.Data)
                    {
                        result.ErrMessage = lockResult.ErrMessage;
                        return result;
                    }
                    lockedDeskName = deskData.DeskName;
                }
                tempSaleOrderData = saleOrderData;
                // Uses the trimmed source bill number. A lookup error and an existing record both
                // end the call with the table unlocked.
                var exitOrderdResult = m_saleOrderDao.ExistOffline(saleOrderData.SourceBillNo.Trim());
                if (!string.IsNullOrEmpty(exitOrderdResult.ErrMessage))
                {
                    result.ErrMessage = exitOrderdResult.ErrMessage;
                    UnLocked(deskData.DeskName);
                    return result;
                }
                if (exitOrderdResult.Data)
                {
                    // The message shows the order's source bill number.
                    result.ErrMessage = string.Format("订单[{0}]已结账，不能点菜！", saleOrderData.SourceBillNo);
                    UnLocked(deskData.DeskName);
                    return result;
                }
                // The new lines join ItemList so that promotion, premium and total calculations
                // below see the whole order.
                tempSaleOrderData.ItemList.AddRange(saleOrderData.ItemNewList);
                if (saleOrderData.MemberInfo != null)
                {
                    tempSaleOrderData.MemberId = saleOrderData.MemberId;
                    tempSaleOrderData.MemberInfo = saleOrderData.MemberInfo;
                }

                if (!string.IsNullOrEmpty(saleOrderData.Memo))
                {
                    tempSaleOrderData.Memo = (tempSaleOrderData.Memo ?? saleOrderData.Memo ?? "");
                }
                saleOrderData = tempSaleOrderData;

                // Promotions are recalculated before premiums are added. Either one failing
                // unlocks the table and returns its message.
                var calPromRes = CalculatePromotion(saleOrderData);
                if (!string.IsNullOrEmpty(calPromRes.ErrMessage))
                {
                    UnLocked(deskData.DeskName);
                    result.ErrMessage = calPromRes.ErrMessage;
                    return result;
                }

                //计算赠送
                var dealPremiumRes = AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(dealPremiumRes.ErrMessage))
                {
                    UnLocked(deskData.DeskName);
                    result.ErrMessage = dealPremiumRes.ErrMessage;
                    return result;
                }
                saleOrderData.FromType = OrderFromType.DCB;
                // The total is rebuilt from every line. For example, a line with SaleRealAmount
                // 20, AttachAmount 2, ChildAttachAmount 1 and ChildddPriceAmount 3 adds 26.
                saleOrderData.SaleAmount = 0;
                foreach (var item in saleOrderData.ItemList)
                {
                    saleOrderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                }
                SmartLog.GLog.Instance.WriteLog(
              $"DCB加菜落单_OrderNo:{saleOrderData.OrderNo}_SaleAmount:{saleOrderData.SaleAmount},ItemCount:{saleOrderData.ItemList?.Count ?? 0}", GLogEnum.DCB);
                //------------保存插入成功，订单状态默认未提交
                var resSaleOrder = m_saleOrderDao.AddItems(saleOrderData);
                if (!string.IsNullOrEmpty(resSaleOrder.ErrMessage))
                {
                    result.ErrMessage = $"订单[{saleOrderData.OrderNo}]保存数据到本地出错:{resSaleOrder.ErrMessage}";
                    UnLocked(deskData.DeskName);
                    result.ErrMessage = resSaleOrder.ErrMessage;
                    return result;
                }
                var resomSaleData = resSaleOrder.Data;
                // A save that reports no error but returns no order is still treated as a failure.
                if (resomSaleData == null)
                {
                    result.ErrMessage = $"订单[{saleOrderData.OrderNo}]保存数据到本地返回值为null";
                    UnLocked(deskData.DeskName);
                    return result;
                }

                result.Data = true;
                // These lines go into m_returnCmdList as reply text. The count and amount come
                // from deskData.OrderData, which is the order just saved.
                m_returnCmdList.Add("点菜成功");
                m_returnCmdList.Add($"共{deskData.OrderData.ItemSaleQty.ToString()}道菜{deskData.OrderData.SaleAmount.ToString()}元");

                // Printing uses the saved order with only the new lines, and happens before the
                // unlock.
                PrintOrder(resomSaleData, itemList, true, operId);
                //允许拆桌
                UnLocked(deskData.DeskName);
                //带出接收点菜宝下单标识
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
            catch (Exception ex)
            {
                // An exception thrown after Locked releases the table lock here.
                if (lockedDeskName != null)
                {
                    UnLocked(lockedDeskName);
                }
                result.ErrMessage = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 将接收传进来的DeskData,并将其中非套餐菜和套餐菜转换为操作台中能用的菜品信息
        /// </summary>
        /// <param name="deskData">临时的DeskData</param>
        /// <param name="listDish">点菜宝传入的菜品</param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(DeskData deskData, List<DcbDishData> listDish, long waiterId, string serviceFee = "Y")
        {
            // Mutates and returns the desk's existing OrderData instead of creating a new order.
            // Conversion errors are rethrown with the "下单转换数据:" prefix. A detail error therefore
            // reaches OrderDish with both this prefix and "下单转换异常:".
            SaleOrderData saleOrderData = deskData.OrderData;
            try
            {
                saleOrderData.ItemNewList = ConvertToSaleItemData(listDish, waiterId, serviceFee);
            }
            catch (Exception ex)
            {
                throw new Exception("下单转换数据:" + ex.Message);
            }
            return saleOrderData;
        }
        /// <summary>
        /// 将点菜宝传入的非套餐菜和套餐菜转换为操作台中能用的菜品信息
        /// </summary>
        /// <param name="listDish">点菜宝传入的菜品</param>
        /// <returns>转换后的SaleItemData</returns>
        private List<SaleItemData> ConvertToSaleItemData(List<DcbDishData> listDish, long waiterId, string serviceFee = "Y")
        {


            // SuitFlag "P" marks a package parent, "Y" a package child, and anything else a normal
            // dish. Parents and normal dishes go into the returned list; children go only into
            // their parent's ChildItems.
            List<SaleItemData> listSaleItemData = new List<SaleItemData>();
            try
            {
                SaleItemData parentItem = null;
                // Loads the item catalog once if it is empty. If it is still empty after loading,
                // the call throws.
                if (SystemParmProxy.itemDataList == null || SystemParmProxy.itemDataList.Count == 0)
                {
                    SystemParmProxy.SetItemDataList();
                    if (SystemParmProxy.itemDataList == null || SystemParmProxy.itemDataList.Count == 0)
                    {
                        throw new Exception("线下不存在菜品数据，请在后台新增后下传");
                    }
                }
                var itemIdList = listDish.Select(f => f.DishNo).ToList();
                List<ItemData> itemDataList = SystemParmProxy.itemDataList.FindAll(x => itemIdList.Contains(x.ItemCode.ToString()));
                // Dishes whose DishNo matches no catalog ItemCode are skipped silently. Input
                // order therefore matters only among dishes that are found.
                foreach (var _dish in listDish)
                {
                    ItemData itemData = itemDataList.Find(x => x.ItemCode == _dish.DishNo);
                    if (itemData != null)
                    {
                        SaleItemData saleItemData = new SaleItemData();
                        var resultSaleItem = ConvertToSaleItemDataDetail(saleItemData, _dish, itemData, waiterId, serviceFee);
                        if (!string.IsNullOrEmpty(resultSaleItem.ErrMessage))
                        {
                            // A detail conversion error is logged and fails the whole conversion.
                            SmartLog.GLog.Instance.WriteLog(resultSaleItem.ErrMessage, GLogEnum.CGWebApi);
                            throw new Exception(resultSaleItem.ErrMessage);
                        }
                        if (_dish.SuitFlag == "P")
                        {
                            // The parent is remembered so that following "Y" dishes can attach to
                            // it without a search.
                            parentItem = saleItemData;
                            //点菜宝的由于是单个下单的，所以unitQty没有，这里在类进行固定赋值也不影响其他业务逻辑
                            parentItem.SaleQuantity = 1;
                        }
                        if (_dish.SuitFlag == "Y")
                        {
                            // A child whose PackageNo differs from the remembered parent is
                            // matched to the last parent already added with that code. A child
                            // that comes before any matching parent is dropped. Parents must
                            // therefore come before their children in listDish.
                            if (parentItem == null || parentItem.ItemData.ItemCode != _dish.PackageNo)
                            {
                                parentItem = listSaleItemData.FindLast(f => f.ItemData.ItemCode == _dish.PackageNo);
                                if (parentItem == null)
                                {
                                    continue;
                                }
                            }
                            if (parentItem.ChildItems == null)
                            {
                                parentItem.ChildItems = new List<SaleItemData>();
                            }
                            saleItemData.ParentNo = parentItem.RowNo;
                            // Child lines carry no price of their own. Any surcharge moves to the
                            // parent below.
                            saleItemData.OriginalPrice = 0;
                            saleItemData.SalePrice = 0;
                            if (saleItemData.ItemData != null && saleItemData.ItemData.PriceData != null)
                            {
                                saleItemData.ItemData.PriceData.RetailPrice = 0;
                            }
                            ItemData itemDetailData = parentItem.ItemData.ChildItems.Find(x => x.ItemId == saleItemData.ItemData.ItemId);
                            if (itemDetailData != null)
                            {
                                saleItemData.ItemDetailId = itemDetailData.ItemDetailId;
                            }
                            // The package surcharge is added to every price field of the parent.
                            // The child's attach amount is subtracted first when it is positive
                            // and not larger than the surcharge. For example, surcharge 5 with
                            // attach amount 2 adds 3, while attach amount 7 leaves the full 5.
                            if (itemDetailData != null && itemDetailData.PackageAddPrice > 0)
                            {
                                var tempAddPrice = itemDetailData.PackageAddPrice;
                                if (tempAddPrice >= saleItemData.AttachAmount && saleItemData.AttachAmount > 0)
                                {
                                    tempAddPrice = tempAddPrice - saleItemData.AttachAmount;
                                }
                                parentItem.OriginalPrice = parentItem.OriginalPrice + tempAddPrice;
                                parentItem.SalePrice = parentItem.SalePrice + tempAddPrice;
                                parentItem.VipPrice = parentItem.VipPrice + tempAddPrice;
                                parentItem.ItemVipPrice = parentItem.ItemVipPrice + tempAddPrice;
                                parentItem.PackageAddPrice = parentItem.PackageAddPrice + tempAddPrice;
                                if (parentItem.ItemData != null)
                                {
                                    parentItem.ItemData.VipPrice = parentItem.ItemData.VipPrice + tempAddPrice;
                                    if (parentItem.ItemData.PriceData != null)
                                    {
                                        parentItem.ItemData.PriceData.RetailPrice = parentItem.ItemData.PriceData.RetailPrice + tempAddPrice;
                                    }
                                }
                                // The discount rate is recomputed as a percentage after both
                                // prices have risen. For example, original 50 and sale 40 plus an
                                // add of 10 gives 50/60·100 ≈ 83.3.
                                parentItem.DiscountRate = (parentItem.SalePrice / parentItem.OriginalPrice) * 100;
                            }
                            parentItem.ChildItems.Add(saleItemData);
                        }
                        else
                        {
                            listSaleItemData.Add(saleItemData);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure inside the loop, including a detail error, is rethrown with the
                // "下单转换异常:" prefix. No partial list is returned.
                throw new Exception("下单转换异常:" + ex.Message);
            }
            return listSaleItemData;
        }

        /// <summary>
        /// Fills one sale line from the catalog item and the incoming dish. The catalog object is
        /// not edited directly; every change goes to itemDataTemp, the object returned by
        /// Serial.Copy, which becomes the line's ItemData. Errors come back in ErrMessage with Data
        /// null rather than as exceptions.
        /// </summary>
        private SQLResult<SaleItemData> ConvertToSaleItemDataDetail(SaleItemData saleItemData, DcbDishData dish, ItemData itemData, long waiterId, string serviceFee = "Y")
        {
            SQLResult<SaleItemData> result = new SQLResult<SaleItemData>();
            try
            {
                // 原菜品ID
                long originItemId = itemData.ItemId;
                ItemData itemDataTemp = Microsoft.Common.Serial.Copy(itemData) as ItemData;
                SetOper(itemDataTemp, waiterId);
                if (itemDataTemp == null)
                {
                    result.Data = null;
                    result.ErrMessage = "转换失败";
                    return result;
                }
                saleItemData.ItemData = itemDataTemp;

                //------------全部赋值
                saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                saleItemData.FromType = OrderFromType.DCB;
                // Both prices start at the catalog retail price and the quantity comes from the
                // dish. Package children are zeroed later by the caller.
                saleItemData.OriginalPrice = itemDataTemp.PriceData.RetailPrice;
                saleItemData.SalePrice = itemDataTemp.PriceData.RetailPrice;
                saleItemData.SaleQuantity = dish.Qty;
                saleItemData.VipPrice = itemDataTemp.VipPrice;
                saleItemData.ItemDetailId = itemDataTemp.ItemDetailId;
                saleItemData.PackageAddPrice = itemDataTemp.PackageAddPrice;
                saleItemData.IsCurrentPrice = itemDataTemp.IsCurrentPrice;
                saleItemData.IsPresented = itemDataTemp.IsPresented;
                saleItemData.WarnOne = itemDataTemp.WarnOne;
                saleItemData.WarnTwo = itemDataTemp.WarnTwo;
                saleItemData.WaiterId = itemDataTemp.WaiterId;
                saleItemData.SaleterId = itemDataTemp.SaleterId;
                saleItemData.ItemOperId = itemDataTemp.ItemOperId;
                saleItemData.OperCode = this.m_currentOperCode;
                saleItemData.UpdateTime = SysEnvironment.WorkTime;
                if (string.IsNullOrEmpty(saleItemData.CreateTime))
                {
                    saleItemData.CreateTime = SysEnvironment.WorkTime;
                }
                //------------点菜宝相关独有的
                saleItemData.sxid = dish.FlowNo;
                saleItemData.Memo = "";
                saleItemData.ActionType = SeleItemActionType.Default;

                // Tastes become attach-property lines for the same quantity. A conversion error
                // stops this line, and the caller then aborts the whole order.
                var resAtt = ConvertToAttachProperty(itemDataTemp.ItemId, dish.Qty, dish.Taste);
                if (!string.IsNullOrEmpty(resAtt.ErrMessage))
                {
                    result.ErrMessage = resAtt.ErrMessage;
                    return result;
                }
                if (resAtt.Data != null)
                {
                    saleItemData.AttachPropertyItemList.AddRange(resAtt.Data);
                }
                saleItemData.DiscountRate = 100;
                saleItemData.TPPaidMeg = "";
                //限时特价活动还原
                itemDataTemp.ItemId = originItemId;

                //菜品打印机制，默认1
                if (itemDataTemp.PrintOptionData == null)
                {
                    itemDataTemp.PrintOptionData = new ItemOptionPrintData();
                    itemDataTemp.PrintOptionData.PrinterNo = "1";
                }
                //若是临时菜，打印机是空时，制标签打印制N
                if (itemDataTemp.CategoryId == 0)
                {
                    itemDataTemp.PrintOptionData.LabelPrintOpened = "N";
                }

                saleItemData.DiscountType = DiscountType.None;
                saleItemData.DiscountReason = DiscountReason.None;

                //菜品打印制备状态
                if (dish.WaitFlag == "1")
                {
                    saleItemData.ProgressState = SaleItemProgressStatus.WaitingTransmission;
                }
                else
                {
                    saleItemData.ProgressState = SaleItemProgressStatus.Cooking;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes an error result with Data null. ConvertToSaleItemData logs
                // it and throws.
                result.Data = null;
                result.ErrMessage = ex.Message;
            }
            return result;
        }
    }
}
