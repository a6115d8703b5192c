/*
 * Business-layer wrapper for VIP discount rows that forwards each IBaseBll call to one
 * RMVipDiscountDal. Insert, Update and Delete convert the DAL's integer into true when it is above
 * zero, and the other members return the DAL result unchanged.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class RMVipDiscountBll:IBaseBll
    {
        //数据访问
        private RMVipDiscountDal _dal = new RMVipDiscountDal();


        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // For example, a DAL result of 1 gives true and 0 gives false.
            return (_dal.Insert(entity) > 0);
        }

        public bool Update(IEntity entity)
        {
            return (_dal.Update(entity) > 0);
        }

        public bool Delete(IEntity entity)
        {
            return (_dal.Delete(entity) > 0);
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
        /// Maps one discount row. vip_type is read as text, and ralvibex_num and ralvibex_disc as decimals.
        /// Only these three columns are read.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // A missing vip_type, ralvibex_num or ralvibex_disc column causes the DataRow indexer
            // to throw ArgumentException.
            t_rm_vip_discount entity = new t_rm_vip_discount();

            entity.vip_type = SIString.TryStr(row["vip_type"]);
            entity.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
            entity.ralvibex_disc = SIString.TryDec(row["ralvibex_disc"]);

            return entity;
        }

        #endregion
    }
}
