/*
 * Loads and saves the new kitchen-print settings as system parameters and builds the kitchen print
 * scheme list shown with them. The constructor fixes the set of parameter keys once per process in
 * SysEnvironment.KitSettingValues. GetAll reads those keys for the current tenant into a
 * KitchenPrintNewData. It then merges the schemes stored for the tenant and branch with schemes
 * rebuilt from the per-printer parameters. SaveAll writes back only the parameter values, one key
 * at a time, and never the scheme list. Inside GetAll, parameters must be filled before schemes
 * are attached, because the rebuilt schemes read them.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrintNew
{
    /// <summary>
    /// 新厨打设置代理
    /// </summary>
    public class KitchenPrintNewProxy
    {
        /// <summary>
        /// Comma-separated parameter keys sent to the system parameter query; the constructor
        /// always overwrites this empty initial value.
        /// </summary>
        private string m_allKeyIds = "";
        /// <summary>
        /// Used only to read stored kitchen print schemes; nothing in this class writes through it.
        /// </summary>
        private KitchenPrintDao m_kitchenPrintDao = new KitchenPrintDao();
        /// <summary>
        /// 构造函数
        /// </summary>
        public KitchenPrintNewProxy()
        {
            // The key list is built only while the shared value is null or empty. The first proxy
            // created fills it, and later instances reuse it without rebuilding.
            if (string.IsNullOrEmpty(SysEnvironment.KitSettingValues))
            {
                // The keys are the descriptions that GetDescriptionList returns for
                // KitchenPrintNewData. For descriptions "A" and "B" the shared value becomes
                // "A,B".
                List<string> descList = new KitchenPrintNewData().GetDescriptionList<KitchenPrintNewData>();
                // When no descriptions come back, the shared value is left as it was, and the next
                // constructor tries again.
                if (descList != null && descList.Count > 0)
                {
                    SysEnvironment.KitSettingValues = string.Join(",", descList);
                }
            }

            // Each instance copies the shared value at construction, so a later change to
            // KitSettingValues does not reach an existing proxy.
            m_allKeyIds = SysEnvironment.KitSettingValues;
        }
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public KitchenPrintNewData GetAll()
        {
            KitchenPrintNewData data = new KitchenPrintNewData();
            // This must run first: AttachKitchenPrintSchemes rebuilds schemes from the printer
            // names, ports, IPs, widths and quantities that this call sets on data.
            GetAllSystemParm(data);
            // Leaves data.KitPrintSchemesDataList holding the merged scheme list.
            AttachKitchenPrintSchemes( data);
            return data;
        }

        /// <summary>
        /// 保存所有数据
        /// </summary>
        /// <param name="data"></param>
        public void SaveAll(KitchenPrintNewData data)
        {
            // Flattens the data object back into key/value pairs, the reverse of the
            // SetDictionaryValue step used when loading.
            Dictionary<string, string> allSpdata = data.GetDictionaryValue<KitchenPrintNewData>();
            foreach (var item in allSpdata)
            {
                // Each pair goes out in its own call. An exception part-way through ends the loop
                // after the earlier keys have already been passed to SetValue.
                SystemParmProxy.SetValue(item.Key, item.Value);
            }
        }

        private void GetAllSystemParm(KitchenPrintNewData data)
        {
            //设定查询条件
            SystemParmQuery query = new SystemParmQuery();
            // Limits the query to the keys fixed in the constructor.
            query.KeyIds = m_allKeyIds;
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;//租户
            SystemParmProxy spProxy = new SystemParmProxy();
            // ErrMessage on the result is not examined here; whatever Data holds is applied to the
            // data object.
            SQLResult<Dictionary<string, string>> result = spProxy.Select(query);
            Dictionary<string, string> allSpdata = result.Data;
            data.SetDictionaryValue<KitchenPrintNewData>(allSpdata);
        }

        private void AttachKitchenPrintSchemes(KitchenPrintNewData data)
        {
            // Schemes stored for the current tenant and branch; these take priority over rebuilt
            // ones.
            List<LocalMode.PrintKitchen.KitPrintSchemesData> localList = GetKitchenPrintSchemes();
            // Rebuilt schemes fill gaps only while fewer than ten are stored. With schemes "1" and
            // "99" stored, the count is 2, so "2" to "9" are added for 10 in total. With ten or
            // more stored, the parameter-based schemes are ignored.
            if (localList.Count < 10)
            {
                // This projection is evaluated lazily. Each Contains call below re-reads
                // localList, so schemes added earlier in the loop are also counted.
                var localIds = localList.Select(f => f.KitPrintSchemeNo);
                var dataOldList = ConvertToKitchenPrintSchemes(data);
                foreach (var item in dataOldList)
                {
                    // A rebuilt scheme is added only when no stored scheme has the same number, so
                    // a stored "3" replaces the parameter-based "3".
                    if (!localIds.Contains(item.KitPrintSchemeNo))
                    {
                        localList.Add(item);
                    }
                }
            }
            // The list on data is cleared and then refilled, so anything already in it is
            // discarded.
            data.KitPrintSchemesDataList.Clear();
            data.KitPrintSchemesDataList.AddRange(localList);
        }

        private List<LocalMode.PrintKitchen.KitPrintSchemesData> GetKitchenPrintSchemes()
        {
            LocalMode.PrintKitchen.KitchenPrintSchemesQuery query = new LocalMode.PrintKitchen.KitchenPrintSchemesQuery();
            // Both tenant and branch filter the query, so only this branch's schemes are returned.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            List<LocalMode.PrintKitchen.KitPrintSchemesData> result = new List<LocalMode.PrintKitchen.KitPrintSchemesData>();
            SQLResult<List<LocalMode.PrintKitchen.KitPrintSchemesData>> ret = m_kitchenPrintDao.Select(query);
            // A query error is only written to the log at Debug level. No exception is raised, and
            // execution continues to the AddRange below.
            if (!string.IsNullOrEmpty(ret.ErrMessage))
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("新厨打设置：获取厨打方案错误:{0}", ret.ErrMessage), GLogEnum.Debug);
            }
            // Data is appended whether or not an error was logged.
            result.AddRange(ret.Data);
            return result;
        }
        /// <summary>
        /// Rebuilds ten schemes from the flat per-printer parameters: numbers "1" to "8" as COM
        /// printers, "9" as a WIN printer and "99" from the KitList settings. All ten take the same
        /// bill type from IsOneDishOneBill, are enabled for kitchen printing and have manufacturing
        /// printing off with one copy.
        /// </summary>
        private List<LocalMode.PrintKitchen.KitPrintSchemesData> ConvertToKitchenPrintSchemes(KitchenPrintNewData data)
        {
            List<LocalMode.PrintKitchen.KitPrintSchemesData> result = new List<LocalMode.PrintKitchen.KitPrintSchemesData>();
            // Scheme "1" takes its name, port, IP, paper width and copy count from the parameters
            // ending in 1. For copies, Convert.ToInt32 turns null into 0 and throws
            // FormatException on text that is not an integer.
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter1 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName1,
                KitPrintSchemeNo = "1",
                KitPrinterPort = data.KitchenPort1,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP1,
                KitPrintPaperWidth = data.KitchenPaperWidth1,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty1),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter1);
            // Schemes "2" to "8" repeat the scheme "1" pattern. Each reads the parameters with its
            // own number suffix and is likewise typed COM.
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter2 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName2,
                KitPrintSchemeNo = "2",
                KitPrinterPort = data.KitchenPort2,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP2,
                KitPrintPaperWidth = data.KitchenPaperWidth2,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty2),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter2);
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter3 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName3,
                KitPrintSchemeNo = "3",
                KitPrinterPort = data.KitchenPort3,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP3,
                KitPrintPaperWidth = data.KitchenPaperWidth3,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty3),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter3);
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter4 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName4,
                KitPrintSchemeNo = "4",
                KitPrinterPort = data.KitchenPort4,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP4,
                KitPrintPaperWidth = data.KitchenPaperWidth4,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty4),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter4);
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter5 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName5,
                KitPrintSchemeNo = "5",
                KitPrinterPort = data.KitchenPort5,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP5,
                KitPrintPaperWidth = data.KitchenPaperWidth5,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty5),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter5);
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter6 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName6,
                KitPrintSchemeNo = "6",
                KitPrinterPort = data.KitchenPort6,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP6,
                KitPrintPaperWidth = data.KitchenPaperWidth6,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty6),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter6);
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter7 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName7,
                KitPrintSchemeNo = "7",
                KitPrinterPort = data.KitchenPort7,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP7,
                KitPrintPaperWidth = data.KitchenPaperWidth7,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty7),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter7);
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter8 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName8,
                KitPrintSchemeNo = "8",
                KitPrinterPort = data.KitchenPort8,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitchenIP8,
                KitPrintPaperWidth = data.KitchenPaperWidth8,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty8),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter8);
            // Scheme "9" is typed WIN and names a printer driver instead of a port and IP. Its
            // print model is linux only when KitchenPrintModel9 equals "1"; any other value, null
            // included, gives windows.
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter9 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName9,
                KitPrintSchemeNo = "9",
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.WIN,
                KitPrinter = data.KitchenDrive9,
                KitPrintWinPrintModel = data.KitchenPrintModel9 == "1" ? WinPrintModel.linux : WinPrintModel.windows,
                KitPrintPaperWidth = data.KitchenPaperWidth9,
                KitPrintCopies = Convert.ToInt32(data.KitchenPrintQty9),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter9);
            // Scheme "99" follows the COM pattern but reads the KitList name, port, IP, width and
            // quantity parameters.
            LocalMode.PrintKitchen.KitPrintSchemesData productPrinter99 = new LocalMode.PrintKitchen.KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitListPrinterName,
                KitPrintSchemeNo = "99",
                KitPrinterPort = data.KitListPort,
                KitPrintBillType = data.IsOneDishOneBill ? KitPrintBillType.OneDishOneBill : KitPrintBillType.OneBillManyDish,
                KitPrinterType = PrinterTypeEnum.COM,
                KitPrinterIP = data.KitListIP,
                KitPrintPaperWidth = data.KitListPaperWidth,
                KitPrintCopies = Convert.ToInt32(data.KitListPrintQty),
                ManufWinPrintModel = WinPrintModel.linux,
                ManufBillType = KitPrintBillType.OneBillManyDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            result.Add(productPrinter99);
            // The result always holds exactly ten schemes, in the order 1 to 9 and then 99.
            return result;
        }
    }
}
