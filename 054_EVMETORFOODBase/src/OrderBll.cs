using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.FOOD.Base.Model;

namespace EVMETOR.FOOD.Base
{
    public class OrderBll
    {
       

        /// <summary>
        /// 接口提供 查询预定单数据
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetOrderCustData(string filter, string branchNo)
        {
            return GConn.ServerDal.GetOrderCustData(filter, branchNo);
        }

        /// <summary>
        /// 按流水单号检索客户销售联预订单资料
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetOrderCustDataByFlowNo(string flowNo)
        {
            return GConn.ServerDal.GetOrderCustDataByFlowNo(flowNo);
        }

        /// <summary>
        /// 按流水单号检索客户销售联预订单金额
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public decimal GetOrderAmtByFlowNo(string flowNo)
        {
            return GConn.ServerDal.GetOrderAmtByFlowNo(flowNo);
        }

        /// <summary>
        /// 按流水单号 检索预订单会员卡号
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public string GetOrderVipNoByFlowNo(string flowNo)
        {
            return GConn.ServerDal.GetOrderVipNoByFlowNo(flowNo);
        }


        /// <summary>
        /// 训练模式-保存退预订单付款流水
        /// </summary>
        /// <param name="payflow"></param>
        /// <param name="newFlowNo"></param>
        public bool InsertPayForRetOrder(t_rm_payflow payflow, string newFlowNo)
        {
            return GConn.ServerDal.InsertPayForRetOrder(payflow, newFlowNo) > 0;
        }

        /// <summary>
        /// 更新预定单
        /// </summary>
        /// <param name="orderflowno"></param>
        /// <param name="flowNo"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public bool UpdateRetOrder(string orderflowno, string flowNo, IDbTransaction iTrans)
        {
            return GConn.ServerDal.UpdateRetOrder(orderflowno, flowNo, iTrans) > 0;
        }

        /// <summary>
        /// 更新预定单
        /// </summary>
        /// <param name="orderflowno"></param>
        /// <param name="flowNo"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool UpdateRetOrder(string orderflowno, string flowNo, List<PosSqlClass> posSqlList)
        {
            return GConn.ServerDal.UpdateRetOrder(orderflowno, flowNo, posSqlList) > 0;
        }


        /// <summary>
        /// 更新特日货退货套餐(销售数据、支付数据)
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="listPayFlow"></param>
        /// <returns></returns>
        public bool UpdateOrderData(List<t_rm_order_saleflow> listOrder,List<t_rm_payflow> listPayFlow)
        {
            IDbTransaction trans = null;
            try
            {
                trans = CommBll.BeginSQLTrans();
                GConn.ServerDal.SaveOrderSaleFlow(listOrder, trans);
                GConn.ServerDal.SavePayFlow(listPayFlow, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw ex;
            }

            return  true;
        }    
    }
}
