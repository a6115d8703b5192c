/*
 * Builds one page of the menu list a device downloads, working from locally cached dishes,
 * recommendations, sell-off items and promotions. It first picks EPos or MobileShop from the
 * caller's device entry, then stops early if there are no dishes, or if a MobileShop device would
 * get no dish with a picture. Dishes are mapped to PageDishModel, given sell-off and promotion
 * data and merged by ID. They are then laid out as category header, subdivision header and that
 * subdivision's dishes, with a discount header first. The list is cut into pages of the configured
 * size, and Code is set to "notend" while more pages follow.
 */
using WebService.Common;
using Teldevo.Model;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.MobileShop.Context;
using JalviNo.SocketClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileShop.Service
{
    public partial class DownloadBaseDataServices : IDownloadBaseData
    {
        /// <summary>
        /// 下载菜品 数业务
        /// </summary>
        /// <param name="param">请求参数</param>
        /// <returns>响应结果</returns>
        public APIResult GetDishs<T>(T param) where T : Request<DefaultRequest>
        {
            GLog.WriteLocalOperLog("DownloadBaseDataServices.GetDishs");
            // The "Dishinfos" code stays only on the early-return and exception paths, because a
            // successful run replaces it with "notend" or an empty string.
            APIResult result = new APIResult()
            {
                State = true,
                Msg = "操作成功",
                Code = "Dishinfos"
            };
            List<PageDishModel> resultDishList = new List<PageDishModel>();
            try
            {
                string deviceId = JalviNoContext.GetUUID();

                // A device with no entry in DriveInfoList, or a null list, is treated as EPos.
                OrderFromType orderFromType = OrderFromType.Epos;
                if (MobileShopApplictionContext.Current.MobileConfig.DriveInfoList != null && MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Any(t => t.DeviceId == deviceId))
                {
                    var model = MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Find(t => t.DeviceId == deviceId);
                    // A blank DeviceType counts as "EPos". Any other value, whatever its text,
                    // selects MobileShop.
                    orderFromType = (string.IsNullOrWhiteSpace(model.DeviceType) ? "EPos" : model.DeviceType) == "EPos" ? OrderFromType.Epos : OrderFromType.MobileShop;
                }

                // A dishDownNum of zero falls back to a page size of 200 entries, and this count
                // includes header entries.
                int pageNum = GLog.dishDownNum == 0 ? 200 : GLog.dishDownNum;
                string code = "";

                var list = m_dinnerTableProxy.GetLocalDishList();
                // This return and the one for missing pictures leave before the final response
                // log, so only later outcomes are logged.
                if (list == null || list.Data == null || !list.Data.Any())
                {
                    result.State = false;
                    result.Msg = "请到后台-集团档案-门店品项管理-上架品项";
                    return result;
                }
                if (orderFromType == 
                    OrderFromType.MobileShop && list != null && list.Data != null)
                {
                    // Only MobileShop devices need pictures. One dish with a non-empty
                    // PicDisplayUrl is enough to pass.
                    if (list.Data.Count(t => !string.IsNullOrEmpty(t.PicDisplayUrl)) == 0)
                    {
                        result.State = false;
                        result.Msg = "请到后台-集团档案-品项档案-上传图片";
                        return result;
                    }

                }
                // These lists are read once and reused for mapping, sell-off lookup, promotions
                // and category matching.
                var recommendList = m_dinnerTableProxy.GetLocalRecommendList();
                var sellOffList = m_dinnerTableProxy.GetLocalSellOff();
                var promotionList = m_dinnerTableProxy.GetLocalPromotion();

                //优先厨打顺序
                List<FlavorRegionalData> flavorRegionalData = null;
                if (list != null)
                {
                    #region 优先厨打顺序
                    //优先厨打顺序
                    FlavorRegionalQuery m = new FlavorRegionalQuery();
                    // The earlier empty check means Data[0] exists here. The tenant and branch of
                    // the first cached dish are used for the whole query.
                    m.TenantId = list.Data[0].TenantId;
                    m.BranchId = list.Data[0].BranchId;
                    SQLResult<List<FlavorRegionalData>> regionalResult = m_regionalProxy.Select(m);
                    // flavorRegionalData stays null when the query returns nothing.
                    if (regionalResult.Data != null && regionalResult.Data.Count > 0)
                    {
                        flavorRegionalData = regionalResult.Data;
                    }
                    #endregion
                    //对list进行排序
                    #region 对list进行排序
                    var dishList = list.Data.Where(t => t.Status == 1 && t.OperType == "0").OrderBy(t => t.DisplayNo).ToList();
                    // Only the first half-price promotion of type "H" with PageNo 0 feeds
                    // HalfPrice, and every dish uses that same promotion. With none, HalfPrice is
                    // 0.
                    var halftPrice = promotionList.Data.Where(t => t.PromotionType == "H" && t.PageNo == 0).ToList();
                    //取菜品
                    dishList.ForEach(t =>
                    {
                        // The filter above keeps only OperType "0", so Type is always "1" and
                        // TypeDesc is always the dish label here.
                        var model = new PageDishModel()
                        {
                            ID = t.ItemId + "",
                            Name = t.ItemName,
                            ItemSkuName=t.ItemName,
                            Type = t.OperType == "0" ? "1" : "0",
                            TypeDesc = t.OperType == "0" ? "菜品" : "备注信息",
                            Price = t.Price,
                            Tip = t.Tip,
                            IsWeight = t.IsWeight,
                            SalesUnit = t.SalesUnit,
                            PicDisplayUrl = t.PicDisplayUrl,
                            Status = t.Status,
                            BranchId = t.BranchId,
                            TenantId = t.TenantId,
                            Subd = t.Subd == null ? "" : t.Subd.SubdName,
                            SubdID = t.Subd == null ? "" : t.Subd.SubdId + "",
                            IsRecommend = t.IsRecommend,
                            PriceHsafe = t.PriceHsafe,
                            PackingFee = t.PackingFee,
                            IsSoldOut = t.IsSoldOut,
                            IsItemCombo = t.IsItemCombo,
                            Description = t.Description,
                            ShareItemPrinterQueue = t.ShareItemPrinterQueue,
                            HalfPrice=halftPrice == null || halftPrice.Count==0?0m: GetPrice(t.Price, halftPrice.FirstOrDefault())
                        };
                        // State marks combo items ("Y") as "1" and everything else as "0".
                        if (model.IsItemCombo == "Y")
                        {
                            model.State = "1";
                        }
                        else
                        {
                            model.State = "0";
                        }
                        if (t.ExtensionData != null)
                        {
                            var printmodel = new List<PrintModel>();
                            t.ExtensionData.ForEach(q =>
                            {
                                string printType = "";
                                if (q.PrintQueueComboRecordList != null && q.PrintQueueComboRecordList.Count > 0)
                                {
                                    // Only the first combo record supplies BackupDevType. An
                                    // extension with no records gets an empty string.
                                    printType = q.PrintQueueComboRecordList[0].BackupDevType;
                                }
                                
                                printmodel.Add(
                                    new PrintModel()
                                    {
                                        ItemId = q.ItemId,
                                        ExtensionQueue = q.ExtensionQueue,
                                        BackupDevType = printType
                                    });
                            });
                            model.PrintExtensionData = printmodel;
                        }
                        if (model.Description!=null)
                        {
                            // Backslashes are doubled, so "a\b" becomes "a\\b".
                            model.Description = model.Description.Replace(@"\", @"\\");
                        }
                        resultDishList.Add(model);
                    });
                    // The map goes from item ID text to "Price&DisplayName", built from every
                    // sell-off entry.
                    var dict = new Dictionary<string, string>();
                    if(sellOffList.Data!=null&&sellOffList.Data.Count>0)
                    {
                        sellOffList.Data.ForEach(p=>
                        {
                            if (p.selloffItems != null && p.selloffItems.Count>0)
                            {
                                p.selloffItems.ForEach(c =>
                                {
                                    // When an item appears in several sell-off entries, the first
                                    // one wins and later ones are ignored.
                                    if (!dict.ContainsKey(c.ItemId+""))
                                    {
                                        dict.Add(c.ItemId +"", c.Price +"&"+ c.DisplayName);
                                    }
                                }); 
                            }
                        });
                    }
                    resultDishList.ForEach(dish =>
                    {
                        if(dict.Keys.Contains(dish.ID))
                        {
                            string[] value= dict[dish.ID].Split('&');
                            // The value is used only when splitting gives exactly two pieces. A
                            // display name containing '&' gives more pieces, and that dish keeps
                            // its values. This sets the lowercase halfPrice, which is separate
                            // from HalfPrice set during mapping.
                            if (value != null && value.Length == 2)
                            {
                                dish.halfPrice = value[0].ToInt32();
                                dish.SubdDisplayName = value[1];
                            }
                        }
                    });
                    // Promotions with ModeType "P" and a positive PageNo are applied to the mapped
                    // dishes, one promotion at a time.
                    promotionList.Data.Where(p => p.ModeType == "P" && p.PageNo > 0).ToList().ForEach(p => {
                        DishPromotion(p, resultDishList);
                    });
                    // Promotions of type "N" with a positive PageNo pass through GiveDishPromotion
                    // here and through AddDishPromotion below.
                    promotionList.Data.Where(p => p.PromotionType == "N" && p.PageNo > 0).ToList().ForEach(p => {
                        GiveDishPromotion(p, resultDishList);
                    });
                    var rtPageDishList = new List<PageDishModel>();
                    var dishPromotions = new List<DishPromotionModel>();
                    var ids = promotionList.Data.Where(p => p.PromotionType == "N" && p.PageNo > 0).ToList();
                    ids.ForEach(p =>
                    {
                        AddDishPromotion(p, dishPromotions);
                    });
                    // Dishes sharing an ID are grouped, and each group goes to AddPageDish
                    // together with the gift promotions collected above.
                    resultDishList.GroupBy(p => { return p.ID; }).ToList().ForEach(p =>
                    {
                        AddPageDish(p, rtPageDishList, dishPromotions);
                    });
                    // The grouped list replaces the contents of resultDishList, so the category
                    // layout and the exception path both see the merged dishes.
                    resultDishList.Clear();
                    resultDishList.AddRange(rtPageDishList);
                    #endregion
                }
                /**以分类形式构建页码菜品**/
                var resultDishListNew = new List<PageDishModel>();
                // Categories are walked in their stored order, and that order sets the order of
                // headers and dishes in the output.
                var categorys = m_dinnerTableProxy.GetLocalCategory().Data;
                if (categorys != null)
                {
                    foreach (var type in categorys)
                    {
                        // Categories of type 5, and the category with ID -1, never get a header.
                        if (type.CategoryType != 5 && type.CategoryId != -1)
                        {
                            // A category header is added only if some dish's Subd text equals the
                            // category name, or some recommendation points at this category.
                            if (resultDishList.Count(e => e.Subd == type.CategoryName) > 0 || recommendList.Data.Count(e => e.CategoryId == type.CategoryId) > 0)
                            {
                                // Header IDs take the "ser_com" prefix for type 4 categories and
                                // "ser" for others. For example, category 7 of type 4 gives
                                // "ser_com7", and category 7 of type 2 gives "ser7".
                                resultDishListNew.Add(new PageDishModel
                                {
                                    ID =type.CategoryType==4? "ser_com" + type.CategoryId.ToStr().Trim()
                                                            : "ser" + type.CategoryId.ToStr().Trim(),
                                    Name = type.CategoryName,
                                    Type = "",
                                    category = "1"

                                });
                                if (type.Subds != null)
                                {
                                    foreach (var item in type.Subds)
                                    {
                                        // Subdivisions flagged IsItemPosition "Y" are skipped, so
                                        // the inner check below always sees a value other than
                                        // "Y".
                                        if (item.IsItemPosition == "Y")
                                        {
                                            continue;
                                        }

                                        // A subdivision qualifies if a dish's Subd text equals its
                                        // name, or a recommendation's StSubTypeId equals its ID.
                                        if (resultDishList.Count(e => e.Subd == item.SubdName) > 0 || recommendList.Data.Count(e => e.StSubTypeId == item.SubdId) > 0)
                                        {
                                            if (item.IsItemPosition != "Y")
                                            {
                                                // seriesno on a subdivision header repeats the
                                                // parent category header's ID, which ties the two
                                                // together.
                                                resultDishListNew.Add(new
                                                PageDishModel()
                                                {
                                                    ID = item.SubdId.ToString().Trim(),
                                                    Name = item.SubdName,
                                                    Type = "",
                                                    seriesno = type.CategoryType==4? "ser_com" + type.CategoryId.ToStr().Trim()
                                                            : "ser" + type.CategoryId.ToStr().Trim(),
                                                    seriesname = type.CategoryName,
                                                    category = "0"
                                                });
                                                // Dishes are matched on SubdID text here, while the
                                                // check above matched on Subd name. A dish passing
                                                // only the name check adds no dishes.
                                                var categoryResult = resultDishList.Where(e => e.SubdID == item.SubdId.ToString()).ToList();
                                                if (categoryResult != null && categoryResult.Count > 0)
                                                {
                                                    resultDishListNew.AddRange(categoryResult);
                                                }
                                                if (recommendList.Data != null)
                                                {
                                                    // Recommendations are picked by the subdivision's
                                                    // ParentCategoryId, not by the subdivision itself.
                                                    var recommendItemIds = recommendList.Data.Where(e => e.CategoryId == item.ParentCategoryId).Select(c => c.ItemId + "").ToList();

                                                    if (recommendItemIds.Count > 0)
                                                    {
                                                        // The rewrite of SubdID and isRecommend runs after
                                                        // this subdivision's dishes were added. The SubdID
                                                        // matching for later subdivisions therefore reads
                                                        // the rewritten value.
                                                        resultDishList.Where(c => recommendItemIds.Contains(c.ID)).ToList().ForEach(r =>
                                                        {
                                                            r.SubdID = item.SubdId.ToString().Trim();
                                                            r.isRecommend = "1";
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The discount header heads the list before it is cut into pages, so page 1 carries it.
                resultDishListNew.Insert(0, new PageDishModel()
                {
                    ID = "topDiscount",
                    Name = "优惠",
                    Type = "",
                    category = "2"
                });

                // PageIndex is 1-based. For example, with 450 entries and 200 per page, pages 1
                // and 2 return "notend" (450 > 200, 450 > 400). Page 3 returns an empty code and
                // entries 401 to 450.
                if (resultDishListNew.Count > param.PageIndex * pageNum)
                {
                    code = "notend";
                }
                // A page past the end gives an empty list with an empty code.
                var pageDishList = resultDishListNew.Skip((param.PageIndex - 1) * pageNum).Take(pageNum).ToList();

                result.Code = code;

                //是否先录入数量在添加菜品
                var abb = new SystemConfigSettingServices();
                var isInputCount = abb.GetParam("IsInputCount");
                // Only the exact value "Y" turns the setting on. A missing or other value leaves
                // it off.
                bool isYNInputCount = string.IsNullOrEmpty(isInputCount) ? false : isInputCount == "Y" ? true : false;
                if (isYNInputCount)
                {
                    // The flag is set on every entry of the page, headers included.
                    foreach (var a in pageDishList)
                    {
                        a.isInputCount = true;
                    }
                }

                // The IDs of subdivision headers on this page are collected. Any entry whose
                // seriesno equals one of them is removed. Headers on other pages are not
                // considered.
                var idList = pageDishList.Where(t => t.category == "0").Select(t => t.ID).ToList();
                pageDishList.RemoveAll(t => idList.Contains(t.seriesno));
                result.Data = pageDishList;
            }
            catch (Exception ex)
            {
                // On any exception the response fails with the exception message. Data holds
                // whatever resultDishList had reached, unpaged and possibly partly built.
                result.State = false;
                result.Msg = ex.Message;
                result.Data = resultDishList;
            }
            // The whole response, including the page data, is serialized into the local log.
            GLog.WriteLocalOperLog("下载菜品数据返回:" + Newtonsoft.Json.JsonConvert.SerializeObject(result));
            return result;
        }
    }
}
