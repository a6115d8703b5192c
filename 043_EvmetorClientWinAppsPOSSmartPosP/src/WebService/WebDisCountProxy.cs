/*
 * Applies a whole-order discount to a sale order, and separately checks an operator's discount
 * limit. Whole runs a fixed chain: load the order by bill number, refuse it if it already has
 * payments, load the operator within the logged-in tenant, check the whole-order discount grant,
 * apply the discount, set the packing print flag, then save the order. Every step stops at its
 * first error and copies that message into the returned SQLResult, whose Data becomes true only
 * when the whole chain succeeds. CheckLimit runs the grant check alone.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 折扣模块
    /// </summary>
    public class WebDisCountProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 操作员业务
        /// </summary>
        private OperatorProxy m_operatorProxy = new OperatorProxy();
        /// <summary>
        /// 订单业务
        /// </summary>
        private SaleOrderProxy m_orderProxy = new SaleOrderProxy();
        /// <summary>
        /// 操作员对象
        /// </summary>
        private readonly OperatorDao m_operatorDao = new OperatorDao();

        public WebDisCountProxy()
        { }

        /// <summary>
        /// 整单折扣
        /// </summary>
        /// <param name="uuid">唯一键（移动设备获取）</param>
        /// <param name="billno">订单编码</param>
        /// <param name="tableno">台位编号</param>
        /// <param name="int_discount">折扣</param>
        /// <param name="as_reason">折扣原因</param>
        /// <param name="operId">操作员编码</param>
        /// <param name="memberno">会员编码</param>
        /// <returns></returns>
        public SQLResult<bool> Whole(string uuid, string billno, string tableno, decimal int_discount, string as_reason, string operId, string memberno)
        {
            var result = new SQLResult<bool>();
            try
            {
               
                //验证当前订单是否已支付
                var sqlResult = m_orderProxy.SelectSaleOrderData(billno);
                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    result.ErrMessage = sqlResult.ErrMessage;
                    return result;
                }

                var saleOrder = sqlResult.Data;
                // An order with at least one payment entry is refused; a null order or a null
                // PayList passes this check.
                if (saleOrder != null && saleOrder.PayList != null && saleOrder.PayList.Count > 0)
                {
                    result.ErrMessage = string.Format("订单[{0}]已支付,不能进行折扣！", saleOrder.OrderNo);
                    return result;
                }

                //根据操作员工号获取对应的操作员信息
                var sqlResult1 = m_operatorDao.Select(0, operId, SysEnvironment.LoginData.OperatorData.TenantCode);
                if (sqlResult1 == null || !string.IsNullOrEmpty(sqlResult1.ErrMessage))
                {
                    result.ErrMessage = sqlResult1.ErrMessage;
                    return result;
                }
                var opereator = sqlResult1.Data;

                //验证折扣操作权限
                var result2 = new OperatorProxy().CheckOperatorMobPosGrant(opereator.Code, PosOperatorGrant.DiscountWhole
                    , (short)int_discount, 0);
                if (!string.IsNullOrEmpty(result2.ErrMessage))
                {
                    result.ErrMessage = result2.ErrMessage;
                    return result;
                }
                if (!result2.Data)
                {
                    result.ErrMessage = "此操作员没有整单折扣的权限或者折扣权限不够";
                    return result;
                }
                //折扣处理
                var result3 = SaleOrderTool.SetSaleOrderDiscount(saleOrder, DiscountMode.LasterMode, int_discount
                    , result2.Data ? opereator.DiscountLimit
                    //解决管理员无整单折扣权限
                    : 101, DiscountType.GrantCheck);
                if (!string.IsNullOrEmpty(result3.ErrMessage))
                {
                    result.ErrMessage = result3.ErrMessage;
                    return result;
                }
                // The discount routine can signal a missing grant through ErrKey alone, with no
                // ErrMessage, so the key needs its own check.
                if (result3.ErrKey == "nogrant")
                {
                    result.ErrMessage = "此操作员没有整单折扣的权限或者折扣权限不够";
                    return result;
                }
                //是否打印打包  整单折扣100 不打印
                saleOrder.hands = "1";
                if (int_discount == 100)
                {
                    saleOrder.hands = "0";
                }

                //订单更新
                var result4 = m_orderProxy.Update(saleOrder, true);
                if (!string.IsNullOrEmpty(result4.ErrMessage))
                {
                    result.ErrMessage = result4.ErrMessage;
                    return result;
                }

                result.Data = true;
            }
            catch (Exception ex)
            {
                // Any exception, including the short overflow above, becomes a message prefixed
                // with the method name, and Data stays false.
                result.ErrMessage = "Whole失败:" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 验证是否可以折扣
        /// </summary>
        /// <param name="uuid"> 唯一键（移动设备获取）</param>
        /// <param name="num_discount">折扣值</param>
        /// <param name="operId">操作员编码</param>
        /// <returns></returns>
        public SQLResult<bool> CheckLimit(string uuid, decimal num_discount, string operId)
        {
            var result = new SQLResult<bool>();
            try
            {
                //验证折扣操作权限
                var result2 = new OperatorProxy().CheckOperatorMobPosGrant(operId, PosOperatorGrant.DiscountLimit
                    , 0, (short)num_discount);
                if (!string.IsNullOrEmpty(result2.ErrMessage))
                {
                    result.ErrMessage = result2.ErrMessage;
                    return result;
                }
                if (!result2.Data)
                {
                    result.ErrMessage = "此操作员没有整单折扣的权限或者折扣权限不够";
                    return result;
                }
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "CheckLimit失败:" + ex.Message;
            }
            return result;
        }

    }
}
