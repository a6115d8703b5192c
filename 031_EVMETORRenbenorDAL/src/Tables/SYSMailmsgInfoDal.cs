using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSMailmsgInfoDal (table t_sys_mailmsg_info, key flow_id)
    /// </summary>
    public class SYSMailmsgInfoDal : TableDal
    {
        public SYSMailmsgInfoDal()
            : base(typeof(t_sys_mailmsg_info), "flow_id")
        {
        }

        /// <summary>
        /// flow_id is numbered by the table (identity), so it is left out of the insert.
        /// </summary>
        public override string GetInsertSql()
        {
            string[] cols = Columns.Where(c => !string.Equals(c, "flow_id", System.StringComparison.OrdinalIgnoreCase)).ToArray();
            return "insert into t_sys_mailmsg_info (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c)) + ")";
        }

        /// <summary>
        /// 消息：按发送机构、日期范围、发送人、主题（模糊）与接收机构过滤，空条件不过滤；
        /// 发送分店（msg_from）列出其名称，公告列表以它与本店名称比较决定可否删除
        /// </summary>
        public DataTable GetData(string branchNo, string startDate, string endDate, string operId, string subject, string d_branchNo)
        {
            return DBHelper.GetData(@"select m.flow_id, isnull(b.branch_name, m.msg_from) as msg_from, m.msg_branch, m.msg_oper, m.msg_subject, m.msg_detail,
                                             m.msg_type, m.msg_flag, m.oper_id, m.oper_date, m.com_flag, m.ReadFlag_Branch, m.DelFlag_Branch
                                      from t_sys_mailmsg_info m left join t_bd_branch_info b on b.branch_no = m.msg_from
                                      where (@branch_no = '' or m.msg_from = @branch_no)
                                        and (@start_date = '' or m.oper_date >= @start_date)
                                        and (@end_date = '' or m.oper_date <= @end_date + ' 23:59:59')
                                        and (@oper_id = '' or m.msg_oper = @oper_id)
                                        and (@subject = '' or m.msg_subject like '%' + @subject + '%')
                                        and (@d_branch_no = '' or m.msg_branch like '%' + @d_branch_no + '%')
                                      order by m.flow_id desc",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@start_date", startDate ?? string.Empty),
                new SqlParameter("@end_date", endDate ?? string.Empty), new SqlParameter("@oper_id", operId ?? string.Empty),
                new SqlParameter("@subject", subject ?? string.Empty), new SqlParameter("@d_branch_no", d_branchNo ?? string.Empty));
        }
    }
}
