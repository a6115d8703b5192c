//using EVMETOR.ElectronicScale.Models;
using System.Data.SqlClient;
using System.Data;

namespace EVMETOR.ElectronicScale.DAL
{
    /// <summary>
    /// 绑码Ｖ９ 
    /// 处理事件
    /// </summary>
    public class ISSBAKEV9DAL
    {

        /// <summary>
        /// 获得(PX)盘点主表数据
        /// </summary>
        /// <param name="BranchNo">多门店编号</param>
        /// <param name="dtStart">开始日期</param>
        /// <param name="dtEnd">结束日期</param>
        /// <param name="sheetNo">单号</param>
        /// <returns></returns>
        public DataTable GetPX_Masters(string BranchNo, string dtStart, string dtEnd, string sheetNo)
        {
            string sqlstr = string.Empty;
            // Lists only approved (approve_flag '1') PX sheets, newest first. A sheet matches when
            // its branch_no is 'ALL' or when the branch number appears as a whole "|"-separated entry
            // in branch_list2. A branch number that is a prefix of another does not match that longer number.
            sqlstr = @"    
            select 
                sheet_no,
                 case branch_no 
                 when 'ALL' then '所有分店'  
                 when '多门店' then '多门店' 
                 else ( select branch_name from t_bd_branch_info where branch_no =t_pc_price_flow_master.branch_no)end branch_name,
                ( select oper_name from t_sys_operator where oper_id = t_pc_price_flow_master.oper_id ) as oper_name,
                approve_flag,
                oper_date,
                memo 
            from t_pc_price_flow_master 
            where 
	            trans_no='PX' AND 
	            approve_flag='1' AND 
	            (branch_no='ALL' OR ('|'+branch_list2+'|') like '%|'+@branch_no+'|%') AND 
	            oper_date >= @startDate AND 
	            oper_date <= @endDate AND  
	            sheet_no like '%'+@sheet_no+'%' 
            order by 
                oper_date desc
            ";
            // Dates and sheet number go in as parameters, never joined into the SQL text. An empty
            // sheetNo makes the pattern '%%' and matches every sheet. Both date bounds are
            // inclusive.
            SqlParameter[] myparms = new SqlParameter[] {
                new SqlParameter("@branch_no", BranchNo) ,
                new SqlParameter("@startDate", dtStart) ,
                new SqlParameter("@endDate", dtEnd) ,
                new SqlParameter("@sheet_no", sheetNo) 
            };

            return DBHelper.GetData(sqlstr, myparms);

        }
    }
}
