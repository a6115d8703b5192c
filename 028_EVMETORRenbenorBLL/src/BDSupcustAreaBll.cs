/*
 * Forwards create, read, update, delete and existence checks for t_bd_supcust_area records to one
 * BDSupcustAreaDal instance. Insert, Update and Delete report true only when the DAL returns a
 * count above zero. DataRowToIEntity turns a result row into a t_bd_supcust_area.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class BDSupcustAreaBll : IBaseBll
    {
        private BDSupcustAreaDal _dal = new BDSupcustAreaDal();


        #region 基础方法

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A DAL result of 0 gives false. A result of 1 or more gives true.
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
            t_bd_supcust_area entity = new t_bd_supcust_area();
            entity.supcust_clsno = SIString.TryStr(row["supcust_clsno"]);
            entity.supcust_clsname = SIString.TryStr(row["supcust_clsname"]);
            entity.supcust_flag = SIString.TryStr(row["supcust_flag"]);
            entity.supcust_cls_parent = SIString.TryStr(row["supcust_cls_parent"]);
            entity.supcust_display_flag = SIString.TryStr(row["supcust_display_flag"]);
            entity.supcust_comp_rate = SIString.TryDec(row["supcust_comp_rate"]);


            return entity;
        }

        #endregion
    }
}
