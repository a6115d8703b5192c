using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline
{
    /// <summary>
    /// Proxy over OfflineOrderDao. Most methods create a new DAO per call and forward to it. Errors
    /// come back in ErrMessage, and an empty ErrMessage means success.
    /// </summary>
    public class OfflineOrderProxy
    {
        public OfflineOrderProxy()
        { }

        /// <summary>
        /// 根据Id获取数据
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> SelectById(OfflineOrderQuery _offlineOrderQuery)
        {
            return new OfflineOrderDao().SelectById(_offlineOrderQuery);
        }
        /// <summary>
        /// 检索
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<List<OfflineOrderData>> Select(OfflineOrderQuery _offlineOrderQuery)
        {
            return new OfflineOrderDao().Select(_offlineOrderQuery);
        }
        /// <summary>
        /// 分页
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
        /// 获取数量
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<int> SelectCount(OfflineOrderQuery _offlineOrderQuery)
        {
            return new OfflineOrderDao().SelectCount(_offlineOrderQuery);
        }
        /// <summary>
        /// 根据支付流水获取数量
        /// </summary>
        /// <param name="_payCarNo"></param>
        /// <returns></returns>
        public SQLResult<int> SelectCountPayFlowByPayCarNo(string _payCarNo)
        {
            return new OfflineOrderDao().SelectCountPayFlowByPayCarNo(_payCarNo);
        }
        /// <summary>
        /// 根据BillNo获取订单信息
        /// </summary>
        /// <param name="_orderno"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> SelectByOrderNo(string _orderno)
        {
            // Returns Data as null with an empty ErrMessage when no order matches, so callers must
            // check Data as well as ErrMessage.
            SQLResult<OfflineOrderData> _sqlResult = new SQLResult<OfflineOrderData>();
            OfflineOrderDao offlineOrderDao = new OfflineOrderDao();
            OfflineOrderQuery offlineOrderQuery = new OfflineOrderQuery();
            try
            {
                // Tenant and branch come from the logged-in operator, so this throws before the
                // query if LoginData or OperatorData is null; the catch turns that into an
                // ErrMessage.
                offlineOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                offlineOrderQuery.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                offlineOrderQuery.BillNo = _orderno;
                SQLResult<List<OfflineOrderData>> result = offlineOrderDao.Select(offlineOrderQuery);
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    // When several rows share the bill number, only the first row the DAO returns
                    // is used.
                    if (result.Data.Count() > 0)
                    {
                        _sqlResult.Data = result.Data.First();
                    }
                }
                // Copied even on success, so the DAO's empty message passes through as-is.
                _sqlResult.ErrMessage = result.ErrMessage;
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("根据单号获取订单信息异常，原因:{0}", ex.Message);
            }
            return _sqlResult;
        }
        /// <summary>
        /// 根据订单号获取支付流水
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <returns></returns>
        public SQLResult<List<PayItemData>> SelectPayflowRecordsByOrderNo(string _orderNo)
        {
            return new OfflineOrderDao().SelectPayflowRecordsByOrderNo(_orderNo);
        }

        public SQLResult<List<PayItemData>> SelectPayflowBySourceBillNo(string _sourceOrderNo)
        {
            return new OfflineOrderDao().SelectPayflowBySourceBillNo(_sourceOrderNo);
        }

        /// <summary>
        /// 获取计算会员积分
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <returns></returns>
        public SQLResult<int> SelectComputeScore(string _orderNo)
        {
            return new OfflineOrderDao().SelectComputeScore(_orderNo);
        }
        /// <summary>
        /// 更新计算会员积分
        /// </summary>
        /// <param name="_orderNo"></param>
        /// <param name="_computeScore"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateComputeScore(string _orderNo, int _computeScore)
        {
            return new OfflineOrderDao().UpdateComputeScore(_orderNo, _computeScore);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Save(OfflineOrderData _OfflineOrderData)
        {
            OfflineOrderDao offlineOrderDao = new OfflineOrderDao();
            SQLResult<OfflineOrderData> _sqlResult;
            // An OrderId above zero (a stored order) goes to Update and any other value goes to
            // Insert.
            if (_OfflineOrderData.OrderId > 0)
            {
                _sqlResult = offlineOrderDao.Update(_OfflineOrderData);
            }
            else
            {
                _sqlResult = offlineOrderDao.Insert(_OfflineOrderData);
            }
            return _sqlResult;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Insert(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().Insert(_OfflineOrderData);
        }
        /// <summary>
        /// 插入付款流水
        /// </summary>
        /// <param name="payItemData"></param>
        /// <returns></returns>
        public SQLResult<PayItemData> InsertPayflowRecords(PayItemData payItemData)
        {
            OfflineOrderDao offlineOrderDao = new OfflineOrderDao();
            SQLResult<PayItemData> _sqlResult = new SQLResult<PayItemData>();
            try
            {
                // Existing pay-flow rows for the order are read first, so the same pay card number
                // is not recorded twice for one order.
                SQLResult<List<PayItemData>> payitemResult = offlineOrderDao.SelectPayflowRecordsByOrderNo(payItemData.OrderNo);
                // A failed lookup stops the insert, because the duplicate check could not be done.
                if (!string.IsNullOrEmpty(payitemResult.ErrMessage))
                {
                    _sqlResult.ErrMessage = payitemResult.ErrMessage;
                    return _sqlResult;
                }
                if (payitemResult.Data != null)
                {
                    // The comparison is exact and case-sensitive. A stored row whose PayCardNo is
                    // null never counts as a match.
                    if (payitemResult.Data.Find(f => f.PayCardNo != null && f.PayCardNo.Equals(payItemData.PayCardNo)) != null)
                    {
                        _sqlResult.ErrMessage = string.Format("订单[{0}]已存在支付单号[{1}]的数据。",
                            payItemData.OrderNo, payItemData.PayCardNo);
                        return _sqlResult;
                    }
                }
                // Replaces the local result entirely, so the DAO's own ErrMessage is what the
                // caller sees.
                _sqlResult = offlineOrderDao.InsertPayflowRecords(payItemData);
            }
            catch (Exception exp)
            {
                // The ?? keeps any message already set. The exception text is added only when no
                // message exists yet.
                _sqlResult.ErrMessage = _sqlResult.ErrMessage ?? "InsertPayflowRecords异常" + exp.Message;
                return _sqlResult;
            }
            return _sqlResult;
        }
        /// <summary>
        /// 更新付款流水
        /// </summary>
        /// <param name="payItemData"></param>
        /// <returns></returns>
        public SQLResult<PayItemData> UpdatePayflowRecords(PayItemData payItemData)
        {
            OfflineOrderDao offlineOrderDao = new OfflineOrderDao();
            SQLResult<PayItemData> _sqlResult = new SQLResult<PayItemData>();
            try
            {
                // Any exception from the DAO is caught and reported through ErrMessage instead of
                // being thrown.
                _sqlResult = offlineOrderDao.UpdatePayflowRecords(payItemData);
            }
            catch (Exception exp)
            {
                _sqlResult.ErrMessage = _sqlResult.ErrMessage ?? "UpdatePayflowRecords异常" + exp.Message;
                return _sqlResult;
            }
            return _sqlResult;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Update(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().Update(_OfflineOrderData);
        }
        /// <summary>
        /// 设置为删除
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> Delete(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().Delete(_OfflineOrderData);
        }
        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="_OfflineOrderData"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> UpdateUploadStatus(OfflineOrderData _OfflineOrderData)
        {
            return new OfflineOrderDao().UpdateUploadStatus(_OfflineOrderData);
        }
    }
}
