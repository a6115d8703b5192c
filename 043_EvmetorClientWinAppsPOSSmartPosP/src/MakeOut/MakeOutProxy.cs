/*
 * Runs the kitchen make-out workflow for the POS: it reads and saves display settings, records and
 * reverses make-outs, and builds the list of unfinished items. Settings are stored as JSON in
 * system parameters. Make-out settings are read from SQLite parameters first and fall back to the
 * general parameters. SelectNoFinihDataList is the main path. It takes pending rows from
 * MakeOutDao, filters them by area and pending count, and can start voice reminders on background
 * tasks. It then enriches the rows from online and offline orders, sale flows and returns, stamps
 * bill dates and sorts them. Static fields read configuration once at type initialisation, while
 * each instance holds its own DAOs.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Microsoft.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut
{
    /// <summary>
    /// 出品业务代理类
    /// </summary>
    public class MakeOutProxy
    {
        /// <summary>
        /// Key for the serialized MakeOutSetData JSON, used both in SQLite parameters and in the
        /// general system parameters that serve as fallback.
        /// </summary>
        private static string MAKE_OUT_SET_Key = "MAKE_OUT_SET_KEY";

        /// <summary>
        /// Key for the second-screen settings JSON, which is kept only in the general system
        /// parameters.
        /// </summary>
        private static string SECOND_SCREEN_SET_KEY = "SECOND_SCREEN_SET_KEY";

        /// <summary>
        /// Client identifier, read once when the type initialises.
        /// </summary>
        private static readonly string _guid = Evmetor.Client.WinApps.POS.Common.SysTool.GetClientGuid();

        private static readonly string CALLNUM_OPENAUDIO_STR = "CallNumOpenAudio";

        /// <summary>
        /// Evaluated once at type initialisation. The default "Y" means voice reminders are on
        /// unless the CallNumOpenAudio parameter holds another value, and a later change to that
        /// parameter is not seen by this process.
        /// </summary>
        private static readonly bool IsOpenAudio = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, CALLNUM_OPENAUDIO_STR, "Y") == "Y";

        /// <summary>
        /// DAO for make-out records: saving, reversing, the pending list, history, sale flow lookup
        /// and deletion.
        /// </summary>
        private MakeOutDao _makeOutDao = new MakeOutDao();

        /// <summary>
        /// Used only by the background reminder tasks to update remind status.
        /// </summary>
        private DishOutDao _dishOutDao = new DishOutDao();

        private readonly SmartLog.GLog _gLog = SmartLog.GLog.Instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MakeOutProxy()
        {
        }

        /// <summary>
        /// 获取出品设置数据
        /// </summary>
        /// <returns></returns>
        public MakeOutSetData GetMakeOutSetData()
        {
            // SQLite parameters take priority; the general parameters are consulted only when
            // SQLite has no value or an empty one.
            string value = SQLiteSystemParmProxy.GetValue(MAKE_OUT_SET_Key, "");
            if (string.IsNullOrEmpty(value))
            {
                value = SystemParmProxy.GetValue(MAKE_OUT_SET_Key, "");
            }
            if (string.IsNullOrEmpty(value))
            {
                // With no stored value in either place, callers get a default-constructed settings
                // object, never null.
                return new MakeOutSetData();
            }
            // Unlike GetSecondScreenSetData, a deserialization exception here is not caught and
            // reaches the caller.
            return JsonConvert.DeserializeObject<MakeOutSetData>(value);
        }

        public bool SetMakeOutSetData(MakeOutSetData makeOutSetData)
        {
            // Writes only to SQLite parameters, so after a save GetMakeOutSetData returns this
            // value instead of the general-parameter fallback; the remaining arguments are fixed
            // values.
            return SQLiteSystemParmProxy.SetValue(MAKE_OUT_SET_Key, JsonConvert.SerializeObject(makeOutSetData), -1L, 0, (Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SysParmsCategory)0);
        }

        public bool SetSecondScreenSetData(SecondScreenSetData secondScreenSetData)
        {
            // Stored in the general system parameters, which is the only place
            // GetSecondScreenSetData reads from.
            return SystemParmProxy.SetValue(SECOND_SCREEN_SET_KEY, JsonConvert.SerializeObject(secondScreenSetData));
        }

        public SecondScreenSetData GetSecondScreenSetData()
        {
            // An empty or missing value yields a default object without attempting to deserialize.
            string text = SystemParmProxy.GetValue(SECOND_SCREEN_SET_KEY, "");
            SecondScreenSetData result = new SecondScreenSetData();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            try
            {
                return JsonConvert.DeserializeObject<SecondScreenSetData>(text);
            }
            catch (Exception ex)
            {
                // Malformed JSON is logged as an error and replaced by defaults, so the second
                // screen still gets a usable object.
                SmartLog.GLog.Instance.WriteLog("[GetSecondScreenSetData]异常:" + ex, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.Error);
                return new SecondScreenSetData();
            }
        }

        /// <summary>
        /// 出品操作
        /// </summary>
        /// <param name="makeOutData"></param>
        /// <returns></returns>
        public SQLResult<bool> MakeOut(List<BaseOutData> makeOutData, bool isPrint = true)
        {
            // The JSON round trip deep-copies the list, so the DAO works on separate objects while
            // the caller's original list is what goes to the printer.
            List<BaseOutData> new_data = JsonConvert.DeserializeObject<List<BaseOutData>>(JsonConvert.SerializeObject(makeOutData));
            SQLResult<bool> sQLResult = this._makeOutDao.SaveMakeOut(new_data);
            // Printing happens only when the save reported no error message and isPrint is true;
            // the non-short-circuit & evaluates both operands, neither of which has side effects.
            if (string.IsNullOrEmpty(sQLResult.ErrMessage) & isPrint)
            {
                new PrintProxy().AddPrintData(makeOutData);
            }
            return sQLResult;
        }

        /// <summary>
        /// Single-record overload. The same list instance goes to both the DAO and the printer,
        /// with no deep copy.
        /// </summary>
        public SQLResult<bool> MakeOut(BaseOutData makeOutData, bool isPrint = true)
        {
            List<BaseOutData> baseOutDatas = new List<BaseOutData>
            {
                makeOutData
            };
            SQLResult<bool> sQLResult = this._makeOutDao.SaveMakeOut(baseOutDatas);
            if (string.IsNullOrEmpty(sQLResult.ErrMessage) & isPrint)
            {
                new PrintProxy().AddPrintData(baseOutDatas);
            }
            return sQLResult;
        }

        /// <summary>
        /// 撤销出品
        /// </summary>
        /// <param name="baseOutDatas"></param>
        /// <returns></returns>
        public SQLResult<bool> ReverseMakeOut(List<BaseOutData> baseOutDatas)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            // Ids that do not parse as long are dropped, so only numeric values reach the IN
            // clause, and duplicates are removed. For example, "12", "12" and "A-3" become just
            // "12".
            List<string> flowIds = (from x in baseOutDatas
                                  select ((DishOutData)x).Id).Distinct().Where(x => long.TryParse(x, out _)).ToList();
            string s_where_express = "AND a.int_flowid in (" + string.Join(",", flowIds) + ") ";
            // The interval 12000 is the same default that GetMakeOutRecord uses.
            SQLResult<List<BaseOutData>> sQLResult = _makeOutDao.SelectDataList(12000, s_where_express);
            List<BaseOutData> data = sQLResult?.Data;
            if (data == null || data.Count <= 0)
            {
                // When no stored record matches, the result carries this error message and its
                // Data is left at its default.
                result.ErrMessage = "[出品数据不存在]:";
                return result;
            }
            // Stored records are keyed by FlowId as a string so they can be matched against the Id
            // strings of the requested rows; two stored records with the same FlowId would make
            // ToDictionary throw.
            Dictionary<string, BaseOutData> dictionary = (from x in data
                                                          select x).ToDictionary((BaseOutData x) => ((DishOutData)x).FlowId.ToString(), (BaseOutData x) => x);
            foreach (BaseOutData baseOutData in baseOutDatas)
            {
                if (dictionary.Keys.Contains(((DishOutData)baseOutData).Id))
                {
                    // The quantity being reversed is added to the stored record's CheckNum. For
                    // example, stored 3 plus reversing 2 gives 5, and the DAO receives both the
                    // adjusted stored rows and the requested rows.
                    dictionary[((DishOutData)baseOutData).Id].CheckNum += baseOutData.CheckNum;
                }
            }
            return this._makeOutDao.ReverseMakeOut(data, baseOutDatas);
        }

        /// <summary>
        /// 获取出品记录
        /// </summary>
        /// <param name="interval"></param>
        /// <returns></returns>
        public SQLResult<List<BaseOutData>> GetMakeOutRecord(int interval = 12000)
        {
            // Thin pass-through. GetRevokeData calls the same DAO method but keeps only the latest
            // batch.
            return _makeOutDao.SelectMakeOutRecordList(interval);
        }

        /// <summary>
        /// 获取未出完的数据
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<BaseOutData>> SelectNoFinihDataList(MakeOutSetData makeOutSetData, bool isRemind = true)
        {
            // If the DAO returns no Data, every step below is skipped and the DAO result is
            // returned unchanged.
            SQLResult<List<BaseOutData>> sQLResult = this._makeOutDao.SelectNoFinihDataList(makeOutSetData);
            if (sQLResult.Data != null)
            {
                if (makeOutSetData.AreaCheckList != null && makeOutSetData.AreaCheckList.Count > 0)
                {
                    // The area filter applies only when areas are configured, and rows with AreaId
                    // 0 or less are always kept. For example, with the list {2}, rows in areas 0,
                    // 2 and 5 leave 0 and 2.
                    sQLResult.Data.RemoveAll((BaseOutData x) => (((DishOutData)x).AreaId > 0) && !makeOutSetData.AreaCheckList.Contains(((DishOutData)x).AreaId));
                }
                sQLResult.Data.RemoveAll((BaseOutData x) => x.TreatMakeOutNum <= 0m);
                // Distinct bill numbers of every remaining row; all order, sale flow and return
                // lookups below use this list.
                var source = (from x in sQLResult.Data
                              select ((DishOutData)x).BillNo into x
                              group x by x).Select(x => x.Key);
                List<string> allBillNoList = source.ToList();
                // A bill counts as new when any of its rows has RemindStatus 0 and Hurry equal to
                // a single space.
                List<string> newBillNoList = (from x in sQLResult.Data.Where(c=>((DishOutData)c).RemindStatus == 0 && ((DishOutData)c).Hurry == " ")
                                                   group ((DishOutData)x).BillNo by ((DishOutData)x).BillNo into x
                                                   select x.Key).ToList();
                // Passing isRemind as false refreshes the list silently. The task is not awaited,
                // so this method returns at once while the sound and the status update run in the
                // background.
                if (isRemind && newBillNoList != null && newBillNoList.Any() && IsOpenAudio)
                {
                    this._gLog.WriteLog("出品新订单数据语音提醒，" + JsonConvert.SerializeObject(newBillNoList), SmartLog.GLogEnum.Info);
                    var taskFactory = new TaskFactory();
                    taskFactory.StartNew(() =>
                    {
                        // The spoken text means "You have a new order"; the status update runs
                        // only after the sound finishes.
                        SysTool.AwaitPlaySound(0, "您有新订单");
                        _dishOutDao.UpdateRemindStatus(newBillNoList, 1, 1);
                    });
                }
                // Timeout candidates have RemindStatus 0 or 1 and IsTimeOut set, so a row of a new
                // bill can also appear in this list.
                List<BaseOutData> timeOutItemList = sQLResult.Data.Where(c => (((DishOutData)c).RemindStatus == 0 || ((DishOutData)c).RemindStatus == 1) && c.IsTimeOut)
                    .ToList();
                if (isRemind && timeOutItemList != null && timeOutItemList.Any() && IsOpenAudio)
                {
                    var taskFactory = new TaskFactory();
                    taskFactory.StartNew(() =>
                    {
                        foreach (var item in timeOutItemList)
                        {
                            // Each timed-out row gets its own announcement, played in sequence:
                            // "桌位" (table) when TableNo is not "0", otherwise "餐号" (meal number),
                            // followed by GetfoodNo, the dish name and "item has timed out".
                            SysTool.AwaitPlaySound(0, (((DishOutData)item).TableNo != "0" ? "桌位" : "餐号") + ((DishOutData)item).GetfoodNo + "的" + ((DishOutData)item).DishName + "品项已超时");
                        }
                        // This update is keyed by flow id strings, whereas the new-order update
                        // uses bill numbers; it runs after every announcement has played.
                        _dishOutDao.UpdateRemindStatus(timeOutItemList.Select(c => ((DishOutData)c).FlowId.ToString()).ToList(), 0, 2);
                    });
                }

                List<OfflineOrderData> offOrderDatas = this.SelectOffOrderDataList(allBillNoList);
  
                // A bill found in the "offsaleflows" table is treated as offline, and a null
                // result becomes an empty list. The offline subset below still includes position
                // rows, whose Id contains "-".
                List<SaleFlowData> offSaleFlowDatas = this._makeOutDao.SelectSaleFlowData(allBillNoList, "offsaleflows")?.Data ?? new List<SaleFlowData>();
                var offBillNoList = offSaleFlowDatas.Select(x => (x.Billno)).ToList();
                var offSale = sQLResult.Data.Where(x => offBillNoList.Contains(((DishOutData)x).BillNo)).ToList();
                this.SetOffOrderData(offOrderDatas, offSaleFlowDatas, offSale);

                List<SaleOrderData> saleOrderDatas = this.SelectSaleOrderDataList(allBillNoList);

                List<SaleFlowData> saleFlowDatas = this._makeOutDao.SelectSaleFlowData(allBillNoList, "saleflows")?.Data ?? new List<SaleFlowData>();
                // Every other row is treated as online. ClearBaseOutData then keeps only rows with
                // a matching online sale flow and no "-" in Id.
                var sale = sQLResult.Data.Where(x => !offBillNoList.Contains(((DishOutData)x).BillNo)).ToList();
                sale = this.ClearBaseOutData(sale, saleFlowDatas);
                // SetSaleOrderData resets NumBack to zero through SetSaleFlowData, so it must run
                // before the return quantities are added below or those additions would be wiped.
                this.SetSaleOrderData(saleOrderDatas, saleFlowDatas, sale);
            
                // Position rows are taken from the full list whatever their channel.
                // SetPositionData removes whole dish groups whose sale flow quantity is not
                // positive.
                List<BaseOutData> positionDatas = sQLResult.Data.Where(x => ((DishOutData)x).Id.Contains("-")).ToList();
                this.SetPositionData(positionDatas, saleFlowDatas, offSaleFlowDatas);
                List<BaseOutData> dataList = new List<BaseOutData>();
                dataList.AddRange(sale);
                // Offline position rows are excluded here because positionDatas is added next;
                // without this they would appear twice.
                dataList.AddRange(offSale.Where(x => !((DishOutData)x).Id.Contains("-")));
                dataList.AddRange(positionDatas);
                foreach (BaseOutData item in positionDatas)
                {
                    // For position rows, PositionMemo replaces the attach-property text shown for
                    // the item.
                    item.AttachPropertyJson = ((DishOutData)item).PositionMemo;
                }
                dataList.RemoveAll((BaseOutData x) => x.TreatMakeOutNum <= 0m);
                // Sorts according to the settings. The final OrderBy on BillDate is stable, so
                // this order survives among rows that share a bill date.
                dataList = MakeOutSort.SortMakeOutData(makeOutSetData, dataList);
                if (allBillNoList.Count > 0)
                {
                    ReturnItemProxy returnItemProxy = new ReturnItemProxy();
                    ReturnItemQuery returnItemQuery = new ReturnItemQuery();
                    returnItemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    returnItemQuery.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    returnItemQuery.AllType = true;
                    // Each bill number is quoted with any single quote doubled, so O'1 becomes
                    // 'O''1'.
                    returnItemQuery.Where = " BillNo IN (" + string.Join(",", (from x in allBillNoList
                                                                               select "'" + (x ?? string.Empty).Replace("'", "''") + "'").ToList()) + ") ";
                    ReturnItemQuery query = returnItemQuery;
                    SQLResult<List<ReturnItemData>> sQLResult2 = returnItemProxy.Select(query);
                    // A null result makes the lifted comparison false, and return handling is
                    // skipped.
                    if (sQLResult2?.Data.Count > 0)
                    {
                        List<ReturnItemData> returnItemDatas = sQLResult2.Data;
                        foreach (BaseOutData baseOutData in dataList)
                        {
                            foreach (ReturnItemData returnItem in (from x in returnItemDatas
                                                                   where x.BillNo == ((DishOutData)baseOutData).BillNo
                                                                   select x).ToList())
                            {
                                if (returnItem.FlowId > 0)
                                {
                                    if (returnItem.FlowId == ((DishOutData)baseOutData).FlowId)
                                    {
                                        // A return that carries a FlowId adds its absolute
                                        // quantity only to the row with the same FlowId. For
                                        // example, a quantity of -2 raises NumBack by 2.
                                        baseOutData.NumBack += Math.Abs(returnItem.Quantity);
                                    }
                                }
                                else
                                {
                                    // A return without a FlowId is resolved through the offline
                                    // orders of all listed bills by matching bill number and item
                                    // id. GetOffBillSaleItems queries again for every such return
                                    // and every row.
                                    SaleItemData saleItemData = (from s in this.GetOffBillSaleItems(allBillNoList)
                                                                 where s.OrderNo == returnItem.BillNo && s.ItemId == returnItem.ItemId
                                                                 select s).FirstOrDefault();
                                    if (saleItemData != null && saleItemData.ChildItems != null && saleItemData.ChildItems.Count > 0)
                                    {
                                        List<SaleItemData> matchedChildItems = (from x in saleItemData.ChildItems
                                                                    where x.OrderNo == ((DishOutData)baseOutData).BillNo && x.FlowId == ((DishOutData)baseOutData).FlowId
                                                                    select x).ToList();
                                        if (matchedChildItems.Count > 0)
                                        {
                                            // The child items matching this row's bill and flow
                                            // are summed, and the absolute value of the total is
                                            // added to NumBack.
                                            baseOutData.NumBack += Math.Abs(matchedChildItems.Sum((SaleItemData x) => x.SaleQuantity));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (BaseOutData item2 in dataList)
                {
                    // A whole-valued decimal is normalised to scale 0, so 2.00m becomes 2m and
                    // displays as "2"; fractional values such as 1.5 are left as they are.
                    if (((DishOutData)item2).Num == (decimal)(int)((DishOutData)item2).Num)
                    {
                        ((DishOutData)item2).Num = (decimal)(int)((DishOutData)item2).Num;
                    }
                    if (((DishOutData)item2).NumOut == (decimal)(int)((DishOutData)item2).NumOut)
                    {
                        ((DishOutData)item2).NumOut = (decimal)(int)((DishOutData)item2).NumOut;
                    }
                    if (item2.NumBack == (decimal)(int)item2.NumBack)
                    {
                        item2.NumBack = (decimal)(int)item2.NumBack;
                    }
                }
                // Holds one bill date per bill number. Offline orders are added first, so their
                // date wins when a bill appears in both lists, and a date that fails to parse
                // becomes DateTime.MinValue, which sorts first.
                Dictionary<string, DateTime> dictionary = new Dictionary<string, DateTime>();
                foreach (OfflineOrderData offlineOrderData in offOrderDatas)
                {
                    DateTime.TryParse(offlineOrderData.BillDate, out var result2);
                    if (!dictionary.Keys.Contains(offlineOrderData.OrderNo))
                    {
                        dictionary.Add(offlineOrderData.OrderNo, result2);
                    }
                }
                foreach (SaleOrderData saleOrderData in saleOrderDatas)
                {
                    DateTime.TryParse(saleOrderData.BillDate, out var result3);
                    if (!dictionary.Keys.Contains(saleOrderData.OrderNo))
                    {
                        dictionary.Add(saleOrderData.OrderNo, result3);
                    }
                }
                foreach (BaseOutData item3 in dataList)
                {
                    // Rows whose bill has no matching order keep the BillDate they already had.
                    if (dictionary.Keys.Contains(((DishOutData)item3).BillNo))
                    {
                        item3.BillDate = dictionary[((DishOutData)item3).BillNo];
                    }
                }
                dataList = dataList.OrderBy(x => x.BillDate).ToList();
                sQLResult.Data = dataList;
                // The final pending-count filter is repeated on the sorted list before it is
                // returned.
                sQLResult.Data.RemoveAll((BaseOutData x) => x.TreatMakeOutNum <= 0m);
            }
            return sQLResult;
        }

        private List<SaleItemData> GetOffBillSaleItems(List<string> billNoList)
        {
            // Uses the tenant id from TenantData rather than LoginData, and Status -1 in the
            // query. The ItemList of every returned order is flattened into one list.
            SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
            OfflineOrderQuery query = new OfflineOrderQuery
            {
                TenantId = SysEnvironment.TenantData.TenantId,
                BillNos = string.Join(",", (from x in billNoList
                                            select "'" + (x ?? string.Empty).Replace("'", "''") + "'").ToList()),
                Status = -1
            };

            SQLResult<List<SaleOrderData>> sQLResult = saleOrderProxy.SelectOffline(query);
            List<SaleItemData> offItemLists = new List<SaleItemData>();
            sQLResult.Data.ForEach(delegate (SaleOrderData s)
            {
                offItemLists.AddRange(s.ItemList);
            });
            return offItemLists;
        }

        public void SetPositionData(List<BaseOutData> positionDataList, List<SaleFlowData> saleFlowData, List<SaleFlowData> offSaleFlowData)
        {
            // An empty list returns at once. Otherwise rows are grouped by DishNo and the list is
            // edited in place.
            if (positionDataList.Count <= 0)
            {
                return;
            }
            Dictionary<string, List<BaseOutData>> listMake = (from x in positionDataList
                                                              select x into x
                                                              group x by ((DishOutData)x).DishNo).ToDictionary((IGrouping<string, BaseOutData> x) => x.Key, (IGrouping<string, BaseOutData> x) => x.ToList());
            List<string> list = listMake.Keys.ToList();
            List<SaleFlowData> allSaleFlows = new List<SaleFlowData>();
            allSaleFlows.AddRange(saleFlowData);
            allSaleFlows.AddRange(offSaleFlowData);
            // Online and offline flows are merged and grouped by FlowId; only the first flow of
            // each group is read below.
            Dictionary<long, List<SaleFlowData>> listSaleFlow = (from x in allSaleFlows
                                                                 select x into x
                                                                 group x by x.FlowId).ToDictionary((IGrouping<long, SaleFlowData> x) => x.Key, (IGrouping<long, SaleFlowData> x) => x.ToList());
            foreach (string item in list)
            {
                bool isCanRemove = false;
                // Within a dish group, only the first row whose FlowId has a flow decides the
                // outcome: a positive Saleqty keeps the group, and zero or less removes every row
                // of it. A group with no matching flow is kept. For example, flows with Saleqty 0
                // then 3 remove the group, because the first match breaks the loop.
                foreach (BaseOutData item2 in listMake[item])
                {
                    if (!listSaleFlow.Keys.Contains(((DishOutData)item2).FlowId))
                    {
                        continue;
                    }
                    isCanRemove = false;
                    if (listSaleFlow[((DishOutData)item2).FlowId][0].Saleqty > 0m)
                    {
                        break;
                    }
                    isCanRemove = true;
                    break;
                }

                if (!isCanRemove)
                {
                    continue;
                }

                foreach (BaseOutData item3 in listMake[item])
                {
                    positionDataList.Remove(item3);
                }
            }
        }

        public List<SaleOrderData> SelectSaleOrderDataList(List<string> orderList)
        {
            // An empty input returns an empty list without querying. The attach flags set to "0"
            // request order headers only, and a null result also becomes an empty list.
            List<SaleOrderData> result = new List<SaleOrderData>();
            if (orderList.Count <= 0)
            {
                return result;
            }
            string str = string.Join(",", (from x in orderList
                                           select "'" + (x ?? string.Empty).Replace("'", "''") + "'").ToList());
            SaleOrderQuery query = new SaleOrderQuery
            {
                IsAttachMemberInfo = "0",
                IsAttachItems = "0",
                IsAttachPayItems = "0",
                IsAttachDesks = "0",
                IsChronography = "0",
                Where = " a.billNo IN (" + str + ") ",
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId
            };

            SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
            result = saleOrderProxy.Select(query)?.Data ?? new List<SaleOrderData>();
            return result;
        }

        public List<OfflineOrderData> SelectOffOrderDataList(List<string> orderList)
        {
            // Offline counterpart of SelectSaleOrderDataList. It also filters by branch, passes
            // Status -1 and sets NoHavSaleFlow, and empty input or a null result yields an empty
            // list.
            List<OfflineOrderData> result = new List<OfflineOrderData>();
            if (orderList.Count <= 0)
            {
                return result;
            }
            string str = string.Join(",", (from x in orderList
                                           select "'" + (x ?? string.Empty).Replace("'", "''") + "'").ToList());
            
            OfflineOrderQuery query = new OfflineOrderQuery
            {
                Where = " a.billNo IN (" + str + ") ",
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                Status =-1,
                NoHavSaleFlow = true,

            };
            OfflineOrderProxy offlineOrderProxy = new OfflineOrderProxy();
            result = offlineOrderProxy.Select(query)?.Data ?? new List<OfflineOrderData>();
            return result;
        }

        public List<BaseOutData> ClearBaseOutData(List<BaseOutData> baseOutDataList, List<SaleFlowData> saleFlowDatas)
        {
            List<BaseOutData> list = new List<BaseOutData>();
            // The key is the bill number concatenated with the flow id, so "B1" with flow 7
            // becomes "B17".
            Dictionary<string, List<SaleFlowData>> keyValues = (from x in saleFlowDatas
                                                                select x into x
                                                                group x by x.Billno + x.FlowId.ToString()).ToDictionary((IGrouping<string, SaleFlowData> x) => x.Key, (IGrouping<string, SaleFlowData> x) => x.ToList());
            foreach (BaseOutData item in baseOutDataList)
            {
                // Kept rows need a matching key and no "-" in Id; a new list is returned and the
                // input list is left untouched.
                if (keyValues.Keys.Contains(((DishOutData)item).BillNo + ((DishOutData)item).FlowId.ToString()) && !((DishOutData)item).Id.Contains("-"))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public void SetSaleFlowData(List<BaseOutData> baseOutDataList, List<SaleFlowData> saleFlowDatas)
        {
            Dictionary<string, List<SaleFlowData>> keyValues = (from x in saleFlowDatas
                                                                select x into x
                                                                group x by x.Billno + x.FlowId.ToString()).ToDictionary((IGrouping<string, SaleFlowData> x) => x.Key, (IGrouping<string, SaleFlowData> x) => x.ToList());
            foreach (BaseOutData item in baseOutDataList)
            {
                // Every row's NumBack is reset to zero, even when no flow matches. Matched rows
                // take the first flow's attach JSON, price, quantity rounded to two places and
                // progress state.
                item.NumBack = 0m;
                if (keyValues.Keys.Contains(((DishOutData)item).BillNo + ((DishOutData)item).FlowId.ToString()))
                {
                    SaleFlowData saleFlowData = keyValues[((DishOutData)item).BillNo + ((DishOutData)item).FlowId.ToString()][0];
                    item.AttachPropertyJson = saleFlowData.Attachpropertyjson;
                    ((DishOutData)item).Price = saleFlowData.Saleprice;
                    ((DishOutData)item).Num = Math.Round(saleFlowData.Saleqty,2);
                    ((DishOutData)item).Progressstate = saleFlowData.Progressstate;
                }
            }
        }

        public void SetOffOrderData(List<OfflineOrderData> offlineOrderDatas, List<SaleFlowData> saleFlowDatas, List<BaseOutData> baseOutDataList)
        {
            // Groups rows by bill number and copies each offline order's memo into MemoAll for
            // those rows. Orders without rows are skipped, and sale flow values are then applied
            // to every row.
            Dictionary<string, List<BaseOutData>> dictionary = (from x in baseOutDataList
                                                                select x into x
                                                                group x by ((DishOutData)x).BillNo).ToDictionary((IGrouping<string, BaseOutData> x) => x.Key, (IGrouping<string, BaseOutData> x) => x.ToList());
            foreach (OfflineOrderData offlineOrderData in offlineOrderDatas)
            {
                if (!dictionary.Keys.Contains(offlineOrderData.OrderNo))
                {
                    continue;
                }
                foreach (BaseOutData item in dictionary[offlineOrderData.OrderNo])
                {
                    ((DishOutData)item).MemoAll = offlineOrderData.Memo;
                }
            }
            this.SetSaleFlowData(baseOutDataList, saleFlowDatas);
        }

        public void SetSaleOrderData(List<SaleOrderData> saleOrderDatas, List<SaleFlowData> saleFlowDatas, List<BaseOutData> baseOutDataList)
        {
            // Online counterpart of SetOffOrderData: it copies the order memo into MemoAll for
            // matching rows and then applies the sale flows.
            Dictionary<string, List<BaseOutData>> dictionary = (from x in baseOutDataList
                                                                select x into x
                                                                group x by ((DishOutData)x).BillNo).ToDictionary((IGrouping<string, BaseOutData> x) => x.Key, (IGrouping<string, BaseOutData> x) => x.ToList());
            foreach (SaleOrderData saleOrderData in saleOrderDatas)
            {
                if (!dictionary.Keys.Contains(saleOrderData.OrderNo))
                {
                    continue;
                }
                foreach (BaseOutData item in dictionary[saleOrderData.OrderNo])
                {
                    ((DishOutData)item).MemoAll = saleOrderData.Memo;
                }
            }
            this.SetSaleFlowData(baseOutDataList, saleFlowDatas);
        }

        /// <summary>
        /// 获取出品撤销数据
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<BaseOutData>> GetRevokeData(int interval = 12000)
        {
            SQLResult<List<BaseOutData>> sQLResult = this._makeOutDao.SelectMakeOutRecordList(interval);
            // A DAO error is passed back unchanged, and so is a result with no records.
            if (!string.IsNullOrEmpty(sQLResult?.ErrMessage))
            {
                return sQLResult;
            }
            List<BaseOutData> data = sQLResult?.Data;
            if (data == null || data.Count <= 0)
            {
                return sQLResult;
            }
            List<BaseOutData> list = new List<BaseOutData>();
            // Sorts newest first by the Operdate string, so records with equal values sit together
            // and the loop can stop at the first different one. For example, three records sharing
            // the latest Operdate followed by an older one return just those three.
            data = data.OrderByDescending(x => ((DishOutData)x).Operdate).ToList();
            string obj = ((DishOutData)data[0]).Operdate;
            foreach (BaseOutData item in data)
            {
                if (((DishOutData)item).Operdate != obj)
                {
                    break;
                }
                list.Add(item);
            }
            sQLResult.Data = list;
            return sQLResult;
        }

        public void SellOut()
        {
        }

        public SQLResult<bool> DeleteData(int data)
        {
            DateTime today = System.DateTime.Now;
            // Subtracts the given number of days from the current time and passes that cutoff to
            // the DAO; 7 gives now minus seven days, and 0 gives the current time.
            today = today.AddDays(-data);
            return _makeOutDao.DeleteData(today);
        }
    }
}
