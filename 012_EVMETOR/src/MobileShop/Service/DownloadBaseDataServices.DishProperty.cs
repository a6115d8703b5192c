/*
 * Builds the dish rows shown for ordering from cached item data, then marks them with sell-off and
 * half-price promotion state. SetDishProperty turns each ItemData into one PageDishModel per spec
 * item, or into a single row when the item has no spec property, and sets HalfFlag from the cached
 * half-price promotions. SetSellOff and SetPromotion then change that same list in place. The
 * first sets SaleOut from aggregated sell-off quantities read through baseDataProvider, and the
 * second attaches the half-price promotions that are active now to each row. Both later steps
 * match rows by the ID and PropertyItemId that SetDishProperty writes, so they rely on its output.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WifiOrderService;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.UserOrderService;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mob.Proxy;
using JalviNo.Dinner.MobileShop.ClientService;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.StoreUser;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Member;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.QrCode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.NewMob.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.NewUserOrderService;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ItemFormula;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Utils;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SalesOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using JalviNo.Dinner.MobileShop.ClientMiddleware.SLanguageResource;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SmartPosServices;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.TablePlan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Payment;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberDefine;
using Evmetor.Client.WinApps.POS.Common.Common;
using Evmetor.Client.WinApps.POS.LocalMode.Bll;
using JalviNo.Dinner.MobileShop.ClientMiddleware.UpdateService;
using JALVINO.Logger;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.OrderService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.FutureActions;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CurrentOrderService;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.NewOrderService;
using POS = JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.EnumType;
using ClientCommon;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.LocalMode.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware.NetWorkCheck.Version;
namespace MobileShop.Service
{
    /// <summary>
    /// 用于下载基础数据，包含菜品、点菜服务、会员信息等
    /// 所属系列 BusinessServices
    /// </summary>
    [ProductFlag(ProductCodes.DiancaiProduct | ProductCodes.ExcelOrderProduct)]
    public partial class DownloadBaseDataServices : IDownloadBaseData, IBaseBusiness
    {
        /// <summary>
        /// Only ItemData elements of sources produce rows, and they are appended in source order,
        /// so all spec rows of one dish stay together.
        /// </summary>
        private List<PageDishModel> SetDishProperty<T>(IEnumerable<T> sources) where T : BaseData
        {
            var attachPropertyData = CacheData.AttachPropertyLimit.ToList();
            var constDishPagerName = LoadLanguageResource.GetResourceValue(ResourceLName.CONST_DISH_PAGER_NAME);
            // Half-price candidates are the cached promotions with ProId 0 whose OrderRule has the
            // 8192 bit set. SetPromotion applies the same filter, so both steps see the same set.
            var halftPrice = PromotionData.PromotionLimit.Where(x => x.ProId == 0 && ((int)x.OrderRule & 8192) == 8192).ToList();

            List<PageDishModel> resultDishList = new List<PageDishModel>();

            var svrspecData = attachPropertyData
                .FirstOrDefault(p => p.PropertyCode == AttachPropertyData.SPEC_CODE);
            var svrspecDetailList = svrspecData == null ? null
                : CacheData.AttachPropertyItemLimit.Where(p => p.PropertyId == svrspecData.PropertyId).ToList();

            #region 菜品数据

            // Local function that appends the rows for one dish to resultDishList; it captures
            // halftPrice and resultDishList from the enclosing method.
            void setDields(ItemData dish)
            {
                #region 有属性

                // Only attach properties coded exactly "spec" count. When several exist, only the
                // Items of the first one are expanded, one row per spec item.
                var itemPropList = dish.AttachPropertyList.Where(x => x.PropertyCode == "spec").ToList();
                if (itemPropList != null && itemPropList.Count > 0)
                {
                    foreach (var item in itemPropList[0].Items)
                    {
                        bool isHalfPrice = false;
                        // When several half-price promotions target the same item and spec, only
                        // the one with the latest CreateTime is checked, even if an older one
                        // would be active now.
                        var halfPromotion = halftPrice
                            .Where(x => x.ItemId == item.ItemId && x.SpecId == item.PropertyItemId)
                            .OrderByDescending(o => o.CreateTime)
                            .FirstOrDefault();
                        if (halfPromotion != null)
                        {
                            // The flag starts true and each failing check below clears it, so the
                            // promotion counts only when the date, time-of-day and week checks all
                            // pass.
                            isHalfPrice = true;
                            // The date range is inclusive at day level, so a promotion whose
                            // ToDate is today still applies for the whole day. DateTime.Parse
                            // throws if either date string cannot be parsed.
                            if (DateTime.Now.Date < DateTime.Parse(halfPromotion.FromDate).Date ||
                              DateTime.Now.Date > DateTime.Parse(halfPromotion.ToDate).Date)
                            {
                                isHalfPrice = false;
                            }
                            bool isInTimeRange = true;
                            // The current time is compared as a six-digit HHmmss string with the
                            // FormatTime result, which orders correctly only when both are digit
                            // strings of the same width. For example, at 14:30:00 now is "143000",
                            // which fails against a ToTime formatted as "140000". An empty
                            // FromTime or ToTime leaves that side open.
                            var now = DateTime.Now.ToString("HHmmss");

                            if (!string.IsNullOrEmpty(halfPromotion.FromTime))
                            {
                                string sTime = this.FormatTime(halfPromotion.FromTime);
                                isInTimeRange = isInTimeRange && now.CompareTo(sTime) >= 0;
                            }
                            if (!string.IsNullOrEmpty(halfPromotion.ToTime))
                            {
                                string eTime = this.FormatTime(halfPromotion.ToTime);
                                isInTimeRange = isInTimeRange && now.CompareTo(eTime) <= 0;
                            }
                            if (!isInTimeRange)
                            {
                                isHalfPrice = false;
                            }
                            // Week -1 skips the weekday check, and any other value must pass
                            // ValidateWeek.
                            int week = halfPromotion.Week;
                            if (!(week == -1 || this.ValidateWeek(week)))
                            {
                                isHalfPrice = false;
                            }
                        }

                        // Each spec row carries the spec's own Price and VipPrice and its
                        // PropertyItemId, so sell-off and promotion matching can tell specs apart.
                        // A spec with PropertyItemId 0 is marked IsDefault. WeightConfrim and
                        // IsCurrentPrice are upper-cased, so neither may be null; for example, "y"
                        // yields isweighing "Y".
                        resultDishList.Add(new PageDishModel
                        {
                            ID = dish.ItemId.ToString(),
                            Code = dish.ItemCode,
                            piny = dish.Mnemonic,
                            Name = dish.ItemName,
                            Price = item.Price,
                            OldPrice = item.Price,
                            MemberPrice = item.VipPrice,
                            MemberPrice2 = item.VipPrice,
                            MemberPrice3 = item.VipPrice,
                            Type = dish.SubName?.Trim(),
                            TypeNo = dish.SubdId.ToString()?.Trim(),
                            seriesname = dish.CategoryName?.Trim(),
                            seriesno = "ser" + dish.CategoryId.ToString()?.Trim(),
                            PropertyItemId = item.PropertyItemId.ToString(),
                            DishSpec = item.PropertyItemName.ToString(),
                            Unit = dish.UnitName,
                            IsDefault = item.PropertyItemId == 0 ? true : false,
                            HalfFlag = isHalfPrice ? "True" : "False",
                            IsSuit = "N",
                            salenum = Convert.ToInt32(dish.MinNum),
                            TypeIntOrder = 10,
                            TypeIntOrder2 = 999,
                            IntOrder = 999,
                            isweighing = dish.WeightConfrim.ToUpper() == "Y" ? "Y" : "N",
                            isshijia = dish.IsCurrentPrice.ToUpper(),
                            Pic = dish.PictureData != null ? dish.PictureData.FileName : string.Empty,
                            Desc = dish.Description,
                            WarnCount = dish.LimitQuantity
                        });
                    }
                }
                else
                {
                    // An item without a spec property gets one row, and its half-price lookup uses
                    // SpecId 0. The checks that follow are the same as in the spec branch.
                    bool isHalfPrice = false;
                    var halfPromotion = halftPrice
                        .Where(x => x.ItemId == dish.ItemId && x.SpecId == 0)
                        .OrderByDescending(o => o.CreateTime)
                        .FirstOrDefault();
                    if (halfPromotion != null)
                    {
                        isHalfPrice = true;
                        if (DateTime.Now.Date < DateTime.Parse(halfPromotion.FromDate).Date ||
                          DateTime.Now.Date > DateTime.Parse(halfPromotion.ToDate).Date)
                        {
                            isHalfPrice = false;
                        }
                        bool isInTimeRange = true;
                        var now = DateTime.Now.ToString("HHmmss");

                        if (!string.IsNullOrEmpty(halfPromotion.FromTime))
                        {
                            string sTime = this.FormatTime(halfPromotion.FromTime);
                            isInTimeRange = isInTimeRange && now.CompareTo(sTime) >= 0;
                        }
                        if (!string.IsNullOrEmpty(halfPromotion.ToTime))
                        {
                            string eTime = this.FormatTime(halfPromotion.ToTime);
                            isInTimeRange = isInTimeRange && now.CompareTo(eTime) <= 0;
                        }
                        if (!isInTimeRange)
                        {
                            isHalfPrice = false;
                        }
                        int week = halfPromotion.Week;
                        if (!(week == -1 || this.ValidateWeek(week)))
                        {
                            isHalfPrice = false;
                        }
                    }

                    // This row takes RetailPrice from PriceData, uses PropertyItemId "0" and an
                    // empty DishSpec, and is marked as a suit (IsSuit "Y") only when both
                    // ChildItems and ChildItemGroups are non-empty. PriceData, UnitName,
                    // WeightConfrim and IsCurrentPrice must not be null here.
                    resultDishList.Add(new PageDishModel
                    {
                        ID = dish.ItemId.ToString(),
                        Code = dish.ItemCode,
                        piny = dish.Mnemonic,
                        Name = dish.ItemName,
                        Price = dish.PriceData.RetailPrice,
                        OldPrice = dish.PriceData.RetailPrice,
                        MemberPrice = dish.VipPrice,
                        MemberPrice2 = dish.VipPrice,
                        MemberPrice3 = dish.VipPrice,
                        Type = dish.SubName?.Trim(),
                        TypeNo = dish.SubdId.ToString().Trim(),
                        seriesname = dish.CategoryName?.Trim(),
                        seriesno = "ser" + dish.CategoryId.ToString().Trim(),
                        DishSpec = "",
                        PropertyItemId = "0",
                        Desc = dish.Description,
                        Unit = dish.UnitName.ToString(),
                        IsDefault = false,
                        HalfFlag = isHalfPrice ? "True" : "False",
                        IsSuit = dish.ChildItems != null && dish.ChildItems.Count > 0 && dish.ChildItemGroups != null && dish.ChildItemGroups.Count > 0 ? "Y" : "N",
                        salenum = Convert.ToInt32(dish.MinNum),
                        TypeIntOrder = 10,
                        TypeIntOrder2 = 999,
                        IntOrder = 999,
                        isweighing = dish.WeightConfrim.ToUpper() == "Y" ? "Y" : "N",
                        isshijia = dish.IsCurrentPrice.ToUpper(),
                        Pic = dish.PictureData != null ? dish.PictureData.FileName : string.Empty,
                        WarnCount = dish.LimitQuantity
                    });
                }


                #endregion
            }

            foreach (var dish in sources)
            {
                // The pattern match skips any element that is not ItemData, nulls included.
                if (dish is ItemData data)
                {
                    setDields(data);
                }
            }

            #endregion

            return resultDishList;
        }
        /// <summary>
        /// Sets SaleOut = 1 on rows whose item or spec is sold out according to the sell-off
        /// records. Rows that are not sold out keep whatever SaleOut they already had, because
        /// nothing here resets it.
        /// </summary>
        private void SetSellOff(List<PageDishModel> resultDishList)
        {
            //沽清
            var sellOffData = baseDataProvider.ListSellOffDataSource(op =>
            {
                // Paging is off, so all matching sell-off records are read in one query.
                op.Pager.IsEnabled = false;
                //更新时间大于缓存的最后时间（时间保留到毫秒）
                op.UseFilter = true;
                // When LastSellOffUploadTime is still DateTime.MinValue, no update-time filter is
                // added and all in-use records are read. Otherwise only records updated at or
                // after that time are read.
                if (BaseDataSynchronizer.LastSellOffUploadTime != DateTime.MinValue)
                {
                    op.AddCondition(ComBaseData.FD_UPDATE_TIME,
                        BaseDataSynchronizer.LastSellOffUploadTime, ConditionOper.LargeThanOrEqual);
                }
                // Only records whose use status equals BaseData.USE_STATUS_USED are considered.
                op.AddCondition(CommonAttribute.FD_USE_STATUS, BaseData.USE_STATUS_USED);
                op.OrderByStatement = $"MIN({ComBaseData.FD_UPDATE_TIME}) desc";
                // The query is grouped with the quantity columns summed, FromDayTime taken as the
                // minimum and ExpireTime as the maximum. As a result, the RemainQuantity tested
                // below is a total over the grouped records.
                op.IsGroup = true;
                op.AddField("MIN(UpdateTime) as UpdateTime");
                op.AddField($"SUM ({nameof(SellOffData.InitialQuantity)}) as InitialQuantity");
                op.AddField($"SUM ({nameof(SellOffData.SoldQuantity)}) as SoldQuantity");
                op.AddField($"Min ({nameof(SellOffData.FromDayTime)}) as FromDayTime");
                op.AddField($"Max ({nameof(SellOffData.ExpireTime)}) as ExpireTime");
                op.AddField($"SUM ({nameof(SellOffData.OccupiedQuantity)}) as OccupiedQuantity");
                op.AddField($"SUM ({nameof(SellOffData.RemainQuantity)}) as RemainQuantity");
                op.AddField($"SUM ({nameof(SellOffData.TotalQuantity)}) as TotalQuantity");
                op.AddField($"SUM ({nameof(SellOffData.TotalSoldQuantity)}) as TotalSoldQuantity");
                op.AddField($"StoreId");
                op.AddField($"ItemId");
                op.AddField($"SpecId");
                // From here on, columns that are neither aggregated nor selected directly are
                // returned as a fixed 0, so every SellOffData field listed gets a value.
                op.AddField($"0 as SellOffId");
                op.AddField($"0 as PriceId");
                op.AddField($"Price");
                op.AddField($"MaxMinPrice");
                op.AddField($"RetailPrice");
                op.AddField($"VipPrice");
                op.AddField($"Min");
                op.AddField($"FromTimeflag");
                op.AddField($"0 as IsSellActivity");
                op.AddField($"0 as IsSepcial");
                op.AddField($"0 as Quantity");
                op.AddField($"0 as Unit");
                op.AddField($"0 as DayLimit");
                op.AddField($"0 as DayRemain");
                op.AddField($"0 as DayUsed");
                op.AddField($"0 as DayOccupied");
                op.AddField($"0 as DayTotalUsed");
                op.AddField($"0 as BatchQuantity");
                op.AddField($"0 as BatchTotalQuantity");
                op.AddField($"0 as BatchRemainQuantity");
                op.AddField($"0 as BatchOccupiedQuantity");
                op.AddField($"0 as BatchTotalSoldQuantity");
                op.AddField($"0 as PriceQuantity");
                op.AddField($"0 as PriceRemain");
                op.AddField($"0 as PriceUsed");
                op.AddField($"0 as PriceOccupied");
                op.AddField($"0 as PriceTotalUsed");
            }).ToList();
            if (sellOffData != null)
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                sellOffData.ForEach(p =>
                {
                    // An item is sold out when its summed RemainQuantity is zero or below. The
                    // dictionary is keyed by ItemId and SpecId and serves as a set; its values are never
                    // read.
                    if (p.RemainQuantity <= 0)
                    {
                        // For example, ItemId 12 with SpecId 3 gives the key "12|3", while SpecId
                        // 0 gives "12|0", which the check below applies to every row of item 12.
                        var sellOffKey = p.ItemId.ToString().Trim() + "|" + p.SpecId.ToString().Trim();
                        if (!dict.ContainsKey(sellOffKey))
                            dict.Add(sellOffKey, "1");
                    }
                });
                resultDishList.ForEach(dish =>
                {
                    var dishid = dish.ID;
                    // An empty PropertyItemId is read as spec 0, which matches the "0" that
                    // SetDishProperty writes for items without a spec.
                    var specId = string.IsNullOrEmpty(dish.PropertyItemId) ? "0" : dish.PropertyItemId.Trim();
                    if (!string.IsNullOrEmpty(dish.DishSpec))
                    {
                    }
                    // A row gets SaleOut = 1 when its own spec, or the item as a whole (SpecId 0),
                    // is sold out.
                    if (dict.ContainsKey(dishid + "|" + specId) || dict.ContainsKey(dishid + "|0"))
                        dish.SaleOut = 1;
                    return;
                });
            }
        }
        /// <summary>
        /// Attaches to each row the half-price promotions that are active at the moment of the
        /// call. The candidates use the same filter as SetDishProperty, and each kept promotion is
        /// attached to at most one row.
        /// </summary>
        public void SetPromotion(List<PageDishModel> resultDishList)
        {
            var halftPrice = PromotionData.PromotionLimit.Where(x => x.ProId == 0 && ((int)x.OrderRule & 8192) == 8192).ToList();
            var dishPromotions = new List<DishPromotionModel>();

            if (halftPrice != null)
            {
                halftPrice.ForEach(h =>
                {
                    var dishPromotion = new DishPromotionModel();
                    // Finds the first row whose ID parses to the promotion's ItemId and whose spec
                    // id, with empty read as "0", equals SpecId as text. For example, ItemId 12
                    // with SpecId 3 picks the row with ID "12" and PropertyItemId "3". A promotion
                    // with no matching row is dropped. Convert.ToInt32 throws if a row ID is not
                    // numeric.
                    var dish = resultDishList.Where(item => Convert.ToInt32(item.ID) == h.ItemId).FirstOrDefault(
                        item => (string.IsNullOrEmpty(item.PropertyItemId) ? "0" : item.PropertyItemId.Trim()) ==
                                (string.IsNullOrEmpty(h.SpecId.ToString()) ? "" : h.SpecId.ToString().Trim()));
                    if (dish != null)
                    {

                        // SubDishNo is ItemId joined to ProId by '|'. Because the filter keeps
                        // only ProId 0, the key is always "<ItemId>|0", whatever the spec.
                        dishPromotion.SubDishNo = h.ItemId.ToString() + '|' + h.ProId.ToString();
                        dishPromotion.SubDishName = dish.Name;
                        dishPromotion.SubDishSpec = dish.DishSpec;
                        dishPromotion.SubDishNum = 1;
                        dishPromotion.OPrice = h.OrignalPrice;
                        dishPromotion.SheetNo = h.SheetNo;
                        dishPromotion.DishNo = h.ItemId.ToString();
                        dishPromotion.Spec = dish.DishSpec;
                        // BeginTime joins the date part of FromDate with FromTime, or with
                        // "000000" when FromTime is empty. EndTime likewise falls back to
                        // "235959". Convert.ToDateTime throws if the joined string does not parse.
                        dishPromotion.BeginTime = Convert.ToDateTime(Convert.ToDateTime(h.FromDate).ToString("yyyy-MM-dd") + " " + this.FormatStringTime(string.IsNullOrEmpty(h.FromTime) ? "000000" : h.FromTime));
                        dishPromotion.EndTime = Convert.ToDateTime(Convert.ToDateTime(h.ToDate).ToString("yyyy-MM-dd") + " " + this.FormatStringTime(string.IsNullOrEmpty(h.ToTime) ? "235959" : h.ToTime));
                        dishPromotion.NumBase = 1;
                        dishPromotion.PriceAdd = 0;
                        dishPromotion.PromotionType = "1";
                        // Week is read as a bit mask through a byte cast: Sun 1, Mon 2, Tue 4, Wed
                        // 8, Thu 16, Fri 32, Sat 64. Week -1 casts to 255, so all seven days come
                        // out "Y".
                        dishPromotion.Fri = ((byte)h.Week & 32) > 0 ? "Y" : "N";
                        dishPromotion.Mon = ((byte)h.Week & 2) > 0 ? "Y" : "N";
                        dishPromotion.Sat = ((byte)h.Week & 64) > 0 ? "Y" : "N";
                        dishPromotion.Sun = ((byte)h.Week & 1) > 0 ? "Y" : "N";
                        dishPromotion.Thu = ((byte)h.Week & 16) > 0 ? "Y" : "N";
                        dishPromotion.Tue = ((byte)h.Week & 4) > 0 ? "Y" : "N";
                        dishPromotion.Wed = ((byte)h.Week & 8) > 0 ? "Y" : "N";
                        // b_result decides whether the promotion is kept. The date, time-of-day
                        // and week checks below repeat those in SetDishProperty, so only
                        // promotions active now reach dishPromotions.
                        bool b_result = true;
                        string s = string.Empty;
                        b_result = true;
                        if (DateTime.Now.Date < DateTime.Parse(h.FromDate).Date ||
                          DateTime.Now.Date > DateTime.Parse(h.ToDate).Date)
                        {
                            b_result = false;
                        }
                        bool isInTimeRange = true;
                        var now = DateTime.Now.ToString("HHmmss");

                        if (!string.IsNullOrEmpty(h.FromTime))
                        {
                            string sTime = this.FormatTime(h.FromTime);
                            isInTimeRange = isInTimeRange && now.CompareTo(sTime) >= 0;
                        }
                        if (!string.IsNullOrEmpty(h.ToTime))
                        {
                            string eTime = this.FormatTime(h.ToTime);
                            isInTimeRange = isInTimeRange && now.CompareTo(eTime) <= 0;
                        }
                        if (!isInTimeRange)
                        {
                            b_result = false;
                        }
                        int week = h.Week;
                        if (!(week == -1 || this.ValidateWeek(week)))
                        {
                            b_result = false;
                        }
                        if (b_result)
                        {
                            dishPromotions.Add(dishPromotion);
                        }
                    }
                });
            }
            // Each row is given the promotions whose SubDishNo equals the preSubDishNo result for
            // its ID and spec id, and each of those promotions is stamped with the row's Name. A
            // row with no match gets an empty list, which replaces any Promotions it had before.
            resultDishList.ForEach(dish =>
            {
                var propertyId = string.IsNullOrEmpty(dish.PropertyItemId) ? "0" : dish.PropertyItemId;
                string strDishNo = preSubDishNo(dish.ID, propertyId);
                var list = dishPromotions.Where(x => x.SubDishNo == strDishNo).ToList();
                if (list != null)
                {
                    dish.Promotions = list;
                    dish.Promotions.ForEach(x =>
                      {
                          x.DishName = dish.Name;
                      });
                    // Matched promotions are removed from the pool, so a later row that produces
                    // the same key receives none of them and no promotion object is shared between
                    // rows.
                    dishPromotions.RemoveAll(x => x.SubDishNo == strDishNo);
                }
            });
        }
    }
}
