using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class OrderBll
    {
        /// <summary>
        /// Reads straight from the server store, with no local fallback.
        /// </summary>
        public DataTable GetOrderCustData(string filter, string branchNo, string posId)
        {
            return GConn.ServerDal.GetOrderCustData(filter, branchNo, posId);
        }

        /// <summary>
        /// 获取预定商品数据
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetOrderItem(string flowNo)
        {
            try
            {
                return GConn.ServerDal.GetOrderItem(flowNo);
            }
            catch (Exception ex)
            {
                // Rethrowing this way resets the stack trace to this method.
                throw ex;
            }
        }

        /// <summary>
        /// 退未取商品时 通过预定flowno 取预定crmno 的预定信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetOrderCustDataByFlowNo(string flowNo)
        {
            return GConn.ServerDal.GetOrderCustDataByFlowNo(flowNo);
        }


        /// <summary>
        /// 退未取商品时 保存还预定金的流水
        /// </summary>
        /// <param name="payflow"></param>
        /// <returns></returns>
        public bool InsertPayForRetOrder(t_rm_payflow payflow)
        {
            try
            {
                // Succeeds only when at least one row was written.
                return GConn.ServerDal.InsertPayForRetOrder(payflow) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 退未取商品时  更新预定单为退货状态
        /// </summary>
        /// <param name="orderflowno"></param>
        /// <param name="flowNo"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public bool UpdateRetOrder(string orderflowno, string flowNo, IDbTransaction iTrans)
        {
            //更新原来的预订单为已退货状态
            return GConn.ServerDal.UpdateRetOrder(orderflowno, flowNo, iTrans) > 0;
        }

        /// <summary>
        /// 退未取商品时  更新预定单为退货状态
        /// </summary>
        /// <param name="orderflowno"></param>
        /// <param name="flowNo"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool UpdateRetOrder(string orderflowno, string flowNo, List<PosSqlClass> posSqlList)
        {
            //更新原来的预订单为已退货状态
            return GConn.ServerDal.UpdateRetOrder(orderflowno, flowNo, posSqlList) > 0;
        }

        /// <summary>
        /// 保存预订的 批发/试营业 销售流水
        /// </summary>
        /// <param name="lstSaleflow"></param>
        /// <param name="lstPayflow"></param>
        /// <returns></returns>
        public int SaveOrderSaleData(List<t_rm_order_saleflow> lstSaleflow, List<t_rm_payflow> lstPayflow)
        {
            try
            {
                // Returns the store's count unchanged; the caller decides what counts as success.
                return GConn.ServerDal.SaveOrderSaleData(lstSaleflow, lstPayflow);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
