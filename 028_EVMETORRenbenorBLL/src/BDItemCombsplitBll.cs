/*
 * Business-layer wrapper for t_bd_item_combsplit records. It passes each IBaseBll call to one
 * BDItemCombsplitDal and converts the integer results of Insert, Update and Delete to true when
 * they are greater than zero.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class BDItemCombsplitBll:IBaseBll
    {
        //数据访问
        private BDItemCombsplitDal _dal = new BDItemCombsplitDal();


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
            // Only memo and relation_px are copied from the row, both as strings; every other
            // property of the entity keeps the value its constructor gives it.
            t_bd_item_combsplit entity = new t_bd_item_combsplit();

            entity.memo = SIString.TryStr(row["memo"]);
            entity.relation_px = SIString.TryStr(row["relation_px"]);

            return entity;
        }

        #endregion
    }
}
