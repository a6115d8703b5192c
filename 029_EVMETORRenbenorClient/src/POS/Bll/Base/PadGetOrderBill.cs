/*
 * Forwards tablet-order requests straight to the server data layer: reading the tablet order flow
 * numbers for a branch, reading the goods lines of one order, and deleting an order. Each method
 * passes its arguments unchanged to GConn.ServerDal and adds no logic of its own. The only
 * difference between the two delete overloads is the extra posSqlList handed along with the first.
 */
using System.Collections.Generic;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.DAL;
using System.Data.SQLite;
using EVMETOR.Renbenor.Common;
namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class PadGetOrderBill
    {
        /// <summary>
        /// 获取最顶端的平板来的单
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetPadOrderFlowNo(string branch_no)
        {
            // Always goes to the server connection, with no GConn.IsConnectServer check and no
            // local fallback as in SaleManBll.
            return GConn.ServerDal.GetPadOrderFlowNo(branch_no);
        }
        /// <summary>
        /// 获取平板单据商品行信息
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <returns></returns>
        public System.Data.DataTable GetPadOrderSaleRow(string branch_no, string strFlowNo)
        {
            return GConn.ServerDal.GetPadOrderSaleRow(branch_no, strFlowNo);
        }
        /// <summary>
        /// 删除平板订单数据
        /// </summary>
        /// <returns></returns>
        public void DeletePadOrder(string branch_no, string strFlowNo, List<PosSqlClass> posSqlList)
        {
            GConn.ServerDal.DeletePadOrder(branch_no, strFlowNo, posSqlList);
        }
        /// <summary>
        /// 删除平板订单数据
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="strFlowNo"></param>
        public void DeletePadOrder(string branch_no, string strFlowNo)
        {
            GConn.ServerDal.DeletePadOrder(branch_no, strFlowNo);
        }
    }
}
