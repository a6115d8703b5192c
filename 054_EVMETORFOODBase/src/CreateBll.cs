/*
 * Thin pass-through to GConn.LocalDal that creates and updates the local temporary item and
 * sale-flow (t_rm_saleflow) stores. It holds no state and performs no checks, so any required call
 * order is set by the data layer.
 */
namespace EVMETOR.FOOD.Base
{
    public class CreateBll      
    {
        /// <summary>
        /// 创建本地临时商品资料数据库
        /// </summary>
        public void CreateItem()
        {
            GConn.LocalDal.CreateItem();

        }

        /// <summary>
        /// 更新本地临时商品资料数据库
        /// </summary>
        public void UpdateItem()
        {
            GConn.LocalDal.UpdateItem();
        }

        /// <summary>
        /// 新增本地临时商品记录
        /// </summary>
        public void InsertItem()
        {
            
        }

        /// <summary>
        /// 创建本地临时商品资料销售流水(t_rm_saleflow)
        /// </summary>
        public void CreateSale()
        {
            GConn.LocalDal.CreateSale();
        }


        /// <summary>
        /// 更新本地临时商品流水表
        /// 更新本地临时商品资料销售流水(t_rm_saleflow)	
        /// </summary>
        public void UpdateSale()
        {
            GConn.LocalDal.UpdateSale();
        }
    }
}
