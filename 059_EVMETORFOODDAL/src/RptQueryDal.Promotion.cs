/*
 * Reads promotion data for reports: price rules by brand, category and bulk price, promotion rule
 * records, promotion plans, sales lines whose sale price differs from the source price, approved
 * plan history, and three grouped summaries of those sales. Each method builds a SQL text and, in
 * most cases, appends whatever GetGrantSQL returns for the item or category tables the query
 * joins. It then gets SqlParameters from GetParam for the same SheetQueryParamsEntity and hands
 * the SQL and parameters to GCommonDal.GetPagingData, which returns the DataTable. Several methods
 * set dataModel.DefaultOrder before that call, so the paging call sees it. Every named parameter
 * used in a query, such as @branchNo or @beginDate, must be among those GetParam yields; the one
 * exception is @rangeFlag, which one method appends itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        #region 特价促销单查询

        /// <summary>
        /// Combines two result sets with UNION ALL. The first holds brand-level price rules
        /// (special_type '5' or 'P', joined to t_bd_item_brand). The second holds category-level
        /// rules (special_type '6' or '2', joined to t_bd_item_cls). DISTINCT works within each
        /// half only, and UNION ALL keeps any duplicates across the halves. Column names come from
        /// the first SELECT, so both halves must list the same number of columns in the same order.
        /// In the brand half, item_no is repeated as item_clsno to keep that shape.
        /// </summary>
        public DataTable GetMivotorSpecClsPp(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The date clause keeps a rule whose period overlaps the query range in any of
                // three ways: it starts inside the range, it ends inside the range, or it covers
                // the whole range. Example: for a rule from 1 to 31 January and a query from 10 to
                // 20 January, neither the start nor the end falls between 10 and 20, but 10 >= 1
                // and 20 <= 31, so the third test keeps the row.
                string sql = @"  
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
                //品牌
                sql += GetGrantSQL(null, "", "t_bd_item_brand", model);
                // This text is appended after the brand-level GetGrantSQL result, so that result
                // ends up in the first half's WHERE clause. The category half follows, and its own
                // GetGrantSQL call is appended after its WHERE conditions. If the two appends were
                // swapped, each filter would land in the wrong half.
                sql += @"
		 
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
                //类别
                sql += GetGrantSQL(null, "t_bd_item_cls", "", model);
                // GetParam must supply @beginDate, @endDate, @branchNo and @ItemClsNo, since both
                // halves of the union reference them. A LIKE pattern without wildcards behaves as
                // an exact match.
                SqlParameter[] parameters = GetParam(model);
                // No DefaultOrder is set here, so any ordering comes from whatever the dataModel
                // already carries.
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ey)
            {
                throw ey;
            }
        }


        /// <summary>
        /// Lists promotion rule records from t_rm_protion_rule on its own, with no join and no
        /// GetGrantSQL filter. It uses the same three-way date overlap test as the price-rule
        /// queries. give_type becomes a label only for '0' and '1'; any other code comes back as
        /// NULL, because that CASE has no ELSE.
        /// </summary>
        public DataTable GetMivotorSpecDm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // space(100) returns a string of 100 blanks for every row. This gives the result a
                // branch_no_list column of that width without reading any stored value.
                string sql = @"  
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


			                ";
                // The query reads @beginDate, @endDate, @branchNo and @ItemClsNo. Any further
                // parameters GetParam returns are passed along unused by this text.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataTable GetMivotorSpecPm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // c_week turns the week string into seven characters: '*' where a position holds
                // '1' and '-' otherwise. Example: week '1100001' gives '**----*'. A NULL or
                // shorter week yields '-' for each missing position, because the comparison is not
                // true there.
                string sql = @"  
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


			                ";
                //条码
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // The GetGrantSQL text is appended after the last WHERE condition on
                // t_bd_item_info.main_supcust, so it extends this single query's filter.
                SqlParameter[] parameters = GetParam(model);
                // Rows are paged without setting DefaultOrder in this method.
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }



        }
        #endregion

        #region 促销方案查询

        public DataTable GetMivotorProjectQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Master rows without a matching branch row are dropped. A plan linked to several
                // branches appears once.
                string sql = @" select t_rm_plan_master.plan_no,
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
                                     and (t_rm_plan_master.range_flag like @vipType ) ";
                // The query reads @branchNo, @FlowNo, @beginDate, @endDate, @approveFlag, @transNo
                // and @vipType. All of them must come from GetParam.
                SqlParameter[] parameters = GetParam(model);
                // Set before the paging call so that the pages follow plan number order.
                dataModel.DefaultOrder = " plan_no asc ";
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ey)
            {
                throw ey;
            }
        }



        /// <summary>
        /// Lists individual sale lines where source_price differs from sale_price. A line with NULL
        /// in either price fails the &lt;&gt; test and is dropped. source_money is the source price
        /// times the quantity, which lets callers set it beside sale_money. Items, categories and
        /// brands are left joined, but the WHERE conditions on t_bd_item_info columns reject NULLs
        /// under LIKE. As a result, a sale line whose item has no t_bd_item_info row never appears.
        /// </summary>
        public DataTable GetMivotorPromoteQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The last condition admits a line when its plan's range_flag matches @rangeFlag.
                // It also admits a line whose plan code finds no t_rm_plan_master row, but only if
                // @rangeFlag is '%' or 'I'. A sale line with a NULL plan_no fails the earlier
                // plan_no LIKE @flowno test and is excluded either way.
                string sql = @" SELECT t_rm_saleflow.com_no,   
                                    t_rm_saleflow.flow_id,   
                                    t_rm_saleflow.flow_no, 
                                    t_rm_saleflow.branch_no,   
                                    t_bd_branch_info.branch_name,
                                    t_rm_saleflow.item_no,  
                                    t_bd_item_info.item_name, 
                                    t_bd_item_info.item_subno,
                                    t_bd_item_info.item_size,
                                    t_bd_item_info.unit_no,
                                    t_bd_item_info.item_clsno,
                                    t_bd_item_info.item_brand,
                                    t_bd_item_cls.item_clsname,
                                    t_bd_item_brand.item_brandname as brand_name,
                                    t_rm_saleflow.source_price,   
                                    t_rm_saleflow.sale_price,   
                                    t_rm_saleflow.cost_price,   
                                    t_rm_saleflow.sale_qnty,   
                                    t_rm_saleflow.sale_money, 
                                    source_money = t_rm_saleflow.source_price * t_rm_saleflow.sale_qnty,  
                                    (case t_rm_saleflow.sell_way when 'A' then '销售' when 'B' then '退货' else '赠送' end) as sell_way,   
                                    t_rm_saleflow.oper_id,   
                                    t_rm_saleflow.sale_man,   
                                    t_rm_saleflow.oper_date,   
                                    isnull(t_rm_saleflow.shift_no,0) as shift_no,   
                                    t_rm_saleflow.com_flag,            
                                    t_rm_saleflow.pref_amt,   
                                    t_rm_saleflow.in_price,   
                                    t_rm_saleflow.plan_no,
                                    t_rm_plan_master.plan_name,
                                    ( case t_rm_saleflow.spec_flag when 'ps' then '单笔议价' when 'pa' then '整笔议价'when 'ds' then '单笔折扣' when 'da' then '整笔折扣' when 'pv' then '会员价/折扣' else '无' end) as spec_flag,                        
                                    ( case t_rm_plan_master.range_flag when 'A' then '全场' when 'I' then '商品' when 'B' then '品牌' when 'C' then '类别' else '商品' end) as range_flag, 
                                    t_rm_plan_rule.rule_describe
                                    FROM t_rm_saleflow left join t_bd_item_info on (t_rm_saleflow.item_no = t_bd_item_info.item_no)
                                         left join t_bd_branch_info on (t_rm_saleflow.branch_no = t_bd_branch_info.branch_no)
                                         left join t_rm_plan_master on (t_rm_saleflow.plan_no = t_rm_plan_master.plan_no)
                                         left join t_rm_plan_rule on (t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag)
                                         left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
                                         left join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand)
                                    WHERE (t_rm_saleflow.branch_no like @branchNo)  
                                    and (t_rm_saleflow.source_price <> t_rm_saleflow.sale_price)
                                    and (t_rm_saleflow.plan_no like @flowno)
                                    and (t_rm_saleflow.oper_date > @beginDate and t_rm_saleflow.oper_date < @endDate )
                                    and (t_rm_saleflow.item_no like @itemNo )
                                    and (t_bd_item_info.item_clsno like @ItemClsNo )
                                    and (t_bd_item_info.item_brand like @brandNo )
                                    and (t_rm_saleflow.spec_flag like @TransNo)
                                    and ((t_rm_plan_master.range_flag like @rangeFlag ) or  (t_rm_plan_master.plan_no is null and (@rangeFlag ='%' or @rangeFlag='I')))
                                    ";
                // This writes back into the caller's model, so the caller sees '%' in VipType
                // after the call. It runs before the parameter for @rangeFlag is built, which lets
                // an empty choice act as "any range".
                if (model.VipType == "") model.VipType = "%";
                //条码
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // GetParam does not add @rangeFlag, so the array is grown by one slot and the new
                // parameter goes in the last position.
                SqlParameter[] parameters = GetParam(model);
                Array.Resize(ref parameters, parameters.Length + 1);
                // When VipType is null it stays null past the empty-string check, and @rangeFlag
                // is sent as ''. LIKE '' then matches only an empty range_flag. Plan-less lines
                // are also excluded, because '' is neither '%' nor 'I'.
                parameters[parameters.Length - 1] = new SqlParameter("@rangeFlag", model.VipType ?? string.Empty);
                // Sorting is by item number unless the dataModel supplies another order.
                dataModel.DefaultOrder = " item_no asc ";
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ey)
            {
                throw ey;
            }
        }


        /// <summary>
        /// Lists plan detail lines from t_rm_plan_flow whose master plan has approve_flag equal to
        /// 1. Because of that test, lines with no master row are dropped even though the join is a
        /// LEFT JOIN. Dates are returned as text through CONVERT style 23, which gives yyyy-mm-dd.
        /// </summary>
        public DataTable GetMivotorPromoteHistoryQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Of the four date tests, the first two cover a line lying inside the range and a
                // line spanning it; the last two catch a line that starts inside or ends inside
                // the range. Example: a query from 10 to 20 March keeps a line from 5 to 12 March
                // through the fourth test, since 12 lies between 10 and 20. The isnull(...,'')
                // wrappers let lines without an item, category or brand still pass when the
                // pattern is '%'. The rule_no test wraps @TransNo in '%', so it matches any rule
                // code containing that text; if @TransNo is NULL, the whole pattern is NULL and no
                // row passes.
                string sql = @" SELECT  t_rm_plan_flow.plan_no ,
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
                                    and (isnull(t_rm_plan_flow.item_no,'') like @itemNo )
                                    and (isnull(t_bd_item_info.item_clsno,'') like @ItemClsNo )
                                    and (isnull(t_bd_item_info.item_brand,'') like @brandNo )
                                    and (t_rm_plan_flow.rule_no like '%' + @TransNo +'%' )
                                    and (t_rm_plan_master.approve_flag = 1 )
                                    ";
                //条码
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The query reads @beginDate, @endDate, @itemNo, @ItemClsNo, @brandNo and
                // @TransNo.
                SqlParameter[] parameters = GetParam(model);
                // The default order is by plan number.
                dataModel.DefaultOrder = " plan_no asc ";
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ey)
            {
                throw ey;
            }
        }


        /// <summary>
        /// 类别汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Totals quantity, sale money and preferential amount per branch, category and brand,
            // over sale lines whose price was changed. Because item_brand is part of the grouping,
            // one category can appear as several rows, one for each brand sold in it.
            try
            {
                string sql = @" SELECT t_rm_saleflow.branch_no,   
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
                                    and (t_rm_saleflow.spec_flag like @TransNo)  ";
                //条码
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // GROUP BY must come after the GetGrantSQL text. That way, the appended filter
                // becomes part of the WHERE clause rather than following the grouping.
                sql += @" group by t_rm_saleflow.branch_no,   
                                    t_bd_branch_info.branch_name,
                                    t_bd_item_info.item_clsno,
                                    t_bd_item_info.item_brand,
                                    t_bd_item_cls.item_clsname";
                // The query reads @branchNo, @beginDate, @endDate, @ItemClsNo, @flowno and
                // @TransNo.
                SqlParameter[] parameters = GetParam(model);
                // The default order is by category number, which is one of the grouped output
                // columns.
                dataModel.DefaultOrder = " item_clsno asc ";
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ey)
            {
                throw ey;
            }
        }
        /// <summary>
        /// 促销方案汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfPro(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Totals sales per branch and plan. It keeps only lines with a non-empty plan code,
            // and LEN ignores trailing spaces, so a code made only of blanks is dropped too. The
            // range_flag test against @vipType rejects lines whose plan has no master row, since
            // the NULL fails LIKE. The range label CASE has no ELSE, so a range code other than A,
            // I, B or C shows as NULL.
            try
            {
                string sql = @" SELECT t_rm_saleflow.branch_no,   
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
                                    and (t_rm_plan_master.range_flag like @vipType ) ";
                //条码
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The raw range_flag is grouped here, while the SELECT shows its label. Grouping
                // on the raw code keeps each plan's totals in a single row.
                sql += @"  group by t_rm_saleflow.branch_no,   
                                t_rm_saleflow.plan_no,
                                t_rm_plan_master.plan_name,
                                t_rm_plan_master.range_flag,
                                t_bd_branch_info.branch_name  ";
                // The query reads @branchNo, @flowno, @beginDate, @endDate and @vipType.
                SqlParameter[] parameters = GetParam(model);
                // The default order is by plan number.
                dataModel.DefaultOrder = " plan_no asc ";
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ey)
            {
                throw ey;
            }
        }
        /// <summary>
        /// 特殊类别汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfSpe(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Totals sales per branch and per special price method (spec_flag) for lines that
            // carry a non-empty flag. Unlike the other sales summaries, this one does not require
            // the sale price to differ from the source price. The item join is only there for the
            // appended GetGrantSQL filter, since no item column is selected.
            try
            {
                string sql = @"  SELECT t_rm_saleflow.branch_no,          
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
                                    and (t_rm_saleflow.oper_date > @beginDate and t_rm_saleflow.oper_date < @endDate ) ";
                //条码
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The grouping uses the raw spec_flag, while the SELECT returns its label.
                // Example: two unknown codes such as 'xx' and 'yy' would both show the fallback
                // label, yet remain two separate rows.
                sql += " group by t_rm_saleflow.branch_no,t_bd_branch_info.branch_name, t_rm_saleflow.spec_flag ";
                // The query reads @branchNo, @TransNo, @beginDate and @endDate.
                SqlParameter[] parameters = GetParam(model);
                dataModel.DefaultOrder = " spec_flag asc ";
                return GCommonDal.GetPagingData(dataModel, sql, parameters);

            }
            catch (Exception ey)
            {
                // Any failure while building parameters or running the query reaches the caller,
                // and no DataTable is returned.
                throw ey;
            }
        }
        #endregion
    }
}
