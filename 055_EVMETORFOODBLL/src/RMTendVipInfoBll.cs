/*
 * Connects t_rm_tend_vip_info entities to an RMTendVipInfoDal through IBaseBll. Queries and
 * existence checks pass through unchanged, and writes become true when the DAL returns a positive
 * count. DataRowToIEntity builds the entity from a single row.
 */
using System.Linq;
using System.Data;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class RMTendVipInfoBll : IBaseBll
    {
        private RMTendVipInfoDal _dal = new RMTendVipInfoDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// Success means the DAL returned more than zero; Update and Delete use the same
        /// comparison.
        /// </summary>
        public bool Insert(IEntity entity)
        {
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
        /// The row must carry all ten columns read here, or the DataRow indexer throws. limit_qty,
        /// real_qty, sale_price and limit_amt go through TryDec, real_operdate goes through
        /// TryDateTime, and the other five columns stay strings.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_tend_vip_info vipInfo = new t_rm_tend_vip_info();
            vipInfo.card_id = SIString.TryStr(row["card_id"]);
            vipInfo.card_no = SIString.TryStr(row["card_no"]);
            vipInfo.item_no = SIString.TryStr(row["item_no"]);
            vipInfo.limit_qty = SIString.TryDec(row["limit_qty"]);
            vipInfo.real_qty = SIString.TryDec(row["real_qty"]);
            vipInfo.sale_price = SIString.TryDec(row["sale_price"]);
            vipInfo.limit_amt = SIString.TryDec(row["limit_amt"]);
            vipInfo.comments = SIString.TryStr(row["comments"]);
            vipInfo.com_flag = SIString.TryStr(row["com_flag"]);
            vipInfo.real_operdate = SIString.TryDateTime(row["real_operdate"]);

            return vipInfo;
        }
    }


}
