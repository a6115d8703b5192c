/*
 * Counts database rows behind a set of alert indicators: stock outside its targets, promotion
 * plans ending today, expired special prices, open orders, pending transfer and receipt sheets,
 * and members whose birthdays fall in a date window. Each method builds a SQL COUNT statement,
 * adds SqlParameters where it filters, passes both to DBHelper.GetSingle and converts the returned
 * scalar to int. Most methods treat GrantBranch as a branch-number prefix by appending "%" for a
 * LIKE match; a few compare it exactly, and the two expired-price counts cover every branch. The
 * class keeps no state, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Common;
namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSAlertDal
    /// </summary>
    public class SYSAlertDal
    {
        /// <summary>
        /// Counts branch stock rows that have a matching stock target and are negative, below the
        /// target minimum or above the target maximum. Only branch numbers longer than four
        /// characters are counted.
        /// </summary>
        public int GetErrorWarningNum(String GrantBranch)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(1) FROM t_im_branch_stock a, t_im_stock_target b ");
            strSql.Append(" WHERE 1=1   and  a.item_no=b.item_no AND a.branch_no=b.branch_no ");
            strSql.Append(" And (a.stock_qty<0 OR a.stock_qty<b. min_qty OR stock_qty>b.max_qty) and len(a.branch_no) > 4 ");

            // The parameter is built before the filter is known. For example, GrantBranch "01"
            // becomes "01%" and matches every branch number that starts with 01. When GrantBranch
            // is null or empty, the clause is not appended, so every branch is counted.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@branchNo", GrantBranch + "%") };
            if (!string.IsNullOrEmpty(GrantBranch))
            {
                strSql.Append(" AND a.branch_no like @branchNo ");
            }
            return Convert.ToInt32(DBHelper.GetSingle(strSql.ToString(), parameters).ToString());

        }
        public int GetMivotorSpecQuery(String GrantBranch)
        {
            StringBuilder strSql = new StringBuilder();
            // Style 112 turns both dates into yyyymmdd text, so the plan's end date matches today
            // whatever its time of day.
            strSql.Append(@" select count(1) from t_rm_plan_master left outer join t_rm_plan_branch on(t_rm_plan_master.plan_no =t_rm_plan_branch.plan_no )
                             where t_rm_plan_master.approve_flag = '1' and convert(varchar(10),t_rm_plan_master.end_date,112) = convert(varchar(10),getdate(),112) ");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@branchNo", GrantBranch ?? "") };
            if (!string.IsNullOrEmpty(GrantBranch))
            {
                // The branch comparison is exact, not a prefix match, and a plan targeted at 'ALL'
                // counts for every branch. Without this clause, the outer join yields one row per
                // branch entry, so a plan is counted once for each branch entry it has.
                strSql.Append(" AND (t_rm_plan_branch.branch_no = 'ALL' OR t_rm_plan_branch.branch_no =@branchNo )");
            }
            return Convert.ToInt32(DBHelper.GetSingle(strSql.ToString(), parameters));

        }

        public int GetMivotorClsQuery(String GrantBranch)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts special-price rows of type '5' or 'P' whose end date is at or before the
            // current time. The inner joins count only rows whose item and branch also exist. The
            // count covers every branch.
            strSql.Append(@" SELECT DISTINCT COUNT(1)
                            FROM t_rm_spec_price,t_bd_item_info,t_bd_branch_info 
                           WHERE ( t_rm_spec_price.item_no = t_bd_item_info.item_no ) and  
                                 ( t_rm_spec_price.special_type in ('5','P'))
                                 and t_rm_spec_price.branch_no = t_bd_branch_info.branch_no
                                 and t_rm_spec_price.end_date<=GETDATE();
			                ");
            return Convert.ToInt32(DBHelper.GetSingle(strSql.ToString()).ToString());

        }

        public int GetMivotorPPQuery(String GrantBranch)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts special-price rows of type '6' or '2' that have already ended, with the same
            // joins as the count above.
            strSql.Append(@" SELECT DISTINCT COUNT(1)
                            FROM t_rm_spec_price,t_bd_item_info,t_bd_branch_info 
                           WHERE ( t_rm_spec_price.item_no = t_bd_item_info.item_no ) and  
                                 ( t_rm_spec_price.special_type in ('6','2'))
                                 and t_rm_spec_price.branch_no = t_bd_branch_info.branch_no
                                 and t_rm_spec_price.end_date<=GETDATE();
			                ");
            return Convert.ToInt32(DBHelper.GetSingle(strSql.ToString()).ToString());

        }

        public int GetLastDateOrder(String GrantBranch)
        {
            // Counts approved DY sheets whose order_status is '0' or '1'. Unlike the stock count,
            // the branch filter is always part of the query; a null or empty GrantBranch becomes
            // "%", which matches any non-null branch number.
            string strSql = @" SELECT COUNT(1)
                             FROM t_pm_sheet_master 
                             WHERE ( t_pm_sheet_master.trans_no = 'DY') AND  
                                   ( t_pm_sheet_master.approve_flag = '1' ) AND
                                   ( t_pm_sheet_master.order_status IN ('0','1')) AND 
                                   ( t_pm_sheet_master.branch_no like @branchNo)  ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@branchNo", GrantBranch + "%") };

            return Convert.ToInt32(DBHelper.GetSingle(strSql.ToString(), parameters).ToString());

        }

        public int GetDcmDI_Count(String GrantBranch)
        {
            // The first half takes approved DO sheets sent to the branch that are not yet marked
            // in_flag '2' and whose md_flag is not '1'. The second half takes MM sheets with db_no
            // '-' that are not yet marked received. UNION drops duplicate rows, so a sheet
            // matching both halves is counted once. A null md_flag fails the <> test, but a null
            // in_flag passes both halves.
            string strSql = @"
                                            SELECT  COUNT(1) AS MYCOUNT
                                            FROM    ( SELECT    *
                                                      FROM      t_im_sheet_master
                                                      WHERE     approve_flag = '1'
                                                                AND ( (trans_no = 'DO'
                                                                      AND ( in_flag <> '2'
                                                                            OR in_flag IS NULL
                                                                          )  )
                                                                    )
                                                                AND d_branch_no LIKE  @branchNo
                                                                AND md_flag <> '1'
                                                      UNION
                                                      SELECT    *
                                                      FROM      t_im_sheet_master
                                                      WHERE     trans_no = 'MM'
                                                                AND ( db_no = '-' )
                                                                AND ISNULL(in_flag, '0') <> '2'
                                                                AND d_branch_no LIKE  @branchNo) t ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@branchNo", GrantBranch + "%") };

            return Convert.ToInt32(DBHelper.GetSingle(strSql.ToString(), parameters).ToString());
        }

        public int GetDcmAP_Count(String GrantBranch)
        {
            // The window runs from the start of yesterday to 23:59:59 tomorrow. For example, on
            // day 10 it covers day 9 00:00:00 through day 11 23:59:59. AP sheets whose number
            // appears as the voucher_no of an approved DO sheet are excluded. ISNULL is needed
            // because one NULL voucher_no in a NOT IN list would make the test unknown for every
            // row and drop them all.
            string strSql = @"
    select COUNT(1) AS MYCOUNT 
                    from t_im_sheet_master
                    where  approve_flag=1 and trans_no in ('AP')    
    and oper_date between convert(DateTime,convert(Char(10),dateadd(Day,-1,getdate()),121) + ' 00:00:00',121)
            AND convert(datetime,convert(char(10),dateadd(day,1,getdate()),121) + ' 23:59:59',121)
    AND d_branch_no = @branchNo 
    AND sheet_no NOT IN (  select ISNULL(voucher_no,'') from t_im_sheet_master where trans_no IN ('DO') AND approve_flag=1)
";
            // The branch is compared exactly; a null GrantBranch becomes "", which matches only an
            // empty branch number.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@branchNo", GrantBranch ?? "") };

            return Convert.ToInt32(DBHelper.GetSingle(strSql.ToString(), parameters).ToString());
        }

        /// <summary>
        /// Counts active members (card_status '0') whose birthday month and day fall inside a
        /// range. All four dates must be 'MM-dd' text, because they are compared as strings against
        /// the last five characters of the birthday in style 121.
        /// </summary>
        public int GetVipBirthDay_Count(String GrantBranch, String beginDate, String endDate, String lBeginDate, String lEndDate, String querySelf)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@gBeginDate", SqlDbType.Char,10),
                    new SqlParameter("@gEndDate", SqlDbType.Char,10),
                    new SqlParameter("@lBeginDate", SqlDbType.Char,10),
                    new SqlParameter("@lEndDate", SqlDbType.Char,10),
                    new SqlParameter("@QueryselfVip", SqlDbType.Char,10),
                    new SqlParameter("@branchNo", SqlDbType.VarChar)                    
                };
            parameters[0].Value = beginDate;
            parameters[1].Value = endDate;
            parameters[2].Value = lBeginDate;
            parameters[3].Value = lEndDate;
            parameters[4].Value = querySelf;
            // The branch prefix is applied only when querySelf is '1'; any other value counts
            // members of all branches.
            parameters[5].Value = GrantBranch + "%";

            string sql1 = @"SELECT  count(*)
                                  from t_rm_vip_info a
                                  left join t_rm_vip_type b on a.card_type = b.type_id
                                  left join t_bd_branch_info c on a.branch_no = c.branch_no 
                                  where a.card_status='0' and ((@QueryselfVip != '1' ) or (@QueryselfVip = '1' and a.branch_no like @branchNo)) ";
            // Each range may wrap past the year end. For example, begin '12-20' and end '01-10'
            // fails the plain BETWEEN, but because begin > end it matches '12-20'..'12-31' or
            // '01-01'..'01-10'. Members flagged 公历 (Gregorian) use the g range. Members flagged 农历
            // (lunar) or with a blank flag use the l range.
            sql1 = sql1 + @" and (
                          (
                           (
                            (right(convert(char(10),a.birthday,121),5) between @gBeginDate and @gEndDate) or 
                             ((@gBeginDate > @gEndDate ) and 
                              (
                               (right(convert(char(10),a.birthday,121),5) between @gBeginDate and '12-31') or
                               (right(convert(char(10),a.birthday,121),5) between '01-01' and @gEndDate)
                              )
                             )
                            ) AND a.bth_flag='公历' 
                          ) OR
                          (
                           (
                            (right(convert(char(10),a.birthday,121),5) between @lBeginDate and @lEndDate) or 
                             (
                              (@lBeginDate > @lEndDate ) and 
                               (
                                (right(convert(char(10),a.birthday,121),5) between @lBeginDate and '12-31') or
                                (right(convert(char(10),a.birthday,121),5) between '01-01' and @lEndDate)
                               )
                              )
                             ) AND (a.bth_flag='农历' or  isnull(a.bth_flag,'') = '')
                            )
                          ) ";
            // The left joins add no filter; the count comes only from the conditions on member
            // rows.
            return Convert.ToInt32(DBHelper.GetSingle(sql1, parameters).ToString());
        }
    }
}
