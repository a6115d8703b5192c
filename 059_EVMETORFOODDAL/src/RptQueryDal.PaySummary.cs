/*
 * Builds cashier payment, POS and item sales reports from point-of-sale tables and runs each
 * through a shared paging helper. Each public method assembles a SQL string, gets its parameters
 * from GetParam using the same query model, and returns the DataTable from
 * GCommonDal.GetPagingData; three of the four also set a default sort on the paging model first.
 * The two payment reports share one per-branch, per-operator, per-day aggregation of t_rm_payflow
 * with gift totals from t_rm_saleflow; one folds the days per cashier, the other keeps them. The
 * POS report lists t_rm_pos_account records with their start and end times. The item report sums
 * t_rm_daysum per item and appends optional age, permission and fresh-item filters at run time.
 */
namespace EVMETOR.FOOD.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using EVMETOR.FOOD.DAL.Common;
    using EVMETOR.FOOD.Model;

    public partial class RptQueryDal
    {
        /// <summary>
        /// 获取收银员收款汇总报表数据
        /// </summary>
        /// <param name="model">参数实体类</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回收银员收款汇总报表数据</returns>
        public DataTable GetMivotorPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The catch below only rethrows, so failures from GetParam or the query reach the
            // caller.
            try
            {
                // The query nests three levels. z sums t_rm_payflow per branch, operator and day:
                // CONVERT style 121 cut to CHAR(10) leaves yyyy-mm-dd, and each bucket is SUM(CASE
                // … END * coin_rate). c left-joins gift value from t_rm_saleflow sell_way C rows
                // on the same three keys, and ISNULL turns days without gifts into 0. b then folds
                // the days per branch and cashier, so RMB 100 on one day and 50 on the next become
                // one row with sale_cash_RMB 150. The top select adds the two totals;
                // trade_cash_gz, trade_cash_djf and give_cash_RMB are not part of either total.
                string sql = @"SELECT  b.* ,
        sale_sum = ( sale_cash_RMB + sale_cash_HKD + sale_cash_USD
                     + sale_bill_RMB + sale_card_BANK + sale_card_SAV
                     + sale_card_SHP + sale_card_VIP + sale_gzh + sale_zfb + sale_wxz + other_payway
                     + trade_cash_ord + SALE_CHG ) ,
        sale_sumNotChG = ( sale_cash_RMB + sale_cash_HKD + sale_cash_USD
                           + sale_bill_RMB + sale_card_BANK + sale_card_SAV
                           + sale_card_SHP + sale_card_VIP + sale_gzh + sale_zfb + sale_wxz
                           + other_payway + trade_cash_ord ) ,
        oper_signed = SPACE(5)
FROM    (SELECT  branch_no ,
        branch_name ,
        oper_id ,
        cashier_name ,
        SUM(sale_cash_RMB) AS sale_cash_RMB ,
        SUM(sale_cash_HKD) AS sale_cash_HKD ,
        SUM(sale_cash_USD) AS sale_cash_USD ,
        SUM(sale_bill_RMB) AS sale_bill_RMB ,
        SUM(sale_card_BANK) AS sale_card_BANK ,
        SUM(sale_card_SAV) AS sale_card_SAV ,
        SUM(sale_card_SHP) AS sale_card_SHP ,
        SUM(sale_card_VIP) AS sale_card_VIP ,
        SUM(trade_cash_gz) AS trade_cash_gz ,
        SUM(trade_cash_djf) AS trade_cash_djf ,
        SUM(other_payway) AS other_payway ,
        SUM(trade_cash_ord) AS trade_cash_ord ,
        SUM(sale_CHG) AS sale_CHG ,
        SUM(sale_gzh) AS sale_gzh ,
        SUM(sale_zfb) AS sale_zfb ,
        SUM(sale_wxz) AS sale_wxz ,
        SUM(give_cash_RMB) AS give_cash_RMB 
FROM   (SELECT  z.* ,
        give_cash_RMB = ISNULL(r.giv_amt, 0) 
FROM    ( SELECT    a.branch_no ,
                    b.branch_name ,
                    a.oper_id ,
                    cashier_name = ( SELECT oper_name
                                     FROM   t_sys_operator
                                     WHERE  oper_id = a.oper_id
                                   ) ,
                    oper_date = CONVERT(CHAR(10), a.oper_date, 121) ,
                    sale_cash_RMB = SUM(CASE WHEN a.pay_way = 'RMB'
                                                  AND sell_way = 'A'
                                                  AND ISNULL(memo, '') <> '订金'
                                                  AND ISNULL(memo, '') <> '挂账回款'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'RMB'
                                                  AND ( ( sell_way = 'B'
                                                          AND ISNULL(memo, '') <> '退订金'
                                                        )
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_cash_HKD = SUM(CASE WHEN a.pay_way = 'HKD'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'HKD'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_cash_USD = SUM(CASE WHEN a.pay_way = 'USD'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'USD'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_bill_RMB = SUM(CASE WHEN a.pay_way = 'CHQ'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'CHQ'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_card_BANK = SUM(CASE WHEN a.pay_way = 'CRD'
                                                   AND sell_way = 'A'
                                              THEN ISNULL(pay_amount, 0)
                                              WHEN a.pay_way = 'CRD'
                                                   AND ( sell_way = 'B'
                                                         OR sell_way = 'D'
                                                       )
                                              THEN ISNULL(pay_amount, 0)
                                              ELSE 0
                                         END * coin_rate) ,
                    sale_card_SAV = SUM(CASE WHEN a.pay_way = 'SAV'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'SAV'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_card_SHP = SUM(CASE WHEN a.pay_way = 'SHP'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'SHP'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_card_VIP = SUM(CASE WHEN a.pay_way = 'VIP'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    trade_cash_gz = SUM(CASE WHEN a.pay_way = 'GZH'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    trade_cash_djf = SUM(CASE WHEN a.pay_way = 'DJF'
                                                   AND sell_way = 'A'
                                              THEN ISNULL(pay_amount, 0)
                                              ELSE 0
                                         END * coin_rate) ,
                    other_payway = SUM(CASE WHEN a.pay_way NOT IN ( 'ORD',
                                                              'CHG', 'RMB',
                                                              'HKD', 'USD',
                                                              'CHQ', 'CRD',
                                                              'VIP', 'SAV',
                                                              'SHP', 'GZH',
                                                              'GIF', 'DJF',
                                                              'ZFB', 'WXZ')
                                                 AND sell_way = 'A'
                                            THEN ISNULL(pay_amount, 0)
                                            WHEN a.pay_way NOT IN ( 'ORD',
                                                              'CHG', 'RMB',
                                                              'HKD', 'USD',
                                                              'CHQ', 'CRD',
                                                              'VIP', 'SAV',
                                                              'SHP', 'GZH',
                                                              'GIF', 'DJF',
                                                              'ZFB', 'WXZ')
                                                 AND ( sell_way = 'B'
                                                       OR sell_way = 'D'
                                                     )
                                            THEN ISNULL(pay_amount, 0)
                                            ELSE 0
                                       END * coin_rate) ,
                    trade_cash_ord = SUM(CASE WHEN ( ISNULL(a.memo, '') = '订金'
                                                     OR ISNULL(a.memo, '') = '退订金'
                                                   )
                                                   AND ISNULL(a.memo, '') <> 'ORD_PAY'
                                                   AND ( sell_way = 'A'
                                                         OR sell_way = 'B'
                                                       )
                                              THEN ISNULL(pay_amount, 0)
                                              ELSE 0
                                         END * coin_rate) ,
                    SALE_CHG = SUM(CASE WHEN a.pay_way = 'CHG'
                                             AND sell_way = 'A'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate) ,
                    sale_gzh = SUM(CASE WHEN ISNULL(memo, '') = '挂账回款'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate),
                    sale_zfb = SUM(CASE WHEN pay_way ='ZFB'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate),
                    sale_wxz = SUM(CASE WHEN pay_way ='WXZ'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate)
          FROM      t_rm_payflow a ,
                    t_bd_branch_info b
          WHERE     a.branch_no IN ( SELECT branch_no
                                     FROM   t_bd_branch_info
									)
                    AND ( a.oper_date BETWEEN @beginDate
                                      AND     @endDate )
                    AND ( a.oper_date BETWEEN @beginDate
                                      AND     @endDate )
                    AND ( a.oper_id LIKE @operId )
                    AND ( a.branch_no LIKE @branchNo )
                    AND ( a.branch_no = b.branch_no )
                    AND ( a.branch_no IN (
                          SELECT    branch_no
                          FROM      t_bd_branch_info
                          WHERE     ISNULL(branch_clsno, '') LIKE '%' )
                          OR ( ( SELECT ISNULL(LTRIM(RTRIM(branch_clsno)), '')
                                 FROM   t_bd_branch_info
                                 WHERE  t_bd_branch_info.branch_no = a.branch_no
                               ) = ''
                               AND EXISTS ( SELECT  1
                                            FROM    t_bd_branch_info
                                            WHERE   trade_type = '5'
                                                    AND t_bd_branch_info.branch_no = a.branch_no )
                               AND LEFT(a.branch_no, 3) IN (
                               SELECT   branch_no
                               FROM     t_bd_branch_info
                               WHERE    ISNULL(branch_clsno, '') LIKE '%' )
                             )
                        )
          GROUP BY  a.branch_no ,
                    b.branch_name ,
                    CONVERT(CHAR(10), a.oper_date, 121) ,
                    a.oper_id
        ) z
        LEFT JOIN ( SELECT  oper_date = CONVERT(CHAR(10), oper_date, 121) ,
                            branch_no ,
                            oper_id ,
                            SUM(source_price * sale_qnty) giv_amt
                    FROM    t_rm_saleflow
                    WHERE   sell_way = 'C'
                            AND oper_date BETWEEN @beginDate
                                          AND     @endDate
                    GROUP BY branch_no ,
                            oper_id ,
                            CONVERT(CHAR(10), oper_date, 121)
                  ) r ON z.branch_no = r.branch_no
                         AND z.oper_id = r.oper_id
                         AND CONVERT(CHAR(10), z.oper_date, 121) = CONVERT(CHAR(10), r.oper_date, 121))c
          GROUP BY  branch_no ,
                    branch_name ,
                    oper_id ,
                    cashier_name
        ) b ";
                // GetParam builds the array from model. The text refers to @beginDate, @endDate,
                // @operId and @branchNo, and SQL Server rejects the batch if any of them is
                // missing. @operId and @branchNo are used with LIKE, so the values decide between
                // exact and pattern matching; '%' matches any non-null operator or branch.
                SqlParameter[] parameters = this.GetParam(model);
                // The names must be columns of the outermost SELECT. branch_no and oper_id survive
                // the fold into b, but oper_date does not, so it cannot be used here. The fold
                // groups by branch_no, branch_name, oper_id and cashier_name, so this pair picks
                // out a row as long as each branch and operator has one name.
                dataModel.DefaultOrder = " branch_no asc,oper_id asc";
                // No ORDER BY is written into the text. The sort travels on
                // dataModel.DefaultOrder, and the full SQL, parameters and dataModel go to
                // GetPagingData together.
                return GCommonDal.GetPagingData(dataModel, sql, parameters);
            }
            catch (Exception e)
            {
                // Rethrows the caught exception to the caller; nothing is logged or wrapped, and
                // no partial result is returned.
                throw e;
            }
        }

        /// <summary>
        /// 获取日销售统计报表数据
        /// </summary>
        /// <param name="model">参数实体类</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回日销售统计报表数据</returns>
        public DataTable GetMivotorDayPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Same per-day aggregation as GetMivotorPay, without the outer fold. Each row is one
            // branch, operator and day, and gifts are attached per day.
            try
            {
                // The whole statement is one Append. Most pay ways count sell_way A, B and D rows.
                // VIP, GZH, DJF and CHG count only A, while ZFB and WXZ count every sell_way. RMB
                // rows with memo 订金 or 挂账回款 under A, or 退订金 under B, are left out of sale_cash_RMB
                // and are picked up by trade_cash_ord or sale_gzh, which select by memo for any
                // pay way. ORD and GIF fall into no pay-way bucket, and other_payway takes every
                // code not in its list.
                StringBuilder strBuilder = new StringBuilder();
                // This column list is the per-day form of GetMivotorPay. A change to one bucket's CASE
                // rule should be made in both queries, or the two reports will disagree.
                strBuilder.Append(@"SELECT  z.* ,
        give_cash_RMB = ISNULL(r.giv_amt, 0) ,
        sale_sum = ( sale_cash_RMB + sale_cash_HKD + sale_cash_USD
                     + sale_bill_RMB + sale_card_BANK + sale_card_SAV
                     + sale_card_SHP + sale_card_VIP + sale_gzh + sale_zfb + sale_wxz + other_payway
                     + trade_cash_ord + SALE_CHG ) ,
        sale_sumNotChG = ( sale_cash_RMB + sale_cash_HKD + sale_cash_USD
                           + sale_bill_RMB + sale_card_BANK + sale_card_SAV
                           + sale_card_SHP + sale_card_VIP + sale_gzh + sale_zfb + sale_wxz
                           + other_payway + trade_cash_ord ) ,
        oper_signed = SPACE(5)
FROM    ( SELECT    a.branch_no ,
                    b.branch_name ,
                    a.oper_id ,
                    cashier_name = ( SELECT oper_name
                                     FROM   t_sys_operator
                                     WHERE  oper_id = a.oper_id
                                   ) ,
                    oper_date = CONVERT(CHAR(10), a.oper_date, 121) ,
                    sale_cash_RMB = SUM(CASE WHEN a.pay_way = 'RMB'
                                                  AND sell_way = 'A'
                                                  AND ISNULL(memo, '') <> '订金'
                                                  AND ISNULL(memo, '') <> '挂账回款'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'RMB'
                                                  AND ( ( sell_way = 'B'
                                                          AND ISNULL(memo, '') <> '退订金'
                                                        )
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_cash_HKD = SUM(CASE WHEN a.pay_way = 'HKD'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'HKD'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_cash_USD = SUM(CASE WHEN a.pay_way = 'USD'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'USD'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_bill_RMB = SUM(CASE WHEN a.pay_way = 'CHQ'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'CHQ'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_card_BANK = SUM(CASE WHEN a.pay_way = 'CRD'
                                                   AND sell_way = 'A'
                                              THEN ISNULL(pay_amount, 0)
                                              WHEN a.pay_way = 'CRD'
                                                   AND ( sell_way = 'B'
                                                         OR sell_way = 'D'
                                                       )
                                              THEN ISNULL(pay_amount, 0)
                                              ELSE 0
                                         END * coin_rate) ,
                    sale_card_SAV = SUM(CASE WHEN a.pay_way = 'SAV'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'SAV'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_card_SHP = SUM(CASE WHEN a.pay_way = 'SHP'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             WHEN a.pay_way = 'SHP'
                                                  AND ( sell_way = 'B'
                                                        OR sell_way = 'D'
                                                      )
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    sale_card_VIP = SUM(CASE WHEN a.pay_way = 'VIP'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    trade_cash_gz = SUM(CASE WHEN a.pay_way = 'GZH'
                                                  AND sell_way = 'A'
                                             THEN ISNULL(pay_amount, 0)
                                             ELSE 0
                                        END * coin_rate) ,
                    trade_cash_djf = SUM(CASE WHEN a.pay_way = 'DJF'
                                                   AND sell_way = 'A'
                                              THEN ISNULL(pay_amount, 0)
                                              ELSE 0
                                         END * coin_rate) ,
                    other_payway = SUM(CASE WHEN a.pay_way NOT IN ( 'ORD',
                                                              'CHG', 'RMB',
                                                              'HKD', 'USD',
                                                              'CHQ', 'CRD',
                                                              'VIP', 'SAV',
                                                              'SHP', 'GZH',
                                                              'GIF', 'DJF',
                                                              'ZFB', 'WXZ')
                                                 AND sell_way = 'A'
                                            THEN ISNULL(pay_amount, 0)
                                            WHEN a.pay_way NOT IN ( 'ORD',
                                                              'CHG', 'RMB',
                                                              'HKD', 'USD',
                                                              'CHQ', 'CRD',
                                                              'VIP', 'SAV',
                                                              'SHP', 'GZH',
                                                              'GIF', 'DJF',
                                                              'ZFB', 'WXZ')
                                                 AND ( sell_way = 'B'
                                                       OR sell_way = 'D'
                                                     )
                                            THEN ISNULL(pay_amount, 0)
                                            ELSE 0
                                       END * coin_rate) ,
                    trade_cash_ord = SUM(CASE WHEN ( ISNULL(a.memo, '') = '订金'
                                                     OR ISNULL(a.memo, '') = '退订金'
                                                   )
                                                   AND ISNULL(a.memo, '') <> 'ORD_PAY'
                                                   AND ( sell_way = 'A'
                                                         OR sell_way = 'B'
                                                       )
                                              THEN ISNULL(pay_amount, 0)
                                              ELSE 0
                                         END * coin_rate) ,
                    SALE_CHG = SUM(CASE WHEN a.pay_way = 'CHG'
                                             AND sell_way = 'A'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate) ,
                    sale_gzh = SUM(CASE WHEN ISNULL(memo, '') = '挂账回款'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate),
                    sale_zfb = SUM(CASE WHEN pay_way ='ZFB'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate),
                    sale_wxz = SUM(CASE WHEN pay_way ='WXZ'
                                        THEN ISNULL(pay_amount, 0)
                                        ELSE 0
                                   END * coin_rate)
          FROM      t_rm_payflow a ,
                    t_bd_branch_info b
          WHERE     a.branch_no IN ( SELECT branch_no
                                     FROM   t_bd_branch_info
									)
                    AND ( a.oper_date BETWEEN @beginDate
                                      AND     @endDate )
                    AND ( a.oper_date BETWEEN @beginDate
                                      AND     @endDate )
                    AND ( a.oper_id LIKE @operId )
                    AND ( a.branch_no LIKE @branchNo )
                    AND ( a.branch_no = b.branch_no )
                    AND ( a.branch_no IN (
                          SELECT    branch_no
                          FROM      t_bd_branch_info
                          WHERE     ISNULL(branch_clsno, '') LIKE '%' )
                          OR ( ( SELECT ISNULL(LTRIM(RTRIM(branch_clsno)), '')
                                 FROM   t_bd_branch_info
                                 WHERE  t_bd_branch_info.branch_no = a.branch_no
                               ) = ''
                               AND EXISTS ( SELECT  1
                                            FROM    t_bd_branch_info
                                            WHERE   trade_type = '5'
                                                    AND t_bd_branch_info.branch_no = a.branch_no )
                               AND LEFT(a.branch_no, 3) IN (
                               SELECT   branch_no
                               FROM     t_bd_branch_info
                               WHERE    ISNULL(branch_clsno, '') LIKE '%' )
                             )
                        )
          GROUP BY  a.branch_no ,
                    b.branch_name ,
                    CONVERT(CHAR(10), a.oper_date, 121) ,
                    a.oper_id
        ) z
        LEFT JOIN ( SELECT  oper_date = CONVERT(CHAR(10), oper_date, 121) ,
                            branch_no ,
                            oper_id ,
                            SUM(source_price * sale_qnty) giv_amt
                    FROM    t_rm_saleflow
                    WHERE   sell_way = 'C'
                            AND oper_date BETWEEN @beginDate
                                          AND     @endDate
                    GROUP BY branch_no ,
                            oper_id ,
                            CONVERT(CHAR(10), oper_date, 121)
                  ) r ON z.branch_no = r.branch_no
                         AND z.oper_id = r.oper_id
                         AND CONVERT(CHAR(10), z.oper_date, 121) = CONVERT(CHAR(10), r.oper_date, 121) ");
                // Uses the same four parameters as GetMivotorPay.
                SqlParameter[] parameters = this.GetParam(model);
                // This method does not set dataModel.DefaultOrder, so the caller's ordering is
                // what GetPagingData receives. Totals here are per day. For example, RMB 80 and
                // ZFB 20 at coin_rate 1 give sale_sum 100. If a SALE_CHG of -5 is added, sale_sum
                // becomes 95 while sale_sumNotChG stays 100.
                return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取POS收银对账数据
        /// </summary>
        /// <param name="model">参数实体类</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回POS收银对账数据</returns>
        public DataTable GetMivotorPOSPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Unlike the payment reports, this query does no aggregation. Each
                // t_rm_pos_account row in range is returned as stored, with oper_date compared
                // directly rather than cut to a day. branch_name comes from a scalar subquery, so
                // it is NULL when the branch is not in t_bd_branch_info. The operator join is a
                // LEFT JOIN and oper_name falls back to cashier_id, so a cashier_id of 1001 with
                // no operator row shows 1001 as its name. cashier_id is returned under the alias
                // oper_id, which the sort string below relies on.
                string sql = @"  
                           SELECT t_rm_pos_account.branch_no, 
                             branch_name = ( select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_rm_pos_account.branch_no),  
                             t_rm_pos_account.pos_no,   
                             t_rm_pos_account.cashier_id as oper_id,   
                             isnull(t_sys_operator.oper_name,t_rm_pos_account.cashier_id) as oper_name,
                             t_rm_pos_account.oper_date,   
                             t_rm_pos_account.start_time,   
                             t_rm_pos_account.end_time,   
                             t_rm_pos_account.sale_amt,   
                             t_rm_pos_account.hand_amt,   
                             t_rm_pos_account.com_flag  
                        FROM t_rm_pos_account left join t_sys_operator on (t_rm_pos_account.cashier_id = t_sys_operator.oper_id )
                    Where t_rm_pos_account.oper_date between @beginDate and @endDate
                      and t_rm_pos_account.cashier_id like @operId
                      and t_rm_pos_account.branch_no like @branchNo 
			                ";
                // The same four parameters are used here, with @operId matched against cashier_id
                // by LIKE.
                SqlParameter[] parameters = this.GetParam(model);
                // Ordering uses the oper_id alias, not cashier_id. Date, pos_no and start time
                // break ties, so rows keep a fixed order between pages.
                dataModel.DefaultOrder = " branch_no asc,oper_id asc,oper_date asc,pos_no asc,start_time asc";
                // Columns reach the caller under the aliases above: oper_id and oper_name, not
                // cashier_id.
                return GCommonDal.GetPagingData(dataModel, sql, parameters);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary> 
        ///  商品销售汇总统计报表
        /// </summary>
        /// <param name="model">参数实体类</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回商品销售汇总统计报表</returns>
        public DataTable GetMivotorItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Reads per-day item totals from t_rm_daysum and adds item attributes from
                // t_bd_item_info. It also adds gift value c per branch, item and day from
                // t_rm_saleflow sell_way C rows; style 120 cut to CHAR(10) keeps yyyy-mm-dd, which
                // is matched against a.oper_date. The WHERE tests b's columns, so daysum rows
                // without an item row fail them and drop out. isnull on item_brand lets brandless
                // items pass when @brandNo matches an empty string, as '%' does. sale_price is
                // sum(sale_amt)/sum(sale_qty): 30 over 3 plus 20 over 2 gives 50/5 = 10, and a
                // zero quantity sum gives 0.
                string sql = @"  
                           SELECT a.item_no,   
                                 b.item_name as item_name,
			                     sale_price = (case when sum(a.sale_qty) = 0 then 0 else sum(a.sale_amt) / sum(a.sale_qty) end),
                                 sum(a.sale_qty) sale_qnty,   
                                 sum(a.sale_amt) sale_money,   
                                 sum(abs(a.ret_qty)) ret_qnty,   
                                 sum(abs(a.ret_amt)) ret_money,   
                                 sum(a.giv_qty) giv_qnty,   
                                 sum(c.giv_amt) giv_money,  
			                     sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty),
			                     sum_money = sum(a.sale_amt - abs(a.ret_amt)),
                                 b.item_subno,   
                                 b.item_subname,   
                                 b.unit_no,   
			                    b.item_clsno as item_clsno,
                                 item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno = b.item_clsno),
			                   b.item_size
                        	
                            FROM t_rm_daysum a left join  t_bd_item_info b on ( a.item_no = b.item_no)
                                 left join 
			                        (
				                        select branch_no,item_no,convert(char(10),oper_date,120) oper_date,sum(source_price * sale_qnty) giv_amt
				                        from t_rm_saleflow
				                        where sell_way = 'C'
				                        group by branch_no,item_no,convert(char(10),oper_date,120)
			                        ) c on ( a.item_no = c.item_no and a.branch_no = c.branch_no and a.oper_date = c.oper_date)
                           WHERE ( a.oper_date BETWEEN @beginDate AND @endDate )  and 
                                 ( a.branch_no like @branchNo	) and
                                 ( b.item_clsno like @ItemClsNo	) and
                                 ( a.item_no like @itemNo	) and 
                                 ( b.main_supcust like @supcustNo) and
			                        ( isnull(b.item_brand,'') like @brandNo)";
                // OrderStatus is used as a day count. Null or 0 skips the age filter entirely. Any
                // other value keeps only items whose build_date is on or after midnight of the day
                // that many days back.
                if (model.OrderStatus != null && model.OrderStatus != 0)
                {
                    // DateTime.Now is the clock of the machine running this code, not the database
                    // server.
                    DateTime dob = System.DateTime.Now;
                    // Negating moves back in time: OrderStatus 7 gives a moment seven days before
                    // now, while a negative value such as -3 moves three days forward.
                    dob = dob.AddDays(-int.Parse(model.OrderStatus.ToString()));
                    // Only the date part is kept and 0:00:00 is appended, so with OrderStatus 7
                    // every item built at any time on that day or later passes. The value goes
                    // into the SQL text as a literal in yyyy-MM-dd form for SQL Server to parse.
                    sql += string.Format(" AND (b.build_date>='{0}') ", dob.ToString("yyyy-MM-dd") + @" 0:00:00");
                }
                // The text from GetGrantSQL is appended with b as both alias arguments. It lands
                // among the WHERE conditions, before GROUP BY, so it has to read as a continuation
                // of that clause or be empty.
                sql += this.GetGrantSQL(null, "b", "b", model);

                // When IsFresh is false no condition is added, and fresh and non-fresh items both
                // appear.
                if (model.IsFresh)
                {
                    // The leading space keeps this condition apart from whatever text GetGrantSQL
                    // appended just before it.
                    sql += " AND b.fresh_sque = '1'";
                }
                // GROUP BY must come after every optional filter, so it is appended last. Branch
                // and date are not grouped, so each item's totals span all branches matching
                // @branchNo and all days in range. Returns count by absolute value: sale 10,
                // ret_qty -2 or 2 and giv 1 give sum_qnty 9. sum_money leaves gift value out, so
                // sale_amt 100 and ret_amt -15 give 85.
                sql += @"
                        GROUP BY a.item_no,   
                                 b.item_name,  
                                 b.item_subno,   
                                 b.item_subname,   
                                 b.unit_no,   
                                 b.item_size,
			                        b.item_clsno,
                                 b.item_size 
                			
			                ";
                // The text names seven parameters: @beginDate, @endDate, @branchNo, @ItemClsNo,
                // @itemNo, @supcustNo and @brandNo. GetParam must supply each of them, or SQL
                // Server fails on an undeclared variable. All but the date pair are matched with
                // LIKE.
                SqlParameter[] parameters = this.GetParam(model);
                // item_no is the first grouping key and an output column, so the default sort
                // lines pages up by item code.
                dataModel.DefaultOrder = " item_no asc";
                // The optional filters are already in the text handed over here, so they narrow
                // the rows before any paging applies.
                return GCommonDal.GetPagingData(dataModel, sql, parameters);
            }
            catch (Exception e)
            {
                // Failures from int.Parse, GetGrantSQL or the query itself reach the caller
                // through this rethrow.
                throw e;
            }
        }
    }
}
