/*
 * Contract shared by the entity business classes: existence check, list query, insert, update,
 * delete, and mapping a data row to an entity.
 */
using System.Data;
using EVMETOR.Renbenor.Model;


namespace EVMETOR.Renbenor.BLL
{
    public interface IBaseBll
    {
        bool Exists(IEntity entity);
        DataTable Select(EVMETOR.Renbenor.Model.ListParams listParms);
        bool Insert(IEntity entity);
        bool Update(IEntity entity);
        bool Delete(IEntity entity);
        IEntity DataRowToIEntity(DataRow row);
    }

}
