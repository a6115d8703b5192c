/*
 * Wraps a KitchenPrintTaskDao for screens that manage queued kitchen print tasks. It offers paged
 * order-level listing, task listing by query, and manual deletion. Each proxy makes its own DAO
 * when it is constructed, and every call passes straight through to it.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Microsoft.Common;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// Keeps no state besides the DAO instance.
    /// </summary>
    public class KitchenPrintTaskProxy
    {
        /// <summary>
        /// 厨打任务 date-->order
        /// </summary>
        private readonly KitchenPrintTaskDao m_kitchenPrintenDao = new KitchenPrintTaskDao();

        /// <summary>
        /// Does nothing. The DAO field is set by its initializer.
        /// </summary>
        public KitchenPrintTaskProxy()
        {
        }
        /// <summary>
        /// 查询分页
        /// </summary>
        /// <param name="_query"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        public PaginationResult<List<KitchenPrintOrderTask>> SelectPage(KitchenPrintTaskQuery _query, int _pageIndex, int _pageSize)
        {
            // Overwrites the caller's Action with "order" before paging. The passed query object
            // is changed, and any Action the caller set is lost.
            _query.Action = "order";
            return m_kitchenPrintenDao.SelectPage(_query, _pageIndex, _pageSize);
        }
        /// <summary>
        /// 查询单据厨打任务
        /// </summary>
        /// <param name="_query"></param>
        /// <returns></returns>
        public SQLResult<List<KitchenPrintTask>> SelectByBillNo(KitchenPrintTaskQuery _query)
        {
            // The query goes through as given, including whatever Action the caller set.
            return m_kitchenPrintenDao.Select(_query);
        }
        /// <summary>
        /// 手动删除打印任务
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="taskId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool DeleteTask(long tenantId, long taskId, string orderNo = "")
        {
            // Always passes the same fixed reason string. orderNo defaults to "" when omitted.
            return m_kitchenPrintenDao.DeleteTask(tenantId, taskId, orderNo, "手动删除");
        }
    }
}
