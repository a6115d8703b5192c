/*
 * Provides the business-layer operations for t_bd_supcust_area records by passing each call to one
 * BDSupcustAreaDal created with the object. Write calls turn the data layer's result into a bool,
 * and DataRowToIEntity turns a row returned by Select into an entity.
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
    /// BDSupcustAreaBll
    /// </summary>
    public class BDSupcustAreaBll : IBaseBll
    {
        /// <summary>
        /// One data-layer instance per business object, shared by every method below.
        /// </summary>
        private BDSupcustAreaDal _dal = new BDSupcustAreaDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A positive return value counts as success; zero or a negative value yields false.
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
            // Every listed column must exist in the row's table, since DataRow's string indexer
            // throws ArgumentException for an unknown column name.
            t_bd_supcust_area entity = new t_bd_supcust_area();

            entity.supcust_clsno           = SIString.TryStr(row["supcust_clsno"]);
            entity.supcust_clsname         = SIString.TryStr(row["supcust_clsname"]);
            entity.supcust_flag            = SIString.TryStr(row["supcust_flag"]);
            entity.supcust_cls_parent      = SIString.TryStr(row["supcust_cls_parent"]);
            entity.supcust_display_flag    = SIString.TryStr(row["supcust_display_flag"]);
            entity.supcust_comp_rate       = SIString.TryDec(row["supcust_comp_rate"]);

            return entity;
        }
        
    }
}
