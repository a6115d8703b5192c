/*
 * Parks an in-progress sale in the local store reached through GConn.LocalDal, then reads it back,
 * checks it or discards it. The parked data is the sale lines, the payment lines and the member
 * record. Every method passes its arguments unchanged to the store and returns the store's result.
 */
using System.Collections.Generic;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class LostSaveBll
    {
        /// <summary>
        /// The member record is handed over together with the sale lines, so both are parked in a
        /// single call.
        /// </summary>
        public void SaveTempSaleRow(List<t_rm_saleflow> listSaleflow,t_rm_vip_info vipInfo)
        {
            GConn.LocalDal.SaveTempSaleRow(listSaleflow, vipInfo);
        }

        public void SaveTempPayRow(List<t_rm_payflow> listPayflow)
        {
            GConn.LocalDal.SaveTempPayRow(listPayflow);
        }

        public List<t_rm_saleflow> GetTempSaleRow()
        {
            return GConn.LocalDal.GetTempSaleRow();
        }

        public List<t_rm_payflow> GetTempPayRow()
        {
            return GConn.LocalDal.GetTempPayRow();
        }

        /// <summary>
        /// 是否存在付款临时数据
        /// </summary>
        /// <returns></returns>
        public bool IsExistPay()
        {
            return GConn.LocalDal.IsExistPay();
        }

        /// <summary>
        /// 删除暂存数据
        /// </summary>
        public void DeleteTempData(Model.Pos.Model.DeleteModel deleteModel)
        {
            GConn.LocalDal.DeleteTempData(deleteModel);
        }
    }
}
