/*
 * Business-layer wrapper for item category records that forwards everything to a single
 * BDItemClsDal. Besides the IBaseBll operations it exposes GetClsData, with or without a filter
 * value, and GetBrandData, each returning the DAL's DataTable unchanged. DataRowToIEntity maps a
 * row into t_bd_item_cls, reading the two rate columns as decimals and the rest as strings.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class BDItemClsBll : IBaseBll
    {
        //数据访问
        private BDItemClsDal _dal = new BDItemClsDal();

        public DataTable GetClsData(string filterValue)
        {
            return _dal.GetClsData(filterValue);
        }

        /// <summary>
        /// Brand lookup goes through the category DAL, not BDItemBrandDal, so changes to its query
        /// belong in BDItemClsDal.
        /// </summary>
        public DataTable GetBrandData(string filterValue)
        {
            return _dal.GetBrandData(filterValue);
        }

        public DataTable GetClsData()
        {
            return _dal.GetClsData();
        }

        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A DAL result of 0 or below is reported as false.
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
            // Throws ArgumentException from the DataRow indexer if any listed column is absent
            // from the row.
            t_bd_item_cls entity = new t_bd_item_cls();
            entity.item_clsno = SIString.TryStr(row["item_clsno"]);
            entity.item_clsname = SIString.TryStr(row["item_clsname"]);
            entity.item_flag = SIString.TryStr(row["item_flag"]);
            entity.cls_parent = SIString.TryStr(row["cls_parent"]);
            entity.display_flag = SIString.TryStr(row["display_flag"]);
            entity.return_rate = SIString.TryDec(row["return_rate"]);
            entity.comp_rate = SIString.TryDec(row["comp_rate"]);
            entity.trans_flag = SIString.TryStr(row["trans_flag"]);

            return entity;
        }

        #endregion
    }
}
