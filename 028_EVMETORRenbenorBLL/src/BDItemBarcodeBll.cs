/*
 * Business-layer wrapper for t_bd_item_barcode records that forwards each IBaseBll operation to
 * the single BDItemBarcodeDal held in _dal. Insert, Update and Delete turn the DAL's integer
 * result into a bool, while Exists and both Select overloads hand the DAL result back unchanged.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class BDItemBarcodeBll:IBaseBll
    {
        //数据访问
        private BDItemBarcodeDal _dal = new BDItemBarcodeDal();


        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // True only when the DAL returns a value above zero; for example 1 gives true and 0
            // gives false.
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
            t_bd_item_barcode entity = new t_bd_item_barcode();
           
            return entity;
        }

        #endregion
    }
}
