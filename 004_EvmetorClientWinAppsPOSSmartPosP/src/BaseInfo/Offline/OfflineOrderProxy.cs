using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Microsoft.Common.Http.Request;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComEnum;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Offline;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Offline
{
    /// <summary>
    /// Thin wrapper over OfflineOrderDao; each call creates a new DAO, and errors come back in
    /// SQLResult.ErrMessage rather than as exceptions, except where a method catches them itself.
    /// </summary>
    public class OfflineOrderProxy
    {
        public OfflineOrderProxy()
        {

        }

        /// <summary>
        /// 通过 OrderId 查询数据(离线订单主键Id)
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> SelectById(OfflineOrderQuery _offlineOrderQuery)
        {
            return new OfflineOrderDao().SelectById(_offlineOrderQuery);
        }

        /// <summary>
        /// 通过 根据相应参数查询数据
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<List<OfflineOrderData>> Select(OfflineOrderQuery _offlineOrderQuery)
        {
            return new OfflineOrderDao().Select(_offlineOrderQuery);
        }

        /// <summary>
        /// 根据相应的参数查询数据，并且分页结果
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<OfflineOrderData>> SelectPage(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new OfflineOrderDao().SelectPage(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 查询 根据相应的参数查询数据个数
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<int> SelectCount(OfflineOrderQuery _offlineOrderQuery)
        {
            return new OfflineOrderDao().SelectCount(_offlineOrderQuery);
        }

        /// <summary>
        /// 根据支付单号统计对应的支付方式
        /// </summary>
        /// <param name="_payCarNo"></param>
        /// <returns></returns>
        public SQLResult<int> SelectCountPayFlowByPayCarNo(string _payCarNo)
        {
            return new OfflineOrderDao().SelectCountPayFlowByPayCarNo(_payCarNo);
        }

       

        public SQLResult<OfflineOrderData> SelectByOrderNo(string _orderno)
        {
            SQLResult<OfflineOrderData> _sqlResult = new SQLResult<OfflineOrderData>();

            OfflineOrderDao _offlineOrderDao = new OfflineOrderDao();
            OfflineOrderQuery _offlineOrderQuery = new OfflineOrderQuery();

            try
            {
                _offlineOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // Single quotes in the bill number are doubled so the value stays inside its SQL
                // string literal; a null number becomes an empty literal. The filter also pins the
                // row to the logged-in tenant and branch.
                _offlineOrderQuery.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, (_orderno ?? string.Empty).Replace("'", "''"));
                SQLResult<List<OfflineOrderData>> _offlineOrderList = _offlineOrderDao.Select(_offlineOrderQuery);
                // Only the first match is returned; with no match or a query error, Data stays
                // null and ErrMessage carries any error from the query.
                if (string.IsNullOrEmpty(_offlineOrderList.ErrMessage) && _offlineOrderList.Data.Count() > 0)
                {
                    _sqlResult.Data = _offlineOrderList.Data.First();
                }
                _sqlResult.ErrMessage = _offlineOrderList.ErrMessage;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing login context, is reported through ErrMessage
                // instead of being thrown to the caller.
                _sqlResult.ErrMessage = string.Format("根据单号获取订单信息异常，原因:{0}", ex.Message);
            }
            return _sqlResult;
        }

        /// <summary>
        /// 根据自营订单ID查询OrderPayflow表数据
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <returns></returns>
        public SQLResult<List<LocalMode.Sale.SaleOrder.PayItemData>> SelectPayflowRecordsByOrderNo(string _orderNo)
        {
            return new OfflineOrderDao().SelectPayflowRecordsByOrderNo(_orderNo);
        }

        /// <summary>
        /// 根据SourceBillNo关联科目单号查询OrderPayflow表数据
        /// </summary>为了做订单合并
        /// <param name="_sourceOrderNo"></param>
        /// <returns></returns>
        public SQLResult<List<LocalMode.Sale.SaleOrder.PayItemData>> SelectPayflowBySourceBillNo(string _sourceOrderNo)
        {
            return new OfflineOrderDao().SelectPayflowBySourceBillNo(_sourceOrderNo);
        }

        /// <summary>
        /// 离线订单模式保存
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Save(OfflineOrderData _OfflineOrderData)
        {
            OfflineOrderDao _OfflineOrderDao = new OfflineOrderDao();
            SQLResult<OfflineOrderData> _SQLResult;
            // An OrderId above zero (a stored order) goes to Update, and zero or a negative id
            // goes to Insert.
            if (_OfflineOrderData.OrderId > 0)
            {
                _SQLResult = _OfflineOrderDao.Update(_OfflineOrderData);
            }
            else
            {
                _SQLResult = _OfflineOrderDao.Insert(_OfflineOrderData);
            }
            return _SQLResult;
        }

        /// <summary>
        /// 离线订单模式插入
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Insert(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().Insert(_OfflineOrderData);
        }

        /// <summary>
        /// 插入订单支付信息
        /// </summary>
        /// <param name="payItemData"></param>
        /// <returns></returns>
        public SQLResult<LocalMode.Sale.SaleOrder.PayItemData> InsertPayflowRecords(LocalMode.Sale.SaleOrder.PayItemData payItemData)
        {
            OfflineOrderDao _OfflineOrderDao = new OfflineOrderDao();

            SQLResult<LocalMode.Sale.SaleOrder.PayItemData> _sqlResult = new SQLResult<LocalMode.Sale.SaleOrder.PayItemData>();
            try
            {
                // The existing payment rows for the order are read first; if this read fails,
                // nothing is inserted and its error is returned as is.
                SQLResult<List<LocalMode.Sale.SaleOrder.PayItemData>> _sqlPayItemResult = _OfflineOrderDao.SelectPayflowRecordsByOrderNo(payItemData.OrderNo);//查询对应是否已经存在支付数据

                if (!string.IsNullOrEmpty(_sqlPayItemResult.ErrMessage))
                {
                    _sqlResult.ErrMessage = _sqlPayItemResult.ErrMessage;
                    return _sqlResult;
                }

                // A payment is refused when the order already holds a row with the same PayCardNo,
                // which stops the same payment being recorded twice. A stored row with a null
                // PayCardNo never counts as a match.
                if (_sqlPayItemResult.Data != null && _sqlPayItemResult.Data.Find((f) => { return f.PayCardNo != null && f.PayCardNo.Equals(payItemData.PayCardNo); }) != null)
                {
                    _sqlResult.ErrMessage = string.Format("订单[{0}]已存在支付单号[{1}]的数据。", payItemData.OrderNo, payItemData.PayCardNo);
                    return _sqlResult;
                }

                // The insert result replaces the local result wholesale, so its ErrMessage and
                // Data reach the caller unchanged.
                _sqlResult = _OfflineOrderDao.InsertPayflowRecords(payItemData);
            }
            catch (Exception ex)
            {
                // An error message that is already set is kept and the exception text is dropped;
                // only an empty message takes the exception text.
                _sqlResult.ErrMessage = _sqlResult.ErrMessage ?? "InsertPayflowRecords异常" + ex.Message;
                return _sqlResult;
            }
            return _sqlResult;
        }

        /// <summary>
        /// 离线订单模式修改
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Update(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().Update(_OfflineOrderData);
        }

        /// <summary>
        /// 离线订单模式删除
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Delete(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().Delete(_OfflineOrderData);
        }

        /// <summary>
        /// 更新上传本地服务器队列状态
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> UpdateUploadStatus(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().UpdateUploadStatus(_OfflineOrderData);
        }
    }
}
