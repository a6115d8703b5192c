/*
 * Answers mobile-device download requests with shop base data (tables, dishes, set meals, payment
 * settings, tea fees, cooking methods, business periods, materials and more), each wrapped in an
 * APIResult whose Code names the dataset and whose State and Msg report any caught error. Rows
 * come from raw SQL on the local database, mostly through GetDataSource, or from service proxies
 * built in the constructor. Dish and material downloads are paged: a page-1 request builds and
 * numbers the whole list by IntOrder and stores it in static fields, and later pages are sliced
 * from that store, with Code "notend" while rows remain.
 */
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using MobileShop.Model.Buness;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using MobileConfig = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileDeviceConfig;
using DishSuitItemModel = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.DishSuitItemModel;
using WarnDishModel = MobileShop.Model.WarnDishModel;
using PGLogger = EVMETOR.Middleware.Logger;
using System;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.PGSQLServer;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware;
using Newtonsoft.Json;
using EVMETOR.MobileShop.Model;
using System.Windows.Forms;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Client.Common;
using System.Data.Common;
using System.Data;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// Each public Get method takes a request whose PageIndex and DeviceId are read where needed
    /// and returns an APIResult. Most catch every exception, log it with WriteMobileShopLog, and
    /// report it as State false with the exception message in Msg instead of throwing. The instance
    /// fields hold per-instance proxies and a database provider; the static fields below are shared
    /// by every instance, so paging state survives from one request to the next regardless of which
    /// instance served it.
    /// </summary>
    [ProductFlag(ProductCodes.BusinessMobileShop)]
    public class DownloadBaseDataServices : IDownloadBaseData, IBaseBusiness
    {
        #region 构造

        /// <summary>
        /// Local database provider from DataProviderFactory; every raw SQL query here, whether run
        /// directly or through GetDataSource, goes through it as CommandType.Text.
        /// </summary>
        protected IDatabaseHelper _dbHelper;

        /// <summary>
        /// Table-service proxy used for the table list, table types, marketers and table ways; it
        /// is created without a server address argument.
        /// </summary>
        private IDiningTableService _tableService;

        /// <summary>
        /// Ticket-service proxy, read only by GetPayConfig to list the vouchers usable at the
        /// current branch.
        /// </summary>
        private IGenTicketService _genTicketService;

        /// <summary>
        /// Created with the instance; only GetShiBie uses it, to load the business-period rows.
        /// </summary>
        CommonService _commonService = new CommonService();

        /// <summary>
        /// VIP parameter proxy; GetPayConfig reads the IC-card password and the card type from it
        /// by parameter name.
        /// </summary>
        IVipServerParameterService iParameter;

        /// <summary>
        /// System-parameter proxy; GetPayConfig reads the general setting for the current POS
        /// number to decide which operations require a reason.
        /// </summary>
        private ISysParameterService _sysParameter;

        /// <summary>
        /// 构造
        /// </summary>
        public DownloadBaseDataServices()
        {
            // Every instance builds its own database provider and proxies; the ticket and
            // VIP-parameter proxies are bound to ClientConfig.Current.ServerAddress, the table and
            // system-parameter proxies are created without an address argument.
            _dbHelper = EVMETOR.MobileShop.Common.DataProviderFactory.CreateDataProvider();

            _tableService = ServiceProxy.Create<IDiningTableService>();

            _genTicketService = ServiceProxy.Create<IGenTicketService>(ClientConfig.Current.ServerAddress);

            iParameter = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress);

            _sysParameter = ServiceProxy.Create<ISysParameterService>();
        }

        #region 静态变量，用于分页
        /// <summary>
        /// Full, numbered dish-page list per device, keyed by DeviceId with null mapped to the
        /// empty string. A page-1 dish request replaces its device's entry; later pages read it.
        /// All reads and writes in GetDishs lock on this dictionary, since it is static and shared
        /// by concurrent requests.
        /// </summary>
        static private Dictionary<string, List<PageDishModel>> pageDishByDevice = new Dictionary<string, List<PageDishModel>>();
        /// <summary>
        /// Rows per dish page, one static value for all devices; each page-1 dish request rereads
        /// it from HidePara.ini and later pages of any device use the last value read.
        /// </summary>
        static private int rowsCount = 0;

        /// <summary>
        /// Page source for material downloads: the anonymous material and dish rows from the last
        /// successful page-1 request, each carrying an IntOrder. Unlike the dish cache it is one
        /// list for all devices.
        /// </summary>
        static private List<object> pageMaterial;
        /// <summary>
        /// Rows per material page, read from the same ini key as rowsCount but kept separately and
        /// set only by a page-1 material request.
        /// </summary>
        static private int rowsCountM = 0;
        /// <summary>
        /// Number of rows in pageMaterial, equal to its last IntOrder, used to decide whether
        /// "notend" is returned.
        /// </summary>
        static private int rowsTotalM = 0;
        /// <summary>
        /// Series-level list from the last full material download, the one sent under the bigtype
        /// key.
        /// </summary>
        static private List<object> bigTypeM;
        /// <summary>
        /// Type-level list from the last full material download, the one sent under the smalltype
        /// key.
        /// </summary>
        static private List<object> smallTypeM;
        #endregion

        #endregion
        /// <summary>
        /// 下载桌台数据
        /// </summary>
        /// <param name="param">下载餐桌数据请求参数</param>
        /// <returns></returns>
        public APIResult GetTables<T>(T param) where T : Request<DefaultRequest>
        {
            // The result starts as success; the catch below flips State and sets Msg, while Code
            // "Tables" is kept either way.
            APIResult result = new APIResult { State = true, Msg = "操作成功", Code = "Tables" };

            IList<DiningTableModel> tableModelList = null;

            try
            {
                Logger.WriteMobileShopLog("下载餐桌数据请求参数:" + JsonConvert.SerializeObject(param), null);
                // Blocks the request thread for 600 ms on every call, including calls that arrive
                // through GetTablesIncrement, before any table is read.
                System.Threading.Thread.Sleep(600);
                //餐台
                tableModelList = _tableService.GetAllTables();

                var dataList = new List<object>();

                // When the service returns null, Data is still set to an empty list rather than
                // null.
                if (tableModelList != null)
                {
                    tableModelList.ToList().ForEach(o =>
                    {
                        // Each table becomes an anonymous object; tablestate is "2" when the table
                        // has a bill number and "1" when it has none, and opertime is the elapsed
                        // time since Opertime formatted by ConvertIntToTime.
                        dataList.Add(new
                        {
                            tableno = o.Tableno,
                            tabletypeno = o.Typeno,
                            tablename = o.Tablename,
                            tabletypename = o.TypeName,
                            tablestate = string.IsNullOrEmpty(o.Billno) ? "1" : "2",
                            person = o.Person,
                            currentperson = o.CurrentPerson,
                            cost = o.Cost,
                            opertime = ConvertIntToTime(Convert.ToDateTime(o.Opertime))
                        });
                    });
                }

                result.Data = dataList;
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载餐桌数据", ex);

                result.State = false;
                result.Msg = ex.Message;
            }
            // The full result, Data included, is serialized into the log on both success and
            // failure.
            Logger.WriteMobileShopLog("下载餐桌数据返回:" + JsonConvert.SerializeObject(result), null);
            return result;
        }

        /// <summary>
        /// Builds the dish menu page by page. Page 1 loads dish rows, marks sold-out dishes,
        /// applies special prices, attaches cooking methods and add-ons, sets half-price or
        /// promotion labels, then lays the dishes out under series and type nodes, sorts, numbers
        /// them by IntOrder, caches the list for the device and returns the first slice. Other
        /// pages only slice the cached list. GetDishesIncrement calls this same method.
        /// </summary>
        public APIResult GetDishs<T>(T param) where T : Request<DefaultRequest>
        {
            // Code "Dishinfos" is replaced by "notend" when more rows follow the returned page.
            APIResult result = new APIResult { State = true, Msg = "操作成功", Code = "Dishinfos" };

            List<PageDishModel> resultDishList = new List<PageDishModel>();

            try
            {
                int startIndex = 1;
                int endIndex = 1;

                // Pages after the first are sliced from the list built by this device's last
                // page-1 request, so page 1 must be requested first; each device keeps its own
                // cached list.
                if (param.PageIndex != 1) // 非第一页直接从已生成的数据中分页
                {
                    // With rowsCount 50, page 3 covers IntOrder 101 to 150 inclusive, since
                    // IntOrder runs from 1 without gaps.
                    startIndex = (param.PageIndex - 1) * rowsCount + 1;
                    endIndex = param.PageIndex * rowsCount;
                    List<PageDishModel> cachedPageDish;
                    lock (pageDishByDevice)
                    {
                        // A request without a DeviceId reads the entry stored under the
                        // empty-string key, so all such devices share one cached list.
                        pageDishByDevice.TryGetValue(param.DeviceId ?? "", out cachedPageDish);
                    }
                    // Filtering by IntOrder rather than list position gives the same rows, because
                    // the cached list was numbered 1 to N in its stored order.
                    result.Data = cachedPageDish.Where(a => a.IntOrder >= startIndex && a.IntOrder <= endIndex).ToList();
                    // "notend" tells the device more pages follow; a page ending exactly at the
                    // last row does not report it.
                    if (endIndex < cachedPageDish.Count)
                    {
                        result.Code = "notend";
                    }
                    // This early return skips the response log at the end of the method, so only
                    // page-1 requests are logged.
                    return result;
                }

                Logger.WriteMobileShopLog("下载菜品数据请求参数:" + JsonConvert.SerializeObject(param), null);
                #region 查询菜品数据
                // Returns null when the Plus member pricing step fails; then the whole enrichment
                // block below is skipped and the page holds only series, type and discount nodes.
                var items = GetLocalDishList();
                var warns = new List<WarnDishModel>();
                // Sold-out warnings come from DishWarnServices; when that call reports State
                // false, warns stays an empty list and no dish is marked sold out.
                APIResult warnResult = new DishWarnServices().Query("");
                if (warnResult.State)
                {
                    // The warning Data is turned back into a string with ToStr and deserialized,
                    // so Data must hold JSON text or an object whose ToStr yields it.
                    warns = JsonConvert.DeserializeObject<List<WarnDishModel>>(warnResult.Data.ToStr());
                }
                #endregion

                if (items != null)
                {
                    items.ForEach(dish =>
                    {
                        // Each dish row becomes one PageDishModel. Trim is called on the type,
                        // series and their numbers, so a null in any of them throws and the
                        // request fails. seriesno gets the "ser" prefix so it equals the ID of the
                        // series node built later. IntOrder 999 is a placeholder overwritten when
                        // the page list is numbered.
                        resultDishList.Add(new PageDishModel()
                        {
                            ID = dish.item_no,
                            Name = dish.item_name,
                            Price = dish.item_price,
                            OldPrice = dish.item_oldprice,
                            MemberPrice = dish.item_m_price,
                            MemberPrice2 = dish.item_m_price2,
                            MemberPrice3 = dish.item_m_price3,
                            Type = dish.typename.Trim(),
                            TypeNo = dish.typeno.Trim(),
                            seriesname = dish.seriesname.Trim(),
                            seriesno = "ser" + dish.seriesno.Trim(),
                            DishSpec = dish.item_spec,
                            Unit = dish.item_unit,
                            IsDefault = dish.isdefault,
                            HalfFlag = dish.ishalf ? "True" : "False",
                            IsSuit = dish.ch_suitflag,
                            salenum = 1,
                            TypeIntOrder = 10,
                            TypeIntOrder2 = 999,
                            IntOrder = 999,
                            isweighing= dish.ch_electscale.ToUpper(),
                            isshijia = dish.ch_curflag.ToUpper(),
                            piny = dish.vch_spell
                        });
                    });

                    #region 查询是否沽清
                    // Set of sold-out keys, each "dishno_spec", built only from warnings active
                    // right now.
                    Dictionary<string, string> wodish = new Dictionary<string, string>();

                    if (warns != null && warns.Count() > 0)
                    {
                        warns.ForEach(p =>
                        {
                            DateTime warnBeginTime = Convert.ToDateTime(p.warnbegin);
                            DateTime warnEndTime = Convert.ToDateTime(p.warnend);
                            // A warning counts only when now lies strictly between its begin and
                            // end times and its remaining count is zero or less; a warning with
                            // count 3 leaves the dish on sale.
                            if (warnBeginTime.Ticks < DateTime.Now.Ticks && warnEndTime.Ticks > DateTime.Now.Ticks && p.warncount <= 0)
                            {
                                // Dish "1001" with spec "大" gives key "1001_大", without spec
                                // "1001_". The dish number is trimmed but the spec is not, and
                                // duplicate keys are skipped.
                                var dishNoAndSpec = p.dishno.Trim() + "_" + (string.IsNullOrEmpty(p.spec) ? "" : p.spec);
                                if (!wodish.ContainsKey(dishNoAndSpec))
                                {
                                    wodish.Add(p.dishno.Trim() + "_" + (string.IsNullOrEmpty(p.spec) ? "" : p.spec), "1");
                                }
                            }
                        });
                    }

                    resultDishList.ForEach((dish) =>
                    {
                        var key = dish.ID;
                        var spec = string.IsNullOrEmpty(dish.DishSpec) ? "" : dish.DishSpec;
                        // The lookup builds the same key from the dish ID, already right-trimmed
                        // by the SQL, and the untrimmed spec, so keys match only when both sides
                        // write the spec identically.
                        if (wodish.ContainsKey(key + "_" + spec))
                        {
                            dish.SaleOut = 1;
                        }
                    });

                    #endregion
                    #region 查询特价
                    // GetDataSource yields an empty list when the query fails, so ForEach below
                    // runs over nothing instead of failing.
                    List<ItemSpecialPrice> itemSpecialPriceList = GetItemSpecialPrice();

                    itemSpecialPriceList.ForEach(p =>
                    {
                        //判断是否在特价区间
                        bool available = true;

                        string week = String.Empty;

                        DateTime sysDate = DateTime.Now;

                        // Compares dates only, with times removed by formatting to yyyy-MM-dd, and
                        // both ends are inclusive: a special from the 1st to the 3rd applies on
                        // all three days.
                        if (!(DateTime.Parse(sysDate.ToString("yyyy-MM-dd")).CompareTo(DateTime.Parse(p.DBegin.ToString("yyyy-MM-dd"))) >= 0 && DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")).CompareTo(DateTime.Parse(p.DEnd.ToString("yyyy-MM-dd"))) <= 0))
                        {
                            //Startdate <= currentDate <= Enddate
                            available = false;
                        }

                        // DayOfWeek runs from Sunday as 0 to Saturday as 6, so the default branch
                        // covers Saturday.
                        switch ((int)DateTime.Now.DayOfWeek)
                        {
                            case 0:
                                week = p.Sun;
                                break;
                            case 1:
                                week = p.Mon;
                                break;
                            case 2:
                                week = p.Tue;
                                break;
                            case 3:
                                week = p.Wed;
                                break;
                            case 4:
                                week = p.Thu;
                                break;
                            case 5:
                                week = p.Fri;
                                break;
                            default:
                                week = p.Sat;
                                break;
                        }


                        // The weekday flag must be exactly "Y"; any other value, including
                        // lowercase or null, blocks the special today.
                        if (week != "Y")
                        {
                            available = false;
                        }


                        // The time window is checked on time of day only, taken from SBegin and
                        // SEnd, and by CompareTimeSpan's strict rule.
                        if (!CompareTimeSpan(p.SBegin.ToString("HH:mm"), p.SEnd.ToString("HH:mm")))
                        {
                            available = false;
                        }

                        if (available)
                        {
                            // Every dish row with the same ID and the same trimmed spec gets the
                            // special price; when several active specials match one row, the last
                            // one in the list wins. Specs are compared as empty strings when
                            // missing.
                            resultDishList.Where(item => item.ID == p.ItemNo).Where(item => (string.IsNullOrEmpty(item.DishSpec) ? "" : item.DishSpec.Trim()) == (string.IsNullOrEmpty(p.Spec) ? "" : p.Spec.Trim())).ToList().ForEach(item =>
                            {
                                item.Price = p.Price;
                                item.DiscountInfo = "特价";
                            });
                        }
                    });

                    #endregion
                    #region 查询做法 加料
                    // Collects the dishes again group by group after behaviors and labels are set;
                    // it replaces resultDishList at the end of this block.
                    List<PageDishModel> rtPageDishList = new List<PageDishModel>();

                    #region 查询赠送
                    // GetPromotion already drops promotions not active now, so every entry here is
                    // usable for labeling.
                    List<DishPromotionModel> dishPromotions = GetPromotion();
                    #endregion

                    // Cooking methods and add-ons for all dishes in one list, matched to dishes by
                    // trimmed item number.
                    List<ItemOperationMethod> behaviors = GetItemOperationMethod();

                    // Dishes are grouped by ID, which gathers the spec variants of one dish;
                    // GroupBy keeps first-appearance order. A single-row group and a multi-row
                    // group get the same treatment, except that rows of multi-spec dishes also
                    // have salenum reset to 1.
                    resultDishList.GroupBy(o => o.ID).ToList().ForEach(g =>
                    {
                        var dishs = g.ToArray();
                        if (dishs.Count() == 1)
                        {
                            var dish = dishs.FirstOrDefault();
                            // Every spec of a dish receives its own copy of the same behavior
                            // entries, since behaviors are keyed by dish number only.
                            if (behaviors != null)
                            {
                                if (dish.Behaviors == null)
                                    dish.Behaviors = new List<DishBehavior>();
                                behaviors.ForEach((behavior) =>
                                {
                                    if (dish.ID.Trim() == behavior.item_no.Trim())
                                    {
                                        dish.Behaviors.Add(new DishBehavior()
                                        {
                                            DishNo = behavior.item_no,
                                            BehaviorName = behavior.vch_memo,
                                            BehaviorNo = behavior.ch_memono,
                                            BehaviorTypeName = behavior.ch_memotypename,
                                            BehaviorTypeNo = behavior.ch_memotypeno,
                                            AddPrice = Convert.ToDecimal(behavior.num_price),
                                            multiflag = behavior.multiflag,
                                            QtyFlag = behavior.qtyflag
                                        });
                                    }
                                });
                            }

                            // An empty behavior list is replaced by null, so the serialized dish
                            // carries null rather than an empty array.
                            if (dish.Behaviors != null && dish.Behaviors.Count == 0)
                                dish.Behaviors = null;

                            //偶数半价
                            if (dish.DiscountInfo != "特价" && dish.HalfFlag.IsTrue())
                            {
                                dish.DiscountInfo = "偶数份半价";
                            }

                            //赠送活动
                            if (dish.DiscountInfo != "特价" && dish.DiscountInfo != "偶数份半价")
                            {
                                if (dishPromotions != null)
                                {
                                    // Promotions match when DishNo equals the dish ID exactly and
                                    // the trimmed specs are equal, with a missing spec read as
                                    // empty.
                                    var temp = dishPromotions.Where(p =>
                                    {
                                        if (p.DishNo == dish.ID)
                                        {
                                            return (string.IsNullOrEmpty(p.Spec) ? "" : p.Spec.Trim()) == (string.IsNullOrEmpty(dish.DishSpec) ? "" : dish.DishSpec.Trim());
                                        }
                                        return false;
                                    });

                                    if (temp.Count() > 0)
                                    {
                                        // The label follows the first matching promotion only:
                                        // PromotionType "1" comes from the gift rules in
                                        // GetItemPromotionMaster and shows the promotion button,
                                        // anything else is labeled as an exchange. All matching
                                        // promotions are still attached.
                                        if (temp.FirstOrDefault().PromotionType == "1")
                                        {
                                            dish.DiscountInfo = "买赠";
                                            dish.ShowPromotions = true;//显示活动，按钮
                                        }
                                        else
                                        {
                                            dish.DiscountInfo = "换购";
                                        }
                                        if (dish.Promotions == null)
                                            dish.Promotions = new List<DishPromotionModel>();

                                        dish.Promotions.AddRange(temp);
                                    }
                                }
                            }

                            rtPageDishList.Add(dish);
                        }
                        else
                        {
                            dishs.ToList().ForEach((item) =>
                            {
                                // Rows of a multi-spec dish are forced to a sale quantity of 1
                                // here; single-row dishes already start at 1 from the mapping
                                // above.
                                item.salenum = 1;
                                if (behaviors != null)
                                {
                                    if (item.Behaviors == null)
                                        item.Behaviors = new List<DishBehavior>();
                                    behaviors.ForEach((behavior) =>
                                    {
                                        if (item.ID.Trim() == behavior.item_no.Trim())
                                        {
                                            item.Behaviors.Add(new DishBehavior()
                                            {
                                                DishNo = behavior.item_no,
                                                BehaviorName = behavior.vch_memo,
                                                BehaviorNo = behavior.ch_memono,
                                                BehaviorTypeName = behavior.ch_memotypename,
                                                BehaviorTypeNo = behavior.ch_memotypeno,
                                                AddPrice = Convert.ToDecimal(behavior.num_price),
                                                multiflag = behavior.multiflag,
                                                QtyFlag = behavior.qtyflag
                                            });
                                        }
                                    });
                                }

                                if (item.Behaviors != null && item.Behaviors.Count <= 0)
                                    item.Behaviors = null;

                                //偶数半价
                                if (item.DiscountInfo != "特价" && item.HalfFlag.IsTrue())
                                {
                                    item.DiscountInfo = "偶数份半价";
                                }

                                //赠送活动
                                if (item.DiscountInfo != "特价" && item.DiscountInfo != "偶数份半价")
                                {
                                    if (dishPromotions != null)
                                    {
                                        var temp = dishPromotions.Where(p =>
                                        {
                                            if (p.DishNo == item.ID)
                                            {
                                                return (string.IsNullOrEmpty(p.Spec) ? "" : p.Spec.Trim()) == (string.IsNullOrEmpty(item.DishSpec) ? "" : item.DishSpec.Trim());
                                            }
                                            return false;

                                        });

                                        if (temp.Count() > 0)
                                        {
                                            if (temp.FirstOrDefault().PromotionType == "1")
                                            {
                                                item.DiscountInfo = "买赠";
                                                item.ShowPromotions = true;
                                            }
                                            else
                                            {
                                                item.DiscountInfo = "换购";
                                            }

                                            if (item.Promotions == null)
                                                item.Promotions = new List<DishPromotionModel>();

                                            item.Promotions.AddRange(temp);
                                        }
                                    }
                                }

                                rtPageDishList.Add(item);
                            });
                        }
                    });

                    // The enriched rows, in group order, replace the raw list that the tree
                    // building below reads.
                    resultDishList.Clear();
                    resultDishList.AddRange(rtPageDishList);
                    #endregion
                }

                var resultDishListNew = new List<PageDishModel>(); //用于最终生成pageDish的列表

                // Series and types visible to this device; null on query failure, in which case no
                // series, type or dish rows are added and only the discount node remains.
                List<ItemType> getDishTypeList = GetItemType(param.DeviceId);

                if (getDishTypeList != null)
                {
                    getDishTypeList.ForEach(type =>
                    {
                        // Only series rows (ch_type 2) start a branch; type rows are reached
                        // through the series they belong to.
                        if (type.ch_type == 2)
                        {
                            // Series node: its ID is "ser" plus the series number, matching the
                            // seriesno given to dishes and types, and category "1" marks it as a
                            // series.
                            resultDishListNew.Add(new PageDishModel()
                            {
                                ID = "ser" + type.type_no.Trim(),
                                Name = type.type_name,
                                Type = "",
                                category = "1"
                            });
                            // Type rows carry their series number, while series rows carry an
                            // empty one, so this picks the types under the current series.
                            var tempList = getDishTypeList.Where(o => o.seriesno.Trim() == type.type_no.Trim()).ToList();
                            if (tempList != null)
                            {
                                foreach (var item in tempList)
                                {
                                    //菜品类型
                                    resultDishListNew.Add(new PageDishModel()
                                    {
                                        ID = item.type_no.Trim(),
                                        Name = item.type_name,
                                        Type = "",
                                        seriesno = item.ch_type == 1 ? "ser" + item.seriesno.Trim() : string.Empty,
                                        seriesname = item.ch_type == 1 ? item.seriesname : string.Empty,
                                        category = "0"
                                    });
                                    // Dishes are placed under their type by trimmed type number;
                                    // dishes whose type is not listed under any returned series
                                    // never reach the page list.
                                    var tempDishList = resultDishList.Where(o => o.TypeNo.Trim() == item.type_no.Trim()).ToList();
                                    if (tempDishList != null && tempDishList.Count > 0)
                                    {
                                        resultDishListNew.AddRange(tempDishList);
                                    }
                                }
                            }
                        }
                    });
                }

                // Fixed discount node with category "2", present on every page-1 build even when
                // no dishes were loaded.
                resultDishListNew.Insert(0, new PageDishModel()
                {
                    ID = "topDiscount",
                    Name = "优惠",
                    Type = "",
                    category = "2"
                });

                // Sorting by ID with the default string comparer sets the final order, so IntOrder
                // and page boundaries follow ID order rather than the order in which nodes were
                // added.
                var builtPageDish = resultDishListNew.OrderBy(p => p.ID).ToList();

                //维护行号
                int rowIndex = 1;
                // IntOrder becomes 1 to N in sorted order; page slicing depends on these numbers
                // being consecutive.
                foreach (var p in builtPageDish)
                {
                    p.IntOrder = rowIndex;
                    rowIndex++;
                }
                // The new list replaces this device's entry before the page size is read, so a
                // later-page request can already slice it.
                lock (pageDishByDevice)
                {
                    pageDishByDevice[param.DeviceId ?? ""] = builtPageDish;
                }
                // HidePara.ini in the Data folder under the application start-up path, section
                // "para", key "rowsCount", with "50" when the key is missing.
                rowsCount = Convert.ToInt32(IniFileHelper.GetLocalSysParam("para", "rowsCount", "50", System.Windows.Forms.Application.StartupPath + @"\Data\HidePara.ini"));


                #region 分页查询
                // For page 1 with 50 rows per page this selects IntOrder 1 to 50; "notend" is set
                // when the list holds more than 50 rows.
                startIndex = (param.PageIndex - 1) * rowsCount + 1;
                endIndex = param.PageIndex * rowsCount;
                result.Data = builtPageDish.Where(a => a.IntOrder >= startIndex && a.IntOrder <= endIndex).ToList();
                if (endIndex < builtPageDish.Count)
                {
                    result.Code = "notend";
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载菜品数据", ex);

                result.State = false;
                result.Msg = ex.Message;
                // On failure Data carries whatever dishes were mapped before the exception, still
                // with State false.
                result.Data = resultDishList;
            }
            // Only page-1 requests reach this log line, and the logged result includes the full
            // page Data.
            Logger.WriteMobileShopLog("下载菜品数据返回:" + JsonConvert.SerializeObject(result), null);
            return result;

        }

        /// <summary>
        /// Builds set meals as suits of option groups. Each default component row of a suit opens
        /// one group holding that default plus the non-default rows of the same suit item as
        /// alternatives. Each group gets an Index and FlowId counting from 1 within its suit, and
        /// every item carries its cooking methods and add-ons.
        /// </summary>
        public APIResult GetSuits<T>(T param) where T : Request<DefaultRequest>
        {
            APIResult result = new APIResult { State = true, Msg = "操作成功", Code = "Suits" };
            try
            {
                Logger.WriteMobileShopLog("下载套餐数据请求参数:" + JsonConvert.SerializeObject(param), null);

                var dataSuits = new List<SuitItem>();

                // Component rows of every active set meal; the cooking methods are loaded once and
                // matched to components by trimmed dish number.
                var loaclSuitList = GetItemSuit();
                var behaviors = GetItemOperationMethod();
                if (loaclSuitList != null)
                {
                    // One SuitItem per distinct trimmed suit number, in first-appearance order;
                    // duplicate rows only add nothing.
                    loaclSuitList.ForEach(o =>
                    {
                        var tt = dataSuits.Where(m => m.SuitNo.Trim() == o.suitno.Trim()).ToList();
                        if (tt.Count == 0)
                        {
                            dataSuits.Add(new SuitItem()
                            {
                                SuitNo = o.suitno.Trim(),
                                DishSuitOptionItem = new List<DishSuitOption>()
                            });
                        }
                    });

                    // Each suit rescans the whole component list, so the work grows with suits
                    // times rows.
                    foreach (var suitItem in dataSuits)
                    {
                        suitItem.DishSuitOptionItem = new List<DishSuitOption>();
                        int index = 1;
                        int flowId = 1;
                        loaclSuitList.ForEach(suit =>
                        {
                            if (suitItem.SuitNo.Trim() == suit.suitno.Trim())
                            {
                                // Only default rows open a group; non-default rows appear only as
                                // alternatives, so a suit item with no default row contributes
                                // nothing.
                                if (suit.isdefault)
                                {
                                    // MinNum is fixed at 1 and FlowId ties the default and its
                                    // alternatives to the same group.
                                    var suitTmpModel = new DishSuitItemModel()
                                     {
                                         SuitNo = suit.suitno,
                                         SuitItemName = suit.item_name,
                                         DishNo = suit.item_no,
                                         Spec = suit.item_spec,
                                         OPirce = suit.item_price,
                                         PriceAdd = suit.priceadd,
                                         IsDefault = suit.isdefault,
                                         MinNum = 1,
                                         Num = suit.num_num,
                                         num_packnum = suit.num_packnum,
                                         num_packprice = suit.num_packprice,
                                         FlowId = flowId,

                                     };

                                    // Inside this branch IsDefault is always true, so the default
                                    // item always starts chosen once.
                                    if (suitTmpModel.IsDefault)
                                    {
                                        suitTmpModel.Choosed = true;
                                        suitTmpModel.ChooseCount = 1;
                                    }

                                    if (behaviors != null)
                                    {
                                        if (suitTmpModel.Behaviors == null)
                                            suitTmpModel.Behaviors = new List<DishBehavior>();
                                        behaviors.ForEach((behavior) =>
                                        {
                                            if (suitTmpModel.DishNo.Trim() == behavior.item_no.Trim())
                                            {
                                                suitTmpModel.Behaviors.Add(new DishBehavior()
                                                {
                                                    DishNo = behavior.item_no,
                                                    BehaviorName = behavior.vch_memo,
                                                    BehaviorNo = behavior.ch_memono,
                                                    BehaviorTypeName = behavior.ch_memotypename,
                                                    BehaviorTypeNo = behavior.ch_memotypeno,
                                                    AddPrice = Convert.ToDecimal(behavior.num_price),
                                                    multiflag = behavior.multiflag,
                                                    QtyFlag = behavior.qtyflag
                                                });
                                            }
                                        });
                                    }

                                    // An empty behavior list is turned into null before the item
                                    // is serialized.
                                    if (suitTmpModel.Behaviors != null && suitTmpModel.Behaviors.Count <= 0)
                                        suitTmpModel.Behaviors = null;

                                    var dishSuitOptionModel = new DishSuitOption();
                                    dishSuitOptionModel.SuitItems = new List<DishSuitItemModel>();
                                    dishSuitOptionModel.SuitItems.Add(suitTmpModel);

                                    //同一套餐项的可选菜
                                    var optionalSuits = loaclSuitList.Where(o => o.int_suititem == suit.int_suititem && o.suitno == suitTmpModel.SuitNo && !o.isdefault).ToList();
                                    // Example: suit S1, item 1 with default A and alternatives B
                                    // and C, item 2 with default D, gives group "1" holding A, B,
                                    // C with FlowId 1 and group "2" holding D with FlowId 2.
                                    if (optionalSuits != null)
                                    {
                                        optionalSuits.ForEach(m =>
                                        {
                                            // Alternatives start unchosen with a count of 0 and
                                            // share the group's FlowId.
                                            var suitTmpModelOne = new DishSuitItemModel()
                                            {
                                                SuitNo = m.suitno,
                                                SuitItemName = m.item_name,
                                                DishNo = m.item_no,
                                                Spec = m.item_spec,
                                                OPirce = m.item_price,
                                                PriceAdd = m.priceadd,
                                                IsDefault = m.isdefault,
                                                MinNum = 1,
                                                Num = m.num_num,
                                                num_packnum = m.num_packnum,
                                                num_packprice = m.num_packprice,
                                                FlowId = flowId,
                                                ChooseCount = 0,
                                                Choosed = false
                                            };
                                            if (behaviors != null)
                                            {
                                                if (suitTmpModelOne.Behaviors == null)
                                                    suitTmpModelOne.Behaviors = new List<DishBehavior>();
                                                behaviors.ForEach((behavior) =>
                                                {
                                                    if (suitTmpModelOne.DishNo.Trim() == behavior.item_no.Trim())
                                                    {
                                                        suitTmpModelOne.Behaviors.Add(new DishBehavior()
                                                        {
                                                            DishNo = behavior.item_no,
                                                            BehaviorName = behavior.vch_memo,
                                                            BehaviorNo = behavior.ch_memono,
                                                            BehaviorTypeName = behavior.ch_memotypename,
                                                            BehaviorTypeNo = behavior.ch_memotypeno,
                                                            AddPrice = Convert.ToDecimal(behavior.num_price),
                                                            multiflag = behavior.multiflag,
                                                            QtyFlag = behavior.qtyflag
                                                        });
                                                    }
                                                });
                                            }

                                            if (suitTmpModelOne.Behaviors != null && suitTmpModelOne.Behaviors.Count <= 0)
                                                suitTmpModelOne.Behaviors = null;


                                            dishSuitOptionModel.SuitItems.Add(suitTmpModelOne);
                                        });
                                    }

                                    // Since MinNum is set to 1 above, each group's Count is 1.
                                    dishSuitOptionModel.Count = suitTmpModel.MinNum == 0 ? 1 : suitTmpModel.MinNum;
                                    dishSuitOptionModel.Index = index.ToString();
                                    index++;


                                    suitItem.DishSuitOptionItem.Add(dishSuitOptionModel);

                                    flowId++;
                                }
                            }
                        });
                    }
                }

                // Data is the list of suits even when it is empty.
                result.Data = dataSuits;
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载套餐数据", ex);

                result.State = false;
                result.Msg = ex.Message;
            }
            Logger.WriteMobileShopLog("下载套餐数据返回:" + JsonConvert.SerializeObject(result), null);
            return result;
        }

        /// <summary>
        /// Assembles the payment configuration for one device: shop and scan-pay modes, discount
        /// plans, payment methods, the IC-card key, card type, vouchers and which operations
        /// require a reason. Mode and display settings come from the mobile config row in the
        /// database plus the current application context; later sections add to the same payConfig
        /// object whatever the config row held.
        /// </summary>
        public APIResult GetPayConfig<T>(T param) where T : Request<DefaultRequest>
        {
            APIResult result = new APIResult { State = true, Msg = "操作成功", Code = "PayConfig" };
            try
            {
                var payConfig = new PayConfigModel();

                Logger.WriteMobileShopLog("获取支付配置请求参数:" + JsonConvert.SerializeObject(param), null);


                #region 新模式自动下载
                //查询接口下载配置
                string sql = "select sys_var_value From t_sys_mobile_shop_config where sys_var_name='mobileShopConfig'";

                // Reads one stored JSON text; an absent row or empty value leads to the else
                // branch further down.
                object configStr = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);

                string json = string.Empty;

                if (configStr != null && !string.IsNullOrEmpty(configStr.ToString()))
                {
                    json = configStr.ToString();
                }

                if (!string.IsNullOrEmpty(json))
                {
                    // Only DriveInfoList is taken from this stored config; the mode, point
                    // deduction, member-card input and behavior settings are read from
                    // MobileShopApplictionContext.Current instead.
                    MobileConfig config = JsonConvert.DeserializeObject<MobileConfig>(json);
                    if (config != null)
                    {
                        payConfig.IntDucIsOpen = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.UserPointDiKou;
                        payConfig.IsAllowInputMemberCard = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAllowInputMemberCard;
                        payConfig.ScanCodeShowType = string.Empty;
                        if (config.DriveInfoList != null && config.DriveInfoList.Count > 0)
                        {
                            // Device ids are compared ignoring case; the device entry only decides
                            // whether the mode switch below runs.
                            DriveInfo driveInfo = config.DriveInfoList.FirstOrDefault(o => o.DeviceId.Equals(param.DeviceId, StringComparison.InvariantCultureIgnoreCase));
                            if (driveInfo != null)
                            {
                                // Business modes map as: table booking, take-meal and unknown
                                // modes give ShopMode "1" with pay way "2"; fast food prepay gives
                                // "1" with "1"; fast food save-order gives "0" with fast-food mode
                                // "0" and pay way "1"; fast food UID save gives "0" with fast-food
                                // mode "1" and pay way "1".
                                switch (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode)
                                {
                                    case BunessMode.BookTable:
                                        payConfig.ShopMode = "1";
                                        payConfig.ScanCodePayWay = "2";//前台支付

                                        break;
                                    case BunessMode.FastFoodPrePay:
                                        payConfig.ShopMode = "1";
                                        payConfig.ScanCodePayWay = "1";//后台支付
                                        break;
                                    case BunessMode.FastFoodSaveOrder:
                                        payConfig.ShopMode = "0";
                                        payConfig.ScanCodeFastFoodMode = "0";//保存订单
                                        payConfig.ScanCodePayWay = "1";//后台支付
                                        break;
                                    case BunessMode.FastFoodUIDSave:
                                        payConfig.ShopMode = "0";
                                        payConfig.ScanCodeFastFoodMode = "1";//UID自动打印
                                        payConfig.ScanCodePayWay = "1";//后台支付

                                        break;
                                    case BunessMode.TakeMeal:
                                        payConfig.ShopMode = "1";
                                        payConfig.ScanCodePayWay = "2";//前台支付

                                        break;
                                    default:
                                        payConfig.ShopMode = "1";
                                        payConfig.ScanCodePayWay = "2";//前台支付

                                        break;
                                }
                            }
                        }

                        // ScanCodeShowType was set to empty above and nothing in between assigns
                        // it, so this block always runs and applies the same mode mapping whether
                        // or not the device was found.
                        if (string.IsNullOrEmpty(payConfig.ScanCodeShowType))
                        {
                            switch (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode)
                            {
                                case BunessMode.BookTable:
                                    payConfig.ShopMode = "1";
                                    payConfig.ScanCodePayWay = "2";//前台支付
                                    break;
                                case BunessMode.FastFoodPrePay:
                                    payConfig.ShopMode = "1";
                                    payConfig.ScanCodePayWay = "1";//后台支付

                                    break;
                                case BunessMode.FastFoodSaveOrder:
                                    payConfig.ShopMode = "0";
                                    payConfig.ScanCodeFastFoodMode = "0";//保存订单
                                    payConfig.ScanCodePayWay = "1";//后台支付
                                    break;
                                case BunessMode.FastFoodUIDSave:
                                    payConfig.ShopMode = "0";
                                    payConfig.ScanCodeFastFoodMode = "1";//UID自动打印
                                    payConfig.ScanCodePayWay = "1";//后台支付

                                    break;
                                case BunessMode.TakeMeal:
                                    payConfig.ShopMode = "1";
                                    payConfig.ScanCodePayWay = "2";//前台支付
                                    break;
                                default:
                                    payConfig.ShopMode = "1";
                                    payConfig.ScanCodePayWay = "2";//前台支付
                                    break;
                            }
                            Logger.WriteMobileShopLog("获取营业模式ayConfig.ShopMode:" + payConfig.ShopMode, null);
                            Logger.WriteMobileShopLog("获取营业模式ayConfig.ScanCodePayWay:" + payConfig.ScanCodePayWay, null);
                        }

                        //获取可折扣的折扣方案
                        payConfig.PlanDiscountList = new List<PlanDiscountModel>();

                        // Discount plans come from DisCountsService for this device; each plan's
                        // master supplies the project name and number.
                        APIResult result1 = new DisCountsService().GetPlanDiscountList(param.DeviceId);
                        if (result1.State && result1.Data != null)
                        {
                            var planDiscountList = JsonConvert.DeserializeObject<List<PlanDiscount>>(result1.Data.ToStr());
                            planDiscountList.ForEach(discount =>
                            {
                                payConfig.PlanDiscountList.Add(new PlanDiscountModel()
                                {
                                    ProjectName = discount.master.vch_projectname,
                                    ProjectNo = discount.master.ch_projectno
                                });
                            });

                            Logger.WriteMobileShopLog("获取折扣方案:" + JsonConvert.SerializeObject(payConfig.PlanDiscountList), null);

                        }
                        payConfig.IsShowPublicBehavior = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsShowBehave;
                        payConfig.PayModelList = new List<MobilePayModel>();
                        if (MobileShopApplictionContext.Current.MobileConfig.PayModelTable != null)
                        {
                            foreach (DataRow row in MobileShopApplictionContext.Current.MobileConfig.PayModelTable.Rows)
                            {
                                // Only payment methods whose ch_validflag_pos is "1" are sent, and
                                // the pay-mode name has "支付" removed.
                                if (row["ch_validflag_pos"].ToString().Trim() == "1")
                                {

                                    payConfig.PayModelList.Add(new MobilePayModel()
                                    {
                                        PayModeNo = row["ch_paymodeno"].ToString().Trim(),
                                        PayModeName = (row["vch_paymode"].ToString().Trim()).Replace("支付",""),
                                        EnableChargePay = row["ch_member"] == null ? "N" : row["ch_member"].ToString().Trim()
                                    });
                                }
                                // Logged once per table row, each time with the list built so far.
                                Logger.WriteMobileShopLog("获取折扣方案:" + JsonConvert.SerializeObject(payConfig.PayModelList), null);
                            }
                        }
                        // Data refers to payConfig itself, so the IC key, card mode, vouchers and
                        // reason flags set after this point also reach the response.
                        result.Data = payConfig;
                    }
                }
                else
                {
                    // With no stored config only ScanCodeShowType "1" is set here; the sections
                    // below still fill in the same payConfig.
                    payConfig.ScanCodeShowType = "1";//显示专用桌显示专用模式
                    result.Data = payConfig;

                }
                #endregion

                #region IC卡密码
                // The password value itself is not logged, only whether it is set.
                var ic_password = iParameter.GetSingleVipServerParameter("vip_ic_password");
                Logger.WriteMobileShopLog("下载会员卡密码解析前:" + ((ic_password == null) ? "空，默认FFFFFF" : "已设置"), null);
                string ics = (ic_password == null) ? "FFFFFF" : ic_password.VchValue;
                // A 12-character value is read as six hex byte pairs; any other length, including
                // the six-character default, takes the else branch.
                if (ics.Length == 12)
                {
                    byte[] b = new byte[6];
                    int do_IndexWhile__ = 0;
                    for (int i = 0; i < b.Length; i++)
                    {
                        // For "A1B2C3D4E5F6" the pairs are A1, B2, C3, D4, E5, F6, giving bytes
                        // 161, 178, 195, 212, 229, 246.
                        byte so = (byte)Convert.ToInt64(ics.Substring(do_IndexWhile__, 2), 16);
                        b[i] = so;
                        do_IndexWhile__ += 2;
                    }
                    // The bytes become signed values, so 161 is sent as -95.
                    payConfig.ICKey = HexStringToByteArray(b);
                }
                else
                {
                    // Each byte of the text in the system default encoding becomes one key value,
                    // so the key length equals the encoded length of the string.
                    payConfig.ICKey = HexStringToByteArray(System.Text.Encoding.Default.GetBytes(ics));
                }
                Logger.WriteMobileShopLog("下载会员卡密码解析后:长度" + payConfig.ICKey.Length, null);
                #endregion

                #region IC卡/磁卡参数
                var vip_card_type = iParameter.GetSingleVipServerParameter("vip_card_type");
                Logger.WriteMobileShopLog("下载会员卡类型:" + ((vip_card_type == null) ? "空,默认IC卡" : vip_card_type.VchValue), null);
                // Only the exact value "磁卡" selects card mode "1"; a missing parameter or any
                // other value gives "0".
                payConfig.CardMode = (vip_card_type != null && vip_card_type.VchValue == "磁卡") ? "1" : "0";
                #endregion

                #region 查询代金券
                // Vouchers usable at the current branch; the list is created and filled only when
                // there is at least one, otherwise VoucherList is left as the model built it.
                var vouchers = _genTicketService.GetAllCanUse(ClientConfig.Current.BranchNo);
                if (vouchers != null && vouchers.Count > 0)
                {
                    if (payConfig.VoucherList == null)
                        payConfig.VoucherList = new List<VoucherInfo>();
                    payConfig.VoucherList.Clear();
                    foreach (var item in vouchers)
                    {
                        var temp = new VoucherInfo();
                        temp.ControlFlag = item.ControlFlag;
                        temp.Faceamt = item.Faceamt;
                        temp.Genticketno = item.Genticketno;
                        temp.TicketName = item.TicketName;
                        payConfig.VoucherList.Add(temp);
                    }
                    Logger.WriteMobileShopLog("获取代金券列表:" + JsonConvert.SerializeObject(payConfig.VoucherList), null);
                }
                #endregion
                #region 操作原因相关
                // Read for the current POS number; when null, the four reason flags keep their
                // model defaults.
                var generalSetting = _sysParameter.GetGeneralSetting(ClientConfig.Current.PosNo);

                if (generalSetting != null)
                {
                    // Each reason is required only when the master switch
                    // EnableOtherOperatorReason and that operation's own flag are both on.
                    payConfig.MustDiscountReason = (generalSetting.EnableOtherOperatorReason && generalSetting.DiscountOperatorReason);
                    payConfig.MustMianDanReason = (generalSetting.EnableOtherOperatorReason && generalSetting.FreeOrderOperatorReason);
                    payConfig.MustPresentDishReason = (generalSetting.EnableOtherOperatorReason && generalSetting.GiftOperatorReason);
                    payConfig.MustReturnDishReason = (generalSetting.EnableOtherOperatorReason && generalSetting.ReturnDishOperatorReason);

                    Logger.WriteMobileShopLog("整单折扣:" + payConfig.MustDiscountReason, null);
                    Logger.WriteMobileShopLog("免单原因:" + payConfig.MustMianDanReason, null);
                    Logger.WriteMobileShopLog("赠送菜品原因:" + payConfig.MustPresentDishReason, null);
                    Logger.WriteMobileShopLog("退菜原因:" + payConfig.MustReturnDishReason, null);
                }
                #endregion

            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载支付配置数据", ex);

                result.State = false;
                result.Msg = ex.Message;
            }
            // Only State, Code and Msg are logged here, so the key and other payment data stay out
            // of the log.
            Logger.WriteMobileShopLog("下载支付配置数据返回:" + JsonConvert.SerializeObject(new { result.State, result.Code, result.Msg }), null);
            return result;
        }

        /// <summary>
        /// Lists tea or seat fee dishes per table. The configured dish and spec pairs are looked up
        /// in v_bt_dish, and every active table receives the same fee item list.
        /// </summary>
        public APIResult GetTeaFee<T>(T param) where T : Request<DefaultRequest>
        {
            APIResult result = new APIResult { State = true, Msg = "操作成功", Code = "TeaFee" };
            try
            {
                //获取餐位费
                var resultList = new List<TableTeaFee>();
                Logger.WriteMobileShopLog("获取餐位费请求参数:" + JsonConvert.SerializeObject(param), null);
                // Fee dish numbers and specs come from cyhq_dish_teawatercharge; the State column
                // is read along with them.
                var tempData = _dbHelper.ExecuteQueryAsList<TeaWaterChargeModel>(@" select ch_dishno DishNo, vch_spec Spec, ch_state State from  cyhq_dish_teawatercharge ", CommandType.Text);
                if (tempData != null && tempData.Count > 0)
                {
                    var listTea = new List<TeaFee>();
                    string dishAndSpec = string.Empty;
                    tempData.ToList().ForEach(p =>
                    {
                        // Builds a quoted IN list of dish number joined directly to spec, with
                        // single quotes doubled: dish T01 with spec 大 gives 'T01大', and a missing
                        // spec gives 'T01'.
                        dishAndSpec += string.Format("'{0}{1}',", p.DishNo.Trim().Replace("'", "''"), string.IsNullOrEmpty(p.Spec) ? "" : p.Spec.Trim().Replace("'", "''"));
                    });

                    // The dish view is matched on its trimmed dish number concatenated with its
                    // trimmed spec, the same form as the list above; the trailing comma is trimmed
                    // off first.
                    string sql = string.Format(@" SELECT *
                                                FROM v_bt_dish
                                               WHERE (trim(ch_dishno) || trim(vch_spec) ) IN ({0}) ", dishAndSpec.Trim(','));

                    IList<EVMETOR.Middleware.Entities.BaseData.Dish> itemList = _dbHelper.ExecuteQueryAsList<EVMETOR.Middleware.Entities.BaseData.Dish>(sql, CommandType.Text);
                    if (itemList != null)
                    {
                        itemList.ToList().ForEach(item =>
                        {
                            // teefeetype is always "Y", and dish_unit carries the unit number, or
                            // empty when it is null.
                            listTea.Add(new TeaFee()
                            {
                                ch_dishno = item.ChDishno,
                                dishname = item.VchDishname,
                                dishtypeno = item.ChTypeno,
                                dish_spec = item.VchSpec,
                                dish_unit = item.ChUnitno == null ? "" : item.ChUnitno,
                                num_price = item.NumPrice1,
                                teefeetype = "Y"
                            });
                        });
                    }
                    // Tables count as active when ch_stopflag is null or not 'Y'.
                    var tableList = GetDataSource<List<TableInfo>>(@"SELECT  RTRIM(ch_tableno) tableno ,RTRIM(vch_tablename) tablename , ch_typeno typeno FROM  selrofen_bt_table WHERE   ch_stopflag IS NULL OR ch_stopflag <> 'Y'");
                    if (tableList != null)
                    {
                        tableList.ForEach(tabl =>
                        {
                            // All tables reference one listTea instance, so every table gets
                            // identical fee items.
                            resultList.Add(new TableTeaFee()
                            {
                                tno = tabl.tableno,
                                item = listTea
                            });
                        });
                    }
                }
                // With no fee dishes configured, Data is an empty list and no table query runs.
                result.Data = resultList;
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载餐位费数据", ex);

                result.State = false;
                result.Msg = ex.Message;
            }
            Logger.WriteMobileShopLog("下载餐位费数据返回:" + JsonConvert.SerializeObject(result), null);
            return result;

        }

        /// <summary>
        /// Lists cooking methods shared across dishes. Each memo joined to a dish-specific
        /// cooking-method link is kept once per memo number, with a price that prefers the
        /// dish-level price over the memo's own price.
        /// </summary>
        public APIResult GetPublicBehaviors<T>(T param) where T : Request<DefaultRequest>
        {
            try
            {
                List<PublicBehaviors> publicBehaviorsList = new List<PublicBehaviors>();
                APIResult sy = new APIResult();

                #region 菜品做法

                // The left join to selrofen_cp_dish_memo gives one row per dish link; IsPrivate is
                // 1 when a link exists, and the price falls back to the memo price when the link
                // has none. Memo types marked ch_sheetmemo 'Y' are excluded.
                IList<CpMemoModel> resultMemoList = _dbHelper.ExecuteQueryAsList<CpMemoModel>(@"SELECT  TRIM(a.ch_no) AS ChNo, --做法
                     TRIM(a.vch_print_memo) AS VchPrintMemo ,
                     TRIM(a.ch_typeno) AS ChTypeno,
                     TRIM(b.vch_typename) as VchTypename,
                     coalesce(c.num_price,a.num_price) * 1.00 AS NumPrice,
                     TRIM(a.vch_spell) AS VchSpell,
                     TRIM(a.ch_qtyflag) AS ChQtyflag,
                     (CASE WHEN c.ch_dishno IS NULL THEN 0 ELSE 1 END) AS IsPrivate,
                     TRIM(a.vch_py) AS VchPy,
                     1 AS IsMemo,
                     '' AS MaterialNo, 
                     '' AS DeptNo,
                     0 *1.00 AS Rate,
                     c.ch_type as Type
                     FROM selrofen_cp_memo a 
                     LEFT JOIN selrofen_cp_memo_type b ON b.ch_typeno = a.ch_typeno
                     LEFT JOIN selrofen_cp_dish_memo c ON c.ch_memono = a.ch_no and c.ch_type='做法' WHERE b.ch_sheetmemo <> 'Y'", CommandType.Text);

                #endregion


                // Only memos linked to at least one dish remain, ordered by memo number; a memo
                // linked to several dishes still appears once per link here.
                resultMemoList = resultMemoList.Where(m => m.IsPrivate).OrderBy(p => p.ChNo).ToList();
                if (resultMemoList != null && resultMemoList.Count > 0)
                {
                    resultMemoList.ToList().ForEach(behavio =>
                    {
                        // The first row per memo number wins, so its price and type come from
                        // whichever dish link sorted first.
                        var r = publicBehaviorsList.Where(o => o.id.Trim() == behavio.ChNo.Trim()).ToList().Count();
                        if (r == 0)
                            publicBehaviorsList.Add(new PublicBehaviors()
                            {
                                id = behavio.ChNo,
                                name = behavio.VchPrintMemo,
                                qtyflag = behavio.ChQtyflag,
                                count = 1,
                                memotypeno = behavio.ChTypeno,
                                memotypename = (string.IsNullOrEmpty(behavio.VchTypename) ? behavio.VchPrintMemo : behavio.VchTypename),
                                price = behavio.NumPrice,
                                choosed = false,
                                multiflag = true
                            });
                    });
                }

                // An empty result is sent as null Data.
                if (publicBehaviorsList != null && publicBehaviorsList.Count <= 0)
                {
                    publicBehaviorsList = null;
                }

                sy.State = true;
                sy.Data = publicBehaviorsList;
                sy.Code = "publicBehaviors";
                return sy;
            }
            catch (Exception ex)
            {
                // The error result carries no Code, unlike the success result.
                return new APIResult() { State = false, Msg = ex.Message + "" };
            }
        }

        /// <summary>
        /// Turns business periods into half-hour start times. Each period runs from its Begin to
        /// the next period's Begin, the last one to next midnight, and the labels cover whole hours
        /// in that range.
        /// </summary>
        public APIResult GetShiBie<T>(T param) where T : Request<DefaultRequest>
        {
            List<object> datas = new List<object>();
            try
            {
                // The rows are taken in the order returned, which must be ascending by Begin for
                // the end times to make sense.
                var shiBies = _commonService.QueryBusType();
                for (int i = 0; i < shiBies.Rows.Count; i++)
                {
                    DateTime beginS = Convert.ToDateTime(shiBies.Rows[i]["Begin"].ToString());
                    DateTime endS = DateTime.Now;
                    // The last period ends at midnight starting tomorrow, which has hour 0 and is
                    // counted as 24 below.
                    if (i + 1 == shiBies.Rows.Count)
                    {
                        endS = Convert.ToDateTime(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00");
                    }
                    else
                    {
                        endS = Convert.ToDateTime(shiBies.Rows[i + 1]["Begin"].ToString());
                    }
                    //获取时间段集合
                    var arrBegin = new System.Collections.ArrayList();
                    // Minutes are ignored: periods at 06:00, 10:30 and 17:00 give 6:00 to 9:30,
                    // then 10:00 to 16:30, then 17:00 to 23:30. Hours are not zero-padded.
                    for (int x = beginS.Hour; x < (endS.Hour == 0 ? 24 : endS.Hour); x++)
                    {
                        arrBegin.Add(x.ToString() + ":00");
                        arrBegin.Add(x.ToString() + ":30");
                    }

                    datas.Add(new
                    {
                        bustype = shiBies.Rows[i]["Bustype"].ToString(),
                        name = shiBies.Rows[i]["Name"].ToString(),
                        begintimes = arrBegin
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载市别数据", ex);
                return new APIResult() { State = false, Code = "ShiBie", Msg = ex.Message };
            }
            return new APIResult() { State = true, Code = "ShiBie", Data = datas };
        }

        /// <summary>
        /// Table types as origin table type name and number.
        /// </summary>
        public APIResult GetTableType<T>(T param) where T : Request<DefaultRequest>
        {
            List<object> datas = new List<object>();
            try
            {
                IList<EVMETOR.Middleware.Models.BaseData.TableTypeModel> typeList = _tableService.GetAllTableType();

                // A null type list throws in ToList and is reported by the catch as State false.
                foreach (var p in typeList.ToList())
                {
                    datas.Add(new
                    {
                        origintableTypename = p.Typename,
                        origintableTypeno = p.Typeno
                    });
                }

            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载桌台类型数据", ex);
                return new APIResult() { State = false, Code = "TableType", Msg = ex.Message };
            }
            return new APIResult() { State = true, Code = "TableType", Data = datas };
        }

        /// <summary>
        /// Same table types as GetTableType, sent under the queue-number type keys.
        /// </summary>
        public APIResult GetPaihaoTypes<T>(T param) where T : Request<DefaultRequest>
        {
            List<object> datas = new List<object>();
            try
            {
                IList<EVMETOR.Middleware.Models.BaseData.TableTypeModel> typeList = _tableService.GetAllTableType();
                foreach (var p in typeList.ToList())
                {
                    datas.Add(new
                    {
                        paihatypename = p.Typename,
                        paihatypeno = p.Typeno
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载排号类型数据", ex);
                return new APIResult() { State = false, Code = "GetPaihaoTypes", Msg = ex.Message };
            }
            return new APIResult() { State = true, Code = "GetPaihaoTypes", Data = datas };
        }

        /// <summary>
        /// 厨打方案
        /// </summary>
        public APIResult GetPrintProject<T>(T param) where T : Request<DefaultRequest>
        {
            try
            {
                // A new proxy is created on each call, and its result goes into Data without
                // mapping.
                return new APIResult() { State = true, Code = "PrintProject", Data = ServiceProxy.Create<ICpProjectService>().QueryCpProject() };
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载厨打方案", ex);
                return new APIResult() { State = false, Code = "PrintProject", Msg = ex.Message };
            }
        }

        /// <summary>
        /// 门店的仓库(总部)
        /// </summary>
        public APIResult GetWarehouseInfo<T>(T param) where T : Request<DefaultRequest>
        {
            try
            {
                var operatorService = ServiceProxy.Create<IOperatorService>(ClientConfig.Current.ServerAddress);
                // Warehouses for the current branch, from the operator service at the configured
                // server address.
                return new APIResult() { State = true, Code = "WarehouseInfo", Data = operatorService.GetSWForComboBox(ClientConfig.Current.BranchNo) };
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载仓库信息", ex);
                return new APIResult() { State = false, Code = "WarehouseInfo", Msg = ex.Message };
            }
        }

        /// <summary>
        /// 营销员
        /// </summary>
        public APIResult GetMarketers<T>(T param) where T : Request<DefaultRequest>
        {
            try
            {
                return new APIResult() { State = true, Code = "Marketers", Data = _tableService.GetMarks() };
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载营销员", ex);
                return new APIResult() { State = false, Code = "Marketers", Msg = ex.Message };
            }
        }

        /// <summary>
        /// 菜品类别和所属菜系
        /// </summary>
        public APIResult GetDishTypes<T>(T param) where T : Request<DefaultRequest>
        {
            List<object> datas = new List<object>();
            try
            {
                // Types are joined to their series on trimmed series numbers; a type without
                // series gets seriesno "ser" and an empty series name.
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(@"select trim(a.ch_typeno) as typeno, a.vch_typename as typename, trim(coalesce(a.ch_seriesno, '')) as seriesno, b.vch_seriesname as seriesname
                    from selrofen_bt_dish_type a left join selrofen_bt_dish_series b on trim(b.ch_seriesno) = trim(a.ch_seriesno) order by a.ch_typeno", CommandType.Text);
                foreach (DataRow row in dt.Rows)
                {
                    datas.Add(new
                    {
                        TypeNo = row["typeno"].ToString(),
                        Type = row["typename"].ToString().Trim(),
                        seriesno = "ser" + row["seriesno"].ToString(),
                        seriesname = row["seriesname"].ToString().Trim()
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载菜品类别", ex);
                return new APIResult() { State = false, Code = "DishTypes", Msg = ex.Message };
            }
            return new APIResult() { State = true, Code = "DishTypes", Data = datas };
        }

        /// <summary>
        /// 就餐方式: 门店库中没有就餐方式的表, 为空
        /// </summary>
        public APIResult GetEatWays<T>(T param) where T : Request<DefaultRequest>
        {
            return new APIResult() { State = true, Code = "EatWays", Data = new List<object>() };
        }

        /// <summary>
        /// 共享餐台的方
        /// </summary>
        public APIResult GetShareTableWayInfo<T>(T param) where T : Request<DefaultRequest>
        {
            try
            {
                // Table ways from the table service, passed into Data unchanged.
                return new APIResult() { State = true, Code = "TableWay", Data = _tableService.GetAllTableWay() };
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载共享餐台方", ex);
                return new APIResult() { State = false, Code = "TableWay", Msg = ex.Message };
            }
        }

        // 门店的餐台、菜品表没有记录修改时间的列, 增量下载即全部下载
        public APIResult GetTableTypeIncrement<T>(T param) where T : Request<DefaultRequest>
        {
            return GetTableType(param);
        }

        public APIResult GetTablesIncrement<T>(T param) where T : Request<DefaultRequest>
        {
            return GetTables(param);
        }

        public APIResult GetDishTypeIncrement<T>(T param) where T : Request<DefaultRequest>
        {
            return GetDishTypes(param);
        }

        public APIResult GetDishesIncrement<T>(T param) where T : Request<DefaultRequest>
        {
            // Shares GetDishs' paging and per-device cache, so an increment request must also
            // start at page 1.
            return GetDishs(param);
        }

        /// <summary>
        /// 获取对象属性值
        /// </summary>
        /// <param name="info"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public object GetPropertyValue(object info, string field)
        {
            // Null info gives null; otherwise the first public property whose name matches field
            // case-insensitively is read.
            if (info == null) return null;
            Type t = info.GetType();
            IEnumerable<System.Reflection.PropertyInfo> property = from pi in t.GetProperties() where pi.Name.ToLower() == field.ToLower() select pi;
            // First throws when no property matches, which inside the material paging filter fails
            // the request.
            return property.First().GetValue(info, null);
        }

        /// <summary>
        /// 下载原料数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult GetMaterialSeries<T>(T param) where T : Request<DefaultRequest>
        {
            // fData holds series and is sent as bigtype, bigType holds types and is sent as
            // smalltype, and smallType holds materials and dishes and is sent as materials.
            List<object> fData = new List<object>();
            List<object> bigType = new List<object>();
            List<object> smallType = new List<object>();
            var materialService = ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IMaterialService>(ClientConfig.Current.ServerAddress);

            // rownum numbers the materials and then the dishes in one sequence from 1.
            int rownum = 1, startIndex = 1, endIndex = 1;
            try
            {
                if (param.PageIndex != 1)
                {
                    #region 分页查询
                    // With 50 rows per page, page 2 covers IntOrder 51 to 100.
                    startIndex = (param.PageIndex - 1) * rowsCountM + 1;
                    endIndex = param.PageIndex * rowsCountM;
                    string pageState = "MaterialSeries";
                    if (endIndex < rowsTotalM)
                    {
                        pageState = "notend";
                    }
                    // IntOrder is read by reflection from each anonymous row, twice per row, and
                    // pageMaterial is shared by all devices.
                    smallType = pageMaterial.Where(a => Convert.ToInt32(GetPropertyValue(a, "IntOrder")) >= startIndex && Convert.ToInt32(GetPropertyValue(a, "IntOrder")) <= endIndex).ToList();
                    #endregion
                    // Later pages send empty series and type lists; only page 1 carries them.
                    return new APIResult { State = true, Code = pageState, Data = new { bigtype = fData, smalltype = bigType, materials = smallType } };
                }

                var allMatSeries = materialService.GetMaterialSeries();

                var allMatModel = materialService.QueryMaterial("", "", "", Client.Common.ClientConfig.Current.BranchNo, false, "", "", "", true);

                // Series and type numbers actually used by some material, trimmed and
                // de-duplicated, decide which series and types are sent.
                var seriesNos = allMatModel.Select(l => l.MaterialSeriesNo.Trim()).Distinct();
                var typeNos = allMatModel.Select(l => l.MaterialTypeNo.Trim()).Distinct();
                // Root series, with an empty ParentNo, are always kept; other series only when a
                // material belongs to them.
                var materilSeriesList = allMatSeries.Where(s => s.ParentNo == "" || seriesNos.Contains(s.No.Trim())).ToList();

                foreach (var s in materilSeriesList)
                {
                    // A series whose name contains "所有类别" is not sent itself, but its child types
                    // are still collected.
                    if (!s.Name.Contains("所有类别"))
                    {
                        fData.Add(new
                        {
                            stype = "1",
                            seriesno = s.No,
                            seriesname = s.Name
                        });
                    }
                    // Child types of the current series are kept only when some material uses that
                    // type.
                    var matTypeS = allMatSeries.Where(p => !string.IsNullOrWhiteSpace(p.ParentNo) && p.ParentNo == s.No && typeNos.Contains(p.No.Trim())).ToList();

                    foreach (var m in matTypeS)
                    {
                        bigType.Add(new
                        {
                            stype = "1",
                            superior = m.ParentNo,
                            seriesno = m.No,
                            seriesname = m.Name
                        });
                    }
                }


                // Branch delivery prices become the order price, and the date-range min and max
                // prices fill MaxPrice1 and MinPrice1.
                var tmpbranchsupplys = materialService.GetBranchDeliveryPrice(Client.Common.ClientConfig.Current.BranchNo);//原料配送价
                var materialprice1 = materialService.GetMaterialPrice1();//找到价格对应日期最大和最小值

                string transMaterialNos = "";

                foreach (var p in allMatModel)
                {
                    if (p.TransFlag == "Y")
                    {
                        // Quoted, comma-separated list of material numbers with the trans flag
                        // "Y", single quotes doubled, for the purchase-price lookup.
                        transMaterialNos += "'" + (p.MaterialNo ?? "").Replace("'", "''") + "',";
                    }
                }

                transMaterialNos = transMaterialNos.TrimEnd(',');

                var dtpochasepurprice = new DataTable();

                string stockPriceState = materialService.GetStockPriceState();
                // Purchase prices are fetched only when the stock price state is "1" and at least
                // one material has the trans flag.
                if (stockPriceState == "1" && !string.IsNullOrWhiteSpace(transMaterialNos))
                {
                    dtpochasepurprice = materialService.GetPurPricePart(transMaterialNos, Client.Common.ClientConfig.Current.BranchNo);
                }

                foreach (var j in allMatModel)
                {
                    if (materialprice1 != null && materialprice1.Count > 0)  //原料最大最小价格
                    {
                        // The max and min prices are matched on the trimmed material number and
                        // written onto the material model itself.
                        var materialpricenew = materialprice1.FirstOrDefault(t => t.MaterialNo.Equals(j.MaterialNo.Trim()));
                        if (materialpricenew != null)
                        {
                            j.MaxPrice1 = materialpricenew.MaxPrice1;
                            j.MinPrice1 = materialpricenew.MinPrice1;
                        }
                    }

                    // Stays 0 when no delivery price exists for the material.
                    decimal fPrice = 0.0000M;
                    //分店供应链
                    if (tmpbranchsupplys != null && tmpbranchsupplys.Count > 0)
                    {
                        var tmpbranchsupply = tmpbranchsupplys.Where(a => a.MaterialNo == j.MaterialNo).FirstOrDefault();//分店配送价
                        if (tmpbranchsupply != null)
                        {
                            fPrice = Convert.ToDecimal(tmpbranchsupply.Price);//配送状态下的下单价格
                        }
                    }

                    // Falls back to 0 when the material has no price, and is replaced by the
                    // purchase price for trans-flagged materials that have one.
                    decimal fPrice2 = j.Price == null ? 0 : j.Price.Value;//第二价格
                    if (j.TransFlag == "Y" && dtpochasepurprice != null && dtpochasepurprice.Rows != null && dtpochasepurprice.Rows.Count > 0)//联锁状态采购价
                    {
                        // DataTable.Select takes the first row whose materialno equals the
                        // material number, quoted as a filter literal.
                        DataRow dr = dtpochasepurprice.Select("materialno='" + j.MaterialNo + "'").FirstOrDefault();

                        if (dr != null)
                        {
                            fPrice2 = Convert.ToDecimal(dr["price"]);
                        }
                    }

                    // costprice uses format ",##0.00", so 1234.5 is sent as "1,234.50" with the
                    // current culture's separators.
                    smallType.Add(new
                    {
                        stype = "1",	                  //类别：1原料	2菜品
                        superior = j.MaterialSeriesNo,	  //上级类别	
                        seriesno = j.MaterialTypeNo,	  //类别号	
                        maxprice = j.MaxPrice1,	          //最高价	
                        miniprice = j.MinPrice1,	      //最低价	
                        materialno = j.MaterialNo,	      //原料编码	
                        materialname = j.MaterialName,	  //原料名称	
                        materialunit = j.MaterialUnitName,//原料单位	
                        unitno = j.MaterialUnitNo,	      //单位编号	
                        sendrate = j.SendRate,	          //换算比率
                        sendratename = j.DistributionUnitName,//配送单位	
                        supplyname = j.DistributionUnitNo,	  //配送单位编号
                        stockremark = j.Stock,//估清			
                        unitnos = j.MaterialSalesUnitNo,
                        costprice = j.CostPrice.ToString(",##0.00"),//成本价格
                        allcount = 0,//原料本身估清备注
                        stockqty = j.StockQty,//库存
                        stockprice = fPrice,//配送状态下的下单价格
                        buyprice = fPrice2,
                        translateflag = j.TransFlag,
                        spec = j.Spec,
                        IntOrder = rownum
                    });
                    rownum++;
                }

                #region 查询菜品
                //2:菜品
                var tmpDishSeries = ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDishService>();
                // Dishes for the current branch follow the materials under stype "2", using the
                // same series and type scheme.
                var dish = tmpDishSeries.QueryDish("", "", "", ClientConfig.Current.BranchNo);
                var dish_seriesNos = dish.Select(l => l.ChSeriesno.Trim()).Distinct();
                var dish_typeNos = dish.Select(l => l.ChTypeno.Trim()).Distinct();
                var dishSeries = tmpDishSeries.NewGetDishSeries();
                // Root dish series are always kept, others only when a dish belongs to them.
                var dishSeriesList = dishSeries.Where(s => s.ParentNo == "" || dish_seriesNos.Contains(s.ChSeriesno.Trim())).ToList();
                foreach (var s in dishSeriesList)
                {
                    if (!s.VchSeriesname.Contains("所有类别"))
                    {
                        fData.Add(new
                        {
                            stype = "2",
                            seriesno = s.ChSeriesno,
                            seriesname = s.VchSeriesname
                        });
                    }
                    // Child series are kept when their series number appears among the dishes'
                    // type numbers.
                    var dishTypeS = dishSeries.Where(p => !string.IsNullOrWhiteSpace(p.ParentNo) && p.ParentNo == s.ChSeriesno && dish_typeNos.Contains(p.ChSeriesno.Trim())).ToList();
                    foreach (var m in dishTypeS)
                    {
                        bigType.Add(new
                        {
                            stype = "2",
                            superior = m.ParentNo,
                            seriesno = m.ChSeriesno,
                            seriesname = m.VchSeriesname
                        });
                    }
                }
                // Numbering continues from the last material, so dishes follow materials in page
                // order.
                foreach (var j in dish)
                {
                    smallType.Add(new
                    {
                        stype = "2",	//类别：1原料	2菜品
                        superior = j.ChSeriesno,	//上级类别	
                        seriesno = j.ChTypeno,	//类别号
                        materialno = j.ChDishno,	//菜品编码	
                        materialname = j.VchDishname,
                        materialunit = j.UnitName,	//菜品单位	
                        unitno = j.ChUnitno,	//单位编号
                        sendrate = j.IntSpecRate,	//换算比率
                        costprice = j.NumPrice1.ToString(",##0.00"),//价格
                        allcount = 0,
                        stockqty = 0,//库存
                        translateflag = 'N',
                        IntOrder = rownum
                    });
                    rownum++;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载原料数据", ex);
                return new APIResult { State = false, Code = "MaterialSeries", Msg = ex.Message };
            }

            // This runs only when the list was built without error, replacing the cached page
            // source.
            pageMaterial = smallType;
            // As with dishes, rowsTotalM equals the last IntOrder.
            rowsTotalM = --rownum;
            // The page size is read after the list is built, from the same ini key and default of
            // 50 used for dishes.
            rowsCountM = Convert.ToInt32(IniFileHelper.GetLocalSysParam("para", "rowsCount", "50", System.Windows.Forms.Application.StartupPath + @"\Data\HidePara.ini"));

            #region 分页查询
            // With 130 rows and 50 per page, page 3 covers 101 to 150, and since 150 is not below
            // 130 the Code stays "MaterialSeries".
            startIndex = (param.PageIndex - 1) * rowsCountM + 1;
            endIndex = param.PageIndex * rowsCountM;
            string state = "MaterialSeries";
            if (endIndex < rowsTotalM)
            {
                state = "notend";
            }
            smallType = pageMaterial.Where(a => Convert.ToInt32(GetPropertyValue(a, "IntOrder")) >= startIndex && Convert.ToInt32(GetPropertyValue(a, "IntOrder")) <= endIndex).ToList();
            #endregion

            bigTypeM = fData;
            smallTypeM = bigType;
            return new APIResult { State = true, Code = state, Data = new { bigtype = fData, smalltype = bigType, materials = smallType } };
        }

        /// <summary>
        /// Always reports success with no Data, whatever the request.
        /// </summary>
        public APIResult GetPermission<T>(T param) where T : Request<DefaultRequest>
        {
            APIResult result = new APIResult { State = true, Msg = "操作成功", Code = "GetPermission" };
            return result;

        }

        #region 私有函数

        /// <summary>
        /// 字节数组转有符号整数数组
        /// </summary>
        /// <param name="instr">字节数组</param>
        /// <returns>返回有符号整数数组</returns>
        int[] HexStringToByteArray(byte[] instr)
        {
            // Maps each byte to the signed range -128 to 127: 0x7F stays 127, 0x80 becomes -128
            // and 0xFF becomes -1.
            int[] t = new int[instr.Length];

            for (int i = 0; i < instr.Length; i++)
            {
                int k_16 = (int)Convert.ToInt32(instr[i]);
                if (k_16 >= 0x80)
                {
                    k_16 = k_16 - 256;
                }
                t[i] = k_16;
            }
            return t;
        }

        /// <summary>
        /// 获取菜品类型列表
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        private List<ItemType> GetItemType(string uuid = "")
        {
            try
            {
                // status is fixed at "Y", so the device-assignment check below always runs.
                string status = "Y";
                // Single quotes in the device id are doubled before it is placed in SQL, and null
                // becomes empty.
                string safeUuid = (uuid ?? "").Replace("'", "''");
                var dish = new List<ItemType>();
                if (status.ToUpper() == "Y")
                {

                    int m = status == "Y" ? 1 : 0;
                    // m is forced to 0, so the series query always reads selrofen_bt_dish_series and
                    // the t_ipad_dish_series branch is never taken.
                    m = 0;
                    // Counts series assignments for this device; any assignment switches to the
                    // device-specific series list.
                    object result = _dbHelper.ExecuteQueryAsSingle(string.Format("select count(1) from t_ipad_down_detail where iPadUid ='{0}'", safeUuid), CommandType.Text);

                    if (Convert.ToInt32(result) > 0)
                    {
                        string sql = string.Empty;
                        if (m == 0)
                        {
                            // Device branch: only series assigned to the device, plus every type
                            // with a dish not stopped. The UNION has no ORDER BY, so row order is
                            // whatever the database returns.
                            sql = string.Format(@"select 
                                                 a.ch_seriesno as type_no, 
                                                 a.vch_seriesname  as type_name,'2' ch_type,'' as seriesno,'' as seriesname
		                                        from selrofen_bt_dish_series a
		                                        join t_ipad_down_detail b on
		                                        b.iPadUid ='{0}'
		                                        and b.ch_seriesno = a.ch_seriesno
		                                      
                                                UNION
                                                SELECT  ch_typeno type_no 
                                                                    ,vch_typename type_name
                                                                    ,'1' ch_type,ch_seriesno as seriesno,
                                                                    (select vch_seriesname  From selrofen_bt_dish_series where ch_seriesno=selrofen_bt_dish_type.ch_seriesno limit 1)  as seriesname
                                                            FROM    selrofen_bt_dish_type where ch_typeno in(select distinct ch_typeno From selrofen_bt_dish where ch_stopflag<>'Y')
                                               ", safeUuid);
                        }
                        else
                        {
                            sql = string.Format(@"select a.ch_seriesno as type_no, 
                                                  a.vch_seriesname as type_name,'2' ch_type,'' as seriesno,'' as seriesname
                                                  from t_ipad_dish_series a
                                                  join t_ipad_down_detail b on 
                                                  b.iPadUid = '{0}' 
                                                  and b.ch_seriesno = a.ch_seriesno
                                                 
                                                 UNION
                                                SELECT  ch_typeno type_no 
                                                                    ,vch_typename type_name
                                                                    ,'1' ch_type,ch_seriesno as seriesno,
                                                                    (select vch_seriesname  From selrofen_bt_dish_series where ch_seriesno=selrofen_bt_dish_type.ch_seriesno limit 1)  as seriesname
                                                            FROM    selrofen_bt_dish_type where ch_typeno in(select distinct ch_typeno From selrofen_bt_dish where ch_stopflag<>'Y')", safeUuid);
                        }
                        dish = GetDataSource<List<ItemType>>(sql);
                    }
                    else
                    {
                        // No assignment: every type and series with a dish not stopped, series
                        // first because ch_type sorts descending, then by type number.
                        dish = GetDataSource<List<ItemType>>(
                             @" SELECT  ch_typeno type_no 
                                                                    ,vch_typename type_name
                                                                    ,'1' ch_type,ch_seriesno as seriesno,
                                                                    (select vch_seriesname  From selrofen_bt_dish_series where ch_seriesno=selrofen_bt_dish_type.ch_seriesno limit 1)  as seriesname
                                                                    FROM    selrofen_bt_dish_type where ch_typeno in(select distinct ch_typeno From selrofen_bt_dish where ch_stopflag<>'Y')
                                                                    UNION 
                                                                    SELECT  ch_seriesno type_no 
                                                                            ,vch_seriesname type_name
                                                                            ,'2' ch_type,'' as seriesno,'' as seriesname
                                                                    
                                                                    FROM    selrofen_bt_dish_series where ch_seriesno in(select distinct ch_seriesno From selrofen_bt_dish where ch_stopflag<>'Y')
                                                                    order by ch_type desc, type_no asc ");
                    }

                }
                else
                {
                    dish = GetDataSource<List<ItemType>>(@" SELECT  ch_typeno type_no 
                                                                    ,vch_typename type_name
                                                                    ,'1' ch_type,ch_seriesno as seriesno,
                                                                    (select vch_seriesname  From selrofen_bt_dish_series where ch_seriesno=selrofen_bt_dish_type.ch_seriesno limit 1)  as seriesname
                                                            FROM    selrofen_bt_dish_type where ch_typeno in(select distinct ch_typeno From selrofen_bt_dish where ch_stopflag<>'Y')
                                                            UNION 
                                                            SELECT  ch_seriesno type_no 
                                                                    ,vch_seriesname type_name
                                                                    ,'2' ch_type,'' as seriesno,'' as seriesname
      
                                                            FROM    selrofen_bt_dish_series where ch_seriesno in(select distinct ch_seriesno From selrofen_bt_dish where ch_stopflag<>'Y')
                                                            order by ch_type desc, type_no asc ");
                }
                return dish;
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("下载菜品数据", ex);
                // Null signals failure to GetDishs, which then builds no series or type nodes.
                return null;
            }


        }

        /// <summary>
        /// 获取菜品
        /// </summary>
        /// <returns></returns>
        private List<ItemInfo> GetLocalDishList()
        {
            // Default query with specs: each dish's base row (isdefault 1) plus one row per extra
            // spec from selrofen_bt_dish_spec (isdefault 0) whose spec differs from the base. Both
            // parts keep only dishes not stopped and listed in t_hq_dish_download for that spec,
            // and inner joins drop dishes lacking a type, series or unit.
            string qrySql = @"SELECT  RTRIM(a.ch_dishno) item_no ,a.vch_spell,
                a.vch_dishname as item_name,
                a.ch_typeno as typeno,
                b.vch_typename as typename,
                c.vch_unitname as item_unit,
                a.vch_spec as item_spec,
                a.num_price1 as item_price,
                a.num_m_price1 as item_m_price,
                a.num_price1 as item_oldprice,
                1 as istangshi,
                1 as isdefault,
                CASE WHEN COALESCE(f.ch_dishno, '') != ''
                     THEN 'true'
                     else 'false'
                END AS dish_tj,
                ser.ch_seriesno as seriesno,
                ser.vch_seriesname as seriesname,
                case when COALESCE(a.num_outprice,0)>0 then a.num_outprice else a.num_price1 end  as outprice,
                case when pc.ch_dishno is null then 0 else pc.num_num end as num_packnum,
                case when pc.ch_dishno is null then 0.00 else pc.num_cost end as num_packprice,
                a.ch_time1,
                a.ch_time2, a.ch_suitflag,a.ch_electscale,a.ch_curflag
        FROM    selrofen_bt_dish a
                INNER JOIN t_hq_dish_download G ON a.ch_dishno = G.ch_dishno 
                                               AND COALESCE(a.vch_spec, '') = COALESCE(G.vch_spec, '') 
                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                inner join selrofen_bt_dish_series ser on ser.ch_seriesno=b.ch_seriesno
                INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                LEFT JOIN selrofen_bt_dish_self f ON trim(f.ch_dishno) = trim(a.ch_dishno) and f.vch_spec = a.vch_spec
                left join selrofen_bt_dish_packaged_cost pc on trim(a.ch_dishno) = trim(pc.ch_dishno)
        WHERE   {0} a.ch_stopflag = 'N' --AND a.ch_curflag = 'N'
        UNION
        SELECT  RTRIM(a.ch_dishno) item_no,a.vch_spell,
                a.vch_dishname item_name,
                a.ch_typeno typeno,
                b.vch_typename typename,
                c.vch_unitname item_unit,
                d.vch_spec item_spec,
                d.num_price1 item_price,
                d.num_m_price1 item_m_price,
                d.num_price1 item_oldprice,
                1 istangshi,
                0 isdefault,
                CASE WHEN COALESCE(f.ch_dishno, '') != ''
                     THEN 'true'
                     else 'false'
                END AS dish_tj,
                ser.ch_seriesno as seriesno,
                ser.vch_seriesname as seriesname,
                case when COALESCE(d.num_outprice,0)>0 then d.num_outprice else d.num_price1 end  as outprice,
                case when pc.ch_dishno is null then 0 else pc.num_num end as num_packnum,
                case when pc.ch_dishno is null then 0.00 else pc.num_cost end as num_packprice,
                a.ch_time1,
                a.ch_time2,
                a.ch_suitflag,a.ch_electscale,a.ch_curflag
        FROM    selrofen_bt_dish a
                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                inner join selrofen_bt_dish_series ser on ser.ch_seriesno=b.ch_seriesno
                INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                INNER JOIN selrofen_bt_dish_spec d ON trim(d.ch_dishno) = trim(a.ch_dishno)
                INNER JOIN t_hq_dish_download G  ON d.ch_dishno = G.ch_dishno
                                                AND COALESCE(d.vch_spec, '') = COALESCE(G.vch_spec, '') 
                LEFT  JOIN selrofen_bt_dish_self f ON trim(f.ch_dishno) = trim(d.ch_dishno) and f.vch_spec = d.vch_spec
                left join selrofen_bt_dish_packaged_cost pc on trim(a.ch_dishno) = trim(pc.ch_dishno)
        WHERE   {0} a.ch_stopflag = 'N' and d.vch_spec!=a.vch_spec 
                --AND a.ch_curflag = 'N'  
                ";

            // Without specs shown, one row per v_bt_dish entry is read instead, all marked
            // default.
            if (!MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsShowDishSpec)
            {
                qrySql = @"SELECT  RTRIM(a.ch_dishno) item_no ,a.vch_spell,
                a.vch_dishname as item_name,
                a.ch_typeno as typeno,
                b.vch_typename as typename,
                c.vch_unitname as item_unit,
                a.vch_spec as item_spec,
                a.num_price1 as item_price,
                a.num_m_price1 as item_m_price,
                a.num_price1 as item_oldprice,
                1 as istangshi,
                1 as isdefault,
                CASE WHEN COALESCE(f.ch_dishno, '') != ''
                     THEN 'true'
                     else 'false'
                END AS dish_tj,
                ser.ch_seriesno as seriesno,
                ser.vch_seriesname as seriesname,
                case when COALESCE(a.num_outprice,0)>0 then a.num_outprice else a.num_price1 end  as outprice,
                case when pc.ch_dishno is null then 0 else pc.num_num end as num_packnum,
                case when pc.ch_dishno is null then 0.00 else pc.num_cost end as num_packprice,
                a.ch_time1,
                a.ch_time2, a.ch_suitflag,a.ch_electscale,a.ch_curflag
        FROM    v_bt_dish a
                INNER JOIN t_hq_dish_download G ON a.ch_dishno = G.ch_dishno 
                                               AND COALESCE(a.vch_spec, '') = COALESCE(G.vch_spec, '') 
                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                inner join selrofen_bt_dish_series ser on ser.ch_seriesno=b.ch_seriesno
                INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                LEFT JOIN selrofen_bt_dish_self f ON trim(f.ch_dishno) = trim(a.ch_dishno) and f.vch_spec = a.vch_spec
                left join selrofen_bt_dish_packaged_cost pc on trim(a.ch_dishno) = trim(pc.ch_dishno)
        WHERE   {0} a.ch_stopflag = 'N'
                --AND a.ch_curflag = 'N'";
            }

            #region 查询菜品
            var config = new EVMETOR.Client.Common.SetModels.ScaleSetting();
            config = ClientConfig.Current.GetLocalSetting(config.LocalSettingName) as EVMETOR.Client.Common.SetModels.ScaleSetting;
            // The {0} placeholder receives a single space, so the WHERE clause begins with the
            // stop-flag test.
            qrySql = string.Format(qrySql, " ");
            #endregion

            // GetDataSource gives an empty list on query failure, so the Plus loops below run over
            // nothing.
            List<ItemInfo> dishList = GetDataSource<List<ItemInfo>>(qrySql);
            try
            {
                #region 计算Plus会员折扣价格
                // No Plus member reference means no Plus prices are set.
                var curPlusMemberType = CommonService.GetPMReference();
                if (curPlusMemberType != null)
                {
                    // 固定折扣FixedDiscount
                    if (curPlusMemberType.preferentialType == "1")
                    {
                        dishList.ForEach(item =>
                        {
                            // Fixed discount is a percentage: price 30 with FixedDiscount 88 gives
                            // a Plus price of 26.4, and the takeaway price uses outprice the same
                            // way.
                            item.plus_price = item.item_price * (decimal)curPlusMemberType.FixedDiscount / 100;
                            item.plus_wmprice = item.outprice * (decimal)curPlusMemberType.FixedDiscount / 100;
                        });
                    }
                    // 有方案折扣
                    else if (curPlusMemberType.preferentialType == "2")
                    {
                        var PMDisProject = CommonService.GetPMDisProject(curPlusMemberType.MarketingNO);
                        if (PMDisProject != null)
                        {
                            dishList.ForEach(item =>
                            {
                                // Discount per dish type, matched on the trimmed type number;
                                // dishes of types without an entry keep no Plus price.
                                var currModel = PMDisProject.Where(s => s.DishTypeNO.Equals(item.typeno.Trim())).FirstOrDefault();
                                if (currModel != null)
                                {
                                    item.plus_price = item.item_price * (decimal)currModel.Discount / 100;
                                    item.plus_wmprice = item.outprice * (decimal)currModel.Discount / 100;
                                }
                            });
                        }
                    }
                    // 菜品特价
                    else if (curPlusMemberType.preferentialType == "3")
                    {
                        var PMSpeProject = CommonService.GetPMSpeProject(curPlusMemberType.MarketingNO);
                        if (PMSpeProject != null)
                        {
                            dishList.ForEach(item =>
                            {
                                // Special price per dish and trimmed spec; the same price serves
                                // both dine-in and takeaway.
                                var currModel = PMSpeProject.Where(s => s.DishNO.Trim().Equals(item.item_no.Trim())).Where(s => (s.Spec ?? "").Trim().Equals((item.item_spec ?? "").Trim())).FirstOrDefault();
                                if (currModel != null)
                                {
                                    item.plus_price = currModel.SpecialPrice;
                                    item.plus_wmprice = currModel.SpecialPrice;
                                }
                            });
                        }

                    }
                }

                #endregion
                return dishList;
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog("获取PLUS参考价发生异常：" + ex.ToString(), null);
                // Any failure while pricing discards the whole list, and callers then treat dishes
                // as unavailable.
                return null;
            }
        }

        /// <summary>
        /// 获取特价菜品
        /// </summary>
        /// <returns></returns>
        private List<ItemSpecialPrice> GetItemSpecialPrice()
        {
            // Specials with no member type, state 'N' and an end on or after the time written one
            // day back; GetDataSource replaces ISNULL with COALESCE before the query runs. Day,
            // weekday and time-of-day checks happen in GetDishs.
            string sql = string.Format(@"SELECT  RTRIM(ch_dishno) ItemNo ,
                vch_spec Spec ,
                num_price1 Price ,
                num_price2 WMPrice ,--外卖特价
                dt_begin DBegin ,
                dt_end DEnd ,
                dt_starttime SBegin ,
                dt_endtime SEnd ,
                ch_sun Sun ,
                ch_mon Mon ,
                ch_tues Tue ,
                ch_wed Wed ,
                ch_thurs Thu ,
                ch_friday Fri ,
                ch_sat Sat,
				dt_operdate OperDate
                FROM    selrofen_bt_dish_special
                WHERE ISNULL(ch_m_typeno,'') = '' AND dt_end>= '{0}' and ch_state='N' -- and  ch_type=1", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd hh:mm:ss"));

            List<ItemSpecialPrice> dishList = GetDataSource<List<ItemSpecialPrice>>(sql);

            return dishList;
        }

        /// <summary>
        /// 获取菜品做法及加料
        /// </summary>
        /// <returns></returns>
        private List<ItemOperationMethod> GetItemOperationMethod()
        {
            // Cooking methods (做法, ch_type '0', multi-select when the memo type's ch_multiselect
            // is 'Y') and add-ons (加料, ch_type '1', always multi-select) for dishes not stopped
            // with ch_curflag 'N', ordered by dish number.
            string sql = string.Format(@"   SELECT  *
                                            FROM    ( SELECT    TRIM(a.ch_dishno) item_no ,
                                                                a.vch_dishname item_name ,
                                                                a.ch_typeno ch_typeno ,
                                                                b.vch_typename ch_typename ,
                                                                c.ch_memono ch_memono ,
                                                                TRIM(c.vch_memo) vch_memo ,
                                                                c.num_price num_price ,
                                                                --a.ch_dishtype ch_type ,
                                                                '0' ch_type,
                                                                d.ch_qtyflag qtyflag ,
                                                                e.ch_typeno ch_memotypeno ,
                                                                e.vch_typename ch_memotypename ,
                                                                CASE WHEN COALESCE(e.ch_multiselect, 'N') = 'Y' THEN 1
                                                                        ELSE 0
                                                                END AS multiflag
                                                        FROM      selrofen_bt_dish a
                                                                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                                INNER JOIN selrofen_cp_dish_memo c ON c.ch_dishno = a.ch_dishno
                                                                INNER JOIN selrofen_cp_memo d ON d.ch_no = c.ch_memono
                                                                INNER JOIN selrofen_cp_memo_type e ON e.ch_typeno = d.ch_typeno
                                                        WHERE     --a.ch_electscale = 'N' AND 
                                                                a.ch_stopflag = 'N'
                                                                AND a.ch_curflag = 'N'
                                                                AND c.ch_type = '做法'
                                                        UNION ALL
                                                        SELECT  TRIM(a.ch_dishno) item_no ,
                                                                a.vch_dishname item_name ,
                                                                a.ch_typeno ch_typeno ,
                                                                b.vch_typename ch_typename ,
                                                                c.ch_memono ch_memono ,
                                                                TRIM(c.vch_memo) vch_memo ,
                                                                c.num_price num_price ,
                                                                --a.ch_dishtype ch_type ,
                                                                '1' ch_type,
                                                                d.ch_qtyflag qtyflag ,
                                                                e.ch_typeno ch_memotypeno ,
                                                                e.vch_typename ch_memotypename ,
                                                                1 multiflag
                                                        FROM    selrofen_bt_dish a
                                                                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                                INNER JOIN selrofen_cp_dish_memo c ON c.ch_dishno = a.ch_dishno
                                                                INNER JOIN selrofen_cp_material d ON d.ch_no = c.ch_memono
                                                                INNER JOIN selrofen_cp_material_type e ON e.ch_typeno = d.ch_typeno
                                                        WHERE     --a.ch_electscale = 'N' AND 
                                                                a.ch_stopflag = 'N'
                                                                AND a.ch_curflag = 'N'
                                                                AND c.ch_type = '加料'
                                                    ) P
                                            ORDER BY P.item_no     ");

            List<ItemOperationMethod> dishList = GetDataSource<List<ItemOperationMethod>>(sql);

            return dishList;
        }

        /// <summary>
        /// Combines promotion masters and details into DishPromotionModel rows and keeps only those
        /// active now. With details present, one row per detail joined to its master by SheetNo;
        /// without details, one row per master.
        /// </summary>
        private List<DishPromotionModel> GetPromotion()
        {
            List<DishPromotionModel> resultProductList = new List<DishPromotionModel>();
            try
            {
                var productMasterList = GetItemPromotionMaster();

                var productDetailList = GetItemPromotionDetail();

                // A second, separate dish load used only for each sub-dish's list price; it
                // repeats the Plus pricing.
                var loaclDishList = GetLocalDishList();

                if (productDetailList != null)
                {
                    if (productDetailList.Count > 0)
                    {
                        productDetailList.ForEach(detialModel =>
                        {
                            // A sub-dish is matched on trimmed number and trimmed spec; without a
                            // match OPrice stays unset.
                            var dish = loaclDishList.FirstOrDefault(o => o.item_no.Trim() == detialModel.ItemNo.Trim() && (string.IsNullOrEmpty(o.item_spec) ? "" : o.item_spec.Trim()) == (string.IsNullOrEmpty(detialModel.ItemSpec) ? "" : detialModel.ItemSpec.Trim()));
                            DishPromotionModel tempPromotion = new DishPromotionModel();
                            tempPromotion.SubDishNo = detialModel.ItemNo;
                            tempPromotion.SubDishName = detialModel.ItemName;//菜品名称
                            tempPromotion.SubDishSpec = detialModel.ItemSpec; //菜品规格
                            tempPromotion.SubDishNum = detialModel.Num_Num;//菜品数量
                            if (dish != null) tempPromotion.OPrice = dish.item_price; //菜品A原价

                            //获取DishPromotion
                            var master = productMasterList.FirstOrDefault(o => o.SheetNo == detialModel.SheetNo);
                            // A detail with no master of the same SheetNo is dropped.
                            if (master != null)
                            {
                                tempPromotion.SheetNo = master.SheetNo;
                                tempPromotion.DishNo = master.ItemNo;
                                tempPromotion.Spec = master.ItemSpec;
                                // The date part comes from DBegin and the time part from SBegin,
                                // so a run of 1st to 3rd at 11:00 to 14:00 begins 1st 11:00 and
                                // ends 3rd 14:00.
                                tempPromotion.BeginTime = Convert.ToDateTime(Convert.ToDateTime(master.DBegin).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(master.SBegin).ToString("HH:mm"));
                                tempPromotion.EndTime = Convert.ToDateTime(Convert.ToDateTime(master.DEnd).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(master.SEnd).ToString("HH:mm"));
                                tempPromotion.NumBase = master.NumBase;
                                tempPromotion.PriceAdd = master.NumAmt;
                                tempPromotion.PromotionType = master.PrompotionType;
                                tempPromotion.Fri = master.Fri;
                                tempPromotion.Mon = master.Mon;
                                tempPromotion.Sat = master.Sat;
                                tempPromotion.Sun = master.Sun;
                                tempPromotion.Thu = master.Thu;
                                tempPromotion.Tue = master.Tue;
                                tempPromotion.Wed = master.Wed;

                                resultProductList.Add(tempPromotion);
                            }
                        });
                    }
                    else if (productMasterList != null)
                    {
                        productMasterList.ForEach(master =>
                        {
                            DishPromotionModel tempModel = new DishPromotionModel()
                            {

                                SheetNo = master.SheetNo,
                                DishNo = master.ItemNo,
                                Spec = master.ItemSpec,
                                BeginTime = Convert.ToDateTime(Convert.ToDateTime(master.DBegin).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(master.SBegin).ToString("HH:mm")),
                                EndTime = Convert.ToDateTime(Convert.ToDateTime(master.DEnd).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(master.SEnd).ToString("HH:mm")),
                                NumBase = master.NumBase,
                                PriceAdd = master.NumAmt,
                                PromotionType = master.PrompotionType,
                                Fri = master.Fri,
                                Mon = master.Mon,
                                Sat = master.Sat,
                                Sun = master.Sun,
                                Thu = master.Thu,
                                Tue = master.Tue,
                                Wed = master.Wed
                            };
                            resultProductList.Add(tempModel);
                        });
                    }
                }
                else if (productMasterList != null)
                {
                    productMasterList.ForEach(master =>
                    {
                        DishPromotionModel tempModel = new DishPromotionModel()
                        {

                            SheetNo = master.SheetNo,
                            DishNo = master.ItemNo,
                            Spec = master.ItemSpec,
                            BeginTime = Convert.ToDateTime(Convert.ToDateTime(master.DBegin).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(master.SBegin).ToString("HH:mm")),
                            EndTime = Convert.ToDateTime(Convert.ToDateTime(master.DEnd).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(master.SEnd).ToString("HH:mm")),
                            NumBase = master.NumBase,
                            PriceAdd = master.NumAmt,
                            PromotionType = master.PrompotionType,
                            Fri = master.Fri,
                            Mon = master.Mon,
                            Sat = master.Sat,
                            Sun = master.Sun,
                            Thu = master.Thu,
                            Tue = master.Tue,
                            Wed = master.Wed
                        };
                        resultProductList.Add(tempModel);
                    });
                }

                // Each row is marked available only if today lies within its dates, its weekday
                // flag is "Y" and now is inside its daily time window.
                resultProductList.ForEach(item =>
                {

                    string week = String.Empty;
                    bool available = true;

                    //Startdate <= currentDate <= Enddate
                    DateTime today = System.Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    // Dates are compared without times and inclusive of both ends.
                    if (!(today.CompareTo(System.Convert.ToDateTime(item.BeginTime.ToString("yyyy-MM-dd"))) >= 0 && today.CompareTo(System.Convert.ToDateTime(item.EndTime.ToString("yyyy-MM-dd"))) <= 0))
                    {
                        available = false;
                    }

                    switch ((int)DateTime.Now.DayOfWeek)
                    {
                        case 0:
                            week = item.Sun;
                            break;
                        case 1:
                            week = item.Mon;
                            break;
                        case 2:
                            week = item.Tue;
                            break;
                        case 3:
                            week = item.Wed;
                            break;
                        case 4:
                            week = item.Thu;
                            break;
                        case 5:
                            week = item.Fri;
                            break;
                        default:
                            week = item.Sat;
                            break;
                    }

                    if (week != "Y")
                    {
                        available = false;
                    }

                    // The daily window uses only the time parts of BeginTime and EndTime.
                    if (!CompareTimeSpan(item.BeginTime.ToString("HH:mm"), item.EndTime.ToString("HH:mm")))
                    {
                        available = false;
                    }

                    if (available)
                    {
                        item.Available = true;
                    }

                });
                resultProductList = resultProductList.Where(o => o.Available).ToList();


            }
            catch (Exception e)
            {
                // On an exception the list is returned as far as it was built, without the
                // availability filter.
                Logger.WriteMobileShopLog("获取赠送方案", e);
            }

            return resultProductList;
        }

        private List<ItemPromotionMaster> GetItemPromotionMaster()
        {
            // Exchange promotions come from approved, not stopped master rows with NumBase 1 and
            // type 2. Gift rules with num_base of at least 1 come from selrofen_bt_dish_present
            // with type 1, their SheetNo being the first 16 characters of the flow id as text,
            // which GetItemPromotionDetail derives the same way.
            string sql = @"SELECT RTRIM(ch_sheetno) SheetNo ,
                           RTRIM(ch_dishno) ItemNo,
                           vch_spec ItemSpec ,
                           num_amt NumAmt,
                           dt_begin DBegin ,
                           dt_end DEnd,
                           ch_state State ,
                           vch_audit Auditor,
                           dt_audit AuditDate ,
                           vch_operid OperatorId,
                           dt_operdate OperateDate ,
                           ch_stop StopFlag,
                           ch_trans Trans ,
                           dt_begintime SBegin,
                           dt_endtime SEnd ,
                           ch_sun Sun,
                           ch_mon Mon ,
                           ch_tues Tue,
                           ch_wed Wed ,
                           ch_thurs Thu,
                           ch_friday Fri ,
                           ch_sat Sat,
                            1 as NumBase,
                           2 PrompotionType
                  FROM  t_bt_dish_promotion_master where ch_state='Y' and  ch_stop='N'
                           UNION

                           SELECT substr(CAST (int_flowID AS varchar), 1,16) SheetNo ,
                           RTRIM(ch_dishno) ItemNo ,
                           vch_spec ItemSpec ,
                           0 NumAmt ,
                           dt_begin DBegin ,
                           dt_end DEnd ,
                           'Y' State ,
                           '' Auditor ,
                           now() AuditDate ,
                           vch_operid OperatorId ,
                           dt_operdate OperateDate ,
                           'N' StopFlag ,
                           'Y' Trans ,
                           dt_begintime SBegin ,
                           dt_endtime SEnd ,
                           ch_sun Sun ,
                           ch_mon Mon ,
                           ch_tues Tue ,
                           ch_wed Wed ,
                           ch_thurs Thu ,
                           ch_friday Fri ,
                           ch_sat Sat ,
                           cast(num_base as int) as NumBase,
                           1 PrompotionType
                           FROM  selrofen_bt_dish_present
                           WHERE   num_base >= 1 and ch_state='N' ";

            List<ItemPromotionMaster> dishList = GetDataSource<List<ItemPromotionMaster>>(sql);
            return dishList;
        }

        private List<ItemPromotionDetail> GetItemPromotionDetail()
        {
            // Details from promotion detail rows, from the gift dish of each gift rule, and from
            // extra gift dishes in cyhq_bt_dish_present_details, each named from v_bt_dish and
            // matched on spec with missing specs read as empty. IFNULL is replaced by COALESCE in
            // GetDataSource.
            string sql = string.Format(@"SELECT  RTRIM(ch_sheetno) SheetNo ,
                                         a.int_id IntId ,
                                         RTRIM(a.ch_dishno) ItemNo ,
                                         a.vch_spec ItemSpec ,
                                         a.num_num Num_Num ,
                                         b.vch_dishname ItemName
                                         FROM  t_bt_dish_promotion_detail a
                                         INNER JOIN v_bt_dish b ON a.ch_dishno = b.ch_dishno
                                         AND IFNULL(a.vch_spec, '') = IFNULL(b.vch_spec,'')
                                         where b.ch_stopflag='N'
                                         UNION
                                         SELECT  substr(CAST (int_flowID AS varchar),1,16) SheetNo ,
                                         1 IntId ,
                                         a.ch_presentno ItemNo ,
                                         a.vch_pre_spec ItemSpec ,
                                         a.num_num Num_Num ,
                                         b.vch_dishname ItemName
                                         FROM  selrofen_bt_dish_present a
                                         INNER JOIN v_bt_dish b ON a.ch_presentno = b.ch_dishno
                                         AND IFNULL(a.vch_pre_spec, '') = IFNULL(b.vch_spec,'')
                                         WHERE   a.num_base >= 1 and ch_state='N'
                                         UNION
                                         SELECT  substr(CAST (a.int_flowID AS varchar),1,16) SheetNo ,
                                         1 IntId ,
                                         a.ch_dishno ItemNo ,
                                         a.vch_spec ItemSpec ,
                                         a.num_qty Num_Num ,
                                         c.vch_dishname ItemName
                                         FROM   cyhq_bt_dish_present_details a
                                         INNER  JOIN selrofen_bt_dish_present b ON a.int_flowid = b.int_flowID
                                         INNER JOIN v_bt_dish c ON trim( a.ch_dishno) = trim( c.ch_dishno)
                                         AND IFNULL(a.vch_spec, '') = IFNULL(c.vch_spec,'')
                                         WHERE   b.num_base >= 1 and b.ch_state='N' and  c.ch_stopflag='N'");

            List<ItemPromotionDetail> dishList = GetDataSource<List<ItemPromotionDetail>>(sql);

            return dishList;
        }

        /// <summary>
        /// Loads every component row of active set meals, one per dish and spec inside a suit item,
        /// with its default flag and added price; GetSuits groups them.
        /// </summary>
        public List<ItemInfo> GetItemSuit()
        {
            // The inner query lists base dishes and their spec variants not stopped; these join
            // suit rows on right-trimmed dish number and spec, and only suits whose own dish has
            // ch_suitflag 'Y' are kept.
            string sql = string.Format(@"SELECT RTRIM(a.item_no) AS item_no ,
                                                a.item_name ,
                                                a.typeno ,
                                                a.typename ,
                                                a.item_unit ,
                                                a.item_spec ,
                                                a.item_price ,
                                                a.item_m_price ,
                                                a.item_oldprice ,
                                                RTRIM(b.ch_suitno) suitno ,
                                                b.int_suititem ,
                                                b.num_num ,
                                                a.istangshi ,
                                                CASE b.ch_default WHEN 'Y' THEN 1
                                                     ELSE 0
                                                END as isdefault ,
                                                b.num_price_add priceadd ,
                                                a.seriesno ,
                                                a.seriesname ,
                                                a.outprice ,
                                                CASE WHEN pc.ch_dishno IS NULL THEN 0
                                                     ELSE pc.num_num
                                                END AS num_packnum ,
                                                CASE WHEN pc.ch_dishno IS NULL THEN 0.00
                                                     ELSE pc.num_cost
                                                END AS num_packprice,
                                                a.ch_time1,
				                                a.ch_time2
                                        FROM    ( SELECT    a.ch_dishno item_no ,
                                                            a.vch_dishname item_name ,
                                                            a.ch_typeno typeno ,
                                                            b.vch_typename typename ,
                                                            c.vch_unitname item_unit ,
                                                            a.vch_spec item_spec ,
                                                            a.num_price1 item_price ,
                                                            a.num_m_price1 item_m_price ,
                                                            a.num_price1 item_oldprice ,
                                                            1 istangshi ,
                                                            1 isdefault ,
                                                            ser.ch_seriesno AS seriesno ,
                                                            ser.vch_seriesname AS seriesname ,
                                                            CASE WHEN COALESCE(a.num_outprice, 0) > 0
                                                                 THEN a.num_outprice
                                                                 ELSE a.num_price1
                                                            END AS outprice,
                                                            a.ch_time1,
								                            a.ch_time2
                                                  FROM      selrofen_bt_dish a
                                                            INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                            INNER JOIN selrofen_bt_dish_series ser ON ser.ch_seriesno = b.ch_seriesno
                                                            INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                                            where a.ch_stopflag<>'Y'
                                                  UNION
                                                  SELECT    RTRIM(a.ch_dishno) item_no ,
                                                            a.vch_dishname item_name ,
                                                            a.ch_typeno typeno ,
                                                            b.vch_typename typename ,
                                                            c.vch_unitname item_unit ,
                                                            d.vch_spec item_spec ,
                                                            d.num_price1 item_price ,
                                                            d.num_m_price1 item_m_price ,
                                                            d.num_price1 item_oldprice ,
                                                            1 istangshi ,
                                                            0 isdefault ,
                                                            ser.ch_seriesno AS seriesno ,
                                                            ser.vch_seriesname AS seriesname ,
                                                            CASE WHEN COALESCE(d.num_outprice, 0) > 0
                                                                 THEN d.num_outprice
                                                                 ELSE d.num_price1
                                                            END AS outprice,
                                                            a.ch_time1,
								                            a.ch_time2
                                                  FROM      selrofen_bt_dish a
                                                            INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                            INNER JOIN selrofen_bt_dish_series ser ON ser.ch_seriesno = b.ch_seriesno
                                                            INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                                            INNER JOIN selrofen_bt_dish_spec d ON d.ch_dishno = a.ch_dishno
                                                            where a.ch_stopflag<>'Y'
                                                ) a
                                                INNER JOIN selrofen_bt_dish_suit b ON rtrim(a.item_no) = rtrim(b.ch_dishno) AND COALESCE(rtrim(a.item_spec), '') = COALESCE(rtrim(b.vch_spec),'')
                                                                                 
                                                LEFT JOIN selrofen_bt_dish_packaged_cost pc ON trim(b.ch_dishno) = trim(pc.ch_dishno)
                                                INNER JOIN selrofen_bt_dish_suititem c ON b.ch_suitno = c.ch_suitno
                                                                                      AND b.int_suititem = c.int_suititem
                                                LEFT JOIN selrofen_bt_dish bd ON bd.ch_dishno = b.ch_suitno
                                        WHERE   bd.ch_suitflag = 'Y';");

            List<ItemInfo> dishList = GetDataSource<List<ItemInfo>>(sql);

            // Missing serving times default to today from 00:00 to 23:59.
            dishList.ForEach(item =>
            {
                item.ch_time1 = item.ch_time1 == null ? Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00") : item.ch_time1.GetValueOrDefault();
                item.ch_time2 = item.ch_time2 == null ? Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:00") : item.ch_time2.GetValueOrDefault();
            });

            return dishList;
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <typeparam name="T">返回结果类型</typeparam>
        /// <param name="sql">sql语句</param>
        /// <returns>指定类型对应的结果</returns>
        private T GetDataSource<T>(string sql)
        {
            try
            {
                // Queries may be written with ISNULL or IFNULL; both are rewritten to COALESCE
                // before running.
                sql = sql.Replace("ISNULL", "COALESCE").Replace("IFNULL", "COALESCE");
                var result = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                if (result != null)
                {
                    // The DataTable goes through JSON into T, so column names or aliases must
                    // match the target property names, which Json.NET compares without regard to
                    // case.
                    var str = JsonConvert.SerializeObject(result);
                    return JsonConvert.DeserializeObject<T>(str);
                }
                // A null table or any failure gives a new, empty T, so list callers never receive
                // null from here.
                return Activator.CreateInstance<T>();
            }
            catch (Exception ex)
            {
                PGLogger.Error(ex.Message);

                Logger.WriteMobileShopLog("移动商店数据下载", ex);
                return Activator.CreateInstance<T>();
            }

        }

        /// <summary>
        /// True only when now lies strictly between the two times of day: for 11:00 to 14:00 it is
        /// false at exactly 11:00, and a window crossing midnight such as 22:00 to 02:00 is never
        /// true.
        /// </summary>
        protected bool CompareTimeSpan(string _strWorkingDayAM, string _strWorkingDayPM)
        {
            TimeSpan workingdayam = DateTime.Parse(_strWorkingDayAM).TimeOfDay;
            TimeSpan workingdaypm = DateTime.Parse(_strWorkingDayPM).TimeOfDay;
            TimeSpan now = DateTime.Now.TimeOfDay;

            if (now > workingdayam && now < workingdaypm)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 转换时间
        /// </summary>
        /// <param name="duration"></param>
        /// <returns></returns>
        private string ConvertIntToTime(DateTime duration)
        {
            TimeSpan span = DateTime.Now.Subtract(duration);
            // Whole days are folded into hours: 1 day, 2 hours and 5 minutes since duration gives
            // "26:5", with minutes not zero-padded.
            int hours = span.Days * 24 + span.Hours;
            return hours.ToString() + ":" + span.Minutes.ToString();
        }

        #endregion

    }
}
