/*
 * Offers CRUD and listing for t_rm_tend_vip_type records by forwarding each call to one
 * RMTendVipTypeDal held for the object's lifetime, with writes reported as true only for a
 * positive data-layer result.
 */
using System.Linq;

using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// RMTendVipTypeBll
    /// </summary>
    public class RMTendVipTypeBll : IBaseBll
    {
        private RMTendVipTypeDal _dal = new RMTendVipTypeDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A result of 0 yields false; 1 or more yields true.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Five columns are copied; only sale_price is converted as a decimal, and any absent
            // column makes DataRow's indexer throw.
            t_rm_tend_vip_type entity = new t_rm_tend_vip_type();

            entity.type_id            = SIString.TryStr(row["type_id"]);
            entity.item_no            = SIString.TryStr(row["item_no"]);
            entity.sale_price         = SIString.TryDec(row["sale_price"]);
            entity.comments           = SIString.TryStr(row["comments"]);
            entity.com_flag           = SIString.TryStr(row["com_flag"]);

            return entity;
        }
        
    }
}
