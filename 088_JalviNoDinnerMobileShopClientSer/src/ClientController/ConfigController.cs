/*
 * Exposes HTTP GET endpoints that let mobile ordering devices fetch the client ID, register, log
 * in, check which base data types to fetch, and download that data page by page through the
 * system-operation and base-data download services. DownloadData parses a "type|page" argument and
 * dispatches on the type. For dish data it merges duplicate rows into one dish that carries a list
 * of specs. The "PadPages" type instead builds tablet menu pages from all dish pages plus a layout
 * template list fetched over HTTP, and caches them in GlobalSettings.PadOrderDishPages.
 * NotifyShopUploadData reuses DownloadData to read every listed type and posts each page to the
 * configured server, guarded by a static lock and a global in-progress flag. IncrementDownloadData
 * is a timestamp-based variant for four data types, and GetAnnouncementInfoByCondition relays
 * announcements from the server.
 */
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.ClientService.Util;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Pad;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
   /// <summary>
   /// Most endpoints report failure through the State and Msg of the returned APIResult.
   /// DownloadData, CheckDownloadList, Regist and Login have no try block, so exceptions from their
   /// service calls propagate out of the action.
   /// </summary>
   public class ConfigController : ApiController, IConfig, ISocketServiceBase
    {

       #region 成员变量

       /// <summary>
       /// 系统操作服务
       /// </summary>
       private ISystemOperServices _systemOperServices = null;

       /// <summary>
       /// 下载服务
       /// </summary>
       private IDownloadBaseData _downloadService = null;

       /// <summary>
       /// 上传状态锁
       /// </summary>
       private static readonly object _uploadLock = new object();

       #endregion

       #region 构造函数

       /// <summary>
       /// 构造函数
       /// </summary>
       public ConfigController()
       {
           // Web API creates a controller per request by default, so both services are resolved
           // from ServiceFactory for every request. State that must outlive a request lives in
           // GlobalSettings and the static upload lock instead.
           _systemOperServices = ServiceFactory.CreateService<ISystemOperServices>();
           _downloadService = ServiceFactory.CreateService<IDownloadBaseData>();
       }
       #endregion

       #region 方法实现

       /// <summary>
       /// 获取APP点餐配置，APP用
       /// </summary>
       /// <returns></returns>
       [HttpGet]
       public APIResult GetAppEposConfig()
       {
           // Returns only the client ID in Code with State true and no Data; neither service is
           // called.
           APIResult result = new APIResult();
           result.State = true;
           result.Code = GlobalSettings.GetClientID();
           return result;
       }

       /// <summary>
       /// 设备注册功能
       /// </summary>
       /// <returns></returns>
       [HttpGet]
       public APIResult Regist(string uuid, string name, string deviceType = null)
       {
           // Only null is replaced by "EPos"; an empty string is passed on as it is.
           if (deviceType == null)
           {
               deviceType = "EPos";
           }
           APIResult result = new APIResult();
           Request<DefaultRequest> para = new Request<DefaultRequest>()
           {
               DeviceId = uuid,
               DeviceName = name,
               DeviceType = deviceType
           };
           // The service result is returned as it is, except that Code is then overwritten with
           // the client ID, so any Code the service set does not reach the caller.
           result = _systemOperServices.Regist(para);
           result.Code = GlobalSettings.GetClientID();
           return result;
       }

       /// <summary>
       /// 设置登录功能
       /// </summary>
       /// <returns></returns>
       [HttpGet]
       public APIResult Login(string uuid, string id, string pwd, string appversion)
       {
           APIResult result = new APIResult();
           Request<DefaultRequest> para = new Request<DefaultRequest>();
           para.Data = new DefaultRequest();
           // Credentials travel as a JSON string in Data.Content with the keys LoginId, Pwd, UUID
           // and Version. Unlike Regist, the device ID is not set on the request envelope, only
           // inside that JSON.
           para.Data.Content = Newtonsoft.Json.JsonConvert.SerializeObject(new
           {
               LoginId = id,
               Pwd = pwd,
               UUID = uuid,
               Version = appversion
           });
           result = _systemOperServices.Login(para);
           return result;
       }

       /// <summary>
       /// 检查下载列表
       /// </summary>
       /// <param name="uuid"></param>
       /// <param name="clientCacheVersion"></param>
       /// <returns></returns>
       [HttpGet]
       public APIResult CheckDownloadList(string uuid, string clientCacheVersion)
       {
           APIResult result = new APIResult();
           // The device ID and the client's cached version go on the request envelope, and the
           // service answer is passed through unchanged. NotifyShopUploadData calls the same
           // service method and reads its Data as a list of type code strings.
           Request<DefaultRequest> para = new Request<DefaultRequest>()
           {
               DeviceId = uuid,
               Version = clientCacheVersion
           };
           result = _systemOperServices.CheckDownloadList(para);
           return result;
       }

       /// <summary>
       /// 下载基础数据
       /// </summary>
       /// <param name="dataType"></param>
       /// <returns></returns>
       [HttpGet]
       public APIResult DownloadData(string uuid, string dataType, int pageCnt = 0)
       {
           APIResult result = new APIResult();
           result.State = true;
           // pageCnt is a page size, not a page count. The default 0 leaves PageSize at the
           // request's default, and only a positive value overrides it.
           int pageSize = pageCnt;
           int pageIndex = 1;
           // dataType may carry a page number after a bar. "Dishinfos|3" gives type "Dishinfos"
           // and page 3, "Dishinfos|x" gives page 1, and a value without a bar is used whole with
           // page 1. Only the first two parts are read. dataType must not be null, because IndexOf
           // is called on it directly.
           if (dataType.IndexOf("|") >= 0)
           {
               string[] strArr = dataType.Split('|');
               if (strArr.Length > 1)
               {
                   dataType = strArr[0];
                   int index;
                   if (int.TryParse(strArr[1], out index))
                   {
                       pageIndex = index;
                   }
                   else
                   {
                       pageIndex = 1;
                   }
               }
           }
           Request<DefaultRequest> para = new Request<DefaultRequest>()
           {
               DeviceId = uuid
           };
           // PageIndex is always set, to 1 when no valid page number was given.
           para.PageIndex = pageIndex;
           if (pageSize > 0)
           {
               para.PageSize = pageSize;
           }
           string typeCode = "";
           // typeCode records which service method ran, so that a failure without a message can be
           // reported by name below. The strings match the method names, except "PadPages", which
           // names the local build.
           switch (dataType)
           {
               case "PrintProject":
                   typeCode = "GetPrintProject";
                   result = _downloadService.GetPrintProject(para);
                   break;
               case "TableType":
                   typeCode = "GetTableType";
                   result = _downloadService.GetTableType(para);
                   break;
               case "Tables":
                   typeCode = "GetTables";
                   result = _downloadService.GetTables(para);
                   break;
               case "TableWay":
                   typeCode = "GetShareTableWayInfo";
                   result = _downloadService.GetShareTableWayInfo(para);
                   break;
               case "Dishinfos":
                   typeCode = "GetDishs";
                   result = _downloadService.GetDishs(para);
                   //按照大，小类别分类返回
                   if (result != null && result.Data != null)
                   {
                       // The service Data is untyped, so it is round-tripped through JSON to get a
                       // typed list of PageDishModel.
                       string sourceJsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(result.Data);
                       List<PageDishModel> models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PageDishModel>>(sourceJsonStr);
                       // Rows are split by category: "1" rows are big categories, "0" rows are
                       // small categories, and rows with a blank category are dishes. Rows with
                       // any other category value do not appear in the result.
                       IEnumerable<PageDishModel> bigGroups = models.Where(p => p.category == "1");
                       IEnumerable<PageDishModel> smallGroups = models.Where(p => p.category == "0");
                       IEnumerable<PageDishModel> commGroups = models.Where(p => string.IsNullOrWhiteSpace(p.category));
                       List<PageDishModel> tempList = new List<PageDishModel>();
                       // Dishes are merged by ID and TypeNo. The first row with a given pair is
                       // kept, and every row with that pair that has a DishSpec adds one SpecModel
                       // to the kept row's Spec list, including the first row itself. Example:
                       // rows (ID 10, TypeNo 2, DishSpec "S") and (ID 10, TypeNo 2, DishSpec "L")
                       // become one dish with Spec [S, L]. A row with no DishSpec adds nothing.
                       foreach (var dishItem in commGroups)
                       {
                           // piny is lowercased, and null or blank values become an empty string,
                           // so the field is never null on an output dish.
                           if (!string.IsNullOrWhiteSpace(dishItem.piny))
                           {
                               dishItem.piny = dishItem.piny.ToLower();
                           }
                           else
                           {
                               dishItem.piny = "";
                           }
                           // A dish without a Code takes its ID as Code.
                           if (string.IsNullOrWhiteSpace(dishItem.Code))
                           {
                               dishItem.Code = dishItem.ID;
                           }
                           // tempList holds only the first row of each ID and TypeNo pair, so a
                           // match here is always that first row, and later specs go onto it.
                           var second = tempList.FirstOrDefault(d => d.ID == dishItem.ID && d.TypeNo == dishItem.TypeNo);
                           if (second == null)
                           {
                               tempList.Add(dishItem);
                               //页面拿不到标记为多餐位的菜品，需要拼接餐位信息
                               if (!string.IsNullOrWhiteSpace(dishItem.DishSpec))
                               {
                                   // The first spec is built from the kept row itself, so a dish
                                   // with specs lists its own spec before those of later
                                   // duplicates.
                                   var firstSpec = new SpecModel();
                                   firstSpec.Name = dishItem.DishSpec;
                                   firstSpec.Price = dishItem.Price;
                                   //餐位库存，特价等信息
                                   firstSpec.SaleOut = dishItem.SaleOut;
                                   firstSpec.WarnCount = dishItem.WarnCount;
                                   firstSpec.DiscountInfo = dishItem.DiscountInfo;
                                   firstSpec.Promotions = dishItem.Promotions;
                                   if (dishItem.Spec == null)
                                   {
                                       dishItem.Spec = new List<SpecModel>();
                                   }
                                   dishItem.Spec.Add(firstSpec);
                               }
                           }
                           else
                           {
                               //页面拿不到标记为多餐位的菜品，需要拼接餐位信息
                               if (!string.IsNullOrWhiteSpace(dishItem.DishSpec))
                               {
                                   // A duplicate row is not added to the output; only its spec
                                   // data is kept, on the first row.
                                   var append = new SpecModel();
                                   append.Name = dishItem.DishSpec;
                                   append.Price = dishItem.Price;
                                   append.OldPrice = dishItem.OldPrice;
                                   append.SaleOut = dishItem.SaleOut;
                                   append.DiscountInfo = dishItem.DiscountInfo;
                                   append.Promotions = dishItem.Promotions;
                                   if (second.Spec == null)
                                   {
                                       second.Spec = new List<SpecModel>();
                                   }
                                   second.Spec.Add(append);
                               }
                           }
                       }

                       // The output order is merged dishes first, then big category rows, then
                       // small category rows, each group in source order.
                       if (bigGroups != null && bigGroups.Count() > 0)
                       {
                           tempList.AddRange(bigGroups);
                       }
                       if (smallGroups != null && smallGroups.Count() > 0)
                       {
                           tempList.AddRange(smallGroups);
                       }
                       // DataCount is set from the merged list, so it counts the merged dishes
                       // plus category rows, not the rows the service returned.
                       // NotifyShopUploadData stops paging a type when this count is zero.
                       result.Data = tempList;
                       result.DataCount = tempList.Count;
                   }
                   break;
               case "EatWays":
                   typeCode = "GetEatWays";
                   result = _downloadService.GetEatWays(para);
                   break;
               case "Suits":
                   typeCode = "GetSuits";
                   result = _downloadService.GetSuits(para);
                   break;
               case "PayConfig":
                   typeCode = "GetPayConfig";
                   result = _downloadService.GetPayConfig(para);
                   break;
               case "TeaFee":
                   typeCode = "GetTeaFee";
                   result = _downloadService.GetTeaFee(para);
                   break;
               case "publicBehaviors":
                   typeCode = "GetPublicBehaviors";
                   result = _downloadService.GetPublicBehaviors(para);
                   break;
               case "ShiBie":
                   typeCode = "GetShiBie";
                   result = _downloadService.GetShiBie(para);
                   break;
               case "MaterialSeries":
                   typeCode = "GetMaterialSeries";
                   result = _downloadService.GetMaterialSeries(para);
                   break;
               case "PaihaoTypes":
                   typeCode = "GetPaihaoTypes";
                   result = _downloadService.GetPaihaoTypes(para);
                   break;
               case "Permission":
                   typeCode = "GetPermission";
                   result = _downloadService.GetPermission(para);
                   break;
               case "WarehouseInfo":
                   typeCode = "GetWarehouseInfo";
                   result = _downloadService.GetWarehouseInfo(para);
                   break;
               // PadPages is not a service method. It builds tablet menu pages locally, and the
               // page number parsed above selects which page of those layout pages is returned.
               case "PadPages":
                   typeCode = "PadPages";
                   result = EditPadDishPageInfo(para);
                   break;
               case "Marketers":
                   typeCode = "GetMarketers";
                   result = _downloadService.GetMarketers(para);
                   break;
               case "DishTypes":
                   typeCode = "GetDishTypes";
                   result = _downloadService.GetDishTypes(para);
                   break;
               // An unknown type fails with a message naming it. typeCode stays empty, but the
               // message is already set, so the check below does not change it.
               default:
                   result.State = false;
                   result.Msg = string.Format("门店未对接【{0}】下载接口！\r\n建议：重启【门店/APP】尝试升级或联系售后处理！", dataType);
                   break;
           }

           // A failed result that came back without a message gets one naming the service method,
           // or a fixed text when the tablet page build failed.
           if (!result.State && string.IsNullOrWhiteSpace(result.Msg))
           {
               if (typeCode == "PadPages")
               {
                   result.Msg = "基础数据下载：中间服务编辑平板版式异常";
               }
               else
               {
                   result.Msg = string.Format("[IDownloadBaseData：{0}]接口报错", typeCode);
               }
           }
           return result;
       }

       #region Pad数据特殊处理

       /// <summary>
       /// 加工Pad菜品分页数据
       /// </summary>
       /// <returns></returns>
       private APIResult EditPadDishPageInfo(Request<DefaultRequest> param)
       {
           // Builds or serves tablet menu pages. When the cache in
           // GlobalSettings.PadOrderDishPages is non-empty, it returns the requested page of that
           // cache. Otherwise it reads every dish page from the download service, arranges the
           // dishes by category into layout pages, stores them in the cache and returns the first
           // page. After a successful build, later calls find the cache filled and are served from
           // it.
           APIResult result = new APIResult();
           result.State = true;
           result.Data = null;
           string code = "";
           // "notend" is the Code the download service returns when more pages follow; the loop
           // below keeps fetching while it sees that Code.
           string isGet = "notend";
           try
           {
               //手动维护过版式的
               if (GlobalSettings.PadOrderDishPages != null && GlobalSettings.PadOrderDishPages.Count > 0)
               {
                   // The Code from DownLoadOrderDishPages, either "notend" or "PadPages", is
                   // copied to the result so the caller knows whether to ask for the next page.
                   result.Data = DownLoadOrderDishPages(param, out code);
                   result.Code = code;
                   ClientLogger.Info(string.Format("EditPadDishPageInfo: 通过缓存分页下载--para：{0}---result：{1}", param.PageIndex, result.Code));
                   return result;
               }
           }
           catch (Exception ex)
           {
               // An exception in the cache path is logged, and the method falls through to a full
               // rebuild.
               ClientLogger.Info("EditPadDishPageInfo: 通过缓存分页下载--发生异常", ex);
           }
           try
           {
               List<PageDishModel> totalListOld = new List<PageDishModel>();
               // Reads dish pages by advancing param.PageIndex from the page already set on it
               // while the service answers with Code "notend". A null answer or any other Code
               // ends the loop. The Data of every page read, including the last one, is appended.
               while (true)
               {
                   var dishList = _downloadService.GetDishs(param);
                   if (dishList != null)
                   {
                       if (dishList.Data != null)
                       {
                           string sourceJsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(dishList.Data);
                           List<PageDishModel> models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PageDishModel>>(sourceJsonStr);
                           totalListOld.AddRange(models);
                       }
                       if (dishList.Code == isGet)
                       {
                           param.PageIndex++;
                       }
                       else
                       {
                           break;
                       }
                   }
                   else
                   {
                       break;
                   }
               }
               //调整PageIndex为初始值
               param.PageIndex = 1;

               // param.PageIndex has just been set back to 1 after the loop moved it, so the page
               // later taken from the new cache is the first page, whatever page was requested. An
               // empty dish list skips the build and returns State true with null Data.
               if (totalListOld.Count > 0)
               {
                   //门店编辑平板版式时的数据顺序同上
                   if (!(MobileCofingContext.Current.SetupProduct == ProductCodes.COF))
                   {
                       // Sorting uses string order on seriesno and then TypeNo. Products other
                       // than EPOS, MEX and PAD also sort by Code, and for COF the service order
                       // is kept.
                       if (MobileCofingContext.Current.SetupProduct == ProductCodes.EPOS ||
                           MobileCofingContext.Current.SetupProduct == ProductCodes.MEX ||
                           MobileCofingContext.Current.SetupProduct == ProductCodes.PAD)
                       {
                           totalListOld = totalListOld.OrderBy(d => d.seriesno).ThenBy(d => d.TypeNo).ToList();
                       }
                       else
                       {
                           //触摸屏依照类别排序显示如下
                           totalListOld = totalListOld.OrderBy(d => d.seriesno).ThenBy(d => d.TypeNo).ThenBy(d => d.Code).ToList();
                       }
                   }
                   try
                   {
                       //获取中间菜品平板版式
                       string tempRoot = "";
                       // The layout server root comes from the test or publish configuration,
                       // depending on ClientContext.IsTest. NotifyShopUploadData and
                       // GetAnnouncementInfoByCondition make the same choice.
                       if (ClientContext.IsTest)
                       {
                           tempRoot = ClientContext.Config.TestServer.WWW;
                       }
                       else
                       {
                           tempRoot = ClientContext.Config.PublishServer.WWW;
                       }
                       string clientId = GlobalSettings.GetClientID();
                       string tenantCode = "";
                       string branchNo = "";
                       if (MobileCofingContext.Current.SetupProduct == ProductCodes.EPOS ||
                           MobileCofingContext.Current.SetupProduct == ProductCodes.MEX ||
                           MobileCofingContext.Current.SetupProduct == ProductCodes.PAD)
                       {
                           // For these products the client ID is read as an 8-character tenant
                           // code followed by a branch number. The ID must have at least 8
                           // characters, or Substring throws and the download reports failure.
                           // Example: a 11-character ID "ABCDEFGH012" gives tenant "ABCDEFGH" and
                           // branch "012"; an ID of exactly 8 characters gives branch "888".
                           tenantCode = clientId.Substring(0, 8);
                           if (clientId.Length > 8)
                           {
                               branchNo = clientId.Substring(8, clientId.Length - 8);
                           }
                           if (string.IsNullOrEmpty(branchNo))
                           {
                               branchNo = "888";
                           }
                       }
                       else
                       {
                           // Other products send the whole client ID as tenant code and the
                           // configured branch number.
                           tenantCode = clientId;
                           branchNo = MobileCofingContext.Current.BranchNo;
                       }

                       // TrimEnd removes any trailing slash from the configured root, so the path
                       // is not joined with a double slash.
                       string getPadConfigUrl = tempRoot.TrimEnd('/') + string.Format("/api/ServerInfo/GetBaseCategoryMenuSettingDataForPad?tenantcode={0}&branchno={1}", tenantCode, branchNo);
                       
                       ClientLogger.Info(string.Format("获取菜品板式---请求地址:{0}", getPadConfigUrl));

                       // Only a non-empty response is parsed, and it is logged in full first.
                       string result_pad_info = APIUtil.GetRequest(getPadConfigUrl);
                       List<PadDishMenuTemplate> padTempList = null;
                       if (!string.IsNullOrEmpty(result_pad_info))
                       {
                           ClientLogger.Info("EditPadDishPageInfo return:" + result_pad_info);
                           // The server's APIResult replaces result, so its State, Msg and Code
                           // become this method's answer unless they are overwritten later. An
                           // empty response keeps the earlier result, which has State true.
                           result = Newtonsoft.Json.JsonConvert.DeserializeObject<APIResult>(result_pad_info);
                           if (result.Data != null)
                           {
                               // Data is round-tripped through JSON again to get typed layout
                               // templates.
                               string resultDataContent = Newtonsoft.Json.JsonConvert.SerializeObject(result.Data);
                               padTempList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PadDishMenuTemplate>>(resultDataContent);
                           }
                       }

                       // With no templates, a single template with MenuType "1" stands in, so the
                       // loop below always has a list to search.
                       if (padTempList == null || !(padTempList.Count > 0))
                       {
                           //无平板板式，全部为列表展示
                           padTempList = new List<PadDishMenuTemplate>();
                           padTempList.Add(new PadDishMenuTemplate() { MenuType = "1" });
                       }
                       if (padTempList != null && padTempList.Count > 0)
                       {
                           //加工基础菜品数据为中间菜品平板版式
                           List<MenuPageModel> resultPages = new List<MenuPageModel>();

                           //大类
                           var bigItems = totalListOld.Where(p => p.category == "1");
                           //小类别
                           var smallItems = totalListOld.Where(p => p.category == "0");
                           //菜品(未分类的)
                           var dishes = totalListOld.Where(p => string.IsNullOrWhiteSpace(p.category));
                           // Dishes are merged by ID and TypeNo into specs in the same way as in
                           // DownloadData, so each page item is one dish with all its specs.
                           List<PageDishModel> tempList = new List<PageDishModel>();
                           //拼接菜品
                           foreach (var dishItem in dishes)
                           {
                               if (!string.IsNullOrWhiteSpace(dishItem.piny))
                               {
                                   dishItem.piny = dishItem.piny.ToLower();
                               }
                               else
                               {
                                   dishItem.piny = "";
                               }
                               if (string.IsNullOrWhiteSpace(dishItem.Code))
                               {
                                   dishItem.Code = dishItem.ID;
                               }
                               var second = tempList.FirstOrDefault(d => d.ID == dishItem.ID && d.TypeNo == dishItem.TypeNo);
                               if (second == null)
                               {
                                   tempList.Add(dishItem);
                                   //页面拿不到标记为多餐位的菜品，需要拼接餐位信息
                                   if (!string.IsNullOrWhiteSpace(dishItem.DishSpec))
                                   {
                                       var firstSpec = new SpecModel();
                                       firstSpec.Name = dishItem.DishSpec;
                                       firstSpec.Price = dishItem.Price;
                                       //餐位库存，特价等信息
                                       firstSpec.SaleOut = dishItem.SaleOut;
                                       firstSpec.WarnCount = dishItem.WarnCount;
                                       firstSpec.DiscountInfo = dishItem.DiscountInfo;
                                       firstSpec.Promotions = dishItem.Promotions;
                                       if (dishItem.Spec == null)
                                       {
                                           dishItem.Spec = new List<SpecModel>();
                                       }
                                       dishItem.Spec.Add(firstSpec);
                                   }
                               }
                               else
                               {
                                   //页面拿不到标记为多餐位的菜品，需要拼接餐位信息
                                   if (!string.IsNullOrWhiteSpace(dishItem.DishSpec))
                                   {
                                       var append = new SpecModel();
                                       append.Name = dishItem.DishSpec;
                                       append.Price = dishItem.Price;
                                       append.OldPrice = dishItem.OldPrice;
                                       append.SaleOut = dishItem.SaleOut;
                                       append.DiscountInfo = dishItem.DiscountInfo;
                                       append.Promotions = dishItem.Promotions;
                                       if (second.Spec == null)
                                       {
                                           second.Spec = new List<SpecModel>();
                                       }
                                       second.Spec.Add(append);
                                   }
                               }
                           }

                           //遍历大类
                           foreach (var bigItem in bigItems)
                           {
                               // Pages follow big category order. A big category's small
                               // categories are those whose seriesno equals its ID. Dishes whose
                               // TypeNo matches no such small category get no page.
                               var sItems = smallItems.Where(t => t.seriesno == bigItem.ID);
                               if (sItems != null && sItems.Count() > 0)
                               {
                                   foreach (var smallItem in sItems)
                                   {
                                       // The layout template is chosen by the small category ID
                                       // first, then by its parent big category ID. If neither
                                       // matches, a new MenuType "1" template is used.
                                       var myTempTemplate = padTempList.FirstOrDefault(m => m.DishCategoryId == smallItem.ID);
                                       if (myTempTemplate == null)
                                       {
                                           myTempTemplate = padTempList.FirstOrDefault(m => m.DishCategoryId == smallItem.seriesno);
                                           if (myTempTemplate == null)
                                           {
                                               myTempTemplate = new PadDishMenuTemplate();
                                               myTempTemplate.MenuType = "1";
                                           }
                                       }

                                       // Small categories without dishes produce no pages.
                                       var itemDishs = tempList.Where(d => d.TypeNo == smallItem.ID);
                                       if (itemDishs != null && itemDishs.Count() > 0)
                                       {
                                           var smallResultPages = CalcMenuPages(myTempTemplate, itemDishs.ToList());
                                           if (smallResultPages != null && smallResultPages.Count > 0)
                                           {
                                               resultPages.AddRange(smallResultPages);
                                           }
                                       }
                                   }
                               }
                           }

                           if (resultPages != null && resultPages.Count > 0)
                           {
                               // Page numbers run from 1 across all categories in build order, so
                               // they do not restart for each category.
                               int yemanmaIndex = 1;
                               foreach (var yemanmaModelItem in resultPages)
                               {
                                   yemanmaModelItem.PageNumber = yemanmaIndex;
                                   yemanmaIndex++;
                               }
                               // The cache is replaced only when at least one page was built.
                               // DownLoadOrderDishPages then pages it from param.PageIndex, which
                               // is 1 here.
                               GlobalSettings.PadOrderDishPages = resultPages;
                               result.Data = DownLoadOrderDishPages(param, out code);
                               result.Code = code;
                           }
                       }
                   }
                   catch (Exception ex)
                   {
                       // Any failure while fetching templates or building pages fails the result
                       // with the exception message.
                       ClientLogger.Info("GetBaseCategoryMenuSettingDataForPad error", ex);
                       result.State = false;
                       result.Msg = ex.Message;
                   }
               };
           }
           catch (Exception ex)
           {
               // This outer catch covers the dish-reading loop and the sorting.
               result.State = false;
               result.Msg = ex.Message;
           }
           return result;
       }

       /// <summary>
       /// Splits one small category's dishes into layout pages. The template's MenuType sets how
       /// many dishes fit on a page, and every page copies the series and type numbers and names of
       /// the first dish. It returns null for a null template, an empty list or an exception, and
       /// the caller treats null as no pages.
       /// </summary>
       private List<MenuPageModel> CalcMenuPages(PadDishMenuTemplate templateModel, List<PageDishModel> dishList)
       {
           try
           {
               if (templateModel != null && dishList != null && dishList.Count > 0)
               {
                   List<MenuPageModel> pages = new List<MenuPageModel>();
                   string seriesNo = dishList[0].seriesno;
                   string seriesName = dishList[0].seriesname;
                   string typeNo = dishList[0].TypeNo;
                   string typeName = dishList[0].Type;
                   int totalCount = dishList.Count;
                   int num = 1;
                   // Items per page by MenuType: "2", "3" and "12" hold 3; "4" and "7" hold 6; "5"
                   // holds 2; "6" holds 4; "8" holds 9; "9" holds 12; "1", "10", "11" and any
                   // other value hold 1.
                   switch (templateModel.MenuType)
                   {
                       case "1":
                           num = 1;
                           break;
                       case "2":
                           num = 3;
                           break;
                       case "3":
                           num = 3;
                           break;
                       case "4":
                           num = 6;
                           break;
                       case "5":
                           num = 2;
                           break;
                       case "6":
                           num = 4;
                           break;
                       case "7":
                           num = 6;
                           break;
                       case "8":
                           num = 9;
                           break;
                       case "9":
                           num = 12;
                           break;
                       case "10":
                           num = 1;
                           break;
                       case "11":
                           num = 1;
                           break;
                       case "12":
                           num = 3;
                           break;
                       default:
                           num = 1;
                           break;
                   }
                   // This is ceiling division. For 7 dishes at 3 per page, 7 % 3 = 1, so the count
                   // is 7 / 3 + 1 = 3 pages; 6 dishes give exactly 2 pages. num is at least 1 in
                   // every case, so the division is never by zero.
                   int pageCnt = (totalCount % num) == 0 ? totalCount / num : (totalCount / num) + 1;
                   for (int i = 0; i < pageCnt; i++)
                   {
                       var pageModel = dishList.Skip(i * num).Take(num);
                       if (pageModel != null && pageModel.Count() > 0)
                       {
                           //同是由一行构成的
                           int pageModelCnt = pageModel.Count();
                           // A short page of a layout with at most 4 items gets a MenuType from
                           // its own count: 3 items get "2", 2 items get "5", and 1 item gets "1".
                           // Example: MenuType "6" (4 per page) with 7 dishes gives a page of 4
                           // with type "6" and a page of 3 with type "2". Short pages of larger
                           // layouts keep the template's MenuType, and full pages always do.
                           if (num <= 4 && pageModelCnt < num)
                           {
                               string realType = "1";
                               if (pageModelCnt == 3)
                               {
                                   realType = "2";
                               }
                               else if (pageModelCnt == 2)
                               {
                                   realType = "5";
                               }
                               MenuPageModel newPage = new MenuPageModel()
                               {
                                   MenuType = realType,
                                   DishSeriesNo = seriesNo,
                                   DishSeriesName = seriesName,
                                   DishTypeNo = typeNo,
                                   DishTypeName = typeName,
                                   Items = pageModel.ToList()
                               };
                               pages.Add(newPage);
                           }
                           else
                           {
                               MenuPageModel newPage = new MenuPageModel()
                               {
                                   MenuType = templateModel.MenuType,
                                   DishSeriesNo = seriesNo,
                                   DishSeriesName = seriesName,
                                   DishTypeNo = typeNo,
                                   DishTypeName = typeName,
                                   Items = pageModel.ToList()
                               };
                               pages.Add(newPage);
                           }
                       }
                   }

                   return pages;
               }
               return null;
           }
           catch (Exception ex)
           {
               // Errors are logged by message only and reach the caller as null.
               ClientLogger.Info(ex.Message);
               return null;
           }
       }

       /// <summary>
       /// Serves one 1-based page of GlobalSettings.PadOrderDishPages, with the page size taken
       /// from the local download setting. Code is "notend" while more pages remain and "PadPages"
       /// on the last page. Example with 25 cached pages and size 10: page 1 returns items 1 to 10,
       /// and since 10 &lt; 25 the Code is "notend". Page 3 returns items 21 to 25, and since 30 is
       /// not below 25 the Code is "PadPages".
       /// </summary>
       private List<MenuPageModel> DownLoadOrderDishPages(Request<DefaultRequest> param, out string code)
       {
           code = "PadPages";
           try
           {
               if (GlobalSettings.PadOrderDishPages != null && GlobalSettings.PadOrderDishPages.Count > 0)
               {
                   int pageSize = LocalDataUtil.GetDownLoadPageSizeSetting();
                   List<MenuPageModel> lst = GlobalSettings.PadOrderDishPages.Skip((param.PageIndex - 1) * pageSize).Take(pageSize).ToList();
                   if (param.PageIndex * pageSize < GlobalSettings.PadOrderDishPages.Count)
                   {
                       code = "notend";
                   }
                   return lst;
               }
               // An empty cache or any exception returns null with Code "PadPages", so a caller
               // that pages on "notend" stops.
               return null;
           }
           catch
           {
               return null;
           }
       }
       #endregion
       #endregion

        /// <summary>
        /// Uploads all base data of this shop to the server. It gets the list of data type codes
        /// from CheckDownloadList and reads each type page by page through DownloadData with 150
        /// items per page. Each page is posted to SaveData, and the per-type counts are then posted
        /// to SaveUploadResultMark. It returns as soon as a download, a post or the server's answer
        /// to a post fails.
        /// </summary>
        [HttpGet]
        public APIResult NotifyShopUploadData(string uuid, string deviceType, string requestMode)
        {
            // If the download list comes back null or without Data, nothing is uploaded and this
            // default success message is returned.
            APIResult result = new APIResult() { State = true, Msg= "已通知门店上传数据" };

            // A request turned away inside the lock returns with ownsUpload still false, so it
            // leaves the running upload's flag and progress text as they are.
            bool ownsUpload = false;
            try {
                // Only one upload runs at a time. A second request gets the current progress text
                // instead of starting another run. The check and the set below run under one lock.
                lock (_uploadLock) {
                    if (GlobalSettings.IsUploadingDataFromShop) {
                        result.State = false;
                        if (!string.IsNullOrWhiteSpace(GlobalSettings.UploadingDataProcess)) {
                            result.Msg = GlobalSettings.UploadingDataProcess;
                        } else {
                            result.Msg = "基础数据上传中，请稍后...";
                        }
                        return result;
                    }
                    // The finally block clears this flag and the progress text for the request
                    // that set it, including on early returns and exceptions.
                    GlobalSettings.IsUploadingDataFromShop = true;
                    ownsUpload = true;
                }
                // An empty request is sent, without device ID or version, and the service's Data
                // is read as the list of type codes to upload.
                Request<DefaultRequest> param = new Request<DefaultRequest>();
                var data = _systemOperServices.CheckDownloadList(param);
                if (data != null && data.Data != null) {
                    // One timestamp, and the client ID as LockNo, go on every page and on the
                    // final result mark of this run.
                    string mcDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string clientid = GlobalSettings.GetClientID();
                    List<BaseDataUploadCountModel> resultDataTypeCntList = new List<BaseDataUploadCountModel>();
                    //上传
                    string serverRoot = "";
                    if (ClientContext.IsTest) {
                        serverRoot = ClientContext.Config.TestServer.WWW;
                    } else {
                        serverRoot = ClientContext.Config.PublishServer.WWW;
                    }
                    string uploadBaseDataUrl = serverRoot.TrimEnd('/') + string.Format("/api/UploadBaseData/SaveData");
                    ClientLogger.Info(string.Format("基础数据上传---请求地址:{0}", uploadBaseDataUrl));
                    // Data is read as a List<string>. Any other type makes dataArr null, the Count
                    // call throws, and the catch turns that into a failed result.
                    var dataArr = data.Data as List<string>;
                    int fileShopUploadSum = dataArr.Count;
                    int fileShopUploadIndex = 0;
                    string crtUploadPrefix = "";
                    foreach (var dataItem in dataArr) {
                        fileShopUploadIndex++;
                        // The progress text gives the position and the label from
                        // GetDownloadingInfo; for the second of five types it shows 2/5. It is
                        // published in GlobalSettings, where callers turned away by the lock read
                        // it.
                        crtUploadPrefix = string.Format("数据上传：{0}/{1} {2}", fileShopUploadIndex, fileShopUploadSum, GetDownloadingInfo(dataItem));
                        ClientLogger.Info("【Upload】"+ crtUploadPrefix);
                        GlobalSettings.UploadingDataProcess = crtUploadPrefix;
                        APIResult myApiData = null;
                        int pageIndex = 1;
                        while (true) {
                            ClientLogger.Info(string.Format("【Upload】 {0} 第{1}页", crtUploadPrefix, pageIndex));
                            BaseDataParamModel uploadObj = new BaseDataParamModel();
                            uploadObj.Code = dataItem;
                            uploadObj.LockNo = clientid;
                            uploadObj.DateTimeTxt = mcDateTime;
                            // Every page of the last type, not only its last page, carries the
                            // completion marker instead of the progress text. Earlier types send
                            // their progress text.
                            if (fileShopUploadIndex == fileShopUploadSum) {
                                crtUploadPrefix = "##上传完成##";
                            }
                            uploadObj.UploadingDataProcess = crtUploadPrefix;
                            // Each page is requested through DownloadData in the same "type|page"
                            // form with a page size of 150. Dish data therefore arrives already
                            // merged, and PadPages goes through the tablet layout build.
                            string findType = dataItem + "|" + pageIndex.ToString();
                            myApiData = DownloadData(uuid, findType, 150);
                            // A failed download is returned as the answer of the whole upload.
                            // Types already posted stay posted, and no result mark is sent.
                            if (!myApiData.State) {
                                return myApiData;
                            }
                            // A page with no items ends this type without being posted.
                            if (!(myApiData.DataCount > 0)) {
                                break;
                            }
                            // Counts add up per type across pages and are sent with the result
                            // mark.
                            var datTypeModel = resultDataTypeCntList.FirstOrDefault(d => d.DataType == dataItem);
                            if (datTypeModel != null) {
                                datTypeModel.DataCount = datTypeModel.DataCount + myApiData.DataCount;
                            } else {
                                resultDataTypeCntList.Add(new BaseDataUploadCountModel() { DataType = dataItem, DataCount = myApiData.DataCount });
                            }
                            uploadObj.Data = myApiData.Data;

                            ClientLogger.Info(string.Format("【Upload】执行上传接口---请求地址:{0}, 数据类型：{1}, 数量：{2} ", uploadBaseDataUrl, dataItem, myApiData.DataCount));
                            string result_upload = APIUtil.PostRequest(uploadBaseDataUrl, Newtonsoft.Json.JsonConvert.SerializeObject(uploadObj));
                            // An empty server response is treated as a connection failure and ends
                            // the upload.
                            if (string.IsNullOrWhiteSpace(result_upload)) {
                                result.State = false;
                                result.Msg = "连接服务器失败，请退出后重试！";
                                return result;
                            }
                            var new_result_upload = Newtonsoft.Json.JsonConvert.DeserializeObject<APIResult>(result_upload);
                            // A response with State false ends the upload with a message naming
                            // the type.
                            if (new_result_upload.State == false) {
                                result.State = false;
                                result.Msg = string.Format("【{0}】上传失败！", dataItem);
                                return result;
                            }
                            // The next page is read only while DownloadData answered "notend". For
                            // most types that Code comes from the download service, and for
                            // PadPages it comes from DownLoadOrderDishPages.
                            if (myApiData != null && myApiData.Code == "notend") {
                                pageIndex++;
                            } else {
                                break;
                            }
                        }
                    }
                    //记录上传
                    uploadBaseDataUrl = serverRoot.TrimEnd('/') + string.Format("/api/UploadBaseData/SaveUploadResultMark");
                    // After all types are posted, the run is recorded with its timestamp, client
                    // ID, per-type counts, branch number and the caller's deviceType.
                    ClientLogger.Info(string.Format("基础数据结果上传---请求地址:{0}", uploadBaseDataUrl));
                    BaseDataUploadResultModel uploadResult = new BaseDataUploadResultModel();
                    uploadResult.DateTimeTxt = mcDateTime;
                    uploadResult.LockNo = clientid;
                    uploadResult.ResultFlag = "1";//表示允许解析
                    uploadResult.DataTypeCntInfo = resultDataTypeCntList;
                    uploadResult.BranchNo = MobileCofingContext.Current.BranchNo;
                    uploadResult.DeviceType = deviceType;
                    // The answer to this post is not checked, and the mark model is returned in
                    // Data either way.
                    APIUtil.PostRequest(uploadBaseDataUrl, Newtonsoft.Json.JsonConvert.SerializeObject(uploadResult));
                    result.Data = uploadResult;                   
                }

            } catch (Exception ex) {
                ClientLogger.Info("NotifyShopUploadData error:" + ex.Message);
                result.State = false;
                result.Msg = ex.Message;
            } finally {
                // Runs on every exit after the lock, including the early returns inside the loop
                // and the catch path.
                if (ownsUpload) {
                    GlobalSettings.IsUploadingDataFromShop = false;
                    GlobalSettings.UploadingDataProcess = "";
                }
            }
            return result;
        }


        /// <summary>
        /// Maps a data type code to the label used in upload progress text. Codes not listed, such
        /// as "PadPages", are returned unchanged.
        /// </summary>
        private string GetDownloadingInfo(string datatype) {
            string descr = "";
            switch (datatype) {
                case "Tables":
                    descr = "桌台";
                    break;
                case "TableWay":
                    descr = "桌台方位";
                    break;
                case "Dishinfos":
                    descr = "菜品";
                    break;
                case "Suits":
                    descr = "套餐";
                    break;
                case "PayConfig":
                    descr = "配置";
                    break;
                case "TeaFee":
                    descr = "餐位费";
                    break;
                case "publicBehaviors":
                    descr = "公共做法";
                    break;
                case "TableType":
                    descr = "桌台类型";
                    break;
                case "ShiBie":
                    descr = "市别";
                    break;
                case "MaterialSeries":
                    descr = "物料";
                    break;
                case "PaihaoTypes":
                    descr = "排号类型";
                    break;
                case "Permission":
                    descr = "权限";
                    break;
                case "WarehouseInfo":
                    descr = "仓库";
                    break;
                case "PrintProject":
                    descr = "打印方案";
                    break;
                case "Marketers":
                    descr = "营销员";
                    break;
                case "DishTypes":
                    descr = "菜品类别";
                    break;
                case "EatWays":
                    descr = "一品多吃";
                    break;
                default:
                    descr = datatype;
                    break;
            }
            return descr;
        }

        /// <summary>
        /// Fetches announcements for the given device type, product and version from the configured
        /// server. Data holds the typed list, or null when the response is empty or the server
        /// reports State false. Only an exception fails the result.
        /// </summary>
        public APIResult GetAnnouncementInfoByCondition(string deviceType, string productId, string productVersion)
        {
            APIResult result = new APIResult() { State = true };
            try
            {
                string downloadUrl = "";
                if (ClientContext.IsTest)
                {
                    downloadUrl = ClientContext.Config.TestServer.WWW;
                }
                else
                {
                    downloadUrl = ClientContext.Config.PublishServer.WWW;
                }

                var url = downloadUrl.TrimEnd('/') + string.Format("/api/ServerInfo/GetAnnouncementInfoByCondition?deviceType={0}&productId={1}&productVersion={2}", deviceType, productId, productVersion);
                ClientLogger.Info(string.Format("获取菜品板式---请求地址:{0}", url));

                // An empty response is not treated as an error here; it leaves Data null with
                // State true.
                string jsonString = APIUtil.GetRequest(url);
                List<AnnouncementInfoModel> annList = null;
                if (!string.IsNullOrEmpty(jsonString))
                {
                    ClientLogger.Info("GetAnnouncementInfoByCondition return:" + jsonString);
                    APIResult resultInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<APIResult>(jsonString);
                    if (resultInfo.State && resultInfo.Data != null)
                    {
                        string resultDataContent = Newtonsoft.Json.JsonConvert.SerializeObject(resultInfo.Data);
                        annList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<AnnouncementInfoModel>>(resultDataContent);
                    }
                }

                result.Data= annList;
            }
            catch (Exception ex)
            {
                ClientLogger.Info("GetAnnouncementInfoByCondition", ex);
                result.State = false;
                result.Msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 下载基础数据
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult IncrementDownloadData(string uuid, string dataType, string time_stamp)
        {
            // Timestamp-based counterpart of DownloadData, for TableType, Tables, DishTypes and
            // Dishinfos only. The "type|page" argument is parsed in the same way and time_stamp
            // goes on the request. The whole body is inside a try, so exceptions, including one
            // from a null dataType, become a failure that suggests a manual download.
            ClientLogger.Info(string.Format("IncrementDownloadData #01 [uuid:{0}]  [dataType:{1}]  [time_stamp:{2}]", uuid, dataType, time_stamp));
            APIResult result = new APIResult();
            result.State = true;
            try
            {
                
                int pageIndex = 1;
                if (dataType.IndexOf("|") >= 0)
                {
                    string[] strArr = dataType.Split('|');
                    if (strArr.Length > 1)
                    {
                        dataType = strArr[0];
                        int index;
                        if (int.TryParse(strArr[1], out index))
                        {
                            pageIndex = index;
                        }
                        else
                        {
                            pageIndex = 1;
                        }
                    }
                }
                Request<DefaultRequest> para = new Request<DefaultRequest>()
                {
                    DeviceId = uuid
                };
                // No page size is set here, so the request's default applies.
                para.PageIndex = pageIndex;
                para.TimeStamp = time_stamp;

                ClientLogger.Info("IncrementDownloadData #02 dataType:" + dataType);

                string typeCode = "";
                // Each case puts the name of the service's increment method in typeCode for the
                // failure message below.
                switch (dataType)
                {
                    case "TableType":
                        typeCode = "GetTableTypeIncrement";
                        result = _downloadService.GetTableTypeIncrement(para);
                        break;
                    case "Tables":
                        typeCode = "GetTablesIncrement";
                        result = _downloadService.GetTablesIncrement(para);
                        break;
                    case "DishTypes":
                        typeCode = "GetDishTypeIncrement";
                        result = _downloadService.GetDishTypeIncrement(para);
                        break;
                    case "Dishinfos":

                        ClientLogger.Info(string.Format("IncrementDownloadData #03 param:{0}", Newtonsoft.Json.JsonConvert.SerializeObject(para)));
                        typeCode = "GetDishesIncrement";
                        result = _downloadService.GetDishesIncrement(para);
                        //按照大，小类别分类返回
                        if (result != null && result.Data != null)
                        {
                            // Dish rows are merged into specs and ordered as dishes, then big
                            // categories, then small categories, the same as in DownloadData.
                            string sourceJsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(result.Data);
                            List<PageDishModel> models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PageDishModel>>(sourceJsonStr);
                            IEnumerable<PageDishModel> bigGroups = models.Where(p => p.category == "1");
                            IEnumerable<PageDishModel> smallGroups = models.Where(p => p.category == "0");
                            IEnumerable<PageDishModel> commGroups = models.Where(p => string.IsNullOrWhiteSpace(p.category));
                            List<PageDishModel> tempList = new List<PageDishModel>();
                            foreach (var dishItem in commGroups)
                            {
                                if (!string.IsNullOrWhiteSpace(dishItem.piny))
                                {
                                    dishItem.piny = dishItem.piny.ToLower();
                                }
                                else
                                {
                                    dishItem.piny = "";
                                }
                                if (string.IsNullOrWhiteSpace(dishItem.Code))
                                {
                                    dishItem.Code = dishItem.ID;
                                }
                                var second = tempList.FirstOrDefault(d => d.ID == dishItem.ID && d.TypeNo == dishItem.TypeNo);
                                if (second == null)
                                {
                                    tempList.Add(dishItem);
                                    //页面拿不到标记为多餐位的菜品，需要拼接餐位信息
                                    if (!string.IsNullOrWhiteSpace(dishItem.DishSpec))
                                    {
                                        var firstSpec = new SpecModel();
                                        firstSpec.Name = dishItem.DishSpec;
                                        firstSpec.Price = dishItem.Price;
                                        //餐位库存，特价等信息
                                        firstSpec.SaleOut = dishItem.SaleOut;
                                        firstSpec.WarnCount = dishItem.WarnCount;
                                        firstSpec.DiscountInfo = dishItem.DiscountInfo;
                                        firstSpec.Promotions = dishItem.Promotions;
                                        if (dishItem.Spec == null)
                                        {
                                            dishItem.Spec = new List<SpecModel>();
                                        }
                                        dishItem.Spec.Add(firstSpec);
                                    }
                                }
                                else
                                {
                                    //页面拿不到标记为多餐位的菜品，需要拼接餐位信息
                                    if (!string.IsNullOrWhiteSpace(dishItem.DishSpec))
                                    {
                                        var append = new SpecModel();
                                        append.Name = dishItem.DishSpec;
                                        append.Price = dishItem.Price;
                                        append.OldPrice = dishItem.OldPrice;
                                        append.SaleOut = dishItem.SaleOut;
                                        append.DiscountInfo = dishItem.DiscountInfo;
                                        append.Promotions = dishItem.Promotions;
                                        if (second.Spec == null)
                                        {
                                            second.Spec = new List<SpecModel>();
                                        }
                                        second.Spec.Add(append);
                                    }
                                }
                            }

                            if (bigGroups != null && bigGroups.Count() > 0)
                            {
                                tempList.AddRange(bigGroups);
                            }
                            if (smallGroups != null && smallGroups.Count() > 0)
                            {
                                tempList.AddRange(smallGroups);
                            }
                            result.Data = tempList;
                            result.DataCount = tempList.Count;
                        }
                        break;
                    // Types without an increment method fail with the same message as DownloadData
                    // uses for unknown types.
                    default:
                        result.State = false;
                        result.Msg = string.Format("门店未对接【{0}】下载接口！\r\n建议：重启【门店/APP】尝试升级或联系售后处理！", dataType);
                        break;

                }

                // A failure without a message gets one naming the increment method and suggesting
                // a manual download.
                if (!result.State && string.IsNullOrWhiteSpace(result.Msg))
                {
                    result.Msg = string.Format("[IDownloadBaseData：{0}]接口报错，可尝试手动下载数据！", typeCode);
                }
            }
            catch (Exception ex)
            {
                // The exception text is wrapped in a message that suggests a manual download.
                result.State = false;
                result.Msg = string.Format("数据增量下载失败！原因：{0} \r\n可尝试手动下载数据！", ex.Message);
            }
            return result;
        }       
    }
}
