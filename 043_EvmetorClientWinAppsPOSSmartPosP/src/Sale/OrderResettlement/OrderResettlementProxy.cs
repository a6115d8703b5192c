/*
 * Stores settlement-reversal records that link an original order, its refund order and the
 * re-settled new order. Select fills a missing tenant or branch from the logged-in operator before
 * querying. The Save overload that takes a record picks update or insert by Id. The three-order
 * overload builds a record from the orders and login data and then passes it to that same Save.
 * All methods share the one DAO held in a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.OrderResettlement;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.OrderResettlement;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.OrderResettlement
{
    /// <summary>
    /// 结算冲正-代理层
    /// </summary>
    public class OrderResettlementProxy
    {
        /// <summary>
        /// Created once per proxy and reused by every method on it.
        /// </summary>
        private readonly OrderResettlementDao m_orderResettlementDao = new OrderResettlementDao();
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderResettlementProxy()
        {

        }

        /// <summary>
        /// 查询结算冲正
        /// </summary>
        /// <param name="_query">查询条件</param>
        /// <returns>结果集</returns>
        public SQLResult<List<OrderResettlementData>> Select(OrderResettlementQuery _query)
        {
            // Ids of zero or less are replaced with the operator's values. The change is made on
            // the caller's query object.
            if (_query.TenantId <= 0)
            {
                _query.TenantId = (long)SysEnvironment.LoginData.OperatorData.TenantId;
            }
            if (_query.BranchId <= 0)
            {
                _query.BranchId = (long)SysEnvironment.LoginData.OperatorData.BranchId;
            }

            return m_orderResettlementDao.Select(_query);
        }

        /// <summary>
        /// 保存结算冲正
        /// </summary>
        /// <param name="_data">数据实体</param>
        /// <returns>结果集</returns>
        public SQLResult<OrderResettlementData> Save(OrderResettlementData _data)
        {
            SQLResult<OrderResettlementData> result = new SQLResult<OrderResettlementData>();

            // An Id above zero means an existing row. For example, Id 15 updates, while Id 0 or a
            // negative Id inserts.
            if (_data.Id > 0)
            {
                result = m_orderResettlementDao.Update(_data);
            }
            else
            {
                result = m_orderResettlementDao.Insert(_data);
            }

            return result;
        }

        /// <summary>
        /// 结算冲正
        /// 保存结算冲正
        /// </summary>
        /// <param name="originOrder">原始订单（退货）</param>
        /// <param name="refundOrder">冲正订单（取消）</param>
        /// <param name="newOrder">新订单重结</param>
        public void Save(SaleOrderData originOrder, SaleOrderData refundOrder, SaleOrderData newOrder, string reason = null)
        {
            OrderResettlementData orderResettlementData = new OrderResettlementData();
            orderResettlementData.TenantId = (long)SysEnvironment.LoginData.OperatorData.TenantId;
            orderResettlementData.BranchId = (long)SysEnvironment.LoginData.OperatorData.BranchId;
            // 原始订单
            orderResettlementData.OrigOrderNo = originOrder.OrderNo;
            // Each date is converted from the order's string through StringTool.TryDateTime with
            // DateTime.Now as the second argument. The later date fields follow the same pattern.
            orderResettlementData.OrigBillingDate = StringTool.TryDateTime(originOrder.BillDate, DateTime.Now);
            orderResettlementData.OrigOrderOrigAmt = originOrder.OriginalAmount;
            orderResettlementData.OrigOrderPayAmt = originOrder.PayAmount;
            orderResettlementData.OrigSettlementDate = StringTool.TryDateTime(originOrder.EndBillDate, DateTime.Now);
            // When the order carries no pay operator (0 or less), the logged-in user's Id is
            // recorded instead. A PayOperId of 0 therefore stores the current UserId.
            orderResettlementData.OrigPayOperId = originOrder.PayOperId > 0 ? originOrder.PayOperId : SysEnvironment.LoginData.OperatorData.UserId;
            // 冲正订单
            orderResettlementData.RefundOrderNo = refundOrder.OrderNo;
            orderResettlementData.RefundOrderDate = StringTool.TryDateTime(refundOrder.BillDate, DateTime.Now);
            orderResettlementData.RefundOrderOrigAmt = refundOrder.OriginalAmount;
            // Only the order number, date and amounts are stored for the refund order. It gets no
            // settlement date or pay operator, unlike the other two orders.
            orderResettlementData.RefundOrderPayAmt = refundOrder.PayAmount;

            // 新订单
            orderResettlementData.NewOrderNo = newOrder.OrderNo;
            orderResettlementData.NewBillingDate = StringTool.TryDateTime(newOrder.BillDate, DateTime.Now);
            orderResettlementData.NewOrderOrigAmt = newOrder.OriginalAmount;
            orderResettlementData.NewOrderPayAmt = newOrder.PayAmount;
            orderResettlementData.NewSettlementDate = StringTool.TryDateTime(newOrder.EndBillDate, DateTime.Now);
            orderResettlementData.NewPayOperId = newOrder.PayOperId > 0 ? newOrder.PayOperId : SysEnvironment.LoginData.OperatorData.UserId;

            orderResettlementData.Reason = reason;
            // Every record built here starts with an operation count of 1.
            orderResettlementData.OperCount = 1;
            // Status becomes 1 only when the new order's PayState is Pay. Otherwise it keeps
            // whatever value a new OrderResettlementData holds.
            if (newOrder.PayState == OrderPayState.Pay)
            {
                orderResettlementData.Status = 1;
            }

            // Whether this updates or inserts depends on the Id of the freshly built record. The
            // SQLResult is discarded, so callers of this void overload cannot see a failure.
            Save(orderResettlementData);
        }

        /// <summary>
        /// 保存结算冲正(立即更新)
        /// </summary>
        /// <param name="_data">结算冲正信息</param>
        /// <returns>结果集</returns>
        public SQLResult<OrderResettlementData> Insert(OrderResettlementData _data)
        {
            // Unlike Save, this inserts whatever the Id is.
            return m_orderResettlementDao.Insert(_data);
        }
    }
}
