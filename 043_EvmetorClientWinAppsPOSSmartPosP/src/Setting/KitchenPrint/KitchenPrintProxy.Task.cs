using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.RegionalPrint;
using System.Linq;
using KitPrintParam = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintParam;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// The kitchen print queue and the task state that KitchenPrintProxy.TaskOperate's Operate reads.
    /// </summary>
    public partial class KitchenPrintProxy
    {
        private sealed partial class KitchenPrintTask
        {
            private readonly KitchenPrintProxy _KitchenPrintProxyOption;
            private readonly SaleOrderData orderData;
            private readonly SaleOrderData _orderData;
            private readonly KitPrintType printType;
            private readonly string sourceAreaName;
            private readonly string source;

            internal KitchenPrintTask(KitchenPrintProxy proxy, KitPrintParam param)
            {
                _KitchenPrintProxyOption = proxy;
                orderData = _orderData = param.SaleOrderData;
                printType = param.PrintType;
                sourceAreaName = param.SourceAreaName;
                source = param.Source;
            }
        }

        /// <summary>
        /// 厨打队列: one worker thread takes the print jobs in the order they come and runs each
        /// as a KitchenPrintTask on a proxy with the current settings.
        /// </summary>
        private sealed class KitPrintOperator
        {
            public static readonly KitPrintOperator Instance = new KitPrintOperator();

            private readonly BlockingCollection<KitPrintParam> m_jobs = new BlockingCollection<KitPrintParam>();

            private KitPrintOperator()
            {
                new Thread(Run) { IsBackground = true, Name = "KitPrintOperator" }.Start();
            }

            public void KitAdd(KitPrintParam param)
            {
                m_jobs.Add(param);
            }

            private void Run()
            {
                foreach (KitPrintParam param in m_jobs.GetConsumingEnumerable())
                {
                    try
                    {
                        new KitchenPrintTask(new KitchenPrintProxy(), param).Operate();
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog($"厨打队列异常：{ex}", GLogEnum.Debug_Print);
                    }
                }
            }
        }

        /// <summary>
        /// Prints a stored task's ticket (on the backup printer when the main one fails) and
        /// records the result on the task: deleted when printed, retry count raised when not.
        /// mode: 0 new task, 1 retry of a failed task, 99 preview (no task row).
        /// </summary>
        private bool PrintKitItemSheet(KitPrintModel kitPrintModel, int mode)
        {
            bool printed = PrintKitItemSheetOld(kitPrintModel);
            if (!printed && mode != 99 && kitPrintModel.BackUpParam != null)
            {
                ChannelInitParam mainParam = kitPrintModel.Param;
                kitPrintModel.Param = kitPrintModel.BackUpParam;
                printed = PrintKitItemSheetOld(kitPrintModel);
                kitPrintModel.Param = mainParam;
            }
            if (mode == 99)
            {
                return printed;
            }
            long tenantId = kitPrintModel.OrderData.TenantId;
            if (printed)
            {
                m_kitchenPrintTaskDao.DeleteTask(tenantId, kitPrintModel.KitchenPrintTaskId);
            }
            else
            {
                m_kitchenPrintTaskDao.UpdateState(tenantId, kitPrintModel.KitchenPrintTaskId, KitchenTaskState.PrintError, "打印失败");
            }
            List<KitPrintModel> queue = mode == 1 ? _kitModelAbnormalList : _kitModelList;
            queue.RemoveAll(c => c.KitchenPrintTaskId == kitPrintModel.KitchenPrintTaskId);
            return printed;
        }

        /// <summary>
        /// 菜品打印区域: the tenant's item print regions.
        /// </summary>
        private List<ItemRegionalData> GetItemRegionals()
        {
            ItemRegionalQuery query = new ItemRegionalQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            return new ItemRegionalProxy().Select(query).Data ?? new List<ItemRegionalData>();
        }

        /// <summary>
        /// 口味打印区域: the flavour print regions, as item regions keyed by the flavour id (the id
        /// the flavour positions' pseudo items carry).
        /// </summary>
        private List<ItemRegionalData> GetFlavorRegionals()
        {
            FlavorRegionalQuery query = new FlavorRegionalQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            List<FlavorRegionalData> flavors = new FlavorRegionalProxy().Select(query).Data ?? new List<FlavorRegionalData>();
            return flavors.Select(f => new ItemRegionalData
            {
                Id = f.Id,
                PrintType = f.PrintType,
                ItemId = f.FlavorId,
                Number = f.Number,
                SettingId = f.SettingId,
                PrinterId = f.PrinterId,
                PrinterNo = f.PrinterNo,
                KitchenRegionalType = f.KitchenRegionalType,
                ProductRegionalType = f.ProductRegionalType,
                PrintBill = f.PrintBill
            }).ToList();
        }

        /// <summary>
        /// 厨打方案: the local schemes of this branch.
        /// </summary>
        public List<KitPrintSchemesData> GetKitchenPrintSchemes()
        {
            KitchenPrintSchemesQuery query = new KitchenPrintSchemesQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            SQLResult<List<KitPrintSchemesData>> data = m_kitchenPrintDao.Select(query);
            return data.Data ?? new List<KitPrintSchemesData>();
        }

        /// <summary>
        /// 更新厨打方案-服务端: posts the saved schemes to the cloud, so the other tills print alike.
        /// </summary>
        public SQLResult<bool> UpdateForService(List<KitPrintSchemesData> data)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                JObject req = new JObject { ["KitPrintSchemes"] = JArray.FromObject(data) };
                HttpResult serverRst = SysHttpHelper.Post(SysConfig.API_UPDATEKITPRINTSCHEMES, req.ToString());
                if (!string.IsNullOrEmpty(serverRst.ErrorMessage))
                {
                    result.ErrMessage = serverRst.ErrorMessage;
                    return result;
                }
                JObject reply = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(serverRst.Data);
                if (reply["Code"].ToString().Equals("0"))
                {
                    result.Data = true;
                }
                else
                {
                    result.ErrMessage = reply["Message"].ToString();
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from KitchenPrintProxy.UpdateForService():" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取打印抬头
        /// </summary>
        private string GetTitle(KitPrintType printType, KitPrintCategory printCategory)
        {
            bool manuf = printCategory == KitPrintCategory.ManufPrint || printCategory == KitPrintCategory.Produce;
            switch (printType)
            {
                case KitPrintType.TotalSheet:
                case KitPrintType.TotalSheetCancel:
                    return "厨房总单";
                case KitPrintType.ReTotalSheet:
                    return "厨房总单(补打)";
                case KitPrintType.Manufacture:
                case KitPrintType.ManufactureCancel:
                    return "出品单";
            }
            string mark;
            switch (printType)
            {
                case KitPrintType.ReOrder: mark = "补打"; break;
                case KitPrintType.HurryUp: mark = "催菜"; break;
                case KitPrintType.Call:
                case KitPrintType.HangUp: mark = "起菜"; break;
                case KitPrintType.Cancel:
                case KitPrintType.退菜抵消: mark = "退菜"; break;
                case KitPrintType.Change:
                case KitPrintType.ChangeTable:
                case KitPrintType.KitTransferDesk: mark = "转桌"; break;
                case KitPrintType.TransferItem:
                case KitPrintType.KitTransferMenu: mark = "转菜"; break;
                case KitPrintType.AddItem: mark = "加菜"; break;
                default: mark = ""; break;
            }
            if (manuf)
            {
                return "出品单" + (mark == "" ? "" : "(" + mark + ")");
            }
            if (mark == "")
            {
                return "厨打单";
            }
            return mark == "补打" ? "厨打单(补打)" : mark + "单";
        }

        /// <summary>
        /// 获取行菜品标志: (催)/(起)/(退)/(转), or (待) for a dish waiting to be called when
        /// waiting dishes are printed all at once.
        /// </summary>
        private string GetItemHead(KitPrintType printType, SaleItemData item, ChannelInitParam channelInitParam, bool isPrintItemMark)
        {
            switch (printType)
            {
                case KitPrintType.HurryUp:
                    return "(催)";
                case KitPrintType.Call:
                case KitPrintType.HangUp:
                    return "(起)";
                case KitPrintType.Cancel:
                case KitPrintType.TotalSheetCancel:
                case KitPrintType.ManufactureCancel:
                case KitPrintType.退菜抵消:
                    return "(退)";
                case KitPrintType.Change:
                case KitPrintType.ChangeTable:
                    return "(转)";
            }
            if (item != null && IsPrintWaitItems && m_printWaitItemType == "1"
                && item.ProgressState == SaleItemProgressStatus.ServePrinted)
            {
                return "(待)";
            }
            return "";
        }
    }
}
