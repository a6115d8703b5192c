/*
 * Forwards existence checks, inserts, updates, deletes and queries for t_rm_tend_vip_type to one
 * RMTendVipTypeDal instance. Insert, Update and Delete turn the DAL's count into true only when it
 * is above zero. DataRowToIEntity builds a t_rm_tend_vip_type from five columns of a result row.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class RMTendVipTypeBll : IBaseBll
    {
        private RMTendVipTypeDal _dal = new RMTendVipTypeDal();
         

        #region 基础方法

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A count of 0 gives false. A count of 1 or more gives true.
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

        /// <summary>
        /// All five named columns must be in the row, or the DataRow indexer throws. sale_price is
        /// the only field read as a decimal.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_tend_vip_type entity = new t_rm_tend_vip_type();
            entity.type_id = SIString.TryStr(row["type_id"]);
            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.sale_price = SIString.TryDec(row["sale_price"]);
            entity.comments = SIString.TryStr(row["comments"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
             
            return entity;
        }

        #endregion
    }
}
