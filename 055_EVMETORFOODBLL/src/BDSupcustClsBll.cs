/*
 * Forwards a partner number, use-way value and detail entity list unchanged to one
 * BDSupcustClsDal; the void result leaves failures to exceptions.
 */
using EVMETOR.FOOD.DAL;
using System.Collections.Generic;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 往来单位与商品分类之间的关系业务处理
    /// </summary>
    public class BDSupcustClsBll
    {
        public void insert(string supcustNo, string useWay, List<IEntity> detailEntityCollection)
        {
            _dal.Insert(supcustNo, useWay, detailEntityCollection);
        }

        private BDSupcustClsDal _dal = new BDSupcustClsDal();
    }
}
