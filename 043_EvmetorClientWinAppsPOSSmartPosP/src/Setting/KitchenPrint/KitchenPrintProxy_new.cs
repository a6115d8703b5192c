/*
 * Turns a batch of kitchen print models into stored kitchen print tasks. Each model's order data
 * is copied into a kitchen-specific snapshot (KitPrintSaleOrderData with its own user, operator,
 * customer, desk and item types) and serialized to JSON. The print channel parameters are
 * serialized alongside it, and the whole list is written in one call to m_kitchenPrintTaskDao. In
 * print-preview mode nothing is stored: the first model is printed directly instead. IsOperation
 * is raised only around the build-and-insert step, and any exception is logged and swallowed, so
 * the caller gets no signal of failure.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    public partial class KitchenPrintProxy
    {
        /// <summary>
        /// 添加打印任务-新
        /// </summary>
        /// <param name="kitModels"></param>
        private void AddKitModelNew(List<KitPrintModel> kitModels)
        {
            // Everything, including the projection and the insert, sits inside this try, so a
            // failure on any single model abandons the whole batch and is only visible in the log.
            try
            {
                // A null or empty list is a no-op; because this return comes before IsOperation is
                // set, the flag keeps whatever value it already had.
                if (kitModels == null || !kitModels.Any())
                {
                    // Nothing is printed, queued or logged for empty input.
                    return;
                }
                // Preview mode bypasses the task table entirely, so preview output never shows up
                // as a stored task.
                if (this.m_isPrintPreView)//打印预览
                {
                    // Only the first model is printed, with the literal 99 as the second argument;
                    // every other model in the list is neither printed nor stored.
                    this.PrintKitItemSheet(kitModels.FirstOrDefault(), (int)99);
                    // Returns before IsOperation is touched, matching the empty-input path.
                    return;
                }
                // The flag stays true while the snapshots are built and inserted, and is cleared
                // at the end of the method once the try/catch finishes, on both the success and
                // the logged-failure path.
                IsOperation = true;
                // The Select is forced by ToList before BatchInsert runs, so every task is fully
                // built first; an exception while mapping any model means no task from this batch
                // reaches the DAO.
                var taskList = kitModels.Select(c =>
                {
                    // The task's own BillNo, TenantId and BranchId are copied raw, but the JSON
                    // snapshot replaces a zero TenantId or BranchId with the logged-in operator's
                    // values. For example, OrderData.TenantId 0 with login tenant 12 gives
                    // task.TenantId 0 but TenantId 12 inside SaleOrderDataJson. A null BackUpParam
                    // is stored as an empty string, not the JSON text null. OperatorId becomes 0
                    // when OperatorData is null. IsPackage is forced true when any item carries an
                    // attach property with code "Z999"; otherwise it copies OrderData.IsPackage.
                    // Empty desk or item lists become null rather than empty lists. Child items
                    // are copied one level deep only, because the child projection sets no
                    // ChildItems of its own.
                    var task = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask()
                    {
                        BillNo = c.OrderData.OrderNo,
                        TenantId = c.OrderData.TenantId,
                        BranchId = c.OrderData.BranchId,
                        ChannelInitParamJson = JsonConvert.SerializeObject(c.Param),
                        //备份初始打印端口
                        BackUpChannelInitParamJson = c.BackUpParam != null ? JsonConvert.SerializeObject(c.BackUpParam) : "",
                        SaleOrderDataJson = JsonConvert.SerializeObject(new KitPrintSaleOrderData
                        {
                            TenantId = c.OrderData.TenantId == 0 ? SysEnvironment.LoginData.OperatorData.TenantId : c.OrderData.TenantId,
                            BranchId = c.OrderData.BranchId == 0 ? SysEnvironment.LoginData.OperatorData.BranchId : c.OrderData.BranchId,
                            BillDate = c.OrderData.BillDate,
                            CardNo = c.OrderData.CardNo,
                            ConsumerCount = c.OrderData.ConsumerCount,
                            MarketerId = c.OrderData.MarketerId,
                            WaiterId = c.OrderData.WaiterId,
                            OperatorId = c.OrderData.OperatorData == null ? (long)0 : c.OrderData.OperatorData.UserId,
                            Memo = c.OrderData.Memo,
                            ReturnReason = c.OrderData.ReturnReason,
                            OrderDeliverType = c.OrderData.OrderDeliverType,
                            OrderNo = c.OrderData.OrderNo,
                            TakeNo = c.OrderData.TakeNo,
                            OperatorData = c.OrderData.OperatorData == null ? null : new KitchenUserData
                            {
                                UserCode = c.OrderData.OperatorData.UserCode,
                                UserId = c.OrderData.OperatorData.UserId,
                                UserName = c.OrderData.OperatorData.UserName,
                            },
                            WaiterData = c.OrderData.WaiterData == null ? null : new KitchenOperatorData
                            {
                                BranchCode = c.OrderData.WaiterData.BranchCode,
                                BranchId = c.OrderData.WaiterData.BranchId,
                                Code = c.OrderData.WaiterData.Code,
                                Name = c.OrderData.WaiterData.Name,
                                TenantCode = c.OrderData.WaiterData.TenantCode,
                                TenantId = c.OrderData.WaiterData.TenantId,
                                Id = c.OrderData.WaiterData.Id,
                            },
                            MarketerData = c.OrderData.MarketerData == null ? null : new KitchenOperatorData
                            {
                                BranchCode = c.OrderData.MarketerData.BranchCode,
                                BranchId = c.OrderData.MarketerData.BranchId,
                                Code = c.OrderData.MarketerData.Code,
                                Name = c.OrderData.MarketerData.Name,
                                TenantCode = c.OrderData.MarketerData.TenantCode,
                                TenantId = c.OrderData.MarketerData.TenantId,
                                Id = c.OrderData.MarketerData.Id,
                            },
                            CustomerInfo = c.OrderData.CustomerInfo == null ? null : new KitchenOrderCustomerData
                            {
                                ArriveAddress = c.OrderData.CustomerInfo.ArriveAddress,
                                ArriveNote = c.OrderData.CustomerInfo.ArriveNote,
                                CustomerName = c.OrderData.CustomerInfo.CustomerName,
                                SendName = c.OrderData.CustomerInfo.SendName,
                                Telephone = c.OrderData.CustomerInfo.Telephone,
                            },
                            DeskList = c.OrderData.DeskList != null && c.OrderData.DeskList.Any() ? c.OrderData.DeskList.Select(g => new KitchenDeskData
                            {
                                AreaId = g.AreaId,
                                AreaName = g.AreaName,
                                DeskCode = g.DeskCode,
                                DeskId = g.DeskId,
                                DeskName = g.DeskName,
                                IsAddOrder = g.IsAddOrder,
                                IsMaster = g.IsMaster,
                            }).ToList() : null,
                            FlowNo = c.OrderData.FlowNo,
                            FromType = c.OrderData.FromType,
                            IsPackage = c.OrderData.ItemList != null && c.OrderData.ItemList.Any(x => x.AttachPropertyItemList != null && x.AttachPropertyItemList.Any(d => d.PropertyItemCode == "Z999")) ? true : c.OrderData.IsPackage,
                            ItemList = c.OrderData.ItemList != null && c.OrderData.ItemList.Any() ? c.OrderData.ItemList.Select(f => new KitchenSaleItemData
                            {
                                ActionType = f.ActionType,
                                FromType = f.FromType,
                                ItemName = f.ItemName,
                                ItemCode = f.ItemCode,
                                OriginalPrice = f.OriginalPrice,
                                SalePrice = f.SalePrice,
                                ProgressState = f.ProgressState,
                                ReturnSaleQty = f.ReturnSaleQty,
                                SaleQuantity = f.SaleQuantity,
                                IsUseCoupon = f.IsUseCoupon,
                                DiscountType = f.DiscountType,
                                DiscountRate = f.DiscountRate,
                                DiscountReason = f.DiscountReason,
                                AttachPropertyItemList = f.AttachPropertyItemList,
                                AttachPositionItemList = f.AttachPositionItemList,
                                Memo = f.Memo,
                                ChildItems = f.ChildItems != null && f.ChildItems.Any() ? f.ChildItems.Select(j => new KitchenSaleItemData
                                {
                                    ActionType = j.ActionType,
                                    FromType = j.FromType,
                                    ItemName = j.ItemName,
                                    ItemCode = j.ItemCode,
                                    OriginalPrice = j.OriginalPrice,
                                    SalePrice = j.SalePrice,
                                    ProgressState = j.ProgressState,
                                    ReturnSaleQty = j.ReturnSaleQty,
                                    SaleQuantity = j.SaleQuantity,
                                    IsUseCoupon = j.IsUseCoupon,
                                    DiscountType = j.DiscountType,
                                    DiscountReason = j.DiscountReason,
                                    DiscountRate = j.DiscountRate,
                                    AttachPropertyItemList = j.AttachPropertyItemList,
                                    AttachPositionItemList = j.AttachPositionItemList,
                                    Memo = j.Memo,
                                    ItemData = j.ItemData == null ? null : new KitchenItemData
                                    {
                                        IsTemporaryDishes = j.ItemData.IsTemporaryDishes,
                                        ItemCode = j.ItemData.ItemCode,
                                        ItemId = j.ItemData.ItemId,
                                        ItemName = j.ItemData.ItemName,
                                        UnitName = j.ItemData.UnitName
                                    }
                                }).ToList() : null,
                                ItemData = f.ItemData == null ? null : new KitchenItemData
                                {
                                    IsTemporaryDishes = f.ItemData.IsTemporaryDishes,
                                    ItemCode = f.ItemData.ItemCode,
                                    ItemId = f.ItemData.ItemId,
                                    ItemName = f.ItemData.ItemName,
                                    UnitName = f.ItemData.UnitName
                                }
                            }).ToList() : null,
                            ItemNewList = c.OrderData.ItemNewList != null && c.OrderData.ItemNewList.Any() ? c.OrderData.ItemNewList.Select(f => new KitchenSaleItemData
                            {
                                ActionType = f.ActionType,
                                FromType = f.FromType,
                                ItemName = f.ItemName,
                                ItemCode = f.ItemCode,
                                OriginalPrice = f.OriginalPrice,
                                SalePrice = f.SalePrice,
                                ProgressState = f.ProgressState,
                                ReturnSaleQty = f.ReturnSaleQty,
                                SaleQuantity = f.SaleQuantity,
                                IsUseCoupon = f.IsUseCoupon,
                                DiscountType = f.DiscountType,
                                DiscountRate = f.DiscountRate,
                                DiscountReason = f.DiscountReason,
                                AttachPropertyItemList = f.AttachPropertyItemList,
                                AttachPositionItemList = f.AttachPositionItemList,
                                Memo = f.Memo,
                                ChildItems = f.ChildItems != null && f.ChildItems.Any() ? f.ChildItems.Select(j => new KitchenSaleItemData
                                {
                                    ActionType = j.ActionType,
                                    FromType = j.FromType,
                                    ItemName = j.ItemName,
                                    ItemCode = j.ItemCode,
                                    OriginalPrice = j.OriginalPrice,
                                    SalePrice = j.SalePrice,
                                    ProgressState = j.ProgressState,
                                    ReturnSaleQty = j.ReturnSaleQty,
                                    SaleQuantity = j.SaleQuantity,
                                    IsUseCoupon = j.IsUseCoupon,
                                    DiscountType = j.DiscountType,
                                    DiscountRate = j.DiscountRate,
                                    DiscountReason = j.DiscountReason,
                                    AttachPropertyItemList = j.AttachPropertyItemList,
                                    AttachPositionItemList = j.AttachPositionItemList,
                                    Memo = j.Memo,
                                    ItemData = j.ItemData == null ? null : new KitchenItemData
                                    {
                                        IsTemporaryDishes = j.ItemData.IsTemporaryDishes,
                                        ItemCode = j.ItemData.ItemCode,
                                        ItemId = j.ItemData.ItemId,
                                        ItemName = j.ItemData.ItemName,
                                        UnitName = j.ItemData.UnitName
                                    }
                                }).ToList() : null,
                                ItemData = f.ItemData == null ? null : new KitchenItemData
                                {
                                    IsTemporaryDishes = f.ItemData.IsTemporaryDishes,
                                    ItemCode = f.ItemData.ItemCode,
                                    ItemId = f.ItemData.ItemId,
                                    ItemName = f.ItemData.ItemName,
                                    UnitName = f.ItemData.UnitName
                                }
                            }).ToList() : null,
                        }),
                        ItemNameStr = c.ItemNameStr,
                        BillType = c.BillType,
                        TemplateId = c.TemplateId,
                        PrintCategory = c.PrintCategory,
                        PrintType = c.PrintType,
                        RetryCount = 0,//默认0次
                        SourceDeskName = c.OrderData?.DeskData?.DeskName??"",
                        State = KitchenTaskState.None
                    };
                    // Every task leaves here with RetryCount 0 and State KitchenTaskState.None.
                    // SourceDeskName reads DeskData through null-conditional access and falls back
                    // to an empty string when DeskData or its name is missing. ItemNameStr,
                    // BillType, TemplateId, PrintCategory and PrintType are copied unchanged from
                    // the model.
                    return task;
                }).ToList();
                // All tasks go to the DAO in a single call, in the same order as the input models,
                // with null passed as the second argument.
                m_kitchenPrintTaskDao.BatchInsert(taskList, null);
            }
            catch (Exception ex)
            {
                // The log entry holds the full serialized input list and the exception text at
                // EXCEPTION level, which is the only trace of a failed batch because the exception
                // is not rethrown.
                GLog.Instance.WriteLog($"厨打任务添加打印任务-新,异常AddKitModelNew，kitModels:：{JsonConvert.SerializeObject(kitModels)},信息：{ex.ToString()}", GLogEnum.EXCEPTION);
            }
            // Reached after both a completed insert and a caught exception, so IsOperation does
            // not stay true after a failure inside the try.
            IsOperation = false;
        }
    }
}
