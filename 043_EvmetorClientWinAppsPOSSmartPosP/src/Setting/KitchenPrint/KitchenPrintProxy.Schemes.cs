/*
 * Stores and reads the kitchen printing setup and sends kitchen print jobs. Scheme rows go through
 * KitchenPrintDao, and a batch update is also pushed to the server through UpdateForService. The
 * extra print options are packed into a flag integer plus text values and kept as system
 * parameters per template index. GetAll loads them into _tempDic, GetKitchenMoreModelViewModel
 * unpacks them into m_kitchenMoreModell, and SaveBillBaseMore writes them back and reloads.
 * KitPrint hands a job to the master POS, prints it at once, or queues it, and SetItemPrintOption
 * picks a printer number for each sale item from the regional rows.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen;
using KitPrintParam = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using LinqKit;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 厨打设置Proxy
    /// </summary>
    public partial class KitchenPrintProxy
    {
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="kitchenPrint">厨打数据</param>
        /// <returns>保存结果</returns>
        public SQLResult<bool> Save(KitPrintSchemesData kitchenPrint)
        {
            // The result starts as success and turns false only when the DAO reports a non-empty
            // ErrMessage, whose text is then copied across.
            SQLResult<bool> result = new SQLResult<bool> { Data = true };
            KitchenPrintDao dao = new KitchenPrintDao();
            // An Id of 0 marks a scheme that was never stored, so it is inserted; any other Id,
            // including a negative one, takes the update path.
            if (kitchenPrint.Id != 0)
            {
                //更新
                SQLResult<KitPrintSchemesData> updResult = dao.Update(kitchenPrint);
                // Failure is judged only by the error text, and the scheme data the DAO returns is
                // dropped.
                if (!string.IsNullOrEmpty(updResult.ErrMessage))
                {
                    result.ErrMessage = updResult.ErrMessage;
                    result.Data = false;
                }
            }
            else
            {
                //新增
                SQLResult<KitPrintSchemesData> insResult = dao.Insert(kitchenPrint);
                if (!string.IsNullOrEmpty(insResult.ErrMessage))
                {
                    result.ErrMessage = insResult.ErrMessage;
                    result.Data = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="kitchenPrint">厨打数据</param>
        /// <returns>更新结果</returns>
        public SQLResult<bool> Update(KitPrintSchemesData kitchenPrint)
        {
            // Unlike Save, this does not check Id, so the caller must pass a scheme that already
            // exists.
            SQLResult<bool> result = new SQLResult<bool> { Data = true };
            KitchenPrintDao dao = new KitchenPrintDao();
            //更新
            SQLResult<KitPrintSchemesData> updResult = dao.Update(kitchenPrint);
            if (!string.IsNullOrEmpty(updResult.ErrMessage))
            {
                result.ErrMessage = updResult.ErrMessage;
                result.Data = false;
            }
            return result;
        }

        /// <summary>
        /// 批量更新方案
        /// </summary>
        /// <param name="kitchenPrints">厨打数据列表</param>
        /// <returns>更新结果</returns>
        public SQLResult<bool> BatchUpdate(List<KitPrintSchemesData> kitchenPrints)
        {
            SQLResult<bool> result = new SQLResult<bool> { Data = true };
            KitchenPrintDao dao = new KitchenPrintDao();
            // If the local batch update fails, the method returns before anything is sent to the
            // server.
            SQLResult<bool> updResult = dao.BatchUpdate(kitchenPrints);
            if (!string.IsNullOrEmpty(updResult.ErrMessage))
            {
                result.ErrMessage = updResult.ErrMessage;
                result.Data = false;
                return result;
            }
            //更新成功后同步服务器端数据，以保证多个pos项的情况打印正常 
            result = UpdateForService(kitchenPrints);
            // From here on, result holds the outcome of the server sync, so Data reflects
            // UpdateForService rather than the local save.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                // The server's own error text is replaced by a fixed message telling the user the
                // data is saved locally but the server sync failed.
                result.ErrMessage= "本地已保存,服务端同步失败，请稍后再试！";
                result.Data = false;
                return result;
            }

            return result;
        }

        /// <summary>
        /// 获取所有临时数据
        /// </summary>
        public void GetAll()
        {
            // Fetches every parameter under _tempKey for the logged-in tenant, so GetAll must run
            // before GetTemplate, which reads only this cache.
            SystemParmQuery param = new SystemParmQuery();
            param.KeyId = _tempKey;
            param.Action = "all";
            param.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SystemParmProxy proxy = new SystemParmProxy();
            var parmResult = proxy.Select(param);
            // The whole cache is replaced, so values written by SetSysValue show up in reads only
            // after this reload.
            _tempDic = parmResult.Data;
        }
        /// <summary>
        /// Decodes the cached settings of one template index into m_kitchenMoreModell.
        /// </summary>
        public void GetTemplate(int index)
        {
            GetKitchenMoreModelViewModel(_tempDic, index);
        }
        /// <summary>
        /// Each setting is read through TryGetValue with a fallback string, and the fallbacks here
        /// match the ones SaveBillBaseMore writes for null values.
        /// </summary>
        public void GetKitchenMoreModelViewModel(Dictionary<string, string> _dic, int index)
        {
            #region 基础信息
            //厨打更多模式
            KitchenMoreModelPrintItem kitchenMoreModelPrintItem = (KitchenMoreModelPrintItem)34582;
            // The fallback is a fixed enum value turned into its integer string, so a missing key
            // decodes to that flag combination.
            string value = TryGetValue(_dic, "IsKitPrintMoreModel", ((int)kitchenMoreModelPrintItem).ToString(), index);
            int templateSource = 0;
            // int.TryParse sets templateSource to 0 when it fails, so an unparsable value decodes
            // as enum value 0.
            int.TryParse(value, out templateSource);

            KitchenMoreModelPrintItem item = (KitchenMoreModelPrintItem)templateSource;
            // A property becomes true only when all bits of its flag are present; for example,
            // with item = IsPrintPeopleCount | IsKitPrintPrice, those two properties come out
            // true.
            m_kitchenMoreModell.IsPrintConsumerCount = (KitchenMoreModelPrintItem.IsPrintConsumerCount & item) == KitchenMoreModelPrintItem.IsPrintConsumerCount;
            m_kitchenMoreModell.IsPrintPeopleCount = (KitchenMoreModelPrintItem.IsPrintPeopleCount & item) == KitchenMoreModelPrintItem.IsPrintPeopleCount;
            m_kitchenMoreModell.IsPrintBillMemo = (KitchenMoreModelPrintItem.IsPrintBillMemo & item) == KitchenMoreModelPrintItem.IsPrintBillMemo;
            m_kitchenMoreModell.IsKitBillCardNo = (KitchenMoreModelPrintItem.IsKitBillCardNo & item) == KitchenMoreModelPrintItem.IsKitBillCardNo;
            m_kitchenMoreModell.IsKitBillReturnReason = (KitchenMoreModelPrintItem.IsKitBillReturnReason & item) == KitchenMoreModelPrintItem.IsKitBillReturnReason;
            m_kitchenMoreModell.IsKitBillWaiter = (KitchenMoreModelPrintItem.IsKitBillWaiter & item) == KitchenMoreModelPrintItem.IsKitBillWaiter;
            m_kitchenMoreModell.IsKitBillSalesman = (KitchenMoreModelPrintItem.IsKitBillSalesman & item) == KitchenMoreModelPrintItem.IsKitBillSalesman;
            m_kitchenMoreModell.IsKitBillFromType = (KitchenMoreModelPrintItem.IsKitBillFromType & item) == KitchenMoreModelPrintItem.IsKitBillFromType;
            m_kitchenMoreModell.IsKitBillBehaviors = (KitchenMoreModelPrintItem.IsKitBillBehaviors & item) == KitchenMoreModelPrintItem.IsKitBillBehaviors;

            m_kitchenMoreModell.IsKitPrintItemUnit = (KitchenMoreModelPrintItem.IsKitPrintItemUnit & item) == KitchenMoreModelPrintItem.IsKitPrintItemUnit;
            m_kitchenMoreModell.IsKitPrintPrice = (KitchenMoreModelPrintItem.IsKitPrintPrice & item) == KitchenMoreModelPrintItem.IsKitPrintPrice;
            m_kitchenMoreModell.IsKitPrintAmount = (KitchenMoreModelPrintItem.IsKitPrintAmount & item) == KitchenMoreModelPrintItem.IsKitPrintAmount;
            m_kitchenMoreModell.IsNewLine = (KitchenMoreModelPrintItem.IsNewLine & item) == KitchenMoreModelPrintItem.IsNewLine;
            m_kitchenMoreModell.IsKitPrintOrderNo = (KitchenMoreModelPrintItem.IsKitPrintOrderNo & item) == KitchenMoreModelPrintItem.IsKitPrintOrderNo;
            m_kitchenMoreModell.IsKitPrintCurrentDate = (KitchenMoreModelPrintItem.IsKitPrintCurrentDate & item) == KitchenMoreModelPrintItem.IsKitPrintCurrentDate;
            m_kitchenMoreModell.IsKitPrintOper = (KitchenMoreModelPrintItem.IsKitPrintOper & item) == KitchenMoreModelPrintItem.IsKitPrintOper;

            // Font sizes are stored as text labels: "大号" is the fallback for most parts, and "小号"
            // for memo, return reason and tail.
            m_kitchenMoreModell.KitPrintHeadFontSize = TryGetValue(_dic, "KitPrintHeadFontSize", "大号", index);
            m_kitchenMoreModell.KitPrintCardFontSize = TryGetValue(_dic, "KitPrintCardFontSize", "大号", index);
            m_kitchenMoreModell.KitPrintWaiterFontSize = TryGetValue(_dic, "KitPrintWaiterFontSize", "大号", index);
            m_kitchenMoreModell.KitPrintSalesmanFontSize = TryGetValue(_dic, "KitPrintSalesmanFontSize", "大号", index);

            m_kitchenMoreModell.KitBillConsumerCountFontSize = TryGetValue(_dic, "KitBillConsumerCountFontSize", "大号", index);
            m_kitchenMoreModell.KitBillPeopleCountFontSize = TryGetValue(_dic, "KitBillPeopleCountFontSize", "大号", index);
            m_kitchenMoreModell.KitBillMemoFontSize = TryGetValue(_dic, "KitBillMemoFontSize", "小号", index);
            m_kitchenMoreModell.KitBillReturnReasonFontSize = TryGetValue(_dic, "KitBillReturnReasonFontSize", "小号", index);

            m_kitchenMoreModell.KitPrintFromTypeFontSize = TryGetValue(_dic, "KitPrintFromTypeFontSize", "大号", index);
            m_kitchenMoreModell.KitPrintDetailFontSize = TryGetValue(_dic, "KitPrintDetailFontSize", "大号", index);
            m_kitchenMoreModell.KitPrintAttachFontSize = TryGetValue(_dic, "KitPrintAttachFontSize", "大号", index);
            m_kitchenMoreModell.KitPrintTailFontSize = TryGetValue(_dic, "KitPrintTailFontSize", "小号", index);

            int tempInt = 0;
            // If the stored text is not an integer, KitPrintTailBlankRowCount keeps whatever value
            // the model already had; a missing key falls back to "6".
            if (int.TryParse(TryGetValue(_dic, "KitPrintTailBlankRowCount", "6", index), out tempInt))
            {
                m_kitchenMoreModell.KitPrintTailBlankRowCount = tempInt;
            }

            // Only the exact string "Y" counts as true, so "y", an empty string or any other text
            // reads as false.
            m_kitchenMoreModell.IsBoldKitPrintHead = TryGetValue(_dic, "IsBoldKitPrintHead", "N", index) == "Y";
            m_kitchenMoreModell.IsBoldKitPrintCard = TryGetValue(_dic, "IsBoldKitPrintCard", "N", index) == "Y";

            m_kitchenMoreModell.IsBoldKitPrintWaiter = TryGetValue(_dic, "IsBoldKitPrintWaiter", "N", index) == "Y";
            m_kitchenMoreModell.IsBoldKitPrintSalesman = TryGetValue(_dic, "IsBoldKitPrintSalesman", "N", index) == "Y";
            m_kitchenMoreModell.IsBoldKitBillConsumerCount = TryGetValue(_dic, "IsBoldKitBillConsumerCount", "N", index) == "Y";
            m_kitchenMoreModell.IsBoldKitBillMemo = TryGetValue(_dic, "IsBoldKitBillMemo", "N", index) == "Y";
            m_kitchenMoreModell.IsBoldKitBillReturnReason = TryGetValue(_dic, "IsBoldKitBillReturnReason", "N", index) == "Y";

            m_kitchenMoreModell.IsFourDirectionKitPrintCard = TryGetValue(_dic, "IsFourDirectionKitPrintCard", "N", index) == "Y";

            m_kitchenMoreModell.IsBoldKitPrintFromType = TryGetValue(_dic, "IsBoldKitPrintFromType", "N", index) == "Y";

            m_kitchenMoreModell.IsBoldKitPrintDetail = TryGetValue(_dic, "IsBoldKitPrintDetail", "N", index) == "Y";
            m_kitchenMoreModell.IsBoldKitPrintAttach = TryGetValue(_dic, "IsBoldKitPrintAttach", "N", index) == "Y";
            // IsHaveIndex is the only flag here that falls back to "Y", so it is on when its key
            // is missing.
            m_kitchenMoreModell.IsHaveIndex = TryGetValue(_dic, "IsHaveIndex", "Y", index) == "Y";
            m_kitchenMoreModell.IsBoldKitPrintTail = TryGetValue(_dic, "IsBoldKitPrintTail", "N", index) == "Y";

            #endregion
        }
        /// <summary>
        /// 厨打更多设置保存到当前模板（PrintTemplateId，未设时为默认模板 0）
        /// </summary>
        public void SaveBillBaseMore()
        {
            // A negative template id is saved to template 0.
            SaveBillBaseMore(m_printTemplateId >= 0 ? m_printTemplateId : 0);
        }

        /// <summary>
        /// 厨打设置页的保存：开关和各项由属性即时保存，这里保存只在内存中的厨打更多设置，再重读缓存
        /// </summary>
        public void SaveAll()
        {
            // The save already ends with GetAll, and this reloads the cache once more.
            SaveBillBaseMore();
            GetAll();
        }

        /// <summary>
        /// Does the reverse of GetKitchenMoreModelViewModel: it packs the booleans into one flag
        /// value, writes every setting under the same keys for template index, and reloads the
        /// cache.
        /// </summary>
        public void SaveBillBaseMore(int index)
        {
            // Starts from None and ORs in each enabled flag. For example, if only IsPrintBillMemo
            // and IsKitPrintOper are true, item is those two flags, and reading it back sets only
            // those two booleans.
            KitchenMoreModelPrintItem item = KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsPrintConsumerCount ? KitchenMoreModelPrintItem.IsPrintConsumerCount : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsPrintPeopleCount ? KitchenMoreModelPrintItem.IsPrintPeopleCount : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsPrintBillMemo ? KitchenMoreModelPrintItem.IsPrintBillMemo : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitBillCardNo ? KitchenMoreModelPrintItem.IsKitBillCardNo : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitBillReturnReason ? KitchenMoreModelPrintItem.IsKitBillReturnReason : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitBillWaiter ? KitchenMoreModelPrintItem.IsKitBillWaiter : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitBillSalesman ? KitchenMoreModelPrintItem.IsKitBillSalesman : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitBillFromType ? KitchenMoreModelPrintItem.IsKitBillFromType : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitBillBehaviors ? KitchenMoreModelPrintItem.IsKitBillBehaviors : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitPrintItemUnit ? KitchenMoreModelPrintItem.IsKitPrintItemUnit : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitPrintPrice ? KitchenMoreModelPrintItem.IsKitPrintPrice : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitPrintAmount ? KitchenMoreModelPrintItem.IsKitPrintAmount : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsNewLine ? KitchenMoreModelPrintItem.IsNewLine : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitPrintOrderNo ? KitchenMoreModelPrintItem.IsKitPrintOrderNo : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitPrintCurrentDate ? KitchenMoreModelPrintItem.IsKitPrintCurrentDate : KitchenMoreModelPrintItem.None;
            item |= m_kitchenMoreModell.IsKitPrintOper ? KitchenMoreModelPrintItem.IsKitPrintOper : KitchenMoreModelPrintItem.None;

            // The flag set is stored as its integer text, which the reader turns back into the
            // enum with int.TryParse.
            SetSysValue("IsKitPrintMoreModel", ((int)item).ToString(), index);

            // A null font size is written as the same fallback the reader uses, so null is never
            // stored.
            SetSysValue("KitPrintHeadFontSize", m_kitchenMoreModell.KitPrintHeadFontSize ?? "大号", index);
            SetSysValue("KitPrintCardFontSize", m_kitchenMoreModell.KitPrintCardFontSize ?? "大号", index);
            SetSysValue("KitPrintWaiterFontSize", m_kitchenMoreModell.KitPrintWaiterFontSize ?? "大号", index);
            SetSysValue("KitPrintSalesmanFontSize", m_kitchenMoreModell.KitPrintSalesmanFontSize ?? "大号", index);

            SetSysValue("KitBillConsumerCountFontSize", m_kitchenMoreModell.KitBillConsumerCountFontSize ?? "大号", index);
            SetSysValue("KitBillPeopleCountFontSize", m_kitchenMoreModell.KitBillPeopleCountFontSize ?? "大号", index);
            SetSysValue("KitBillMemoFontSize", m_kitchenMoreModell.KitBillMemoFontSize ?? "小号", index);
            SetSysValue("KitBillReturnReasonFontSize", m_kitchenMoreModell.KitBillReturnReasonFontSize ?? "小号", index);
            SetSysValue("KitPrintFromTypeFontSize", m_kitchenMoreModell.KitPrintFromTypeFontSize ?? "大号", index);
            SetSysValue("KitPrintDetailFontSize", m_kitchenMoreModell.KitPrintDetailFontSize ?? "大号", index);
            SetSysValue("KitPrintAttachFontSize", m_kitchenMoreModell.KitPrintAttachFontSize ?? "大号", index);
            SetSysValue("KitPrintTailFontSize", m_kitchenMoreModell.KitPrintTailFontSize ?? "小号", index);
            // The row count is written as integer text so that int.TryParse on the reading side
            // accepts it.
            SetSysValue("KitPrintTailBlankRowCount", m_kitchenMoreModell.KitPrintTailBlankRowCount.ToString(), index);

            // Booleans are stored as "Y"/"N" to match the reader's comparison with "Y".
            SetSysValue("IsBoldKitPrintHead", m_kitchenMoreModell.IsBoldKitPrintHead ? "Y" : "N", index);
            SetSysValue("IsBoldKitPrintCard", m_kitchenMoreModell.IsBoldKitPrintCard ? "Y" : "N", index);

            SetSysValue("IsBoldKitPrintWaiter", m_kitchenMoreModell.IsBoldKitPrintWaiter ? "Y" : "N", index);
            SetSysValue("IsBoldKitPrintSalesman", m_kitchenMoreModell.IsBoldKitPrintSalesman ? "Y" : "N", index);
            SetSysValue("IsBoldKitBillConsumerCount", m_kitchenMoreModell.IsBoldKitBillConsumerCount ? "Y" : "N", index);
            SetSysValue("IsBoldKitBillMemo", m_kitchenMoreModell.IsBoldKitBillMemo ? "Y" : "N", index);
            SetSysValue("IsBoldKitBillReturnReason", m_kitchenMoreModell.IsBoldKitBillReturnReason ? "Y" : "N", index);

            SetSysValue("IsFourDirectionKitPrintCard", m_kitchenMoreModell.IsFourDirectionKitPrintCard ? "Y" : "N", index);

            SetSysValue("IsBoldKitPrintFromType", m_kitchenMoreModell.IsBoldKitPrintFromType ? "Y" : "N", index);
            SetSysValue("IsHaveIndex", m_kitchenMoreModell.IsHaveIndex ? "Y" : "N", index);
            SetSysValue("IsBoldKitPrintDetail", m_kitchenMoreModell.IsBoldKitPrintDetail ? "Y" : "N", index);
            SetSysValue("IsBoldKitPrintAttach", m_kitchenMoreModell.IsBoldKitPrintAttach ? "Y" : "N", index);
            SetSysValue("IsBoldKitPrintTail", m_kitchenMoreModell.IsBoldKitPrintTail ? "Y" : "N", index);
            // Reloads _tempDic so that a later GetTemplate sees the values just written.
            GetAll();
        }

        /// <summary>
        /// 厨打
        /// </summary>
        /// <param name="orderData">商品订单数据</param>
        /// <param name="itemDatas">商品数据</param>
        /// <param name="printType">打印类型</param>
        /// <param name="sourceAreaName">打印原始区域名称，配菜单用</param>
        /// <param name="source">操作来源，""为点菜，"Adjust"为加减菜</param>
        /// <returns>厨打结果</returns>
        public SQLResult<string> KitPrint(SaleOrderData orderData, List<SaleItemData> itemDatas, KitPrintType printType,string sourceAreaName=null,string source="")
        {
            // A result with no ErrMessage means success; on the queued path that means the job was
            // accepted, not that it was printed.
            var result = new SQLResult<string>();
            // The print parameters are built from the result of Serial.Copy, not from the caller's
            // list.
            var _itemDatas = Serial.Copy(itemDatas) as List<SaleItemData>;

            // The log records the print title, order number, item count and the calling type and
            // method taken from stack frame 1; orderData and itemDatas are used here, so neither
            // may be null.
            string LogMsg = $@"厨房打印{GetTitle(printType, KitPrintCategory.PrintCategoryConnect)}：单号[{orderData.OrderNo}]，品项条数[{itemDatas.Count}]，from {new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName + new StackTrace().GetFrame(1).GetMethod().Name}";
            GLog.Instance.WriteLog(LogMsg, GLogEnum.Debug_Print);

            //深拷贝订单
            SaleOrderData _orderData = Serial.Copy(orderData) as SaleOrderData;
            //20200521深拷贝的原始位置不会上传数据到服务端，导致多POS情况起作用
            _orderData.ItemList = new List<SaleItemData>();
            // The item list of the order sent to print is replaced by the passed items, so only
            // those items print, not the order's full list.
            _orderData.ItemList.AddRange(_itemDatas);

            // A POS that is not the master sends the job to the master through the web service and
            // returns without checking the local enable settings.
            if (!new SQLiteSyncSaleProxy().IsMasterPos && orderData != null)
            {
                //调用主收银厨打
                var proxy = new WebServiceClientProxy();
                var PrintResult = proxy.KitPrint(_orderData, printType, sourceAreaName);
                // A failure from the master is logged and then thrown as an exception, not
                // returned in ErrMessage.
                if (!string.IsNullOrEmpty(PrintResult.ErrMessage))
                {
                    GLog.Instance.WriteLog($@"调用主收银厨打失败:{PrintResult.ErrMessage}", GLogEnum.Debug_Print);
                    throw new Exception(PrintResult.ErrMessage);
                }
                // On success, the item names are logged joined by commas, e.g. "A,B".
                if (_orderData?.ItemList!=null && _orderData.ItemList.Count>0)
                {
                    IEnumerable<string> itemNames= _orderData.ItemList.Select(x => x.ItemName);
                    string itemsStr= string.Join(",", itemNames);
                    GLog.Instance.WriteLog($@"成功调用主收银订单{_orderData.OrderNo}厨打指令:品项[{itemsStr}]", GLogEnum.Debug_Print);
                }
                return result;
            }

            //是否启用厨打
            if (!SysEnvironment.KitchenPrintVisible && SysEnvironment.IsBaked)
            {
                // When kitchen printing is hidden and IsBaked is set, the method returns success
                // without printing or setting an error.
                return result;
            }

            //检查厨打是否启用
            if (!Enable)
            {
                // A disabled setting is reported through ErrMessage instead of being thrown.
                result.ErrMessage = string.Format("厨打设置未开启");
                return result;
            }

            // Preview and test prints run KitPrint_Do1 on the calling thread; the source argument
            // is not passed on this path.
            if (m_isPrintPreView || m_isPrintTest)
            {
                KitPrint_Do1(new KitPrintParam.KitPrintParam(_orderData, _orderData.ItemList, printType,sourceAreaName));
                return result;
            }
            //异步打印，避免调用主Pos超时导致内存噗通本机问题
            Task.Factory.StartNew(() => 
            {
                //厨打走独立线程 
                KitPrintOperator.Instance.KitAdd(new KitPrintParam.KitPrintParam(_orderData, _orderData.ItemList, printType, sourceAreaName,source));
            });
            // Returns as soon as the task is started, possibly before KitAdd has run, and nothing
            // here observes exceptions raised inside the task.
            return result;
        }
        
        /// <summary>
        /// 设置品项打印选项
        /// </summary>
        /// <param name="_ptype"></param>
        /// <param name="areaId"></param>
        /// <param name="itemDatas"></param>
        /// <param name="itemRegionals"></param>
        public void SetItemPrintOption(PrintType _ptype, long areaId, List<SaleItemData> itemDatas, List<ItemRegionalData> itemRegionals)
        {
            // A null or empty list leaves everything unchanged.
            if (itemDatas == null || !itemDatas.Any())
            {
                return;
            }
            // For each item, builds a filter expression, takes the first matching regional row and
            // writes a new PrintOptionData with that row's printer number.
            itemDatas.ForEach(item => 
            {
                //打印查找匹配条件
                System.Linq.Expressions.Expression<Func<ItemRegionalData, bool>> filter;
                // Items printed as sub-dishes match on SubdId, all others on ItemId; ItemData must
                // be non-null for every item.
                if (item.ItemData.PrintOptionData != null && item.ItemData.PrintOptionData.IsSubdPrint)
                {
                    filter = x => x.SubdId == item.ItemData.PrintOptionData.SubdId;
                }
                else
                {
                    filter = x => x.ItemId == item.ItemId; 
                }
                if (_ptype == PrintType.PrintType_Kitchen)
                {
                    // Because && binds tighter than ||, a row matches if its type is 1 with
                    // SettingId 0 in any area, or its type is 2 with AreaId equal to areaId. For
                    // example, with areaId 5, a type-2 row of area 3 is skipped.
                    filter = filter.And(x => (int)x.KitchenRegionalType == 1 && x.SettingId == 0 || (int)x.KitchenRegionalType == 2 && x.AreaId == areaId);
                }
                else
                {
                    // Any print type other than kitchen uses the same rule on ProductRegionalType.
                    filter = filter.And(x => (int)x.ProductRegionalType == 1 && x.SettingId == 0 || (int)x.ProductRegionalType == 2 && x.AreaId == areaId);
                }
                // The row-number rule applies only to items that are not printed as sub-dishes.
                if (item.ItemData.PrintOptionData == null || (item.ItemData.PrintOptionData != null && !item.ItemData.PrintOptionData.IsSubdPrint))
                {
                    //菜品组合元素做行数相同匹配
                    if (item.ItemId < 0 && item.ItemCategoryId < 0)
                    {
                        // Combination elements, marked by a negative ItemId and ItemCategoryId,
                        // must also match RowIndex to RowNo, so each element gets the printer of
                        // its own row.
                        filter = filter.And(x => x.RowIndex == item.RowNo);
                    }
                }

                // When several rows match, the first in list order wins.
                var regional = itemRegionals.AsQueryable().FirstOrDefault(filter);
                // With no matching row, PrinterNo becomes "0"; LabelPrintOpened is copied from the
                // item.
                ItemOptionPrintData optionPrintData = new ItemOptionPrintData
                {
                    PrinterNo = regional == null ? "0" : regional.PrinterNo,
                    LabelPrintOpened = item.LabelPrint
                };

                // The whole option object is replaced, so the previous IsSubdPrint and SubdId are
                // not carried over, and a later call on the same items matches by ItemId.
                item.ItemData.PrintOptionData = optionPrintData;
            });

        }
    }
}
