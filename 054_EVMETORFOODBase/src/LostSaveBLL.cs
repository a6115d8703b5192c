using System.Collections.Generic;
using EVMETOR.FOOD.Base.Model;
namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 异常掉电保存的BLL
    /// </summary>
    public class LostSaveBll
    {
        /// <summary>
        /// 保存单据商品行信息
        /// </summary>
        /// <param name="listSaleflow"></param>
        public void SaveTempSaleRow(List<t_rm_saleflow> listSaleflow)
        {
           // Stored in the local database only, so it does not depend on the server. Pay rows are
           // saved separately through SaveTempPayRow.
           GConn.LocalDal.SaveTempSaleRow(listSaleflow);
        }

        /// <summary>
        /// 保存支付行的信息
        /// </summary>
        /// <param name="listPayflow"></param>
        public void SaveTempPayRow(List<t_rm_payflow> listPayflow)
        {
            GConn.LocalDal.SaveTempPayRow(listPayflow);
        }

        /// <summary>
        /// 获取上次保存的销售行信息
        /// </summary>
        /// <returns></returns>
        public List<t_rm_saleflow> GetTempSaleRow()
        {
            return GConn.LocalDal.GetTempSaleRow();
        }

        /// <summary>
        /// 获取上次保存的支付信息
        /// </summary>
        /// <returns></returns>
        public List<t_rm_payflow> GetTempPayRow()
        {
            return GConn.LocalDal.GetTempPayRow();
        }

        /// <summary>
        /// 是否存在暂存支付
        /// </summary>
        /// <returns></returns>
        public bool IsExistPay()
        {
            // Looks only at the saved pay rows, not the sale rows.
            return GConn.LocalDal.IsExistPay();
        }

        /// <summary>
        /// 删除暂存数据
        /// </summary>
        /// <param name="deleteModel"></param>
        public void DeleteTempData(DeleteModel  deleteModel)
        {
            // Until this runs, the Get methods keep returning the saved rows.
            GConn.LocalDal.DeleteTempData(deleteModel);
        }
    }
}
