/*
 * Business-layer wrapper for sheet detail lines that forwards each IBaseBll call to one
 * IMSheetDetailDal. Insert, Update and Delete report true when the DAL returns a positive value,
 * while Exists and Select return its result as is. DataRowToIEntity maps one row into a
 * t_im_sheet_detail.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class IMSheetDetailBll : IBaseBll
    {
        //数据访问
        private IMSheetDetailDal _dal = new IMSheetDetailDal();


        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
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

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Each listed column has to exist in the row's table, or the DataRow indexer throws
            // ArgumentException.
            t_im_sheet_detail entity = new t_im_sheet_detail();

            // flow_id and every quantity, price, amount and tax column are read as decimals; only
            // sheet_no, item_no and memo are strings.
            entity.flow_id = SIString.TryDec(row["flow_id"]);
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.order_qty = SIString.TryDec(row["order_qty"]);
            entity.real_qty = SIString.TryDec(row["real_qty"]);
            entity.large_qty = SIString.TryDec(row["large_qty"]);
            entity.orgi_price = SIString.TryDec(row["orgi_price"]);
            entity.valid_price = SIString.TryDec(row["valid_price"]);
            entity.sub_amt = SIString.TryDec(row["sub_amt"]);
            entity.tax = SIString.TryDec(row["tax"]);
            entity.sale_price = SIString.TryDec(row["sale_price"]);
            entity.memo = SIString.TryStr(row["memo"]);

            return entity;
        }

        #endregion
    }
}
