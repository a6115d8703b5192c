/*
 * Forwards a supplier number, a use-way code and a list of detail entities unchanged to
 * BDSupcustClsDal.Insert. The method returns nothing, so callers get no success flag.
 */
using System.Collections.Generic;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.BLL
{
    public class BDSupcustClsBll
    {
        private BDSupcustClsDal _dal = new BDSupcustClsDal();

        public void insert(string supcustNo, string useWay, List<IEntity> detailEntityCollection)
        {

            _dal.Insert(supcustNo, useWay, detailEntityCollection);
        }
    }
}
