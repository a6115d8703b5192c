/*
 * Forwards CRUD and list calls for t_sys_oper_data_grant records to one SYSOperDataGrantDal and
 * turns rows into entities, reporting writes as successful only for a positive data-layer result.
 */
using System.Linq;

using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// SYSOperDataGrantBll
    /// </summary>
    public class SYSOperDataGrantBll : IBaseBll
    {
        private SYSOperDataGrantDal _dal = new SYSOperDataGrantDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // 0 from the data layer means false.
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
            // Only the three string columns oper_id, item_no and grant_type are read; each must be
            // present in the row's table, or DataRow's indexer throws.
            t_sys_oper_data_grant entity = new t_sys_oper_data_grant();

            entity.oper_id            = SIString.TryStr(row["oper_id"]);
            entity.item_no            = SIString.TryStr(row["item_no"]);
            entity.grant_type         = SIString.TryStr(row["grant_type"]);

            return entity;
        }
        
    }
}
