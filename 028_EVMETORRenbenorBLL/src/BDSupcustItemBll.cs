/*
 * Writes and reads supplier/customer item links through one BDSupcustItemDal. insert forwards the
 * supcust number with its detail list, and Select forwards a filter.
 */
using System.Collections.Generic;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using System.Data;

namespace EVMETOR.Renbenor.BLL
{
    /// <summary>
    /// 供应商/客户关联商品信息业务类
    /// </summary>
    public class BDSupcustItemBll
    {
        BDSupcustItemDal _dal = new BDSupcustItemDal();

        /// <summary>
        /// 根据供应商/客户编码插入相关商品信息
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <param name="detailEntityCollection"></param>
        public void insert(string supcustNo, List<IEntity> detailEntityCollection)
        {
            _dal.insert(supcustNo, detailEntityCollection);
        }

        public DataTable Select(ListParams where)
        {
            // A null filter returns null without querying, so callers must check the result before
            // using it.
            if (where != null )
            {
                return _dal.Select(where);
            }

            return null;
        }
    }
}
