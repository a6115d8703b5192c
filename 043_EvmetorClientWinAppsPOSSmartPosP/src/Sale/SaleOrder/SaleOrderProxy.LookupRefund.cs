/*
 * Partial SaleOrderProxy methods that sit between callers and the local data layer for sale
 * orders. They cover existence checks, lookups by bill number, desk, member or sxid, refund
 * submission, and a premium comparison between two desks. Each lookup that builds a SaleOrderQuery
 * limits its Where clause to the logged-in operator's TenantId and BranchId from SysEnvironment,
 * so SysEnvironment.LoginData must be filled before they run. Results come back in SQLResult
 * objects, where an empty ErrMessage marks success. The four query-building lookups turn
 * exceptions into ErrMessage, while RefundTrade logs the exception and rethrows it. The refund
 * methods hand the order to SaleOrderService, and RefundTrade first fills in source, prefix and
 * operator fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Temporary;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// 是否存在！
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<Boolean> Exist(string _billno)
        {
            SQLResult<Boolean> _response = new SQLResult<bool>();

            var _saleOrderDao = new SaleOrderDao();
            _response = _saleOrderDao.Exist(_billno);
            // The offline table is checked only when the first query reported no error. The answer
            // is true if the bill exists in either place. The offline query's ErrMessage then
            // replaces the first one, so an offline failure surfaces even though the first query
            // succeeded.
            if (string.IsNullOrEmpty(_response.ErrMessage))
            {
                var offLine = _saleOrderDao.ExistOffline(_billno);
                _response.Data = _response.Data || offLine.Data;
                _response.ErrMessage = offLine.ErrMessage;
            }

            return _response;
        }

        /// <summary>
        /// 根据桌台信息查找订单是否存在
        /// </summary>
        /// <param name="deskId"></param>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<Boolean> ExistForDeskId(Int64 deskId, string _billNo)
        {
            SQLResult<Boolean> _response = new SQLResult<bool>();
            _response = new SaleOrderDao().ExistForDeskId(deskId, _billNo);
            if (string.IsNullOrEmpty(_response.ErrMessage))
            {
                _response.ErrMessage = _response.ErrMessage;
            }

            return _response;
        }

        /// <summary>
        /// 是否存在！
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<Boolean> ExistOld(string _billno)
        {
            SQLResult<Boolean> _response = new SQLResult<bool>();
            _response = new SaleOrderDao().ExistOld(_billno);
            if (!string.IsNullOrEmpty(_response.ErrMessage))
            {
                _response.ErrMessage = _response.ErrMessage;
            }

            return _response;
        }



        /// <summary>
        /// 是否存在于离线表！
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<Boolean> ExistOffline(string _billno)
        {
            // Only the offline table is consulted here, whereas Exist combines it with the main
            // check.
            return new SaleOrderDao().ExistOffline(_billno);
        }


        public SQLResult<SaleOrderData> SelectByOrderNo(string _orderno, bool AttachPay=false)
        {
            SQLResult<SaleOrderData> _response = new SQLResult<SaleOrderData>();

            var _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();

            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // Single quotes in the bill number are doubled before it is placed into the SQL
                // text, so O'1 becomes O''1. A null bill number is formatted as an empty string,
                // which gives BillNo=''.
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, _orderno?.Replace("'", "''"));
                // The attach flags are the string "1". Member info, items and desks are always
                // requested, and pay items only when AttachPay is true.
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";

                if (AttachPay) {
                    _query.IsAttachPayItems = "1";
                }

                var result = _dao.Select(_query, false, false);
                // When several orders match, the first one the DAO returns is taken. With no
                // match, Data is not set and ErrMessage stays empty, so callers must check Data as
                // well as ErrMessage.
                if (string.IsNullOrEmpty(result.ErrMessage) && result.Data.Count() > 0)
                {
                    _response.Data = result.Data.First();
                }

                _response.ErrMessage = result.ErrMessage;
            }
            catch (Exception ex)
            {
                _response.ErrMessage = string.Format("根据单号获取订单信息异常，原因:{0}", ex.Message);
            }

            return _response;
        }

        public SQLResult<SaleOrderData> SelectByTableId(string tableId, bool AttachPay = false)
        {
            SQLResult<SaleOrderData> _response = new SQLResult<SaleOrderData>();

            var _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();

            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.Action = "tablefirstorder";
                // The filter uses the alias t for the desk id and keeps only rows whose
                // istemporary is '0'. The desk id has its quotes doubled like the bill number
                // above.
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and t.deskid='{2}' and a.istemporary='0' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, tableId?.Replace("'", "''"));
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";

                if (AttachPay)
                {
                    _query.IsAttachPayItems = "1";
                }

                var result = _dao.Select(_query, false, false);
                if (string.IsNullOrEmpty(result.ErrMessage) && result.Data.Count() > 0)
                {
                     // Of all matching orders, the one with the latest UpdateTime is returned;
                     // orders updated at 10:00 and 10:30 yield the 10:30 one.
                     _response.Data = result.Data.OrderByDescending(c=>c.UpdateTime).First();
                }

                _response.ErrMessage = result.ErrMessage;
            }
            catch (Exception ex)
            {
                _response.ErrMessage = string.Format("跟据桌台id查找最新订单{1}，原因:{0}", ex.Message, tableId);
            }

            return _response;
        }

        public SQLResult<List<SaleOrderData>> SelectByMemberId(Int64 _memberId)
        {
            SQLResult<List<SaleOrderData>> _response = new SQLResult<List<SaleOrderData>>();

            var _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();

            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // MemberId is numeric, so it is formatted directly without quotes.
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.MemberId={2} ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, _memberId);

                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";

                // The DAO result replaces _response entirely, so its Data and ErrMessage are
                // returned as they are. Only an exception is converted into ErrMessage here.
                _response = _dao.Select(_query, false, false);
            }
            catch (Exception ex)
            {
                _response.ErrMessage = string.Format("根据单号获取订单信息异常，原因:{0}", ex.Message);
            }

            return _response;
        }



        public SQLResult<List<SaleOrderData>> SelectBysxid(string sxid)
        {
            SQLResult<List<SaleOrderData>> _response = new SQLResult<List<SaleOrderData>>();

            var _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();

            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // sxid is quoted and has its single quotes doubled, the same way as the bill
                // number in SelectByOrderNo.
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.sxid='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, sxid?.Replace("'", "''"));
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";

                _response = _dao.Select(_query, false, false);
            }
            catch (Exception ex)
            {
                _response.ErrMessage = string.Format("根据根据下单员标识获取订单信息异常，原因:{0}", ex.Message);
            }

            return _response;
        }

        // <summary>
        /// 查询退单数据组和
        /// </summary>
        /// <param name="_query">查询对象</param>
        /// <param name="_pageIndex">页索引</param>
        /// <param name="_pageSize">页大小</param>
        /// <param name="_isGetRecCount">是否获取记录总数</param>
        /// <returns></returns>
        public SQLResult<List<SaleOrderData>> SelectTrade(SaleOrderQuery _query
            , int _pageIndex, int _pageSize, Boolean _isGetRecCount)
        {
            SQLResult<List<SaleOrderData>> _response = new SQLResult<List<SaleOrderData>>();

            return GetServerData(_query);
        }

        // <summary>
        /// 提交退款明细
        /// </summary>
        /// <param name="_data">提交对象</param>
        /// <returns></returns>
        public SQLResult<bool> TemporaryPartRefundTrade(SaleOrderData _data)
        {
            SQLResult<bool> _response = new SQLResult<bool>();
            return new SaleOrderService().PartRefundTemporaryCommit(_data);
        }

        /// <summary>
        /// 提交退款明细
        /// </summary>
        /// <param name="_data">提交对象</param>
        /// <returns></returns>
        public SQLResult<Boolean> RefundTrade(SaleOrderData _data)
        {
            try
            {
                SQLResult<Boolean> _response = new SQLResult<Boolean>();
                Boolean isTheSameDay = false;
                // The original order's id and number are copied into SourceBillId and
                // SourceBillNo, so _data already carries the source link when CreateInitOrder and
                // later Commit receive it.
                _data.SourceBillId = _data.OrderId;
                _data.SourceBillNo = _data.OrderNo;
                // The bill-number prefix is three characters for MB orders and two otherwise. An
                // MB order "MB1234" gives "MB1", and any other source with "PS123" gives "PS". A
                // null or too short OrderNo makes Substring throw, and the catch below logs and
                // rethrows that exception.
                string billNoHead = (_data.FromType == OrderFromType.MB ? _data.OrderNo.Substring(0, 3) : _data.OrderNo.Substring(0, 2));
                CreateInitOrder(_data, billNoHead);

                // isTheSameDay is true for POS orders or for any order number starting with "MB",
                // whatever its FromType. Every other order passes false to Commit.
                if (_data.FromType == OrderFromType.POS || _data.OrderNo.StartsWith("MB"))
                {
                    isTheSameDay = true;
                }

                List<TemporaryBillInfo> tmpBillInfos = null;
                // Temporary bill rows are loaded only when the order has a TemporayOrderNo. They
                // are searched by the source bill number, not by TemporayOrderNo, with State set
                // to -1. Otherwise null is passed to Commit.
                if (!string.IsNullOrWhiteSpace(_data.TemporayOrderNo))
                {
                    var _tmpDao = new TemporaryBillDao();
                    TemporaryBillQuery _tmpQuery = new TemporaryBillQuery()
                    {
                        TenantId = _data.TenantId,
                        BillOrderNo = _data.SourceBillNo,
                        State = -1
                    };
                    tmpBillInfos = _tmpDao.Select(_tmpQuery).Data;
                }

                var _service = new SaleOrderService();
                // A zero PayOperId is replaced by the logged-in user's id. The warning is written
                // first so the substitution can be traced to the order number.
                if (_data.PayOperId == 0)
                {
                    GLog.Instance.WriteLog(string.Format("订单[{0}]退款SaleOrderProxy_RefundTrade支付操作人为0，赋值为当前登录账户id：{1}", _data.OrderNo, SysEnvironment.LoginData.OperatorData.UserId), GLogEnum.Warn);
                    _data.PayOperId = SysEnvironment.LoginData.OperatorData.UserId;
                }
                return _service.Commit(_data, isTheSameDay, tmpBillInfos);
            }
            catch (Exception ex)
            {
                // The whole order is serialized to JSON in the error log. The bare throw then
                // rethrows the same exception with its original stack trace, so callers still see
                // the failure.
                GLog.Instance.WriteLog("SaleOrderProxy_RefundTrade出错了，_data：" + Newtonsoft.Json.JsonConvert.SerializeObject(_data) + ",_err:" + ex.ToString(), GLogEnum.Error);
                throw;
            }
        }


        /// <summary>
        /// 提交退款，退临时单
        /// </summary>
        public SQLResult<bool> RefundTemporaryTrade(SaleOrderData _data)
        {
            SQLResult<bool> _response = new SQLResult<bool>();
            return new SaleOrderService().RefundTemporaryCommit(_data);
        }


        /// <summary>
        /// 根据订单号来查询相关订单信息
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectByNo(string OrderNo)
        {
            SQLResult<SaleOrderData> _response = new SQLResult<SaleOrderData>();
            return new SaleOrderService().SelectByNo(OrderNo);
        }

        //判断识别码是否已使用
        public SQLResult<bool> SelectByPayCardNo(string _payCardNo)
        {
            SQLResult<bool> _response = new SQLResult<bool>();
            return new SaleOrderService().SelectByPayCardNo(_payCardNo);
        }

        //判断是否切换成高峰时段服务费桌台
        public bool CheckPreminum(Int64 tenantId, DeskData beforeTable, DeskData afterTable, out bool isShowConfirm)
        {
            // isShowConfirm starts as true and is cleared only when the old desk has no premium
            // and the new desk has at least one.
            isShowConfirm = true;
            string beforePre = "";
            string afterPre = "";
            PremiumDao _dao = new PremiumDao();
            PremiumQuery query = new PremiumQuery() { TenantId = (int)tenantId, BusinessModel = "1" };

            var result = _dao.Select(query);
            // If the premium query fails, the desks are reported as equal (true) and isShowConfirm
            // stays true.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return true;
            }

            // Each rule that targets a desk's area or the desk itself appends its PremiumId and a
            // comma to that desk's key, so both keys list ids in the same query order. Rules 5
            // (area A) and 7 (desk 12) give "5,7," for desk 12 in area A.
            foreach (var item in result.Data)
            {
                if ((item.ApplyObjectType == ApplyObjectType.Area && beforeTable.AreaId == item.ApplyObjectId) 
                    || (item.ApplyObjectType == ApplyObjectType.Table && beforeTable.DeskId == item.ApplyObjectId))
                {
                    beforePre += $"{item.PremiumId},";
                }
                if ((item.ApplyObjectType == ApplyObjectType.Area && afterTable.AreaId == item.ApplyObjectId) 
                    || (item.ApplyObjectType == ApplyObjectType.Table && afterTable.DeskId == item.ApplyObjectId))
                {
                    afterPre += $"{item.PremiumId},";
                }
            }

            // An old key of "" and a new key of "5," clears isShowConfirm and makes the method
            // return false.
            if (beforePre == "" && afterPre != "")
            {
                isShowConfirm = false;
            }
            // The result is true when both desks match the same premium ids in the same order,
            // including when both match none.
            return beforePre == afterPre;
        }
    }

}
