/*
 * Hands a supcustNo value and its list of detail entities unchanged to the data-access object's
 * insert; nothing is checked, converted or returned at this layer.
 */
using System.Collections.Generic;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class BDSupcustItemBll
    {
        /// <summary>
        /// 列表明细
        /// </summary>
        BDSupcustItemDal _dal = new BDSupcustItemDal();

        public void insert(string supcustNo, List<IEntity> detailEntityCollection)
        {
            _dal.insert(supcustNo, detailEntityCollection);
        }
    }
}
