/*
 * Loads and saves the kitchen-printing settings for the logged-in tenant. The constructor settles
 * the comma-separated list of setting keys, caching it process-wide in
 * SysEnvironment.KitSettingValues. GetAll builds a fresh KitchenPrintNewData in two steps. First
 * it fills the flat fields from system parameters for those keys. Then it attaches the print
 * schemes stored for the tenant and branch, topped up with schemes built from those flat fields
 * when fewer than ten are stored. SaveAll writes the flat fields back as system parameters one key
 * at a time.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrintNew
{
    /// <summary>
    /// Holds no state of its own beyond the key list and a DAO, so each instance reads fresh data
    /// on every GetAll.
    /// </summary>
    public class KitchenPrintNewProxy
    {
        /// <summary>
        /// Fills the shared key cache only when it is null or empty, so only the first instance
        /// with a non-empty key list pays the cost and later instances reuse it. If
        /// GetDescriptionList yields null or nothing, the cache stays as it was and m_allKeyIds
        /// becomes null or empty.
        /// </summary>
        public KitchenPrintNewProxy()
        {
            if (string.IsNullOrEmpty(SysEnvironment.KitSettingValues))
            {
                KitchenPrintNewData data = new KitchenPrintNewData();
                // The key list comes from GetDescriptionList applied to KitchenPrintNewData, so
                // the set of parameters loaded follows that type's definition.
                List<string> keyIds = data.GetDescriptionList<KitchenPrintNewData>();
                if (keyIds != null && keyIds.Count > 0)
                {
                    // Joins with commas, e.g. keys A and B become "A,B". This string is passed
                    // unchanged as query.KeyIds in GetAllSystemParm.
                    SysEnvironment.KitSettingValues = string.Join(",", keyIds);
                }
            }
            // Snapshot taken at construction. A later change to SysEnvironment.KitSettingValues
            // does not reach this instance.
            m_allKeyIds = SysEnvironment.KitSettingValues;
        }

        /// <summary> 厨打所有系统参数 </summary>
        private string m_allKeyIds = "";

        /// <summary>
        /// One DAO per proxy, used only by GetKitchenPrintSchemes.
        /// </summary>
        private KitchenPrintDao m_kitchenPrintDao = new KitchenPrintDao();

        /// <summary>
        /// 获取所有系统参数
        /// </summary>
        /// <returns></returns>
        public KitchenPrintNewData GetAll()
        {
            // A new object per call, so callers never share or mutate each other's result.
            KitchenPrintNewData data = new KitchenPrintNewData();

            // Must run before scheme attachment, because ConvertToKitchenPrintSchemes reads the
            // flat printer fields this step fills.
            GetAllSystemParm(data);

            AttachKitchenPrintSchemes(data);

            return data;
        }

        /// <summary>
        /// 保存所有系统参数
        /// </summary>
        /// <param name="data"></param>
        public void SaveAll(KitchenPrintNewData data)
        {
            //完整保存（所有纪录都修改）
            Dictionary<string, string> dictInput = data.GetDictionaryValue<KitchenPrintNewData>();
            // The dictionary comes from GetDictionaryValue, the counterpart of the
            // SetDictionaryValue used when loading. Each pair becomes its own SetValue call, so
            // the keys are written one after another.
            foreach (var itm in dictInput)
            {
                SystemParmProxy.SetValue(itm.Key, itm.Value);
            }
        }

        /// <summary>
        ///  绑定厨打系统参数信息
        /// </summary>
        /// <param name="data"></param>
        private void GetAllSystemParm(KitchenPrintNewData data)
        {
            // Selects only the keys in m_allKeyIds, restricted to the current operator's tenant.
            SystemParmQuery query = new SystemParmQuery();
            query.KeyIds = m_allKeyIds;
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SystemParmProxy proxy = new SystemParmProxy();
            // Uses the result's Data directly; no error message is checked here, unlike in
            // GetKitchenPrintSchemes.
            Dictionary<string, string> dict = proxy.Select(query).Data;
            // Populates the properties such as KitchenPrinterName1 or KitchenIP1 that the scheme
            // conversion later reads.
            data.SetDictionaryValue(dict);
        }

        /// <summary>
        /// 填充厨打方案
        /// </summary>
        /// <param name="data"></param>
        private void AttachKitchenPrintSchemes(KitchenPrintNewData data)
        {
            // Stored schemes come first, so a stored scheme always wins over a converted one with
            // the same number.
            List<KitPrintSchemesData> schemes = this.GetKitchenPrintSchemes();
            // The conversion produces exactly ten schemes (numbers 1 to 9 and 99), so ten or more
            // stored schemes skip the top-up entirely. Example: stored numbers 1 and 99 give a
            // count of 2. Converted schemes 2 to 9 are then appended, for ten in total.
            if (schemes.Count < 10)
            {
                // This is a lazy projection over schemes, re-evaluated on every Contains call. It
                // therefore also sees entries appended earlier in the loop.
                var schemesNos = schemes.Select(f => f.KitPrintSchemeNo);
                List<KitPrintSchemesData> sourceSchemes = ConvertToKitchenPrintSchemes(data);
                foreach (KitPrintSchemesData item in sourceSchemes)
                {
                    // Matching is by scheme number string only; other fields of a stored scheme
                    // are never merged with the converted one.
                    if (!schemesNos.Contains(item.KitPrintSchemeNo))
                    {
                        schemes.Add(item);
                    }
                }
            }
            // Clearing first makes the result exactly the merged list, with no leftovers from
            // earlier contents.
            data.KitPrintSchemesDataList.Clear();
            data.KitPrintSchemesDataList.AddRange(schemes);
        }

        /// <summary>
        /// 获取厨打方案
        /// </summary>
        /// <returns></returns>
        private List<KitPrintSchemesData> GetKitchenPrintSchemes()
        {
            // Filters by both tenant and branch, whereas the system parameters are filtered by
            // tenant only.
            KitchenPrintSchemesQuery kitPrintSchemesQuery = new KitchenPrintSchemesQuery();
            kitPrintSchemesQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            kitPrintSchemesQuery.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            List<KitPrintSchemesData> kitPrintSchemes = new List<KitPrintSchemesData>();
            SQLResult<List<KitPrintSchemesData>> result = m_kitchenPrintDao.Select(kitPrintSchemesQuery);
            // The error is only logged. Execution continues with whatever result.Data holds.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("新厨打设置：获取厨打方案错误:{0}", result.ErrMessage), GLogEnum.Error);
            }
            // Copies the elements into a new list, so schemes appended in
            // AttachKitchenPrintSchemes change only this list, not result.Data.
            kitPrintSchemes.AddRange(result.Data);
            return kitPrintSchemes;
        }

        /// <summary>
        /// 转换型厨打方案
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<KitPrintSchemesData> ConvertToKitchenPrintSchemes(KitchenPrintNewData data)
        {
            // Builds one scheme per fixed printer slot from the flat settings. The order is 1 to 8
            // network printers, 9 a Windows printer, then 99 the list printer.
            List<KitPrintSchemesData> list = new List<KitPrintSchemesData>();
            // Scheme 1 uses the slot-1 name, port, IP, paper width and copy count. Kitchen
            // printing and the scheme are enabled, while the Manuf output is disabled with one
            // copy and the Scriban model. The bill type depends only on the shared
            // IsOneDishOneBill flag: a value of true gives OneDishOne, and any other value gives
            // AllDish. Convert.ToInt32 turns a null quantity into 0.
            KitPrintSchemesData col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName1,
                KitPrintSchemeNo = "1",
                KitPrinterPort = data.KitchenPort1,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP1,
                KitPrintPaperWidth = data.KitchenPaperWidth1,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty1),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 2 uses the same network-printer template as scheme 1, taking only the slot-2
            // fields.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName2,
                KitPrintSchemeNo = "2",
                KitPrinterPort = data.KitchenPort2,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP2,
                KitPrintPaperWidth = data.KitchenPaperWidth2,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty2),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 3 uses the same template with the slot-3 fields.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName3,
                KitPrintSchemeNo = "3",
                KitPrinterPort = data.KitchenPort3,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP3,
                KitPrintPaperWidth = data.KitchenPaperWidth3,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty3),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 4 uses the same template with the slot-4 fields.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName4,
                KitPrintSchemeNo = "4",
                KitPrinterPort = data.KitchenPort4,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP4,
                KitPrintPaperWidth = data.KitchenPaperWidth4,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty4),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 5 uses the same template with the slot-5 fields.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName5,
                KitPrintSchemeNo = "5",
                KitPrinterPort = data.KitchenPort5,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP5,
                KitPrintPaperWidth = data.KitchenPaperWidth5,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty5),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 6 uses the same template with the slot-6 fields.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName6,
                KitPrintSchemeNo = "6",
                KitPrinterPort = data.KitchenPort6,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP6,
                KitPrintPaperWidth = data.KitchenPaperWidth6,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty6),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 7 uses the same template with the slot-7 fields.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName7,
                KitPrintSchemeNo = "7",
                KitPrinterPort = data.KitchenPort7,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP7,
                KitPrintPaperWidth = data.KitchenPaperWidth7,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty7),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 8 uses the same template with the slot-8 fields.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName8,
                KitPrintSchemeNo = "8",
                KitPrinterPort = data.KitchenPort8,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitchenIP8,
                KitPrintPaperWidth = data.KitchenPaperWidth8,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty8),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme 9 is the only Windows printer. It sets KitPrinter from KitchenDrive9 and sets
            // no port or IP. KitchenPrintModel9 must equal exactly "1" to select Scriban; any
            // other value, including null or empty, selects Driver.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitchenPrinterName9,
                KitPrintSchemeNo = "9",
                KitPrintBillType = data.IsOneDishOneBill == true ?KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Win,
                KitPrinter = data.KitchenDrive9,
                KitPrintWinPrintModel = data.KitchenPrintModel9 == "1" ? WinPrintModel.Scriban : WinPrintModel.Driver,
                KitPrintPaperWidth = data.KitchenPaperWidth9,
                KitPrintCopies = System.Convert.ToInt32(data.KitchenPrintQty9),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);
            // Scheme number 99 is built from the KitList fields rather than a numbered slot, but
            // with the same network template as schemes 1 to 8.
            col = new KitPrintSchemesData()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = data.KitListPrinterName,
                KitPrintSchemeNo = "99",
                KitPrinterPort = data.KitListPort,
                KitPrintBillType = data.IsOneDishOneBill == true ? KitPrintBillType.OneDishOne : KitPrintBillType.AllDish,
                KitPrinterType = PrinterTypeEnum.Kit_Network,
                KitPrinterIP = data.KitListIP,
                KitPrintPaperWidth = data.KitListPaperWidth,
                KitPrintCopies = System.Convert.ToInt32(data.KitListPrintQty),
                ManufWinPrintModel = WinPrintModel.Scriban,
                ManufBillType = KitPrintBillType.AllDish,
                ManufCopies = 1,
                IsEnableKitPrint = 1,
                IsKitPrintItemUnit = 0,
                IsEnableManuf = 0,
                IsManufPrintItemUnit = 0,
                IsEnable = 1,
            };
            list.Add(col);

            // Always returns ten schemes in the order 1 to 9 then 99, whatever the field values
            // are.
            return list;
        }
    }
}
