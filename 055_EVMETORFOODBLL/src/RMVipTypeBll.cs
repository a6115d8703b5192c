/*
 * Handles t_rm_vip_type records for the business layer: each method forwards to a single
 * RMVipTypeDal, write methods map a positive data-layer result to true, and DataRowToIEntity
 * rebuilds an entity from a selected row. GetVipt is an extra lookup beyond IBaseBll and is passed
 * straight through to the data layer with the given type id.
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
    /// RMVipTypeBll
    /// </summary>
    public class RMVipTypeBll : IBaseBll
    {
        private RMVipTypeDal _dal = new RMVipTypeDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Success means a return value above zero; 0 gives false.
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

        /// <summary>
        /// 通过会员类别获取备用字段
        /// </summary>
        /// <param name="vipType">会员类别id</param>
        /// <returns></returns>
        public string GetVipt(string vipType)
        {
            // The returned string comes unchanged from the data layer.
            return _dal.GetVipt(vipType);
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
            // limit_times, update_ralvibex and update_amt are converted as decimals and price_type
            // as an integer; the rest are copied as strings, and a column missing from the row's
            // table makes the indexer throw.
            t_rm_vip_type entity = new t_rm_vip_type();

            entity.type_id            = SIString.TryStr(row["type_id"]);
            entity.type_name          = SIString.TryStr(row["type_name"]);
            entity.sale_way           = SIString.TryStr(row["sale_way"]);
            entity.ralvibex_flag           = SIString.TryStr(row["ralvibex_flag"]);
            entity.limit_times        = SIString.TryDec(row["limit_times"]);
            entity.card_type          = SIString.TryStr(row["card_type"]);
            entity.ic_type            = SIString.TryStr(row["ic_type"]);
            entity.saving_flag        = SIString.TryStr(row["saving_flag"]);
            entity.memo               = SIString.TryStr(row["memo"]);
            entity.price_type         = SIString.TryInt(row["price_type"]);
            entity.item_flag          = SIString.TryStr(row["item_flag"]);
            entity.update_ralvibex         = SIString.TryDec(row["update_ralvibex"]);
            entity.update_amt         = SIString.TryDec(row["update_amt"]);

            return entity;
        }
        
    }
}
