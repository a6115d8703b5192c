/*
 * Gives local-only access to return-item log records. Every method creates a new ReturnItemDao and
 * returns its SQLResult unchanged. No tenant or branch defaults are applied and nothing is synced
 * online.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ReturnItemLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog
{
    /// <summary>
    /// 退回日志代理层-本地
    /// </summary>
    public class ReturnItemProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ReturnItemProxy()
        { }

        /// <summary>
        /// 根据Id 查询
        /// </summary>
        /// <param name="_returnItemQuery">查询条件</param>
        /// <returns>结果集</returns>
        public SQLResult<ReturnItemData> SelectById(ReturnItemQuery _returnItemQuery)
        {
            // Which fields of the query act as the Id filter is decided inside the DAO.
            return new ReturnItemDao().SelectById(_returnItemQuery);
        }

        public SQLResult<List<ReturnItemData>> Select(ReturnItemQuery _returnItemQuery)
        {
            return new ReturnItemDao().Select(_returnItemQuery);
        }

        /// <summary>
        /// 单条插入退货日志
        /// </summary>
        public SQLResult<ReturnItemData> Insert(ReturnItemData _returnItemData)
        {
            return new ReturnItemDao().Insert(_returnItemData);
        }

        /// <summary>
        /// 更新退货日志信息
        /// </summary>
        public SQLResult<ReturnItemData> Update(ReturnItemData _returnItemData)
        {
            return new ReturnItemDao().Update(_returnItemData);
        }

        /// <summary>
        /// 批量插入退回日志
        /// </summary>
        public SQLResult<List<ReturnItemData>> InsertList(List<ReturnItemData> _returnItemList)
        {
            // The whole list goes to the DAO in one call, and its returned list is passed back.
            return new ReturnItemDao().InsertList(_returnItemList);
        }

        /// <summary>
        /// 删除退回日志
        /// </summary>
        public SQLResult<ReturnItemData> Delete(ReturnItemData _returnItemData)
        {
            // Delete hands the record to the same DAO Update method that Update uses, so both
            // methods behave identically for the same input.
            return new ReturnItemDao().Update(_returnItemData);
        }
    }
}
