/*
 * Fills in related data for sale lines and sale orders read from the local store: item records for
 * each line, property and position lists parsed from each line's JSON, and payment rows for one or
 * several orders. AttachSaleItems_Item either looks items up through ItemDao and falls back to a
 * record built from the line's own fields, or, when ib is true, builds every record from the line
 * and only borrows deduction and package fields from the lookup. AttachPayItems reads pay rows by
 * bill number, attaches them to the orders and can refresh member balances from them. The
 * DbConnection parameter is used only by AttachPayItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using System.Data.Common;
using System.Data;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {
        /// <summary>
        /// Gives every line in _saleItemList an ItemData and syncs the line's VipPrice and
        /// IsCurrentPrice from it. With ib false the lookup result is preferred; with ib true each
        /// record is rebuilt from the line's stored fields.
        /// </summary>
        public void AttachSaleItems_Item(SaleOrderQuery _saleOrderQuery, List<SaleItemData> _saleItemList,DbConnection _conn,bool ib=false)
        {
            // A null or empty list leaves everything untouched.
            if (_saleItemList == null || _saleItemList.Count == 0) return;

            #region 加载商品BASE信息

            // The id list here includes temporary lines with ItemId -1; they find no lookup match
            // and take the fallback path below.
            string itemIds = Entity.GetIDS(_saleItemList, "ItemId");
            ItemQuery itemQuery = new ItemQuery();
            itemQuery.TenantId = _saleOrderQuery.TenantId;
            itemQuery.TenantCode = _saleOrderQuery.TenantCode;
            itemQuery.IsAttachChildItem = "1";
            itemQuery.IsAttachProperty = "1";
            itemQuery.ItemIds = itemIds;
            if (ib == false)
            {
                ItemDao itemDao = new ItemDao();
                var returnData = itemDao.Select(itemQuery);
                // Throwing here happens before any line has been modified, so a failed lookup
                // leaves the list as it was.
                if (!string.IsNullOrWhiteSpace(returnData.ErrMessage))
                {
                    throw new Exception(returnData.ErrMessage);
                }

                var _chList = returnData.Data;
                if (_chList != null && _chList.Any())
                {
                    // Each line takes the first lookup row with the same TenantId and ItemId, or
                    // null when none matches, which replaces any ItemData it already had. When the
                    // lookup returns nothing, existing ItemData values are kept.
                    _saleItemList.ForEach(f => f.ItemData = _chList.Where(p => p.TenantId == f.TenantId && p.ItemId == f.ItemId).FirstOrDefault());
                }

                foreach (var _saleItem in _saleItemList)
                {
                    // Fallback record for temporary lines (ItemId -1) and for lines whose item was
                    // not found, built from the fields stored on the line itself.
                    if (_saleItem.ItemId == -1 || _saleItem.ItemData == null)
                    {
                        ItemData itemData = new ItemData();
                        itemData.ItemId = _saleItem.ItemId;
                        itemData.ItemCode = _saleItem.ItemCode;
                        itemData.ItemName = _saleItem.ItemName;
                        itemData.UnitName = _saleItem.UnitName;
                        itemData.CategoryId = _saleItem.ItemCategoryId;
                        itemData.CategoryName = _saleItem.ItemCategoryName;
                        itemData.SubdId = _saleItem.ItemSubdId;
                        itemData.SubName = _saleItem.ItemSubName;

                        // Temporary lines are flagged with IsTempItem "1" and get placeholder
                        // code, name and category when those are blank; a CategoryId of 0 or below
                        // becomes -1.
                        if (_saleItem.ItemId == -1)
                        {
                            itemData.IsTempItem = "1";
                            if (string.IsNullOrWhiteSpace(itemData.ItemCode)) itemData.ItemCode = "-1";
                            if (string.IsNullOrWhiteSpace(itemData.ItemName)) itemData.ItemName = "临时菜[临]";
                            if (itemData.CategoryId <= 0)
                            {
                                itemData.CategoryId = -1;
                            }
                            if (string.IsNullOrWhiteSpace(itemData.CategoryName)) itemData.CategoryName = "临时菜";
                        }

                        itemData.PriceData = new ItemPriceData();
                        itemData.PriceData.RetailPrice = _saleItem.OriginalPrice;

                        itemData.PrintOptionData = new ItemOptionPrintData();
                        itemData.PrintOptionData.PrinterNo = _saleItem.PrinterNo;
                        itemData.PrintOptionData.LabelPrintOpened = _saleItem.LabelPrint;

                        itemData.IsCurrentPrice = _saleItem.IsCurrentPrice;
                        // A temporary line has no member price of its own, so its SalePrice is
                        // used; other fallback lines keep ItemVipPrice.
                        itemData.VipPrice = _saleItem.ItemId == -1 ? _saleItem.SalePrice : _saleItem.ItemVipPrice;

                        itemData.ServiceDeduct = itemData.ServiceDeduct;
                        itemData.ServiceAmt = itemData.ServiceAmt;
                        itemData.dishDeduct = itemData.dishDeduct;
                        itemData.dishAmt = itemData.dishAmt;
                        itemData.SaleDeduct = itemData.SaleDeduct;
                        itemData.SaleAmt = itemData.SaleAmt;

                        _saleItem.ItemData = itemData;
                    }
                    if (_saleItem.ItemData != null)
                    {
                        // The line's ItemData is replaced by the result of Serial.Copy before
                        // prices are changed. RetailPrice is then reset to the line's
                        // OriginalPrice, so the order keeps the price it was sold at; this relies
                        // on PriceData being set on looked-up items.
                        _saleItem.ItemData = Serial.Copy(_saleItem.ItemData) as ItemData;
                        _saleItem.ItemData.PriceData.RetailPrice = _saleItem.OriginalPrice;

                        // The record decides the line's VipPrice and IsCurrentPrice, which
                        // overwrites what the line held before.
                        _saleItem.VipPrice = _saleItem.ItemData.VipPrice;
                        _saleItem.IsCurrentPrice = _saleItem.ItemData.IsCurrentPrice;


                        // A package surcharge is added to all three member-price fields, e.g.
                        // VipPrice 20 with PackageAddPrice 3 gives 23 on the line, on ItemVipPrice
                        // and on ItemData.
                        if (_saleItem.PackageAddPrice > 0)
                        {
                            _saleItem.VipPrice = _saleItem.VipPrice + _saleItem.PackageAddPrice;
                            _saleItem.ItemVipPrice = _saleItem.ItemVipPrice + _saleItem.PackageAddPrice;
                            _saleItem.ItemData.VipPrice = _saleItem.ItemData.VipPrice + _saleItem.PackageAddPrice;
                        }
                    }
                }
            }
            else
            {
                // In this branch temporary lines are left out of the query, and only tenant and
                // ids are set, so the lookup is used for a few extra fields rather than as the
                // item record.
                string itemidss = Entity.GetIDS(_saleItemList.Where(f => f.ItemId != -1).ToList(), "ItemId");
                ItemDao itemDao = new ItemDao();
                ItemQuery itemQuery1 = new ItemQuery();
                itemQuery1.TenantId = _saleOrderQuery.TenantId;
                itemQuery1.ItemIds = itemidss;
                // ErrMessage is not inspected here; when Data is null the deduction and package
                // fields stay at the defaults of a new ItemData.
                var returnData = itemDao.Select(itemQuery1);
                foreach (var _saleItem in _saleItemList)
                {
                    // Every line gets a fresh record, replacing any ItemData it already had.
                    ItemData itemData = new ItemData();
                    if (_saleItem.ItemId == -1)
                    {
                        itemData.ItemId = _saleItem.ItemId;
                        itemData.ItemCode = _saleItem.ItemCode;
                        itemData.ItemName = _saleItem.ItemName;
                        itemData.UnitName = _saleItem.UnitName;
                        itemData.CategoryId = _saleItem.ItemCategoryId;
                        itemData.CategoryName = _saleItem.ItemCategoryName;
                        itemData.SubdId = _saleItem.ItemSubdId;
                        itemData.SubName = _saleItem.ItemSubName;
                        if (_saleItem.ItemId == -1)
                        {
                            itemData.IsTempItem = "1";
                            if (string.IsNullOrWhiteSpace(itemData.ItemCode)) itemData.ItemCode = "-1";
                            if (string.IsNullOrWhiteSpace(itemData.ItemName)) itemData.ItemName = "临时菜[临]";
                            if (itemData.CategoryId <= 0)
                            {
                                itemData.CategoryId = -1;
                            }
                            if (string.IsNullOrWhiteSpace(itemData.CategoryName)) itemData.CategoryName = "临时菜";
                        }
                        itemData.PriceData = new ItemPriceData();
                        itemData.PriceData.RetailPrice = _saleItem.OriginalPrice;
                        itemData.PrintOptionData = new ItemOptionPrintData();
                        itemData.PrintOptionData.PrinterNo = _saleItem.PrinterNo;
                        itemData.PrintOptionData.LabelPrintOpened = _saleItem.LabelPrint;
                        itemData.IsCurrentPrice = _saleItem.IsCurrentPrice;
                        // Temporary lines use their SalePrice as the member price, as in the other
                        // branch.
                        itemData.VipPrice = _saleItem.SalePrice;
                        _saleItem.ItemData = itemData;
                    }
                    else
                    {
                        itemData.ItemId = _saleItem.ItemId;
                        itemData.ItemCode = _saleItem.ItemCode;
                        itemData.ItemName = _saleItem.ItemName;
                        itemData.UnitName = _saleItem.UnitName;
                        // Non-temporary lines take their category and sub-category from the
                        // ItemNew* fields instead of the ItemCategory* fields used for temporary
                        // lines.
                        itemData.CategoryId = _saleItem.ItemNewCategoryId;
                        itemData.CategoryName = _saleItem.ItemNewCategoryName;
                        itemData.SubdId = _saleItem.ItemNewSubdId;
                        itemData.SubName =_saleItem.ItemNewSubName;
                        // Discount, weighing, member-pay and coupon-pay options come from the
                        // flags stored on the sale line.
                        itemData.DefaultOptionData = new ItemOptionDefultData();
                        itemData.DefaultOptionData.IsAllowDiscount = _saleItem.IsDiscount;
                        itemData.DefaultOptionData.IsWeight = _saleItem.IsWeight;
                        itemData.DefaultOptionData.IsAllowMemberPay = _saleItem.IsAllowMemberPay;
                        itemData.DefaultOptionData.IsAllowCouponPay = _saleItem.IsAllowCouponPay;
                        itemData.PriceData = new ItemPriceData();
                        itemData.PriceData.RetailPrice = _saleItem.OriginalPrice;
                        itemData.PrintOptionData = new ItemOptionPrintData();
                        itemData.PrintOptionData.PrinterNo = _saleItem.PrinterNo;
                        itemData.PrintOptionData.LabelPrintOpened = _saleItem.LabelPrint;
                        itemData.VipPrice = _saleItem.ItemVipPrice;
                        itemData.IsCurrentPrice = _saleItem.IsCurrentPrice;
                        if (returnData.Data!=null)
                        {
                            // Matching here is by ItemId only, without the TenantId check used in
                            // the other branch.
                            var p=returnData.Data.Where(f=>f.ItemId==_saleItem.ItemId).FirstOrDefault();
                            if (p!=null)
                            {
                                itemData.ServiceDeduct = p.ServiceDeduct;
                                itemData.ServiceAmt = p.ServiceAmt;
                                itemData.dishDeduct = p.dishDeduct;
                                itemData.dishAmt = p.dishAmt;
                                itemData.SaleDeduct = p.SaleDeduct;
                                itemData.SaleAmt = p.SaleAmt;
                                // A missing WeightConfrim is stored as "N".
                                itemData.WeightConfrim = p.WeightConfrim ?? "N";
                                // Takes the looked-up item's retail price as PackageItemPrice, so
                                // the lookup row needs PriceData.
                                itemData.PackageItemPrice = p.PriceData.RetailPrice;
                                itemData.OpenLowConsumer = p.OpenLowConsumer;
                            }
                        }
                        _saleItem.ItemData = itemData;
                    }
                    if (_saleItem.ItemData != null)
                    {
                        // Same copy-then-reset step as the other branch, plus the picture file
                        // name from the line; this relies on the copy having a non-null
                        // PictureData.
                        _saleItem.ItemData = Serial.Copy(_saleItem.ItemData) as ItemData;
                        _saleItem.ItemData.PriceData.RetailPrice = _saleItem.OriginalPrice;
                        _saleItem.ItemData.PictureData.FileName = _saleItem.PictureData_FileName;

                        _saleItem.VipPrice = _saleItem.ItemData.VipPrice;
                        _saleItem.IsCurrentPrice = _saleItem.ItemData.IsCurrentPrice;
                    }
                    // This check sits outside the null test, which is reachable only because both
                    // paths above always assign ItemData.
                    if (_saleItem.PackageAddPrice > 0)
                    {
                        _saleItem.VipPrice = _saleItem.VipPrice + _saleItem.PackageAddPrice;
                        _saleItem.ItemVipPrice = _saleItem.ItemVipPrice + _saleItem.PackageAddPrice;
                        _saleItem.ItemData.VipPrice = _saleItem.ItemData.VipPrice + _saleItem.PackageAddPrice;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Turns each line's stored JSON into its attached property and position lists.
        /// </summary>
        public void AttachSaleItems_AttachItem(SaleOrderQuery _saleOrderQuery, List<SaleItemData> _saleItemList, DbConnection _conn)
        {
            if (_saleItemList == null || _saleItemList.Count == 0) return;

            foreach (var _saleItem in _saleItemList)
            {
                #region
                var jsonStr = _saleItem.AttachPropertyJson;
                // A blank JSON string leaves the matching list as it was instead of clearing it.
                if (!string.IsNullOrWhiteSpace(jsonStr))
                {
                    var jsonScr = new ScriptData(jsonStr);
                    _saleItem.AttachPropertyItemList = jsonScr.GetList<AttachPropertyItemData>("",false);
                }

                jsonStr = _saleItem.AttachPositionJson;
                if (!string.IsNullOrWhiteSpace(jsonStr))
                {
                    var jsonScr = new ScriptData(jsonStr);
                    _saleItem.AttachPositionItemList = jsonScr.GetList<AttachPositionItemData>("",false);
                }

                #endregion
            }
        }

        /// <summary>
        /// Loads pay rows either for _saleOrderData when it is given or for every order in
        /// _orderList. When realTimeMemberData is false, member balances are copied from the stored
        /// pay row of the order's member.
        /// </summary>
        public void AttachPayItems(SaleOrderQuery _saleOrderQuery, SaleOrderData _saleOrderData, List<SaleOrderData> _orderList, DbConnection _conn,bool realTimeMemberData=false)
        {
            // Returns when there is neither a single order nor any listed order; with
            // _saleOrderData null, _orderList must not be null.
            if (_saleOrderData == null && _orderList.Count == 0) return;
            string whereStr = "";
            if (_saleOrderData != null)
            {
                // Single quotes are doubled so the order number stays one SQL string literal, e.g.
                // O'1 becomes 'O''1'; a null OrderNo becomes an empty literal.
                whereStr = string.Format("BillNo='{0}'", (_saleOrderData.OrderNo ?? "").Replace("'", "''"));
            }
            else
            {
                // The text returned by Entity.GetIDS is placed inside the IN list without further
                // escaping.
                var orderNos = Microsoft.Common.Entity.GetIDS(_orderList, "OrderNo",true);
                whereStr = string.Format("BillNo in ({0})", orderNos);
            }

            // Ordering by RowNo gives each PayList its rows in row order.
            string _sql = m_payItemSQL + " where " + whereStr+ @" order by RowNo";
            DataTable dt = Microsoft.Common.ComEntityBase.Select(_sql, _conn, false).Table;
            List<CollapseData> collapseDataTemps = new List<CollapseData>();
            // PayMode values are converted through saleOrder_payItem_paymode while the table is
            // turned into PayItemData objects.
            collapseDataTemps.Add(new CollapseData()
            {
                PropertyName = "PayMode",
                Mapping = saleOrder_payItem_paymode,
                EmptyField = "",
                EmptyValue = ""
            });
            List<PayItemData> _chList = Microsoft.Common.Table.ConvertTableToList<PayItemData>(
                       dt, m_saleOrder_payItemMapping, null, collapseDataTemps);
            if (_saleOrderData != null)
            {
                // For a single order PayList is replaced outright, even when no rows were found.
                _saleOrderData.PayList = _chList;
                // The first pay row whose MemberId matches the order's member supplies the
                // remaining amount, score and book-up amount, e.g. a row with MemberRemainAmount
                // 50 sets RemainAmount to 50.
                if (_saleOrderData.MemberInfo != null&&!realTimeMemberData)
                {
                    var _order = _saleOrderData.PayList.Where(f => f.MemberId == _saleOrderData.MemberInfo.MemberId).FirstOrDefault();
                    if (_order != null)
                    {
                        _saleOrderData.MemberInfo.RemainAmount = _order.MemberRemainAmount;
                        _saleOrderData.MemberInfo.RemainScore = _order.MemberRemainScore;
                        _saleOrderData.MemberInfo.BookUpAmount = _order.MemberBookUpAmount;
                    }
                }
            }

            else
            {
                if (_chList != null && _chList.Any())
                {
                    _orderList.ForEach(f => {
                        // Rows are matched by TenantId and OrderNo. An order that already has pay
                        // items gets the new rows appended, so calling this twice lists them
                        // twice; otherwise its PayList is replaced by the matches, which may be
                        // empty.
                        if (f.PayList != null &&f.PayList.Any())
                        {
                            f.PayList.AddRange
                            (_chList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                            return;
                        }
                        f.PayList = _chList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                    });
                }
                foreach (var _order in _orderList)
                {
                    // Same member balance refresh as for a single order, skipped for orders whose
                    // PayList is still null because no rows came back.
                    if (_order.MemberInfo != null && !realTimeMemberData && _order.PayList != null)
                    {
                        var _order1 = _order.PayList.Where(f => f.MemberId == _order.MemberInfo.MemberId).FirstOrDefault();
                        if (_order1 != null)
                        {
                            _order.MemberInfo.RemainAmount = _order1.MemberRemainAmount;
                            _order.MemberInfo.RemainScore = _order1.MemberRemainScore;
                            _order.MemberInfo.BookUpAmount = _order1.MemberBookUpAmount;
                        }
                    }
                }
            }          
        }
    }
}
