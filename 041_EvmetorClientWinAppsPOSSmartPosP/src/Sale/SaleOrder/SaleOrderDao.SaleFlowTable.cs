/*
 * Builds in-memory SaleFlows and ChronographyItems rows for a sale order's items before they are
 * written to the local database. CreateSaleFlowTable fills in missing item names and card numbers,
 * numbers new items after the bill's stored rows, and flattens package children under their
 * parent. It then writes one SaleFlows row per item and gives each item a TimeStampId when it has
 * none. CreateChronograyhyItem copies each timed item's TimeStampId into SaleFlowTimeStampId, so
 * running it after CreateSaleFlowTable is what gives those rows a value to link on.
 * CreateSaleFlowRow builds a single SaleFlows row for one item.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    using Evmetor.Client.WinApps.POS.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
    using System.Linq;
    using Npgsql;
    using Microsoft.AjaxJsonEx;
    using Microsoft.Common.Extensoin;

    public partial class SaleOrderDao 
    {
        private DataTable CreateChronograyhyItem(SaleOrderData saleOrderData, List<SaleItemData> _itemList, DbTransaction _trans)
        {
            // The table structure is fetched before the empty checks, but the method returns null
            // rather than an empty table when there are no items or no timed items, so callers
            // must test for null.
            DataTable table = ComEntityBase.GetTableStruct("ChronographyItems", _trans);
            if (_itemList.Count <= 0)
            {
                return null;
            }
            List<SaleItemData> source = _itemList.Where(x => x.ChronographyItem != null).Select(x => x).ToList();
            if (source.Count <= 0)
            {
                return null;
            }
            foreach (SaleItemData data in source)
            {
                if (data.ChronographyItem != null)
                {
                    ChronographyItemData chronographyItem = data.ChronographyItem;
                    DataRow row = table.NewRow();
                    string chronographyData = chronographyItem.ChronographyData;
                    row.SetValue("BillId", saleOrderData.OrderId);
                    row.SetValue("BillNo", saleOrderData.OrderNo);
                    row.SetValue("RowNo", data.RowNo);
                    row.SetValue("ItemId", data.ItemId);
                    // When the order carries a desk list, the first desk wins: a list of desks A
                    // and B puts A on every row; otherwise the order's own DeskId is used.
                    if ((saleOrderData.DeskList != null) && (saleOrderData.DeskList.Count > 0))
                    {
                        row.SetValue("DeskId", saleOrderData.DeskList[0].DeskId);
                    }
                    else
                    {
                        row.SetValue("DeskId", saleOrderData.DeskId);
                    }
                    row.SetValue("ChronographyId", chronographyItem.ChronographyId);
                    row.SetValue("ChronographyType", (int)chronographyItem.ChronographyType);
                    row.SetValue("ChronographyData", chronographyData);
                    // New timed rows always start at Status 0, stamped with the local clock rather
                    // than SysEnvironment.WorkTime.
                    row.SetValue("Status", 0);
                    row.SetValue("Createtime", DateTime.Now);
                    // This is the key back to the SaleFlows row; an item whose TimeStampId is
                    // still blank here writes a blank link.
                    row.SetValue("SaleFlowTimeStampId", data.TimeStampId);
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        public void ClearChronograyhyItem(SaleOrderData saleOrderData)
        {
        }

        private DataTable CreateSaleFlowTable(SaleOrderData _saleOrderData, List<SaleItemData> _itemList, string _exFields, DbTransaction _trans)
        {
            // Columns named in _exFields are stripped from the structure, so every SetValue below
            // must tolerate a column that is no longer present.
            DataTable addTable = ComEntityBase.GetTableStruct("SaleFlows", _trans);
            Table.RemoveColumns(addTable, _exFields);
            // A null list returns the empty structured table before the order's CreateTime and
            // UpdateTime are touched.
            if (_itemList == null)
            {
                return addTable;
            }
            // CreateTime is set only once, when blank, while UpdateTime is refreshed on every
            // call.
            if (string.IsNullOrWhiteSpace(_saleOrderData.CreateTime))
            {
                _saleOrderData.CreateTime = SysEnvironment.WorkTime;
            }
            _saleOrderData.UpdateTime = SysEnvironment.WorkTime;
            // New row numbers continue from the value GetMaxRowno returns for this bill: if it
            // returns N and the items arrive with RowNo 0, 3, 0, they become N, 3, N+1. This cast
            // requires the transaction to be an NpgsqlTransaction.
            int num = GetMaxRowno(_saleOrderData.OrderNo, (NpgsqlTransaction)_trans).Data;
            List<SaleItemData> list = new List<SaleItemData>();
            foreach (SaleItemData _sale in _itemList)
            {
                // Each nameless item costs one lookup by tenant and item id; if nothing is found
                // the name stays blank.
                if (string.IsNullOrWhiteSpace(_sale.ItemName))
                {
                    ItemQuery _query = new ItemQuery();
                    _query.TenantId = _saleOrderData.TenantId;
                    _query.ItemId = _sale.ItemId;
                    ItemDao dao = new ItemDao();
                    SQLResult<ItemData> result = dao.SelectById(_query);
                    if (result.Data != null)
                    {
                        _sale.ItemName = result.Data.ItemName;
                    }
                }
                // Items without their own card number inherit the order's.
                if (string.IsNullOrWhiteSpace(_sale.CardNo))
                {
                    _sale.CardNo = _saleOrderData.CardNo;
                }
                // Unnumbered items take the next free number and are made top-level by resetting
                // ParentNo to 0.
                if (_sale.RowNo <= 0)
                {
                    _sale.RowNo = num++;
                    _sale.ParentNo = 0;
                }
                else
                if (!string.IsNullOrWhiteSpace(_sale.Memo) && _sale.Memo.ToLower().Contains("premium"))
                {
                    _sale.RowNo = num++;
                    _sale.ParentNo = 0;
                }
                if (_sale.ChildItems != null)
                {
                    // Children coded "position" are folded into the parent's
                    // AttachPositionItemList instead of getting rows of their own.
                    if (_sale.ChildItems.Any(c => c.ItemCode == "position"))
                    {
                        _sale.AttachPositionItemList = new List<AttachPositionItemData>();
                        foreach (var item in _sale.ChildItems.FindAll((c) => c.ItemCode == "position"))
                        {
                            // Find returns the first attach property flagged IsRelatedKitchen.
                            AttachPropertyItemData flavorData = item.AttachPropertyItemList.Find(c => c.IsRelatedKitchen);
                            // TempKitchen is comma-separated: its first part becomes the kitchen
                            // print id and its second the product print id. Both are read only
                            // when PropertyItemId is negative, in which case the flavor's name,
                            // price and printer ids are carried in a TempFlavor; otherwise
                            // TempFlavor is null.
                            string[] kitchen = flavorData.TempKitchen.Split(',');
                            _sale.AttachPositionItemList.Add(new AttachPositionItemData()
                            {
                                FlavorId = flavorData.PropertyItemId,
                                PositionCode = "position",
                                PositionId = item.ItemId,
                                PositionName = item.ItemName,
                                TempFlavor = flavorData.PropertyItemId < 0 ? new TempFlavorModel()
                                {
                                    FlavorName = flavorData.PropertyItemName,
                                    FlavorPrice = flavorData.Price,
                                    FlavorKitchPrintId = kitchen[0],
                                    FlavorProductPrintId = kitchen[1],
                                } : null,
                                AttachPropertyItemList = item.AttachPropertyItemList
                            });
                        }
                        // Clearing ChildItems drops every child of this item from the flattening
                        // below, including children not coded "position", so none of them get
                        // SaleFlows rows.
                        _sale.ChildItems = null;
                    }

                }
                //第一行数据保存
                list.Add(_sale);
                // Package children are added right after their parent so their rows follow it. For
                // example, a parent numbered 5 with two unnumbered children gives rows 6 and 7,
                // both with ParentNo 5. An already numbered child keeps its number but is always
                // re-pointed at this parent.
                if (_sale.ChildItems != null)
                {
                    //套餐的下级数据处理
                    foreach (SaleItemData _saleChild in _sale.ChildItems)
                    {
                        if (_saleChild.RowNo <= 0)
                        {
                            _saleChild.RowNo = num++;
                        }
                        _saleChild.ParentNo = _sale.RowNo;
                        list.Add(_saleChild);
                    }
                }
            }
            // Second pass: tenant, branch and branch code are copied from the order onto each
            // item, changing the caller's objects, before the row is written.
            for (int i = 0; i < list.Count; i++)
            {
                SaleItemData item = list[i];
                item.TenantId = _saleOrderData.TenantId;
                item.BranchId = _saleOrderData.BranchId;
                item.BranchCode = _saleOrderData.BranchCode;
                DataRow r = addTable.NewRow();
                r.SetValue("TenantId", item.TenantId);
                r.SetValue("BranchId", item.BranchId);
                r.SetValue("BillNo", _saleOrderData.OrderNo);
                r.SetValue("RowNo", item.RowNo);
                r.SetValue("ParentNo", item.ParentNo);
                r.SetValue("CategoryId", item.ItemData.CategoryId);
                r.SetValue("ItemId", item.ItemData.ItemId);
                r.SetValue("ItemCode", item.ItemData.ItemCode);
                r.SetValue("ItemName", item.ItemData.ItemName);
                r.SetValue("ItemSpecName", item.AttachPropertyItemList.GetValueString("PropertyItemName", "propertyCode", "spec"));
                // A missing PriceData is filled on the item itself with RetailPrice equal to
                // OriginalPrice; no column is written from it here.
                if (item.ItemData.PriceData == null)
                {
                    item.ItemData.PriceData = new ItemPriceData();
                    item.ItemData.PriceData.RetailPrice = item.OriginalPrice;
                }
                r.SetValue("OriginalPrice", item.OriginalPrice);
                r.SetValue("SalePrice", item.SalePrice);
                r.SetValue("SaleQty", item.SaleQuantity);
                r.SetValue("SaleMoney", item.SaleRealAmount);
                r.SetValue("DiscountReason", item.DiscountReason);
                r.SetValue("DiscountType", item.DiscountType);
                r.SetValue("DataFlag", 1);
                r.SetValue("Memo", item.Memo);
                r.SetValue("IsPrintedAccountBill", item.IsPrintedAccountBill);
                r.SetValue("ProgressState", item.ProgressState);
                r.SetValue("ProgressTime", item.ProgressTime);
                // Taste and condiment attach properties are picked by PropertyCode: their
                // PropertyItemIds go into the id columns and their Amounts are summed into the
                // amount columns.
                r.SetValue("FlavorsIds", item.AttachPropertyItemList.GetIDS<AttachPropertyItemData>("PropertyItemId", "PropertyCode", "taste"));
                r.SetValue("FlavorAddAmount", item.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode", "taste"));
                r.SetValue("IngredientIds", item.AttachPropertyItemList.GetIDS<AttachPropertyItemData>("PropertyItemId", "PropertyCode", "condiments"));
                r.SetValue("IngredientAmount", item.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode", "condiments"));
                // The whole attach property list is also stored as JSON, whatever its codes.
                string json = JsonTool.Serialize(item.AttachPropertyItemList);
                r.SetValue("AttachPropertyJson", json);
                // Items without position data store an empty string rather than a null.
                string attachPositionItemListJson = item.AttachPositionItemList == null ? "" : JsonTool.Serialize(item.AttachPositionItemList);
                r.SetValue("AttachPositionJson", attachPositionItemListJson);
                r.SetValue("ServerRowNo", item.ServerRowNo);
                r.SetValue("PrinterNo", item.PrinterNo);
                r.SetValue("LabelPrint", item.LabelPrint);
                r.SetValue("UnitName", item.UnitName);
                r.SetValue("DiscountRate", item.DiscountRate);
                r.SetValue("WeightState", item.WeightState);
                r.SetValue("ItemDetailId", item.ItemDetailId);
                r.SetValue("PackageAddPrice", item.PackageAddPrice);
                r.SetValue("ReturnSaleQty", item.ReturnSaleQty);
                r.SetValue("PromotionID", item.PromotionID);
                r.SetValue("PromotionName", item.PromotionName);
                r.SetValue("sxid", item.sxid);
                r.SetValue("CouponNo", item.CouponNo);
                r.SetValue("FromType", item.FromType);
                r.SetValue("OperCode", item.OperCode);
                r.SetValue("createTime", item.CreateTime);
                r.SetValue("updateTime", item.UpdateTime);
                r.SetValue("IsWeightConfrim", item.IsWeightConfrim);
                r.SetValue("WaiterId", item.WaiterId);
                r.SetValue("SaleterId", item.SaleterId);
                r.SetValue("ItemOperId", item.ItemOperId);
                r.SetValue("SpellItemId", item.SpellItemId);
                r.SetValue("WeightCount", item.WeightCount);
                // MarketerId comes from the order here, whereas CreateSaleFlowRow takes it from
                // the item.
                r.SetValue("MarketerId", _saleOrderData.MarketerId);
                // A blank unit on the sale item falls back to the unit on its item master data.
                r.SetValue("WeightCountUnit", string.IsNullOrWhiteSpace(item.WeightCountUnit) ? item?.ItemData.WeightCountUnit : (item.WeightCountUnit ?? ""));
                // The IsProduct column receives the item's IsPresented flag.
                r.SetValue("IsProduct", item.IsPresented);
                r.SetValue("FlowId", item.FlowId);
                r.SetValue("CardNo", item.CardNo);
                // An existing TimeStampId is kept; otherwise the current timestamp is concatenated
                // with the row number, so timestamp T on row 7 gives "T7". Writing it back to the
                // item is what lets CreateChronograyhyItem link its rows afterwards.
                item.TimeStampId = string.IsNullOrWhiteSpace(item.TimeStampId) ? SysHttpHelper.GetTimeStamp(DateTime.Now).ToString() + item.RowNo.ToString() : item.TimeStampId;
                r.SetValue("TimeStampId", item.TimeStampId);
                // A new guid is generated on every call, replacing whatever the item held.
                item.guid = Guid.NewGuid().ToString();
                r.SetValue("guid", item.guid);
                r.SetValue("TooferChoiceNo", item.TooferChoiceNo);
                addTable.Rows.Add(r);
                // One log entry is written per row with the item name, quantity and progress
                // state.
                WriteDBlogs($"CreateSaleFlowTable,Add:{item.ItemName},数量：{item.SaleQuantity},进度状态：{item.ProgressState.ToString()}");
            }
            return addTable;
        }

        private DataRow CreateSaleFlowRow(SaleItemData _saleItemData, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            // The row comes from CreateRow for the item's AuxData.Fields, and the excluded columns
            // are then removed from the table that owns the row.
            DataRow row = ComEntityBase.CreateRow("SaleFlows", _saleItemData.AuxData.Fields, _conn, _trans);
            Table.RemoveColumns(row.Table, _exFields);
            // Unlike the table builder, this test uses IsNullOrEmpty, so a whitespace-only
            // CreateTime is kept.
            if (string.IsNullOrEmpty(_saleItemData.CreateTime))
            {
                _saleItemData.CreateTime = SysEnvironment.WorkTime;
            }
            _saleItemData.UpdateTime = SysEnvironment.WorkTime;
            SaleItemData data = _saleItemData;
            // Tenant, branch, bill number and marketer are all read from the item itself, so the
            // caller must have set them; nothing is copied from an order here.
            row.SetValue("TenantId", data.TenantId);
            row.SetValue("BranchId", data.BranchId);
            row.SetValue("BillNo", data.OrderNo);
            row.SetValue("RowNo", data.RowNo);
            row.SetValue("ParentNo", data.ParentNo);
            row.SetValue("CategoryId", data.ItemData.CategoryId);
            row.SetValue("ItemId", data.ItemData.ItemId);
            row.SetValue("ItemCode", data.ItemData.ItemCode);
            row.SetValue("ItemName", data.ItemData.ItemName);
            row.SetValue("ItemSpecName", data.AttachPropertyItemList.GetValueString("PropertyItemName", "propertyCode", "spec"));
            if (data.ItemData.PriceData == null)
            {
                data.ItemData.PriceData = new ItemPriceData();
                data.ItemData.PriceData.RetailPrice = data.OriginalPrice;
            }
            row.SetValue("OriginalPrice", data.OriginalPrice);
            row.SetValue("SalePrice", data.SalePrice);
            row.SetValue("SaleQty", data.SaleQuantity);
            row.SetValue("SaleMoney", data.SaleRealAmount);
            row.SetValue("DiscountReason", data.DiscountReason);
            row.SetValue("DiscountType", data.DiscountType);
            row.SetValue("DataFlag", 1);
            row.SetValue("Memo", data.Memo);
            row.SetValue("IsPrintedAccountBill", data.IsPrintedAccountBill);
            row.SetValue("ProgressState", data.ProgressState);
            row.SetValue("ProgressTime", data.ProgressTime);
            row.SetValue("FlavorsIds", data.AttachPropertyItemList.GetIDS<AttachPropertyItemData>("PropertyItemId", "PropertyCode", "taste"));
            row.SetValue("FlavorAddAmount", data.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode", "taste"));
            row.SetValue("IngredientIds", data.AttachPropertyItemList.GetIDS<AttachPropertyItemData>("PropertyItemId", "PropertyCode", "condiments"));
            row.SetValue("IngredientAmount", data.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode", "condiments"));
            string json = JsonTool.Serialize(data.AttachPropertyItemList);
            row.SetValue("AttachPropertyJson", json);
            string attachPositionItemListJson = data.AttachPositionItemList == null ? "" : JsonTool.Serialize(data.AttachPositionItemList);
            row.SetValue("AttachPositionJson", attachPositionItemListJson);
            row.SetValue("ServerRowNo", data.ServerRowNo);
            // ReturnRowNo, IsPriceChange and BeforePrice are written only by this single-row
            // builder, while TooferChoiceNo is written only by CreateSaleFlowTable.
            row.SetValue("ReturnRowNo", data.ReturnRowNo);
            row.SetValue("PrinterNo", data.PrinterNo);
            row.SetValue("LabelPrint", data.LabelPrint);
            row.SetValue("UnitName", data.UnitName);
            row.SetValue("DiscountRate", data.DiscountRate);
            row.SetValue("WeightState", data.WeightState);
            row.SetValue("ItemDetailId", data.ItemDetailId);
            row.SetValue("PackageAddPrice", data.PackageAddPrice);
            row.SetValue("ReturnSaleQty", data.ReturnSaleQty);
            row.SetValue("PromotionID", data.PromotionID);
            row.SetValue("PromotionName", data.PromotionName);
            row.SetValue("sxid", data.sxid);
            row.SetValue("CouponNo", data.CouponNo);
            row.SetValue("FromType", data.FromType);
            row.SetValue("OperCode", data.OperCode);
            row.SetValue("createTime", data.CreateTime);
            row.SetValue("updateTime", data.UpdateTime);
            row.SetValue("IsWeightConfrim", data.IsWeightConfrim);
            row.SetValue("WaiterId", data.WaiterId);
            row.SetValue("SaleterId", data.SaleterId);
            row.SetValue("ItemOperId", data.ItemOperId);
            row.SetValue("SpellItemId", data.SpellItemId);
            row.SetValue("WeightCount", data.WeightCount);
            row.SetValue("MarketerId", data.MarketerId);
            row.SetValue("WeightCountUnit", string.IsNullOrWhiteSpace(data.WeightCountUnit) ? data?.ItemData.WeightCountUnit : (data.WeightCountUnit ?? ""));
            row.SetValue("IsProduct", data.IsPresented);
            row.SetValue("FlowId", data.FlowId);
            row.SetValue("CardNo", data.CardNo);
            // A generated TimeStampId goes only into the row and is not stored back on the item,
            // unlike in CreateSaleFlowTable.
            row.SetValue("TimeStampId", string.IsNullOrWhiteSpace(data.TimeStampId) ? SysHttpHelper.GetTimeStamp(DateTime.Now).ToString() + data.RowNo.ToString() : data.TimeStampId);
            // Each call also overwrites the item's guid with a fresh one, which is then written to
            // the row.
            data.guid = Guid.NewGuid().ToString();
            row.SetValue("guid", data.guid);
            row.SetValue("IsPriceChange", data.IsPriceChange);
            row.SetValue("BeforePrice", data.BeforePrice);
            return row;
        }
    }
}
