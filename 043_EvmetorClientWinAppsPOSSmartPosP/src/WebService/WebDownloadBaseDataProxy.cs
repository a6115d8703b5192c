/*
 * Collects the base data a POS client downloads: tables, table areas, queue types, dishes,
 * categories, recommendations, sell-off plans, promotions, extra charges, meal periods, kitchen
 * print schemes and marketers. Each list is wrapped in an SQLResult. Dish, category,
 * recommendation and promotion lists are read from static lists cached in SystemParmProxy. Most
 * other lists are queried through proxies or DAOs and filtered by the logged-in operator's tenant
 * id. The incremental variants take a revision and add a "revision greater than" filter, so only
 * rows changed after it are returned. Exceptions are logged through GLog and not rethrown. The
 * meal-period methods share GetMealTimeList, which expands a time span into half-hour slots.
 */
using Newtonsoft.Json;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System.Data.Common;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public class WebDownloadBaseDataProxy : WebBaseMobileShopProxy
    {

        /// <summary>
        /// Nothing runs here beyond the field initializers in the public module region, which
        /// create a fresh set of proxies and a MealTimeModel for each instance.
        /// </summary>
        public WebDownloadBaseDataProxy()
        {

        }


        #region 桌台名称信息

        /// <summary>
        /// 获取table基础数据
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<DeskData>> GetAllTables(
            long? revision = null)//便于增量获取
        {
            SQLResult<List<DeskData>> qr = new SQLResult<List<DeskData>>();
            try
            {
                // Timetype is the current meal period: GetMealTimeTypeByNow returns a string that
                // is parsed as an int and cast to TimeType. A non-numeric value makes int.Parse
                // throw, which the catch below handles.
                var fld = new DeskQuery()
                    {
                        TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                        Action = "GetAlltable",
                        IsAttachOrder = "1",//加载订单信息
                        IsAttachSubcrible = "1",//加载预定信息
                        OnlyAttachMainOrder = true,
                        Timetype =(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.TimeType) int.Parse(mealTimeModel.GetMealTimeTypeByNow("", true))
                    };
                // A null revision loads every table. For revision 120 the filter becomes "
                // a.revision>120 ", so only tables changed after revision 120 come back.
                if (revision != null)
                    fld.Where = string.Format(" a.revision>{0} ", revision);
                qr = this.m_deskProxy.Select(fld);
                // When the proxy reports an error, the caller gets null instead of the result. An
                // exception caught below still returns the result object, with the exception
                // text in ErrMessage.
                if (!string.IsNullOrEmpty(qr.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("GetTables:[{0}]", qr.ErrMessage));
                    return null;
                }

            }
            catch(Exception e)
            {
                // At this point qr is either the empty result created above or whatever the proxy
                // returned before the failure.
                GLog.Instance.WriteLog(string.Format("GetTables:[{0}]", e.Message));
                qr.ErrMessage = e.Message;
            }
            return qr;
        }


        #endregion

        #region 桌台区位信息


        /// <summary>
        /// 获取桌台区位
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<DeskAreaData>> GetAllTableAreas(
          long? revision = null)//便于增量获取
        {
            SQLResult<List<DeskAreaData>> result = new SQLResult<List<DeskAreaData>>();
            try
            {
                var fld = new DeskAreaQuery()
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                };
                // Same incremental rule as the tables: a null revision loads every area.
                if (revision != null)
                    fld.Where = string.Format(" a.revision>{0} ", revision);
                // A new DeskAreaProxy is created on each call instead of using a shared instance.
                result = new DeskAreaProxy().Select(fld);
            }
            catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetTables:[{0}]", e.Message));
                result.ErrMessage = e.Message;
            }
            return result;
        }
        #endregion

        #region 排号类型

        /// <summary>
        /// 排号类型
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<QueueType>> GetPaihaoTypes()
        {
            SQLResult<List<QueueType>> sQLResult = new SQLResult<List<QueueType>>();
            try
            {
                // Queue types come straight from the local QueueDao with no tenant filter, and its
                // result is returned unchanged. sQLResult is only returned when that call throws.
                return new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Lotto.QueueDao().GetTableAllType();
            }
            catch (Exception exception)
            {
                GLog.Instance.WriteLog(string.Format("GetTables:[{0}]", exception.Message));
                sQLResult.ErrMessage = exception.Message;
            }
            return sQLResult;
        }
        #endregion

        #region 本地菜品数据读取
        /// <summary>
        /// 获取菜品数据列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<ItemData>> GetLocalDishList()
        {
            var qr = new SQLResult<List<ItemData>>();
            try
            {
                // This reads the list cached in SystemParmProxy, not the database, and returns a
                // new list sorted by SortNo. A null cache throws, and the caller then gets a
                // result with no Data and the exception text in ErrMessage.
                qr.Data = SystemParmProxy.itemDataList.OrderBy(f => f.SortNo).ToList(); //获取缓存方式

            }
            catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetLocalDishList:[{0}]", e.Message));
                qr.ErrMessage = e.Message;
            }

            return qr;
        }
        #endregion

        #region 本地菜品增量数据读取
        /// <summary>
        /// 获取菜品数据增量列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<ItemData>> GetIncrementDishList(long revision)
        {
            var qr = new SQLResult<List<ItemData>>();
            try
            {
                // Where keeps rows whose CategoryId is not 0 and whose revision is above the
                // argument. For revision 500 it reads " a.CategoryId !=0 and a.revision>500".
                // Child items and properties are attached. Ordering by SortNo and then Id keeps
                // dishes with equal SortNo in a fixed order.
                var fld = new ItemQuery
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    CategoryId = -1,
                    IsAttachChildItem = "1",  //加载设置子菜
                    IsAttachProperty = "1",//加载设置属性
                    Isvisiable = false,
                    OrderBy = "a.SortNo,a.Id ",
                    Where = string.Format(" a.CategoryId !=0 and a.revision>{0}", revision)
                };
                var ibackProxy = new ItemProxy();
                qr = ibackProxy.Select(fld);

            }
            catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetIncrementDishList:[{0}]", e.Message));
                qr.ErrMessage = e.Message;
            }
            return qr;
        }
        #endregion
        #region 本地推荐数据读取
        /// <summary>
        /// 获取菜品推荐值列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<ItemRecommendData>> GetLocalRecommendList()
        {
            var qr = new SQLResult<List<ItemRecommendData>>();
            try
            {
                // Data holds the cached list itself, unsorted, so changes to it show in the cache.
                // Errors are only logged, and ErrMessage stays unset.
                qr.Data = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.itemRecommendDataList; //获取缓存方式
            }
            catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetLocalRecommendList:[{0}]", e.Message));
            }

            return qr;
        }
        #endregion

        #region 本地沽清方案数据读取
        /// <summary>
        /// 获取沽清方案列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>> GetLocalSellOff()
        {
            SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>> qr = new SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffData>>();
            try
            {
                // Sell-off plans are queried on every call for the current tenant instead of being
                // read from a cache.
                var db = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff.SellOffProxy();
                var fld = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff.SellOffQuery { TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
                qr = db.Select(fld);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetLocalDishList:[{0}]", e.Message));
                qr.ErrMessage = e.Message;
            }
            return qr;
        }
        #endregion

        /// <summary>
        /// 获取促销政策
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion.RegularData>> GetLocalPromotion()
        {
            SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion.RegularData>>  qr = new SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion.RegularData>>();
            try
            {
                // As with recommendations, the cached promotion list is handed out by reference,
                // and a failure sets no ErrMessage.
                qr.Data = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.regularDataList;
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetLocalPromotion:[{0}]", e.Message));
            }

            return qr;
        }

        /// <summary>
        /// 获取菜品所有大类,小类
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<CategoryData>> GetLocalCategory()
        {
            SQLResult<List<CategoryData>> qr = new SQLResult<List<CategoryData>>();
            try
            {
                // Returns a new list sorted by SortNo. A null cache throws, so Data stays unset
                // and ErrMessage carries the exception text.
                qr.Data = SystemParmProxy.itemCategoryDataList.OrderBy(f => f.SortNo).ToList();
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetLocalPromotion:[{0}]", e.Message));
                qr.ErrMessage = e.Message;
            }

            return qr;
        }

        /// <summary>
        /// 获取菜品增量大类 小类
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<CategoryData>> GetIncrementCategory(long revision)
        {
            SQLResult<List<CategoryData>> qr = new SQLResult<List<CategoryData>>();
            try
            {
                // A category is returned if it changed after the revision, or if any row in subds
                // with that category id changed after it. For revision 30 both placeholders become
                // 30, so a category also counts as changed when only its subds rows changed.
                var fld = new CategoryQuery
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    ParentId = -1,
                    OrderBy = " a.SortNo,a.Id ",
                    Where = string.Format("(a.revision>{0} or a.id in (select categoryid from subds s where s.revision>{1}))", revision, revision)
                };
                CategoryProxy proxy = new CategoryProxy();

                qr = proxy.Select(fld);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetIncrementCategory:[{0}]", e.Message));
                qr.ErrMessage = e.Message;
            }
            return qr;
        }

        /// <summary>
        /// 获取额外费用输入本地内容
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<PremiumData>> GetLocalPremium()
        {
            SQLResult<List<PremiumData>> qr = new SQLResult<List<PremiumData>>();
            try
            {
                // Extra charges are read through the local PremiumDao, filtered by the current
                // tenant.
                var db = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Premium.PremiumDao();
                var fld = new PremiumQuery { TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
                qr = db.Select(fld);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetLocalPremium:[{0}]", e.Message));
                qr.ErrMessage = e.Message;
            }

            return qr;
        }


        /// <summary>
        /// 获取所有排号桌台类型
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.TableQueue.TableQueueData>> GetAllPaihaoTypes()
        {
            SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.TableQueue.TableQueueData>> result = new SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.TableQueue.TableQueueData>>();
            try
            {
                return result;
            }
            catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("GetLocalRecommendData:[{0}]", e.Message));
            }
            return result;
        }


        /// <summary>
        /// 获取全部餐段信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<IpadShibieData>> GetAllShiBie()
        {
            // Builds a flat list with one entry for each pair of meal type and time slot. A meal
            // type spanning 11:00-12:00 adds three entries with times 11:00, 11:30 and 12:00, and
            // each entry repeats the type's code and name.
            Microsoft.Common.SQLResult<List<IpadShibieData>> result = new Microsoft.Common.SQLResult<List<IpadShibieData>>();
            List<IpadShibieData> shibieList = new List<IpadShibieData>();
            MealTimeModel mealTimeModel = new MealTimeModel();
            foreach (var x in mealTimeModel.MealTypeList)
            {
                GetMealTimeList(x.Value).ForEach(delegate(string y)
                {
                    shibieList.Add(new IpadShibieData
                    {
                        code = x.Value,
                        name = x.Text,
                        time = y
                    });
                });
            }
            result.Data = shibieList;
            return result;
        }

        /// <summary>
        /// 获取餐段信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<Object>> GetShiBie()
        {
            // Builds one anonymous object per meal type that carries its whole slot list. The
            // property names code, name and time are the names a JSON serializer writes.
            Microsoft.Common.SQLResult<List<Object>> result = new Microsoft.Common.SQLResult<List<Object>>();
            List<Object> list = new List<Object>();
           
            var model = new MealTimeModel();
            foreach (var x in model.MealTypeList)
            {
                var timeList = GetMealTimeList(x.Value);
                list.Add(new
                { code = x.Value.ToString(),
                    name = x.Text,
                     time = timeList
                 });
            }
           
            result.Data = list;
            return result;
        }

        /// <summary>
        /// 获取餐段信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<ShiBie>> GetShiBieNew()
        {
            // Same grouping as GetShiBie, but typed as ShiBie, with the slot list in timeArry.
            Microsoft.Common.SQLResult<List<ShiBie>> result = new Microsoft.Common.SQLResult<List<ShiBie>>();
            List<ShiBie> list = new List<ShiBie>();

            var model = new MealTimeModel();
            foreach (var x in model.MealTypeList)
            {
                var timeList = GetMealTimeList(x.Value);
                list.Add(new ShiBie
                {
                    code = x.Value.ToString(),
                    name = x.Text,
                    timeArry = timeList
                });
            }

            result.Data = list;
            return result;
        }
      

        /// <summary>
        /// 获取餐段列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetMealTimeList(string timeType)
        {
            // The span string is split on '-' into a start and an end, and each side is parsed as
            // a time of day. A timeType that is not numeric makes int.Parse throw, and this method
            // does not catch it.
            string span = new MealTimeModel().GetMealTimeSpan(int.Parse(timeType.ToString()));
            List<string> list = new List<string>();
            TimeSpan timeSpan = DateTime.Parse(span.Split(new char[]
			{
				'-'
			})[0]).TimeOfDay;
            TimeSpan timeSpan2 = DateTime.Parse(span.Split(new char[]
			{
				'-'
			})[1]).TimeOfDay;
            // Step between slots: 30 minutes.
            TimeSpan t = DateTime.Parse("00:30").TimeOfDay;
            // Trace for "11:00-12:15": 11:00 and 11:30 are added. The step to 12:00 still fits, so
            // 12:00 is added, but 12:30 would pass 12:15 and the loop breaks. The end is then
            // appended, giving [11:00, 11:30, 12:00, 12:15]. If the start is not before the end,
            // for example 22:00-02:00, the loop never runs and only the end time is returned.
            while (timeSpan < timeSpan2)
            {
                // In this TimeSpan format the colon must be escaped, and hh prints the hours
                // component with two digits.
                list.Add(timeSpan.ToString("hh\\:mm"));
                if (timeSpan.Add(t) <= timeSpan2)
                {
                    timeSpan = timeSpan.Add(t);
                }
                else
                {
                    break;
                }
            }
            // The end time is appended in every case, so the last slot is the end even when it is
            // not on a half-hour step from the start. For 11:00-12:00 the loop stops at 12:00
            // without adding it, and this line adds it once.
            list.Add(timeSpan2.ToString("hh\\:mm"));
            return list;
        }

        #region 获取厨打方案
        /// <summary>
        /// 获取厨打方案
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<Object>> GetPrintProject()
        {
            var json = new SQLResult<List<Object>>();
            var cardList = new List<Object>();
            // The placeholder entry comes first, so the scheme list is never empty. The scheme
            // entries take their ids from KitPrintSchemeNo.
            cardList.Add(new { id = "99", text = "-请选择-" });

            var all = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy().GetKitchenPrintSchemes();
            // A null or empty scheme list leaves only the placeholder.
            if (all != null && all.Any())
            {
                cardList.AddRange(all.Select(c => new { id = c.KitPrintSchemeNo, text = c.KitPrintSchemeName }).ToList());
            }
            json.Data = cardList;
            // The whole result, placeholder included, is serialized to JSON and written to the
            // operation log.
            GLog.Instance.WriteLog("获取厨打方案:" + JsonConvert.SerializeObject(json), GLogEnum.OptLog);
            return json;
        }
        #endregion

        #region 获取营销员
        /// <summary>
        /// 获取营销员
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<Object>> GetSubMarketerList()
        {
            var json = new SQLResult<List<Object>>();
            var cardList = new List<Object>();
            // Placeholder with id "0" first. Marketer ids are converted to strings so that every
            // entry has the same id type as the placeholder.
            cardList.Add(new { id = "0", text = "-请选择-" });

            var all = m_memberProxy.GetMarketingOper();
            if (all != null && all.Any())
            {
                cardList.AddRange(all.Select(c => new { id = c.Id.ToString(), text = c.Name }).ToList());
            }
            json.Data = cardList;
            GLog.Instance.WriteLog("获取营销员信息:" + JsonConvert.SerializeObject(json), GLogEnum.OptLog);
            return json;
        }
        #endregion

        #region 公共模块
        /// <summary>
        /// These fields are created with each instance. mealTimeModel supplies the current meal
        /// period in GetAllTables, and m_memberProxy supplies the marketers in GetSubMarketerList.
        /// </summary>
        private readonly Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item.ItemProxy m_itemProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item.ItemProxy();
        private readonly Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff.SellOffProxy m_sellOffProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff.SellOffProxy();
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy m_memberProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy();
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub.MealTimeModel mealTimeModel = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub.MealTimeModel();
        #region 获取RF充值/任务密码
        public string GetRfRwPass()
        {
           // The value is read by key from the user data held by CloudUtil and returned without
           // any check.
           return CloudUtil.GetUserData("RFRWPASS");
        }
        #endregion
        #endregion
    }
}
