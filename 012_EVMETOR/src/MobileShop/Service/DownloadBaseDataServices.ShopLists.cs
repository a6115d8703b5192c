/*
 * Builds the store's table list and dish list for the mobile front end from the base data that
 * GlobalProxy.Business.Front.DownloadBaseData returns for corpId. GetDeskListByShop turns each
 * table into one row per open order, or one row when no order applies, and marks merged and split
 * bills in the name. GetDishListByShop first builds PageDishModel rows from items and their specs.
 * It then applies queued special-price and discount changes, makes a second download to add combo
 * child dishes, and flags sold-out items last. Both methods return an error response when the
 * first download is unusable.
 */
using MobileShop.Common;
using MobileShop.Service.Code;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Crm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Department;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Employee;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.MethodOfPayment;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Printer;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PrintingTemplate;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Shift;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Terminal;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.System;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Methods;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Proxy;
using Evmetor.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace MobileShop.Service
{
    [ProductFlag(ProductCodes.Compare)]
    public partial class DownloadBaseDataServices : IDownloadBaseData
    {
        /// <summary>
        /// 获取门店所有的台桌
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<Response<List<object>>> GetDeskListByShop(Request<DefaultRequest> request)
        {
            // Declared async but nothing is awaited, so the whole download and mapping runs on the
            // caller's thread before the completed task comes back. The request argument is not
            // read; the store comes from corpId.
            var resp = new Response<List<object>>();
            var dataList = new List<object>();
            // A download is usable only when the result exists, CodeType is 0 and Data is set;
            // anything else goes to the error branch at the end.
            var resultModel = GlobalProxy.Business.Front.DownloadBaseData(corpId);
            SmartLog.Recoder.Write("进入GetDeskListByShop" + resultModel?.ErrorMessage);
            if (resultModel != null && resultModel.CodeType == 0 && resultModel.Data != null)
            {
                // Each desk yields either one row per order or a single row, so the returned list
                // can hold several rows with the same DeskId.
                foreach (var o in resultModel.Data.DeskList)
                {
                    // The per-order path is taken only for desks that are not in the Remind state
                    // and have at least one order. A Remind desk with orders falls to the
                    // single-row branch, so IsRemind is always false in rows built here.
                    if (o.UseState != DeskState.Remind && o.OrderList != null && o.OrderList.Count >= 1)
                    {
                        // Orders are sorted by BillDate so the split numbers below count from the
                        // oldest order; for example, the earliest becomes (拼)1.
                        var orderList = o.OrderList.OrderBy(f =>f.BillDate).ToList();
                        // num is local to this desk, so numbering restarts at 1 for every desk.
                        int num = 0;
                        string deskName = "";
                        num = 0;
                        foreach (var order in orderList)
                        {
                            // A desk whose order spans more than one desk is shown as the main
                            // desk of a merge. Otherwise a desk with a MasterDesk shows its
                            // master's name after the (并) marker.
                            if (o.OrderData != null && o.OrderData.DeskList.Count > 1)
                            {
                                deskName = o.DeskName + "(主)";
                            }
                            else if (o.MasterDesk != null)
                            {
                                deskName = o.DeskName + "(并)" + o.MasterDesk.DeskName;
                            }
                            else
                            {
                                deskName = o.DeskName;
                            }

                            // When two or more orders on the desk have a positive SaleAmount, the
                            // split name replaces any (主) or (并) name, and num counts every order,
                            // zero amounts included. Example: orders of 50, 0 and 30 on desk A
                            // give A(拼)1, A(拼)2 and A(拼)3. With amounts 50 and 0 the names stay
                            // unnumbered.
                            if (orderList.FindAll(c => c.SaleAmount > 0)?.Count > 1)
                            {
                                num++;
                                deskName = o.DeskName + "(拼)" + num;
                            }
                            // Rows from this branch always report DeskState "2" and take guest
                            // count, amount and bill time from the order, not the desk.
                            // SubCustomer keeps at most five characters plus an ellipsis, so
                            // ABCDEFG becomes ABCDE.... SubTime is empty when the desk has no
                            // DeskSubdata.
                            dataList.Add(new
                            {
                                DeskId = o.DeskId,
                                AreaId = o.AreaId,
                                DeskName = deskName,
                                AreaName = o.AreaName,
                                DeskState = "2",
                                SeatCount = o.SeatCount,
                                Customer = order.ConsumerCount,
                                BillMoney = order.SaleAmount,
                                BillTime = ConvertIntToTime(Convert.ToDateTime(order.BillDate)),
                                BeginTime = "",
                                IsRemind = o.UseState == DeskState.Remind,
                                SubCustomer = o.DeskSubdata != null && !string.IsNullOrWhiteSpace(o.DeskSubdata.SubCustomer) ? o.DeskSubdata.SubCustomer.Length > 5 ? o.DeskSubdata?.SubCustomer.Substring(0, 5) + "..." : o.DeskSubdata.SubCustomer : "",
                                SubTime = o.DeskSubdata?.SubTime.ToString("HH:mm") ?? "",
                            });
                        }
                    }
                    else
                    {
                        // Idle, reminded or order-less desks get one row. Only the (并) marker can
                        // apply here, never (主) or (拼).
                        string deskName = o.DeskName;
                        if (o.MasterDesk != null)
                        {
                            deskName = o.DeskName + "(并)" + o.MasterDesk.DeskName;
                        }

                        // DeskState is "1" only for a Free desk and "2" for every other state,
                        // Remind included. Customer repeats SeatCount, while BillMoney and
                        // BillTime are the integer 0 because there is no order. The anonymous
                        // types differ between the two branches, which List<object> accepts.
                        dataList.Add(new
                        {
                            DeskId = o.DeskId,
                            AreaId = o.AreaId,
                            DeskName = deskName,
                            AreaName = o.AreaName,
                            DeskState = o.UseState == DeskState.Free ? "1" : "2",
                            SeatCount = o.SeatCount,
                            Customer = o.SeatCount,
                            BillMoney = 0,
                            BillTime = 0,
                            BeginTime = "",
                            IsRemind = o.UseState == DeskState.Remind,
                            SubCustomer = o.DeskSubdata != null && !string.IsNullOrWhiteSpace(o.DeskSubdata.SubCustomer) ? o.DeskSubdata.SubCustomer.Length > 5 ? o.DeskSubdata?.SubCustomer.Substring(0, 5) + "..." : o.DeskSubdata.SubCustomer : "",
                            SubTime = o.DeskSubdata?.SubTime.ToString("HH:mm") ?? ""
                        });
                    }
                }
            }
            else
            {
                // The error text joins Msg, Comment, ErrorMessage and ErrorException. When the
                // result is null every part is null, the join is empty, and the fixed fallback
                // text is used instead.
                return resp.SetErrorMsg(string.IsNullOrEmpty(resultModel?.Msg + resultModel?.Comment + resultModel?.ErrorMessage + resultModel?.ErrorException) ? "获取门店台桌失败" : resultModel.Msg + resultModel.Comment + resultModel.ErrorMessage + resultModel.ErrorException);
            }
            // The logged count is the number of rows, which can exceed the number of desks when
            // desks carry several orders.
            SmartLog.Recoder.Write("返回了很多数据3333" + dataList.Count);
            return resp.SetResult(dataList);
        }

        /// <summary>
        /// 获取门店菜品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<Response<List<PageDishModel>>> GetDishListByShop(Request<DefaultRequest> request)
        {
            // As with the desk list, nothing is awaited and request is not read.
            var resp = new Response<List<PageDishModel>>();
            var resultDishList = new List<PageDishModel>();
            // The first download supplies the promotions, items and sell-off data. A second,
            // narrower download further down supplies the items whose combo children are added.
            var resultModel = GlobalProxy.Business.Front.DownloadBaseData(corpId);

            if (resultModel != null && resultModel.CodeType == 0 && resultModel.Data != null)
            {
                // Top5PromotionItems feeds three steps below: special prices, discounts and each
                // row's HalfFlag, so all three read the same promotion entries.
                var halftPrice = resultModel.Data.Top5PromotionItems;
                // Price changes are collected as closures because resultDishList is still empty
                // here. They run only after the main item rows are built and before combo child
                // rows are added, so child rows never receive special or discount prices.
                var promoActions = new List<Action>();

                // 读取特价菜
                var priceList = halftPrice.Where(p => p.PromoCategoryCode == "specialPrice").ToList();
                if (priceList.Count > 0)
                {
                    foreach (var p in priceList)
                    {
                        bool blCan = true;
                        // A promotion is active only if today falls within FromDate to ToDate
                        // inclusive, comparing dates without times. A date string that
                        // DateTime.Parse cannot read makes it throw.
                        if (DateTime.Now.Date < DateTime.Parse(p.FromDate).Date || DateTime.Now.Date > DateTime.Parse(p.ToDate).Date)
                        {
                            blCan = false;
                        }

                        bool blTimeCan = true;
                        // The current time is written as six digits, so 14:30:05 becomes 143005.
                        // It is compared as a string with FormatTime's result, so the ordering
                        // matches clock order only when both sides share the same fixed-width
                        // layout. An empty FromTime or ToTime leaves that side of the window open.
                        var timeNow = DateTime.Now.ToString("HHmmss");
                        //如果促销时间不为空则，对时间进行判断，只在指定的时间中才能执行
                        if (!string.IsNullOrEmpty(p.FromTime))
                        {
                            var fromTime = FormatTime(p.FromTime);
                            blTimeCan = blTimeCan && timeNow.CompareTo(fromTime) >= 0;
                        }

                        if (!string.IsNullOrEmpty(p.ToTime))
                        {
                            var toTime = FormatTime(p.ToTime);
                            blTimeCan = blTimeCan && timeNow.CompareTo(toTime) <= 0;
                        }
                        if (blTimeCan == false)
                            blCan = false;

                        var promoWeek = p.Week;
                        // Week -1 means every day; any other value is checked by ValidateWeek.
                        if (promoWeek != -1 && !ValidateWeek(promoWeek))
                            blCan = false;

                        if (blCan)
                        {
                            // The closure matches rows whose numeric ID equals ItemId and whose
                            // trimmed PropertyItemId, with empty read as "0", equals the
                            // promotion's SpecId text. Rows without specs carry "0", so a SpecId
                            // of 0 targets them. The foreach variable p gets a fresh copy each
                            // iteration, so each closure keeps its own promotion.
                            promoActions.Add(() => resultDishList.Where(item => Convert.ToInt32(item.ID) == p.ItemId).Where(item => (string.IsNullOrEmpty(item.PropertyItemId) ? "0" : item.PropertyItemId.Trim()) == (string.IsNullOrEmpty(p.SpecId.ToString()) ? "" : p.SpecId.ToString().Trim())).ToList().ForEach(item =>
                            {
                                // A special price replaces Price outright, while OldPrice keeps
                                // the undiscounted value.
                                item.Price = p.SpecialPrice;
                                item.DiscountInfo = "特价";
                            }));
                        }
                    }
                }

                // Discount entries pass the same date, time and week tests as special prices.
                // Every special-price closure is queued before any discount closure, so an item
                // hit by both is discounted on top of its special price. For example, special
                // 20.00 then Discount 90 gives 18.00, and DiscountInfo ends as the discount label.
                var disCountPriceList = halftPrice.Where(p => p.PromoCategoryCode == "discount").ToList();
                if (disCountPriceList.Count > 0)
                {
                    foreach (var p in disCountPriceList)
                    {
                        bool blCan = true;
                        if (DateTime.Now.Date < DateTime.Parse(p.FromDate).Date || DateTime.Now.Date > DateTime.Parse(p.ToDate).Date)
                        {
                            blCan = false;
                        }

                        bool blTimeCan = true;
                        var timeNow = DateTime.Now.ToString("HHmmss");
                        //如果促销时间不为空则，对时间进行判断，只在指定的时间中才能执行
                        if (!string.IsNullOrEmpty(p.FromTime))
                        {
                            var fromTime = FormatTime(p.FromTime);
                            blTimeCan = blTimeCan && timeNow.CompareTo(fromTime) >= 0;
                        }

                        if (!string.IsNullOrEmpty(p.ToTime))
                        {
                            var toTime = FormatTime(p.ToTime);
                            blTimeCan = blTimeCan && timeNow.CompareTo(toTime) <= 0;
                        }
                        if (blTimeCan == false)
                            blCan = false;

                        var promoWeek = p.Week;
                        if (promoWeek != -1 && !ValidateWeek(promoWeek))
                            blCan = false;

                        if (blCan)
                        {
                            promoActions.Add(() => resultDishList.Where(item => Convert.ToInt32(item.ID) == p.ItemId).Where(item => (string.IsNullOrEmpty(item.PropertyItemId) ? "0" : item.PropertyItemId.Trim()) == (string.IsNullOrEmpty(p.SpecId.ToString()) ? "" : p.SpecId.ToString().Trim())).ToList().ForEach(item =>
                            {
                                // Discount is a percentage, so 38.00 with Discount 85 gives 32.30.
                                // Math.Round defaults to rounding half to even, so 25.25 at 50
                                // gives 12.625 and then 12.62.
                                item.Price = Math.Round(item.Price * (decimal)p.Discount / 100, 2);
                                item.DiscountInfo = "折扣";
                            }));
                        }
                    }
                }

                var flavorRegionalData = resultModel.Data.FlavorRegionalData;

                var dishPromotions = resultModel.Data.PromotionList;

                var dishList = resultModel.Data.ItemList;

                // Each item becomes one row per entry of its first "spec" property, or one row
                // when it has no such property.
                foreach (var dish in dishList)
                {
                    // Where never returns null, so only the count decides the branch. Only
                    // dishSpec[0] is read, so any further "spec" property is ignored.
                    var dishSpec = dish.AttachPropertyList.Where(x => x.PropertyCode == "spec").ToList();
                    if (dishSpec != null && dishSpec.Count > 0)
                    {
                        foreach (var item in dishSpec[0].Items)
                        {
                            var halfPriceSpec = false;
                            // 返回的不仅有半价菜的信息，还有非半价菜的信息
                            var halfdish = halftPrice.Where(x => x.ItemId == item.ItemId && x.SpecId == item.PropertyItemId).OrderByDescending(o => o.CreateTime).FirstOrDefault();
                            // HalfFlag looks at the most recently created promotion entry for this
                            // item and spec, whatever its category. It is "True" only when that
                            // entry passes the date, time and week tests, so an older valid entry
                            // does not count if a newer one is out of range.
                            if (halfdish != null)
                            {
                                // The flag starts true once a matching entry exists, and each
                                // failed test below clears it.
                                halfPriceSpec = true;

                                if (DateTime.Now.Date < DateTime.Parse(halfdish.FromDate).Date || DateTime.Now.Date > DateTime.Parse(halfdish.ToDate).Date)
                                {
                                    halfPriceSpec = false;
                                }

                                bool blTimeCan = true;
                                var timeNow = DateTime.Now.ToString("HHmmss");
                                //如果促销时间不为空则，对时间进行判断，只在指定的时间中才能执行
                                if (!string.IsNullOrEmpty(halfdish.FromTime))
                                {
                                    var fromTime = FormatTime(halfdish.FromTime);
                                    blTimeCan = blTimeCan && timeNow.CompareTo(fromTime) >= 0;
                                }

                                if (!string.IsNullOrEmpty(halfdish.ToTime))
                                {
                                    var toTime = FormatTime(halfdish.ToTime);
                                    blTimeCan = blTimeCan && timeNow.CompareTo(toTime) <= 0;
                                }
                                if (blTimeCan == false)
                                    halfPriceSpec = false;

                                var promoWeek = halfdish.Week;
                                if (promoWeek != -1 && !ValidateWeek(promoWeek))
                                    halfPriceSpec = false;
                            }

                            // Spec rows take their price and member price from the spec entry, and
                            // all three member price fields get the same VipPrice. IsDefault marks
                            // the spec whose PropertyItemId is 0. ID comes from the parent item,
                            // so all spec rows of one item share it, and spec rows never report
                            // IsSuit "Y".
                            resultDishList.Add(new PageDishModel()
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
                                HalfFlag = halfPriceSpec ? "True" : "False",
                                IsSuit = "N",
                                salenum = Convert.ToInt32(dish.MinNum),
                                TypeIntOrder = 10,
                                TypeIntOrder2 = 999,
                                IntOrder = 999,
                                isweighing = dish.WeightConfrim.ToUpper() == "Y" ? "Y" : "N",
                                isshijia = dish.IsCurrentPrice.ToUpper(),
                                Pic = dish.PictureData != null ? dish.PictureData.FileName : string.Empty,
                                Desc = dish.Description,
                                WarnCount = dish.LimitQuantity,
                            });
                        }
                    }
                    else
                    {
                        // 返回的不仅有半价菜的信息，还有非半价菜的信息
                        var halfdish = halftPrice.Where(x => x.ItemId == dish.ItemId && x.SpecId == 0).OrderByDescending(o => o.CreateTime).FirstOrDefault();
                        // Items without specs look up promotions with SpecId 0, which matches the
                        // "0" PropertyItemId these rows carry.
                        bool isHalfPrice = false;
                        if (halfdish != null)
                        {
                            isHalfPrice = true;

                            if (DateTime.Now.Date < DateTime.Parse(halfdish.FromDate).Date || DateTime.Now.Date > DateTime.Parse(halfdish.ToDate).Date)
                            {
                                isHalfPrice = false;
                            }

                            bool blTimeCan = true;
                            var timeNow = DateTime.Now.ToString("HHmmss");
                            //如果促销时间不为空则，对时间进行判断，只在指定的时间中才能执行
                            if (!string.IsNullOrEmpty(halfdish.FromTime))
                            {
                                var fromTime = FormatTime(halfdish.FromTime);
                                blTimeCan = blTimeCan && timeNow.CompareTo(fromTime) >= 0;
                            }

                            if (!string.IsNullOrEmpty(halfdish.ToTime))
                            {
                                var toTime = FormatTime(halfdish.ToTime);
                                blTimeCan = blTimeCan && timeNow.CompareTo(toTime) <= 0;
                            }
                            if (blTimeCan == false)
                                isHalfPrice = false;

                            var promoWeek = halfdish.Week;
                            if (promoWeek != -1 && !ValidateWeek(promoWeek))
                                isHalfPrice = false;
                        }

                        // A spec-less row uses the retail price and counts as a combo (IsSuit "Y")
                        // only when both ChildItems and ChildItemGroups are non-empty. isweighing
                        // is "Y" only for a case-insensitive Y, while isshijia passes the
                        // upper-cased value through. A null in either source string makes ToUpper
                        // throw.
                        resultDishList.Add(new PageDishModel()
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
                            WarnCount = dish.LimitQuantity,
                        });
                    }
                }

                // Runs the queued special-price closures first, then the discount ones, against
                // only the rows built so far.
                promoActions.ForEach(a => a());

                //套餐的子菜也要下载
                if (true)
                {
                    // The second download asks only for sell-off data, with every Download flag
                    // off. Its ItemList drives the combo-child pass, while sold-out marking below
                    // still reads the first download's SellOffList.
                    var data = GlobalProxy.Business.Front.DownloadBaseData(corpId, new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.DownloadBaseDataParameter()
                    {
                        IncludeSellOff = true,
                        DownloadItem = false,
                        DownloadItemMethod = false,
                        DownloadItemCategory = false,
                        DownloadShift = false,
                        DownloadEmployee = false,
                        DownloadDepartment = false,
                        DownloadMethodOfPayment = false,
                        DownloadPrintingTemplate = false,
                        DownloadPrinter = false,
                        DownloadRegion = false,
                        DownloadDesk = false,
                        DownloadAttachProperty = false,
                        DownloadTerminal = false,
                        V20_DownloadData = false,
                        V30_DownloadData = false,
                        DownloadMember = false,
                        DownloadSysConfig = false,
                        DownloadPromotion = false
                    });

                    // A failed download aborts the whole dish list, including the rows already
                    // built.
                    if (data == null || data.CodeType != 0 || data.Data == null || data.Data.ItemList == null)
                        return resp.SetErrorMsg(data?.Msg);
                    var resultModelSub = data.Data;
                    // The second download's items are saved in one transaction before the per-item
                    // child lookups through DownloadItemModels and DownloadAttachPropertyList.
                    using (var run = new SIDbAccess())
                    {
                        run.RunInTrans(() =>
                        {
                            GlobalProxy.Modules.BaseInfo.ItemSaveBat(resultModelSub.ItemList, true, false);
                        });
                    }
                    // Items are walked in pages of 20, and the page count is Count / 20 + 1. With
                    // 45 items that gives 3 pages starting at 0, 20 and 40, the last one 5 long.
                    // With 40 items the third page starts at 40, gets length 0 and is skipped by
                    // the check below.
                    var getDishCount = 20;
                    var getPageCount = resultModelSub.ItemList.Count / getDishCount + 1;
                    var pageDishCount = getDishCount;
                    for (int i = 1; i <= getPageCount; i++)
                    {
                        var start = (i - 1) * getDishCount;
                        // Only the final, short page lowers pageDishCount, so every earlier page
                        // takes the full 20.
                        if (start + getDishCount >= resultModelSub.ItemList.Count)
                        {
                            pageDishCount = resultModelSub.ItemList.Count - start;
                        }
                        if (pageDishCount <= 0)
                            continue;
                        // GetRange returns a copy of the slice; paging only batches the walk and
                        // changes neither the order nor the rows produced.
                        resultModelSub.ItemList.GetRange(start, pageDishCount).ForEach(h =>
                        {
                            // The request wrapper only carries the item id into
                            // DownloadItemModels.
                            var dishSubRequest = new Request<QueryParams<long?>>()
                            {
                                Params = new QueryParams<long?>()
                                {
                                    Id = h.ItemId,
                                }
                            };

                            var subDishList = DownloadBaseDataServices.DownloadItemModels(dishSubRequest.Params.Id);
                            // Of the returned models, only those whose ParentID equals this item's
                            // id text are kept, so only the current item's children are processed.
                            subDishList.Where(d => d.ParentID == dishSubRequest.Params.Id.ToString()).ToList().ForEach(d =>
                            {
                                // A child is added only if an item with the same code is in the
                                // second download's ItemList; otherwise it is dropped without any
                                // message.
                                var g = resultModelSub.ItemList.FirstOrDefault(ji => ji.ItemCode == d.Code);
                                if (g != null)
                                {
                                    // Unlike the main pass, the first attach property is used
                                    // whatever its PropertyCode, giving one row per entry. Child
                                    // rows always have HalfFlag "False".
                                    System.Collections.Generic.List<AttachPropertyData> attachPropertyList = DownloadBaseDataServices.DownloadAttachPropertyList(g.ItemId);
                                    if (attachPropertyList != null && attachPropertyList.Count > 0)
                                    {
                                        var dd = attachPropertyList[0];
                                        // A null first property adds nothing for this child, not
                                        // even the fallback row below.
                                        if (dd != null)
                                        {
                                            foreach (var lost in dd.Items)
                                            {

                                                resultDishList.Add(new PageDishModel()
                                                {
                                                    ID = g.ItemId.ToString(),
                                                    Code = g.ItemCode,
                                                    piny = g.Mnemonic,
                                                    Name = g.ItemName,
                                                    Price = lost.Price,
                                                    OldPrice = lost.Price,
                                                    MemberPrice = g.VipPrice,
                                                    MemberPrice2 = g.VipPrice,
                                                    MemberPrice3 = g.VipPrice,
                                                    Type = g.SubName?.Trim(),
                                                    TypeNo = g.SubdId.ToString().Trim(),
                                                    seriesname = g.CategoryName?.Trim(),
                                                    seriesno = "ser" + g.CategoryId.ToString()?.Trim(),
                                                    PropertyItemId = lost.PropertyItemId.ToString(),
                                                    DishSpec = lost.PropertyItemName,
                                                    Unit = g.UnitName,
                                                    IsDefault = lost.PropertyItemId == 0 ? true : false,
                                                    HalfFlag = "False",
                                                    IsSuit = "N",
                                                    salenum = Convert.ToInt32(g.MinNum),
                                                    TypeIntOrder = 10,
                                                    TypeIntOrder2 = 999,
                                                    IntOrder = 999,
                                                    isweighing = g.WeightConfrim.ToUpper() == "Y" ? "Y" : "N",
                                                    isshijia = g.IsCurrentPrice.ToUpper(),
                                                    Pic = g.PictureData != null ? g.PictureData.FileName : string.Empty,
                                                    Desc = g.Description,
                                                    WarnCount = g.LimitQuantity,
                                                });
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A child with no attach properties gets one row at retail
                                        // price, marked as a combo only when both child
                                        // collections are non-empty.
                                        resultDishList.Add(new PageDishModel()
                                        {
                                            ID = g.ItemId.ToString(),
                                            Code = g.ItemCode,
                                            piny = g.Mnemonic,
                                            Name = g.ItemName,
                                            Price = g.PriceData.RetailPrice,
                                            OldPrice = g.PriceData.RetailPrice,
                                            MemberPrice = g.VipPrice,
                                            MemberPrice2 = g.VipPrice,
                                            MemberPrice3 = g.VipPrice,
                                            Type = g.SubName?.Trim(),
                                            TypeNo = g.SubdId.ToString().Trim(),
                                            seriesname = g.CategoryName?.Trim(),
                                            seriesno = "ser" + g.CategoryId.ToString().Trim(),
                                            DishSpec = "",
                                            PropertyItemId = "0",
                                            Desc = g.Description,
                                            Unit = g.UnitName.ToString(),
                                            IsDefault = false,
                                            HalfFlag = "False",
                                            IsSuit = g.ChildItems != null && g.ChildItems.Count > 0 && g.ChildItemGroups != null && g.ChildItemGroups.Count > 0 ? "Y" : "N",
                                            salenum = Convert.ToInt32(g.MinNum),
                                            TypeIntOrder = 10,
                                            TypeIntOrder2 = 999,
                                            IntOrder = 999,
                                            isweighing = g.WeightConfrim.ToUpper() == "Y" ? "Y" : "N",
                                            isshijia = g.IsCurrentPrice.ToUpper(),
                                            Pic = g.PictureData != null ? g.PictureData.FileName : string.Empty,
                                            WarnCount = g.LimitQuantity,
                                        });
                                    }
                                }
                            });
                        });
                    }
                }

                // 标记菜品是否沽清
                var dict = new Dictionary<string, string>();
                // Sold-out marking keys on the item id alone, so every spec row of an item with
                // RemainQuantity at or below zero gets SaleOut 1. Because this runs after the
                // child pass, matching child rows are marked too. The ContainsKey check ignores
                // duplicates in SellOffList.
                var sellOffList = resultModel.Data.SellOffList;

                sellOffList.ForEach(p =>
                {
                    if (p.RemainQuantity <= 0)
                    {
                        var key = p.ItemId.ToString().Trim();
                        if (!dict.ContainsKey(key))
                            dict.Add(key, "1");
                    }
                });

                resultDishList.ForEach(dish =>
                {
                    // ID was built with ItemId.ToString(), which has no spaces, so it matches the
                    // trimmed keys.
                    var key = dish.ID;

                    if (dict.ContainsKey(key))
                    {
                        dish.SaleOut = 1;
                    }
                });

            }
            else
            {
                // Uses the same joined error text and the same fallback wording as the desk list.
                return resp.SetErrorMsg(string.IsNullOrEmpty(resultModel?.Msg + resultModel?.Comment + resultModel?.ErrorMessage + resultModel?.ErrorException) ? "获取门店台桌失败" : resultModel.Msg + resultModel.Comment + resultModel.ErrorMessage + resultModel.ErrorException);
            }
            // On success the list holds the main rows first, in item order, then the child rows in
            // page order.
            return resp.SetResult(resultDishList);
        }
    }
}
