/*
 * Business-layer access to t_sys_mailmsg_info message records through one SYSMailmsgInfoDal.
 * GetData passes six string criteria straight to the DAL, and the IBaseBll members forward the
 * same way, with Insert, Update and Delete reduced to a greater-than-zero test. DataRowToIEntity
 * maps one row into a t_sys_mailmsg_info.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class SYSMailmsgInfoBll:IBaseBll
    {
        //数据访问
        private SYSMailmsgInfoDal _dal = new SYSMailmsgInfoDal();

        /// <summary>
        /// The start and end dates arrive as strings and no parsing or format check is done here;
        /// d_branchNo is passed as an argument separate from branchNo.
        /// </summary>
        public DataTable GetData(string branchNo, string startDate, string endDate, string operId, string subject, string d_branchNo)
        {
            return _dal.GetData(branchNo, startDate, endDate, operId, subject, d_branchNo);
        }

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
            t_sys_mailmsg_info entity = new t_sys_mailmsg_info();

            // flow_id is read as a decimal and the six msg_ columns as strings.
            entity.flow_id = SIString.TryDec(row["flow_id"]);
            entity.msg_branch = SIString.TryStr(row["msg_branch"]);
            entity.msg_oper = SIString.TryStr(row["msg_oper"]);
            entity.msg_subject = SIString.TryStr(row["msg_subject"]);
            entity.msg_detail = SIString.TryStr(row["msg_detail"]);
            entity.msg_type = SIString.TryStr(row["msg_type"]);
            entity.msg_flag = SIString.TryStr(row["msg_flag"]);

            return entity;
        }

        #endregion
    }
}
