/*
 * Turns one order into kitchen and label print jobs. It first resolves an area id and builds the
 * regional print rules, then sends separate jobs for dishes without attached positions, for dishes
 * with positions, and for the whole order. Each per-group job works on the list returned by
 * Serial.Copy of the order's items rather than on _orderData.ItemList directly. Rules are grouped
 * by their Number and sent in ascending key order, with one KitPrint_Do call per group. printType
 * and the two return-item flags decide which branches run, and any exception is logged and
 * swallowed, so Operate does not throw to its caller.
 */
using System;
using System.Linq;

using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 打印代理类
    /// </summary>
    public partial class KitchenPrintProxy
    {
        private sealed partial class KitchenPrintTask
        {
            /// <summary>
            /// Runs the whole print pass for one order. A 崇义打印称重菜品 job with IsHxPrintWeightNotice
            /// off ends early at the first group it reaches, which skips every later section and
            /// the success log.
            /// </summary>
            internal void Operate()
            {
                // Everything sits in one try block. An exception stops the remaining sections, but
                // KitPrint_Do calls made before the failure are not undone here; the error is only
                // logged.
                try
                {

                    // The desk's area takes priority; an order without a desk starts with area -1.
                    long areaId = orderData.DeskData != null ? orderData.DeskData.AreaId : -1;
                    // Any negative area falls back to the card-number flows, not just -1. For
                    // example, a desk area of -5 is also replaced when flows exist.
                    if (areaId < 0 && orderData.SaleCardNoFlows != null && orderData.SaleCardNoFlows.Any())
                    {
                        // Only the first flow's AreaId is read, even if several flows carry
                        // different areas.
                        areaId = orderData.SaleCardNoFlows[0].AreaId;
                    }
                    // Only the exact value -1 is tested here. An area that is still -1 after both
                    // lookups becomes -99 for the listed order sources, other sources keep -1, and
                    // a leftover -5 stays -5.
                    if (areaId == -1 && (orderData.FromType == OrderFromType.设置折扣
                        || orderData.FromType == OrderFromType.拷贝订单
                        || orderData.FromType == OrderFromType.赠菜
                        || orderData.FromType == OrderFromType.充值
                        || orderData.FromType == OrderFromType.自助最低消费
                        || orderData.FromType == OrderFromType.自助会员储值
                        || orderData.FromType == OrderFromType.自助会员消费
                        || orderData.FromType == OrderFromType.自助会员充值
                        || orderData.FromType == OrderFromType.企业企业充值
                        || orderData.FromType == OrderFromType.企业挂帐
                        || orderData.FromType == OrderFromType.企业往来帐挂帐
                        || orderData.FromType == OrderFromType.预定金)
                        )
                    {
                        // This value reaches SetItemPrintOption only for dishes without positions;
                        // the position sections pass area 0 instead.
                        areaId = -99;
                    }

                    #region 打印区域
                    // Filled only inside the position section further down; it stays null when no
                    // item has attached positions.
                    List<ItemRegionalData> flavorRegionalList = null;
                    // Only configured rules with a PrinterId above zero take part. The synthetic
                    // entries added below set no PrinterId, and they are kept because they are
                    // added after this filter.
                    List<ItemRegionalData> itemRegionalList = _KitchenPrintProxyOption
                        .GetItemRegionals()
                        .Where(x => x.PrinterId > 0).ToList();
                    // Each item whose ItemId and ItemCategoryId are both negative gets two extra
                    // rules, one kitchen and one label. Both are tied to the item's row through
                    // RowIndex and to the item's own PrinterNo, which is null when the item has no
                    // print option data.
                    foreach (var item in _orderData.ItemList.Where(s => s.ItemId < 0 && s.ItemCategoryId < 0).ToList())
                    {
                        // Number 1 puts this rule into the same group as any configured rules
                        // numbered 1, so it is sent with that group rather than as a job of its
                        // own.
                        itemRegionalList.Add(new ItemRegionalData
                        {
                            ItemId = -1,
                            AreaId = 0,
                            PrinterNo = item.ItemData?.PrintOptionData?.PrinterNo,
                            KitchenRegionalType = KitchenRegionalType.BDTN,
                            ProductRegionalType = ProductRegionalType.ProductPrint,
                            Number = 1,
                            RowIndex = item.RowNo,
                            PrintType = PrintType.KitPint
                        });
                        // Because its PrintType is Label, this twin entry is picked up only by the
                        // label groups and never by the kitchen groups.
                        itemRegionalList.Add(new ItemRegionalData
                        {
                            ItemId = -1,
                            AreaId = 0,
                            PrinterNo = item.ItemData?.PrintOptionData?.PrinterNo,
                            ProductRegionalType = ProductRegionalType.Label,
                            KitchenRegionalType = KitchenRegionalType.NoKit,
                            Number = 1,
                            RowIndex = item.RowNo,
                            PrintType = PrintType.Label
                        });
                    }
                    // For 赠打出品, every IsCommentPackage item gets a kitchen rule fixed to PrinterNo
                    // "1" in group 1.
                    if (printType == KitPrintType.赠打出品)
                    {
                        foreach (var item in _orderData.ItemList.Where(s => s.IsCommentPackage).ToList())
                        {
                            itemRegionalList.Add(new ItemRegionalData { ItemId = (int)item.ItemId, AreaId = 0, PrinterNo = "1", KitchenRegionalType = KitchenRegionalType.BDTN, ProductRegionalType = ProductRegionalType.ProductPrint, Number = 1, RowIndex = item.RowNo, PrintType = PrintType.KitPint });
                        }
                    }
                    #endregion
                    #region 菜品厨打
                    // Runs when at least one item has no attached positions (a null or empty
                    // list). A mixed order runs both this section and the position section below.
                    if (_orderData.ItemList.Count(c => c.AttachPositionItemList == null || (c.AttachPositionItemList != null && !c.AttachPositionItemList.Any())) > 0) //没有包含位置的菜品 
                    {
                        // Skipped only when this is a 退菜抵消 job with IsReturnItemNotKitPrint true,
                        // or when no kitchen rule exists at all. The GroupBy and OrderBy before
                        // Count do not change whether that count is zero.
                        if ((printType != KitPrintType.退菜抵消 || _KitchenPrintProxyOption.IsReturnItemNotKitPrint == false) && itemRegionalList.Where(x => x.PrintType == PrintType.KitPint).GroupBy(x => x.Number).OrderBy(x => x.Key).Count() > 0)
                        {
                            // Declared outside the group loop, so an item id redirected to the
                            // weight-notice scheme in one group is not redirected again in later
                            // groups. Each later group works on a fresh copy, so in those groups
                            // that item keeps the option SetItemPrintOption gave it.
                            List<string> flavorNameList = new List<string>();
                            // Groups are ordered by Number. For example, rules numbered 2, 1 and 2
                            // give two passes: key 1 first, then key 2 with both of its rules.
                            List<IGrouping<int, ItemRegionalData>> itemRegionalGroups
                                = itemRegionalList.Where(x => x.PrintType == PrintType.KitPint)
                                .GroupBy(x => x.Number).OrderBy(x => x.Key).ToList();
                            foreach (var index in itemRegionalGroups)
                            {
                                var _regionals = index.ToList();
                                // A new copy for each group keeps one group's rewritten print
                                // options out of the next group's job.
                                var tempSaleItemDataList = Serial.Copy(_orderData.ItemList) as List<SaleItemData>;
                                // Dishes with attached positions are dropped here because the
                                // position section handles them.
                                tempSaleItemDataList = tempSaleItemDataList.FindAll(c => c.AttachPositionItemList == null || (c.AttachPositionItemList != null && !c.AttachPositionItemList.Any()));
                                // Top-level items are matched against this group's rules with the
                                // resolved areaId, and then their children are matched the same
                                // way.
                                _KitchenPrintProxyOption.SetItemPrintOption(PrintType.KitPint, areaId, tempSaleItemDataList, _regionals);
                                tempSaleItemDataList.ForEach(item =>
                                {
                                    // ChildItems must not be null for any item, since Count() is
                                    // called on it; only empty child lists are skipped.
                                    if (item.ChildItems.Count() > 0)
                                    {
                                        _KitchenPrintProxyOption.SetItemPrintOption(PrintType.KitPint, areaId, item.ChildItems, _regionals);
                                    }
                                });

                                //称重单重量通知
                                if (this._KitchenPrintProxyOption.IsHxPrintWeightNotice && printType == KitPrintType.崇义打印称重菜品)
                                {
                                    // The scheme number replaces the print option of 待称重 dishes
                                    // whose PrinterNo is not "0".
                                    var schemeNo = this._KitchenPrintProxyOption.HxPrintWeightNoticeSchemeNo;
                                    string itemId = "0";
                                    foreach (var item in tempSaleItemDataList)
                                    {
                                        // A dish with null ItemData gives a null id here and is
                                        // then skipped by the null check below.
                                        itemId = item.ItemData?.ItemId.ToString();
                                        if (!flavorNameList.Contains(itemId))
                                        {
                                            // A dish is redirected only when it is 待称重, has
                                            // ItemData, and its PrinterNo is not "0".
                                            // PrintOptionData must be non-null whenever ItemData
                                            // is set. The whole option object is replaced, so
                                            // values assigned by SetItemPrintOption are dropped.
                                            if (item.ProgressState == SaleItemProgressStatus.待称重 && item.ItemData != null && item.ItemData.PrintOptionData.PrinterNo != "0")
                                            {
                                                flavorNameList.Add(itemId);
                                                item.ItemData.PrintOptionData = new ItemOptionPrintData() { PrinterNo = schemeNo };
                                            }
                                            // Children are scanned whenever the parent's id is new
                                            // to flavorNameList, even if the parent itself was not
                                            // redirected, and child ids are never added to that
                                            // list.
                                            if (item.ChildItems != null && item.ChildItems.Any())
                                            {
                                                foreach (var _item in item.ChildItems)
                                                {
                                                    if (_item.ProgressState == SaleItemProgressStatus.待称重 && _item.ItemData != null && _item.ItemData.PrintOptionData.PrinterNo != "0")
                                                    {
                                                        _item.ItemData.PrintOptionData = new ItemOptionPrintData() { PrinterNo = schemeNo };
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (!this._KitchenPrintProxyOption.IsHxPrintWeightNotice && printType == KitPrintType.崇义打印称重菜品)
                                {
                                    // This returns from Operate, not just from the loop. Once
                                    // reached, nothing later runs: no labels, no position dishes
                                    // and no whole-order ticket.
                                    return;
                                }

                                // Sends one kitchen job per Number group, carrying the original
                                // order, this group's rewritten copy of the items and the caller's
                                // source.
                                _KitchenPrintProxyOption.KitPrint_Do(
                                        new KitPrintParam(_orderData, tempSaleItemDataList
                                            , printType, sourceAreaName), PrintType.KitPint, source);
                            }
                        }
                        // Label printing uses its own flag, IsReturnItemNotManuPrint, so a 退菜抵消
                        // job can print labels while skipping kitchen tickets, or the other way
                        // round.
                        if (printType != KitPrintType.退菜抵消 || _KitchenPrintProxyOption.IsReturnItemNotManuPrint == false)
                        {
                            // 赠打出品 jobs never print labels here, so the IsCommentPackage rules
                            // added above only feed kitchen tickets.
                            if (printType != KitPrintType.赠打出品)
                            {
                                itemRegionalList.Where(x => x.PrintType == PrintType.Label)
                                .GroupBy(x => x.Number).OrderBy(x => x.Key).ToList()
                                .ForEach(g =>
                                {
                                    var _regionals = g.ToList();
                                    // Unlike the kitchen pass, this copy is not filtered. Items
                                    // with positions therefore go through these label groups as
                                    // well as through the position label pass below.
                                    var tempSaleItemDataList = Serial.Copy(_orderData.ItemList) as List<SaleItemData>;
                                    _KitchenPrintProxyOption.SetItemPrintOption(PrintType.Label, areaId, tempSaleItemDataList, _regionals);
                                    tempSaleItemDataList.ForEach(item =>
                                    {
                                        // There is no empty check here as in the kitchen pass, so
                                        // every item's ChildItems must be non-null.
                                        _KitchenPrintProxyOption.SetItemPrintOption(PrintType.Label, areaId, item.ChildItems, _regionals);
                                    });
                                    // Labels skip the weight-notice redirect and keep whatever
                                    // options SetItemPrintOption set.
                                    _KitchenPrintProxyOption.KitPrint_Do(
                                        new KitPrintParam(_orderData, tempSaleItemDataList
                                            , printType, sourceAreaName), PrintType.Label, source);
                                });
                            }
                        }
                    }

                    // Position dishes are left out entirely for 赠打出品 jobs.
                    if (_orderData.ItemList.Count(c => c.AttachPositionItemList != null && c.AttachPositionItemList.Any()) > 0 && printType != KitPrintType.赠打出品)
                    {
                        // Position dishes use their own flavor rule set, which is again limited to
                        // rules that have a printer.
                        flavorRegionalList = _KitchenPrintProxyOption
                        .GetFlavorRegionals()
                        .Where(x => x.PrinterId > 0).ToList();
                        // Same rule as the dish section: this is skipped only for a 退菜抵消 job with
                        // IsReturnItemNotKitPrint true.
                        if ((printType != KitPrintType.退菜抵消 || _KitchenPrintProxyOption.IsReturnItemNotKitPrint == false))
                        {
                            // A new list, separate from the one in the dish section, so ids
                            // redirected there do not block redirects here.
                            List<string> flavorNameList = new List<string>();
                            List<IGrouping<int, ItemRegionalData>> itemRegionalFlavorGroups
                                = flavorRegionalList.Where(x => x.PrintType == PrintType.KitPint).GroupBy(x => x.Number).OrderBy(x => x.Key).ToList();
                            // Without flavor kitchen rules, the position dishes still print once.
                            // They are routed only by their temporary flavors and sent with an
                            // empty source instead of the caller's.
                            if (itemRegionalFlavorGroups.Count <= 0)
                            {
                                var tempSaleItemDataList = Serial.Copy(_orderData.ItemList) as List<SaleItemData>;
                                tempSaleItemDataList = tempSaleItemDataList.FindAll(c => c.AttachPositionItemList != null && c.AttachPositionItemList.Any());
                                foreach (var item in tempSaleItemDataList)
                                {
                                    // Each copied dish loses its own attached properties. In the
                                    // grouped pass below, the positions' properties travel on the
                                    // position children instead.
                                    item.AttachPropertyItemList = new List<AttachPropertyItemData>();
                                    // Every position with a TempFlavor overwrites the dish's
                                    // PrintOptionData, so the last one wins. For example,
                                    // positions A then B leave B's FlavorKitchPrintId. ItemData
                                    // must be non-null for such dishes.
                                    foreach (var pos in item.AttachPositionItemList.FindAll(c => c.TempFlavor != null))
                                    {
                                        var itemOption = new ItemOptionPrintData();
                                        itemOption.PrinterNo = pos.TempFlavor.FlavorKitchPrintId;
                                        itemOption.LabelPrintOpened = "Y";
                                        item.ItemData.PrintOptionData = itemOption;
                                    }
                                }
                                // The empty source string here differs from the dish section,
                                // which passes the caller's source.
                                _KitchenPrintProxyOption.KitPrint_Do(
                                       new KitPrintParam(_orderData, tempSaleItemDataList
                                           , printType, sourceAreaName), PrintType.KitPint, "");
                            }
                            // For each flavor rule group, the same temp-flavor routing is applied
                            // first; then the dish and its position children are matched against
                            // the group's rules.
                            foreach (var index in itemRegionalFlavorGroups)
                            {
                                var _regionals = index.ToList();
                                var tempSaleItemDataList = Serial.Copy(_orderData.ItemList) as List<SaleItemData>;
                                tempSaleItemDataList = tempSaleItemDataList.FindAll(c => c.AttachPositionItemList != null && c.AttachPositionItemList.Any());
                                foreach (var item in tempSaleItemDataList)
                                {
                                    item.AttachPropertyItemList = new List<AttachPropertyItemData>();
                                    foreach (var pos in item.AttachPositionItemList.FindAll(c => c.TempFlavor != null))
                                    {
                                        var itemOption = new ItemOptionPrintData();
                                        itemOption.PrinterNo = pos.TempFlavor.FlavorKitchPrintId;
                                        itemOption.LabelPrintOpened = "Y";
                                        item.ItemData.PrintOptionData = itemOption;
                                    }
                                }
                                // Area 0 is used here instead of the resolved areaId, so position
                                // dishes are matched without the desk or card area.
                                _KitchenPrintProxyOption.SetItemPrintOption(PrintType.KitPint, 0, tempSaleItemDataList, _regionals);
                                // The list already holds only items with positions, so this
                                // FindAll keeps every item.
                                tempSaleItemDataList.FindAll(c => c.AttachPositionItemList != null && c.AttachPositionItemList.Any()).ForEach(item =>
                                {

                                    // Each qualifying position becomes a child SaleItemData tagged
                                    // ItemCode "position" with quantity 1, carrying the position's
                                    // own attached properties.
                                    var positionItemList = new List<SaleItemData>();
                                    // Positions with a positive FlavorId take that id and get no
                                    // print option of their own; the SetItemPrintOption call below
                                    // assigns one.
                                    foreach (var pos in item.AttachPositionItemList.FindAll(c => c.FlavorId > 0))
                                    {
                                        positionItemList.Add(new SaleItemData
                                        {
                                            ItemId = pos.FlavorId,
                                            ItemName = pos.PositionName,
                                            AttachPropertyItemList = pos.AttachPropertyItemList,
                                            SaleQuantity = 1,
                                            ItemCode = "position",
                                            ItemData = new ItemData
                                            {
                                                Checked = "1",
                                                ItemId = pos.FlavorId,
                                                ItemName = pos.PositionName,
                                                ItemCode = "position",
                                            }
                                        });
                                    }
                                    // Positions with a negative FlavorId and a TempFlavor get
                                    // ItemId -1 and are sent straight to the flavor's kitchen
                                    // printer. Positions with FlavorId 0, or a negative id without
                                    // a TempFlavor, are left out.
                                    foreach (var pos in item.AttachPositionItemList.FindAll(c => c.FlavorId < 0 && c.TempFlavor != null))
                                    {
                                        positionItemList.Add(new SaleItemData
                                        {
                                            ItemId = -1,
                                            ItemName = pos.PositionName,
                                            AttachPropertyItemList = pos.AttachPropertyItemList,
                                            SaleQuantity = 1,
                                            ItemCode = "position",
                                            ItemData = new ItemData
                                            {
                                                Checked = "1",
                                                ItemId = -1,
                                                ItemName = pos.PositionName,
                                                ItemCode = "position",
                                                PrintOptionData = new ItemOptionPrintData
                                                {
                                                    PrinterNo = pos.TempFlavor.FlavorKitchPrintId,
                                                    LabelPrintOpened = "Y"
                                                }
                                            }
                                        });
                                    }
                                    if (positionItemList.Any())
                                    {
                                        // Children are added only if none already has ItemCode
                                        // "position". When the copied order already carries
                                        // position children, the whole new list is dropped, which
                                        // avoids duplicates.
                                        if (!item.ChildItems.Any(c => c.ItemCode == "position"))
                                        {
                                            item.ChildItems.AddRange(positionItemList);
                                        }
                                    }
                                    // Only children with a positive ItemId are matched, so the -1
                                    // temp-flavor children keep the printer set above.
                                    _KitchenPrintProxyOption.SetItemPrintOption(PrintType.KitPint, 0, item.ChildItems.FindAll(c => c.ItemId > 0), _regionals);
                                });

                                //称重单重量通知
                                if (this._KitchenPrintProxyOption.IsHxPrintWeightNotice && printType == KitPrintType.崇义打印称重菜品)
                                {
                                    // Applies the same redirect as the dish section, with one
                                    // extra branch in the middle.
                                    var schemeNo = this._KitchenPrintProxyOption.HxPrintWeightNoticeSchemeNo;
                                    string itemId = "0";
                                    foreach (var item in tempSaleItemDataList)
                                    {
                                        itemId = item.ItemData?.ItemId.ToString();
                                        if (!flavorNameList.Contains(itemId))
                                        {
                                            if (item.ProgressState == SaleItemProgressStatus.待称重 && item.ItemData != null && item.ItemData.PrintOptionData.PrinterNo != "0")
                                            {
                                                flavorNameList.Add(itemId);
                                                item.ItemData.PrintOptionData = new ItemOptionPrintData() { PrinterNo = schemeNo };
                                            }
                                            else if (item.ItemData != null && item.AttachPositionItemList != null && item.AttachPositionItemList.Any())
                                            {
                                                // The list holds only dishes with positions, so this
                                                // branch catches every dish that has ItemData but is
                                                // not redirected above, whatever its weighing state.
                                                // The child branch below is therefore reached only
                                                // when ItemData is null.
                                                flavorNameList.Add(itemId);
                                                item.ItemData.PrintOptionData = new ItemOptionPrintData() { PrinterNo = schemeNo };
                                            }
                                            else if (item.ChildItems != null && item.ChildItems.Any())
                                            {
                                                foreach (var _item in item.ChildItems)
                                                {
                                                    if (_item.ProgressState == SaleItemProgressStatus.待称重 && _item.ItemData != null && _item.ItemData.PrintOptionData.PrinterNo != "0")
                                                    {
                                                        _item.ItemData.PrintOptionData = new ItemOptionPrintData() { PrinterNo = schemeNo };
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (!this._KitchenPrintProxyOption.IsHxPrintWeightNotice && printType == KitPrintType.崇义打印称重菜品)
                                {
                                    // The same early exit from Operate. Reaching it skips the
                                    // position labels and the whole-order ticket, although earlier
                                    // dish jobs and labels have already been sent.
                                    return;
                                }

                                // This is sent with an empty source, like the fallback above.
                                _KitchenPrintProxyOption.KitPrint_Do(
                                        new KitPrintParam(_orderData, tempSaleItemDataList
                                            , printType, sourceAreaName), PrintType.KitPint, "");
                            }
                        }
                        // Labels for position dishes follow the same IsReturnItemNotManuPrint rule
                        // as the dish labels.
                        if (printType != KitPrintType.退菜抵消 || _KitchenPrintProxyOption.IsReturnItemNotManuPrint == false)
                        {
                            //正常勾授的标签打印
                            foreach (var g in flavorRegionalList.Where(x => x.PrintType == PrintType.Label)
                                .GroupBy(x => x.Number).OrderBy(x => x.Key).ToList())
                            {
                                var _regionals = g.ToList();
                                var tempSaleItemDataList = Serial.Copy(_orderData.ItemList) as List<SaleItemData>;
                                // Only position dishes are kept here, and the label pass applies
                                // no TempFlavor override to the dish itself.
                                tempSaleItemDataList = tempSaleItemDataList.FindAll(c => c.AttachPositionItemList != null && c.AttachPositionItemList.Any());
                                foreach (var item in tempSaleItemDataList)
                                {
                                    item.AttachPropertyItemList = new List<AttachPropertyItemData>();
                                }

                                _KitchenPrintProxyOption.SetItemPrintOption(PrintType.Label, 0, tempSaleItemDataList, _regionals);
                                tempSaleItemDataList.FindAll(c => c.AttachPositionItemList != null && c.AttachPositionItemList.Any()).ForEach(item =>
                                {

                                    var positionItemList = new List<SaleItemData>();
                                    foreach (var pos in item.AttachPositionItemList.FindAll(c => c.FlavorId > 0))
                                    {
                                        positionItemList.Add(new SaleItemData
                                        {
                                            ItemId = pos.FlavorId,
                                            ItemName = pos.PositionName,
                                            AttachPropertyItemList = pos.AttachPropertyItemList,
                                            SaleQuantity = 1,
                                            ItemCode = "position",
                                            ItemData = new ItemData
                                            {
                                                Checked = "1",
                                                ItemId = pos.FlavorId,
                                                ItemName = pos.PositionName,
                                                ItemCode = "position",
                                            }
                                        });
                                    }
                                    // For labels, the temporary flavor's FlavorProductPrintId is
                                    // used instead of FlavorKitchPrintId.
                                    foreach (var pos in item.AttachPositionItemList.FindAll(c => c.FlavorId < 0 && c.TempFlavor != null))
                                    {
                                        positionItemList.Add(new SaleItemData
                                        {
                                            ItemId = -1,
                                            ItemName = pos.PositionName,
                                            AttachPropertyItemList = pos.AttachPropertyItemList,
                                            SaleQuantity = 1,
                                            ItemCode = "position",
                                            ItemData = new ItemData
                                            {
                                                Checked = "1",
                                                ItemId = -1,
                                                ItemName = pos.PositionName,
                                                ItemCode = "position",
                                                PrintOptionData = new ItemOptionPrintData
                                                {
                                                    PrinterNo = pos.TempFlavor.FlavorProductPrintId,
                                                    LabelPrintOpened = "Y"
                                                }
                                            }
                                        });

                                    }
                                    if (positionItemList.Any())
                                    {
                                        if (!item.ChildItems.Any(c => c.ItemCode == "position"))
                                        {
                                            item.ChildItems.AddRange(positionItemList);
                                        }
                                    }
                                    _KitchenPrintProxyOption.SetItemPrintOption(PrintType.Label, 0, item.ChildItems.FindAll(c => c.ItemId > 0), _regionals);
                                });
                                // There is no fallback in this pass. With no flavor label rules,
                                // position dishes get no label from this section, though they
                                // still appear in the unfiltered dish label groups when the dish
                                // section ran.
                                _KitchenPrintProxyOption.KitPrint_Do(
                                    new KitPrintParam(_orderData, tempSaleItemDataList
                                        , printType, sourceAreaName), PrintType.Label, "");
                            }
                        }
                    }
                    #endregion

                    #region 全单厨打
                    // The whole-order ticket is skipped for 赠打出品.
                    if (printType != KitPrintType.赠打出品)
                    {
                        // A value of "1" splits the ticket by ItemCategoryId, with one
                        // TotalKitPrint_Do per category in first-seen order. For example,
                        // categories 5, 3, 5 give a ticket for 5 with two items, then one for 3.
                        // Any other value sends a single ticket.
                        if (_KitchenPrintProxyOption.KitListClassOrderPrint == "1")
                        {
                            var tempSaleItemDataList = Serial.Copy(_orderData.ItemList) as List<SaleItemData>;
                            var categoryIds = tempSaleItemDataList.GroupBy(c => c.ItemCategoryId).Select(f => f.Key).Distinct().ToList();
                            List<SaleItemData> tempList = null;
                            foreach (var categoryId in categoryIds)
                            {
                                tempList = tempSaleItemDataList.FindAll(c => c.ItemCategoryId == categoryId);
                                // Every category ticket takes its items from the same single copy.
                                _KitchenPrintProxyOption.TotalKitPrint_Do(
                                    new KitPrintParam(_orderData, tempList
                                        , printType, sourceAreaName));
                            }
                        }
                        else
                        {
                            // Here _orderData.ItemList itself is passed rather than a copy.
                            _KitchenPrintProxyOption.TotalKitPrint_Do(
                                    new KitPrintParam(_orderData, _orderData.ItemList
                                        , printType, sourceAreaName));
                        }
                    }
                    #endregion

                    // The success log is written only after all sections ran, and only for a
                    // non-empty list. For example, Tea with quantity 2 and Rice with quantity 1
                    // give "Tea*2,Rice*1".
                    if (_orderData?.ItemList != null && _orderData.ItemList.Count > 0)
                    {
                        var itemName = string.Join(",", _orderData.ItemList.Select(f => f.ItemName + "*" + f.SaleQuantity.ToString()));
                        GLog.Instance.WriteLog($"订单[{_orderData.OrderNo}]成功保存厨打指令:品项[{itemName}]", GLogEnum.SALE);
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text goes to the SALE log and nothing is rethrown, so the
                    // caller cannot tell a failed pass from a successful one.
                    GLog.Instance.WriteLog($"厨打失败：{ex}", GLogEnum.SALE);
                }
            }
        }
    }
}
