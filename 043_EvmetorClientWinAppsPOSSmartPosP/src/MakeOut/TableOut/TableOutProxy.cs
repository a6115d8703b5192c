/*
 * Builds, for a table screen, the desk areas with their desks and each desk's dish-out items, and
 * carries user selections from one refresh to the next. GetTableOutData loads areas and desks
 * (through GetDeskAreaList and GetDeskList) and the items returned by
 * MakeOutProxy.SelectNoFinihDataList. Each item is attached to the desk whose id equals its
 * TableNo and whose current order number equals its BillNo; items whose bill is on no loaded desk
 * are appended to the first desk with that id and re-sorted. GetDeskList splits a desk holding
 * several non-temporary orders into one copy per order, so one desk id can appear more than once.
 * SetCheckData then copies check flags and counts from an earlier result onto a freshly built one,
 * matched by desk id and by FlowId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.TableOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Newtonsoft.Json;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.TableOut
{
    public class TableOutProxy
    {
        public delegate void RefreshUIHandle();
        public event RefreshUIHandle RefreshUIEvent;
        public event RefreshUIHandle RefreshScreenUIEvent;

        private DeskDao _deskDao = new DeskDao();
        private DeskAreaDao _deskAreaDao = new DeskAreaDao();
        private MakeOutProxy _makeOutProxy = new MakeOutProxy();
        public List<TableOutData> GetTableOutData(MakeOutSetData makeOutSetData)
        {
            List<TableOutData> tableOutDataList = new List<TableOutData>();
            // Any exception is swallowed and the list built so far is returned, so the caller may
            // get an empty or partial list without the leading all-areas entry.
            try
            {
                List<DeskAreaData> deskAreaDataList = GetDeskAreaList()?.Data;
                List<BaseOutData> optDishOutDataList = _makeOutProxy.SelectNoFinihDataList(makeOutSetData)?.Data;
                List<int> deskIds = optDishOutDataList.Select(x => int.Parse(((DishOutData)x).TableNo)).ToList();
                List<DeskData> deskDataList = GetDeskList(null)?.Data ?? new List<DeskData>();
                if (makeOutSetData.AreaCheckList.Count > 0)
                {
                    // An empty area check list keeps every desk; otherwise desks outside the
                    // checked areas are dropped, though their areas still get entries later, just
                    // with no desks.
                    deskDataList.RemoveAll(x => !makeOutSetData.AreaCheckList.Contains(x.AreaId));
                }
                List<string> orderNoList = deskDataList.Where(x => x.OrderData != null).Select(x => x.OrderData.OrderNo).ToList();
                // Items whose BillNo is not the order of any loaded desk, grouped by TableNo, are
                // set aside here and merged into desks after the per-area pass.
                Dictionary<string, List<BaseOutData>> optTempDishOutDataGroupDic = optDishOutDataList.Where(x => !orderNoList.Contains(((DishOutData)x).BillNo)).GroupBy(x => ((DishOutData)x).TableNo).ToDictionary(x => x.Key, x=> x.ToList());
                // What remains are only items whose BillNo belongs to a loaded desk's order, so
                // every item takes exactly one of the two paths.
                optDishOutDataList = optDishOutDataList.Where(x => orderNoList.Contains(((DishOutData)x).BillNo)).ToList();
                if (deskAreaDataList != null)
                {
                    foreach (DeskAreaData deskAreaData in deskAreaDataList)
                    {
                        // The JSON round-trip copies the area's fields onto a new TableOutData by
                        // matching property names.
                        TableOutData tableOutData = JsonConvert.DeserializeObject<TableOutData>(JsonConvert.SerializeObject(deskAreaData));
                        tableOutData.DeskDataList = new List<TableOutDeskData>();
                        List<DeskData> optDeskDataList = deskDataList != null ? deskDataList.Where(x => x.AreaId == tableOutData.AreaId).ToList() : null;
                        if (optDeskDataList == null)
                        {
                            optDeskDataList = new List<DeskData>();
                        }
                        //深拷贝
                        tableOutData.DeskDataList = JsonConvert.DeserializeObject<List<TableOutDeskData>>(JsonConvert.SerializeObject(optDeskDataList));

                        for (int i = 0; i < tableOutData.DeskDataList.Count; i++)
                        {
                            TableOutDeskData tableOutDeskData = tableOutData.DeskDataList[i];
                            int deskId = tableOutDeskData.DeskId;
                            // A desk with no order gets an empty bill number, so it matches only
                            // items whose BillNo is also empty.
                            string billNo = tableOutDeskData?.OrderData?.OrderNo ?? "";
                            // Matching on both desk id and bill number lets split copies of one
                            // desk each receive only their own order's items; for example desk 5
                            // with orders A and B yields two copies, and items with TableNo "5"
                            // and BillNo A go only to the copy holding A.
                            List<BaseOutData> optDishOutDataList1 = optDishOutDataList != null ? optDishOutDataList.Where(x => ((DishOutData)x).TableNo == deskId.ToString() && ((DishOutData)x).BillNo==billNo).ToList() : null;
                            if (optDishOutDataList1 == null)
                            {
                                optDishOutDataList1 = new List<BaseOutData>();
                            }
                            tableOutDeskData.DishOutDataList = optDishOutDataList1;
                        }
                        tableOutDataList.Add(tableOutData);
                    }
                }
                if (optTempDishOutDataGroupDic.Count > 0)
                {
                    foreach (string key in optTempDishOutDataGroupDic.Keys)
                    {
                        // Leftover items go to the first desk entry with that id across all areas;
                        // if no entry exists, for instance because its area was filtered out,
                        // those items are dropped.
                        List<TableOutDeskData> tableOutDeskDataList = tableOutDataList.SelectMany(x => x.DeskDataList).Where(x => x.DeskId.ToString() == key).ToList();
                        if (tableOutDeskDataList.Count > 0)
                        {
                            tableOutDeskDataList[0].DishOutDataList.AddRange(optTempDishOutDataGroupDic[key]);
                            // The merged list is re-sorted by MakeOutSort under the current
                            // settings, since appending would otherwise leave leftovers at the
                            // end.
                            tableOutDeskDataList[0].DishOutDataList = MakeOutSort.SortMakeOutData(makeOutSetData, tableOutDeskDataList[0].DishOutDataList);
                        }
                    }
                }

                for (int i = 0; i < tableOutDataList.Count; i++)
                {
                    for (int j = 0; j < tableOutDataList[i].DeskDataList.Count; j++)
                    {
                        TableOutDeskData tableOutDeskData = tableOutDataList[i].DeskDataList[j];
                        // A desk is removed when its DishOutCount is zero or less and its UseState
                        // is not DeskState.UseStateOn, so in-use desks stay visible even with
                        // nothing to serve.
                        if (tableOutDeskData.DishOutCount <= 0 && tableOutDeskData.UseState != DeskState.UseStateOn)
                        {
                            tableOutDataList[i].DeskDataList.Remove(tableOutDeskData);
                            // Stepping the index back compensates for Remove shifting later desks
                            // down one place; without it the desk after each removed one would be
                            // skipped.
                            j--;
                        }
                    }
                }

                // The synthetic entry with AreaId -1 holds the same desk objects as the area
                // entries, so changes through either are shared; SetCheckData recognises and skips
                // it by that id.
                TableOutData allTableOutData = new TableOutData()
                {
                    AreaId = -1,
                    AreaName = "全部",
                    DeskDataList = tableOutDataList.SelectMany(x => x.DeskDataList).ToList()
                };
                tableOutDataList.Insert(0, allTableOutData);
            }
            catch (Exception)
            {
            }
            return tableOutDataList;
        }

        /// <summary>
        /// Mutates the desks and items of newData in place and returns newData itself;
        /// checkTableData is the earlier result whose selections should survive a refresh.
        /// </summary>
        public List<TableOutData> SetCheckData(List<TableOutData> checkTableData,List<TableOutData> newData)
        {
            try
            {
                // Grouping by desk id is needed because split desks share an id; only the first
                // entry of each group is read and updated, so a check on a later copy of a split
                // desk is not carried over.
                Dictionary<string, List<TableOutDeskData>> checkTableDeskDataGroupDic = newData.Where(x => x.AreaId != -1).SelectMany(x => x.DeskDataList).GroupBy(t => t.DeskId.ToString()).ToDictionary(x => x.Key, x => x.ToList());
                foreach (var checkTableDeskDataGroup in checkTableData.Where(x => x.AreaId != -1).SelectMany(x => x.DeskDataList).GroupBy(t => t.DeskId.ToString()).ToDictionary(x => x.Key, x => x.ToList()))
                {
                    if (checkTableDeskDataGroup.Value[0].IsCheck && checkTableDeskDataGroupDic.ContainsKey(checkTableDeskDataGroup.Key) && checkTableDeskDataGroupDic[checkTableDeskDataGroup.Key] != null)
                    {
                        checkTableDeskDataGroupDic[checkTableDeskDataGroup.Key][0].IsCheck = true;
                    }
                }
                // Items are keyed by FlowId; a duplicate FlowId makes ToDictionary throw, and the
                // catch then returns newData with only the desk flags already copied.
                Dictionary<long, BaseOutData> dishOuDataGroupDic = newData.Where(x => x.AreaId != -1).SelectMany(x => x.DeskDataList).SelectMany(x => x.DishOutDataList).ToDictionary(x => ((DishOutData)x).FlowId, x => x);
                foreach (var dishOuDataGroup in checkTableData.Where(x => x.AreaId != -1).SelectMany(x => x.DeskDataList).SelectMany(x => x.DishOutDataList).ToDictionary(x => ((DishOutData)x).FlowId, x => x))
                {
                    // A check is carried over only while Num is unchanged; for example an item
                    // checked at Num 2 that now has Num 3 stays unchecked.
                    if (dishOuDataGroup.Value.IsCheck && dishOuDataGroupDic.ContainsKey(dishOuDataGroup.Key) && dishOuDataGroupDic[dishOuDataGroup.Key] !=null && ((DishOutData)dishOuDataGroupDic[dishOuDataGroup.Key]).Num == ((DishOutData)dishOuDataGroup.Value).Num)
                    {
                        dishOuDataGroupDic[dishOuDataGroup.Key].IsCheck = true;
                        dishOuDataGroupDic[dishOuDataGroup.Key].CheckNum = dishOuDataGroup.Value.CheckNum;
                    }
                    // A positive CheckNum is carried over even when the item was not fully
                    // checked, under the same unchanged-Num condition.
                    if(dishOuDataGroup.Value.CheckNum > 0 && dishOuDataGroupDic.ContainsKey(dishOuDataGroup.Key) && dishOuDataGroupDic[dishOuDataGroup.Key] != null && ((DishOutData)dishOuDataGroupDic[dishOuDataGroup.Key]).Num == ((DishOutData)dishOuDataGroup.Value).Num)
                    {
                        dishOuDataGroupDic[dishOuDataGroup.Key].CheckNum = dishOuDataGroup.Value.CheckNum;
                    }
                }
                return newData;
            }
            catch (Exception)
            {

            }
            return newData;
        }
        /// <summary>
        /// Areas are queried only for the tenant of the logged-in operator.
        /// </summary>
        public SQLResult<List<DeskAreaData>> GetDeskAreaList()
        {
            DeskAreaQuery deskAreaQuery = new DeskAreaQuery
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId
            };
            return _deskAreaDao.Select(deskAreaQuery);
        }
        public SQLResult<List<DeskData>> GetDeskList(List<int> idList = null)
        {
            SQLResult<List<DeskData>> result = new SQLResult<List<DeskData>>();
            DeskQuery deskQuery = new DeskQuery();
            deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            deskQuery.AreaId = -1;
            deskQuery.TimeSegment = SysEnvironment.WorkTimeSegment;
            deskQuery.DeskName = "";
            deskQuery.IsAttachOrderItemlist = true;
            // With a null or empty id list no desk id filter is set.
            if (idList != null && idList.Count > 0)
            {
                deskQuery.DeskIds = string.Join(",", idList);
            }
            deskQuery.IsAttachSaleItems_AttachItem = "0";
            // The query date is today's local date formatted as yyyy/MM/dd.
            deskQuery.Subdate = DateTime.Now.ToString("yyyy/MM/dd");
            PaginationResult<List<DeskData>> deskDataListR = _deskDao.SelectPage(deskQuery, 0, 100, false);
            result.Data = deskDataListR.Data;
            List<DeskData> deskDataList = result?.Data;
            List<DeskData> newDeskList = new List<DeskData>();
            if (deskDataList != null)
            {
                deskDataList.ForEach(desk =>
                {
                    // Only desks with more than one order and none of them temporary are split;
                    // all others fall through to the single-entry path below.
                    if (desk.OrderList != null && desk.OrderList.Count > 1)
                    {
                        if (desk.OrderList.Count(c => c.IsTemporary) == 0)
                        {
                            desk.DeskBillAmount = desk.OrderList.Sum(c => c.SaleAmount);
                            //排个序
                            List<SaleOrderData> deskOrderList = desk.OrderList?.OrderBy(f => f.BillDate).ToList();
                            desk.DeskDepAmount = desk.OrderList.Sum(c => c.DepAmount);
                            // This takes the earliest order from the sorted deskOrderList.
                            desk.DeskFirstBillDate = deskOrderList.FirstOrDefault()?.BillDate;
                            for (int i = 0; i < deskOrderList.Count; i++)
                            {
                                // Each copy keeps the totals of all the desk's orders but holds
                                // only one order, with OrderIndex giving its position by BillDate;
                                // for example orders dated 10:00 and 11:00 give copies with
                                // indexes 0 and 1 and the same DeskBillAmount.
                                DeskData copyDesk = JsonConvert.DeserializeObject<DeskData>(JsonConvert.SerializeObject(desk));
                                copyDesk.IsAddOrder = true;
                                copyDesk.OrderIndex = i;
                                copyDesk.OrderList = new List<SaleOrderData> { deskOrderList[i] };
                                newDeskList.Add(copyDesk);
                            }
                            return;//继续后续循环
                        }
                    }
                    
                    // A desk with any temporary order is flagged as a whole and kept as one entry.
                    if (desk.OrderList.Count(c => c.IsTemporary) > 0)
                    {
                        desk.DeskIsTemporary = true;
                    }
                    desk.OrderList = desk.OrderList?.OrderBy(f => f.BillDate).ToList();
                    // Totals and first bill date are set only when the desk has at least one
                    // order; otherwise they keep the values loaded by the query.
                    if(desk.OrderList.Any())
                    {
                        desk.DeskBillAmount = desk.OrderList?.Sum(c => c.SaleAmount) ?? 0;
                        desk.DeskDepAmount = desk.OrderList?.Sum(c => c.DepAmount) ?? 0;
                        desk.DeskFirstBillDate = desk.OrderList?.FirstOrDefault()?.BillDate;
                    }
                    newDeskList.Add(desk);
                });
            }
            // The result is replaced by the expanded list, in which split desks stand in place of
            // their originals.
            result.Data = newDeskList;
            return result;
        }
    }
}
