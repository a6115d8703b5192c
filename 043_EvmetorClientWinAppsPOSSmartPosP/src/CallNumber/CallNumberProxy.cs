/*
 * Keeps a process-wide list of pickup numbers for a point-of-sale. It turns eligible sale orders
 * into pickup entries through CallNumberDao, queries them by time window, changes their taken
 * status, and announces them by speech and member messages. Settings are read once in the private
 * constructor of the lazily created singleton and written back by SaveSetting. Announcements and
 * member notices go into concurrent queues, and a background task drains each queue; a
 * lock-guarded running flag keeps it to one task per queue. A third background loop polls every
 * five seconds for entries flagged for refresh and is stopped through a generation counter.
 * Subscribers learn of changes only through the three refresh events, which run on whichever
 * thread made the change.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CallNumber;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CallNumber;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CallNumber
{
    public class CallNumberProxy
    {
        #region 变量

        /// <summary>
        /// Volatile so that the unlocked null check in Instance sees a fully built object once
        /// another thread has assigned it.
        /// </summary>
        static volatile CallNumberProxy _instance;
        /// <summary>
        /// True while a RunCallNum worker is draining the call queue; it is set and cleared only
        /// under _lockHelper, so at most one worker announces at a time.
        /// </summary>
        volatile bool _isRunCallNum;
        /// <summary>
        /// Same role as _isRunCallNum, but for the take-notice queue and guarded by
        /// _lockTakeHelper.
        /// </summary>
        volatile bool _isRunTakeNotice;
        private bool isRunAutoRefreshUI = false;
        /// <summary>
        /// Set by StopAutoRefreshUI and cleared by StartAutoRefreshUI; the polling loop checks it
        /// under _autoRefreshLockHelper before each refresh.
        /// </summary>
        private bool _stopAutoRefreshUI;
        /// <summary>
        /// Each StopAutoRefreshUI call increments this. A polling loop remembers the value it
        /// started with and exits once the two differ, so an old loop cannot keep running beside a
        /// newly started one.
        /// </summary>
        private int _autoRefreshGeneration;
        /// <summary>
        /// Guards both singleton creation and the _isRunCallNum flag, so RunCallNum and Instance
        /// contend for the same lock.
        /// </summary>
        private static readonly object _lockHelper = new object();
        private static readonly object _lockTakeHelper = new object();

        private static readonly string CALLNUM_ISOPEN_STR = "IsOpenCallNum";

        private static readonly string CALLNUM_SELECT_INTERVAL_STR = "CallNumSelectInterval";

        private static readonly string History_SELECT_INTERVAL_STR = "HistorySelectInterval";

        private static readonly string CALLNUM_DELAY_STR = "CallNumDelay";

        private static readonly string CALLNUM_COUNT_STR = "CallNumCount";

        private static readonly string CALLNUM_MEALDELAY_STR = "CallNumMealTimeDelay";

        private static readonly string CALLNUM_OPENAUDIO_STR = "CallNumOpenAudio";

        private static readonly string CALLNUM_OPENSCREEN_STR = "CanllNumIsOpenScreen";

        private readonly CallNumberDao _callNumberDao = new CallNumberDao();

        /// <summary>
        /// When false, RunCallNum skips the spoken announcement but still sends the member message.
        /// </summary>
        public bool IsOpenAudio { get; set; } = true;

        /// <summary>
        /// Hours back from now that not-yet-taken entries are looked up; Select, SelectMealNum and
        /// the auto-refresh loop all pass it to AddHours.
        /// </summary>
        public int CallNumSelectInterval { get; set; } = 4;

        /// <summary>
        /// Hours back from now that already-taken (history) entries are looked up.
        /// </summary>
        public int HistorySelectInterval { get; set; } = 24;

        /// <summary>
        /// Passed unchanged to CallNumberDao.SelectByMealTime together with the history window.
        /// </summary>
        public int MealTimeDelay { get; set; } = 60;

        /// <summary>
        /// Seconds RunCallNum sleeps after each announcement (multiplied by 1000 for Thread.Sleep).
        /// </summary>
        public int CallNumDelay { get; set; } = 2;

        /// <summary>
        /// How many times CallNum queues the same entry, which is how often it is announced.
        /// </summary>
        public int CallNumCount { get; set; } = 3;

        //需要播报的取餐单
        private ConcurrentQueue<CallNumData> _callNumQueue = new ConcurrentQueue<CallNumData>();
        private ConcurrentQueue<CallNumData> _takeNoticeQueue = new ConcurrentQueue<CallNumData>();
        /// <summary>
        /// Entries keyed by CallNumData.Id whose member message went out successfully; RunCallNum
        /// checks it so each repeat of the same entry does not message the member again.
        /// </summary>
        private readonly ConcurrentDictionary<long, CallNumData> _weChatMealRecord = new ConcurrentDictionary<long, CallNumData>();
        /// <summary>
        /// Same idea for mini-program notices, keyed by Id joined with the template type number, so
        /// one entry can be notified once per template.
        /// </summary>
        private readonly ConcurrentDictionary<string, CallNumData> _wkbNoticeRecord = new ConcurrentDictionary<string, CallNumData>();
        private readonly GLog _gLog = GLog.Instance;

        private object _autoRefreshLockHelper = new object();  //异步逻辑中加锁使用
        #endregion

        /// <summary>
        /// Handlers get the query result only from SelectMealNum; every other caller raises the
        /// event with null, leaving the handler to fetch data itself.
        /// </summary>
        public delegate void RefreshUIHandle(List<CallNumData> callNumDataList = null);

        private CallNumberProxy()
        {
            // Only the exact string "Y" enables the feature; a missing key falls back to "N".
            IsOpenCallNum = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_ISOPEN_STR, "N") == "Y";
            // A failed parse leaves intervalValue at 0, and a stored "0" does the same; both keep
            // the property default. For example "abc" or "0" leaves the interval at 4 hours, while
            // "-3" is kept as is.
            int.TryParse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_SELECT_INTERVAL_STR, "4"), out var intervalValue);
            CallNumSelectInterval = intervalValue == 0 ? CallNumSelectInterval : intervalValue;

            int.TryParse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, History_SELECT_INTERVAL_STR, "24"), out var historyIntervalValue);
            HistorySelectInterval = historyIntervalValue == 0 ? HistorySelectInterval : historyIntervalValue;

            int.TryParse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_DELAY_STR, "2"), out var delayValue);
            CallNumDelay = delayValue == 0 ? CallNumDelay : delayValue;

            int.TryParse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_COUNT_STR, "3"), out var countValue);
            CallNumCount = countValue == 0 ? CallNumCount : countValue;

            int.TryParse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_MEALDELAY_STR, "60"), out var mealDelay);
            MealTimeDelay = mealDelay == 0 ? MealTimeDelay : mealDelay;

            // Audio defaults to on when the key is absent, unlike the screen and call-number
            // switches, which default to off.
            IsOpenAudio = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_OPENAUDIO_STR, "Y") == "Y";

            IsOpenScreen = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_OPENSCREEN_STR, "N") == "Y";
        }

        /// <summary>
        /// 单例实例
        /// </summary>
        public static CallNumberProxy Instance
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both saw null from each building one.
            get
            {
                if (_instance == null)
                {
                    lock (_lockHelper)
                    {
                        if (_instance == null)
                        {
                            _instance = new CallNumberProxy();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 是否开启叫号屏
        /// </summary>

        public bool IsOpenScreen { get; set; } = false;

        /// <summary>
        /// Gates InsertData and RefreshUI; neither does any work when this is false.
        /// </summary>
        public bool IsOpenCallNum { get; set; } = false;

        public event RefreshUIHandle RefreshCallForMealUIEvent;

        public event RefreshUIHandle RefreshHistoricalFetchUIEvent;

        public event RefreshUIHandle RefreshScreenUIEvent;

        /// <summary>
        /// 根据时间筛选取餐单
        /// </summary>
        /// 自动获取CallNumSelectInterval，HistorySelectInterval之类的时间
        /// <returns></returns>
        public SQLResult <List <CallNumData >> Select(TakeMealStatus takeMealStatus)
        {
            // The window's start is now minus the interval, e.g. at 12:00 with
            // CallNumSelectInterval 4 it is 08:00. Taken entries use HistorySelectInterval
            // instead.
            DateTime begintTime = DateTime.Now;
            if (takeMealStatus == TakeMealStatus.Alreadytakemeal)
            {
                begintTime = begintTime.AddHours(-HistorySelectInterval);
            }
            else
            {
                begintTime = begintTime.AddHours(-CallNumSelectInterval);
            }

            // An empty filter text is passed, so no meal-number filter applies; errors are logged
            // and still returned to the caller.
            var selectResult = _callNumberDao.Select(takeMealStatus, begintTime, "");
            if (!string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                _gLog.WriteLog("CallNumberProxy.Select：" + selectResult.ErrMessage);
            }

            return selectResult;
        }

        public SQLResult<List<CallNumData>> SelectMealNum(TakeMealStatus takeMealStatus, string mealText = "")
        {
            DateTime begintTime = DateTime.Now;
            if (takeMealStatus == TakeMealStatus.Alreadytakemeal)
            {
                begintTime = begintTime.AddHours(-HistorySelectInterval);
            }
            else
            {
                begintTime = begintTime.AddHours(-CallNumSelectInterval);
            }

            // Unlike Select, this passes the caller's text filter and hands the rows straight to
            // the matching list handler. On an error it returns before any event, so the UI keeps
            // its current rows.
            var selectResult = _callNumberDao.Select(takeMealStatus, begintTime, mealText);
            if (!string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                _gLog.WriteLog("CallNumberProxy.SelectMealNum：" + selectResult.ErrMessage);
                return selectResult;
            }

            // Pending rows go to the call-for-meal list; every other status goes to the history
            // list.
            if (takeMealStatus == TakeMealStatus.Notmealtaken)
            {
                RefreshCallForMealUIEvent?.Invoke(selectResult.Data);
            }
            else
            {
                RefreshHistoricalFetchUIEvent?.Invoke(selectResult.Data);
            }

            return selectResult;
        }

        public SQLResult<List<CallNumData>> SelectByMealTime()
        {
            // Always queries taken entries in the history window; the error branch and the normal
            // path return the same object.
            var selectResult = _callNumberDao.SelectByMealTime(TakeMealStatus.Alreadytakemeal, DateTime.Now.AddHours(-HistorySelectInterval), MealTimeDelay);
            if (!string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                _gLog.WriteLog("CallNumberProxy.SelectByMealTime：" + selectResult.ErrMessage);
                return selectResult;
            }

            return selectResult;
        }

        public SQLResult<bool> DeleteByBillNo(string billNo)
        {
            // Both list events fire only after a successful delete, so the UI is not refreshed
            // over a failure.
            var delResult = _callNumberDao.DeleteByBillNo(billNo);
            if (!string.IsNullOrEmpty(delResult.ErrMessage))
            {
                _gLog.WriteLog("CallNumberProxy.DeleteByBillNo：" + delResult.ErrMessage);
            }
            else
            {
                RefreshCallForMealUIEvent?.Invoke();
                RefreshHistoricalFetchUIEvent?.Invoke();
            }

            return delResult;
        }

        /// <summary>
        /// Returns Data false with no message when an order is simply not eligible, so callers
        /// cannot tell a skip from a failure by Data alone. When the feature is off it returns Data
        /// true along with a message.
        /// </summary>
        public SQLResult<bool> InsertData(SaleOrderData saleOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>()
            {
                Data = false
            };
            if (!IsOpenCallNum)
            {
                result.ErrMessage = "叫号功能未开启";
                result.Data = true;
                return result;
            }

            // An order with desks is rejected unless its first desk is named "Q000"; orders with
            // no desk list pass.
            if (saleOrderData.DeskList != null&& saleOrderData.DeskList.Count>0&&saleOrderData.DeskList[0].DeskName!="Q000")
            {
                result.ErrMessage = "不支持桌台模式";
                return result;
            }

            var fromType = saleOrderData.FromType;

            // An order number ending in "_1" removes the record of its base order instead of
            // inserting. For example "A100_1" gives LastIndexOf 4 and base "A100". The method then
            // returns Data false whether or not the delete worked.
            if (saleOrderData.OrderNo.EndsWith("_1"))
            {
                int stLastIndex = saleOrderData.OrderNo.LastIndexOf("_1");
                var orderid = saleOrderData.OrderNo.Substring(0, stLastIndex);
                var deleteResult = DeleteByBillNo(orderid);
                if (string.IsNullOrEmpty(deleteResult.ErrMessage))
                {
                    RefreshCallForMealUIEvent?.Invoke();
                    RefreshHistoricalFetchUIEvent?.Invoke();
                }

                return result;
            }

            // The first group of sources needs a single-type order; a source from that group with
            // another sale type fails both tests and is skipped by the final else.
            if (IsOpenCallNum && saleOrderData.SaleType == OrderType.Singleorder && (
                fromType == OrderFromType.WeChat ||
                fromType == OrderFromType.WeChatTakeAway ||
                fromType == OrderFromType.WeChatApplet ||
                fromType == OrderFromType.Memeber ||
                fromType == OrderFromType.SaleByCallScreen ||
                fromType == OrderFromType.Takeout ||
                fromType == OrderFromType.Feieryun
            ))
            {
                // An order with no card, food or take number cannot produce a pickup number, so it
                // is skipped.
                if (string.IsNullOrEmpty(saleOrderData.CardNo)
                    && string.IsNullOrEmpty(saleOrderData.FoodNo)
                    && string.IsNullOrEmpty(saleOrderData.TakeNo)
                )
                {
                    _gLog.WriteLog(result.ErrMessage, GLogEnum.Log_CallNumber);
                    return result;
                }
            }
            else if (fromType == OrderFromType.MeiTuan
            || fromType == OrderFromType.Ele
            || fromType == OrderFromType.BaiduTakeOut
            || fromType == OrderFromType.OpenOrder
            || fromType == OrderFromType.Jddj
            || fromType == OrderFromType.Meituansg
             )
            {
                if (string.IsNullOrEmpty(saleOrderData.CardNo)
                    && string.IsNullOrEmpty(saleOrderData.FoodNo)
                    && string.IsNullOrEmpty(saleOrderData.TakeNo)
                )
                {
                    _gLog.WriteLog(result.ErrMessage, GLogEnum.Log_CallNumber);
                    return result;
                }
            }
            else
            {
                return result;
            }
            
            // The pickup number starts as TakeNo; the source-specific branches below may replace
            // it with FoodNo.
            var callNumData = new CallNumData
            {
                MealNum = saleOrderData.TakeNo,
                BillNo = saleOrderData.OrderNo,
                CreateTime = DateTime.Now,
                IsDelete = "N",
                MealType = EnumRemarkAttribute.GetEnumRemark(fromType) ?? "",
                MemberId = saleOrderData.MemberId,
                TakeMealStatus = TakeMealStatus.Notmealtaken
            };

            // Delivery-style sources must use FoodNo as the pickup number. If FoodNo is missing
            // the order is skipped, and a FoodNo containing "#" is skipped unless ThirdFlowNo is
            // set.
            if (fromType == OrderFromType.WeChatTakeAway || 
                fromType == OrderFromType.MeiTuan || fromType == OrderFromType.Ele||
                fromType == OrderFromType.BaiduTakeOut||fromType==OrderFromType.OpenOrder ||
                fromType == OrderFromType.Jddj ||
                fromType == OrderFromType.Meituansg
              )
            {
                if (string.IsNullOrEmpty(saleOrderData.FoodNo))
                {
                    return result;
                }
                else
                {
                    callNumData.MealNum = saleOrderData.FoodNo;
                    if (callNumData.MealNum.Contains("#") && string.IsNullOrEmpty(saleOrderData.ThirdFlowNo))
                    {
                        return result;
                    }
                }
            }

            if (fromType == OrderFromType.Takeout)
            {
                // Prefixes FoodNo even when it is empty, so a Takeout order never fails the
                // empty-number check below. For example FoodNo "12" gives "微外卖#12", which
                // RunCallNum speaks without the "#".
                callNumData.MealNum = "微外卖#" + saleOrderData.FoodNo;
            }

            if (fromType == OrderFromType.Feieryun)
            {
                callNumData.MealNum = saleOrderData.TakeNo;
            }

            // Reached by sources whose TakeNo was empty and not replaced; the order number is
            // logged with the reason.
            if (string.IsNullOrEmpty(callNumData.MealNum))
            {
                result.ErrMessage = saleOrderData.OrderNo + "：取餐号不存在，不支持叫号";

                _gLog.WriteLog(result.ErrMessage, GLogEnum.Log_CallNumber);

                return result;
            }

            // Duplicate guard keyed by BillNo, so re-sending the same order does not create a
            // second pickup entry; a lookup error also stops the insert.
            var selectData = _callNumberDao.SelectByBillNo(callNumData.BillNo);
            if (!string.IsNullOrEmpty(selectData.ErrMessage))
            {
                result.ErrMessage = selectData.ErrMessage ?? "";
                _gLog.WriteLog(result.ErrMessage);

                return result;
            }

            if (selectData.Data != null && selectData.Data.Count > 0)
            {
                result.ErrMessage = saleOrderData.OrderNo + ":叫号已存在,不允许重复插入";
                _gLog.WriteLog(result.ErrMessage);

                return result;
            }

            // From here the DAO's result is returned as is, so Data and ErrMessage reflect the
            // insert itself.
            result = _callNumberDao.InsertData(callNumData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                result.ErrMessage = result.ErrMessage ?? "";
                return result;
            }

            // Only the pending list and the screen are refreshed, since a new entry cannot be in
            // history yet.
            RefreshCallForMealUIEvent?.Invoke();

            //叫号屏刷新
            RefreshScreenUIEvent?.Invoke();

            return result;
        }

        public SQLResult<SaleOrderData> GetDetails(string billNo)
        {
            // A fresh SaleOrderProxy is built per call; tenant and branch come from the logged-in
            // operator, so this needs a completed login.
            SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
            OfflineOrderQuery orderQuery = new OfflineOrderQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BillNo = billNo,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                Status = -1,
                NoHavSaleFlow = true
            };
             
            // Errors are logged and still returned, so callers must check ErrMessage themselves.
            var result = saleOrderProxy.SelectOfflineById(orderQuery);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                _gLog.WriteLog("CallNumberProxy.GetDetails：" + result.ErrMessage);
            }

            return result;
        }

        public void CallNum(CallNumData callNumData)
        {
            // A new queue replaces the old one, so only the latest entry is announced. With
            // CallNumCount 3 and CallNumDelay 2 it is spoken three times, each followed by a
            // 2-second pause.
            _callNumQueue = new ConcurrentQueue<CallNumData>();
            for (int i = 0; i < CallNumCount; i++)
            {
                _callNumQueue.Enqueue(callNumData);
            }

            GLog.Instance.WriteLog($"叫号队列长度：{_callNumQueue.Count}", GLogEnum.Log_NetReconnect);

            // Starts a worker only if none is running; a running worker picks up the new queue on
            // its next dequeue.
            RunCallNum();

        }

        public void TakeMeal(CallNumData callNumData)
        {
            // Each status change raises the events for every view that shows pending or taken
            // entries, so lists and screen stay consistent.
            _callNumberDao.UpdataStatusById(TakeMealStatus.Alreadytakemeal, callNumData.Id);

            RefreshCallForMealUIEvent?.Invoke();

            RefreshHistoricalFetchUIEvent?.Invoke();

            RefreshScreenUIEvent?.Invoke();
        }
        public void TakeMealList(List<CallNumData> callNumDataList)
        {
            // Updates all given Ids in one DAO call; an empty list still raises the three events.
            _callNumberDao.UpdataStatusByIdList(TakeMealStatus.Alreadytakemeal, callNumDataList.Select(x => x.Id).ToList());

            RefreshCallForMealUIEvent?.Invoke();

            RefreshHistoricalFetchUIEvent?.Invoke();

            RefreshScreenUIEvent?.Invoke();
        }

        public void RevokeTakeMeal(CallNumData callNumData)
        {
            // Moves a taken entry back to pending, the reverse of TakeMeal, with the same three
            // events.
            _callNumberDao.UpdataStatusById(TakeMealStatus.Notmealtaken, callNumData.Id);

            RefreshHistoricalFetchUIEvent?.Invoke();

            RefreshCallForMealUIEvent?.Invoke();

            RefreshScreenUIEvent?.Invoke();
        }

        public void TakeNotice(CallNumData callNumData)
        {
        }

        /// <summary>
        /// 发送取餐通知（微外卖/微点餐/小程序外卖/小程序点餐）
        /// </summary>
        /// <param name="wkbTemplateType">取餐模板类型</param>
        /// <param name="callNumDataList">发送列表</param>
        public void SendTakeNotice(WkbTemplateType wkbTemplateType, params CallNumData[] callNumDataList)
        {
            // Each entry is stamped with the template type before queueing, so the caller's
            // objects are changed. A null or empty array queues nothing, and the worker then exits
            // at once.
            if (callNumDataList != null && callNumDataList.Length > 0)
            {
                foreach (var item in callNumDataList)
                {
                    item.WkbTemplateType = (int)wkbTemplateType;
                    _takeNoticeQueue.Enqueue(item);
                }
            }
            RunTakeNotice();
        }

        public void SaveSetting()
        {
            // Writes every setting the constructor reads, including the enable switches, so a
            // later instance loads the same values.
            SystemParmProxy.SetValue(CALLNUM_SELECT_INTERVAL_STR, CallNumSelectInterval.ToString());
            SystemParmProxy.SetValue(CALLNUM_ISOPEN_STR, IsOpenCallNum ? "Y" : "N");
            SystemParmProxy.SetValue(CALLNUM_DELAY_STR, CallNumDelay.ToString());
            SystemParmProxy.SetValue(CALLNUM_COUNT_STR, CallNumCount.ToString());
            SystemParmProxy.SetValue(CALLNUM_MEALDELAY_STR, MealTimeDelay.ToString());
            SystemParmProxy.SetValue(CALLNUM_OPENAUDIO_STR, IsOpenAudio ? "Y" : "N");
            SystemParmProxy.SetValue(History_SELECT_INTERVAL_STR, HistorySelectInterval.ToString());

            SystemParmProxy.SetValue(CALLNUM_OPENSCREEN_STR, IsOpenScreen ? "Y" : "N");
        }

        private void RunCallNum()
        {
            // The check and the set happen under the lock, so two callers cannot both start a
            // worker.
            lock (_lockHelper)
            {
                if (_isRunCallNum)
                {
                    return;
                }
                _isRunCallNum = true;
            }

            TaskFactory factory = new TaskFactory();
            factory.StartNew(() =>
            {

                // Drains until empty. Because TryDequeue reads the field each pass, a queue
                // swapped in by CallNum is picked up by the running worker.
                while (_callNumQueue.TryDequeue(out var callNumData))
                {
                    try
                    {
                    // Any "#" in the pickup number is removed before speaking; the call waits
                    // until the sound finishes.
                    if (IsOpenAudio)
                    {
                        SysTool.AwaitPlaySound(0, "请" + callNumData.MealNum.Replace("#", "") + "号取餐");
                    }
                    // A member message goes out only when the entry has a member and no earlier
                    // send for this Id succeeded. A failed send is not recorded, so the next
                    // repeat of the same entry tries again.
                    _weChatMealRecord.TryGetValue(callNumData.Id, out var record);
                    if (callNumData.MemberId != 0 && record == null)
                    {
                        var msgObj = new WeChatMessage
                        {
                            MemberId = callNumData.MemberId.ToString(),//通知的会员
                            TemplateType = (int)Common.WeChatTemplateType.TakeMeal,//取餐通知
                            Title = "取餐通知",//标题
                            First = "您好，您的餐品已制作完成，请取餐",
                            Keyword1 = callNumData.MealNum,//“订单编号”即展示的取餐号
                            Keyword2 = "餐品制作完成",
                            Remark = "请留意叫号，以免过号，谢谢您的配合"
                        };
                        var wecharResult = new WeChatMessageService().SendWeChatMessage(msgObj);
                        if (!string.IsNullOrEmpty(wecharResult.ErrMessage))
                        {
                            _gLog.WriteLog(wecharResult.ErrMessage);
                        }
                        else
                        {
                            _weChatMealRecord.TryAdd(callNumData.Id, callNumData);
                        }
                    }

                    }
                    catch (Exception ex)
                    {
                        // Errors are logged per item so one failure does not end the loop; the
                        // pause below still runs.
                        _gLog.WriteLog(ex?.ToString());
                    }

                    System.Threading.Thread.Sleep(CallNumDelay * 1000);
                }

                // After the flag is cleared, the queue is checked again: an item added after the
                // last TryDequeue but while the flag was still true would otherwise wait until the
                // next CallNum.
                lock (_lockHelper)
                {
                    _isRunCallNum = false;
                }
                if (_callNumQueue.Count > 0)
                {
                    RunCallNum();
                }
            });
        }

        private void RunTakeNotice()
        {
            // Same single-worker guard as RunCallNum, on its own lock so announcements and notices
            // run independently.
            lock (_lockTakeHelper)
            {
                if (_isRunTakeNotice)
                {
                    return;
                }
                _isRunTakeNotice = true;
            }
            TaskFactory factory = new TaskFactory();
            factory.StartNew(() =>
            {

                while (_takeNoticeQueue.TryDequeue(out var callNumData))
                {
                    try
                    {
                    // Key is Id then template number as text, e.g. Id 15 with template 2 gives
                    // "152". Entries without a member are dropped without sending.
                    _wkbNoticeRecord.TryGetValue(callNumData.Id.ToString()+callNumData.WkbTemplateType.ToString(), out var record);
                    if (callNumData.MemberId != 0 && record == null)
                    {
                        var msgObj = new WkbSubMessage
                        {
                            MemberId = callNumData.MemberId,//通知的会员
                            BillNo = callNumData.BillNo
                        };

                        //**** 取餐啦1 模板 ***//
                        //您点的小吃水果正在制作中，取餐号为88，请留意小程序订餐中的进度，谢谢！
                        //**** 微外卖 取餐提醒 模板 ***//
                        //门店【门店】，取餐号【xxx】的订单，请尽快取餐，谢谢！
                        if (callNumData.WkbTemplateType == (int)WkbTemplateType.TakeAway)
                        {
                            msgObj.WkbTemplateType = WkbTemplateType.TakeAway;
                            msgObj.thing2 = SysEnvironment.LoginData.OperatorData.BranchName;
                            msgObj.character_string4 = string.IsNullOrWhiteSpace(callNumData.MealNum) ? "进入小程序查看" : callNumData.MealNum;
                            msgObj.thing11 = "您的餐品已备好！请凭取餐号取餐，谢谢！";
                        }
                        else
                        {
                            msgObj.WkbTemplateType = WkbTemplateType.TakeOut;
                            msgObj.thing1 = SysEnvironment.LoginData.OperatorData.BranchName;
                            msgObj.character_string6 = string.IsNullOrWhiteSpace(callNumData.MealNum) ? "进入小程序查看" : callNumData.MealNum;
                            msgObj.thing5 = "您的餐品已备好！请尽快取餐！";
                        }

                        var wecharResult = new WeChatMessageService().SendWkbSubMessage(msgObj);
                        if (!string.IsNullOrEmpty(wecharResult.ErrMessage))
                        {
                            _gLog.WriteLog(wecharResult.ErrMessage);
                        }
                        else
                        {
                            // Recorded only on success, so a failed notice can be sent again by a
                            // later SendTakeNotice.
                            _wkbNoticeRecord.TryAdd(callNumData.Id.ToString() + callNumData.WkbTemplateType.ToString(), callNumData);
                        }
                    }

                    }
                    catch (Exception ex)
                    {
                        _gLog.WriteLog(ex?.ToString());
                    }

                    // 300 ms between notices, far shorter than the spoken-call pause.
                    System.Threading.Thread.Sleep(300);
                }

                lock (_lockTakeHelper)
                {
                    _isRunTakeNotice = false;
                }
                // Rechecks for items queued between the end of the loop and the flag reset, as
                // RunCallNum does.
                if (_takeNoticeQueue.Count > 0)
                {
                    RunTakeNotice();
                }
            });
        }

        public void StopAutoRefreshUI()
        {
            // Bumping the generation makes any running loop stop at its next check, and clearing
            // the running flag lets StartAutoRefreshUI start a new loop at once. For example, a
            // loop started with generation 0 stops once this makes it 1, and the next start
            // remembers 1.
            lock (_autoRefreshLockHelper)
            {
                _stopAutoRefreshUI = true;
                _autoRefreshGeneration++;
                isRunAutoRefreshUI = false;
            }
        }
        public void StartAutoRefreshUI()
        {
            // Only clears the stop flag; AutoRefreshUI decides whether a loop is already running.
            lock (_autoRefreshLockHelper)
            {
                _stopAutoRefreshUI = false;
            }

            AutoRefreshUI();
        }
        private void AutoRefreshUI()
        {
            int generation;
            // The running check and the generation snapshot are taken together under the lock, so
            // the loop is tied to the generation current when it was started.
            lock (_autoRefreshLockHelper)
            {
                if (isRunAutoRefreshUI)
                {
                    return;
                }
                isRunAutoRefreshUI = true;
                generation = _autoRefreshGeneration;
            }
            isRunAutoRefreshUI = true;


            Task.Factory.StartNew(() =>
            {
                // Stops at once if StopAutoRefreshUI ran between scheduling and the task starting.
                lock (_autoRefreshLockHelper)
                {
                    if (_stopAutoRefreshUI || generation != _autoRefreshGeneration)
                    {
                        return;
                    }
                }
                while (true)
                {
                    // The first refresh happens five seconds after start, not at once.
                    System.Threading.Thread.Sleep(5000);

                    try
                    {
                        // Checked after each sleep, so a stop takes effect within about five
                        // seconds.
                        lock (_autoRefreshLockHelper)
                        {
                            if (_stopAutoRefreshUI || generation != _autoRefreshGeneration)
                            {
                                break;
                            }
                        }
                        // Uses the same pending window as the lists, so flags on older entries are
                        // ignored.
                        var startTime = DateTime.Now.AddHours(-CallNumSelectInterval);
                        var refreshResult = _callNumberDao.SelectByRefreshStatus(TakeMealStatus.Notmealtaken, startTime, "");
                        if (string.IsNullOrEmpty(refreshResult.ErrMessage) && refreshResult.Data != null && refreshResult.Data.Count > 0)
                        {
                            // Only entries whose IsRefreshUI is 1 cause a refresh. Their flags are
                            // then reset to 0, so each flagged change refreshes the UI once; if
                            // the reset fails, the next poll refreshes again.
                            var ids = refreshResult.Data.Where(x => x.IsRefreshUI == 1).Select(x => x.Id).ToList();
                            if (ids.Count > 0)
                            {
                                RefreshCallForMealUIEvent?.Invoke();
                                RefreshScreenUIEvent?.Invoke();

                                var updateRefreshResult = _callNumberDao.UpdataRefreshStatusByIdList(0, ids);
                                if (!string.IsNullOrEmpty(updateRefreshResult?.ErrMessage))
                                {
                                    _gLog.WriteLog(updateRefreshResult?.ErrMessage);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and the loop goes on polling; handlers raised here run
                        // on the background task's thread.
                        _gLog.WriteLog(ex?.ToString());
                    }
                }

            });
        }

        /// <summary>
        /// Does nothing while the feature is off. With isAsyc true, the handlers run on a
        /// thread-pool task and this method returns at once.
        /// </summary>
        public void RefreshUI(bool isAsyc = false)
        {
            if (!IsOpenCallNum)
            {
                return;
            }

            if (isAsyc)
            {
                Task.Factory.StartNew(() =>
                {
                    RefreshCallForMealUIEvent?.Invoke();
                    RefreshScreenUIEvent?.Invoke();
                });
            }

            else
            {
                RefreshCallForMealUIEvent?.Invoke();
                RefreshScreenUIEvent?.Invoke();
            }
        }
    }
}
