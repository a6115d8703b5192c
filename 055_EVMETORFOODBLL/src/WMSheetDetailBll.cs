/*
 * Implements IBaseBll for sheet detail rows by forwarding each call to one WMSheetDetailDal, with
 * Insert, Update and Delete true only for a positive affected-row count. DataRowToIEntity builds a
 * t_wm_sheet_detail from seven named columns.
 */
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using System.Data;
using System.Linq;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class WMSheetDetailBll : IBaseBll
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
            // flow_id, send_qty, sale_price, num1 and come_num go through TryDec, and memo and
            // memo1 through TryStr. Other t_wm_sheet_detail properties keep their initial values.
            t_wm_sheet_detail entity = new t_wm_sheet_detail();
            entity.flow_id = SIString.TryDec(row["flow_id"]);
            entity.send_qty = SIString.TryDec(row["send_qty"]);
            entity.sale_price = SIString.TryDec(row["sale_price"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.num1 = SIString.TryDec(row["num1"]);
            entity.come_num = SIString.TryDec(row["come_num"]);
            entity.memo1 = SIString.TryStr(row["memo1"]);

            return entity;
        }

        #endregion

        /// <summary>
        /// Created with the BLL object and used by every method.
        /// </summary>
        private WMSheetDetailDal _dal = new WMSheetDetailDal();
    }
}
