/*
 * Sends a sale order's items to kitchen printers. KitPrint_Do1 unpacks the parameter bundle and
 * returns early when printing is off or the print type is excluded. It then narrows the item list
 * in stages: the printable-item check, one item per printer on table changes, a progress-state
 * filter chosen by print type, and a printer redirect for weight notices. The remaining items are
 * grouped by kitchen print scheme using the printer numbers of parents and children, and each
 * matched scheme, with its backup and KitData1 scheme, gets a job started through
 * KitPrintModelStart. Last, when enabled, one total-dish slip built from a copy of the order is
 * queued through AddKitModelNew or AddKitModel.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    public partial class KitchenPrintProxy
    {
        /// <summary>
        /// Returns without printing on any early exit; it reports nothing to the caller. Items from
        /// the caller's list are filtered by reference, so the Memo appends and PrinterNo rewrites
        /// further down change the caller's objects.
        /// </summary>
        private void KitPrint_Do1(KitPrintParam kitPrintParam)
        {
            SaleOrderData saleOrderData = kitPrintParam.SaleOrderData;
            List<SaleItemData> list = kitPrintParam.SaleItemDataList;
            KitPrintType kitPrintType = kitPrintParam.PrintType;
            string sourceAreaName = kitPrintParam.SourceAreaName;
            // Nothing prints when the proxy is disabled or the order or item list is missing.
            if (!Enable || saleOrderData == null || list == null)
            {
                return;
            }
            // A table change prints nothing at all when IsChangeTableNotPrint is set; otherwise it
            // continues to the one-per-printer step below.
            if (kitPrintType == KitPrintType.ChangeTable && IsChangeTableNotPrint)
            {
                return;
            }
            // OrderFinance jobs are not handled by this path and are dropped here.
            if (kitPrintType == KitPrintType.OrderFinance)
            {
                return;
            }
            // An item qualifies only if it has a nonzero category, its Memo does not contain
            // "Premium", and it has a real printer number. For example, PrinterNo "0" with
            // PrintOptionData.PrinterNo "5" still qualifies, while both empty or both "0" does
            // not.
            Func<SaleItemData, bool> func = delegate (SaleItemData f)
            {
                if (f.ItemCategoryId != 0 && (string.IsNullOrEmpty(f.Memo) || !f.Memo.Contains("Premium")))
                {
                    return (!string.IsNullOrEmpty(f.ItemData.PrintOptionData.PrinterNo) && !f.ItemData.PrintOptionData.PrinterNo.Equals("0")) || (!string.IsNullOrEmpty(f.PrinterNo) && !f.PrinterNo.Equals("0"));
                }
                return false;
            };
            // printItems holds the same objects as list, not copies.
            List<SaleItemData> printItems = list.Where(func).ToList();
            // On a table change with a source area, only the first item per printer number is
            // kept, so each printer gets one notice rather than one slip per dish.
            if (IsChangeTableNotPrintItems && kitPrintType == KitPrintType.ChangeTable && !string.IsNullOrEmpty(sourceAreaName))
            {
                List<SaleItemData> onePerPrinter = new List<SaleItemData>();
                foreach (SaleItemData item in printItems)
                {
                    // This is a linear search per item, so the first item seen for a printer
                    // number wins. Items A("1"), B("1") and C("2") keep A and C.
                    if (onePerPrinter.Find(delegate (SaleItemData f)
                    {
                        return f.PrinterNo == item.PrinterNo;
                    }) == null)
                    {
                        onePerPrinter.Add(item);
                    }
                }

                if (onePerPrinter != null && onePerPrinter.Count > 0)
                {
                    printItems = onePerPrinter;
                }
            }

            // Stop here when no item qualified; later steps index printItems[0].
            if (printItems.Count <= 0)
            {
                return;
            }
            // Only the listed types are filtered by progress state; ChangeTable, BillPrint,
            // HXWeightNotice and other types pass through unchanged.
            switch (kitPrintType)
            {
                case KitPrintType.Normal:
                case KitPrintType.SbtPrintPreTicket:
                case KitPrintType.SzUpFoodNotice:
                    {
                        // With IsPrintWaitItems on, items that are waiting, weight-confirmed or
                        // serve-printed are kept, and the break skips the weight-confirmation
                        // filter below.
                        if (IsPrintWaitItems)
                        {
                            printItems = printItems.Where(delegate (SaleItemData f)
                            {
                                return f.ProgressState == SaleItemProgressStatus.KitWaitProcess || f.ProgressState == SaleItemProgressStatus.KitWeightConfirmed || f.ProgressState == SaleItemProgressStatus.ServePrinted;
                            }).ToList();
                            // When the wait-item setting equals "2", serve-printed items get a
                            // fixed waiting note appended to Memo, which changes the caller's
                            // item.
                            if (m_printWaitItemType == "2")
                            {
                                printItems.Where(delegate (SaleItemData f)
                                {
                                    return f.ProgressState == SaleItemProgressStatus.ServePrinted;
                                }).ToList().ForEach(delegate (SaleItemData f)
                                {
                                    f.Memo += " 待叫，厨师准备中...";
                                });
                            }

                            break;
                        }

                        otherSettingProxy.GetKitWeightConfrim();

                        // With weight confirmation off, unprocessed items (KitNoProcess) also
                        // print. With it on, only waiting or weight-confirmed items print, so
                        // unconfirmed weighed items wait.
                        if (!otherSettingProxy.KitWeightConfrim)
                        {
                            printItems = printItems.Where(delegate (SaleItemData f)
                            {
                                return f.ProgressState == SaleItemProgressStatus.KitNoProcess || f.ProgressState == SaleItemProgressStatus.KitWaitProcess || f.ProgressState == SaleItemProgressStatus.KitWeightConfirmed;
                            }).ToList();
                        }
                        else
                        {
                            printItems = printItems.Where(delegate (SaleItemData f)
                            {
                                return f.ProgressState == SaleItemProgressStatus.KitWaitProcess || f.ProgressState == SaleItemProgressStatus.KitWeightConfirmed;
                            }).ToList();
                        }

                        break;
                    }
                // Take-out slips carry only items whose state is TasteOrdered.
                case KitPrintType.SZ_TakeOut:
                    printItems = printItems.Where(delegate (SaleItemData f)
                    {
                        return f.ProgressState == SaleItemProgressStatus.TasteOrdered;
                    }).ToList();
                    break;
            }
            // For a weight notice with the feature on, items and children still unprocessed are
            // redirected to the configured notice scheme number. They are then matched to that
            // scheme below, while other items keep their own printer.
            if (IsHxPrintWeightNotice && kitPrintType == KitPrintType.HXWeightNotice)
            {
                string tempHxPrintWeightNoticeSchemeNo = HxPrintWeightNoticeSchemeNo;
                foreach (SaleItemData item2 in printItems)
                {
                    if (item2.ProgressState == SaleItemProgressStatus.KitNoProcess)
                    {
                        item2.PrinterNo = tempHxPrintWeightNoticeSchemeNo;
                    }

                    if (item2.ChildItems != null && item2.ChildItems.Any())
                    {
                        foreach (SaleItemData childItem in item2.ChildItems)
                        {
                            if (childItem.ProgressState == SaleItemProgressStatus.KitNoProcess)
                            {
                                childItem.PrinterNo = tempHxPrintWeightNoticeSchemeNo;
                            }
                        }
                    }
                }
            }
            else if (!IsHxPrintWeightNotice && kitPrintType == KitPrintType.HXWeightNotice)
            {
                // A weight notice is dropped entirely when the feature is off.
                return;
            }

            // Child printer numbers are added as well, because a parent with children is routed by
            // its children's numbers in the scheme loop.
            List<string> printSchnemesNos = (from s in printItems
                                             select s.PrinterNo).Distinct().ToList();
            foreach (SaleItemData item3 in printItems)
            {
                if (item3.ChildItems != null && item3.ChildItems.Count > 0)
                {
                    printSchnemesNos.AddRange((from s in item3.ChildItems
                                               select s.PrinterNo).ToList());
                }
            }

            // Only schemes whose number appears among the collected printer numbers receive a job.
            // If none match, no per-scheme slip prints, though the total-dish slip below can still
            // run.
            List<KitPrintSchemesData> matchedSchemes = (from s in GetKitchenPrintSchemes()
                                               where printSchnemesNos.Contains(s.KitPrintSchemeNo)
                                               select s).ToList();
            if (matchedSchemes != null && matchedSchemes.Count > 0)
            {
                KitPrintBillTypePrintParam kitPrintBillTypePrintParam = null;
                foreach (KitPrintSchemesData printScheme in matchedSchemes)
                {
                    // Each scheme gets a deep copy of the items, so trimming ChildItems and
                    // rewriting PrinterNo below leaves printItems and the other schemes unchanged. A
                    // parent with children is chosen only when one of its children maps to this
                    // scheme; its own PrinterNo is ignored.
                    List<SaleItemData> schemeItems = Microsoft.Common.Serial.Copy(printItems.FindAll(delegate (SaleItemData f)
                    {
                        // Counts the children whose trimmed printer number equals this scheme's
                        // number.
                        int num = 0;
                        if (f.ChildItems != null)
                        {
                            num = f.ChildItems.FindAll(delegate (SaleItemData child)
                            {
                                return child.PrinterNo.Trim() == printScheme.KitPrintSchemeNo;
                            }).Count();
                        }
                        // Example: parent P with PrinterNo "3" and children on "1" and "2" is
                        // picked for schemes "1" and "2" but not "3". A childless item is picked
                        // only by its own trimmed PrinterNo.
                        return (f.PrinterNo != null && f.PrinterNo.Trim() == printScheme.KitPrintSchemeNo && (f.ChildItems == null || f.ChildItems.Count == 0)) || num > 0;
                    })) as List<SaleItemData>;
                    foreach (SaleItemData item4 in schemeItems)
                    {
                        if (item4.ChildItems != null)
                        {
                            // Each copy keeps only the children for this scheme, and the parent is
                            // relabelled with the scheme number. In the example, scheme "1"
                            // receives P relabelled "1" with just its "1" child.
                            item4.ChildItems = item4.ChildItems.FindAll(delegate (SaleItemData f)
                            {
                                return f.PrinterNo.Trim() == printScheme.KitPrintSchemeNo;
                            });
                            if (item4.ChildItems != null && item4.ChildItems.Count > 0)
                            {
                                item4.PrinterNo = printScheme.KitPrintSchemeNo;
                                item4.ItemData.PrintOptionData.PrinterNo = printScheme.KitPrintSchemeNo;
                            }
                        }
                    }

                    // The backup scheme is looked up by KitPrintBackupSchemeNo; it stays null when
                    // that number is blank or no scheme has it.
                    KitPrintSchemesData backKitPrintSchemesData = null;
                    if (!string.IsNullOrWhiteSpace(printScheme.KitPrintBackupSchemeNo))
                    {
                        backKitPrintSchemesData = GetKitchenPrintSchemes().Find(delegate (KitPrintSchemesData c)
                        {
                            return c.KitPrintSchemeNo == printScheme.KitPrintBackupSchemeNo;
                        });
                    }

                    // Each scheme's job carries its own filtered copy of the items together with
                    // the original order and source area name.
                    kitPrintBillTypePrintParam = new KitPrintBillTypePrintParam(printScheme, backKitPrintSchemesData, kitPrintType, saleOrderData, schemeItems, sourceAreaName);
                    KitPrintModelStart(kitPrintBillTypePrintParam);
                    // A scheme with KitData1 sends the same items as a second job through that
                    // scheme, with no backup.
                    if (printScheme.KitData1 != null)
                    {
                        kitPrintBillTypePrintParam = new KitPrintBillTypePrintParam(printScheme.KitData1, null, kitPrintType, saleOrderData, schemeItems, sourceAreaName);
                        KitPrintModelStart(kitPrintBillTypePrintParam);
                    }
                }
            }

            // The total-dish slip also covers BillPrint and uses the filtered printItems, not the raw
            // list; the log records the raw count.
            if ((kitPrintType == KitPrintType.Normal || kitPrintType == KitPrintType.BillPrint || kitPrintType == KitPrintType.SbtPrintPreTicket || kitPrintType == KitPrintType.SzUpFoodNotice) && IsPrintTotalDishBill && printItems.Count > 0)
            {
                // The caller's class and method are taken from stack frame 1 for the log line.
                GLog.Instance.WriteLog($"厨打总单{kitPrintType.ToString()}:from {new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}.{new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name}();时间[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}],单号[{saleOrderData.OrderNo}],品项条数[{list.Count}]", GLogEnum.KitPrint);
                // The channel parameters come from the first filtered item under the OrderFinance
                // channel. SbtPrintPreTicket maps to SbtPreTicket and every other type to
                // OrderFinance. The order is deep-copied so that replacing ItemList below leaves
                // the caller's saleOrderData untouched.
                KitPrintModel totalDishModel = new KitPrintModel
                {
                    TemplateId = 0,
                    Param = GetChannelInitParam(KitPrintType.OrderFinance, printItems[0], null),
                    BackUpParam = null,
                    PrintType = ((kitPrintType == KitPrintType.SbtPrintPreTicket) ? KitPrintType.SbtPreTicket : KitPrintType.OrderFinance),
                    PrintCategory = KitPrintCategory.TotalDish,
                    BillType = KitPrintBillType.OrderFinanceBill,
                    OrderData = (Microsoft.Common.Serial.Copy(saleOrderData) as SaleOrderData)
                };
                // BillPrint overrides the print type set above with DMPrtTotal_Kitchen.
                if (kitPrintType == KitPrintType.BillPrint)
                {
                    totalDishModel.PrintType = KitPrintType.DMPrtTotal_Kitchen;
                }

                // The merged list replaces printItems only when the merge returns no error and a
                // non-empty result; otherwise the unmerged items print.
                if (IsMergeSameItemKit)
                {
                    SQLResult<List<SaleItemData>> sQLResult = SaleOrderTool.MergeSameSaleItemData_TotalKitPrint(printItems);
                    if (string.IsNullOrEmpty(sQLResult.ErrMessage) && sQLResult.Data != null && sQLResult.Data.Count > 0)
                    {
                        printItems = sQLResult.Data;
                    }
                }

                // The slip lists the filtered items, possibly merged, not the full order. They are
                // the same objects held in printItems.
                totalDishModel.OrderData.ItemList = printItems;
                // The environment flag chooses the queueing call; AddKitModelNew takes a list, so
                // the single model is wrapped in one.
                if (SysEnvironment.IsNewKitchenDesignScheme)
                {
                    AddKitModelNew(new List<KitPrintModel> { totalDishModel });
                }
                else
                {
                    AddKitModel(totalDishModel);
                }
            }
        }
    }
}
