/*
 * Moves an open sale order, or some of its lines, from one desk to another, then brings totals,
 * premium lines, timed items, kitchen tickets and transfer records in line. TransferDeskOrder
 * rebinds a whole order: it changes the desk link in the local store, reloads the order, can
 * rebuild premium lines, renumbers rows, reruns promotions and saves. The TransferDeskItem pair
 * moves chosen lines between two loaded orders, then reprices and saves both. Both paths end with
 * kitchen printing and a transfer record through DishOutProxy, and failures there are logged
 * rather than returned. The last two methods clear a desk's orders and reprice an order after a
 * guest count change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Branch;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// 转台
        /// </summary>
        public SQLResult<bool> TransferDeskOrder(SaleOrderData _saleOrderData, DeskData _fromDesk, DeskData _toDesk, string _operCode = "", bool resetpreminm = true, bool isAddPreminum = true)
        {
            // The method returns the result of the store-level desk update. Its ErrMessage is
            // replaced by whichever later step fails first, and after saving, the mobile sync may
            // also set Data. A null order counts as nothing to move: it reports success without
            // touching the store.
            var saleOrderDao = new SaleOrderDao();
            if (_saleOrderData == null)
            {
                return new SQLResult<bool>() { Data = true };
            }

            //先更改桌号信息
            var upDesk = saleOrderDao.TransferDeskOrder(_saleOrderData, _fromDesk, _toDesk, resetpreminm);
            // If the desk link cannot be changed, nothing else is attempted and the order stays on
            // the source desk.
            if (!string.IsNullOrEmpty(upDesk.ErrMessage))
            {
                return upDesk;
            }

            // The order is reloaded after the desk change, with items, desks, payments and member
            // data attached and timed lines left unmerged. The rest of the method works on this
            // stored record, while the caller's copy is kept for the transfer record at the end.
            var saleOrderQuery = new SaleOrderQuery()
            {
                Action = "desk-orders",
                TenantId = _saleOrderData.TenantId,
                OrderId = _saleOrderData.OrderId, //获取指定订单
                IsAttachItems = "1", //返回订单关联表
                IsAttachDesks = "1",    //返回订单关联的桌位表
                IsAttachPayItems = "1", //返回订单支付信息表
                IsAttachMemberInfo = "1",  //返回订单会员信息表
                IsAscOrderBy = "1", //订单品项按行号升序
                IsChronography = "1",//计时项目菜品不合并
            };
            var saleOrder = saleOrderDao.SelectById(saleOrderQuery);
            //更改桌号，品项行信息等
            if (!string.IsNullOrEmpty(saleOrder.ErrMessage))
            {
                upDesk.ErrMessage = saleOrder.ErrMessage;
                return upDesk;
            }
            // A read that succeeds but finds no row is reported as a missing linked order.
            if (saleOrder.Data == null)
            {
                upDesk.ErrMessage = "找不到关联订单";
                return upDesk;
            }

            // Premium lines are rebuilt only when both flags are set. Lines whose Memo is Premium
            // or PremiumItem are dropped and AddPremium regenerates them. AddPremium runs even for
            // an empty item list, because the filtering is guarded on its own.
            if (isAddPreminum && resetpreminm)
            {
                var premiumProxy = new BaseInfo.Premium.PremiumProxy();
                if (saleOrder.Data != null && saleOrder.Data.ItemList != null && saleOrder.Data.ItemList.Any())
                {
                    var rowNo = saleOrder.Data.ItemList.Where(x => x.ChronographyItem != null && (x.Memo == "Premium" || x.Memo == "PremiumItem")).Select(x => x.RowNo).ToList();
                    saleOrder.Data.ItemList = saleOrder.Data.ItemList.FindAll(c => c.Memo != "Premium" && c.Memo != "PremiumItem");
                }

                var premiumRtn = premiumProxy.AddPremium(saleOrder.Data);
                if (!string.IsNullOrEmpty(premiumRtn.ErrMessage))
                {
                    upDesk.ErrMessage = premiumRtn.ErrMessage;
                    return upDesk;
                }
            }
            //更改行数信息
            var newRowNoList = new List<int>();

            var oldRowNoList = new List<int>();
            //计算
            var rowNoIndex = 999;
            // Every line gets a new row number counting down from 999 and takes the target desk
            // name as CardNo, and package children follow their parent's new number. For three
            // lines the numbers become 999, 998 and 997. newRowNoList collects each line's
            // previous RowNo and oldRowNoList the assigned one, in matching positions.
            if (saleOrder.Data != null && saleOrder.Data.ItemList != null && saleOrder.Data.ItemList.Any())
            {
                foreach (var item in saleOrder.Data.ItemList)
                {
                    newRowNoList.Add(item.RowNo);
                    oldRowNoList.Add(rowNoIndex);
                    item.RowNo = rowNoIndex;
                    item.CardNo = _toDesk.DeskName;
                    //套餐子项更改父行信息
                    if (item.ChildItems != null && item.ChildItems.Any())
                    {
                        foreach (var com in item.ChildItems)
                        {
                            com.ParentNo = rowNoIndex;
                        }
                    }
                    rowNoIndex--;
                }
            }
            //重新计算促销
            var saleOrderData = saleOrder.Data;
            // Promotions are recalculated on the reloaded order. On failure the promotion result
            // itself is returned, and the desk change already made stays in the store.
            var promotionResult = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.CalculateFace.Calculate(saleOrderData, "add");
            if (!string.IsNullOrEmpty(promotionResult.ErrMessage))
            {
                return promotionResult;
            }
            //更改折扣和优惠信息
            saleOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(saleOrderData);
            // SaleAmount, set just above, is computed after promotions so it reflects the new
            // discounts. chronographyItem stays null unless both flags are set, which is why the
            // status update further down reads it with a null-conditional.
            List<SaleItemData> chronographyItem = null;
            if (isAddPreminum && resetpreminm)
            {
                //处理计时台项目，如果之前为开始状态也要计算到新台上去
                chronographyItem = SetChronographyItem(saleOrderData, saleOrderData.ItemList.Where(x => x.ChronographyItem == null).ToList());
                //获取时间戳Id，这里已经可以获取到保存的时间，所以根据时间保存时间戳做单据时间统一
                foreach (var chronoItem in chronographyItem)
                {
                    if (chronoItem.ChronographyItem != null)
                    {
                        // Each timed line gets a TimeStampId made of the current timestamp
                        // followed by its row number, so row 999 ends in 999. After saving, the
                        // stored lines are matched back to these by TimeStampId.
                        chronoItem.TimeStampId = SysHttpHelper.GetTimeStamp(DateTime.Now).ToString() + chronoItem.RowNo.ToString();
                    }
                }
            }
            if (isAddPreminum && resetpreminm)
            {
                // Premium lines, PremiumItem ones first and then Premium ones, are also appended
                // to ItemNewList alongside ItemList.
                var premiumSkuItems = saleOrderData.ItemList.Where(x => x.Memo == "PremiumItem");
                if (premiumSkuItems != null && premiumSkuItems.Count() > 0)
                {
                    saleOrderData.ItemNewList.AddRange(premiumSkuItems);
                }

                premiumSkuItems = saleOrderData.ItemList.Where(x => x.Memo == "Premium");
                if (premiumSkuItems != null && premiumSkuItems.Count() > 0)
                {
                    saleOrderData.ItemNewList.AddRange(premiumSkuItems);
                }
            }

            // Save's result replaces saleOrder, but its error is checked only after the timed item
            // update below, so that update is tried either way.
            saleOrder = Save(saleOrder.Data, true, true);
            //批量更新计时信息
            var tmpChronographyItemList = chronographyItem?.Where(x => x.ChronographyItem != null).Select(x => x.ChronographyItem).ToList();
            if (tmpChronographyItemList != null && tmpChronographyItemList.Count > 0)
            {
                // The order is read back by number and the saved timed lines are picked by
                // TimeStampId, so the status update works on stored records rather than in-memory
                // ones.
                var saleItems = SelectByOrderNo(saleOrderData.OrderNo, false).Data.ItemList.Where(x => x.ChronographyItem != null && chronographyItem.FindAll(f => f.TimeStampId == x.TimeStampId).Count > 0);
                var tmpChronographyList = saleItems.Select(x => x.ChronographyItem).ToList();
                if (tmpChronographyList != null && tmpChronographyList.Count > 0)
                {
                    // The first record's status is kept before the update. On success it is
                    // written back onto every record in this list, in memory only. A failed update
                    // is only logged and does not fail the transfer.
                    var backupStatus = tmpChronographyList[0].Status;

                    if (!string.IsNullOrEmpty(new BaseInfo.ChronographyConfig.ChronographyConfigProxy().UpdateChronographyItemStatus(tmpChronographyList).ErrMessage))
                    {
                        GLog.Instance.WriteLog("计时项目开始失败,请手动开启", GLogEnum.Error);
                    }
                    else
                    {
                        foreach (var i in tmpChronographyList)
                        {
                            i.Status = backupStatus;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(saleOrder.ErrMessage))
            {
                upDesk.ErrMessage = saleOrder.ErrMessage;
                return upDesk;
            }
            // Orders whose number starts with MB, or that are marked as mobile, are pushed to the
            // mobile side. Its error, empty or not, overwrites ErrMessage and sets Data to true or
            // false, so a mobile failure also stops the kitchen ticket below.
            if (saleOrder.Data.OrderNo.StartsWith("MB") || saleOrder.Data.FromType == OrderFromType.Mobile)
            {
                var mobileProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile.MobileProxy();
                var mobileResult = mobileProxy.MobileBillUpdateOrder(saleOrder.Data);
                upDesk.ErrMessage = mobileResult.ErrMessage;
                upDesk.Data = true;
                if (!string.IsNullOrEmpty(mobileResult.ErrMessage))
                {
                    upDesk.Data = false;
                }
            }
            // The transfer ticket prints only when no error is set. With an operator code, the
            // order is first updated with that operator and the returned record is printed. The
            // source desk name goes to the printer in both cases.
            if (string.IsNullOrEmpty(upDesk.ErrMessage))
            {
                if (!string.IsNullOrEmpty(_operCode))
                {
                    var operSo = UpdateSaleOrderOper(saleOrder.Data, _operCode);
                    new KitchenPrintProxy().KitPrint(operSo, saleOrder.Data.ItemList, KitPrintType.KitTransferDesk, _fromDesk.DeskName, "");
                }
                else
                {
                    new KitchenPrintProxy().KitPrint(saleOrder.Data, saleOrder.Data.ItemList, KitPrintType.KitTransferDesk, _fromDesk.DeskName, "");
                }

            }

            //保存订单流水
            var transferResult = new DishOutProxy().TransferOrder(_fromDesk, _toDesk, _saleOrderData, saleOrder.Data, newRowNoList, oldRowNoList);
            // The transfer record gets both the caller's original order and the saved one, plus
            // the two row lists. A failure here is only logged, and upDesk is returned as it
            // stands.
            if (!string.IsNullOrEmpty(transferResult.ErrMessage))
            {
                GLog.Instance.WriteLog(transferResult.ErrMessage ?? "", GLogEnum.Error);
            }
            return upDesk;
        }

        /// <summary>
        /// 转菜：调用方已把菜从源单移到目标单，目标单里仍带源单号的行即转过来的菜
        /// </summary>
        public SQLResult<bool> TransferDeskItem(SaleOrderData fromDeskOrderData, SaleOrderData toDeskOrderData)
        {
            // Target lines that still carry the source order number are taken out here because the
            // overload appends the moved lines to the target list itself. Leaving them in would
            // list each one twice.
            List<SaleItemData> saleItemDatas = toDeskOrderData.ItemList.FindAll(f => f.OrderNo == fromDeskOrderData.OrderNo);
            toDeskOrderData.ItemList.RemoveAll(f => f.OrderNo == fromDeskOrderData.OrderNo);
            return TransferDeskItem(fromDeskOrderData, toDeskOrderData, saleItemDatas);
        }

        /// <summary>
        /// 转菜 将菜转入到目标台
        /// </summary>
        public SQLResult<bool> TransferDeskItem(SaleOrderData fromDeskOrderData, SaleOrderData toDeskOrderData, List<SaleItemData> saleItemDatas)
        {
            // The overload works in place on both orders. Each moved line leaves the source and is
            // rebound to the target with row 0 and UnCook, and its timed record moves with it.
            // Both orders are then repriced and saved, a transfer record and a background send are
            // made, a ticket is printed, and target lines go from UnCook to ToDeliver.
            var result = new SQLResult<bool>();
            var chronographyConfigProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.ChronographyConfig.ChronographyConfigProxy();
            foreach (var item in saleItemDatas)
            {
                // Source lines are removed by ItemId together with SaleItemId, so another line of
                // the same product stays behind.
                fromDeskOrderData.ItemList.RemoveAll(s => s.ItemId == item.ItemId && s.SaleItemId == item.SaleItemId);
                // Package children go with their parent to the target order number and also get
                // row 0. No new row number is assigned here.
                if (item.ChildItems != null && item.ChildItems.Count > 0)
                {
                    foreach (var modifyItem in item.ChildItems)
                    {
                        modifyItem.OrderNo = toDeskOrderData.OrderNo;
                        modifyItem.RowNo = 0;
                    }
                }
                // The moved line starts over as UnCook, and the progress change at the end relies
                // on that state to pick it up.
                item.ProgressState = SaleItemProgressStatus.UnCook;
                item.OrderNo = toDeskOrderData.OrderNo;
                item.CardNo = toDeskOrderData.CardNo;
                item.RowNo = 0;
                UpdateSaleFlow(item);
                // 如果是计时菜，需要将转菜的台的计时List里保存的时间线表里数据清除，并转移到新台 #306021
                if (item.ChronographyItem != null)
                {
                    // The timed record is copied before it is changed, so the update call receives
                    // the old binding and the new one. The new one points at the target order,
                    // desk, row and timestamp id.
                    var chronographyItemData = Serial.Copy(item.ChronographyItem) as ChronographyItemData;
                    //新台设置计时品项
                    item.ChronographyItem.BillId = toDeskOrderData.OrderId;
                    item.ChronographyItem.BillNo = toDeskOrderData.OrderNo;
                    item.ChronographyItem.DeskId = toDeskOrderData.DeskId;
                    item.ChronographyItem.RowNo = item.RowNo;
                    item.ChronographyItem.SaleFlowTimeStampId = item.TimeStampId;
                    //update
                    var chronographyResult = chronographyConfigProxy.UpdateChronographyItemData(chronographyItemData, item.ChronographyItem);
                    // A timed record failure returns at once. Lines handled before it are already
                    // changed in memory, and neither order has been repriced or saved.
                    if (!string.IsNullOrEmpty(chronographyResult.ErrMessage))
                    {
                        result.ErrMessage = "桌台转计时品项异常";
                        GLog.Instance.WriteLog("桌台转计时品项异常:" + chronographyResult.ErrMessage, GLogEnum.Error);
                        return result;
                    }
                }
            }
            //源台 重新计算
            UpdatePremium(fromDeskOrderData);
            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.CalculateFace.Calculate(fromDeskOrderData, "add");
            fromDeskOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(fromDeskOrderData);
            UpdateSaleOrderData(fromDeskOrderData);
            //加入菜
            toDeskOrderData.ItemList.AddRange(saleItemDatas);
            //再次重算一下促销
            UpdatePremium(toDeskOrderData);
            // As with the source, promotions, SaleAmount and saving run on the target, which now
            // holds the moved lines, again with no result checked.
            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.CalculateFace.Calculate(toDeskOrderData, "add");
            toDeskOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(toDeskOrderData);
            UpdateSaleOrderData(toDeskOrderData);
            //转台流水
            var fromSaleItemDatas = JsonConvert.DeserializeObject<List<SaleItemData>>(JsonConvert.SerializeObject(saleItemDatas));
            var toSaleItemDatas = saleItemDatas;
            var transferResult = new DishOutProxy().TransferDeskItem(fromDeskOrderData, toDeskOrderData, fromSaleItemDatas, toSaleItemDatas);
            var transferItemList = saleItemDatas.Select(s => s.ItemId).ToList();
            if (transferItemList.Count > 0)
            {
                // Sending the transfer runs on a background task and is not awaited. The items it
                // sends are looked up by ItemId and SaleItemId in the target order's full item list,
                // so only the transferred lines are sent.
                Task.Factory.StartNew(() =>
                {
                    var transferItemModel = new TransferItemModel
                    {
                        TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                        BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                        TransferTime = DateTime.Now,
                        FromBillNo = fromDeskOrderData.OrderNo,
                        FromDeskId = fromDeskOrderData.DeskId,
                        ToDeskId = toDeskOrderData.DeskId,
                        ToBillNo = toDeskOrderData.OrderNo,
                        TransferOperId = SysEnvironment.LoginData.OperatorData.UserId
                    };
                    var transferTransferItemList = toDeskOrderData.ItemList.Where(f => saleItemDatas.Any(s => s.ItemId == f.ItemId && s.SaleItemId == f.SaleItemId)).ToList();
                    SendTransferItem(transferTransferItemList, transferItemModel);
                });
            }

            // Kitchen printing failures are caught and logged, so they cannot stop the progress
            // update below.
            try
            {
                new KitchenPrintProxy().KitPrint(toDeskOrderData, saleItemDatas, KitPrintType.KitTransferMenu, fromDeskOrderData.DeskData.DeskName, "");
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"厨打失败：{ex}", GLogEnum.Error);
            }
            //修改进度状态-转菜的菜 进度状态为 待出菜
            var upProgress = UpdateItemListProgressState(toDeskOrderData.OrderNo, SaleItemProgressStatus.UnCook, SaleItemProgressStatus.ToDeliver);
            // The progress change is keyed to the target order number and takes UnCook lines to
            // ToDeliver, and the moved lines were set to UnCook above. After the timed records,
            // this is the only error that is returned.
            if (!string.IsNullOrEmpty(upProgress.ErrMessage))
            {
                result.ErrMessage = upProgress.ErrMessage;
                return result;
            }
            return result;
        }
        #region SysDefine Method

        /// <summary>
        /// 清空台账
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteDeskOrders(SaleOrderQuery _saleOrderQuery)
        {
            // The query goes straight to the store, and no in-memory order is touched.
            var saleOrderDao = new SaleOrderDao();//查询
            return saleOrderDao.DeleteDeskOrders(_saleOrderQuery);
        }
        /// <summary>
        /// 更新用餐人数
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> UpdateConsumerCount(SaleOrderData _saleOrderData)
        {
            //更新计时菜数量
            var result = UpdatePremium(_saleOrderData);
            // If the premium update fails, its result is returned and the total is neither
            // recalculated nor saved. Otherwise SaleAmount is recomputed and the save result is
            // returned.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }
            _saleOrderData.SaleAmount = SaleOrderTool.CalculateOrderSaleAmount(_saleOrderData);
            result = UpdateSaleOrderData(_saleOrderData);
            return result;
        }


        #endregion


    }
}
