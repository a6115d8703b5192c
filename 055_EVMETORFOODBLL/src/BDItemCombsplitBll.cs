/*
 * Business layer for item combination and split records that forwards each IBaseBll call to one
 * BDItemCombsplitDal. Insert, Update and Delete report true only for a positive affected-row
 * count.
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
    /// 商品组合拆分信息维护业务处理
    /// </summary>
    public class BDItemCombsplitBll : IBaseBll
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
            // Only memo and relation_px are copied from the row; any other properties of
            // t_bd_item_combsplit keep the values a new instance starts with.
            t_bd_item_combsplit entity = new t_bd_item_combsplit();
            entity.memo =SIString.TryStr(row["memo"]);
            entity.relation_px = SIString.TryStr(row["relation_px"]);

            return entity;
        }

        #endregion

        private BDItemCombsplitDal _dal = new BDItemCombsplitDal();
    }
}
