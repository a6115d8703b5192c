/*
 * Business layer for t_rm_vip_type records, built like the other entity BLLs: a single
 * RMVipTypeDal does the work, affected-row counts become booleans, and DataRowToIEntity maps a row
 * into the entity.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class RMVipTypeBll : IBaseBll
    {
        private RMVipTypeDal _dal = new RMVipTypeDal();

        public bool Exists(IEntity entity)
        {
            return this._dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // True only when the DAL reports at least one affected row.
            return this._dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return this._dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return this._dal.Delete(entity) > 0;
        }
        /// <summary>
        /// This lookup lies outside IBaseBll and returns whatever string the DAL gives for the
        /// supplied vipType.
        /// </summary>
        public string GetVipt(string vipType)
        {
            return _dal.GetVipt(vipType);
        }
        public DataTable Select(EVMETOR.Renbenor.Model.ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // The row must hold all 13 named columns or the indexer throws; price_type is read as
            // int, while limit_times and the two update columns are read as decimal.
            var s = new t_rm_vip_type();
            s.type_id = SIString.TryStr(row["type_id"]);
            s.type_name = SIString.TryStr(row["type_name"]);
            s.sale_way = SIString.TryStr(row["sale_way"]);
            s.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            s.limit_times = SIString.TryDec(row["limit_times"]);
            s.card_type = SIString.TryStr(row["card_type"]);
            s.ic_type = SIString.TryStr(row["ic_type"]);
            s.saving_flag = SIString.TryStr(row["saving_flag"]);
            s.memo = SIString.TryStr(row["memo"]);
            s.price_type = SIString.TryInt(row["price_type"]);
            s.item_flag = SIString.TryStr(row["item_flag"]);
            s.update_ralvibex = SIString.TryDec(row["update_ralvibex"]);
            s.update_amt = SIString.TryDec(row["update_amt"]);
            return s;
        }
    }
}
