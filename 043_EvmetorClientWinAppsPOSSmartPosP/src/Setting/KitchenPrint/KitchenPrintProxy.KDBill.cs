/*
 * Builds kitchen print jobs for a sale order and queues them for printing. TotalKitPrint_Do
 * filters a copy of the order's items by progress state and queues one whole-table bill. The two
 * KitPrintModelStart overloads choose the kitchen and/or manufacturing category and hand off to
 * KitPrintBillTypePrint, which picks the per-item, per-table or per-category layout.
 * KitPrintOneItemOneBill builds one print model per item or per child item. When
 * SysEnvironment.IsNewKitchenDesignScheme is set, models are gathered and passed in one
 * AddKitModelNew call; otherwise each model goes to AddKitModel as soon as it is built.
 */
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// kitchenprint(print) proxy
    /// (厨打打印) 代理
    /// </summary>
    public partial class KitchenPrintProxy
    {
        /// <summary>
        /// Prints the whole-table summary bill: the first switch narrows the items by progress
        /// state for the print type, and the second builds and queues one model when summary
        /// printing is enabled and items remain.
        /// </summary>
        private void TotalKitPrint_Do(KitPrintParam kitPrintParam)
        {
            #region do start
            var crtSaleOrderData = kitPrintParam.SaleOrderData;
            var crtSaleItemData = kitPrintParam.SaleItemDataList;
            var crtKitPrintType = kitPrintParam.PrintType;
            var crtSourceAreaName = kitPrintParam.SourceAreaName;
            // Filtering and later edits work on this list, so the item list in kitPrintParam keeps
            // its full contents.
            var kitItems = Microsoft.Common.Serial.Copy(crtSaleItemData) as List<SaleItemData>;

            // BillClose has no case here, so a close bill keeps every item passed in, whatever its
            // progress state.
            switch (crtKitPrintType)
            {
                case KitPrintType.BillSingleItem:
                case KitPrintType.BillModify:
                case KitPrintType.BillModifySingleItem:
                    // With wait-item printing on, Cooking items are printed too. Otherwise only
                    // the CookWaiting1, Callable and CookReady states are considered.
                    if (IsPrintWaitItems)
                    {
                        kitItems = kitItems.Where(f => f.ProgressState == SaleItemProgressStatus.Callable || f.ProgressState == SaleItemProgressStatus.CookReady || f.ProgressState == SaleItemProgressStatus.Cooking).ToList();
                        // Mode "2" marks items still cooking with a waiting note so the kitchen
                        // can tell them from ready items; any other mode prints them unmarked.
                        if (m_printWaitItemType == "2")
                        {
                            kitItems.Where(f => f.ProgressState == SaleItemProgressStatus.Cooking).ToList().ForEach(f =>
                            {
                                // Appends to the Memo of copies of the caller's items, so the
                                // waiting note does not stay on the caller's own objects.
                                f.Memo += " 待叫，厨师准备中...";
                            });
                        }
                    }
                    else
                    {
                        // This call comes before KitWeightConfrim is read, so the flag reflects
                        // whatever this call loads.
                        otherSettingProxy.GetKitWeightConfrim();
                        // With weight confirmation on, CookWaiting1 items are left off the summary
                        // and only Callable or CookReady items remain.
                        if (otherSettingProxy.KitWeightConfrim)
                        {
                            kitItems = kitItems.Where(f => f.ProgressState == SaleItemProgressStatus.Callable || f.ProgressState == SaleItemProgressStatus.CookReady).ToList();
                        }
                        else
                        {
                            // Without weight confirmation, CookWaiting1 items are printed
                            // alongside Callable and CookReady ones.
                            kitItems = kitItems.Where(f => f.ProgressState == SaleItemProgressStatus.CookWaiting1 || f.ProgressState == SaleItemProgressStatus.Callable || f.ProgressState == SaleItemProgressStatus.CookReady).ToList();
                        }
                    }

                    break;

                case KitPrintType.WakeUp:
                    kitItems = kitItems.Where(f => f.ProgressState == SaleItemProgressStatus.WaitCall).ToList();
                    break;
            }

            // Only bill-type print kinds produce a summary. WakeUp and any other type fall through
            // without queuing anything.
            switch (crtKitPrintType)
            {
                case KitPrintType.BillSingleItem:
                case KitPrintType.BillClose:
                case KitPrintType.BillModify:
                case KitPrintType.BillModifySingleItem:
                    // The count check is needed before kitItems[0] is read below. If filtering
                    // removed every item, no summary is printed.
                    if (IsPrintTotalDishBill && kitItems.Count > 0)
                    {
                        // Frame 1 of the stack trace is the caller of this method, so the log
                        // shows who asked for the summary. The item count logged is the unfiltered
                        // count passed in, not the filtered one.
                        GLog.Instance.WriteLog(string.Format("厨打总单{5}:from {0}.{1}();时间[{2}],单号[{3}],品项条数[{4}]",
                                        new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                                        new StackTrace().GetFrame(1).GetMethod().Name,
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), crtSaleOrderData.OrderNo, crtSaleItemData.Count, crtKitPrintType.ToString()
                                        ), GLogEnum.NormalLog);

                        // The copy supplies the order-level data for the model, so the caller's
                        // SaleOrderData is not the object handed to the print queue.
                        var newSaleOrderData = Microsoft.Common.Serial.Copy(crtSaleOrderData) as SaleOrderData;
                        if (newSaleOrderData != null && newSaleOrderData.ItemList != null && newSaleOrderData.ItemList.Any())
                        {
                            foreach (var item in newSaleOrderData.ItemList)
                            {
                                // Each attached position becomes a child line with quantity 1 and
                                // item code "position", and the parent's own property list is
                                // emptied. For example, an item with two positions ends up with
                                // two such children.
                                if (item.AttachPositionItemList != null && item.AttachPositionItemList.Any())
                                {
                                    item.AttachPropertyItemList = new List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData>();
                                    item.ChildItems = new List<SaleItemData>();
                                    foreach (var attachPositionItem in item.AttachPositionItemList)
                                    {
                                        item.ChildItems.Add(new SaleItemData()
                                        {
                                            ItemId = attachPositionItem.FlavorId,
                                            ItemName = attachPositionItem.PositionName,
                                            AttachPropertyItemList = attachPositionItem.AttachPropertyItemList,
                                            SaleQuantity = 1m,
                                            ItemCode = "position",
                                            ItemData = new ItemData()
                                            {
                                                Checked = "1",
                                                ItemId = attachPositionItem.FlavorId,
                                                ItemName = attachPositionItem.PositionName,
                                                ItemCode = "position"
                                            }
                                        });
                                    }
                                }
                            }
                        }

                        // The same position expansion is applied to the filtered items themselves,
                        // because they later replace the copy's item list; these are copies of the
                        // caller's objects, so the rebuilt property and child lists stay off them.
                        foreach (var item in kitItems)
                        {
                            if (item.AttachPositionItemList != null && item.AttachPositionItemList.Any())
                            {
                                item.AttachPropertyItemList = new List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData>();
                                item.ChildItems = new List<SaleItemData>();
                                foreach (var attachPositionItem in item.AttachPositionItemList)
                                {
                                    item.ChildItems.Add(new SaleItemData() { ItemId = attachPositionItem.FlavorId, ItemName = attachPositionItem.PositionName, AttachPropertyItemList = attachPositionItem.AttachPropertyItemList, SaleQuantity = 1m, ItemCode = "position", ItemData = new ItemData() { Checked = "1", ItemId = attachPositionItem.FlavorId, ItemName = attachPositionItem.PositionName, ItemCode = "position" } });
                                }
                            }
                        }

                        // The channel is resolved from the first filtered item; this runs only
                        // when at least one item remains.
                        var model = new KitPrintModel
                        {
                            Param = GetChannelInitParam(KitPrintType.BillConfirm, kitItems[0], null),
                            BackUpParam = null,
                            PrintType = crtKitPrintType == KitPrintType.BillModify ? KitPrintType.BillModifyBill : KitPrintType.BillConfirm,
                            PrintCategory = KitPrintCategory.All,
                            BillType = KitPrintBillType.OneTableOneBill,
                            OrderData = newSaleOrderData
                        };

                        // The print type mapping runs in steps: BillModify becomes BillModifyBill,
                        // and every other case starts as BillConfirm. BillClose is then overridden
                        // to Close, so BillSingleItem and BillModifySingleItem stay BillConfirm.
                        if (crtKitPrintType == KitPrintType.BillClose)
                        {
                            model.PrintType = KitPrintType.Close;
                        }

                        // Merging happens after the channel was taken from kitItems[0], so the
                        // channel is based on the first filtered line from before the merge.
                        if (IsMergeSameItemKit)
                        {
                            var merge = SaleOrderTool.MergeSameSaleItemData_TotalKitPrint(kitItems);
                            // If the merge reports an error or returns nothing, the unmerged
                            // filtered list is printed instead.
                            if (string.IsNullOrEmpty(merge.ErrMessage) && merge.Data != null && merge.Data.Count > 0)
                            {
                                kitItems = merge.Data;
                            }
                        }

                        // The filtered, expanded and possibly merged items replace the copied
                        // order's item list, so the bill shows only what passed the state filter.
                        model.OrderData.ItemList = kitItems;
                        // The new scheme takes a list of models, so the single summary model is
                        // wrapped in a one-element list.
                        if (SysEnvironment.IsNewKitchenDesignScheme)
                        {
                            AddKitModelNew(new List<KitPrintModel>() { model });
                        }
                        else
                        {
                            AddKitModel(model);
                        }
                    }
                    break;
            }
            #endregion do start
        }

        /// <summary>
        /// kitchenprint hint
        /// (厨打提示) 
        /// </summary>
        /// <param name="printParam"></param>
        private void KitPrintModelStart(KitPrintBillTypePrintParam printParam)
        {
            #region do start
            // Kitchen runs before manufacturing, and both reuse the same printParam. When both are
            // enabled, or in preview, the category is left as Manuf after the call.
            if (printParam.KitPrintSchemesData.IsEnableKitPrint == 1
                || IsPrintPreView)
            {
                printParam.KitPrintCategory = KitPrintCategory.Kit;
                KitPrintBillTypePrint(printParam);
            }
            // Preview mode forces both categories to print, even if the scheme disables them.
            if (printParam.KitPrintSchemesData.IsEnableManuf == 1
                || IsPrintPreView)
            {
                printParam.KitPrintCategory = KitPrintCategory.Manuf;
                KitPrintBillTypePrint(printParam);
            }
            #endregion do start
        }

        /// <summary>
        /// Unlike the overload above, the requested print type picks a single category: Menu prints
        /// the kitchen bill and Receipt prints the manufacturing bill, each only if the scheme
        /// enables it.
        /// </summary>
        private void KitPrintModelStart(KitPrintBillTypePrintParam printParam, PrintType _ptype)
        {
            #region do start
            // No-weigh change notices are dropped unless the scheme's OpenNoWeighPrintType is 1,
            // whatever the requested print type.
            if (printParam.PrintType == KitPrintType.NoWeighChange
                && printParam.KitPrintSchemesData.OpenNoWeighPrintType != 1)
            {
                return;
            }
            if (printParam.KitPrintSchemesData.IsEnableKitPrint == 1
                && _ptype == PrintType.Menu)
            {
                printParam.KitPrintCategory = KitPrintCategory.Kit;
                KitPrintBillTypePrint(printParam);
            }
            if (printParam.KitPrintSchemesData.IsEnableManuf == 1
                && _ptype == PrintType.Receipt)
            {
                printParam.KitPrintCategory = KitPrintCategory.Manuf;
                KitPrintBillTypePrint(printParam);
            }
            #endregion do start
        }

        #region BillType
        /// <summary>
        /// kitchenprint Bill (小票类)
        /// (厨打打印) 代理
        /// </summary>
        private void KitPrintBillTypePrint(KitPrintBillTypePrintParam printParam)
        {
            #region 基础定义 var definition
            // The bill layout comes from the kitchen setting unless the category is Manuf, which
            // uses the scheme's ManufBillType instead.
            var billType = printParam.KitPrintSchemesData.KitPrintBillType;
            switch (printParam.KitPrintCategory)
            {
                case KitPrintCategory.Manuf:
                    billType = printParam.KitPrintSchemesData.ManufBillType;
                    break;
            }
            #endregion

            #region check kitchenprint
            // The chosen layout decides how items are split into print models.
            switch (billType)
            {
                case KitPrintBillType.OneItemOneBill:
                    KitPrintOneItemOneBill(printParam);
                    break;

                case KitPrintBillType.OneTableOneBill:
                    KitPrintOneTableOneBill(printParam);
                    break;

                case KitPrintBillType.OneCategoryOneBill:
                // Any bill type not listed above, including an unset one, is printed as one bill
                // per category.
                default:
                    KitPrintOneCategoryOneBill(printParam);
                    break;
            }
            #endregion
        }

        #region 厨打按单张小票打印
        /// <summary>
        /// Produces one print model per matching item, or per child of an item that has children.
        /// Each model carries its own copy of the order with a one-line item list.
        /// </summary>
        private void KitPrintOneItemOneBill(KitPrintBillTypePrintParam printParam)
        {
            #region vars
            var kitchenPrintSchemesData = printParam.KitPrintSchemesData;
            var backUpkitchenPrintSchemesData = printParam.KitBackUpPrintSchemesData;
            var printCategory = printParam.KitPrintCategory;
            var printType = printParam.PrintType;
            var currentSaleOrder = printParam.SaleOrderData;
            var saleItemDataList = printParam.SaleItemDataList;
            var sourceDeskName = printParam.SourceAreaName;
            // For wake-up prints, a NoPrint setting for the active category ends the method before
            // any model is built or queued.
            if (printParam.PrintType == KitPrintType.WakeUp)
            {
                if (printCategory == KitPrintCategory.Kit && kitchenPrintSchemesData.KitWakeUpPrintBillType == WakeUpPrintBillType.NoPrint)
                {
                    return;
                }
                if (printCategory == KitPrintCategory.Manuf && kitchenPrintSchemesData.ManufWakeUpBillType == WakeUpPrintBillType.NoPrint)
                {
                    return;
                }
            }

            var printType2 = printType;
            var kitPrintBillType = kitchenPrintSchemesData.KitPrintBillType;
            var printTemplate = kitchenPrintSchemesData.KitPrintTemplate;
            // The manufacturing category changes three things at once: the channel print type, the
            // bill layout and the template. The kitchen category keeps the print type it was
            // given.
            switch (printCategory)
            {
                case KitPrintCategory.Manuf:
                    printType2 = KitPrintType.Manuf;
                    kitPrintBillType = kitchenPrintSchemesData.ManufBillType;
                    printTemplate = kitchenPrintSchemesData.ManufPrintTemplate;
                    break;
            }

            List<KitPrintModel> ourPrintModels;
            #endregion vars    

            #region 同品项分类汇总
            // When merging is on, identical lines are combined before the loop, so one bill covers
            // the merged quantity. If the merge fails or returns nothing, the original lines are
            // kept.
            if (IsSameItemKit)
            {
                var merge = SaleOrderTool.MergeSameSaleItemData(saleItemDataList, true);
                if (string.IsNullOrEmpty(merge.ErrMessage) && merge.Data != null && merge.Data.Count > 0)
                {
                    saleItemDataList = merge.Data;
                }
            }
            #endregion

            #region 循环打印
            ourPrintModels = new List<KitPrintModel>();
            foreach (var crtSaleItemData in saleItemDataList)
            {
                // Items whose printer number matches this scheme are printed. An item with
                // children is printed even without a match, and its children are not checked
                // against the scheme.
                if (crtSaleItemData.PrinterNo.Equals(kitchenPrintSchemesData.KitPrintSchemeNo) || (crtSaleItemData.ChildItems != null && crtSaleItemData.ChildItems.Count > 0))
                {
                    // An item with no children gets a single bill with a main channel and a backup
                    // channel, both resolved for that item.
                    if (crtSaleItemData.ChildItems == null || crtSaleItemData.ChildItems.Count < 1)
                    {
                        var kitPrintModel = new KitPrintModel()
                        {
                            TemplateId = printTemplate,
                            Param = GetChannelInitParam(printType2, crtSaleItemData, kitchenPrintSchemesData),
                            BackUpParam = GetChannelInitParam(printType2, crtSaleItemData, backUpkitchenPrintSchemesData),
                            PrintType = printType,
                            PrintCategory = printCategory,
                            SourceDeskName = sourceDeskName,
                            BillType = kitPrintBillType,
                            OrderData = Microsoft.Common.Serial.Copy(currentSaleOrder) as SaleOrderData
                        };

                        // For wake-up prints, only the WakeUpOnly setting puts the item on the
                        // bill. Any other non-NoPrint setting queues the bill with an empty item
                        // list.
                        if (printParam.PrintType == KitPrintType.WakeUp)
                        {
                            if (printCategory == KitPrintCategory.Kit && kitchenPrintSchemesData.KitWakeUpPrintBillType == WakeUpPrintBillType.WakeUpOnly)
                            {
                                kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { crtSaleItemData };
                            }
                            else if (printCategory == KitPrintCategory.Manuf && kitchenPrintSchemesData.ManufWakeUpBillType == WakeUpPrintBillType.WakeUpOnly)
                            {
                                kitPrintModel.TemplateId = kitchenPrintSchemesData.ManufPrintTemplate;
                                kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { crtSaleItemData };
                            }
                            else
                            {
                                // This case is reached for wake-up settings other than NoPrint or
                                // WakeUpOnly, and for a category whose own setting is not
                                // WakeUpOnly.
                                kitPrintModel.OrderData.ItemList = new List<SaleItemData>();
                            }
                        }
                        else
                        {
                            kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { crtSaleItemData };
                        }

                        // The new scheme gathers models and submits them all after the loop. The
                        // old scheme queues each model immediately.
                        if (SysEnvironment.IsNewKitchenDesignScheme)
                        {
                            ourPrintModels.Add(kitPrintModel);
                        }
                        else
                        {
                            AddKitModel(kitPrintModel);
                        }
                    }
                    else
                    {
                        // An item with children yields one bill per child. For example, a parent
                        // with three children produces three models, each with its own channel
                        // resolved from that child.
                        foreach (var item in crtSaleItemData.ChildItems)
                        {
                            // Here the template starts as the kitchen template even for the
                            // manufacturing category, and no backup channel is set. Only the Manuf
                            // WakeUpOnly branch switches the template below.
                            var kitPrintModel = new KitPrintModel()
                            {
                                TemplateId = kitchenPrintSchemesData.KitPrintTemplate,
                                Param = GetChannelInitParam(printType2, item, kitchenPrintSchemesData),
                                PrintType = printType,
                                PrintCategory = printCategory,
                                SourceDeskName = sourceDeskName,
                                BillType = kitPrintBillType,
                                OrderData = Microsoft.Common.Serial.Copy(currentSaleOrder) as SaleOrderData
                            };

                            // The JSON round trip gives each bill its own parent object. Setting
                            // ChildItems to just this child leaves the other bills' parents and
                            // the original item unchanged.
                            var nCrtSaleItemData = JsonConvert.DeserializeObject<SaleItemData>(JsonConvert.SerializeObject(crtSaleItemData));
                            nCrtSaleItemData.ChildItems = new List<SaleItemData>() { item };

                            // Wake-up handling matches the single-item branch, but the bill shows
                            // the cloned parent carrying one child.
                            if (printParam.PrintType == KitPrintType.WakeUp)
                            {
                                if (printCategory == KitPrintCategory.Kit && kitchenPrintSchemesData.KitWakeUpPrintBillType == WakeUpPrintBillType.WakeUpOnly)
                                {
                                    kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { nCrtSaleItemData };
                                }
                                else if (printCategory == KitPrintCategory.Manuf && kitchenPrintSchemesData.ManufWakeUpBillType == WakeUpPrintBillType.WakeUpOnly)
                                {
                                    kitPrintModel.TemplateId = kitchenPrintSchemesData.ManufPrintTemplate;
                                    kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { nCrtSaleItemData };
                                }
                                else
                                {
                                    kitPrintModel.OrderData.ItemList = new List<SaleItemData>();
                                }
                            }
                            else
                            {
                                kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { nCrtSaleItemData };
                            }

                            // Same split as above: the model is collected under the new scheme and
                            // queued at once under the old one.
                            if (SysEnvironment.IsNewKitchenDesignScheme)
                            {
                                ourPrintModels.Add(kitPrintModel);
                            }
                            else
                            {
                                AddKitModel(kitPrintModel);
                            }
                        }
                    }
                }
            }
            #endregion 循环打印

            // Under the new scheme, every model from this call is submitted in one batch. The call
            // is still made when no item matched and the list is empty.
            if (SysEnvironment.IsNewKitchenDesignScheme)
            {
                AddKitModelNew(ourPrintModels);
            }
        }
        #endregion
        #endregion BillType

    }
}
