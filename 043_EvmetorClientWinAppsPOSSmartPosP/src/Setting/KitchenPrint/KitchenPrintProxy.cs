/*
 * Pulls queued kitchen-print tasks from the local task store and sends them to printing, and
 * exposes two kitchen-print switches backed by system parameters. ExecutePrintNormalTask fetches
 * up to 10 new tasks, skips ids stored by the previous run, and passes each remaining task to
 * ExcureNormalKitchenPrint. ExecutePrintAbnormalTask fetches failed tasks and passes each to
 * ExcureAbnormalKitchenPrint. Both per-task methods rebuild a KitPrintModel from the JSON stored
 * on the task and hand it to PrintKitItemSheet. The _Renbenor and backup variants instead queue
 * the model in a list and start a background worker for a printer only while that printer's
 * dictionary slot is empty.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    public partial class KitchenPrintProxy
    {
        #region 厨打配置

        #region Properites

        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket.KitchenMoreModel m_kitchenMoreModell = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket.KitchenMoreModel();

        private readonly DishOutProxy m_dishOutProxy = new DishOutProxy();
        private readonly string _tempKey = "Kit-";
        private Dictionary<string, string> _tempDic = new Dictionary<string, string>();

        /// <summary>
        /// Resolved by a field initializer, so an encoding lookup failure surfaces as an exception
        /// from the constructor.
        /// </summary>
        private Encoding m_encoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// Falls back to "1" when EasyConfigCy.Instance, its Config, environmentConfig or the value
        /// itself is null; it is read once, when the proxy is constructed.
        /// </summary>
        private string m_printWaitItemType = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.PrintWaitItemType ?? "1";//打印待打印菜品的方式 1-有就全打印 2-按顺序逐个打印
        private int m_printTemplateId = -1;


        #endregion

        #region 厨打模型实体开关
        /// <summary>
        /// 厨打开关
        /// </summary>
        private bool _enable;

        /// <summary>
        /// 打印总单
        /// </summary>
        private bool _isPrintTotalDishBill;


        /// <summary>
        /// 加菜(新加菜)是否单独分单
        /// </summary>
        private bool _isAddDeskDish;

        /// <summary>
        /// 是否打印菜式备注
        /// </summary>
        private bool _isPrintItemMark;

        /// <summary>
        /// 是否一台厨打机打印菜式和上菜打印机一一对应（满足特殊门店需求-外卖喊菜打印需求）
        /// </summary>
        private bool _isOneVoteOneControl;
        /// <summary>
        /// 称重菜厨打开关
        /// </summary>
        private bool _kitWeightConfrim;
        /// <summary>
        /// 称重菜-超出打印
        /// </summary>
        private bool _hxPrintWeightNotice;
        /// <summary>
        /// 称重菜-超出打印-打印清单方案
        /// </summary>
        private string _hxPrintWeightNoticeSchemeNo;
        /// <summary>
        /// 菜式上划打印清单
        /// </summary>
        private string _hand;
        /// <summary>
        /// 菜式下划打印清单
        /// </summary>
        private string _handUp;
        /// <summary>
        /// 菜式一品一划单
        /// </summary>
        private bool _isOneDishOneBill;
        /// <summary>
        /// 菜式调度打印
        /// </summary>
        private bool _isDishDispatch;

        /// <summary>
        /// 菜式价格打印
        /// </summary>
        private bool _isPrintAmount;

        private bool m_isMergeSameItemKit;

        /// <summary>
        /// 同一个菜式打印
        /// </summary>
        private bool m_isSameItemKit;

        /// <summary>
        /// 换台/并台菜式行情不打印
        /// </summary>
        private bool m_isChangeTableNotPrintItems;

        /// <summary>
        /// 等叫菜式行情不打印
        /// </summary>
        private bool m_isPrintWaitItems;

        /// <summary>
        /// 仅使用IP打印机连接模式
        /// </summary>
        private bool _isOnlyUseIpPrinter = false;

        /// <summary>
        /// 厨打机IP
        /// </summary>
        private string _kitchenIP1;

        /// <summary>
        /// 厨打机端口
        /// </summary>
        private string _kitchenPort1;

        /// <summary>
        /// 厨打机IP
        /// </summary>
        private string _kitchenIP2;

        /// <summary>
        /// 厨打机端口
        /// </summary>
        private string _kitchenPort2;

        /// <summary>
        /// 厨打机IP
        /// </summary>
        private string _kitchenIP3;

        /// <summary>
        /// 厨打机端口
        /// </summary>
        private string _kitchenPort3;

        /// <summary>
        /// 厨打机IP
        /// </summary>
        private string _kitchenIP4;

        /// <summary>
        /// 厨打机端口
        /// </summary>
        private string _kitchenPort4;

        /// <summary>
        /// 厨打机IP
        /// </summary>
        private string _kitListIP;

        /// <summary>
        /// 厨打机端口
        /// </summary>
        private string _kitListPort;
        private string _kitchenPaperWidth1;

        private string _kitchenPrintQty1;

        private string _kitchenPaperWidth2;

        private string _kitchenPrintQty2;

        private string _kitchenPaperWidth3;

        private string _kitchenPrintQty3;

        private string _kitchenPaperWidth4;

        private string _kitchenPrintQty4;

        private string _kitchenPaperWidth5;

        private string _kitchenPrintQty5;

        private string _kitchenPaperWidth6;

        private string _kitchenPrintQty6;

        private string _kitchenPaperWidth7;

        private string _kitchenPrintQty7;

        private string _kitchenPaperWidth8;

        private string _kitchenPrintQty8;
        /// <summary>
        /// 自定义9号厨打机模板
        /// </summary>
        private string _kitchenPrintModel9;

        private string _kitchenPaperWidth9;

        private string _kitchenPrintQty9;

        private string _kitListPaperWidth;

        private string _kitListPrintQty;

        /// <summary>
        /// 打印备注菜单数量/规格数量
        /// </summary>
        private string _kitListPrintItemUnit;
        /// <summary>
        /// 清单类别打印机
        /// </summary>
        private string _kitListClassPrint;
        /// <summary>
        /// 清单类别下单打印机
        /// </summary>
        private string _kitListClassOrderPrint;

        private bool m_isPrintPreView;

        private bool m_isPrintTest;

        private PrintContentData m_printContentData;

        /// <summary>
        /// 重试打印厨打任务
        /// </summary>
        public static Func<KitPrintModel, bool> ReTryPrintTask;

        private bool m_isHurryUpNotPrintItems;

        private bool m_isHangUpNotPrintItems;

        private bool m_isReturnItemNotKitPrint;

        private bool m_isReturnItemNotManuPrint;

        #endregion

        #region Fields

        /// <summary>
        /// Each proxy instance creates its own DAO and setting helpers; m_kitchenPrintTaskDao is
        /// the one the task methods below use to select, count and delete kitchen-print tasks.
        /// </summary>
        private readonly OperatorDao m_dao = new OperatorDao();
        private readonly KitchenPrintTaskDao m_kitchenPrintTaskDao = new KitchenPrintTaskDao();
        private readonly KitchenPrintDao m_kitchenPrintDao = new KitchenPrintDao();
        private readonly OtherSettingProxy m_otherSettingProxy = new OtherSettingProxy("");
        #endregion

        private OtherSettingProxy otherSettingProxy = new OtherSettingProxy("KitWeightConfrim");
        #region Ctor

        /// <summary>
        /// 构造方法
        /// </summary>
        public KitchenPrintProxy()
        {
            // Runs after every field initializer above, so each new KitchenPrintProxy has
            // performed GetAll before any of its other members can be used.
            GetAll();
        }

        #endregion
        #region 执行普通打印

        /// <summary>
        /// 执行
        /// </summary>
        public void ExecutePrintNormalTask()
        {
            // Declared outside the try so the catch block can serialize whatever batch was loaded
            // into its log; it stays an empty list until the query returns data.
            List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask> printTasks = new List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask>();
            try
            {
                // While IsOperation is true the whole run is skipped without logging, and only the
                // flag reset after the try block takes effect.
                if (!IsOperation)
                {
                    // Only tasks in the New state for the logged-in branch and tenant are
                    // selected, at most 10 per call, so a larger backlog is worked off over
                    // several calls.
                    var query = new KitchenPrintTaskQuery
                    {
                        BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                        State = KitchenTaskState.New,
                        GetCount = 10
                    };
                    query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    var sQLResult = m_kitchenPrintTaskDao.Select(query);
                    // A non-empty error message ends the run before anything prints; printTasks is
                    // still empty at this point, so the logged JSON is [].
                    if (!string.IsNullOrWhiteSpace(sQLResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog("定时打印正常厨打任务-获取数据失败ExecutePrintNormalTask，printTasks:：" + Newtonsoft.Json.JsonConvert.SerializeObject(printTasks) + ",信息：" + sQLResult.ErrMessage,GLogEnum.NonFatal)  ;
                        return;
                    }
                    // A null or empty batch returns quietly and leaves the stored id list
                    // untouched.
                    if (sQLResult.Data == null || !sQLResult.Data.Any())
                    {
                        return;
                    }

                    //过滤已经失效的ID

                    string IdsEffect = Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm.SQLiteSystemParamTool.GetValue("KitchenPrintExecuteIds", "0", SysEnvironment.TenantData.TenantId);
                    // The stored value is a comma-separated id list written by the previous run;
                    // the default "0" gives the list ["0"]. Ids are matched as whole strings, so a
                    // task id 12 does not match a stored entry "112".
                    var ids = IdsEffect.Split(',').ToList();
                    GLog.Instance.WriteLog("定时打印正常厨打任务-获取ExecutePrintNormalTask,，上次打印ids:" + IdsEffect, GLogEnum.Info);

                    printTasks = sQLResult.Data;

                    if (printTasks != null && printTasks.Any())
                    {
                        GLog.Instance.WriteLog("定时打印正常厨打任务-获取ExecutePrintNormalTask,，预打印ids:" + string.Join(",", printTasks.Select(c => c.Id)), GLogEnum.Info);
                    }
                  

                    //保存已经打印成功的ID，已过滤后台最早过期的ID

                    string printSuccessIds = "";
                    // Exceptions from a single task are caught inside ExcureNormalKitchenPrint, so
                    // one bad task does not stop the loop for the rest of the batch.
                    foreach (var printItem in printTasks)
                    {

                        if (!ids.Contains(printItem.Id.ToString()))//过滤掉已经打印过的ID
                        {

                            ExcureNormalKitchenPrint(printItem);
                            // The id is recorded whatever ExcureNormalKitchenPrint returned, so
                            // this list holds every attempted id, not only those that printed.
                            printSuccessIds += $"{printItem.Id},";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(printSuccessIds))//缓存已经打印成功的printIds（总任务被过滤会导致后台长时间赛选打印任务）
                    {
                        // Drops the trailing comma, for example "5,7," becomes "5,7".
                        printSuccessIds = printSuccessIds.Substring(0, printSuccessIds.Length - 1);
                        GLog.Instance.WriteLog("定时打印正常厨打任务-获取ExecutePrintNormalTask,，本次成功打印ids:" + printSuccessIds, GLogEnum.Info);
                        // The stored list is replaced, not appended: if the previous run stored
                        // "6" and this batch is 5, 6, 7, then 5 and 7 are sent and "5,7" replaces
                        // "6", so task 6 is eligible again on the next run. When every task in the
                        // batch was skipped, nothing is written and the old list stays.
                        Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm.SQLiteSystemParamTool.SetValue("KitchenPrintExecuteIds", printSuccessIds, SysEnvironment.TenantData.TenantId);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception is logged at Info level together with the batch and is not
                // rethrown, so the caller never sees a failure from this method.
                GLog.Instance.WriteLog("定时打印正常厨打任务-异常ExecutePrintNormalTask，printTasks:：" + Newtonsoft.Json.JsonConvert.SerializeObject(printTasks) + ",信息：" + exception.ToString(), GLogEnum.Info);
            }
            // Reached after the try block completes or its exception is logged; the early returns
            // inside the try leave SysEnvironment.KitchenPrintExecute as it was.
            SysEnvironment.KitchenPrintExecute = false;
        }

        public bool ExcureNormalKitchenPrint(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask printItem)
        {
            
                    
            try
            {
                // Rebuilds the print model from the JSON columns saved with the task; malformed
                // JSON throws here and is caught below, so the task reports false without being
                // printed.
                KitPrintModel kitModel = new KitPrintModel
                {
                    BillType = printItem.BillType,
                    TemplateId = printItem.TemplateId,
                    ItemNameStr = printItem.ItemNameStr,
                    KitchenPrintTaskId = printItem.Id,
                    KitchenReTryPrintCount = printItem.RetryCount,
                    OrderData = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleOrderData>(printItem.SaleOrderDataJson),
                    Param = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.ChannelInitParamJson),
                    BackUpParam= Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.BackUpChannelInitParamJson),
                    PrintCategory = printItem.PrintCategory,
                    PrintType = printItem.PrintType,
                    SourceDeskName = printItem.SourceDeskName
                };
                // Passes 0 as the second argument where ExcureAbnormalKitchenPrint passes 1; the
                // bool returned by PrintKitItemSheet becomes this method's result.
                return PrintKitItemSheet(kitModel, 0);
            }
            catch (Exception e)
            {
                // Exceptions, including deserialization failures, are logged with the task id and
                // turned into false; ExecutePrintNormalTask does not inspect that value.
                GLog.Instance.WriteLog(string.Format("定时打印正常厨打任务-ExcureNormalKitchenPrint，出错了，printTaskId:：{0}，错误:{1}", printItem.Id, e.ToString()), GLogEnum.Info);
                return false;
            }
        }

        #endregion

        #region 执行异常打印

        /// <summary>
        /// 执行定时打印异常任务
        /// </summary>
        public void ExecutePrintAbnormalTask()
        {
            List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask> printTasks = new List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask>();
            try
            {
                // Same guard as the normal run: while IsOperation is true nothing is fetched or
                // printed.
                if (!IsOperation)
                {
                    var sQLResultCount = m_kitchenPrintTaskDao.SelectAbNormalCount();
                    // The abnormal-task count is published to SysEnvironment.CacheData only when
                    // it is zero or more, so a negative result keeps the previously cached count.
                    if (sQLResultCount.Data >= 0)
                    {
                        SysEnvironment.CacheData.KitchPrintAbnormalCount = sQLResultCount.Data;
                    }

                    // Unlike the normal query, no GetCount is set and no stored id list filters
                    // the result, so each call retries every PrintError task the query returns for
                    // this branch and tenant.
                    var query = new KitchenPrintTaskQuery
                    {
                        BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                        State = KitchenTaskState.PrintError
                    };
                    query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    var sQLResult = m_kitchenPrintTaskDao.Select(query);
                    if (!string.IsNullOrWhiteSpace(sQLResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog("定时打印异常厨打任务-获取数据失败ExecutePrintAbnormalTask，printTasks:：" + Newtonsoft.Json.JsonConvert.SerializeObject(printTasks) + ",信息：" + sQLResult.ErrMessage, GLogEnum.NonFatal);
                        return;
                    }
                    if (sQLResult.Data == null || !sQLResult.Data.Any())
                    {
                        return;
                    }

                    printTasks = sQLResult.Data;
                    // Per-task results are not checked; each task's own exceptions are caught
                    // inside ExcureAbnormalKitchenPrint, so the loop continues with the next task.
                    foreach (var printItem in printTasks)
                    {
                        ExcureAbnormalKitchenPrint(printItem);
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.Instance.WriteLog("定时打印异常厨打任务-异常ExecutePrintAbnormalTask，printTasks:：" + Newtonsoft.Json.JsonConvert.SerializeObject(printTasks) + ",信息：" + exception.ToString(),GLogEnum.Info);
            }
            // Reached after the try block completes or its exception is logged; the two early
            // returns above skip this reset of SysEnvironment.KitchenPrintAbnormalExecute.
            SysEnvironment.KitchenPrintAbnormalExecute = false;
        }

        public bool ExcureAbnormalKitchenPrint(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask printItem)
        {
            try
            {
                // Same mapping as ExcureNormalKitchenPrint plus IsRetry set to true and
                // RetryCount, which receives the same stored retry count as
                // KitchenReTryPrintCount.
                KitPrintModel kitModel = new KitPrintModel
                {
                    BillType = printItem.BillType,
                    TemplateId = printItem.TemplateId,
                    ItemNameStr = printItem.ItemNameStr,
                    KitchenPrintTaskId = printItem.Id,
                    KitchenReTryPrintCount = printItem.RetryCount,
                    OrderData = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleOrderData>(printItem.SaleOrderDataJson),
                    Param = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.ChannelInitParamJson),
                    BackUpParam = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.BackUpChannelInitParamJson),
                    PrintCategory = printItem.PrintCategory,
                    PrintType = printItem.PrintType,
                    SourceDeskName = printItem.SourceDeskName,
                    IsRetry=true,
                    RetryCount= printItem.RetryCount
                };
                // The second argument 1 is the only other difference from the normal path; the
                // returned bool is the method's result.
                return PrintKitItemSheet(kitModel, 1);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("定时打印正常厨打任务-ExcureAbnormalKitchenPrint，出错了，printTaskId:：{0}，错误:{1}", printItem.Id, e.ToString()), GLogEnum.Info);

                return false;
            }
        }
        #endregion

        #region 2020618  20200709备份先注释重构菜式类型型打印
        /// <summary>
        /// 执行普通打印
        /// </summary>
        public bool ExcureNormalKitchenPrint_Renbenor(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask printItem)
        {

            // position records the last step reached so the catch log shows where a failure
            // happened: 1 after the model is built, 2 after it is queued, 3 to 6 in the TCP branch
            // and 7 to 10 in the WIN branch. The exception text itself is not logged.
            int position = 0;
            try
            {
                KitPrintModel kitModel = new KitPrintModel
                {
                    BillType = printItem.BillType,
                    TemplateId = printItem.TemplateId,
                    ItemNameStr = printItem.ItemNameStr,
                    KitchenPrintTaskId = printItem.Id,
                    KitchenReTryPrintCount = printItem.RetryCount,
                    OrderData = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleOrderData>(printItem.SaleOrderDataJson),
                    Param = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.ChannelInitParamJson),
                    BackUpParam = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.BackUpChannelInitParamJson),
                    PrintCategory = printItem.PrintCategory,
                    PrintType = printItem.PrintType,
                    SourceDeskName = printItem.SourceDeskName
                };
                position = 1;
                // A task id already in _kitModelList is refused with false, so a task picked up by
                // two timer runs is queued only once.
                if (_kitModelList != null && _kitModelList.Any(c => c.KitchenPrintTaskId == kitModel.KitchenPrintTaskId))
                {
                    return false;
                }

                //添加到执行队列
                _kitModelList.Add(kitModel);
                position = 2;
                // A printer is keyed by its IP for TCP and by its name for WIN; any other
                // PrinterType leaves the model queued with no worker started and still returns
                // true.
                switch (kitModel.Param.PrinterType)
                {
                    case PrinterTypeEnum.TCP:

                        // A TCP task without an IP cannot be routed, so it is deleted from the
                        // task store with a reason text and false is returned; the model added to
                        // _kitModelList above stays in that list.
                        if (string.IsNullOrWhiteSpace(kitModel.Param.Ip))
                        {
                            GLog.Instance.WriteLog(string.Format("定时打印正常厨打任务-ExcureNormalKitchenPrint，删除TCP-ip为空数据，printTaskId:：{0}", kitModel.KitchenPrintTaskId), GLogEnum.Info);
                            m_kitchenPrintTaskDao.DeleteTask(kitModel.OrderData.TenantId, kitModel.KitchenPrintTaskId, "", "ip为空");
                            return false;
                        }
                        // A printer key seen for the first time gets a null slot, which marks it
                        // as having no worker yet.
                        if (_printTaskList != null && !_printTaskList.ContainsKey(kitModel.Param.Ip))
                        {
                            position = 3;
                            _printTaskList.Add(kitModel.Param.Ip, null);
                        }
                        position = 4;
                        // A worker running PrintTaskFucNew, with the printer key as its state
                        // argument, is started only while the slot is null; later tasks for the
                        // same printer are only added to _kitModelList.
                        if (_printTaskList != null && _printTaskList[kitModel.Param.Ip] == null)
                        {
                            position = 5;
                            _printTaskList[kitModel.Param.Ip] = Task.Factory.StartNew(PrintTaskFucNew, kitModel.Param.Ip);
                            position = 6;
                        }
                        break;
                    case PrinterTypeEnum.WIN:
                        // The WIN branch follows the same steps as TCP, keyed by PrinterName, and
                        // deletes the task when the name is blank.
                        if (string.IsNullOrWhiteSpace(kitModel.Param.PrinterName))
                        {
                            GLog.Instance.WriteLog(string.Format("定时打印正常厨打任务-ExcureNormalKitchenPrint，删除TCP-PrinterName为空数据，printTaskId:：{0}", kitModel.KitchenPrintTaskId), GLogEnum.Info);
                            m_kitchenPrintTaskDao.DeleteTask(kitModel.OrderData.TenantId, kitModel.KitchenPrintTaskId, "", "打印机为空");
                            return false;
                        }
                        if (_printTaskList != null && !_printTaskList.ContainsKey(kitModel.Param.PrinterName))
                        {
                            position = 7;

                            _printTaskList.Add(kitModel.Param.PrinterName, null);
                            position = 8;
                        }
                        if (_printTaskList != null && _printTaskList[kitModel.Param.PrinterName] == null)
                        {
                            position = 9;
                            _printTaskList[kitModel.Param.PrinterName] = Task.Factory.StartNew(PrintTaskFucNew, kitModel.Param.PrinterName);
                            position = 10;
                        }
                        break;
                }
                // True means the model was queued and a worker for its printer exists or was just
                // started; it does not mean the ticket has printed.
                return true;
            }
            catch (Exception)
            {
                // Any failure, including a JSON error while building the model, ends as false with
                // only the task id and the position logged.
                GLog.Instance.WriteLog(string.Format("定时打印正常厨打任务-ExcureNormalKitchenPrint，出错了，printTaskId:：{0}，位置:{1}", printItem.Id, position), GLogEnum.Info);
                return false;
            }
        }
        /// <summary>
        /// 执行异常打印
        /// </summary>
        public void ExcureAbnormalKitchenPrint_Renbenor(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask printItem)
        {
            // Built outside any try block, so a deserialization error here propagates to the
            // caller instead of being logged.
            KitPrintModel kitModel = new KitPrintModel
            {
                BillType = printItem.BillType,
                TemplateId = printItem.TemplateId,
                ItemNameStr = printItem.ItemNameStr,
                KitchenPrintTaskId = printItem.Id,
                KitchenReTryPrintCount = printItem.RetryCount,
                OrderData = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleOrderData>(printItem.SaleOrderDataJson),
                Param = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.ChannelInitParamJson),
                BackUpParam = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.BackUpChannelInitParamJson),
                PrintCategory = printItem.PrintCategory,
                PrintType = printItem.PrintType,
                SourceDeskName = printItem.SourceDeskName,
                IsRetry = true,
                RetryCount = printItem.RetryCount,
            };
            //添加到执行队列
            if (_kitModelAbnormalList == null || !_kitModelAbnormalList.Any(c => c.KitchenPrintTaskId == kitModel.KitchenPrintTaskId))
            {
                _kitModelAbnormalList.Add(kitModel);
            }

            // Dispatch mirrors the normal variant but uses _printAbnormalTaskList and
            // PrintAbnormalTaskFuc; there is no blank-IP or blank-name check and no task deletion
            // here.
            switch (kitModel.Param.PrinterType)
            {
                case PrinterTypeEnum.TCP:
                    if (!_printAbnormalTaskList.ContainsKey(kitModel.Param.Ip))
                    {
                        _printAbnormalTaskList.Add(kitModel.Param.Ip, null);
                    }
                    if (_printAbnormalTaskList[kitModel.Param.Ip] == null)
                    {
                        _printAbnormalTaskList[kitModel.Param.Ip] = Task.Factory.StartNew(PrintAbnormalTaskFuc, kitModel.Param.Ip);
                    }
                    break;
                case PrinterTypeEnum.WIN:
                    if (!_printAbnormalTaskList.ContainsKey(kitModel.Param.PrinterName))
                    {
                        _printAbnormalTaskList.Add(kitModel.Param.PrinterName, null);
                    }
                    if (_printAbnormalTaskList[kitModel.Param.PrinterName] == null)
                    {
                        _printAbnormalTaskList[kitModel.Param.PrinterName] = Task.Factory.StartNew(PrintAbnormalTaskFuc, kitModel.Param.PrinterName);
                    }
                    break;
            }
        }

        /// <summary>
        /// 执行异常打印
        /// </summary>
        public void ExcureAbnormalBackUpKitchenPrint(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.KitchenPrintTask printItem)
        {
            // Param is read from BackUpChannelInitParamJson, the same JSON as BackUpParam, so the
            // backup channel's printer type, IP or name decide where this retry is queued;
            // RetryCount is not set on this model.
            KitPrintModel kitModel = new KitPrintModel
            {
                BillType = printItem.BillType,
                TemplateId = printItem.TemplateId,
                ItemNameStr = printItem.ItemNameStr,
                KitchenPrintTaskId = printItem.Id,
                KitchenReTryPrintCount = printItem.RetryCount,
                OrderData = Newtonsoft.Json.JsonConvert.DeserializeObject<SaleOrderData>(printItem.SaleOrderDataJson),
                Param = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.BackUpChannelInitParamJson),
                BackUpParam = Newtonsoft.Json.JsonConvert.DeserializeObject<ChannelInitParam>(printItem.BackUpChannelInitParamJson),
                PrintCategory = printItem.PrintCategory,
                PrintType = printItem.PrintType,
                SourceDeskName = printItem.SourceDeskName,
                IsRetry = true
            };
            //添加到执行队列
            if (_kitModelAbnormalList == null || !_kitModelAbnormalList.Any(c => c.KitchenPrintTaskId == kitModel.KitchenPrintTaskId))
            {
                _kitModelAbnormalList.Add(kitModel);
            }

            // Keyed by the backup channel's IP or printer name, so the retry is handled by the
            // worker for the backup printer, not the original one.
            switch (kitModel.Param.PrinterType)
            {
                case PrinterTypeEnum.TCP:
                    if (!_printAbnormalTaskList.ContainsKey(kitModel.Param.Ip))
                    {
                        _printAbnormalTaskList.Add(kitModel.Param.Ip, null);
                    }
                    if (_printAbnormalTaskList[kitModel.Param.Ip] == null)
                    {
                        _printAbnormalTaskList[kitModel.Param.Ip] = Task.Factory.StartNew(PrintAbnormalTaskFuc, kitModel.Param.Ip);
                    }
                    break;
                case PrinterTypeEnum.WIN:
                    if (!_printAbnormalTaskList.ContainsKey(kitModel.Param.PrinterName))
                    {
                        _printAbnormalTaskList.Add(kitModel.Param.PrinterName, null);
                    }
                    if (_printAbnormalTaskList[kitModel.Param.PrinterName] == null)
                    {
                        _printAbnormalTaskList[kitModel.Param.PrinterName] = Task.Factory.StartNew(PrintAbnormalTaskFuc, kitModel.Param.PrinterName);
                    }
                    break;
            }
        }
        #endregion

        public bool Enable
        {
            get
            {
                // Recomputed on every read, creating a new SQLiteSyncSaleProxy each time; on a POS
                // that is not the master the getter returns false whatever isKitchenPrint holds,
                // and a value assigned through the setter is overwritten on the next read.
                if (new SQLiteSyncSaleProxy().IsMasterPos)
                {
                    // Only the exact string "1" counts as enabled; when the parameter is absent
                    // the fallback passed is "0".
                    _enable = (SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"isKitchenPrint", "0") == "1");
                }
                else
                {
                    _enable = false;
                }
                return _enable;
            }
            set
            {
                _enable = value;
                // Saves "1" or "0" in the DEVICE category first; the Npgsysparm copy that the
                // getter reads is updated only when that save returns true, so a failed save
                // leaves the reported value unchanged.
                bool ok = SystemParmProxy.SetValue("isKitchenPrint", value ? "1" : "0", -1,null,0,SysParmsCategory.DEVICE);
                if (ok)
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm,"isKitchenPrint", value ? "1" : "0");
                }
            }
        }

        /// <summary>
        /// 是否打印总单
        /// </summary>
        public bool IsPrintTotalDishBill
        {
            get
            {
                // Read fresh from Npgsysparm on each access and, unlike Enable, with no master-POS
                // check, so any POS reports the stored value.
                _isPrintTotalDishBill = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"IsPrintTotalDishBill", "0") == "1";
                return _isPrintTotalDishBill;
            }
            set
            {
                _isPrintTotalDishBill = value;
                // Same two-step write as Enable: the DEVICE-category save must succeed before the
                // Npgsysparm value read by the getter changes.
                bool ok = SystemParmProxy.SetValue("IsPrintTotalDishBill", value ? "1" : "0", -1, null,0,SysParmsCategory.DEVICE);
                if (ok)
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm,"IsPrintTotalDishBill", value ? "1" : "0");
                }
            }
        }
        #endregion
    }
}
