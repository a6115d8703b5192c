/*
 * Prepares a sale order's items for the total-order ticket and hands them to one of three print
 * routines. PrintTotalReceipt first passes the order, printTotalTicketProxy and the order's
 * FromType to TablePrintSchemeProxy.SetPrintTotalReceiptParam. It then works on a Serial.Copy of
 * the item list. On that copy it strips "Z999" property entries while marking the title as packed,
 * and turns each item's attached positions into numbered "position" child lines. Two system
 * parameters then choose the layout: one ticket per item category, one per item id, or a single
 * ticket for the whole order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TablePrintScheme;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 打印控制类 2020/10/21
    /// </summary>
    public partial class PrintTemplate
    {

        /// <summary>
        /// 打印总单小票接口
        /// </summary>
        /// <param name="_orisaleOrderData">订单数据</param>
        /// <param name="_orisaleItemDatas">菜品数据</param>
        /// <param name="_showPrintAgainText">是否显示再次打印字样</param>
        /// <param name="_isReturn">是否显示顾客联</param>
        /// <param name="_rePrint">是否重打</param>
        /// <returns></returns>
        public SQLResult<string> PrintTotalReceipt(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas,
            bool _showPrintAgainText = false, bool _isReturn = false, bool _rePrint = false, int tryagain=1,
            OrderFromType triggerFromType = OrderFromType.CommonPos, string _title = "总单")
        {
            // The print scheme is set up from the order before any item is looked at, so this step
            // runs even when the item list is empty.
            TablePrintSchemeProxy tablePrintSchemeProxy = new TablePrintSchemeProxy();
            tablePrintSchemeProxy.SetPrintTotalReceiptParam(_orisaleOrderData, printTotalTicketProxy, _orisaleOrderData.FromType);

            SQLResult<string> printResult = new SQLResult<string>();
            #region 过滤已退菜的商品

            // A null or empty item list skips all filtering and printing; only the result object
            // created above is returned.
            if (_orisaleItemDatas != null && _orisaleItemDatas.Any())
            {
                // All edits below (property filtering, position lines, renumbering) are made on
                // the list returned by Serial.Copy, and that list is what gets printed.
                List<SaleItemData> newSaleItemDatas = Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;

                foreach (SaleItemData item in newSaleItemDatas)
                {
                    // Packed-item handling is skipped for package orders, so their items keep any
                    // "Z999" entries and the title is not changed.
                    if (!_orisaleOrderData.IsPackage)
                    {
                        if (item.AttachPropertyItemList != null)
                        {
                            // Items with a "Z999" property lose those entries, and the title gets
                            // the "(打包)" suffix. The Contains check keeps the suffix from being
                            // added twice: "总单" becomes "总单(打包)" at the first such item and stays
                            // that way for later ones.
                            if (item.AttachPropertyItemList.Any(c => c.PropertyItemCode == "Z999"))
                            {
                                item.AttachPropertyItemList = item.AttachPropertyItemList.FindAll(c => c.PropertyItemCode != "Z999");
                                if (!_title.Contains("打包"))
                                {
                                    _title += "(打包)";
                                }

                                // Children are filtered only when their parent carried "Z999";
                                // children of other items keep their "Z999" entries.
                                if (item.ChildItems != null && item.ChildItems.Any())
                                {
                                    foreach (var itemChild in item.ChildItems)
                                    {
                                        // A child item without a property list is left as it is.
                                        itemChild.AttachPropertyItemList = itemChild.AttachPropertyItemList?.FindAll(c => c.PropertyItemCode != "Z999");
                                    }
                                }
                            }

                        }
                    }

                    //菜品位置信息
                    if (item.AttachPositionItemList != null && item.AttachPositionItemList.Any())
                    {
                        // The parent's own properties are dropped whenever it has positions, in
                        // both branches below; newly built position lines take their properties
                        // from each attached position instead.
                        item.AttachPropertyItemList = new List<AttachPropertyItemData>();
                        // Position sub-lines already exist, so they are only numbered and not
                        // rebuilt. An existing number prefix is replaced, not added to.
                        if (item.ChildItems.Any(c => c.ItemCode == "position"))
                        {
                            int positionNo = 0;
                            for (int i = 0; i < item.ChildItems.Count; i++)
                            {
                                // Only position children are numbered; other children keep their names.
                                if (item.ChildItems[i].ItemCode != "position") continue;
                                positionNo++;
                                // The counter counts only position children, so other children in
                                // between leave no gaps: "(3)Left", a side dish and "Right" become
                                // "(1)Left", the side dish unchanged, and "(2)Right".
                                item.ChildItems[i].ItemData.ItemName = string.Format("({0}){1}", positionNo, Regex.Replace(item.ChildItems[i].ItemData.ItemName ?? "", @"^\(\d+\)", ""));

                            }
                        }
                        else
                        {
                            // Builds one child line per attached position in list order, each with
                            // quantity 1 and the parent's print options. ItemData's name gets a
                            // 1-based prefix, so the second position "Right" prints as "(2)Right",
                            // while the line's own ItemName keeps the bare position name.
                            List<SaleItemData> positions = new List<SaleItemData>();
                            for (int i = 0; i < item.AttachPositionItemList.Count; i++)
                            {

                                positions.Add(new SaleItemData()
                                {
                                    ItemId = item.AttachPositionItemList[i].FlavorId,
                                    ItemName = item.AttachPositionItemList[i].PositionName,
                                    AttachPropertyItemList = item.AttachPositionItemList[i].AttachPropertyItemList,
                                    SaleQuantity = 1,
                                    ItemCode = "position",
                                    ItemData = new ItemData()
                                    {
                                        Checked = "1",
                                        ItemId = item.AttachPositionItemList[i].FlavorId,
                                        ItemName = string.Format("({0}){1}", i + 1, item.AttachPositionItemList[i].PositionName),
                                        ItemCode = "position",
                                        PrintOptionData = item.ItemData.PrintOptionData
                                    }
                                });
                            }

                            if (positions.Any())
                            {
                                item.ChildItems.AddRange(positions);
                            }
                        }
                    }
                }


                #region 移动菜品到分割单打印
                // Both split modes read system parameters that default to "N". When both are "Y",
                // only the split by category runs, because the item-id split sits in the else
                // branch.
                if (SQLiteSystemParmProxy.GetValue("IsPrintBillSubTotalList", "N") == "Y")
                {
                    // Groups keep the order in which each category first appears in the item list,
                    // so the tickets come out in that order.
                    List<long> categoryIds = newSaleItemDatas.GroupBy(c => c.ItemCategoryId).Select(f => f.Key).Distinct().ToList();
                    List<SaleItemData> itemFinal = null;
                    foreach (var categoryId in categoryIds)
                    {
                        itemFinal = newSaleItemDatas.FindAll(c => c.ItemCategoryId == categoryId);

                        // Each category's ticket uses a fresh Serial.Copy of the original order,
                        // with ItemList and SaleAmount replaced by that category's values.
                        SaleOrderData saleOrderData = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                        saleOrderData.ItemList = itemFinal;
                        // The two filters split the items with no overlap. An item with SaleAmount
                        // 0 or a nonzero DiscountType counts as SalePrice × SaleQuantity, and any
                        // other item counts as its SaleAmount. Each item then adds its attach and
                        // child amounts. E.g. price 10, quantity 2, SaleAmount 0, AttachAmount 1
                        // gives 21; SaleAmount 18, DiscountType 0, AttachAmount 2 gives 20; the
                        // category total is 41.
                        saleOrderData.SaleAmount = itemFinal.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != 0)).Sum(f => f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount)
                        + itemFinal.Where(f => f.SaleAmount != 0 && f.DiscountType == 0).Sum(f => f.SaleAmount + f.AttachAmount + f.ChildAttachAmount+f.ChildddPriceAmount);

                     
                        TotalReceiptSubtotal(saleOrderData, itemFinal, _showPrintAgainText, _isReturn, _rePrint, 1, _title);
                    }
                }
                else if (SQLiteSystemParmProxy.GetValue("IsPrintSingleDishList", "N") == "Y")
                {
                    // Despite its name, categoryIds here holds item ids, so each distinct ItemId
                    // gets its own ticket.
                    List<long> categoryIds = newSaleItemDatas.GroupBy(c => c.ItemId).Select(f => f.Key).Distinct().ToList();
                    List<SaleItemData> itemFinal = null;
                    SaleOrderData saleOrderData = null;
                    foreach (var itemId in categoryIds)
                    {
                        itemFinal = newSaleItemDatas.FindAll(c => c.ItemId == itemId);

                        saleOrderData = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                        // The order copy is checked before use; if Serial.Copy yields null, no
                        // ticket is printed for that item id.
                        if (saleOrderData != null)
                        {
                            saleOrderData.ItemList = itemFinal;
                            // Same amount rule as in the category split, applied to all lines that
                            // share one item id.
                            saleOrderData.SaleAmount = itemFinal.Where(f => f.SaleAmount == 0 || (f.SaleAmount != 0 && f.DiscountType != 0)).Sum(f => f.SalePrice * f.SaleQuantity + f.AttachAmount + f.ChildAttachAmount+f.ChildddPriceAmount)
                                + itemFinal.Where(f => f.SaleAmount != 0 && f.DiscountType == 0).Sum(f => f.SaleAmount + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount);
                            TotalReceiptForSingleDish(saleOrderData, itemFinal, _showPrintAgainText, _isReturn, _rePrint, 1, _title);
                        }
                    }
                }
                else
                {
                    // Without a split mode, the whole copied item list prints on one ticket with
                    // the original order, whose SaleAmount is not recomputed here.
                    TotalReceipt(_orisaleOrderData, newSaleItemDatas, _showPrintAgainText, _isReturn, _rePrint, 1, false, _title);
                }
                #endregion
            }
            #endregion
            return printResult;
        }
    }
}
