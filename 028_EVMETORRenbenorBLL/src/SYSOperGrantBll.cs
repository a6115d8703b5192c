/*
 * Business-layer wrapper for operator grant records: each IBaseBll member forwards to one
 * SYSOperGrantDal created with the object, and DataRowToIEntity builds a t_sys_oper_grant model
 * from a row. The write methods convert the data layer's count into a bool that is true only above
 * zero.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  SYSOperGrantBll : IBaseBll
	{
		private SYSOperGrantDal _dal = new SYSOperGrantDal();

        #region 待定IBaseBll 接口函数
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Zero or fewer affected rows yields false.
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
            // Reads oper_id, func_id, the ten flags grant0 to grant9 and other, all as strings;
            // the row must carry every one of these thirteen columns.
            t_sys_oper_grant model = new t_sys_oper_grant();
            model.oper_id = row["oper_id"].TryStr();
            model.func_id = row["func_id"].TryStr();
            model.grant0 = row["grant0"].TryStr();
            model.grant1 = row["grant1"].TryStr();
            model.grant2 = row["grant2"].TryStr();
            model.grant3 = row["grant3"].TryStr();
            model.grant4 = row["grant4"].TryStr();
            model.grant5 = row["grant5"].TryStr();
            model.grant6 = row["grant6"].TryStr();
            model.grant7 = row["grant7"].TryStr();
            model.grant8 = row["grant8"].TryStr();
            model.grant9 = row["grant9"].TryStr();
            model.other = row["other"].TryStr();
            return model;
        }

        #endregion
	}
}
