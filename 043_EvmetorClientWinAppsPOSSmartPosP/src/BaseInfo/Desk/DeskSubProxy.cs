/*
 * Handles table reservations in two places: a local store reached through DeskSubDao, and a remote
 * service reached by JSON posts. Local methods query, insert and update reservation rows, mark
 * expired ones, and load the pre-ordered dishes. Two converters move the dish list between a
 * reservation and a sale order. The remote methods take tenant and branch from the logged-in
 * operator, pass the request through RequestService.SetApiRequst, post it with the shared helper,
 * and turn failures and exceptions into ErrMessage instead of throwing.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.Client;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk
{
    /// <summary>
    ///餐桌预订帐单逻辑类
    /// </summary>
    public class DeskSubProxy
    {
        /// <summary>
        /// One helper instance per proxy is shared by every remote call below.
        /// </summary>
        readonly myhttpHelper m_myhttpHelper = new myhttpHelper();
        public DeskSubProxy() { }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="_deskSubQuery"></param>
        public SQLResult<List<DeskSubData>> Select(DeskSubQuery _deskSubQuery)
        {
            return new DeskSubDao().Select(_deskSubQuery);
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="_deskSubQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<DeskSubData>> SelectPage(DeskSubQuery _deskSubQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new DeskSubDao().SelectPage(_deskSubQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="deskSubData"></param>
        public SQLResult<DeskSubData> Insert(DeskSubData deskSubData)
        {
            var _deskSubDao = new DeskSubDao();
            // A missing or blank CreateTime is filled in on the caller's object itself, so the
            // caller sees the stamped value after the insert.
            if (string.IsNullOrWhiteSpace(deskSubData.CreateTime))
            {
                deskSubData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return _deskSubDao.Insert(deskSubData);
        }

        /// <summary>
        /// 获取最新单号
        /// </summary>
        /// <returns></returns>
        public string SelectNextOrderNo()
        {
            // The pattern has 18 digits, down to ten-thousandths of a second, so every number is
            // the two-letter prefix plus 18 digits, 20 characters in all. It is built from the
            // clock and does not touch the store.
            string strNewOrderNo = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            return "YD" + strNewOrderNo;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="deskSubData"></param>
        public SQLResult<DeskSubData> Update(DeskSubData deskSubData)
        {
            return new DeskSubDao().Update(deskSubData);
        }

        /// <summary>
        /// 预订单生成更新
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tenantid"></param>
        /// <param name="branchid"></param>
        public void UpdateStatusForBill(string billno, string tenantid, string branchid)
        {
            new DeskSubDao().UpdateStatusForBill(billno, tenantid, branchid);
        }

        /// <summary>
        /// 后台刷新过期预订状态
        /// </summary>
        /// <param name="_isNow">保留参数，未使用</param>
        public void RegularUpdateStatus(bool _isNow = false)
        {
            // The work runs on a thread-pool task that is neither awaited nor returned, so the
            // caller goes on at once and never sees the outcome; problems appear only in the log.
            Task.Factory.StartNew(() =>
            {
                UpdateStatusByExpried();
            });
        }

        /// <summary>
        /// The query is built once, so the existence check and the update use the same cutoff time,
        /// tenant, branch and Normal state.
        /// </summary>
        public void UpdateStatusByExpried()
        {
            var query = new DeskSubQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.Branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId;
            query.Timetype = TimeType.All;
            query.Desksubstate = DeskSubState.Normal;
            // The invariant culture keeps the slashes and colons literal whatever the machine's
            // regional settings are.
            query.Where = "exprietime < '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'"; //更新过期预订
            var deskDal = new DeskSubDao();
            var dataResult = Select(query);
            // If the lookup fails, nothing is updated; the error is only logged.
            if (!string.IsNullOrEmpty(dataResult.ErrMessage))
            {
                GLog.Instance.WriteLog("查询过期预订信息,异常:" + dataResult.ErrMessage, GLogEnum.Error);
                return;
            }

            // The update runs only when at least one expired Normal reservation was found, which
            // saves a write when nothing has expired.
            if (dataResult.Data.Count > 0)
            {
                var result = deskDal.UpdateStatus(query);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog("更新过期预订信息,异常:" + result.ErrMessage, GLogEnum.Error);
                }
            }
        }

        /// <summary>
        /// 关联预点菜谱
        /// </summary>
        /// <param name="deskSubData"></param>
        public DeskSubData AttachSubItemFlow(DeskSubData deskSubData)
        {
            // The connection is disposed when the block ends, on success or on error, so
            // AttachSaleItems must finish using it inside this block.
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                var deskDal = new DeskSubDao();
                try
                {
                    var subquery = new DeskSubQuery();
                    subquery.TenantId = deskSubData.TenantId;
                    subquery.TenantCode = deskSubData.TenantCode;
                    // The dishes are loaded into deskSubData itself. The returned object is the
                    // same instance as the argument.
                    deskDal.AttachSaleItems(subquery, deskSubData, null, conn, false);
                    return deskSubData;
                }
                catch (Exception ex)
                {
                    // After an exception the same object is returned, possibly with its dish list
                    // unloaded or only partly loaded, so callers cannot tell failure from success
                    // by the return value.
                    GLog.Instance.WriteLog("error from DeskSubDao.Select():" + ex.Message, GLogEnum.Error);
                }
            }

            return deskSubData;
        }

        /// <summary>
        /// SubItemFlows must not be null, because the loop below enumerates it. The order number
        /// comes from the reservation's BillNo, and the waiter and operator come from the logged-in
        /// user.
        /// </summary>
        public SaleOrderData ConvertToSaleOrder(DeskSubData deskSubData)
        {
            var result = new SaleOrderData();
            result.FromType = LocalMode.BizCom.OrderFromType.DeskSub;
            result.OrderNo = deskSubData.BillNo;
            result.CardNo = deskSubData.DeskName;
            result.WaiterId = SysEnvironment.LoginData.OperatorData.UserId;
            result.ItemList = deskSubData.SubItemFlows;
            result.BillDate = deskSubData.SubTime.ToString("yyy-MM-dd HH:mm:ss");
            result.OperatorData = new LocalMode.Authorize.User.UserData();
            result.OperatorData.UserCode = SysEnvironment.LoginData.OperatorData.UserCode;
            result.OperatorData.UserName = SysEnvironment.LoginData.OperatorData.UserName;
            result.DeskList = deskSubData.DeskList;
            result.SaleAmount = 0;
            foreach (var item in result.ItemList)
            {
                // Each line adds four amounts. For example, a real amount of 10, an attach amount
                // of 2, a child attach amount of 1 and a child price amount of 0.5 add 13.5. An
                // empty list leaves the total at 0.
                result.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
            }
            return result;
        }

        /// <summary>
        /// Only the dish list is taken from the sale order; every other field of deskSubData keeps
        /// its value.
        /// </summary>
        public DeskSubData ConvertToDeskSubData(DeskSubData deskSubData, SaleOrderData saleOrderData)
        {
            deskSubData.SubItemFlows = saleOrderData.ItemList;
            return deskSubData;
        }

        public PaginationResult<List<DeskSubData>> GetOrderList(DeskSubQuery deskSubQuery, int _pageIndex, int _pageSize)
        {
            PaginationResult<List<DeskSubData>> result = new PaginationResult<List<DeskSubData>>();
            try
            {
                var reqObj = new JObject();
                reqObj["tenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                reqObj["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // Callers count pages from zero and the remote service counts from one, so page
                // index 0 is sent as page 1.
                reqObj["page"] = _pageIndex + 1;
                reqObj["PageSize"] = _pageSize;
                reqObj["Phone"] = deskSubQuery.Phone;
                reqObj["Status"] = deskSubQuery.Status;
                RequestService.SetApiRequst(reqObj);
                var o = m_myhttpHelper.Post<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse.BaseCandaoApiResponse<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.Client.GetSubListClientResponse>>(SysConfig.API_GETDUBS, reqObj);
                // The response counts as failed if any level of the envelope is missing or if msg
                // holds any text, even when data came back.
                if (o == null || o.data == null || o.data.data == null || !string.IsNullOrEmpty(o.msg))
                {
                    // The service's own msg is used when it has one; otherwise a fixed "empty
                    // response" message is used.
                    result.ErrMessage = (o == null || string.IsNullOrEmpty(o.msg)) ? "获取微客宝预订列表失败,返回数据为空" : o.msg;
                    return result;
                }
                result.Data = o.data.data;
                // PageCount and RecNum are copied from the service and not recomputed from the
                // returned rows.
                result.PageCount = o.data.PageCounts;
                result.RecNum = o.data.ItemCounts;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取微客宝预订列表异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 获取未就餐预订单数量
        /// </summary>
        /// <returns></returns>
        public SQLResult<int> GetOrderCount(DeskSubQuery deskSubQuery)
        {
            SQLResult<int> result = new SQLResult<int>();
            try
            {
                var reqObj = new JObject();
                reqObj["tenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                reqObj["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // The service is asked for reservations in status "1" from 24 hours before now.
                // The query argument is not read.
                reqObj["DateTime"] = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                reqObj["Status"] = "1";
                RequestService.SetApiRequst(reqObj);
                var o = m_myhttpHelper.Post<BaseCandaoApiResponse<int>>(SysConfig.API_GETSUBCOUNT, reqObj);
                // Data is assigned before the status check, so it is filled even on failure. A
                // null response throws here, and the catch turns that into ErrMessage.
                result.Data = o.data;
                // Only status 1 counts as success; any other status copies the service's msg,
                // which may be empty.
                if (o.status != 1)
                {
                    result.ErrMessage = o.msg;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取微客宝预订列表异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 更新预订状态
        /// </summary>
        /// <returns></returns>
        public SQLResult<DeskSubData> UpdateOrderStatus(DeskSubData deskSubData, DeskSubQuery deskSubQuery)
        {
            SQLResult<DeskSubData> result = new SQLResult<DeskSubData>();
            try
            {
                var reqObj = new JObject();
                reqObj["tenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                reqObj["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                reqObj["ReserveId"] = deskSubData.BillNo;
                reqObj["ReserveDateTime"] = deskSubData.SubDate;
                reqObj["ReserveTime"] = deskSubData.SubDatetime;
                reqObj["ReserveNumber"] = deskSubData.SubNum;
                reqObj["Remarks"] = deskSubData.Memo;
                reqObj["TableName"] = deskSubData.DeskName;
                // The new status comes from deskSubQuery, while the other reservation fields come
                // from deskSubData.
                reqObj["Status"] = deskSubQuery.Status;
                RequestService.SetApiRequst(reqObj);
                var o = m_myhttpHelper.Post<BaseCandaoApiResponse<DeskSubData>>(SysConfig.API_UPDATESUBSTATUS, reqObj);
                // As in GetOrderCount, Data is set whatever the status, and a null response ends
                // in the catch with ErrMessage set.
                result.Data = o.data;
                if (o.status != 1)
                {
                    result.ErrMessage = o.msg;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取微客宝预订列表异常,原因：{0}", ex.Message);
            }
            return result;
        }
    }
}
