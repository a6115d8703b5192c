/*
 * Implements IBaseBll by forwarding each call to one JKSheetDetailDal, with Insert, Update and
 * Delete true only when the count is positive. DataRowToIEntity builds a t_rm_payin_detail from
 * six named columns.
 */
using System.Data;
using System.Linq;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.BLL
{ 
    /// <summary>
    /// 净菜加工代码表信息
    /// </summary>
    public class JKSheetDetailBll : IBaseBll
    {
        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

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

        public IEntity DataRowToIEntity(DataRow row)
        {
            // par_value and rate go through TryDec and the other four columns through TryStr. A
            // row lacking any of sheet_no, pay_way, par_value, rate, memo or casher_id makes the
            // indexer throw.
            t_rm_payin_detail entity = new t_rm_payin_detail();
             entity.sheet_no=SIString.TryStr(row["sheet_no"]);
             entity.pay_way=SIString.TryStr(row["pay_way"]);
             entity.par_value=SIString.TryDec(row["par_value"]);
             entity.rate=SIString.TryDec(row["rate"]);
             entity.memo=SIString.TryStr(row["memo"]);
             entity.casher_id = SIString.TryStr(row["casher_id"]);

            return entity;
        }

        #endregion

        /// <summary>
        /// One DAL instance per BLL object, shared by every method.
        /// </summary>
        private JKSheetDetailDal _dal = new JKSheetDetailDal();
    }
}
