/*
 * Passes gift-category lookups straight to a BDGiftClsDal created with the object. One call lists
 * the categories; the other lists the items of one category, filtered by branch, two permission
 * flags and an earlier gift number. No filtering or caching happens at this layer.
 */
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.BLL
{
    public class BDGiftClsBll
    {
        /// <summary>
        /// Each BDGiftClsBll instance gets its own DAL object.
        /// </summary>
        private BDGiftClsDal _dal = new BDGiftClsDal();

        /// <summary>
        /// 获取商品类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetClsData()
        {
            return _dal.GetClsData();
        }

        /// <summary>
        /// 根据商品类型获取对应的商品
        /// </summary>
        /// <param name="branchNo">机构代码</param>
        /// <param name="cls_type">商品类型</param>
        /// <param name="managerQI">做总部商品查询的权限</param>
        /// <param name="managerQO">做门店商品查询的权限</param>
        /// <param name="gif_no">以前退库时记录的礼品做为当前退库列表的信息</param>
        /// <returns></returns>
        public DataTable GetGiftByCls(string branchNo, string cls_type, bool managerQI, bool managerQO, string gif_no)
        {
            return _dal.GetGiftByCls(branchNo, cls_type, managerQI, managerQO, gif_no);
        }
    }
}
