/*
 * Forwards item and sale storage setup to GConn.LocalDal, one call per method, with no return
 * value, checks or error handling here, so any failure comes straight from the local data layer to
 * the caller.
 */
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class CreateBll
    {
        public void CreateItem()
        {
            GConn.LocalDal.CreateItem();
        }
        public void UpdateItem()
        {
            GConn.LocalDal.UpdateItem();
        }
        public void InsertItem()
        {
        }
        /// <summary>
        /// 创建销售数据库
        /// </summary>
        public void CreateSale()
        {
            GConn.LocalDal.CreateSale();
        }

        /// <summary>
        /// 建表
        /// </summary>
        public void UpdateSale()
        {
            GConn.LocalDal.UpdateSale();
        }
    }
}
