/*
 * Business-layer wrapper for operator data-grant rows. Each IBaseBll member forwards to one
 * SYSOperDataGrantDal, Insert, Update and Delete return true only for a positive DAL result, and
 * DataRowToIEntity maps a row.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class SYSOperDataGrantBll:IBaseBll
    {
        //数据访问
        private SYSOperDataGrantDal _dal = new SYSOperDataGrantDal();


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
            t_sys_oper_data_grant entity = new t_sys_oper_data_grant();

            // The row supplies oper_id, item_no and grant_type, all read as strings; a row without
            // one of these columns makes the indexer throw ArgumentException.
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.grant_type = SIString.TryStr(row["grant_type"]);

            return entity;
        }

        #endregion
    }
}
