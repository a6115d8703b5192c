using MobileShop.ExceptionHandling;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Food;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Seller;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Table;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ClientSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ResultModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ResultModel.Request;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ResultModel.Response;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.ResultModel.Table;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TableManage;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.MS.Client.WinApps.POS.Common;
using EVMETOR.MobileShop;
using EVMETOR.MobileShop.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.SocketClient;
using JalviNo.SocketClient.Request;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MobileShop.Service
{
  public partial class DownloadBaseDataServices : IDownloadBaseData, IBaseBusiness
  {
    #region Method
#if DEBUG
    [MethodStatus]
#endif
    public DishDatan DownloadDishData(Request<DefaultRequest> model)
    {
      DishDatan response = new DishDatan();
      model.ThrowIfModelInvalid();

      //获取店铺所有有效的最新的菜品
      var dishList = new ItemService().GetAllItem();

      //特价数据
      var specials = new PromotionService().GetEffectiveRegularByDiscountType(DiscountType.SpecialPrice).Where(x => x.DiscountType == DiscountType.SpecialPrice && x.MemberTypeId < 0).ToList();

      //折扣数据
      var discounts = new PromotionService().GetEffectiveRegularByDiscountType(DiscountType.Discount).Where(x => x.DiscountType == DiscountType.Discount && x.MemberTypeId < 0).ToList(); ;

      #region 查询菜品途程
      var deptList = new DeptService().GetAllDepts();
      var itemGroupList = new ItemGroupService().GetAllItemGroup();
      for (int i = 0; i < dishList.Count; i++)
      {
        var dish = dishList[i];
        var itemDept = itemGroupList.Where(t=>t.DishId == dish.ItemId).ToList();
        if (itemDept != null)
        {
          List<DishStageData> stageDatas = new List<DishStageData>();
          foreach (var d in itemDept)
          {
            var item = deptList.Where(t => t.MenuDeptId == d.MenuDeptId).FirstOrDefault();
            if (item != null)
            {
              DishStageData data = new DishStageData();
              data.Name = item.Name;
              data.Id = item.ItemGroupId.ToString();
              stageDatas.Add(data);
            }
          }
          dish.FeedList = stageDatas;
        }
      }
      #endregion

      //pad菜品：
      //处理排序
      dishList = dishList.Where(c => (c.PictureData != null && !string.IsNullOrWhiteSpace(c.PictureData.FileName))
      && c.IsPadDishes == "Y"
      && c.IsItemPosition != "Y")
      .OrderBy(x => x.SortNo)
      .ToList();


      List<PageDishModel> rtPageDishList = new List<PageDishModel>();
      if (dishList != null && dishList.Count > 0)
      {
        List<PageDishModel> dishListOne = dishList.Select(c => new PageDishModel
        {
          ID = c.ItemId.ToString(),
          KitchenPrinter = c.KitchenPrinter,
          PYM = c.Pym,
          RecommendType = c.RecommendType,
          Name = c.ItemName,
          Price = c.SalePrice,
          PriceOther = "",
          Other = c.LongDesc,
          DishSpec = c.ShortDesc,
          Image = null,
          ImgUrl = c.DishesImageAddress,
          Picture = c.PictureData != null ? c.PictureData.FileName : null,
          IsOrder = c.IsItemSale == "Y" ? true : false,
          MaxOrderQty = c.DayLimitStock,
          halftimelimits = c.PosDishTimesLimit.TimeslotLimits,
          PrinterNoSetting = c.PId,
          HalfTimeStart = c.HalfTimeStart,
          HalfTimeEnd = c.HalfTimeEnd,
          Discounts = c.ItemDiscount,
          DiscountInfo = "",
          FreeTaste = c.FreeTaste,
          FreeCondimentsNum1 = c.FreeCondimentsNum1,
          FreeCondimentsNum2 = c.FreeCondimentsNum2,
          NonFreeTaste = c.NonFreeTaste,
          NonFreeCondimentsNum = c.NonFreeCondimentsNum,
          Behaviors = null,
          Promotions = null,
          FeedingDataList = c.FeedList,
          FlavorList = c.FlavorList,
          seriesname = "搜索结果",
          seriesno = "searchresult",
          Type = c.Category.PARENTNAME,
          TypeNo = c.Category.CATEGORYNAME,
          halfflag = c.HalfFlag,
          Unit = c.Unit,
          BzPrice = new List<DishModelBzPrice>(),
        }).ToList();

        //特价
        foreach (var p in specials)
        {
          dishListOne.Where(item => System.Convert.ToInt32(item.ID) == p.ItemId)
            .Where(item => (string.IsNullOrEmpty(item.PropertyItemId) ? "0" : item.PropertyItemId.Trim()) == (string.IsNullOrEmpty(p.SpecId.ToString()) ? "" : p.SpecId.ToString().Trim()))
            .ToList()
            .ForEach(item =>
            {
              item.Price = p.SpecialPrice;
              item.DiscountInfo = "特价";
            });
        }

        //折扣
        foreach (var p in discounts)
        {
          dishListOne.Where(item => System.Convert.ToInt32(item.ID) == p.ItemId)
            .Where(item => (string.IsNullOrEmpty(item.PropertyItemId) ? "0" : item.PropertyItemId.Trim()) == (string.IsNullOrEmpty(p.SpecId.ToString()) ? "" : p.SpecId.ToString().Trim()))
            .ToList()
            .ForEach(item =>
            {
              item.Price = Math.Round(item.Price * (decimal)p.Discount / (decimal)100, 2);
              item.DiscountInfo = "折扣";
            });
        }

        //口味、加料及买赠
        dishListOne.GroupBy(o => o.ID).ToList().ForEach(g =>
        {
          PageDishModel[] groupDishes = g.ToArray();
          if (groupDishes.Count() == 1)
          {
            PageDishModel dish = groupDishes.FirstOrDefault();
            List<AttachPropertyData> dishAttachProperties = (dishList.Where(x => x.ItemId.ToString() == groupDishes[0].ID).FirstOrDefault().AttachPropertyList ?? new List<AttachPropertyData>())
              .Where(x => x.PropertyCode == "taste" || x.PropertyCode == "condiments").ToList();

            if (dishAttachProperties != null)
            {
              if (dish.Behaviors == null)
              {
                dish.Behaviors = new List<DishBehavior>();
              }

              dishAttachProperties.ForEach(behavior =>
              {
                foreach (var _ch in behavior.Properties)
                {
                  if (_ch.ItemId != 0)
                  {
                    if (_ch.PropertyCode == "taste" || _ch.PropertyCode == "condiments")
                    {
                      _ch.Items.ForEach(I =>
                      {
                        if (flavorRegionalData == null || flavorRegionalData.Find(c => c.FlavorId == I.PropertyItemId) == null)
                        {
                          DishBehavior behavior1 = new DishBehavior();
                          behavior1.DishNo = I.ItemId.ToString();
                          behavior1.BehaviorName = I.PropertyItemName;
                          behavior1.BehaviorNo = I.PropertyItemId.ToString();
                          behavior1.BehaviorTypeName = behavior.PropertyName;
                          behavior1.BehaviorTypeNo = behavior.PropertyId.ToString();
                          behavior1.AddPrice = Convert.ToDecimal(I.Price);
                          behavior1.multiflag = true;
                          if (_ch.PropertyCode == "taste")
                          {
                            //口味
                            behavior1.QtyFlag = I.IsItemNumEqual ? "B" : "N";
                          }
                          else if (_ch.PropertyCode == "condiments")
                          {
                            //加料
                            behavior1.QtyFlag = I.IsItemNumEqual ? "K" : "Y";
                          }

                          dish.Behaviors.Add(behavior1);
                        }
                      });
                    }
                  }
                }
              });
            }
            else
            {
              dish.Behaviors = null;
            }
            if (dish.Behaviors != null && dish.Behaviors.Count < 1)
            {
              dish.Behaviors = null;
            }
            if (dish.DiscountInfo != "特价" && dish.HalfFlag.ToLower() == "true")
            {
              dish.DiscountInfo = "偶数份半价";
            }
            if (dish.DiscountInfo != "特价" && dish.DiscountInfo != "偶数份半价" && dishPromotions != null)
            {
              var dishItemPromotions = dishPromotions.Where(p => p.DishNo == dish.ID && (string.IsNullOrEmpty(p.Spec) ? "" : p.Spec.Trim()) == (string.IsNullOrEmpty(dish.DishSpec) ? "" : dish.DishSpec.Trim())).ToList();
              if (dishItemPromotions.Count() > 0)
              {
                if (dishItemPromotions.FirstOrDefault().PromotionType == "1")//买赠
                {
                  dish.DiscountInfo = "买赠";//无折扣值，有买赠价；买赠优于折扣
                  dish.ShowPromotions = true;
                }
                if (dish.Promotions == null)
                {
                  dish.Promotions = new List<DishPromotionModel>();
                }
                dish.Promotions.AddRange(dishItemPromotions);
              }
            }
            rtPageDishList.Add(dish);
            return;
          }

          groupDishes.ToList().ForEach(item =>
          {
            item.salenum = item.salenum == 0 ? 1:item.salenum;

            List<AttachPropertyData> dishAttachProperties = dishList.Where(x => x.ItemId.ToString() == groupDishes[0].ID).FirstOrDefault().AttachPropertyList;

            if (dishAttachProperties != null)
            {
              if (item.Behaviors == null)
              {
                item.Behaviors = new List<DishBehavior>();
              }

              dishAttachProperties.ForEach(behavior =>
              {
                foreach (var _ch in behavior.Properties)
                {
                  if (_ch.ItemId != 0)
                  {
                    if (_ch.PropertyCode == "taste" || _ch.PropertyCode == "condiments")
                    {
                      _ch.Items.ForEach(I =>
                      {
                        if (flavorRegionalData == null || flavorRegionalData.Find(c => c.FlavorId == I.PropertyItemId) == null)
                        {
                          DishBehavior behavior1 = new DishBehavior();
                          behavior1.DishNo = I.ItemId.ToString();
                          behavior1.BehaviorName = I.PropertyItemName;
                          behavior1.BehaviorNo = I.PropertyItemId.ToString();
                          behavior1.BehaviorTypeName = behavior.PropertyName;
                          behavior1.BehaviorTypeNo = behavior.PropertyId.ToString();
                          behavior1.AddPrice = Convert.ToDecimal(I.Price);
                          behavior1.multiflag = true;
                          if (_ch.PropertyCode == "taste")
                          {
                            //口味
                            behavior1.QtyFlag = I.IsItemNumEqual ? "B" : "N";
                          }
                          else if (_ch.PropertyCode == "condiments")
                          {
                            //加料
                            behavior1.QtyFlag = I.IsItemNumEqual ? "K" : "Y";
                          }

                          item.Behaviors.Add(behavior1);
                        }
                      });
                    }
                  }
                }
              });
            }
            else
            {
              item.Behaviors = null;
            }
            if (item.Behaviors != null && item.Behaviors.Count < 1)
            {
              item.Behaviors = null;
            }
            if (item.DiscountInfo != "特价" && item.HalfFlag.ToLower() == "true")
            {
              item.DiscountInfo = "偶数份半价";
            }
            if (item.DiscountInfo != "特价" && item.DiscountInfo != "偶数份半价" && dishPromotions != null)
            {
              var itemDishPromotions = dishPromotions.Where(p => p.DishNo == item.ID && (string.IsNullOrEmpty(p.Spec) ? "" : p.Spec.Trim()) == (string.IsNullOrEmpty(item.DishSpec) ? "" : item.DishSpec.Trim())).ToList();
              if (itemDishPromotions.Count() > 0)
              {
                if (itemDishPromotions.FirstOrDefault().PromotionType == "1")//买赠
                {
                  item.DiscountInfo = "买赠";//无折扣值，有买赠价；买赠优于折扣
                  item.ShowPromotions = true;
                }
                if (item.Promotions == null)
                {
                  item.Promotions = new List<DishPromotionModel>();
                }
                item.Promotions.AddRange(itemDishPromotions);
              }
            }
            rtPageDishList.Add(item);
          });
        });
      }
      response.ItemList = rtPageDishList;
      return response;
    }

#if DEBUG
    [MethodStatus]
#endif
    public DishTypeDatan DownloadDishTypeData(Request<DefaultRequest> model)
    {
      DishTypeDatan response = new DishTypeDatan();

      return response;
    }
#if DEBUG
    [MethodStatus]
#endif
    public RetailClsDatan DownloadRetailClsData(Request<DefaultRequest> model)
    {
      RetailClsDatan response = new RetailClsDatan();
      #region POSDLL
      model.ThrowIfModelInvalid();

      //加载店铺菜品系列
      var shopDefineAll = new List<CategoryData>();
      shopDefineAll = new BaseInfoService().GetAllCategoryData();

      //加载店铺菜品类型
      var allSubdList = new List<SubdData>();
      allSubdList = new BaseInfoService().GetSubds();

      //获取店铺菜品
      var dishResult = new DishDatan();
      var dishRequest = new Request<DefaultRequest>().SetRequestData(DataTransferHelper.GetCloudNo(), DataTransferHelper.GetSessionId(), new DishRequest());
      dishResult = this.DownloadDishData(dishRequest);

      //设置菜谱数据
      List<object> dataList = new List<object>();
      if (shopDefineAll != null && shopDefineAll.Count() > 0 && dishResult != null && dishResult.ItemList != null && dishResult.ItemList.Count() > 0)
      {
        shopDefineAll.ForEach(type =>
        {
          List<PageDishModel> typeDish = dishResult.ItemList.Where(f => f.seriesno == "ser" + type.CategoryId.ToStr().Trim()).ToList();
          if (typeDish.Count() > 0)
          {
            //绑定类型下的菜品
            PageDictModel dictType = new PageDictModel() { Key = type.CategoryId.ToString(), Cnt = typeDish.Count(), Value = typeDish };

            //绑定系列
            allSubdList.ForEach(item =>
            {
              //根据系列获取菜品
              var tempTypeDish = typeDish.Where(o => o.TypeNo.Trim() == item.SubdId.ToString().Trim()).ToList();
              if (tempTypeDish.Count() > 0)
              {
                //绑定系列下的菜品
                PageDictModel dictSubd = new PageDictModel() { Key = item.SubdId.ToString(), Cnt = tempTypeDish.Count(), Value = tempTypeDish };

                //设置返回结果集
                dictType.AddDictToList(dictSubd);
              }
            });

            dataList.Add(dictType);
          }
        });
      }
      response.ListDict = dataList;
      #endregion
      return response;
    }
#if DEBUG
    [MethodStatus]
#endif
    public SpecialGoodNewDatan DownloadRecommendNewData(Request<DefaultRequest> model)
    {
      SpecialGoodNewDatan response = new SpecialGoodNewDatan();
      return response;
    }
#if DEBUG
    [MethodStatus]
#endif
    public SpecialGoodDatan DownloadRecommendData(Request<DefaultRequest> model)
    {
      SpecialGoodDatan response = new SpecialGoodDatan();
      model.ThrowIfModelInvalid();

      var dishResult = new DishDatan();
      var dishRequest = new Request<DefaultRequest>().SetRequestData(DataTransferHelper.GetCloudNo(), DataTransferHelper.GetSessionId(), new DishRequest());
      dishResult = this.DownloadDishData(dishRequest);

      #region 推荐菜搜索
      List<PageDishModel> resultDishList = new List<PageDishModel>();
      List<PageDishModel> resultDishListNew = new List<PageDishModel>();

      //查询数据库
      List<CategoryData> categorys = new BaseInfoService().GetAllCategoryData();
      List<SubdData> subd = new BaseInfoService().GetSubds();
      List<ItemRecommendData> itemRecommendData = new ItemService().GetAllRecommendData();

      List<string> recommendItemIds = itemRecommendData.Select(f => f.ItemId.ToString()).ToList();
      recommendItemIds = recommendItemIds.Distinct().ToList();
      if (dishResult != null && dishResult.ItemList != null && dishResult.ItemList.Count > 0)
      {
        resultDishList = dishResult.ItemList;
        List<PageDishModel> comRecommend = resultDishList.Where(c => c.seriesno != null && c.seriesno.Contains("ser_com")).ToList();
        List<string> idList = resultDishList.Select(x => x.ID).ToList();
        foreach (var type in categorys)
        {
          //处理大类的推荐菜
          var little_type_list = subd.Where(t => t.CategoryId == type.CategoryId).ToList();

          foreach (var item in little_type_list)
          {
            var recommend_list1 = itemRecommendData.Where(f => f.CategoryId == type.CategoryId && f.SubdId == item.SubdId).ToList();
            List<string> recommendId = recommend_list1.Select(f => f.ItemId.ToString()).ToList();
            List<PageDishModel> recommend_dish_list = resultDishList.Where(o => o.TypeNo.Trim() == item.SubdId.ToString().Trim() && recommendId.Contains(o.ID)).ToList();
            if (recommend_dish_list.Count() >= 1)
            {
              recommend_dish_list.ForEach(recommend => {
                PageDishModel dishModel = recommend.CloneJson();
                dishModel.seriesname = type.CategoryName;
                dishModel.seriesno = "ser_com" + type.CategoryId.ToString();
                dishModel.Type = item.SubdName;
                dishModel.TypeNo = item.SubdId.ToString();

                resultDishListNew.Add(dishModel);
              });
            }
          }

          //删除之前已经把该菜放进组合的推荐
          comRecommend = comRecommend.Where(x => recommendItemIds.Contains(x.ID)).ToList();

          recommendItemIds = recommendItemIds.Where(x => !resultDishListNew.Any(d => d.ID == x)).ToList();
          ///处理剩下的未处理的
          var recommend_list = itemRecommendData.Where(f => f.CategoryId == type.CategoryId).ToList();
          var recommendIds = recommend_list.Select(f => f.ItemId.ToString()).ToList();
          recommendIds = recommendIds.Where(x => recommendItemIds.Contains(x)).ToList();
          var recommend_dish_list1 = resultDishList.Where(o => recommendIds.Contains(o.ID)).ToList();
          if (recommend_dish_list1.Count() >= 1)
          {
            recommend_dish_list1.ForEach(recommend =>
            {
              PageDishModel dishModel = recommend.CloneJson();
              dishModel.seriesname = type.CategoryName;
              dishModel.seriesno = "ser_com" + type.CategoryId.ToString();
              dishModel.Type = "其他";
              dishModel.TypeNo = "0";
              resultDishListNew.Add(dishModel);
            });
          }
        }
      }

      response.List_Page_Dish = resultDishListNew;
      #endregion
      return response;
    }
    #endregion



#if DEBUG
    [MethodStatus]
#endif
    public MemberZoneDatan DownloadMemberZoneData(Request<DefaultRequest> model)
    {
      MemberZoneDatan response = new MemberZoneDatan();

      return response;
    }

#if DEBUG
    [MethodStatus]
#endif
    public MemberNewZoneDatan DownloadMemberNewZoneData(Request<DefaultRequest> model)
    {
      MemberNewZoneDatan response = new MemberNewZoneDatan();
      return response;
    }

#if DEBUG
    [MethodStatus]
#endif
    public TakeOutZoneDatan DownloadTakeOutZoneData(Request<DefaultRequest> model)
    {
      TakeOutZoneDatan response = new TakeOutZoneDatan();
      return response;
    }
  }
}
