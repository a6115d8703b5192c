/*
 * Business-layer wrapper for item brand records. Each IBaseBll call is forwarded to one
 * BDItemBrandDal instance, and DataRowToIEntity turns a row from the Select results into a
 * t_bd_item_brand. Insert, Update and Delete report true only when the DAL returns a value greater
 * than zero.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class BDItemBrandBll:IBaseBll
    {
        //数据访问
        private BDItemBrandDal _dal = new BDItemBrandDal();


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
            // The row must carry every column named below, otherwise the DataRow indexer throws
            // ArgumentException before any entity is returned.
            t_bd_item_brand entity = new t_bd_item_brand();
            entity.item_brandno = SIString.TryStr(row["item_brandno"]);

            entity.item_brandname = SIString.TryStr(row["item_brandname"]);
            entity.item_flag = SIString.TryStr(row["item_flag"]);
            entity.brand_parent = SIString.TryStr(row["brand_parent"]);
            entity.display_flag = SIString.TryStr(row["display_flag"]);
            // The two rate columns are the only ones read as decimals; every other brand field is
            // read as a string.
            entity.return_rate = SIString.TryDec(row["return_rate"]);
            entity.comp_rate = SIString.TryDec(row["comp_rate"]);
            entity.trans_flag = SIString.TryStr(row["trans_flag"]);

            return entity;
        }

        #endregion
    }
}
