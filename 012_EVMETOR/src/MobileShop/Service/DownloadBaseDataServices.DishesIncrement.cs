/*
 * Builds one page of incrementally changed dishes for the mobile shop client, packed in an
 * APIResult. GetDishesIncrement parses the caller's timestamp, fetches changed items through
 * m_dinnerTableProxy and maps each plain item (ItemType 0, in SortCode order) to a PageDishModel.
 * It then passes local sell-off records and active promotion records to ValidateSellOff,
 * ValidateLimitTimes, ValidateLimitCounts and ValidateGiveGift. Entries sharing an ID are then
 * merged to show one price range and one summed sales amount, and the list is cut into the
 * requested page. The result carries that page, its count and a Code telling the caller whether
 * more pages follow.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrderItem;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using JalviNo.Dinner.MobileShop.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using MobileShop.Service;
using WebService.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;

namespace MobileShop.Service
{
    public partial class DownloadBaseDataServices : IDownloadBaseData
    {
        /// <summary>
        /// 获取菜品数据
        /// </summary>
        /// <remarks>参数类型：<see cref="DefaultRequest">DefaultRequest</see></remarks>
        /// <param name="param"></param>
        /// <returns>data返回菜品列表<see cref="PageDishModel">PageDishModel</see> </returns>      
        public APIResult GetDishesIncrement<T>(T param) where T : Request<DefaultRequest>
        {
            GLog.WriteLocalOperLog("DownloadBaseDataServices.GetDishesIncrement");
            // Starts optimistic: State true and Code "Dishinfos". Each failure path sets State
            // false, and Code becomes "notend" only when the paging check finds more dishes than
            // the requested pages cover.
            APIResult result = new APIResult() { State = true, Msg = "操作成功", Code = "Dishinfos" };
            List<PageDishModel> resultDishList = new List<PageDishModel>();
            try
            {
                // A configured size of 0 falls back to 200 dishes per page. Any other value of
                // GLog.dishDownNum is used as it stands.
                int pagesize = GLog.dishDownNum == 0 ? 200 : GLog.dishDownNum;
                long TimeStamp;
                // The client's timestamp arrives as a string. If it does not parse as a long, the
                // method returns before any query runs, and Data2 and Data stay unset.
                if (!long.TryParse(param.TimeStamp, out TimeStamp))
                {
                    result.State = false;
                    result.Msg = "时间戳异常";
                    return result;
                }
                DownDataDao downDataDao = new DownDataDao();
                // The largest stored timestamp for "items" is read before the increment query. The
                // empty-list and query-error returns below therefore still carry it in Data2.
                result.Data2 = downDataDao.GetMaxTimestamp("items").ToString();
                // Asks only for items changed after the parsed timestamp, so a client sending 0
                // gets every item the proxy returns for that value.
                SQLResult<List<ItemData>> queryResult = m_dinnerTableProxy.GetIncrementDishList(TimeStamp);
                // A non-blank ErrMessage is treated as failure even if Data holds rows, and the
                // message is appended to the returned Msg.
                if (!string.IsNullOrWhiteSpace(queryResult.ErrMessage))
                {
                    result.State = false;
                    result.Msg = "获取增量数据异常：" + queryResult.ErrMessage;
                    return result;
                }
                // With no changed items, an empty list is returned with State true and Code
                // "Dishinfos". This path skips the sell-off, promotion and paging steps and the
                // closing log line.
                if (!queryResult.Data.Any())
                {
                    result.Data = resultDishList;
                    return result;
                }
                SQLResult<List<SellOffData>> getSellResult = m_dinnerTableProxy.GetLocalSellOff();
                SQLResult<List<RegularData>> getPromotionResult = m_dinnerTableProxy.GetLocalPromotion();

                List<FlavorRegionalData> flavorRegionalData = null;

                if (queryResult != null)
                {
                    FlavorRegionalQuery flavorRegionalQuery = new FlavorRegionalQuery();
                    // Tenant and branch for the regional flavor lookup come from the first changed
                    // item. The list was shown above to be non-empty, so index 0 exists.
                    flavorRegionalQuery.TenantId = queryResult.Data[0].TenantId;
                    flavorRegionalQuery.BranchId = Convert.ToInt64(queryResult.Data[0].BranchId);
                    SQLResult<List<FlavorRegionalData>> flavorRegionalInfo = m_regionalProxy.Select(flavorRegionalQuery);
                    if (flavorRegionalInfo.Data != null && flavorRegionalInfo.Data.Count > 0)
                    {
                        flavorRegionalData = flavorRegionalInfo.Data;
                    }

                    // Only rows with ItemType 0 become dishes, and their SortCode order sets the
                    // order of the final list.
                    List<ItemData> dishList = queryResult.Data.Where(x => x.ItemType == 0).OrderBy(x => x.SortCode).ToList();
                    List<RegularData> halftPrice = getPromotionResult.Data.Where(x => x.PromotionType == 3 && x.PromotionCodeStatus == 1).ToList();//半价
                    dishList.ForEach(c =>
                    {
                        decimal price = 0;
                        string tempName = string.Empty;
                        PageDishModel plat = new PageDishModel();
                        plat.ID = c.ID.ToString();
                        plat.ParentId = c.ParentId;
                        plat.ItemCode = c.ItemCode;
                        plat.ItemName = c.ItemName;
                        plat.Trademark = c.Trademark;
                        plat.Spec = c.Spec;
                        plat.OutNo = c.OutNo;
                        plat.UnitId = c.UnitId;
                        plat.Price = c.Price;
                        // Min and max start equal to the item's own price. They are widened only
                        // in the grouping step below, when several entries share an ID.
                        plat.MaxPrice = c.Price;
                        plat.MinPrice = c.Price;
                        plat.Grade = c.Grade;
                        plat.EnableDiscount = c.EnableDiscount == null ? true : Convert.ToBoolean(c.EnableDiscount);
                        plat.IsWeight = c.IsWeight;
                        plat.MemberPrice = c.MemberPrice;
                        plat.PeelStatus = c.PeelStatus;
                        plat.IsIntegerMul = c.IsIntegerMul;
                        plat.ItemAddition = c.ItemAddition;
                        plat.ClassId = c.ClassId;
                        plat.CallNameflag = c.CallNameflag;
                        // ItemAttribute codes 1, 2, 3, 5 and 6 each set one flag. Code 4 sets none
                        // of these flags and only gets a display label below.
                        plat.IsFastFood = c.ItemAttribute == 1 ? true : false;
                        plat.IsStew = c.ItemAttribute == 2 ? true : false;
                        plat.Makings = c.ItemAttribute == 3 ? true : false;
                        plat.IsSauce = c.ItemAttribute == 5 ? true : false;
                        plat.IsNeedCheckOut = c.ItemAttribute == 6 ? true : false;
                        plat.IsHold = c.EnableDiscount == null ? true : !Convert.ToBoolean(c.EnableDiscount);
                        plat.IsSoldOut = price == -1 ? true : false;
                        plat.PicturePath = c.PicturePath;
                        plat.IsPractice = c.ProductFeature == 1 ? true : false;
                        plat.IsTempItem = c.ProductFeature == 2 ? true : false;
                        plat.BranchId = c.BranchId;
                        plat.BarCode = c.Barcode;
                        plat.DinnerRegID = c.DinnerRegID;
                        plat.SpecCategory = c.SpecCategory;
                        plat.ItemType = c.ItemType;
                        plat.SaleOnly = c.SaleOnly;
                        plat.PickItemMaxAmount = c.PickItemMaxAmount;
                        plat.PickItemMinAmount = c.PickItemMinAmount;
                        plat.Reviewer = c.Reviewer;
                        plat.ReviewDate = c.ReviewDate;
                        plat.PickDefaultAmount = c.PickDefaultAmount;
                        plat.PickDefaultAmount = c.PickDefaultAmount;
                        plat.ItemAttribute = c.ItemAttribute.ToString();
                        // ItemSpecialInfo is read without a null check. A null value throws, and
                        // the catch block then returns the dishes mapped so far.
                        plat.MaxLengthChar = c.ItemSpecialInfo.MaxLengthChar;
                        plat.MinLengthChar = c.ItemSpecialInfo.MinLengthChar;
                        plat.SpecLengthChar = c.ItemSpecialInfo.SpecLengthChar;
                        // Attribute 0 gets no label. For any other attribute a set meal is
                        // labelled as one, whatever its attribute number. Otherwise the label
                        // follows the attribute code, and code 3 is the only label without
                        // parentheses.
                        if (c.ItemAttribute != 0)
                        {
                            if (c.IsSetMeal)
                            {
                                tempName = "(套餐)";
                            }
                            else
                            {
                                if (c.ItemAttribute == 1)
                                {
                                    tempName = "(快餐)";
                                }
                                else if (c.ItemAttribute == 2)
                                {
                                    tempName = "(熬汤)";
                                }
                                else if (c.ItemAttribute == 3)
                                {
                                    tempName = "原材料";
                                }
                                else if (c.ItemAttribute == 4)
                                {
                                    tempName = "(组合)";
                                }
                                else if (c.ItemAttribute == 5)
                                {
                                    tempName = "(加料)";
                                }
                                else if (c.ItemAttribute == 6)
                                {
                                    tempName = "(秤重)";
                                }
                            }
                        }
                        plat.Tip = !string.IsNullOrWhiteSpace(c.Tip) ? c.Tip : "";
                        plat.CookName = (c.CookInfo != null && !string.IsNullOrWhiteSpace(c.CookInfo.Name)) ? c.CookInfo.Name : "";
                        plat.CookTips = (c.CookInfo != null && !string.IsNullOrWhiteSpace(c.CookInfo.Comment)) ? c.CookInfo.Comment : "";
                        plat.IsTwoTaste = c.PickTasteType == 1 ? true : false;
                        plat.PickTasteType = c.PickTasteType;
                        // An empty LinkItems list is sent as null, so the client sees either null
                        // or at least one linked item.
                        plat.LinkItems = (c.LinkItems != null && c.LinkItems.Count > 0) ? c.LinkItems : null;
                        plat.IsUpload = c.IsUpload;
                        // ItemDetail is set only when a label was chosen. Plain items (attribute
                        // 0) and attribute codes above 6 keep it unset.
                        if (!string.IsNullOrWhiteSpace(tempName))
                        {
                            plat.ItemDetail = new ItemDeatil()
                            {
                                DetailName = tempName
                            };
                        }
                        plat.DiscountInfo = null;
                        plat.SecondHandStatus = c.SecondHandStatus;
                        // An item counts toward gift calculation when its own flag says so or when
                        // SecondHandStatus is 2.
                        plat.IsCalcGift = c.IsCalcGift || c.SecondHandStatus == 2;
                        plat.PrintPlanId = c.PrintPlanId;
                        plat.PrintPrinterId = c.PrintPrinterId;
                        plat.PickItemMaxAmount = c.PickItemMaxAmount;
                        plat.PickItemMinAmount = c.PickItemMinAmount;
                        plat.IsSoldOut = c.IsSoldOut;
                        plat.CostPrice = c.CostPrice;
                        resultDishList.Add(plat);
                    });

                    // This dictionary is shared by every ValidateSellOff call for this request and
                    // starts empty each time.
                    Dictionary<string, string> dict = new Dictionary<string, string>();
                    if (getSellResult.Data != null && getSellResult.Data.Count > 0)
                    {
                        getSellResult.Data.ForEach(p =>
                        {
                            ValidateSellOff(p, dict);
                        });
                    }

                    resultDishList.ForEach(m =>
                    {
                        // Blank barcodes are normalised to an empty string before the list is
                        // paged.
                        if (m.BarCode.IsNullOrWhiteSpace())
                        {
                            m.BarCode = "";
                        }
                    });

                    // Time-limited promotions are type 6 with Mode 0, and count-limited ones
                    // (below) are type 6 with Mode 1. Only records with PromotionCodeStatus 1 are
                    // passed on.
                    List<RegularData> limitTimes = getPromotionResult.Data.Where(x => x.PromotionType == 6 && x.Mode == 0 && x.PromotionCodeStatus == 1).ToList();
                    limitTimes.ForEach(p =>
                    {
                        ValidateLimitTimes(p);
                    });

                    List<RegularData> limitCounts = getPromotionResult.Data.Where(x => x.PromotionType == 6 && x.Mode == 1 && x.PromotionCodeStatus == 1).ToList();
                    limitCounts.ForEach(p =>
                    {
                        ValidateLimitCounts(p);
                    });

                    // Gift promotions are type 4 with status 1. Each is passed to ValidateGiveGift
                    // before the grouping pass reads prices and sales amounts.
                    List<RegularData> giveGifts = getPromotionResult.Data.Where(x => x.PromotionType == 4 && x.PromotionCodeStatus == 1).ToList();
                    List<PageDishModel> rtPageDishList = new List<PageDishModel>();
                    List<DishPromotionModel> dishPromotions = new List<DishPromotionModel>();
                    giveGifts.ForEach(p =>
                    {
                        ValidateGiveGift(p);
                    });

                    // GroupBy keeps the order in which each ID first appears, so the SortCode
                    // order holds while entries with the same ID become adjacent.
                    resultDishList.GroupBy(item => item.ID).ToList().ForEach(item =>
                    {
                        // Only groups whose prices differ get a new range. For example, two
                        // entries for one ID priced 12 and 18 both end with MinPrice 12 and
                        // MaxPrice 18, while a lone entry keeps the values set during mapping.
                        if (item.Select(i => i.Price).Max() != item.Select(i => i.Price).Min())
                        {
                            item.ToList().ForEach(i =>
                            {
                                i.MinPrice = item.Select(x => x.Price).Min();
                                i.MaxPrice = item.Select(x => x.Price).Max();
                            });
                        }
                        // The sales amount is summed across the group and written back to every
                        // entry's ItemAddition. Entries with 3 and 5 both end up showing 8.
                        var salAmount = item.Select(i => i.ItemAddition.SalAmount).Sum();
                        item.Select(i => i.ItemAddition).ToList().ForEach(Ad => { Ad.SalAmount = salAmount; });
                        rtPageDishList.AddRange(item);
                    });

                    // The grouped order replaces the mapped list in place, so the catch block and
                    // the paging below use the same list object.
                    resultDishList.Clear();
                    resultDishList.AddRange(rtPageDishList);
                }

                // PageIndex is 1-based. With 450 dishes and page size 200, page 2 gives 450 > 400,
                // so Code is "notend". Page 3 gives 450 > 600, which is false, so Code stays
                // "Dishinfos" and 50 dishes are returned.
                if (resultDishList.Count > param.PageIndex * pagesize) result.Code = "notend";
                List<PageDishModel> PageList = resultDishList.Skip((param.PageIndex - 1) * pagesize).Take(pagesize).ToList();
                string isInput = new SystemConfigSettingServices().GetParam("IsInputCount");
                // Only the exact setting "Y" turns this on. A missing, empty or other value leaves
                // isInputCount as mapped. The flag is set only on dishes in the returned page.
                if (string.IsNullOrEmpty(isInput) ? false : isInput == "Y" ? true : false)
                {
                    foreach (PageDishModel item in PageList)
                    {
                        item.isInputCount = true;
                    }
                }
                result.Data = PageList;
                // DataCount is the size of this page, not the total number of changed dishes.
                result.DataCount = PageList.Count();

            }
            catch (Exception ex)
            {
                // On any exception the method still returns an envelope. Data holds whatever
                // dishes were mapped or grouped before the failure, which may be an incomplete
                // list.
                result.State = false;
                result.Msg = ex.Message;
                result.Data = resultDishList;
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("GetDishesIncrement:[{0}]", ex.ToString()), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.Error);
            }
            // The whole serialized result, including the page data, is logged on the success and
            // exception paths. The three early returns above skip this line.
            GLog.WriteLocalOperLog("下载增量菜品数据返回:" + JsonConvert.SerializeObject(result));
            return result;
        }
    }
}
