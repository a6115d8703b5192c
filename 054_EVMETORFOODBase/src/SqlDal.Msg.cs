using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using SYSAlertDal = EVMETOR.Renbenor.DAL.SYSAlertDal;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// The till's notices on head office (SysMsgBll): the system notices of t_sys_mailmsg_info sent
    /// to the branch in the last three days (line A's till server statements), and the day's alerts
    /// of the branch that the notice bar names (the back office's four alert counts).
    /// </summary>
    public partial class SqlDal
    {
        public bool CheckNewMailMsg(string branchNo)
        {
            string strSql = @"select count(flow_id) from t_sys_mailmsg_info 
                               where oper_date>=@oper_date and com_flag='0' 
                                     and msg_branch like @branchNo
                                group by oper_date order by oper_date desc";
            object outs = DBHelper.GetSingle(strSql, new SqlParameter("@oper_date", DateTime.Today.AddDays(-3)), new SqlParameter("@branchNo", "%" + branchNo.Trim() + "%"));
            return SIString.TryInt(outs) > 0;
        }

        public bool CheckMailMsg(string branchNo)
        {
            string strSql = @"select count(flow_id) from t_sys_mailmsg_info 
                               where oper_date>=@oper_date and (msg_branch like @branchNo  or msg_branch ='*') group by oper_date order by oper_date desc";
            object outs = DBHelper.GetSingle(strSql, new SqlParameter("@oper_date", DateTime.Today.AddDays(-3)), new SqlParameter("@branchNo", "%" + branchNo.Trim() + "%"));
            return SIString.TryInt(outs) > 0;
        }

        public List<t_sys_mailmsg_info> GetMailMsgInfo(string branchNo)
        {
            string strSql = @"select msg_from,msg_branch,msg_oper,msg_subject,msg_detail,oper_date from t_sys_mailmsg_info
                where oper_date>=@oper_date 
                and (msg_branch like @branchNo  or msg_branch ='*') 
                order by oper_date desc";
            DataTable dt = DBHelper.GetData(strSql, new SqlParameter[] {
                new SqlParameter("@oper_date", DateTime.Today.AddDays(-3)),
                new SqlParameter("@branchNo", "%" + branchNo.Trim() + "%") });
            List<t_sys_mailmsg_info> list = new List<t_sys_mailmsg_info>();
            foreach (DataRow row in dt.Rows)
            {
                t_sys_mailmsg_info m = new t_sys_mailmsg_info();
                m.msg_from = SIString.TryStr(row["msg_from"]);
                m.msg_branch = SIString.TryStr(row["msg_branch"]);
                m.msg_oper = SIString.TryStr(row["msg_oper"]);
                m.msg_subject = SIString.TryStr(row["msg_subject"]);
                m.msg_detail = SIString.TryStr(row["msg_detail"]);
                m.oper_date = Convert.ToDateTime(row["oper_date"]);
                list.Add(m);
            }
            return list;
        }

        public bool UpdateMailMsgInfo(string branchNo)
        {
            string strSql = @"update t_sys_mailmsg_info set com_flag='1' where com_flag='0' 
                             and msg_branch like @branchNo";
            return DBHelper.ExecuteSql(strSql, new SqlParameter("@branchNo", "%" + branchNo.Trim() + "%")) > 0;
        }

        /// <summary>
        /// The branch's alerts that have something to show: stock alarms, promotion plans ending
        /// today, open replenishment sheets and transfer receipts waiting.
        /// </summary>
        public Dictionary<string, int> GetDayMsgData(string branchNo)
        {
            SYSAlertDal alert = new SYSAlertDal();
            Dictionary<string, int> counts = new Dictionary<string, int>();
            counts.Add("库存告警", alert.GetErrorWarningNum(branchNo));
            counts.Add("促销方案到期", alert.GetMivotorSpecQuery(branchNo));
            counts.Add("要货单状态", alert.GetLastDateOrder(branchNo));
            counts.Add("直调收货单", alert.GetDcmDI_Count(branchNo));
            Dictionary<string, int> msgs = new Dictionary<string, int>();
            foreach (KeyValuePair<string, int> kvp in counts)
            {
                if (kvp.Value > 0)
                {
                    msgs.Add(kvp.Key, kvp.Value);
                }
            }
            return msgs;
        }
    }
}
