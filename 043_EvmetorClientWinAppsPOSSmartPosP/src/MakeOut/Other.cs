/*
 * Holds three helpers for the dish output screen. MakeOutSort orders output records by waiting
 * time and, under the custom priority, groups them by add-dish, urge and timeout flags. PrintProxy
 * only works when a system parameter allows it. It puts copied batches on a static queue and
 * starts one endless background task, which splits each batch by bill number and prints each bill
 * through MakeOutPrintTemplate. SettingProxy passes save and load calls for settings to a new
 * SettingDao.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MakeOut.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut
{

    public class MakeOutSort
    {
        /// <summary>
        /// 出品数据排序
        /// </summary>
        /// <returns></returns>
        public static List<BaseOutData> SortMakeOutData(MakeOutSetData makeOutSetData, List<BaseOutData> dishOutDataList)
        {
            //默认排序——排队时间
            dishOutDataList = dishOutDataList.OrderByDescending(x => x.UseTime).ToList();

            // OrderByDescending is a stable sort, so each bucket below keeps the
            // longest-waiting-first order.
            if (makeOutSetData.SortPriority == MakeOutSortPriority.Custom)
            {
                var dishAddList = new List<BaseOutData>(); //加菜菜品
                var dishUrgeList = new List<BaseOutData>(); //催单菜品
                var dishTimeoutUrgeList = new List<BaseOutData>(); //催单菜品、超时菜品
                var dishTimeoutAddList = new List<BaseOutData>(); //加菜菜品、超时菜品
                var dishTimeoutList = new List<BaseOutData>(); //超时菜品
                var dishActiveList = new List<BaseOutData>(); //正常菜品

                foreach (var item in dishOutDataList)
                {
                    // The add-dish flag wins over urge, so a dish that is added, urged and timed
                    // out goes into dishTimeoutAddList.
                    if (item.IsAddVegetables && !item.IsTimeOut)
                    {
                        dishAddList.Add(item);
                    }
                    else if (item.IsAddVegetables)
                    {
                        dishTimeoutAddList.Add(item);
                    }
                    else if (item.IsTimeOut && item.IsUrge)
                    {
                        dishTimeoutUrgeList.Add(item);
                    }
                    else if (item.IsUrge)
                    {
                        dishUrgeList.Add(item);
                    }
                    else if (item.IsTimeOut)
                    {
                        dishTimeoutList.Add(item);
                    }
                    else
                    {
                        dishActiveList.Add(item);
                    }
                }

                // Bucket order: added, then added and timed out, then urged and timed out, then
                // urged only, then timed out only, then the rest.
                var result = new List<BaseOutData>();
                result.AddRange(dishAddList);
                result.AddRange(dishTimeoutAddList);
                result.AddRange(dishTimeoutUrgeList);
                result.AddRange(dishUrgeList);
                result.AddRange(dishTimeoutList);
                result.AddRange(dishActiveList);
                return result;
            }

            // Any other priority returns only the UseTime ordering.
            return dishOutDataList;
        }
    }

    public class PrintProxy
    {
        /// <summary>
        /// The static queue is shared by all PrintProxy instances and is drained by the single
        /// background loop.
        /// </summary>
        public static ConcurrentQueue<List<BaseOutData>> PrintDataQueue = new ConcurrentQueue<List<BaseOutData>>();
        private static GLog _gLog = GLog.Instance;
        /// <summary>
        /// The flag is set once and never cleared, so at most one print loop runs in each process.
        /// </summary>
        private static bool _isOpenPrint = false;
        private readonly MakeOutPrintTemplate _template;
        public PrintProxy()
        {
            // Building a PrintProxy needs the login data to be set, because the template is
            // created from its tenant and branch ids.
            var tenantId = (int)SysEnvironment.LoginData.OperatorData.TenantId;
            var branchId = (int)SysEnvironment.LoginData.OperatorData.BranchId;
            _template = new MakeOutPrintTemplate(tenantId, branchId);
        }

        private void OpenPrint()
        {
            _isOpenPrint = true;
            // The loop captures the instance that started it, so every print uses that instance's
            // template, whichever instance queued the batch.
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    try
                    {
                        // One batch is handled per pass, and its items are split by BillNo so each
                        // bill prints as its own document.
                        if (PrintDataQueue.Count > 0 && PrintDataQueue.TryDequeue(out List<BaseOutData> makeOutData))
                        {
                            var dic = new Dictionary<string, List<BaseOutData>>();

                            foreach (var item in makeOutData)
                            {
                                var billNo = ((DishOutData)item).BillNo;
                                if (dic.Keys.Contains(billNo))
                                {
                                    dic[billNo].Add(item);
                                }
                                else
                                {
                                    dic.Add(billNo, new List<BaseOutData>() { item });
                                }
                            }

                            foreach (var item in dic)
                            {
                                // Each bill is printed under the fixed title "餐桌上菜单", and a
                                // non-empty ErrMessage is logged as Fatal.
                                var result = _template.PrintData(item.Value, "餐桌上菜单");
                                if (!string.IsNullOrWhiteSpace(result.ErrMessage))
                                {
                                    _gLog.WriteLog(result.ErrMessage, GLogEnum.Fatal);
                                }
                                //等待一秒
                                Thread.Sleep(1000);
                            }
                        }

                        //等待一秒
                        Thread.Sleep(1000);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and the loop keeps going. The batch that was being
                        // printed is already dequeued and is not queued again.
                        _gLog.WriteLog(ex?.ToString(), GLogEnum.Fatal);
                    }
                }
            });
        }

        private static object _lockHelper = new object();

        public void AddPrintData(List<BaseOutData> makeOutData)
        {
            //出品自动打印
            var isOpenMakeOutPrint = SystemParmProxy.GetValue("IS_MAKEOUT_PRINT", "N", -1L, null, null) == "Y";
            // Printing only happens when IS_MAKEOUT_PRINT is "Y", and a missing parameter counts
            // as "N".
            if (!isOpenMakeOutPrint)
            {
                return;
            }

            // The lock makes the queueing and the check-then-start of the loop atomic. OpenPrint
            // sets the flag before it returns, so two callers cannot both start a loop.
            lock (_lockHelper)
            {
                //克隆对象
                var printData = Serial.Copy(makeOutData) as List<BaseOutData>;
                // The queue receives the result of Serial.Copy, not the caller's list.
                PrintDataQueue.Enqueue(printData);
                if (!_isOpenPrint)
                {
                    OpenPrint();
                }
            }
        }
    }

    /// <summary>
    /// 第二屏幕--出品叫号设置--代理方法
    /// </summary>
    public class SettingProxy
    {
        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="entity">设置实体</param>
        /// <param name="tenantId">商家Id</param>
        /// <param name="branchId">门店Id</param>
        /// <returns></returns>
        public SQLResult<bool> SaveSetting<T>(T entity, long tenantId, long branchId)
        {
            // A new SettingDao is created for each call, and its result is returned unchanged.
            var dal = new SettingDao();
            return dal.SaveSetting<T>(entity, tenantId, branchId);
        }

        /// <summary>
        /// 获取设置数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tenantId"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public SQLResult<T> GetSetting<T>(long tenantId, long branchId)
        {
            // Reading works like saving: a fresh SettingDao is created and its SQLResult is
            // returned as is.
            var dal = new SettingDao();
            return dal.GetSetting<T>(tenantId, branchId);
        }
    }
}
