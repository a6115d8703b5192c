/*
 * Maps t_rm_payin_detail rows through the IBaseBll contract and forwards each call to a
 * JKSheetDetailDal created with the object. Unlike the sheet BLLs, it does not derive from
 * BaseSheetBll, so there is no CommDal to set up.
 */
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class JKSheetDetailBll : IBaseBll
    {
        private JKSheetDetailDal _dal = new JKSheetDetailDal();

        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Positive DAL results become true; anything else becomes false.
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
            // Only these six columns are read, and a row missing one of them makes the DataRow
            // indexer throw ArgumentException.
            t_rm_payin_detail model = new t_rm_payin_detail();
            model.sheet_no = row["sheet_no"].TryStr();
            model.pay_way = row["pay_way"].TryStr();
            model.par_value = row["par_value"].TryDec();
            model.rate = row["rate"].TryDec();
            model.memo = row["memo"].TryStr();
            model.casher_id = row["casher_id"].TryStr();
            return model;
        }

        #endregion
    }
}
