/*
 * Business-layer wrapper for operator log entries: every IBaseBll member forwards to one
 * SYSOperatorLogDal, and write results become true only when the count is above zero.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  SYSOperatorLogBll : IBaseBll
	{
		private SYSOperatorLogDal _dal = new SYSOperatorLogDal();

        #region 待定IBaseBll 接口函数
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Any count of zero or less is returned as false.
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
            // flow_id is read as a decimal and the other five columns as strings; nothing here
            // sets any value of its own on the model.
            t_sys_operator_log model = new t_sys_operator_log();
            model.flow_id = row["flow_id"].TryDec();
            model.computer_name = row["computer_name"].TryStr();
            model.trans_no = row["trans_no"].TryStr();
            model.description = row["description"].TryStr();
            model.memo = row["memo"].TryStr();
            model.branch_no = row["branch_no"].TryStr();
            return model;
        }

        #endregion
	}
}
