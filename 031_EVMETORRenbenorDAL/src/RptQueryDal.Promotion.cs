/*
 * Runs read-only promotion queries: promotion rules, bulk-price special prices, promotion plan
 * headers and their detail rows, and sales-flow totals for promoted sales grouped by class, plan
 * or special-pricing flag. Methods that take SheetQueryParamsEntity and PagingDataModel build a
 * fixed SQL text, sometimes append the GetGrantSQL result, take parameters from GetParam(model)
 * and pass everything to GCommonDal.GetPagingData; several set dataModel.OrderStr first. Methods
 * that take plain strings build their own @plan_no or @rowId parameters and call DBHelper.GetData
 * directly, without paging. The paged queries filter text columns with LIKE, so each supplied
 * value works as a pattern.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Lists promotion rules from t_rm_protion_rule whose date span overlaps the requested
        /// range, filtered by branch and item class. The single-letter special_type and give_type
        /// codes are turned into display labels in SQL, so callers get text rather than codes.
        /// </summary>
        public DataTable GetMivotorSpecDm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The CASE expressions return NULL for any code they do not list, for example a
                // special_type that is not one of the thirteen mapped values. The three OR-ed date
                // tests together match any overlap with inclusive ends. Example: for the range 5
                // to 10, a rule running 1 to 20 fails both BETWEEN tests but passes the third (5
                // >= 1 and 10 <= 20), so it is returned. branch_no_list is a constant column of
                // 100 spaces that this query never fills.
                strSql.Append(@"  
                       SELECT t_rm_protion_rule.flow_no,   
                         t_rm_protion_rule.branch_no,   
                         (case t_rm_protion_rule.special_type when '0' then '特价促销' when '9' then '超额奖励' when '4' then '超量特价'
				                when 'A' then '积分换价' when 'D' then '条件组合' when '2' then '类别超量促销' when '6' then '类别折扣'
				                when '3' then '赠品' when '8' then '类别品牌超量奖励' when 'E' then '类别品牌超额奖励' when 'F' then '量贩价促销'
				                when 'K' then '偶数特价促销' when 'V' then '会员限量特价' end) special_type,    
                         t_rm_protion_rule.sheet_no,   
                         t_rm_protion_rule.pro_des,   
                         t_rm_protion_rule.discount,   
                         t_rm_protion_rule.limit_amt,   
                         t_rm_protion_rule.limit_qty,   
                         (case when t_rm_protion_rule.give_type = '0' then '现金' when t_rm_protion_rule.give_type = '1' then '礼券' end) give_type,   
                         t_rm_protion_rule.start_date,   
                         t_rm_protion_rule.end_date,   
                         t_rm_protion_rule.dec_rate,   
                         t_rm_protion_rule.oper_id,   
                         t_rm_protion_rule.oper_date,   
                         t_rm_protion_rule.approve_id,   
                         t_rm_protion_rule.approve_time,   
                         t_rm_protion_rule.modify_date,   
                         t_rm_protion_rule.com_flag,   
                         t_rm_protion_rule.approve_flag  ,
			                space(100) as branch_no_list,
			                t_rm_protion_rule.item_clsno 
                    FROM t_rm_protion_rule   
	                WHERE ((start_date between @beginDate and @endDate) or 
			                 (end_date between @beginDate and @endDate) or
		                    (@beginDate >= start_date and @endDate <= end_date))and
			                t_rm_protion_rule.branch_no like @branchNo and
			                item_clsno like @ItemClsNo


			                ");
                // Only @beginDate, @endDate, @branchNo and @ItemClsNo are used by this SQL, and
                // those names must match what GetParam returns. Unlike the special-price query
                // below, no GetGrantSQL clause is appended here.
                SqlParameter[] param = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists bulk-price special prices (special_type 'F') joined to item and branch master
        /// data, with the supplier name and a readable weekday mask. Rows are filtered by date
        /// overlap, branch, item, class and main supplier.
        /// </summary>
        public DataTable GetMivotorSpecPm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Because the WHERE clause keeps only special_type 'F', the CASE always yields the
                // bulk-price label. The comma joins are inner joins, so a price row whose item or
                // branch has no master record is dropped. c_week maps each of the first seven
                // characters of week to '*' for '1' and '-' for anything else. Example: week
                // '1100001' becomes '**----*'. sup_name takes the first matching supplier row, so
                // duplicate supplier numbers do not multiply rows.
                strSql.Append(@"  
                         SELECT DISTINCT t_rm_spec_price.flow_no,   
		                            t_rm_spec_price.item_no,   
                                 t_bd_item_info.item_subno,   
                                 t_bd_item_info.item_name,   
                                 t_bd_item_info.unit_no,   
                                 t_bd_item_info.item_size,   
                                 t_bd_item_info.item_clsno, 
                                 t_bd_item_info.main_supcust, 
                                 sup_name=(select top 1 sup_name from t_bd_supcust_info where supcust_no=t_bd_item_info.main_supcust),
                                 t_bd_item_info.item_brand,   
                                 t_bd_item_info.item_brandname,   
                                 t_bd_item_info.display_flag,   
                                 t_bd_item_info.sale_price,   
                                 (case when t_rm_spec_price.special_type = 'F' then '量贩价促销' else t_rm_spec_price.special_type end) special_type,   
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
		                            t_rm_spec_price.vip_type,
		                            reach_val,
		                            add_val, 
		                            sheet_no,
		                            sort_no,
                                 c_week = ((case when substring( week ,1,1)='1' then '*' else '-' end) +  
					                        (case when substring( week ,2,1)='1' then '*' else '-' end) +
					                        (case when substring( week ,3,1)='1' then '*' else '-' end) +
					                        (case when substring( week ,4,1)='1' then '*' else '-' end) +
					                        (case when substring( week ,5,1)='1' then '*' else '-' end) +
					                        (case when substring( week ,6,1)='1' then '*' else '-' end) +
					                        (case when substring( week ,7,1)='1' then '*' else '-' end))
                            FROM t_rm_spec_price,   
                                 t_bd_item_info,
                                 t_bd_branch_info
                           WHERE ( t_rm_spec_price.item_no = t_bd_item_info.item_no ) and  
                                 ( t_rm_spec_price.special_type in ('F'))
                                 and t_rm_spec_price.branch_no = t_bd_branch_info.branch_no
		                             and ((t_rm_spec_price.start_date between @beginDate and @endDate) or
					                            (t_rm_spec_price.end_date between @beginDate and @endDate) or 
					                            (@beginDate >= t_rm_spec_price.start_date and @endDate <= t_rm_spec_price.end_date))
		                             and t_rm_spec_price.branch_no like @branchNo
		                             and t_rm_spec_price.item_no like @itemNo 
		                             and t_bd_item_info.item_clsno like @ItemClsNo
		                             and t_bd_item_info.main_supcust like @supcustNo


			                ");
                // Appended straight after the last AND condition, so its text becomes part of the
                // WHERE filter on t_bd_item_info.
                strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
                SqlParameter[] param = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //促销方案查询
        public DataTable GetMivotorProjectQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // A plan is returned only when at least one t_rm_plan_branch row for it matches
                // @branchNo, so a plan with no branch rows never appears. The oper_date test is
                // exclusive at both ends, unlike the BETWEEN tests above. Some parameters are
                // reused for other columns: @FlowNo filters plan_no, @transNo filters rule_no and
                // @vipType filters range_flag. approve_flag '1' maps to approved, '2' to stopped
                // and everything else to not approved.
                strSql.Append(@" select t_rm_plan_master.plan_no,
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
                                     and (t_rm_plan_master.oper_date > @beginDate and t_rm_plan_master.oper_date < @endDate )
                                     and (t_rm_plan_master.approve_flag like @approveFlag)
                                     and (t_rm_plan_master.rule_no like @transNo )
                                     and (t_rm_plan_master.range_flag like @vipType ) ");
                SqlParameter[] param = GetParam(model);
                // Set before the paging call so pages come newest plan number first.
                dataModel.OrderStr = " plan_no desc ";
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 促销跟踪查询
        /// <summary>
        /// Lists individual plan detail rows from t_rm_plan_flow with their plan's approval state
        /// and the class, brand and item names resolved by left joins. Only rows overlapping the
        /// date range and belonging to plans whose approve_flag is not 0 are kept.
        /// </summary>
        public DataTable GetMivotorPromoteHistoryQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Dates are formatted with style 23 (yyyy-mm-dd), so they come back as strings.
                // The four OR-ed tests each describe one way the row's span can overlap the
                // requested range. The isnull(...,'') wrappers let rows with no item or no
                // matching item record still match a '%' pattern instead of dropping out on NULL.
                // The item filter matches either the item number or the item name. rule_no is
                // matched as a substring because @TransNo is wrapped in '%'. The approve_flag <> 0
                // test in WHERE also removes rows whose plan header is missing, since a NULL
                // comparison is not true.
                strSql.Append(@" SELECT  t_rm_plan_flow.plan_no ,
                                   (case t_rm_plan_master.approve_flag when '1' then '已审核' when '2' then '已终止' else '未审核' end) as approve_flag,
                                   t_rm_plan_flow.plan_name ,
                                   t_rm_plan_flow.plan_desc ,
                        		   t_rm_plan_flow.rule_no,
                                   (CONVERT(varchar(100), t_rm_plan_flow.begin_date, 23)) as begin_date,
                                   (CONVERT(varchar(100), t_rm_plan_flow.end_date, 23)) as end_date,
                                   t_rm_plan_flow.week ,
                                   t_rm_plan_flow.begin_time,
                                   t_rm_plan_flow.end_time,
                                   t_rm_plan_flow.group_no,
                                   t_bd_item_cls.item_clsname ,
                                   t_bd_item_brand.item_brandname ,
                                   t_bd_item_info.item_name ,
                                   t_rm_plan_flow.branch_no,
                                   t_rm_plan_flow.rate ,
                                   t_rm_plan_flow.ex_amt ,
                                   t_rm_plan_flow.amt ,
                                   t_rm_plan_flow.sale_price ,
                                   t_rm_plan_flow.price ,
	                    		   t_rm_plan_flow.limit,
                                   t_rm_plan_flow.id
                                     FROM t_rm_plan_flow
                                         left join t_bd_item_info on (t_rm_plan_flow.item_no = t_bd_item_info.item_no)
                                         left join t_rm_plan_master on (t_rm_plan_flow.plan_no = t_rm_plan_master.plan_no)
                                         left join t_rm_plan_rule on (t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                         left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_rm_plan_flow.item_clsno)
                                         left join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_rm_plan_flow.item_brandno)
                                    WHERE  ((t_rm_plan_flow.begin_date>=@beginDate and t_rm_plan_flow.end_date   <=@endDate  ) or 
			                                (t_rm_plan_flow.begin_date<=@beginDate and t_rm_plan_flow.end_date   >=@endDate  ) or 
			                                (t_rm_plan_flow.begin_date>=@beginDate and t_rm_plan_flow.begin_date <=@endDate  ) or 
			                                (t_rm_plan_flow.end_date>=@beginDate and t_rm_plan_flow.end_date   <=@endDate  )		                                    )
                                    and (isnull(t_rm_plan_flow.item_no,'') like @itemNo or isnull(t_bd_item_info.item_name,'') like @itemNo )
                                    and (isnull(t_bd_item_info.item_clsno,'') like @ItemClsNo )
                                    and (isnull(t_bd_item_info.item_brand,'') like @brandNo )
                                    and (t_rm_plan_flow.rule_no like '%' + @TransNo +'%' )
                                    and t_rm_plan_master.approve_flag <> 0
                                    ");
                SqlParameter[] param = GetParam(model);
                // Orders pages by plan number ascending, so the detail rows of one plan stay
                // together.
                dataModel.OrderStr = " plan_no asc ";
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //促销明细查询
        public DataTable GetPromotePlanDetail(string type, string ruleNo, string rangeFlag, string planNo)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // 'A' applies to the whole store, so only amounts and the row id are selected.
                if (rangeFlag.Equals("A"))
                {
                    // type 'D' is tested before ruleNo, so a 'D' plan always returns rate as
                    // result_value even when ruleNo is 'FI'. Example: rangeFlag 'B', type 'D',
                    // ruleNo 'FI' returns rate, not ex_amt.
                    if (type.Equals("D"))
                    {
                        strSql.Append("select amt as buy_qty_money,rate as result_value,id as keyId ");
                    }
                    else if (ruleNo.Equals("FI"))
                    {
                        // For rule 'FI', ex_amt is returned as add_qty_money rather than
                        // result_value, so callers must read a different column name.
                        strSql.Append("select amt as buy_qty_money,ex_amt as add_qty_money,id as keyId ");
                    }
                    else
                    {
                        strSql.Append("select amt as buy_qty_money,ex_amt as result_value,id as keyId ");
                    }
                    strSql.Append(" from t_rm_plan_flow where plan_no=@plan_no order by id ");
                }
                else if (rangeFlag.Equals("B"))
                {
                    if (type.Equals("D"))
                    {
                        // Brand names come from dbo.fn_get_brand_name for each row, so no join to
                        // the brand table is needed.
                        strSql.Append("select item_brandno,dbo.fn_get_brand_name(item_brandno) as item_brandname,amt as buy_qty_money,rate as result_value,id as keyId ");
                    }
                    else if (ruleNo.Equals("FI"))
                    {
                        strSql.Append("select item_brandno,dbo.fn_get_brand_name(item_brandno) as item_brandname,amt as buy_qty_money,ex_amt as add_qty_money,id as keyId ");
                    }
                    else
                    {
                        strSql.Append("select item_brandno,dbo.fn_get_brand_name(item_brandno) as item_brandname,amt as buy_qty_money,ex_amt as result_value,id as keyId ");
                    }
                    strSql.Append(" from t_rm_plan_flow where plan_no=@plan_no order by id ");
                }
                else if (rangeFlag.Equals("C"))
                {
                    if (type.Equals("D"))
                    {
                        // Class names come from dbo.fn_get_cls_name for each row, in the same way
                        // the brand branch resolves brand names.
                        strSql.Append("select item_clsno,dbo.fn_get_cls_name(item_clsno) as item_clsname,amt as buy_qty_money,rate as result_value,id as keyId ");
                    }
                    else if (ruleNo.Equals("FI"))
                    {
                        strSql.Append("select item_clsno,dbo.fn_get_cls_name(item_clsno) as item_clsname,amt as buy_qty_money,ex_amt as add_qty_money,id as keyId ");
                    }
                    else
                    {
                        strSql.Append("select item_clsno,dbo.fn_get_cls_name(item_clsno) as item_clsname,amt as buy_qty_money,ex_amt as result_value,id as keyId ");
                    }
                    strSql.Append(" from t_rm_plan_flow where plan_no=@plan_no order by id ");
                }
                else if (rangeFlag.Equals("I"))
                {
                    // Item-level plans join t_bd_item_info as B, so the columns are qualified with
                    // A for flow rows and B for item master data.
                    if (type.Equals("D"))
                    {
                        strSql.Append("select A.item_no,B.item_name,B.unit_no,B.item_size,B.price,A.sale_price,A.amt as buy_qty_money,A.rate as result_value,A.id as keyId ");
                    }
                    else if (type.Equals("F"))
                    {
                        if (ruleNo.Equals("FI"))
                        {
                            strSql.Append("select A.item_no,B.item_name,B.unit_no,B.item_size,B.price,A.sale_price,A.amt as buy_qty_money,A.ex_amt as add_qty_money,A.id as keyId ");
                        }
                        else if (ruleNo.Equals("FG"))
                        {
                            // Rule 'FG' takes sale_price from the item master (B) instead of the
                            // plan row and returns no ex_amt column.
                            strSql.Append("select A.item_no,B.item_name,B.unit_no,B.item_size,B.price,B.sale_price,A.amt as buy_qty_money,A.id as keyId ");
                        }
                        else
                        {
                            strSql.Append("select A.item_no,B.item_name,B.unit_no,B.item_size,B.price,A.sale_price,A.amt as buy_qty_money,A.ex_amt as result_value,A.id as keyId ");
                        }
                    }
                    else if (type.Equals("P"))
                    {
                        // Rule 'PG' adds group_no and exposes amt as sale_qty. Other 'P' rules
                        // expose amt as buy_qty with time window and limit columns. In both cases
                        // the plan price is returned as result_value.
                        if (ruleNo.Equals("PG"))
                        {
                            strSql.Append("select A.group_no,A.item_no,B.item_name,B.unit_no,B.item_size,B.price,A.sale_price,A.amt as sale_qty,A.price as result_value,A.id as keyId ");
                        }
                        else
                        {
                            strSql.Append("select A.item_no,B.item_name,B.unit_no,B.item_size,B.price,A.sale_price,A.begin_time,A.end_time,A.amt as buy_qty,A.limit,A.limit_vip,A.price as result_value,A.id as keyId ");
                        }
                    }
                    // The inner join drops flow rows whose item no longer exists in
                    // t_bd_item_info.
                    strSql.Append(" from t_rm_plan_flow A inner join t_bd_item_info B on A.item_no=B.item_no where plan_no=@plan_no order by A.id ");
                }

                // @plan_no is the only parameter every branch above refers to.
                SqlParameter[] param = new SqlParameter[] {
                     new SqlParameter("@plan_no",planNo)                  
                };

                DataTable dt = DBHelper.GetData(strSql.ToString(), param);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //赠品明细查询
        public DataTable GetSendGift(string planNo, int rowId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("pr_get_plan_detail");

                //创建存储过程输入参数
                SqlParameter[] param = new SqlParameter[] {
                     new SqlParameter("@plan_no",planNo),
                     new SqlParameter("@rowId",rowId)
                };
                // The third argument is true here, while GetPlanMaster passes false with a plain
                // SELECT text.
                return DBHelper.GetData(strSql.ToString(), param, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //获取方案主体
        public DataTable GetPlanMaster(string planNo)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select B.plan_no,B.plan_name,B.plan_memo,B.begin_date,B.end_date,B.week,");
                // 'Y' and 'N' map to fixed labels, and '无' is returned as is. Any other code is
                // looked up in t_rm_vip_type, and isnull falls back to the raw code when no type
                // matches. Example: a vip_type of '03' with no matching type_id is returned as
                // '03'.
                strSql.Append("case B.vip_type when 'Y' then '所有会员' when 'N' then '非会员' when '无' then '无' else isnull((select type_name from t_rm_vip_type A where B.vip_type=A.type_id),B.vip_type) end as vip_type,");
                strSql.Append("B.oper_date,dbo.fn_get_oper_name(B.oper_man) as oper_name,");
                strSql.Append("B.confirm_date,dbo.fn_get_oper_name(B.confirm_man) as confirm_name,");
                strSql.Append("B.stop_date,dbo.fn_get_oper_name(B.stop_man) as stop_name,");
                // rule_no and range_flag are returned as raw codes, which are the values
                // GetPromotePlanDetail needs as ruleNo and rangeFlag.
                strSql.Append("B.rule_no,B.range_flag,B.multiple_flag from t_rm_plan_master B where B.plan_no=@plan_no ");
                SqlParameter[] param = new SqlParameter[] {
                     new SqlParameter("@plan_no",planNo)                  
                };

                return DBHelper.GetData(strSql.ToString(), param, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion 促销跟踪查询

        #region 促销执行统计查询

        //按照柜组统计促销金额
        public DataTable GetMivotorPromoteSummaryOfCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Only lines whose source_price differs from sale_price are counted, which limits
                // the totals to sales sold at a changed price. oper_date is compared exclusively
                // at both ends. The left join to t_bd_item_info is effectively an inner join here,
                // because the class LIKE test rejects NULL item_clsno.
                strSql.Append(@" SELECT t_rm_saleflow.branch_no,   
                                    t_bd_branch_info.branch_name,
                                    t_bd_item_info.item_clsno,
                                    t_bd_item_info.item_brand,
                                    t_bd_item_cls.item_clsname,
                                    sum(t_rm_saleflow.sale_qnty) as sale_qnty,   
                                    sum(t_rm_saleflow.sale_money) as sale_money,
                                    sum(t_rm_saleflow.pref_amt) as pref_amt
                                    FROM t_rm_saleflow left join t_bd_item_info on (t_rm_saleflow.item_no = t_bd_item_info.item_no)
                                         left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
                                         left join t_bd_branch_info on (t_rm_saleflow.branch_no = t_bd_branch_info.branch_no)
                                         left join t_rm_plan_master on (t_rm_saleflow.plan_no = t_rm_plan_master.plan_no)
                                    WHERE t_rm_saleflow.branch_no like @branchNo
                                    and (t_rm_saleflow.source_price <> t_rm_saleflow.sale_price)
                                    and (t_rm_saleflow.oper_date > @beginDate and t_rm_saleflow.oper_date < @endDate )
                                    and (t_bd_item_info.item_clsno like @ItemClsNo)
                                    and (t_rm_saleflow.plan_no like @flowno)
                                    and (t_rm_saleflow.spec_flag like @TransNo)  ");
                // Placed after the WHERE conditions and before GROUP BY, so its text filters rows
                // before they are totalled.
                strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
                // item_brand is in the grouping, so one class can yield several rows, one per
                // brand.
                strSql.Append(@" group by t_rm_saleflow.branch_no,   
                                    t_bd_branch_info.branch_name,
                                    t_bd_item_info.item_clsno,
                                    t_bd_item_info.item_brand,
                                    t_bd_item_cls.item_clsname");
                SqlParameter[] param = GetParam(model);
                // Class number order is applied by the paging call, not by the SQL text.
                dataModel.OrderStr = " item_clsno asc ";
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //按照促销方案统计促销金额
        public DataTable GetMivotorPromoteSummaryOfPro(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // len(plan_no) > 0 excludes lines with an empty plan number, and the LIKE test
                // already excludes NULL ones, so only sales tied to a plan are counted. A
                // range_flag outside A, I, B and C gets a NULL label. The range_flag LIKE test
                // against @vipType also removes lines whose plan header is missing.
                strSql.Append(@" SELECT t_rm_saleflow.branch_no,   
                                    t_rm_saleflow.plan_no,
                                    t_rm_plan_master.plan_name,
                                    t_bd_branch_info.branch_name,
                                    (case t_rm_plan_master.range_flag when 'A' then '全场' when 'I' then '商品' when 'B' then '品牌' when 'C' then '类别'   end) as range_flag,
                                    sum(t_rm_saleflow.sale_qnty) as sale_qnty,   
                                    sum(t_rm_saleflow.sale_money) as sale_money,
                                    sum(t_rm_saleflow.pref_amt) as pref_amt
                                    FROM t_rm_saleflow left join t_bd_item_info on (t_rm_saleflow.item_no = t_bd_item_info.item_no)
                                         left join t_bd_branch_info on (t_rm_saleflow.branch_no = t_bd_branch_info.branch_no)
                                         left join t_rm_plan_master on (t_rm_saleflow.plan_no = t_rm_plan_master.plan_no)
                                    WHERE (t_rm_saleflow.branch_no like @branchNo)
                                    and (t_rm_saleflow.source_price <> t_rm_saleflow.sale_price)
                                    and (t_rm_saleflow.plan_no like @flowno and  len(t_rm_saleflow.plan_no) > 0)
                                     and (t_rm_saleflow.oper_date > @beginDate and t_rm_saleflow.oper_date < @endDate )
                                    and (t_rm_plan_master.range_flag like @vipType ) ");
                strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
                // The grouping uses the raw range_flag, so each plan and branch gives one row with
                // the label computed from that code.
                strSql.Append(@"  group by t_rm_saleflow.branch_no,   
                                t_rm_saleflow.plan_no,
                                t_rm_plan_master.plan_name,
                                t_rm_plan_master.range_flag,
                                t_bd_branch_info.branch_name  ");
                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " plan_no asc ";
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //按照特殊促销统计促销金额
        public DataTable GetMivotorPromoteSummaryOfSpe(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // len(spec_flag) > 0 keeps only flagged lines. A flag outside the five mapped
                // codes is labelled '无' yet still grouped under its own raw code, so two unmapped
                // flags produce two rows with the same label. No price-difference test is applied
                // here, unlike the class and plan summaries.
                strSql.Append(@"  SELECT t_rm_saleflow.branch_no,          
                                           t_bd_branch_info.branch_name,
                                          ( case t_rm_saleflow.spec_flag when 'ps' then '单笔议价' when 'pa' then '整笔议价'when 'ds' then '单笔折扣' when 'da' then '整笔折扣' when 'pv' then '会员价/折扣' else '无' end) as spec_flag,                        
                                        sum(t_rm_saleflow.sale_qnty) as sale_qnty,   
                                        sum(t_rm_saleflow.sale_money) as sale_money,
                                        sum(t_rm_saleflow.pref_amt) as pref_amt
                                    FROM t_rm_saleflow left join t_bd_item_info on (t_rm_saleflow.item_no = t_bd_item_info.item_no)
                                         left join t_bd_branch_info on (t_rm_saleflow.branch_no = t_bd_branch_info.branch_no)
                                    WHERE (t_rm_saleflow.branch_no like @branchNo)
                                    and (len(t_rm_saleflow.spec_flag) > 0 ) 
                                    and (t_rm_saleflow.spec_flag like @TransNo)
                                    and (t_rm_saleflow.oper_date > @beginDate and t_rm_saleflow.oper_date < @endDate ) ");
                // The grant clause is appended before GROUP BY, as in the other summaries, so it
                // limits which lines are totalled.
                strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
                // Grouping by branch_name as well as branch_no is needed because branch_name is
                // selected without an aggregate.
                strSql.Append(@" group by t_rm_saleflow.branch_no,t_bd_branch_info.branch_name, t_rm_saleflow.spec_flag ");
                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " spec_flag asc ";
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion 促销执行统计查询

    }
}
