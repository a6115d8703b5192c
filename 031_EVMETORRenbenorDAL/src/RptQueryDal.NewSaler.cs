/*
 * Builds and runs four report queries of salesperson sales over a date range, grouped by branch
 * and salesperson plus item, item and day, brand, or item class. Each method concatenates one SQL
 * text in which subquery a sums daily sales rows from t_da_saleman_daysum and subquery b sums
 * commission rows from t_da_saleman_deduct_flow, then left-joins b onto a and derives a commission
 * rate. A system parameter read at the start of each call decides whether a profit column appears
 * in both the inner and outer SELECT. Filter values come from GetParam(model), and the finished
 * text goes to GCommonDal.GetPagingData with the paging model, which returns the DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 报表查询
    /// </summary>
    public partial class RptQueryDal
    {
        /// <summary>
        /// 促销员的单品销售统计表
        /// </summary>
        public DataTable GetMivotorNewSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The outer SELECT reads the columns of subquery a. deduct_amt falls back to 0
                // when the left join finds no commission row, and deduct_rate is set to 0 when
                // sale_money is 0 so the division cannot fail; for example deduct_amt 12.5 over
                // sale_money 250 gives 0.05. The text stops in the middle of the inner SELECT list
                // so that an optional profit column can still be appended before the FROM clause.
                string strSql = @"  
  SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.item_no,   
         a.item_name,   
         a.sale_qnty,   
         a.sale_money,   
         a.pro_code1,   
         a.pro_code2,   
         deduct_amt = isNull(b.deduct_amt , 0),
         CASE a.sale_money WHEN 0 THEN 0 ELSE isNull(b.deduct_amt , 0)/a.sale_money END AS deduct_rate
         ,a.profit_amt
    FROM (
			  SELECT f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_no,   
						t_bd_item_info.item_name,   
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt),   
						t_bd_item_info.pro_code1,   
						t_bd_item_info.pro_code2  ";
                
                // The profit column must stay consistent in two places: when the parameter is "1"
                // the inner SELECT gains profit_amt, otherwise the outer reference ",a.profit_amt"
                // is cut out, because the outer SELECT would then name a column that subquery a
                // does not have. A parameter that is not set is read with the default "0".
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0")=="1")
                {
                    // Profit is sales money minus the cost of every counted unit, including sent
                    // units that add nothing to sale_money. Example: 2 sold and 1 sent at
                    // cost_price 10 with 50 in money gives 50 - 30 = 20. The leading comma
                    // continues the SELECT list after pro_code2.
                    strSql += ",(sum(pos_amt + pos_ret_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt";
                }
                else
                {
                    // This Replace runs before the FROM text below is appended; only the outer
                    // SELECT holds the exact text ",a.profit_amt", so nothing else in the
                    // statement is removed.
                    strSql = strSql.Replace(",a.profit_amt", "");
                }

                // The saleman set adds a row with id '9999' and a fixed default name, so daysum
                // rows booked under that id still pass the inner join on sale_id. Branch set f
                // depends on the operator: with area_manager '1' it holds the branches whose
                // branch_clsno is one of that operator's group_id values, with area_manager '0' or
                // null it holds every branch, and for an operator matching neither it is empty.
                // Operator '1001' skips the item grant check; any other operator sees only items
                // listed for it in t_sys_oper_data_grant.
                strSql += @"
                        FROM t_da_saleman_daysum,   
						( SELECT sale_id, sale_name FROM t_rm_saleman UNION SELECT '9999', '默认营业员' ) as saleman,   
						( 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE branch_clsno in(select group_id from t_sys_operator where oper_id = @operIdEqaul and area_manager = '1')
							UNION 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE exists(select 1 from t_sys_operator where oper_id = @operIdEqaul and (area_manager = '0' or area_manager is null) )
						) f,   
						t_bd_item_info  
				WHERE ( t_da_saleman_daysum.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_daysum.branch_no like @branchNo ) and  
						( t_da_saleman_daysum.sale_id like @saleman ) and  
						( t_da_saleman_daysum.branch_no = f.branch_no ) and  
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like  @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )  
			GROUP BY f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_no,   
						t_bd_item_info.item_name,   
						t_bd_item_info.pro_code1,   
						t_bd_item_info.pro_code2 
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_da_saleman_deduct_flow.item_no,    
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like  @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_da_saleman_deduct_flow.item_no
			) b  ON b.sale_man = a.sale_id and b.item_no = a.item_no and b.branch_no = a.branch_no
  

			                ";
                // Subquery b repeats the date, branch, salesperson, class, brand, item and grant
                // filters but not branch set f, so its totals only appear where they match an a
                // row on branch, salesperson and item. The statement uses @operIdEqaul,
                // @beginDate, @endDate, @branchNo, @saleman, @ItemClsNo, @brandNo and @itemNo, so
                // the array built from the model has to supply each of these names.
                SqlParameter[] parameters = GetParam(model);
                // The statement has no ORDER BY of its own; paging of the joined result is left to
                // GetPagingData together with the paging model.
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                // A failure in reading the parameter, building the text or running the query
                // reaches the caller as the same exception object.
                throw ex;
            }
        }

        /// <summary>
        /// 促销员的单品销售统计表（按日统计）
        /// </summary>
        public DataTable GetMivotorNewSalerItemCommDaySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Same item report split by calendar day: oper_date is converted with style 120 to
                // a 10-character 'yyyy-mm-dd' text, so rows with different times on one day fall
                // into one group. The optional profit column is appended after this converted
                // oper_date column.
                string strSql = @"  
  SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.item_no,   
         a.item_name,   
         a.sale_qnty,   
         a.sale_money,   
         a.pro_code1,   
         a.pro_code2,   
         deduct_amt = isNull(b.deduct_amt , 0),
         CASE a.sale_money WHEN 0 THEN 0 ELSE isNull(b.deduct_amt , 0)/a.sale_money END AS deduct_rate,
         a.oper_date
         ,a.profit_amt
         
    FROM (
			  SELECT f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_no,   
						t_bd_item_info.item_name,   
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt),   
						t_bd_item_info.pro_code1,   
						t_bd_item_info.pro_code2,
                        convert(varchar(10),oper_date,120) as oper_date ";

                // As in the item report, the profit column is either added to subquery a or its
                // outer reference removed, keeping both SELECT lists in step.
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                {
                    strSql += ",(sum(pos_amt + pos_ret_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt";
                }
                else
                {
                    // Here the exact text ",a.profit_amt" follows a.oper_date on its own line, so
                    // the Replace still matches and leaves a.oper_date and its trailing comma-free
                    // line in place.
                    strSql = strSql.Replace(",a.profit_amt", "");
                }

                // Both a and b group by the same converted day text, and the join adds b.oper_date
                // = a.oper_date, so commission is matched only to sales of the same branch,
                // salesperson, item and day; grouping b by the raw datetime would split one day
                // into several rows and break that match.
                strSql += @"
                        FROM t_da_saleman_daysum,   
						( SELECT sale_id, sale_name FROM t_rm_saleman UNION SELECT '9999', '默认营业员' ) as saleman,   
						( 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE branch_clsno in(select group_id from t_sys_operator where oper_id = @operIdEqaul and area_manager = '1')
							UNION 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE exists(select 1 from t_sys_operator where oper_id = @operIdEqaul and (area_manager = '0' or area_manager is null) )
						) f,   
						t_bd_item_info  
				WHERE ( t_da_saleman_daysum.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_daysum.branch_no like @branchNo ) and  
						( t_da_saleman_daysum.sale_id like @saleman ) and  
						( t_da_saleman_daysum.branch_no = f.branch_no ) and  
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like  @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )  
			GROUP BY f.branch_no,   
						f.branch_name,  
                        convert(varchar(10),oper_date,120),  
						t_bd_item_info.item_no,   
						t_bd_item_info.item_name,     
						saleman.sale_id,   
						saleman.sale_name,
						t_bd_item_info.pro_code1,   
						t_bd_item_info.pro_code2 
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_da_saleman_deduct_flow.item_no,    
						convert(varchar(10),oper_date,120) as oper_date,    
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like  @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						convert(varchar(10),oper_date,120),
                        t_da_saleman_deduct_flow.item_no,
						t_da_saleman_deduct_flow.sale_man   
			) b  ON b.sale_man = a.sale_id and b.item_no = a.item_no and b.branch_no = a.branch_no and b.oper_date = a.oper_date 
  

			                ";
                // The same parameter names as the item report are used, so the same
                // GetParam(model) array serves this statement.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///分品牌统计
        /// </summary>
        public DataTable GetMivotorNewSalerBrandCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Brand report: rows are grouped by branch, salesperson and item_brand, with the
                // brand name taken from t_bd_item_brand. The SELECT list ends after sale_money so
                // the optional profit column follows it directly.
                string strSql = @"  
    SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.item_brand,   
         a.item_brandname,   
         a.sale_qnty,   
         a.sale_money,   
         deduct_amt = isNull(b.deduct_amt , 0),
         CASE a.sale_money WHEN 0 THEN 0 ELSE isNull(b.deduct_amt , 0)/a.sale_money END AS deduct_rate
         ,a.profit_amt
    FROM (
			  SELECT f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_brand,   
						t_bd_item_brand.item_brandname,   
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt)";
                // The profit column is added to subquery a or its outer reference removed, by the
                // same rule as the item report.
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                {
                    strSql += ",(sum(pos_amt + pos_ret_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt";
                }
                else
                {
                    strSql = strSql.Replace(",a.profit_amt", "");
                }
                // Subquery a joins t_bd_item_brand on item_brandno = item_brand as an inner join,
                // so items whose brand code has no row in that table drop out of a. Subquery b
                // groups by t_bd_item_info.item_brand without the brand table, and the outer join
                // matches it on branch, salesperson and brand code.
                strSql += @" 
				 FROM t_da_saleman_daysum,   
						( SELECT sale_id, sale_name FROM t_rm_saleman UNION SELECT '9999', '默认营业员' ) as saleman,   
						( 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE branch_clsno in(select group_id from t_sys_operator where oper_id = @operIdEqaul and area_manager = '1')
							UNION 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE exists(select 1 from t_sys_operator where oper_id = @operIdEqaul and (area_manager = '0' or area_manager is null) )
						) f,   
						t_bd_item_brand,   
						t_bd_item_info  
				WHERE ( t_da_saleman_daysum.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_daysum.branch_no like @branchNo ) and  
						( t_da_saleman_daysum.sale_id like @saleman ) and  
						( t_da_saleman_daysum.branch_no = f.branch_no ) and  
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						 
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_brand.item_brandno = t_bd_item_info.item_brand ) and  
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )
			GROUP BY f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_brand,   
						t_bd_item_brand.item_brandname
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_brand,    
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_brand
			) b  ON b.sale_man = a.sale_id and b.item_brand = a.item_brand and b.branch_no = a.branch_no
  
     
			                ";
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        ///  分柜组统计
        /// </summary>
        public DataTable GetMivotorNewSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Item-class report: built like the brand report but keyed on item_clsno, with the
                // class name taken from t_bd_item_cls; the SELECT list again ends after sale_money
                // for the optional profit column.
                string strSql = @"  
     SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.item_clsno,   
         a.item_clsname,   
         a.sale_qnty,   
         a.sale_money,   
         deduct_amt = isNull(b.deduct_amt , 0),
		CASE a.sale_money WHEN 0 THEN 0 ELSE isNull(b.deduct_amt , 0)/a.sale_money END AS deduct_rate
         ,a.profit_amt
    FROM (
			  SELECT f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_clsno,   
						t_bd_item_cls.item_clsname,   
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt)";
                // The profit column is added to subquery a or its outer reference removed, by the
                // same rule as the item report.
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                {
                    strSql += ",(sum(pos_amt + pos_ret_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt";
                }
                else
                {
                    strSql = strSql.Replace(",a.profit_amt", "");
                }
                // Subquery a joins t_bd_item_cls on item_clsno as an inner join, so items whose
                // class code has no row in that table drop out of a. Subquery b groups by
                // t_bd_item_info.item_clsno alone and is matched to a on branch, salesperson and
                // class code.
                strSql += @" 
				 FROM t_da_saleman_daysum,   
						( SELECT sale_id, sale_name FROM t_rm_saleman UNION SELECT '9999', '默认营业员' ) as saleman,   
						( 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE branch_clsno in(select group_id from t_sys_operator where oper_id = @operIdEqaul and area_manager = '1')
							UNION 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE exists(select 1 from t_sys_operator where oper_id = @operIdEqaul and (area_manager = '0' or area_manager is null) )
						) f,   
						t_bd_item_cls,   
						t_bd_item_info  
				WHERE ( t_da_saleman_daysum.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_daysum.branch_no like @branchNo ) and  
						( t_da_saleman_daysum.sale_id like @saleman ) and  
						( t_da_saleman_daysum.branch_no = f.branch_no ) and  
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno ) and  
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )  
			GROUP BY f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_clsno,   
						t_bd_item_cls.item_clsname
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_clsno,   
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_clsno
			) b  ON b.sale_man = a.sale_id and b.item_clsno = a.item_clsno and b.branch_no = a.branch_no
  
			                ";
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
