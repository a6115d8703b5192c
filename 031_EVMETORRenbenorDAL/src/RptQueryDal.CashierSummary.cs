/*
 * Builds the SQL for six sales and cashier reports and hands each query to
 * GCommonDal.GetPagingData, which returns one page of rows as a DataTable. Each method follows the
 * same steps: it puts together a query string, in some cases adds the text from GetGrantSQL, and
 * gets its SqlParameter array from GetParam(model). It then optionally sets dataModel.OrderStr
 * before calling the paging helper. The queries contain no ORDER BY, so sorting comes only from
 * OrderStr. Every @name the SQL uses must therefore be supplied by GetParam.
 */
using System;
using System.Linq;
using System.Data;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;


namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 报表模块
    /// </summary>
    public partial class RptQueryDal
    {
        /// <summary>
        /// 时段销售分析
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">列表控件分页参数</param>
        /// <returns></returns>
        public DataTable GetMivotorHourAnalyzeByCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The catch block only rethrows, so any SQL or paging error goes to the caller
            // unchanged.
            try
            {
                // The hour label relies on SQL Server implicit conversion. '1000' plus an int hour
                // becomes the int 1009 for hour 9, and RIGHT then takes the last two digits as
                // '09'. The same steps with +1 give '10', so the label is '09:00-10:00'. Hour 23
                // gives '23:00-24:00'. When @ItemClsNo is '%', rows are grouped on the first two
                // characters of the class code. Otherwise the parameter's length minus one is
                // used, so '0102%' groups on the four-character prefix '0102'. Rows with sell_way
                // 'C' count toward count and qnty but add zero to the money columns. prom_percent
                // returns 1 when the sale sum is zero, which avoids a division by zero.
                var strSql = @"  
                        select hour_leve = right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date),2) + ':00-'+right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date)+1,2) + ':00',
                                       item_clsno = (case when @ItemClsNo = '%' then left(t_bd_item_info.item_clsno,2) else left(t_bd_item_info.item_clsno, len(@ItemClsNo)-1) end ),
                                        item_clsname = (select item_clsname from t_bd_item_cls where item_clsno = (case when @ItemClsNo = '%' then left(t_bd_item_info.item_clsno,2) else left(t_bd_item_info.item_clsno, len(@ItemClsNo)-1) end )),
	                                    count = count(*), 
	                                    qnty = sum(sale_qnty), 
	                                    source_amt = sum(case sell_way when 'C' then 0 else source_price * sale_qnty end),
	                                    sale_amt = sum(case sell_way when 'C' then 0 else sale_money end) ,
	                                    promotion_sale_amt = sum(case when source_price>t_rm_saleflow.sale_price then sale_money else 0 end),
	                                    discount_amt = sum((case sell_way when 'C' then 0 else source_price * sale_qnty end) - (case sell_way when 'C' then 0 else sale_money end)),
	                                    prom_percent = (case when sum(case sell_way when 'C' then 0 else sale_money end) = 0 then 1 else sum(case when source_price>t_rm_saleflow.sale_price then sale_money else 0 end)/sum(case sell_way when 'C' then 0 else sale_money end) end)
                                    from t_rm_saleflow, t_bd_item_info, t_bd_item_cls
                                    where (t_rm_saleflow.item_no = t_bd_item_info.item_no)
	                                    and (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
	                                    and (t_bd_item_info.item_clsno LIKE @ItemClsNo)
	                                    and (sell_way in ('A','B','C'))
	                                    and (oper_date between @beginDate and @endDate)
                                       and (t_rm_saleflow.branch_no like @branchNo)";

                // The grant text is appended while the query is still in its WHERE clause, so
                // whatever GetGrantSQL returns must read as further conditions on t_bd_item_info.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // GROUP BY repeats the full hour-label and class-prefix expressions because SQL
                // Server cannot group by the select-list aliases hour_leve and item_clsno. The two
                // copies must stay identical to the select list, or the query fails or groups
                // differently.
                strSql += @"
                                    group by right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date),2) + ':00-'+right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date)+1,2) + ':00', 
                                    (case when @ItemClsNo = '%' then left(t_bd_item_info.item_clsno,2) else left(t_bd_item_info.item_clsno, len(@ItemClsNo)-1) end )
			                ";

                // GetParam must supply @ItemClsNo, @beginDate, @endDate and @branchNo, all of
                // which the SQL uses. The LIKE filters expect wildcard patterns such as '%'.
                SqlParameter[] param = GetParam(model);
                // The sort goes to the paging helper instead of the SQL. Both names are aliases
                // from the select list, so the helper must apply them to the result of the query.
                dataModel.OrderStr = " hour_leve asc,item_clsno asc ";
                // The built SQL, the parameters and dataModel, including its paging settings and
                // OrderStr, all go to the shared paging helper, whose DataTable is returned as is.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception e)
            {
                // The exception is rethrown without being handled or logged here.
                throw e;
            }
        }

        /// <summary>
        /// 门店收银汇总表
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">列表控件分页参数</param>
        /// <returns></returns>
        public DataTable GetMivotorCDKSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Only rethrows on failure, as in the method above.
            try
            {
                // t1 sums the sales flow by branch, day, cashier and pay way. For pay ways DJF,
                // ORD and LEV, coin_no takes the place of pay_way. sale_amt leaves out sell_way
                // 'C' rows and the listed memo texts. should_payamt leaves out 'C' rows and the
                // listed pay-way codes. Both convert amounts with coin_rate. t2 sums approved
                // (approve_flag '1') payment-in details by the same keys. The FULL OUTER JOIN
                // keeps days that appear on only one side, and ISNULL takes the key from whichever
                // side exists. Flow branch numbers are matched on their first three characters
                // only. The later joins to t3 and t4 drop rows whose pay way has no pay_flag 0/1
                // entry, or whose cashier has no operator record.
                var strSql = @"  SELECT branch_no = isNull(t1.branch_no, t2.branch_no ),
			branch_name = isNull(t1.branch_name, t2.branch_name),
			cashier_id = isNull(t1.cashier_no, t2.casher_id),
			t4.oper_name,
			oper_date = isNull(t1.oper_date, t2.oper_date),
			pay_way = isNull(t1.pay_way, t2.pay_way),
			t3.pay_name,
			sale_amt = isNull(t1.sale_amt, 0),
			should_payamt = isNull(t1.should_payamt, 0),
			pay_amt = isNull(t2.pay_amt, 0),
			diff_amt = isNull(t2.pay_amt, 0) - isNull(t1.should_payamt, 0)
    FROM (
			  SELECT payflow.branch_no, 
						branch.branch_name,
						oper_date = convert(char(10), payflow.oper_date, 121),
						cashier_no = oper_id,
						pay_way = (case when pay_way in ('DJF','ORD','LEV') then coin_no else pay_way end),
						sale_amt = sum((case sell_way when 'C' then 0 else ( case when memo in( '订金收取','订金返还','订金','退订金','挂账回款' ) then 0 else pay_amount * coin_rate end ) end)),
						should_payamt = sum((case sell_way when 'C' then 0 else (case when pay_way in('DJF','VIP','SAV','ORD','GZH','CHG','LEP') then 0 else pay_amount * coin_rate end) end))
			    FROM t_rm_payflow payflow,
						(
							SELECT branch_no, branch_name FROM t_bd_branch_info 
                             --WHERE branch_clsno = (select group_id from t_sys_operator where oper_id = '1001' and area_manager = '1')
							--UNION  
							--SELECT branch_no, branch_name FROM t_bd_branch_info WHERE (select area_manager from t_sys_operator where oper_id = '1001') = '0'
						) branch
			   WHERE ( convert(char(10),oper_date, 121 ) between @beginDate and @endDate ) and 
						( payflow.branch_no like @branchNo ) and 
						( payflow.oper_id like @operId ) and 
						( branch.branch_no = payflow.branch_no )
			GROUP BY payflow.branch_no,
						branch.branch_name,
						convert(char(10), payflow.oper_date, 121),
						oper_id,
						(case when pay_way in ('DJF','ORD','LEV') then coin_no else pay_way end)
			) t1 FULL OUTER JOIN
			(
			  SELECT a.branch_no,
						branch.branch_name,
						oper_date = convert(char(10), a.selldate, 121),
						b.casher_id,
						b.pay_way,
						pay_amt = sum(b.par_value * b.rate)
			    FROM t_rm_payin_master a, 
						t_rm_payin_detail b,
						(
							SELECT branch_no, branch_name FROM t_bd_branch_info 
                            --WHERE branch_clsno = (select group_id from t_sys_operator where oper_id = '1001' and area_manager = '1')
							--UNION  
							--SELECT branch_no, branch_name FROM t_bd_branch_info WHERE (select area_manager from t_sys_operator where oper_id = '1001' ) = '0'
						) branch
			   WHERE ( convert(char(10),a.selldate, 121 ) between @beginDate and @endDate ) and 
						( a.branch_no like @branchNo ) and 
						( b.sheet_no = a.sheet_no ) and
                            (a.approve_flag='1') and 
						( b.casher_id like @operId ) and 
						( branch.branch_no = a.branch_no ) and
						( b.pay_way not in('DJF','VIP','SAV','ORD','GZH','CHG', 'LEP', 'LEV'))
			GROUP BY a.branch_no,
						branch.branch_name,
						convert(char(10), a.selldate, 121),
						b.casher_id,
						b.pay_way
			) t2 ON left(t1.branch_no,3) = t2.branch_no and t1.oper_date = t2.oper_date and t1.cashier_no = t2.casher_id and t1.pay_way = t2.pay_way,
			t_bd_payment_info t3, t_sys_operator t4
   WHERE ( t3.pay_flag in('0','1') ) and
			( isNull(t1.pay_way, t2.pay_way) = t3.pay_way ) and
			( isNull(t1.cashier_no, t2.casher_id) = t4.oper_id ) ";

                // The parameters must include @operId as well as the date and branch values,
                // because both halves of the join filter on it.
                SqlParameter[] param = GetParam(model);
                // Sorts by cashier and then day using the output aliases. Rows for the same
                // cashier and day but different pay ways keep whatever order the helper gives
                // them.
                dataModel.OrderStr = " cashier_id asc,oper_date asc ";
                // The paging helper runs the whole outer query, so paging happens after the full
                // outer join and the lookup filters.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception e)
            {
                // Rethrows without handling, as in the other methods.
                throw e;
            }
        }

        /// <summary>
        /// 交款记录查询
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">列表控件分页参数</param>
        /// <returns></returns>
        public DataTable GetMivotorJkRecords(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Failures are passed up to the caller unchanged.
            try
            {
                // Lists approved payment-in sheets, with their branch and cashier names looked up
                // by correlated subqueries. Details with pay_way 'SAV' are left out. payin_amount
                // multiplies amount, par_value and rate for each detail line before summing.
                // Grouping includes casher_id, so a sheet whose details name two cashiers yields
                // two rows. selldate is compared to the date range directly, without cutting it to
                // a day, so a time on the end day can fall outside when @endDate is a midnight
                // value.
                var strSql = @"  
                          SELECT t_rm_payin_master.sheet_no,   
                                 t_rm_payin_master.trans_no,   
                                 t_rm_payin_master.branch_no, 
                                 branch_name =(select  branch_name from t_bd_Branch_info where branch_no=t_rm_payin_master.branch_no ) ,
                                 t_rm_payin_master.selldate,   
                                 t_rm_payin_master.oper_date,   
                                 t_rm_payin_master.payin_date,   
                                 t_rm_payin_master.oper_id,  
                                 casher_name =(select oper_name from t_sys_operator where  oper_id= t_rm_payin_detail.casher_id ),
                                 t_rm_payin_detail.casher_id,   
                                 t_rm_payin_master.confirm_man,   
                                 t_rm_payin_master.work_date,   
                                 t_rm_payin_master.posid,
			                        sum(t_rm_payin_detail.amount*t_rm_payin_detail.par_value*t_rm_payin_detail.rate) as payin_amount
                            FROM t_rm_payin_master,t_rm_payin_detail
                           WHERE ( t_rm_payin_master.sheet_no = t_rm_payin_detail.sheet_no ) AND 
                                (t_rm_payin_master.approve_flag = '1') AND 
			                        ( t_rm_payin_master.selldate between @beginDate and @endDate ) AND  
                                 ( t_rm_payin_master.branch_no like @branchNo ) AND  
                                 ( t_rm_payin_detail.casher_id like @operId ) and 
			                        (t_rm_payin_detail.pay_way <>'SAV') 
                        group by t_rm_payin_master.sheet_no,   
                                 t_rm_payin_master.trans_no,   
                                 t_rm_payin_master.branch_no,   
                                 t_rm_payin_master.selldate,   
                                 t_rm_payin_master.oper_date,   
                                 t_rm_payin_master.payin_date,   
                                 t_rm_payin_master.oper_id,   
                                 t_rm_payin_detail.casher_id,   
                                 t_rm_payin_master.confirm_man,   
                                 t_rm_payin_master.work_date,   
                                 t_rm_payin_master.posid   ";

                // GetParam must supply @beginDate, @endDate, @branchNo and @operId.
                SqlParameter[] param = GetParam(model);
                // No OrderStr is set here, so the page uses whatever sort dataModel already
                // carries.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception e)
            {
                // Rethrows any error to the caller.
                throw e;
            }

        }

        /// <summary>
        /// 目的：门店收银汇总表 
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">列表分页控件</param>
        /// <returns></returns>
        public DataTable GetMivotorCDKDaySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Errors are not handled here; the catch only rethrows.
            try
            {
                // Works like the cashier summary but without the cashier key, so amounts for all
                // cashiers of a branch are summed per day and pay way. The join drops the branch
                // and operator tables, so no branch name or operator check applies. @payway
                // filters the raw pay_way in t1 before DJF, ORD and LEV are replaced by coin_no.
                // The grouped pay way therefore need not match the pattern given. The join still
                // matches the first three characters of the flow branch number to the payment-in
                // branch. c_diff is payin_amount minus should_payamt.
                var strSql = @" SELECT branch_no = isnull(t1.branch_no, t2.branch_no ),
			oper_date = isnull(t1.oper_date, t2.oper_date),
            t3.pay_name,
			sale_amount = isnull(t1.sale_amt, 0),
			should_payamt = isnull(t1.should_payamt, 0),
			payin_amount = isnull(t2.pay_amt, 0),
            c_diff=isnull(t2.pay_amt, 0)-isnull(t1.should_payamt, 0) 
    FROM (
			  SELECT payflow.branch_no,
						oper_date = convert(char(10), payflow.oper_date, 121),
						pay_way = (case when pay_way in ('DJF','ORD','LEV') then coin_no else pay_way end),
						sale_amt = sum((case sell_way when 'C' then 0 else ( case when memo in( '订金收取','订金返还','订金','退订金','挂账回款' ) then 0 else pay_amount * coin_rate end ) end)),
						should_payamt = sum((case sell_way when 'C' then 0 else (case when pay_way in('DJF','VIP','SAV','ORD','GZH','CHG','LEP') then 0 else pay_amount * coin_rate end) end))
			    FROM t_rm_payflow payflow 
			   WHERE (convert(char(10),oper_date, 121 ) between @beginDate and @endDate) and 
						( payflow.branch_no like @branchNo) and 
						( payflow.oper_id like @operId) and 
						( payflow.pay_way like @payway) 
			GROUP BY payflow.branch_no,
						convert(char(10), payflow.oper_date, 121),
						(case when pay_way in ('DJF','ORD','LEV') then coin_no else pay_way end)
			) t1 FULL OUTER JOIN
			(
			  SELECT a.branch_no,
						oper_date = convert(char(10), a.selldate, 121),
						b.pay_way,
						pay_amt = sum(b.par_value * b.rate)
			    FROM t_rm_payin_master a, 
						t_rm_payin_detail b 
			   WHERE ( convert(char(10),a.selldate, 121 ) between @beginDate and @endDate) and 
						( a.branch_no like @branchNo) and 
						( b.sheet_no = a.sheet_no ) and
                            (a.approve_flag='1') and 
						( b.casher_id like @operId) and 
						( b.pay_way like @payway) and
						( b.pay_way not in('DJF','VIP','SAV','ORD','GZH','CHG', 'LEP', 'LEV')) 
			GROUP BY a.branch_no,
						convert(char(10), a.selldate, 121),
						b.pay_way 
			) t2 ON left(t1.branch_no,3) = t2.branch_no and t1.oper_date = t2.oper_date and t1.pay_way = t2.pay_way,
			t_bd_payment_info t3
   WHERE ( t3.pay_flag in('0','1') ) and
			( isNull(t1.pay_way, t2.pay_way) = t3.pay_way )   ";

                // Besides the dates, branch and operator, GetParam must supply @payway, which both
                // halves of the join use.
                SqlParameter[] param = GetParam(model);
                // No sort is set, so the order depends on dataModel as passed in.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception e)
            {
                // Rethrows the caught exception unchanged.
                throw e;
            }
        }

        /// <summary>
        /// 每日收银明细表
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">列表分页控件</param>
        /// <returns></returns>
        public DataTable GetMivotorCDKDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The catch only rethrows, as elsewhere in this class.
            try
            {
                // Same day and pay-way comparison as the daily summary, with the cashier added as
                // a key. The flow side groups by oper_id and the payment-in side by casher_id. The
                // join requires the two to be equal, along with the three-character branch match,
                // the day and the pay way. A cashier's sales on a day with no matching payment-in
                // still appear, with payin_amount 0 through ISNULL. A payment-in with no sales
                // appears with sale_amount and should_payamt 0.
                var strSql = @"SELECT branch_no = isnull(t1.branch_no, t2.branch_no ),
                                                    casher_id = ISNULL(t1.casher_id, t2.casher_id),
			                                        oper_date = isnull(t1.oper_date, t2.oper_date),
			                                        pay_name = t3.pay_name,
			                                        sale_amount = isnull(t1.sale_amt, 0),
			                                        should_payamt = isnull(t1.should_payamt, 0),
			                                        payin_amount = isnull(t2.pay_amt, 0),
                                                    c_diff=isnull(t2.pay_amt, 0)-isnull(t1.should_payamt, 0) 
                                            FROM (
			                                          SELECT payflow.branch_no,
                                                             payflow.oper_id as casher_id, 
			                                        oper_date = convert(char(10), payflow.oper_date, 121),
			                                        pay_way = (case when pay_way in ('DJF','ORD','LEV') then coin_no else pay_way end),
			                                        sale_amt = sum((case sell_way when 'C' then 0 else ( case when memo in( '订金收取','订金返还','订金','退订金','挂账回款' ) then 0 else pay_amount * coin_rate end ) end)),
			                                        should_payamt = sum((case sell_way when 'C' then 0 else (case when pay_way in('DJF','VIP','SAV','ORD','GZH','CHG','LEP') then 0 else pay_amount * coin_rate end) end))
			                                            FROM t_rm_payflow payflow 
			                                           WHERE (convert(char(10),oper_date, 121 ) between @beginDate and @endDate) and 
			                                        ( payflow.branch_no like @branchNo) and 
			                                        ( payflow.oper_id like @operId) and 
			                                        ( payflow.pay_way like @payway) 
			                                        GROUP BY payflow.branch_no,
			                                        convert(char(10), payflow.oper_date, 121),
			                                        payflow.oper_id,
			                                        (case when pay_way in ('DJF','ORD','LEV') then coin_no else pay_way end)
			                                        ) t1 FULL OUTER JOIN
			                                        (
			                                          SELECT a.branch_no,
                                                             b.casher_id, 
			                                        oper_date = convert(char(10), a.selldate, 121),
			                                        b.pay_way,
			                                        pay_amt = sum(b.par_value * b.rate)
			                                            FROM t_rm_payin_master a, 
			                                        t_rm_payin_detail b 
			                                           WHERE ( convert(char(10),a.selldate, 121 ) between @beginDate and @endDate) and 
			                                        ( a.branch_no like @branchNo) and 
			                                        ( b.sheet_no = a.sheet_no ) and
                                                                (a.approve_flag='1') and 
			                                        ( b.casher_id like @operId) and 
			                                        ( b.pay_way like @payway) and
			                                        ( b.pay_way not in('DJF','VIP','SAV','ORD','GZH','CHG', 'LEP', 'LEV')) 
			                                        GROUP BY a.branch_no,
			                                        convert(char(10), a.selldate, 121),
			                                        b.pay_way,
                                                                b.casher_id 
			                                        ) t2 ON left(t1.branch_no,3) = t2.branch_no and t1.oper_date = t2.oper_date and t1.pay_way = t2.pay_way and t1.casher_id=t2.casher_id,
			                                        t_bd_payment_info t3
                                           WHERE ( t3.pay_flag in('0','1') ) and
			                                        ( isNull(t1.pay_way, t2.pay_way) = t3.pay_way )";


                // Uses the same parameter set as the daily summary: dates, @branchNo, @operId and
                // @payway.
                SqlParameter[] param = GetParam(model);
                // No OrderStr is set, so the rows come back in the order the helper chooses for
                // dataModel.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception e)
            {
                // Errors are rethrown to the caller.
                throw e;
            }
        }

        /// <summary>
        /// 专用促销查询
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">列表分页控件</param>
        /// <returns></returns>
        public DataTable GetMivotorSpecQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Rethrows on failure without handling.
            try
            {
                // Returns one row per promotion plan. EXISTS only checks that some
                // t_rm_plan_branch row matches @branchNo, so a plan linked to several branches is
                // not repeated. end_date must lie strictly between @beginDate and @endDate, so
                // plans ending exactly on either bound are left out. approve_flag and range_flag
                // are turned into display text, and any unlisted value falls to the ELSE text. The
                // rule description uses TOP 1, so duplicate rule rows give one value. rule_no is
                // filtered by the parameter named @transNo and range_flag by @vipType. Those model
                // values must therefore hold the rule and range patterns.
                var strSql = @" select t_rm_plan_master.plan_no,
                                            t_rm_plan_master.plan_name,
                                            t_rm_plan_master.plan_memo,
                                            t_rm_plan_master.begin_date,
                                            t_rm_plan_master.end_date,
                                            t_rm_plan_master.oper_date,
                                            t_rm_plan_master.oper_man,
                                            dbo.fn_get_oper_name(t_rm_plan_master.oper_man) as oper_name,
                                            t_rm_plan_master.confirm_date,
                                            t_rm_plan_master.confirm_man,
                                            dbo.fn_get_oper_name(t_rm_plan_master.confirm_man) as confirm_name,
                                            t_rm_plan_master.stop_man,
                                            dbo.fn_get_oper_name(t_rm_plan_master.stop_man) as stop_name,
                                            t_rm_plan_master.approve_flag,
                                            (case t_rm_plan_master.approve_flag when '1' then '已审核' when '2' then '已终止' else '未审核' end) as approve_name,
                                            t_rm_plan_master.rule_no,
                                            ( select top 1 rule_describe from t_rm_plan_rule where rule_no = t_rm_plan_master.rule_no) as rule_name,
                                            t_rm_plan_master.range_flag,
                                            (case t_rm_plan_master.range_flag when 'A' then '全场' when 'B' then '品牌' when 'C' then '类别'  else '商品' end)  as range_name,
                                            t_rm_plan_master.oper_branch,
                                            dbo.fn_get_branch_name(t_rm_plan_master.oper_branch) as branch_name
                                   from t_rm_plan_master
                                   where exists (select 1 from t_rm_plan_branch where t_rm_plan_branch.plan_no = t_rm_plan_master.plan_no and t_rm_plan_branch.branch_no like @branchNo) 
                                     and (t_rm_plan_master.plan_no like @FlowNo)
                                     and (t_rm_plan_master.end_date > @beginDate and t_rm_plan_master.end_date < @endDate )
                                     and (t_rm_plan_master.approve_flag like @approveFlag)
                                     and (t_rm_plan_master.rule_no like @transNo )
                                     and (t_rm_plan_master.range_flag like @vipType ) ";

                // GetParam must supply @FlowNo, @approveFlag, @transNo and @vipType besides the
                // date and branch values.
                SqlParameter[] param = GetParam(model);
                // Sorts the page by plan number.
                dataModel.OrderStr = " plan_no asc ";
                // Paging runs over the filtered plans, one row per plan.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception e)
            {
                // Rethrows any error unchanged.
                throw e;
            }
        }

        /// <summary>
        /// 专用促销查询-类别品牌查询
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">列表分页控件</param>
        /// <returns></returns>
        public DataTable GetMivotorSpecClsPp(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Only rethrows, leaving error handling to the caller.
            try
            {
                // The first half returns brand promotions: special_type '5' or 'P', with item_no
                // joined to a brand number and the brand name as code_name. Its item_clsno column
                // is the brand number, kept so the column list lines up with the class half. The
                // date test keeps a promotion that overlaps the range in any way. A promotion
                // running from the 1st to the 31st, queried for the 10th to the 12th, passes only
                // through the third test. One running from the 11th to the 12th passes the first.
                // @ItemClsNo filters item_no, so here it matches brand numbers.
                var strSql = @"  
                                    SELECT DISTINCT t_rm_spec_price.flow_no,   
						 t_rm_spec_price.item_no,   
						 code_name = t_bd_item_brand.item_brandname,
						 (case t_rm_spec_price.special_type when '0' then '特价促销' when '9' then '超额奖励' when '4' then '超量特价'
				when 'A' then '积分换价' when 'D' then '条件组合' when '2' then '类别超量促销' when '6' then '类别折扣'
				when '3' then '赠品' when '8' then '类别品牌超量奖励' when 'E' then '类别品牌超额奖励' when 'F' then '量贩价促销'
				when 'K' then '偶数特价促销' when 'V' then '会员限量特价' end) special_type,    
						 t_rm_spec_price.old_price,   
						 t_rm_spec_price.spe_price,   
						 t_rm_spec_price.discount,   
						 t_rm_spec_price.limited_qty , 
						 t_rm_spec_price.sale_qty,   
						 t_rm_spec_price.sold_qty,   
						 t_rm_spec_price.start_date,   
						 t_rm_spec_price.end_date,   
						 t_rm_spec_price.branch_no,
						 t_bd_branch_info.branch_name,   
						 t_rm_spec_price.begin_time,   
						 t_rm_spec_price.end_time,   
						 t_rm_spec_price.gift_item,   
						 t_rm_spec_price.gift_qty , 
						 t_rm_spec_price.week,
						 sheet_no ,
						 t_rm_spec_price.vip_type,
						 t_rm_spec_price.item_no as item_clsno,
						 t_rm_spec_price.reach_val, 
						 t_rm_spec_price.add_val
    FROM t_rm_spec_price, t_bd_item_brand,t_bd_branch_info
   WHERE 	 ( t_rm_spec_price.item_no = t_bd_item_brand.item_brandno )
				  and ( t_rm_spec_price.branch_no = t_bd_branch_info.branch_no )
				  and ( t_rm_spec_price.special_type in ('5','P'))
				  and ((t_rm_spec_price.start_date between @beginDate and @endDate) or
					    (t_rm_spec_price.end_date between @beginDate and @endDate) or
						 (@beginDate >= t_rm_spec_price.start_date and @endDate <= t_rm_spec_price.end_date))
				  and t_rm_spec_price.branch_no like @branchNo
				  and t_rm_spec_price.item_no like @ItemClsNo";

                // The grant text is added here so it ends the brand half's WHERE clause before
                // UNION ALL. The class-table argument is left empty because this half does not use
                // t_bd_item_cls.
                strSql += GetGrantSQL(null, "", "t_bd_item_brand", model);

                // The second half returns class promotions: special_type '6' or '2', with item_no
                // joined to a class number and the class name as code_name. Both halves must keep
                // the same number and order of columns for UNION ALL. DISTINCT applies to each
                // half separately, and UNION ALL keeps any rows the two halves share. The same
                // @ItemClsNo pattern is applied again, now to class numbers.
                strSql += @"
		 
union all

 SELECT DISTINCT t_rm_spec_price.flow_no,   
					 t_rm_spec_price.item_no,   
					code_name = t_bd_item_cls.item_clsname ,
					(case t_rm_spec_price.special_type when '0' then '特价促销' when '9' then '超额奖励' when '4' then '超量特价'
				when 'A' then '积分换价' when 'D' then '条件组合' when '2' then '类别超量促销' when '6' then '类别折扣'
				when '3' then '赠品' when '8' then '类别品牌超量奖励' when 'E' then '类别品牌超额奖励' when 'F' then '量贩价促销'
				when 'K' then '偶数特价促销' when 'V' then '会员限量特价' end) special_type, 
					t_rm_spec_price.old_price,   
					t_rm_spec_price.spe_price,   
					t_rm_spec_price.discount,   
					t_rm_spec_price.limited_qty , 
					t_rm_spec_price.sale_qty,   
					t_rm_spec_price.sold_qty,   
					t_rm_spec_price.start_date,   
					t_rm_spec_price.end_date,   
					t_rm_spec_price.branch_no,
					t_bd_branch_info.branch_name,   
					t_rm_spec_price.begin_time,   
					t_rm_spec_price.end_time,   
					t_rm_spec_price.gift_item,   
					t_rm_spec_price.gift_qty , 
					t_rm_spec_price.week ,
					sheet_no   ,
					t_rm_spec_price.vip_type,
					t_bd_item_cls.item_clsno,
					t_rm_spec_price.reach_val, 
					t_rm_spec_price.add_val 
    FROM t_rm_spec_price, t_bd_item_cls,t_bd_branch_info
   WHERE    	( t_rm_spec_price.item_no = t_bd_item_cls.item_clsno )
					and ( t_rm_spec_price.branch_no = t_bd_branch_info.branch_no )
					and ( t_rm_spec_price.special_type in ('6','2'))
					and ((t_rm_spec_price.start_date between @beginDate and @endDate) or
						  (t_rm_spec_price.end_date between @beginDate and @endDate) or
						  (@beginDate >= t_rm_spec_price.start_date and @endDate <= t_rm_spec_price.end_date))
					and t_rm_spec_price.branch_no like @branchNo
					and t_rm_spec_price.item_no like @ItemClsNo
			                ";

                // The grant text here ends the class half's WHERE clause. This time the class
                // table is passed and the brand argument is empty, the reverse of the first call.
                strSql += GetGrantSQL(null, "t_bd_item_cls", "", model);

                // Both halves use the same parameter set: dates, @branchNo and @ItemClsNo.
                SqlParameter[] param = GetParam(model);
                // No OrderStr is set, so the order of the combined rows depends on dataModel as
                // passed in.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception e)
            {
                // Rethrows the caught exception to the caller.
                throw e;
            }
        }
    }
}
