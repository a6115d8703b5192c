/*
 * Attaches chronography configuration records to the lines of a sale order and wraps SaleOrderDao
 * calls for WCT table pending orders, plus return-info loading and kitchen print task clearing.
 * SetChronographyItem collects the sub-ids of lines that still lack a ChronographyItem, queries
 * their configs in one tenant-scoped IN query, then builds a ChronographyItemData on each matching
 * line. It changes the order header and its lines in place. Every method creates its own DAO or
 * proxy, so the methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.ChronographyConfig;
using DalreVo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// 设置自助点菜菜品列表
        /// </summary>
        /// <param name="saleOrderData">销售单单头</param>
        /// <param name="_itemList">销售单菜品列表</param>
        /// <returns></returns>
        public List<SaleItemData> SetChronographyItem(SaleOrderData saleOrderData, List<SaleItemData> _itemList = null)
        {
            // With no list passed, the order's ItemNewList is used, so the order's own lines are
            // changed in place; an empty list returns a new empty list rather than the input.
            _itemList = _itemList ?? saleOrderData.ItemNewList;
            if (_itemList.Count <= 0)
            {
                return new List<SaleItemData>();
            }

            // Only lines without a ChronographyItem take part in the lookup; if every line already
            // has one, the input list is returned unchanged.
            List<long> lstSubdId = _itemList.Where(x => x.ChronographyItem == null).Select(x => x.ItemSubdId).ToList();
            if (lstSubdId.Count <= 0)
            {
                return _itemList;
            }
            // Joins the ids into a comma-separated string, e.g. [12, 7, 30] becomes "12,7,30";
            // duplicate ids are kept as they are.
            StringBuilder sbSubdId = new StringBuilder();
            sbSubdId.Append(lstSubdId[0]);
            for (int i = 1; i < lstSubdId.Count; i++)
            {
                sbSubdId.Append("," + lstSubdId[i].ToString());
            }
            // The filter becomes "SubdId in (12,7,30)" for the order's tenant; lstSubdId holds at
            // least one id here, so the IN list is never empty.
            ChronographyConfigQuery chronographyConfigQuery = new ChronographyConfigQuery { TenantId = saleOrderData.TenantId, Where = "SubdId in (" + sbSubdId.ToString() + ")" };

            // CreateTime is filled only when empty, while UpdateTime is refreshed on every call
            // that reaches the query, even if no config matches.
            if (string.IsNullOrEmpty(saleOrderData.CreateTime))
            {
                saleOrderData.CreateTime = SysEnvironment.WorkTime;
            }
            saleOrderData.UpdateTime = SysEnvironment.WorkTime;

            ChronographyConfigDao chronographyConfigDao = new ChronographyConfigDao();

            var chronographyConfigDatas = chronographyConfigDao.Select(chronographyConfigQuery);

            // If the query returns no rows, every line is returned unchanged.
            if (chronographyConfigDatas?.Data?.Count > 0)
            {
                // The loop covers every line, not only those collected above, so a line that
                // already had a ChronographyItem but shares a SubdId with a returned config gets a
                // new one; if several configs share a SubdId, the last one matched wins.
                foreach (SaleItemData saleItemData in _itemList)
                {
                    foreach (ChronographyConfigData chronographyConfigData in chronographyConfigDatas.Data)
                    {
                        if (saleItemData.ItemSubdId == chronographyConfigData.SubdId)
                        {
                            // Matched lines take the member type's discount rate whenever a member
                            // is attached to the order.
                            if (saleOrderData.MemberInfo != null)
                            {
                                saleItemData.DiscountRate = saleOrderData.MemberInfo.MemberTypeData.DiscountRate;
                            }
                            // The whole config row is stored as JSON on the chronography item, so
                            // the line keeps its own copy of the settings used at ordering time.
                            string sChronographyData = JsonTool.Serialize(chronographyConfigData);
                            saleItemData.ChronographyItem = new ChronographyItemData()
                            {
                                BillId = saleOrderData.OrderId,//单头ID
                                BillNo = saleOrderData.OrderNo,//订单号
                                RowNo = saleItemData.RowNo,//行号
                                ItemId = saleItemData.ItemId,//菜品ID
                                ChronographyId = chronographyConfigData.Id,//自助点菜配置ID
                                ChronographyType = chronographyConfigData.ChronographyType,//自助点菜类型
                                ChronographyData = sChronographyData,//自助点菜配置信息
                                CreateTime = DateTime.Now.ToString(),
                                Status = ChronographyStatus.WaitCheckout
                            };
                            // The desk comes from the first entry of DeskList when that list has
                            // entries, otherwise from the order's DeskId.
                            if (saleOrderData.DeskList != null && saleOrderData.DeskList.Count > 0)
                            {
                                saleItemData.ChronographyItem.DeskId = saleOrderData.DeskList[0].DeskId;
                            }
                            else
                            {
                                saleItemData.ChronographyItem.DeskId = saleOrderData.DeskId;
                            }
                        }
                    }
                }
            }
            return _itemList;
        }
        /// <summary>
        /// 增加WCT台位挂单
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> AddWctTablePendingOrder(WctTablePendingOrder _data)
        {
            // Delegates to the DAO's update call and turns its result into a bool: Data is true
            // when ErrMessage is empty; otherwise Data is false and the DAO's error message is
            // carried over.
            var saleOrderDao = new SaleOrderDao();
            var result = new Microsoft.Common.SQLResult<bool> { Data = false };
            Microsoft.Common.SQLResult<WctTablePendingOrder> res = saleOrderDao.UpdateWctTablePendingOrder(_data);
            if (string.IsNullOrEmpty(res.ErrMessage))
            {
                return new Microsoft.Common.SQLResult<bool> { Data = true };
            }
            result.ErrMessage = res.ErrMessage;
            return result;
        }
        /// <summary>
        /// 修改WCT台位挂单
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<WctTablePendingOrder> UpdateWctTablePendingOrder(WctTablePendingOrder _data)
        {
            // Thin pass-through that returns the DAO result, including the saved record and any
            // error message.
            var saleOrderDao = new SaleOrderDao();
            return saleOrderDao.UpdateWctTablePendingOrder(_data);
        }
        /// <summary>
        /// 删除WCT台位挂单
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> DeleteWctTablePendingOrder(WctTablePendingOrder _data)
        {
            // Pass-through; success or failure is reported only through the DAO's SQLResult.
            var saleOrderDao = new SaleOrderDao();
            return saleOrderDao.DeleteWctTablePendingOrder(_data);
        }
        /// <summary>
        /// Sets the handle status of the pending order with the given guid; memo is optional and is
        /// passed on as null when omitted.
        /// </summary>
        public Microsoft.Common.SQLResult<bool> UpdateWctTablePendingOrderHandleStatus(string _guid, int handleStatus, string memo = null)
        {
            var saleOrderDao = new SaleOrderDao();
            return saleOrderDao.UpdateWctTablePendingOrderHandleStatus(_guid, handleStatus, memo);
        }

        /// <summary>
        /// 获取WCT挂单，不包括已经处理状态的挂单
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<WctTablePendingOrder>> GetWctTablePendingOrders(string orderNo = null)
        {
            var saleOrderDao = new SaleOrderDao();
            // StateValues "0" selects unhandled orders, per the summary, and ToDate is three
            // seconds before now in yyyy-MM-dd HH:mm:ss form, e.g. at 10:00:05 it is "10:00:02"; a
            // null orderNo is passed through unchanged.
            var m_saleOrderQuery = new SaleOrderQuery { Action = "wct-tablependingorder", OrderNo = orderNo, StateValues = "0", ToDate = DateTime.Now.AddSeconds(-3).ToString("yyyy-MM-dd HH:mm:ss") };
            return saleOrderDao.GetWctTablePendingOrders(m_saleOrderQuery);
        }
        /// <summary>
        /// 获取WCT台位挂单列表
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<WctTablePendingOrder>> GetWctTablePendingOrders(SaleOrderQuery _saleOrderQuery)
        {
            // Overload for callers that build their own query, with no default action, state or
            // time cutoff applied.
            var saleOrderDao = new SaleOrderDao();
            return saleOrderDao.GetWctTablePendingOrders(_saleOrderQuery);
        }
        /// <summary>
        /// 获取WCT台位挂单
        /// </summary>
        /// <param name="_guid"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<WctTablePendingOrder> GetWctTablePendingOrder(string _guid)
        {
            var saleOrderDao = new SaleOrderDao();
            // Looks up a single pending order by its guid.
            return saleOrderDao.GetWctTablePendingOrder(_guid);
        }
        /// <summary>
        /// 判断挂单是否存在
        /// </summary>
        /// <param name="_guid"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<bool> ExistWctTablePendingOrder(string _guid)
        {
            var saleOrderDao = new SaleOrderDao();
            // Existence check by guid; the answer is in Data and any failure in ErrMessage.
            return saleOrderDao.ExistWctTablePendingOrder(_guid);
        }
        /// <summary>
        /// 获取WCT挂单数量
        /// </summary>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<int> GetWctPendingOrderCount(string orderNo = null)
        {
            var saleOrderDao = new SaleOrderDao();
            // Counts pending orders, optionally narrowed by order number.
            return saleOrderDao.GetWctPendingOrderCount(orderNo);
        }
        /// <summary>
        /// Loads return records for the order from the return item log; the tenant and branch come
        /// from the logged-in operator, and the order number links the records to this order.
        /// </summary>
        public void SetReturnInfoList(SaleOrderData saleOrderData)
        {
            // The first lookup runs only when a line has ReturnSaleQty above zero; it queries by
            // order number with no return type filter and marks every mapped entry as Origin.
            if (saleOrderData.ItemList.FindAll(f => f.ReturnSaleQty > 0).Count > 0)
            {
                ReturnItemProxy returnItemProxy = new ReturnItemProxy();
                var query = new ReturnItemQuery
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                    BillNo = saleOrderData.OrderNo
                };
                var response = returnItemProxy.Select(query);
                // A failed query or null data leaves ReturnInfoList as it was.
                if (string.IsNullOrEmpty(response.ErrMessage) && response.Data != null)
                {
                    saleOrderData.ReturnInfoList = response.Data.Select(s => new ReturnInfoData
                    {
                        ItemId = s.ItemId,
                        ItemName = s.ItemName,
                        SourceBillNo = s.BillNo,
                        SalePrice = s.Price,
                        Quantity = s.Quantity,
                        Reason = s.Reason,
                        ReturnQtyType = ReturnQtyType.Origin
                    }).ToList();
                }
            }
            // The second lookup runs when any line has ReturnQuantity above zero and asks only for
            // Transfer records.
            if (saleOrderData.ItemList.FindAll(f => f.ReturnQuantity > 0).Count > 0)
            {
                ReturnItemProxy returnItemProxy = new ReturnItemProxy();
                var query = new ReturnItemQuery
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                    BillNo = saleOrderData.OrderNo,
                    ReturnQtyType = ReturnQtyType.Transfer
                };
                var response = returnItemProxy.Select(query);
                if (string.IsNullOrEmpty(response.ErrMessage) && response.Data != null)
                {
                    // This assignment replaces the list rather than appending to it, so when both
                    // conditions hold only the transfer entries remain.
                    saleOrderData.ReturnInfoList = response.Data.Select(s => new ReturnInfoData
                    {
                        ItemId = s.ItemId,
                        ItemName = s.ItemName,
                        SourceBillNo = s.BillNo,
                        SalePrice = s.Price,
                        Quantity = s.Quantity,
                        Reason = s.Reason,
                        ReturnQtyType = ReturnQtyType.Transfer
                    }).ToList();
                }
            }
        }

        /// <summary>
        /// 清空厨打任务
        /// </summary>
        public void ClearKitchenPrintTask()
        {
            //清空 
            KitchenPrintTaskDao task = new KitchenPrintTaskDao();
            // Clears kitchen print tasks through a new KitchenPrintTaskDao; nothing is returned to
            // the caller.
            task.ClearTask();
        }
    }
}
