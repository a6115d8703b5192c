using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 消息（t_sys_mailmsg_info）
    /// </summary>
    public class SYSMailmsgInfoDal : EntityDal<t_sys_mailmsg_info>
    {
        public SYSMailmsgInfoDal() : base("flow_id") { }

        /// <summary>
        /// 按分店、日期、发送人、主题与收件分店查消息；空的条件不过滤
        /// </summary>
        public DataTable GetData(string branchNo, string startDate, string endDate, string operId, string subject, string d_branchNo)
        {
            return DBHelper.GetData(@"select * from t_sys_mailmsg_info
                                      where (@branch_no = '' or msg_branch = @branch_no)
                                        and (@start_date = '' or oper_date >= @start_date)
                                        and (@end_date = '' or oper_date <= @end_date)
                                        and (@oper_id = '' or msg_from = @oper_id)
                                        and (@subject = '' or msg_subject like '%' + @subject + '%')
                                        and (@d_branch_no = '' or msg_oper = @d_branch_no)
                                      order by flow_id desc",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@start_date", startDate ?? string.Empty),
                new SqlParameter("@end_date", endDate ?? string.Empty), new SqlParameter("@oper_id", operId ?? string.Empty),
                new SqlParameter("@subject", subject ?? string.Empty), new SqlParameter("@d_branch_no", d_branchNo ?? string.Empty));
        }
    }
}
