/*
 * Passes the mobile web API's queue calls straight through to one IpadQueueProxy instance and
 * returns its results unchanged. These calls list the queue, take a number, call an entry, change
 * its table, pass an entry, print a number and read table types. This class adds no checks,
 * conversion or state, so any validation and error reporting come from IpadQueueProxy.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using System.Data;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// WebAPI 排队业务Proxy
    /// </summary>
    public class WebQueueProxy : WebBaseMobileShopProxy
    {
        #region Private Fields

        /// <summary>
        /// The single queue proxy, created with this object and used by every method below.
        /// </summary>
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService.IpadQueueProxy m_ipadQueueproxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService.IpadQueueProxy();

        #endregion
        
        #region 公共方法
        /// <summary>
        /// 查询排队列表
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableType">桌位类型</param>
        /// <returns></returns>
        public SQLResult<List<IpadQueueData>> QuerQueuingList(string uuid, string tableType)
        {
            // uuid and tableType are forwarded in the same order, and the result is returned as
            // given.
            SQLResult<List<IpadQueueData>> sqlResult = m_ipadQueueproxy.Select(uuid, tableType);
            return sqlResult;
        }

        /// <summary>
        /// 取号
        /// </summary>
        /// <returns></returns>
        public SQLResult<string> TakeQueuing(string uuid,string phone,string memberNo,string presonNum)
        {
            // presonNum stays a string here, while OpernTableToQueuing takes the head count as an
            // int.
            var result = m_ipadQueueproxy.TakeQueuing(uuid, phone, memberNo, presonNum);
            return result;
        }

        /// <summary>
        /// 队列呼出
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableType">桌位类型</param>
        /// <param name="cellNo">排队序号</param>
        /// <returns></returns>
        public SQLResult<bool> CallQueuing(string uuid, string tableType, string cellNo)
        {
            // The bool result and any ErrMessage come directly from IpadQueueProxy for the entry
            // given by cellNo within the table type.
            SQLResult<bool> result = m_ipadQueueproxy.CallQueuing(uuid, tableType, cellNo);
            return result;
        }

        /// <summary>
        /// 改台 修改队列餐桌号
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo">排队序号</param>
        /// <param name="tableNo">餐桌号</param>
        /// <param name="presonNum">人数</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SQLResult<bool> OpernTableToQueuing(string uuid, string cellNo, string tableNo, int presonNum, string operId)
        {
            // cellNo picks the queue entry and tableNo the table assigned to it, and both are
            // passed along with the head count and operator id.
            var result = m_ipadQueueproxy.OpernTableToQueuing(uuid, cellNo, tableNo, presonNum, operId);
            return result;
        }

        /// <summary>
        /// Pass 号 
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo">排队序号</param>
        /// <returns></returns>
        public SQLResult<bool> PassQueuing(string uuid, string cellNo)
        {
            SQLResult<bool> result = m_ipadQueueproxy.PassQueuing(uuid, cellNo);
            return result;
        }

        /// <summary>
        /// 叫号打印
        /// </summary>
        /// <param name="quequeno">排队序号</param>
        /// <returns></returns>
        public SQLResult<object> PrintNo(string quequeno)
        {
            // Unlike the other calls this takes no uuid, only the queue number, and its payload
            // type is object.
            return m_ipadQueueproxy.PrintNo(quequeno);
        }

        /// <summary>
        /// 获取桌位类型
        /// </summary>
        /// <returns></returns>
        public SQLResult<DataTable> GetTableType()
        {
            // Takes no arguments and returns the table types as a DataTable.
            return m_ipadQueueproxy.GetTableType();
        }

        #endregion
    }
}
