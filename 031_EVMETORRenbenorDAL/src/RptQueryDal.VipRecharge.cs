/*
 * Builds the member report queries for RptQueryDal. Each paged method writes a fixed SELECT, binds
 * filter values from SheetQueryParamsEntity as SqlParameters, and hands both to
 * GCommonDal.GetPagingData together with the caller's PagingDataModel. Text filters become LIKE
 * patterns, so an empty card number or branch matches every non-null value, and dates are sent as
 * formatted strings for BETWEEN. Two methods overwrite dataModel.OrderStr before paging, replacing
 * the caller's sort; the others keep it. GetVipType returns the type list unpaged through
 * DBHelper.GetData.
 */
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>等值统计查询</summary>
    public partial class RptQueryDal
    {
        /// <summary>获取会员充值记录查询表(分页)</summary>
        public DataTable GetVipRechargeRecordsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                #region 分页查询语句
                // Comma joins act as inner joins, so a savelist row is dropped when its card,
                // branch or card type has no matching row. yh_amt is consum_amt minus real_amt
                // with NULL read as 0: consum_amt 100 and real_amt 80 give 20, and a NULL real_amt
                // gives yh_amt 100 with real_amt 0. pay_way and rate each take TOP 1 from
                // t_bd_payment_info without ORDER BY and are NULL when payway has no match;
                // f_branch_name is the card's own branch, branch_name the row's branch.
                string sqlStrFormat = string.Format(@"
SELECT  t_rm_vip_savelist.flow_id ,
        t_rm_vip_savelist.card_id ,
        t_rm_vip_savelist.card_no ,
        t_rm_vip_info.vip_name ,
        t_rm_vip_info.card_type ,
        t_rm_vip_type.type_name ,
        t_rm_vip_savelist.branch_no ,
        t_bd_branch_info.branch_name ,
        t_rm_vip_savelist.oper_type ,
        t_rm_vip_savelist.oper_id ,
        t_rm_vip_savelist.ope_date ,
        t_rm_vip_savelist.flow_no ,
        t_rm_vip_savelist.consum_amt ,
        t_rm_vip_savelist.ralvibex_num ,
        t_rm_vip_savelist.new_cardno ,
        t_rm_vip_savelist.oper_des ,
        t_rm_vip_savelist.memo ,
        t_rm_vip_savelist.com_flag ,
        t_rm_vip_savelist.consum_amt - ISNULL(t_rm_vip_savelist.real_amt, 0) AS yh_amt ,
        f_branch_no = t_rm_vip_info.branch_no ,
        f_branch_name = ( SELECT    branch_name
                          FROM      t_bd_branch_info
                          WHERE     t_bd_branch_info.branch_no = t_rm_vip_info.branch_no
                        ) ,
        ISNULL(t_rm_vip_savelist.real_amt, 0) AS real_amt ,
        pay_way = ( SELECT TOP 1
                            pay_name
                    FROM    t_bd_payment_info
                    WHERE   pay_way = t_rm_vip_savelist.payway
                  ) ,
        rate = ( SELECT TOP 1
                        rate
                 FROM   t_bd_payment_info
                 WHERE  pay_way = t_rm_vip_savelist.payway
               )
FROM    t_rm_vip_savelist ,
        t_bd_branch_info ,
        t_rm_vip_info ,
        t_rm_vip_type
WHERE   ( t_rm_vip_savelist.card_id = t_rm_vip_info.card_id )
        AND ( t_rm_vip_savelist.branch_no = t_bd_branch_info.branch_no )
        AND ( t_rm_vip_info.card_type = t_rm_vip_type.type_id )
--        AND ( t_rm_vip_savelist.branch_no IN (
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     branch_clsno = ( SELECT group_id
--                                         FROM   t_sys_operator
--                                         WHERE  oper_id = @oper_id
--                                                AND area_manager = '1'
--                                       )
--              UNION
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     ( SELECT    area_manager
--                          FROM      t_sys_operator
--                          WHERE     oper_id = @oper_id
--                        ) = '0' ) )
        AND ( t_rm_vip_savelist.ope_date BETWEEN @beginDate
                                         AND     @endDate )
        AND ( t_rm_vip_savelist.card_id LIKE @card_id )
        AND ( t_rm_vip_savelist.branch_no LIKE @branch_no )
        AND ( t_rm_vip_info.card_type LIKE '%' )
        AND ( t_rm_vip_savelist.oper_type = '4'
              OR t_rm_vip_savelist.oper_type = '6'
              OR t_rm_vip_savelist.oper_type = 'G'
              OR t_rm_vip_savelist.oper_type = 'H'
            ) 
");
                // BETWEEN is inclusive at both ends and the dates carry a time part, so an end
                // date at midnight leaves out rows later that day. CardID is wrapped as %value%
                // for a substring match, and BranchNo gets a trailing % for a prefix match:
                // BranchNo 01 matches 01 and 0105, and a null or empty value gives a pattern
                // matching any non-null value. A value Convert.ToDateTime cannot read throws, and
                // the catch passes the exception on.
                SqlParameter[] parameters = new SqlParameter[] 
                { 
                    new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)),
                    new SqlParameter("@branch_no", model.BranchNo+ "%"),
                    new SqlParameter("@oper_id", model.OperID)
                };
                // OrderStr is left as the caller set it; how paging and sorting are applied is up
                // to GetPagingData.
                return GCommonDal.GetPagingData(dataModel, sqlStrFormat, parameters);
                #endregion
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>获取会员积分消耗查询表(分页)</summary>
        public DataTable GetVipPointReduceQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists points redemptions: oper_type 1 rows whose ralvibex_num is not zero.
            try
            {
                #region 分页查询语句
                // LEFT JOINs keep t_rm_vip_acclist rows that have no branch or member record, and
                // vip_email is NULL when the member is missing. When no branch matches,
                // branch_name shows a fixed label for branch_no ALL; otherwise it shows the
                // branch_clsname of the t_bd_branch_area row whose branch_clsno equals branch_no,
                // or NULL if there is none. More than one such area row makes SQL Server raise an
                // error. Wrapping branch_clsno in ISNULL lets rows without a branch pass the LIKE
                // '%' test.
                string sqlStrFormat = string.Format(@"
SELECT  t_rm_vip_acclist.flow_id ,
        t_rm_vip_acclist.card_id ,
        t_rm_vip_acclist.card_no ,
        t_rm_vip_acclist.card_type ,
        t_rm_vip_acclist.branch_no ,
        ( CASE WHEN t_bd_branch_info.branch_name IS NULL
               THEN CASE WHEN t_rm_vip_acclist.branch_no = 'ALL' THEN '所有门店'
                         ELSE ( SELECT  branch_clsname
                                FROM    dbo.t_bd_branch_area
                                WHERE   branch_clsno = t_rm_vip_acclist.branch_no
                              )
                    END
               ELSE t_bd_branch_info.branch_name
          END ) AS branch_name ,
        t_rm_vip_acclist.oper_type ,
        t_rm_vip_acclist.oper_id ,
        t_rm_vip_acclist.ope_date ,
        t_rm_vip_acclist.flow_no ,
        t_rm_vip_acclist.consum_amt ,
        t_rm_vip_acclist.ralvibex_num ,
        t_rm_vip_acclist.new_cardno ,
        t_rm_vip_acclist.oper_des ,
        t_rm_vip_acclist.memo ,
        t_rm_vip_acclist.com_flag ,
        t_rm_vip_info.vip_email
FROM    t_rm_vip_acclist
        LEFT JOIN t_bd_branch_info ON t_rm_vip_acclist.branch_no = t_bd_branch_info.branch_no
        LEFT JOIN t_rm_vip_info ON t_rm_vip_info.card_id = t_rm_vip_acclist.card_id
WHERE   ( t_rm_vip_acclist.ope_date BETWEEN @beginDate
                                    AND     @endDate )
--        AND ( t_bd_branch_info.branch_no IN (
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     branch_clsno = ( SELECT group_id
--                                         FROM   t_sys_operator
--                                         WHERE  oper_id = @oper_id
--                                                AND area_manager = '1'
--                                       )
--              UNION
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     ( SELECT    area_manager
--                          FROM      t_sys_operator
--                          WHERE     oper_id = @oper_id
--                        ) = '0' ) )
        AND ( ISNULL(t_bd_branch_info.branch_clsno, '') LIKE '%' )
        AND ( t_rm_vip_acclist.card_id LIKE @card_id )
        AND ( t_rm_vip_acclist.branch_no LIKE @branch_no )
        AND ( t_rm_vip_acclist.ralvibex_num <> 0 )
        AND ( t_rm_vip_acclist.oper_type = '1' )
");
                // Bound the same way as in GetVipRechargeRecordsQuery, so the same inclusive date
                // range and LIKE patterns apply.
                SqlParameter[] parameters = new SqlParameter[] 
                { 
                    new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)),
                    new SqlParameter("@branch_no", model.BranchNo+ "%"),
                    new SqlParameter("@oper_id", model.OperID),
                };
                // Replaces any sort the caller set, ordering by card_id and then ope_date.
                dataModel.OrderStr = "  card_id,  ope_date ";
                return GCommonDal.GetPagingData(dataModel, sqlStrFormat, parameters);
                #endregion
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>获取会员美舒情况表(分页)</summary>
        public DataTable GetVipSaleUSQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                #region 分页查询语句
                // The derived table a pairs every member whose card_id matches with every
                // t_bd_base_code row of type US, so 3 members and 2 codes give 6 rows before
                // grouping. Items link by item_usage = code_id and sales by item and card, with
                // the date range inside the LEFT JOIN condition. A pair with no sale in range
                // therefore still appears, with issale 否 and NULL sale_date and coosdays.
                // Otherwise sale_date is the latest sale date as yyyy-mm-dd, and coosdays the
                // whole days from it to now.
                string sqlStrFormat = @"
         select a.card_id,a.vip_name,a.code_id,a.code_name,
        issale=(case when max(c.oper_date)  is null then '否' else '是' end),
        Convert(varchar(100),max(c.oper_date),23) as sale_date,DATEDIFF(Day,max(c.oper_date),getdate()) as coosdays from 
        (select t_rm_vip_info.card_id,t_rm_vip_info.vip_name,t_bd_base_code.code_id,t_bd_base_code.code_name,t_bd_base_code.type_no
        from t_rm_vip_info,t_bd_base_code where t_bd_base_code.type_no='US' and t_rm_vip_info.card_id like @card_id) as a
        left join t_bd_item_info b on b.item_usage=a.code_id
        left join t_rm_saleflow c on c.item_no=b.item_no and c.card_id=a.card_id and c.oper_date BETWEEN @beginDate and @endDate
        where a.type_no='US'  group by a.card_id,a.vip_name,a.code_id,a.code_name,a.card_id 
";
                // Only the date range and card filter are bound here; BranchNo and OperID have no
                // effect on this query.
                SqlParameter[] parameters = new SqlParameter[] 
                { 
                    new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@card_id", string.Format("%{0}%", model.CardID))
                };
                // Replaces any sort the caller set with card_id alone, so the rows for one member
                // come in no fixed order.
                dataModel.OrderStr = "  card_id ";
                return GCommonDal.GetPagingData(dataModel, sqlStrFormat, parameters);
                #endregion
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>获取会员充值付款明细查询表(分页)</summary>
        public DataTable GetVipRechargePaidQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                #region 分页查询语句
                // Comma joins drop savelist rows without a matching member or branch. type_name is
                // looked up from the card_type stored on the savelist row, while the card_type
                // filter tests the member's card_type in t_rm_vip_info, so the two can differ;
                // type_name is NULL when no t_rm_vip_type row matches. Only oper_type 5 rows are
                // returned.
                string sqlStrFormat = string.Format(@"
SELECT  t_rm_vip_savelist.flow_id ,
        t_rm_vip_savelist.card_id ,
        t_rm_vip_info.card_no ,
        t_rm_vip_savelist.card_type ,
        type_name = ( SELECT    t_rm_vip_type.type_name
                      FROM      t_rm_vip_type
                      WHERE     t_rm_vip_type.type_id = t_rm_vip_savelist.card_type
                    ) ,
        t_rm_vip_savelist.branch_no ,
        t_bd_branch_info.branch_name ,
        t_rm_vip_savelist.oper_type ,
        t_rm_vip_savelist.oper_id ,
        t_rm_vip_savelist.ope_date ,
        flow_no = t_rm_vip_savelist.flow_no ,
        t_rm_vip_savelist.consum_amt ,
        t_rm_vip_savelist.ralvibex_num ,
        t_rm_vip_savelist.new_cardno ,
        t_rm_vip_savelist.oper_des ,
        t_rm_vip_savelist.memo ,
        t_rm_vip_savelist.com_flag ,
        t_rm_vip_info.vip_name ,
        f_branch_no = t_rm_vip_info.branch_no ,
        f_branch_name = ( SELECT    branch_name
                          FROM      t_bd_branch_info
                          WHERE     t_bd_branch_info.branch_no = t_rm_vip_info.branch_no
                        )
FROM    t_rm_vip_savelist ,
        t_rm_vip_info ,
        t_bd_branch_info
WHERE   ( t_rm_vip_savelist.card_id = t_rm_vip_info.card_id )
        AND ( t_rm_vip_savelist.branch_no = t_bd_branch_info.branch_no )
--        AND ( t_rm_vip_savelist.branch_no IN (
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     branch_clsno = ( SELECT group_id
--                                         FROM   t_sys_operator
--                                         WHERE  oper_id = @oper_id
--                                                AND area_manager = '1'
--                                       )
--              UNION
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     ( SELECT    area_manager
--                          FROM      t_sys_operator
--                          WHERE     oper_id = @oper_id
--                        ) = '0' ) )
        AND ( t_rm_vip_savelist.ope_date BETWEEN @beginDate
                                         AND     @endDate )
        AND ( t_rm_vip_savelist.card_id LIKE @card_id )
        AND ( t_rm_vip_savelist.oper_type = '5' )
        AND ( t_rm_vip_info.card_type LIKE @card_type )
        AND ( ISNULL(t_rm_vip_savelist.branch_no, '') LIKE @branch_no )
                                                ");
                // VipType gets a trailing % for a prefix match, so a null or empty VipType matches
                // every non-null card type; the other filters are bound as in
                // GetVipRechargeRecordsQuery.
                SqlParameter[] parameters = new SqlParameter[] 
                { 
                    new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)),
                    new SqlParameter("@card_type", string.Format("{0}%", model.VipType)),
                    new SqlParameter("@branch_no", model.BranchNo + "%"),
                    new SqlParameter("@oper_id", model.OperID),
                };
                return GCommonDal.GetPagingData(dataModel, sqlStrFormat, parameters);
                #endregion
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>获取会员类型</summary>
        public DataTable GetVipType()
        {
            try
            {
                // Reads every row of t_rm_vip_type; its type_id values are what the card_type
                // columns in the queries above are matched against.
                var sqlStrFormat = string.Format(@"SELECT type_id,type_name  FROM t_rm_vip_type");
                // Unlike the report methods, this goes straight through DBHelper.GetData with no
                // parameters and no paging.
                return DBHelper.GetData(sqlStrFormat.ToString());
            }
            catch (Exception ex)
            { throw ex; }
        }

    }
}
