/*
 * Reads and updates the t_sys_mailmsg_info table for one branch through DBHelper: a count of
 * recent messages, a list of recent messages the branch has not deleted, a com_flag update, and
 * per-message read or delete marks. Branch matching on msg_branch uses LIKE with wildcards on both
 * sides, and '*' also matches in the two read queries. UpdateMassMailMsgInfo drives the mark path:
 * it loads each flow id's readflag_branch and delflag_branch, adds the branch to one of them with
 * GetBranchStr, and writes both back with UpdateMsgInfo.
 */
using System.Collections.Generic;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using System;
using System.Linq;
using r = System.Data.DataRow;
using st = System.String;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    /// <summary>
    /// 和SQLService相关的操作
    /// </summary>
    public partial class SqlDal
    {
        /// <summary>
        /// Returns true when the count query yields a positive number for the branch.
        /// </summary>
        public bool CheckMailMsg(string branchNo)
        {
            string csom = @"select count(flow_id) from t_sys_mailmsg_info 
                               where oper_date>=@oper_date and (msg_branch like @branchNo  or msg_branch ='*') group by oper_date order by oper_date desc";

            // The cutoff is today's midnight minus three days, because the ToShortDateString round
            // trip drops the time of day; messages from three days back at 00:00 onward are
            // counted.
            object o = DBHelper.GetSingle(csom, new SqlParameter("@oper_date", Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-3))
                , new SqlParameter("@branchNo", "%" + branchNo.Trim() + "%"));
            // GetSingle takes one scalar; with the GROUP BY and descending order, that is the
            // count for the newest oper_date group.
            return SIString.TryInt(o) > 0;
        }



        /// <summary>
        /// 邮件信息
        /// </summary>
        public List<t_sys_mailmsg_info> GetMailMsgInfo(string branchNo)
        {
            try
            {
                List<t_sys_mailmsg_info> msgInfos = new List<t_sys_mailmsg_info>();
                // Wrapping both sides in commas makes the CHARINDEX test an exact list-item match:
                // branch 12 finds ',12,' in ',5,12,' and is excluded, but not in ',112,5,'.
                string sqlCmd = @"select flow_id,msg_branch, msg_subject,msg_detail,oper_date from t_sys_mailmsg_info
                where oper_date>=@oper_date 
                and (msg_branch like @branchNo  or msg_branch ='*') 
                and (CHARINDEX(',' + @ibranchNo + ',', ',' + delflag_branch + ',')=0 OR delflag_branch IS NULL)
                order by oper_date desc";

                // @branchNo carries the % wildcards for LIKE, while @ibranchNo is the bare trimmed
                // branch number for the delflag_branch check.
                SqlParameter[] parameter = new SqlParameter[] { 
                    new SqlParameter("@oper_date", Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-3)),
                    new SqlParameter("@branchNo","%"+branchNo.Trim()+"%"),
                    new SqlParameter("@ibranchNo", branchNo.Trim())
                };

                DataTable tb = DBHelper.GetData(sqlCmd, parameter);

                foreach (DataRow row in tb.Rows)
                {
                    t_sys_mailmsg_info inf = new t_sys_mailmsg_info();
                    inf.flow_id = SIString.TryDec(row["flow_id"]);
                    inf.msg_subject = SIString.TryStr(row["msg_subject"]);
                    inf.msg_detail = SIString.TryStr(row["msg_detail"]);
                    // Convert.ToDateTime throws on a DBNull oper_date, unlike the SIString
                    // conversions used for the other columns.
                    inf.oper_date = Convert.ToDateTime(row["oper_date"]);
                    inf.msg_branch = SIString.TryStr(row["msg_branch"]);
                    msgInfos.Add(inf);
                }
                return msgInfos;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 更新邮件表
        /// </summary>
        public bool UpdateMailMsgInfo(string branchNo)
        {
            // Only rows still at com_flag '0' are switched, so a second call for the same branch
            // updates nothing and returns false.
            string csom = @"update t_sys_mailmsg_info set com_flag='1' where com_flag='0' 
                             and msg_branch like @branchNo; select @@ROWCOUNT";

            object o = DBHelper.GetSingle(csom, new SqlParameter("@branchNo", "%" + branchNo.Trim() + "%"));
            // The trailing SELECT returns the number of updated rows as the scalar result.
            return SIString.TryInt(o) > 0;
        }
        #region 批量刷新邮件数据
        /// <summary>
        /// 批量修改查看标识，使其不再提示
        /// </summary>
        /// <param name="flowIds">查看的id</param>
        /// <param name="branchNo">分店号</param>
        /// <param name="isUpdateReadFlag">读取 标识 true表示读取update readflag delflagag</param>
        public bool UpdateMassMailMsgInfo(string[] flowIds, string branchNo, bool isUpdateReadFlag)
        {
            bool isSuccess = true;
            // A null or empty id array skips all database work.
            if (flowIds != null && flowIds.Length > 0)
            {
                //查询这两个字段 readflag_branch  delflag_branch
                for (int i = 0; i < flowIds.Length; i++)
                {
                    DataTable tb = null;
                    // Each flow id costs one select and one write, run in array order.
                    tb = DBHelper.GetData(selectByFlowIdSql
                                           , new SqlParameter("@flowId", flowIds[i]));
                    if (tb != null && tb.Rows.Count > 0)
                    {
                        // SingleOrDefault throws if the query returns more than one row for a flow
                        // id.
                        var data = tb.Rows.OfType<r>()
                             .Select(
                               row =>
                               {
                                   // If either flag column is missing from the result, the row
                                   // maps to null and the flow id is skipped.
                                   if (tb.Columns.Contains("readflag_branch")
                                        && tb.Columns.Contains("delflag_branch"))
                                   {
                                       return new v<st, st>(row["readflag_branch"].ToString(), row["delflag_branch"].ToString());
                                   }
                                   else return null;
                               })
                               .SingleOrDefault();
                        if (data != null)
                        {
                            // Only the chosen list gets the branch added; the other list is
                            // written back as it was read.
                            if (isUpdateReadFlag)
                            {//读 刷新  如果是删除 不变
                                string readBranchFlag = GetBranchStr(branchNo, data.readBranchs);
                                UpdateMsgInfo(flowIds[i], data.delBranchs, readBranchFlag);
                            }
                            else
                            {//删除 更新del_flag 
                                string delStr = GetBranchStr(branchNo, data.delBranchs);
                                UpdateMsgInfo(flowIds[i], delStr, data.readBranchs);
                            }
                        }
                    }
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// 将分店号加入逗号分隔的分店列表（已存在则不重复添加）
        /// </summary>
        /// <param name="branchNo">分店号</param>
        /// <param name="branchsStr">逗号分隔的分店列表</param>
        private string GetBranchStr(string branchNo, st branchsStr)
        {
            // Builds the merged comma list from the existing entries and adds branchNo only when
            // absent.
            List<st> branchFlags = new List<st>();
            st[] arrNos = null;
            if (!string.IsNullOrEmpty(branchsStr))
            {
                // RemoveEmptyEntries drops blanks, so '3,,5' is rebuilt as '3,5'.
                arrNos = branchsStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                branchFlags = arrNos.ToList();
                // Matching is exact and case-sensitive; branchNo is not trimmed, so ' 7' and '7'
                // count as different entries.
                if (!branchFlags.Contains(branchNo))
                {
                    branchFlags.Add(branchNo);
                }
                StringBuilder sB = new StringBuilder();
                branchFlags.ForEach(delegate(string item)
                { if (sB.Length > 0) { sB.Append(","); } sB.Append(item); });
                // Example: existing '3,5' with branch 7 gives '3,5,7'; with branch 5 it stays
                // '3,5'.
                return sB.ToString();
            }
            else
            {
                // With no existing list the result is the branch number alone.
                return branchNo;
            }
        }
        /// <summary>
        /// Writes the two flag lists back for one flow id, first deleting the row when the delete
        /// list has as many entries as the scalar from selectCountByBranchNoSql.
        /// </summary>
        private void UpdateMsgInfo(string flowId, string delBranchFlag, string readBranchFlag)
        {
            object result = null;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@flowId", flowId));
            SqlServerParam param = null;
            if (!string.IsNullOrEmpty(delBranchFlag))
            {
                // length is the number of non-empty entries in the delete list.
                st[] arrNos = delBranchFlag.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                int length = arrNos.Length;
                object objCnt = DBHelper.GetSingle(selectCountByBranchNoSql, null);
                if (objCnt != null)
                {
                    int c = -1;
                    // int.TryParse always sets its out value, so a non-numeric scalar leaves c at
                    // 0, not -1.
                    int.TryParse(objCnt.ToString(), out c);
                    // The row is deleted only when the two counts are exactly equal.
                    if (c == length)
                    {
                        param = new SqlServerParam
                        {
                            CommandText = @"DELETE FROM dbo.t_sys_mailmsg_info WHERE flow_id=@flowId",
                            IsStore = false,
                            SqlParam = parameters
                        };
                        DBHelper.ExecuteSql(param, ref result);
                    }
                }
            }
            // These two parameters are added after the delete command is set up and are used by
            // updateMsgFlagSql.
            parameters.Add(new SqlParameter("@delflagBranch", delBranchFlag));
            parameters.Add(new SqlParameter("@readflagBranch", readBranchFlag));
            param = new SqlServerParam
            {
                CommandText = updateMsgFlagSql,
                IsStore = false,
                SqlParam = parameters,
            };
            // The flag update runs whether or not the delete branch above ran.
            DBHelper.ExecuteSql(param, ref result);
        }
        #endregion
    }
}
