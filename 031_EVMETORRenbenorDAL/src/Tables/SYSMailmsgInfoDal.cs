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
        /// 消息：按发送机构、日期范围、发送人、主题（模糊）与接收机构过滤，空条件不过滤
        /// </summary>
        public DataTable GetData(string branchNo, string startDate, string endDate, string operId, string subject, string d_branchNo)
        {
            return DBHelper.GetData(@"select * from t_sys_mailmsg_info
                                      where (@branch_no = '' or msg_from = @branch_no)
                                        and (@start_date = '' or oper_date >= @start_date)
                                        and (@end_date = '' or oper_date <= @end_date + ' 23:59:59')
                                        and (@oper_id = '' or msg_oper = @oper_id)
                                        and (@subject = '' or msg_subject like '%' + @subject + '%')
                                        and (@d_branch_no = '' or msg_branch like '%' + @d_branch_no + '%')
                                      order by flow_id desc",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@start_date", startDate ?? string.Empty),
                new SqlParameter("@end_date", endDate ?? string.Empty), new SqlParameter("@oper_id", operId ?? string.Empty),
                new SqlParameter("@subject", subject ?? string.Empty), new SqlParameter("@d_branch_no", d_branchNo ?? string.Empty));
        }
    }
}
