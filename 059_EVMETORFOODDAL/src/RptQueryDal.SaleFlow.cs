/*
 * Builds and runs SQL Server queries for point-of-sale reporting. There are two kinds of method.
 * Single-ticket lookups fetch sale lines, payment lines, salespeople or card item details and pass
 * their parameters straight to DBHelper.GetData. Paged report methods build a fixed SQL text whose
 * filters refer to named parameters such as @beginDate, @endDate and @branchNo, and some of them
 * append the output of GetGrantSQL and extra conditions. They then take their parameter list from
 * GetParam(model), set a default order on the paging model and hand everything to
 * GCommonDal.GetPagingData. Because the SQL text and GetParam are written separately, every
 * placeholder used in a query must be among the parameters GetParam returns, or SQL Server rejects
 * the statement as using an undeclared variable.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 获取销售流水
        /// </summary>
        public DataTable GetMivotorSaleFlow(string branchNo, string FlowNo)
        {
            // Left joins keep every sale line of the ticket, even when its item or unit row is
            // missing; the item columns then come back null. unit_spec falls back to 1 when there
            // is no matching unit row or its value is 0, so a multiplier of 1 leaves the quantity
            // unchanged (for example 3 × 1 = 3).
            string selectSql = @"select t_rm_saleflow.*,t_bd_item_info.item_name ,t_bd_item_info.item_subname,t_bd_item_info.item_size,
                                     t_bd_item_info.item_subno, CASE WHEN ISNULL(unit_spec, 0) = 0 THEN 1 ELSE unit_spec END AS unit_spec
                                from t_rm_saleflow left outer join t_bd_item_info on t_rm_saleflow.item_no = t_bd_item_info.item_no
                                        left join t_bd_item_much_unit on t_rm_saleflow.item_no = t_bd_item_much_unit.item_no AND t_rm_saleflow.unit_no2 = t_bd_item_much_unit.unit_no
                              where  t_rm_saleflow.flow_no = @FlowNo and t_rm_saleflow.branch_no =@branchNo ";
            // Both values are bound as parameters rather than concatenated, so a flow or branch
            // number containing quotes cannot alter the SQL.
            return DBHelper.GetData(selectSql, new SqlParameter[] { new SqlParameter("@FlowNo", FlowNo), new SqlParameter("@branchNo", branchNo) });
        }
        /// <summary>
        /// 获取付款流水
        /// </summary>
        public DataTable GetMivotorPayFlow(string branchNo, string FlowNo)
        {
            // pay_way and sale_man are replaced by display names through scalar subqueries.
            // pay_way becomes null when no payment type with flag '0' matches. sale_man falls back
            // to '默认营业员' when no salesperson with that id exists in the same branch. Each subquery
            // may yield at most one row, because SQL Server raises an error when a scalar subquery
            // returns more.
            string selectSql = @"select flow_id,flow_no,sale_amount,branch_no,sell_way,card_no,card_id,vip_no,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,
                                     pay_way = (select pay_name from t_bd_payment_info where pay_flag ='0' and pay_way =t_rm_payflow.pay_way),
                                     sale_man = isnull((select sale_name From t_rm_saleman where sale_id = t_rm_payflow.sale_man and branch_no=t_rm_payflow.branch_no),'默认营业员'),   
                                     cashier_no,memo,voucher_no,shift_no,com_flag ,remark
                              from t_rm_payflow  where  flow_no = @FlowNo and branch_no =@branchNo ";
            // Returns the payment rows of one ticket in one branch, and an empty table when the
            // flow number is unknown.
            return DBHelper.GetData(selectSql, new SqlParameter[] { new SqlParameter("@FlowNo", FlowNo), new SqlParameter("@branchNo", branchNo) });
        }

        /// <summary>
        /// 获取销售小票中的营业员
        /// </summary>
        public DataTable GetSaleManInfo(string saleMan,string branchNo)
        {
            // Both the salesperson id and the branch must match, so the same id registered under
            // another branch is not returned.
            string selectSql = @" select * from t_rm_saleman where sale_id = @sale_id and branch_no =@branch_no";
            return DBHelper.GetData(selectSql, new SqlParameter[]{
                new SqlParameter("@sale_id",saleMan),
                new SqlParameter("@branch_no",branchNo)
            });
        }

        /// <summary>
        /// 获取项目明细
        /// </summary>
        /// <param name="cardId">ID</param>
        public DataTable GetVipProjectDetail(string cardId)
        {
            // The builder holds a single appended statement and is converted to a string once,
            // when the query runs.
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            // The item_no '0000' has no lookup in the item table here; it gets the fixed label
            // '储值卡', and every other item shows its item_info name (null when the item row is
            // missing).
            sql.Append(@"  SELECT t_rm_tend_vip_info.card_id,   
			t_rm_tend_vip_info.card_no,  
         t_rm_tend_vip_info.item_no,   
         t_rm_tend_vip_info.limit_qty,   
         t_rm_tend_vip_info.real_qty,   
         t_rm_tend_vip_info.sale_price,   
         t_rm_tend_vip_info.limit_amt,   
         t_rm_tend_vip_info.comments, 
		   t_rm_tend_vip_info.real_operdate,   
         (case t_rm_tend_vip_info.item_no when '0000' then '储值卡' else t_bd_item_info.item_name end) as item_name
    FROM t_rm_tend_vip_info left outer join  
         t_bd_item_info on ( t_rm_tend_vip_info.item_no = t_bd_item_info.item_no )  
   WHERE  
         ( ( t_rm_tend_vip_info.card_id = @cardId ) )     ");
            // A SqlParameter whose value is null is treated by SqlClient as not supplied, which
            // makes the command fail, so a null cardId is sent as an empty string. That empty
            // string only matches rows whose card_id is itself empty.
            return DBHelper.GetData(sql.ToString(), new SqlParameter[] { new SqlParameter("@cardId", (object)cardId ?? string.Empty) });
        }


        #region//销售流水账查询功能
        /// <summary>
        /// Returns one page of sale lines, with item, branch, brand, class, supplier, operator,
        /// salesperson and member details, filtered by the criteria in model and paged by
        /// dataModel.
        /// </summary>
        public DataTable GetMivotorSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Sale lines whose payment memo is '外送退单' always count as negative: 12 and −12
                // both become −12. discount_money is the original value minus that adjusted
                // amount; for example, qty 2 × source_price 10 = 20, and with sale_money 18 the
                // discount is 2. sale_rate is sale_price / source_price (8 / 10 = 0.8) and is 0
                // when either price is 0, which avoids division by zero. The salesperson lookup
                // returns '9999' unchanged. Otherwise it matches the exact branch when trade_type
                // is not 5, the first three characters of the branch number when it is 5, or the
                // branch 'ALL'.
                string sql = @"  SELECT t_rm_saleflow.branch_no,        
                        t_bd_branch_info.branch_name, 
                        t_rm_saleflow.flow_no,
                        t_rm_saleflow.oper_date,   
                        t_bd_item_info.item_brand,  
                        brand_name=( select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand) , 
                        t_rm_saleflow.item_no,          
                        t_bd_item_info.item_name,    
                        t_bd_item_info.item_subno,    
                        t_bd_item_info.item_size,         
                        t_bd_item_info.unit_no,
                        (case t_rm_saleflow.sell_way when 'A' then '销售' when 'B' then '退货' else '赠送' end ) sell_way,      
                        (t_rm_saleflow.sale_qnty ) sale_qnty,
                        t_rm_saleflow.sale_price, 
                        (case when t_rm_payflow.memo = '外送退单' then abs(t_rm_saleflow.sale_money) * -1 else t_rm_saleflow.sale_money end) sale_money,  
                        t_rm_saleflow.source_price,       
                        (t_rm_saleflow.sale_qnty * t_rm_saleflow.source_price) origin_money,  
                        (t_rm_saleflow.sale_qnty * t_rm_saleflow.source_price) - (case when t_rm_payflow.memo = '外送退单' then abs(t_rm_saleflow.sale_money) * -1 else t_rm_saleflow.sale_money end) as discount_money,
                        ( case when t_rm_saleflow.sale_price = 0 or t_rm_saleflow.source_price = 0 then 0 else t_rm_saleflow.sale_price/t_rm_saleflow.source_price end) sale_rate,
                        t_rm_saleflow.oper_id,       
                        oper_name=(select top 1 oper_name FROM t_sys_operator WHERE oper_id=t_rm_saleflow.oper_id),  
                        t_rm_saleflow.sale_man,           
                        sale_name=(case t_rm_saleflow.sale_man when '9999' then '9999' else (select top 1 sale_name from t_rm_saleman where ((branch_no=t_rm_saleflow.branch_no and t_bd_branch_info.trade_type <> 5) or (branch_no = left(t_rm_saleflow.branch_no,3) and t_bd_branch_info.trade_type = 5) or (branch_no = 'ALL'))  and sale_id=t_rm_saleflow.sale_man) end ),      
                        t_bd_item_info.item_clsno,    
                        item_clsname = (select top 1 item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno),    
                        t_bd_item_info.main_supcust,  
                        " + (GPAR2.IsReplaceSupcustName ? "'***' as sup_name," : "t_bd_supcust_info.sup_name,") + @"
                        card_no = t_rm_payflow.vip_no,        
                        card_id = t_rm_saleflow.card_id,    
                        vip_name=(select top 1 vip_name from t_rm_vip_info where card_id=t_rm_saleflow.card_id),  
                        ( case t_rm_saleflow.spec_flag when 'ps' then '单笔议价' when 'pa' then '整笔议价'when 'ds' then '单笔折扣' when 'da' then '整笔折扣' when 'pv' then '会员价/折扣' else '无' end) as spec_flag,
                        t_rm_saleflow.plan_no,
                        t_rm_saleflow.serials_no,
                        t_rm_saleflow.memo
                        FROM t_rm_saleflow left join t_bd_item_info on ( t_rm_saleflow.item_no = t_bd_item_info.item_no )       
                        left join t_rm_payflow on ( t_rm_payflow.branch_no = t_rm_saleflow.branch_no and t_rm_saleflow.flow_no = t_rm_payflow.flow_no and t_rm_payflow.oper_id = t_rm_saleflow.oper_id ) 
                        left join t_bd_branch_info on (t_rm_saleflow.branch_no = t_bd_branch_info.branch_no)  
                        left join t_bd_supcust_info on (t_bd_supcust_info.supcust_no = t_bd_item_info.main_supcust and t_bd_supcust_info.supcust_flag = 'S')
                        WHERE t_rm_payflow.flow_id = 1  
                        and t_rm_saleflow.oper_date between @beginDate and @endDate
                        and t_rm_saleflow.oper_id like @operId
                        and isnull(t_rm_saleflow.sale_man,'') like @saleman 
                        and (t_rm_saleflow.item_no like @itemNo) 
                        and t_rm_saleflow.flow_no like @posno 
                        and isnull(t_rm_payflow.card_no,'') like @cardid
                        and t_rm_saleflow.sell_way like @transNo 
                        and isnull(vip_no,'') like @vipNo
                        and t_rm_saleflow.flow_no like @flowno
                        and isnull(t_bd_item_info.item_brand,'')  like @brandNo
                        and isnull(t_bd_item_info.item_clsno,'')  like @ItemClsNo
                        and isnull(t_bd_item_info.main_supcust,'')  like @supcustNo
                        and isnull(t_rm_saleflow.branch_no,'') like @branchNo 
                        and isnull(t_bd_item_info.item_subno,'')  like @item_subno
                        and ((t_rm_saleflow.sell_way = 'A' and t_rm_payflow.memo = '外送零钱') or (t_rm_saleflow.sell_way = 'B' and t_rm_payflow.memo='外送退单') or (isnull(t_rm_payflow.memo,'') != '外送退单' and isnull(t_rm_payflow.memo,'') != '外送零钱'))
			                ";

                // The text returned by GetGrantSQL is appended directly after the last WHERE
                // condition, so it must be either empty or begin with its own connective.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // When the fresh flag is set, only items whose fresh_sque is '1' are listed.
                if (model.IsFresh)
                {
                    sql += " AND t_bd_item_info.fresh_sque = '1'";
                }

                // This list must supply every @ placeholder in the text above, including the LIKE
                // patterns, or the statement fails.
                SqlParameter[] paramList = GetParam(model);

                // Both default order columns appear in the select list, which lets the paging call
                // sort by them.
                dataModel.DefaultOrder = " branch_no asc,oper_date asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);
                
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query propagates to the caller as an
                // exception, so no partial table is returned.
                throw ex;
            }
        }
        #endregion
        #region//付款流水账查询

        /// <summary>
        /// Returns one page of payment lines, filtered through the sale lines of the same ticket,
        /// branch and operator.
        /// </summary>
        public DataTable GetMivotorPayFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Inner joins to the sale flow and item tables leave out payments whose ticket has
                // no sale line or whose items are missing from item_info. Since one payment joins
                // to every sale line of its ticket, DISTINCT collapses those repeats; flow_id
                // stays in the select list so that separate payment rows are not merged.
                // RMB_amount is pay_amount × coin_rate; for example, 100 × 0.9 = 90. A payment is
                // listed when any of its sale lines passes the item, salesperson and sell-way
                // filters.
                String sql = @"  
                SELECT distinct t_rm_payflow.branch_no,t_rm_payflow.flow_id,        
                   t_bd_branch_info.branch_name,
                t_rm_payflow.flow_no,
                    t_rm_payflow.oper_date,     
                         (case t_rm_payflow.sell_way when 'A' then '销售' when 'B' then '退货' else '赠送' end ) sell_way,    
	                t_rm_payflow.sale_amount as sale_amount,        
                      (select pay_name from t_bd_payment_info where t_bd_payment_info.pay_way = t_rm_payflow.pay_way and ( t_bd_payment_info.pay_flag = '0' or t_bd_payment_info.pay_flag = '1')) pay_way,  
                t_rm_payflow.coin_rate,          
                      t_rm_payflow.pay_amount as pay_amount,
                t_rm_payflow.pay_amount * t_rm_payflow.coin_rate as RMB_amount,  
                t_rm_payflow.card_no, 
                 t_rm_payflow.vip_no,
                   t_rm_payflow.card_id,           
                 vip_name=(select top 1 vip_name FROM t_rm_vip_info WHERE card_id=t_rm_payflow.card_id),  
                t_rm_payflow.oper_id,     
                         oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_rm_payflow.oper_id),                    
                          t_rm_payflow.sale_man,   
                 sale_name=(case t_rm_payflow.sale_man when '9999' then '9999' else (select top 1 sale_name from t_rm_saleman where ((branch_no=t_rm_payflow.branch_no and t_bd_branch_info.trade_type <> 5) or (branch_no = left(t_rm_payflow.branch_no,3) and t_bd_branch_info.trade_type = 5) or (branch_no = 'ALL') or (len(branch_no)=3 and branch_no = left(t_rm_payflow.branch_no,3)))  and sale_id=t_rm_payflow.sale_man) end),               
                      t_rm_payflow.memo, 
                      t_rm_payflow.remark,          
                     t_rm_payflow.voucher_no   
                     FROM t_rm_saleflow,        
                      t_bd_item_info,        
                      t_rm_payflow,         
                  t_bd_branch_info    
                   WHERE (( t_rm_saleflow.item_no = t_bd_item_info.item_no ) 
                and            ( t_rm_payflow.branch_no = t_bd_branch_info.branch_no ) 
                and           ( t_rm_saleflow.flow_no = t_rm_payflow.flow_no ) 
                 and           ( t_rm_payflow.branch_no = t_rm_saleflow.branch_no ) 
                and           ( t_rm_payflow.oper_id = t_rm_saleflow.oper_id ))
                 and t_rm_payflow.oper_date between @beginDate and @endDate
                 and t_rm_saleflow.oper_id like @operId
                and isnull(t_rm_saleflow.sale_man,'')  like @saleman 
                and (t_rm_saleflow.item_no  like @itemNo) 
                and t_rm_saleflow.flow_no like @posno 
                and isnull(t_rm_payflow.card_no,'') like @cardid
                and t_rm_saleflow.sell_way like @transNo 
                and isnull(vip_no, '') like @vipNo
                and t_rm_saleflow.flow_no like @flowno
                and t_rm_payflow.pay_way like @payway
                and t_rm_saleflow.branch_no like @branchNo
                			
			                ";
                // The grant condition is applied to t_bd_item_info, which is joined here only
                // through the sale lines.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Only some of the returned parameters are referenced in this text; the date,
                // branch, operator and pay-way patterns are among them.
                SqlParameter[] paramList = GetParam(model);

                // The paging call orders by branch and then by payment date unless dataModel
                // specifies otherwise.
                dataModel.DefaultOrder = " branch_no asc,oper_date asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region//退单单据查询

        /// <summary>
        /// Returns one page of payment rows with shift_no '1' and a payment type whose flag is '0',
        /// with the linked customer taken from t_rm_salespe_info.
        /// </summary>
        public DataTable GetMivotorOrderBack(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // sell_way 'D' gets its own label here, unlike the other queries in this class.
                // When the memo is '挂账回款', the customer is found through the record whose pay_no
                // equals this flow number; otherwise through the record with the same flow_no.
                // When several records match, top 1 keeps just one. Only @beginDate, @endDate and
                // @branchNo are used as filters.
                string sql = @"  
                  SELECT t_rm_payflow.flow_no,   
         t_rm_payflow.sale_amount,   
         t_rm_payflow.branch_no,
         t_bd_branch_info.branch_name,   
         t_rm_payflow.pay_way,   
         (case t_rm_payflow.sell_way when 'A' then '销售' when 'B' then '退货' when 'D' then '找零' else '赠送'  end ) sell_way,     
         t_rm_payflow.pay_amount,   
         t_rm_payflow.oper_date,   
         t_rm_payflow.oper_id, 
		oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_rm_payflow.oper_id),                      
         t_bd_payment_info.pay_name ,
   		t_rm_payflow.memo,
         temp_cust_no=(case t_rm_payflow.memo 
							  when '挂账回款' then
                       (select top 1 rtrim(temp_cust_no) from t_rm_salespe_info where pay_no=t_rm_payflow.flow_no)
         			  else (select top 1 rtrim(temp_cust_no) from t_rm_salespe_info where flow_no=t_rm_payflow.flow_no)        
         end ),
         temp_cust_name=(case t_rm_payflow.memo 
							  when '挂账回款' then
                       (select top 1 cust_name from t_rm_salespe_info where pay_no=t_rm_payflow.flow_no)
         			  else (select top 1 cust_name from t_rm_salespe_info where flow_no=t_rm_payflow.flow_no)       
         end )
    FROM t_rm_payflow,           
         t_bd_payment_info,
         t_bd_branch_info  
   WHERE ( t_rm_payflow.pay_way = t_bd_payment_info.pay_way ) and
         ( t_rm_payflow.branch_no = t_bd_branch_info.branch_no ) and 
			( t_bd_payment_info.pay_flag = '0' ) AND
         ( t_rm_payflow.shift_no = '1' ) AND  
         ( t_rm_payflow.oper_date between @beginDate and @endDate ) and
         ( t_rm_payflow.branch_no like @branchNo )
                			
			                ";

                // The query reads nothing from model beyond what GetParam turns into parameters,
                // and adds no grant condition.
                SqlParameter[] paramList = GetParam(model);

                dataModel.DefaultOrder = " branch_no asc,oper_date asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region//单据查询
        /// <summary>
        /// Returns one page of t_rm_salespe_info records that have a non-null pay_way, with branch
        /// names and payment totals.
        /// </summary>
        public DataTable GetMivotorOrderQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // pay_name is set only for 'GZ', 'DJ' and 'RDJ' and is null for any other code.
                // For 'GZ' records sale_amt sums only the payments of that flow with pay_way
                // 'GZH'; for the others it sums every payment of the flow. The total is null when
                // the flow has no payment rows. pay_flag values other than '1', '0' and '3' come
                // back null.
                string sql = @"  
                    SELECT t_rm_salespe_info.flow_no,   
         t_rm_salespe_info.branch_no,
         t_bd_branch_info.branch_name,   
         t_rm_salespe_info.pay_way, 
         pay_name = (case pay_way when 'GZ' then '挂账回款' when 'DJ' then '收取订金' when 'RDJ' then '返还订金' end),  
         t_rm_salespe_info.cust_name,   
         t_rm_salespe_info.cust_man,   
         t_rm_salespe_info.cust_addr,   
         t_rm_salespe_info.cust_tel,   
         t_rm_salespe_info.cust_other1,   
         t_rm_salespe_info.cust_other2,   
         t_rm_salespe_info.oper_id,   
         t_rm_salespe_info.oper_date,   
         (case pay_way when 'GZ' then (select sum(isnull(pay_amount,0)) from t_rm_payflow where flow_no = t_rm_salespe_info.flow_no and pay_way = 'GZH') else (select sum(isnull(pay_amount,0)) from t_rm_payflow where flow_no = t_rm_salespe_info.flow_no) end) as sale_amt,   
         (case t_rm_salespe_info.pay_flag when '1' then '已结' when '0' then '未结' when '3' then '部分结算' end) as pay_flag,   
         t_rm_salespe_info.pay_no,   
         t_rm_salespe_info.pay_amt,   
         t_rm_salespe_info.pay_oper,   
         t_rm_salespe_info.pay_date,   
         t_rm_salespe_info.com_flag,
			t_rm_salespe_info.temp_cust_no  
    FROM t_rm_salespe_info,t_bd_branch_info  
   WHERE ( t_rm_salespe_info.pay_way is not null) AND
			( t_rm_salespe_info.branch_no LIKE @branchNo ) AND
         ( t_rm_salespe_info.branch_no = t_bd_branch_info.branch_no ) and  
         ( t_rm_salespe_info.oper_date between @beginDate and @endDate )
                			
			                ";

                // Only the branch and date parameters are referenced by this text.
                SqlParameter[] paramList = GetParam(model);

                dataModel.DefaultOrder = " branch_no asc,oper_date asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region//临时单据查询
        /// <summary>
        /// Returns one page of t_rm_salespe_info records whose pay_way is null, empty or only
        /// spaces, together with the total of their sale lines.
        /// </summary>
        public DataTable GetMivotorTempSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // A pay_way made only of spaces is not null yet trims to '', so such a record
                // appears both here and in GetMivotorOrderQuery. sale_amt sums sale_money over
                // sale lines matched on flow number alone, and is null when there are none.
                string sql = @"  
                      SELECT t_rm_salespe_info.flow_no,   
         t_rm_salespe_info.branch_no,
         t_bd_branch_info.branch_name,   
         t_rm_salespe_info.pay_way,   
         t_rm_salespe_info.cust_name,   
         t_rm_salespe_info.cust_man,   
         t_rm_salespe_info.cust_addr,   
         t_rm_salespe_info.cust_tel,   
         t_rm_salespe_info.cust_other1,   
         t_rm_salespe_info.cust_other2,   
         t_rm_salespe_info.oper_id,   
         t_rm_salespe_info.oper_date,   
         sale_amt = (select sum(sale_money) from t_rm_saleflow where t_rm_saleflow.flow_No = t_rm_salespe_info.flow_No),   
         t_rm_salespe_info.pay_flag,   
         t_rm_salespe_info.pay_no,   
         t_rm_salespe_info.pay_amt,   
         t_rm_salespe_info.pay_oper,   
         t_rm_salespe_info.pay_date,   
         t_rm_salespe_info.com_flag  
    FROM t_rm_salespe_info,t_bd_branch_info  
   WHERE ( ltrim(rtrim(isnull(t_rm_salespe_info.pay_way,'')))='') AND
			( t_rm_salespe_info.branch_no LIKE @branchNo ) AND
         ( t_rm_salespe_info.branch_no = t_bd_branch_info.branch_no ) and  
         ( t_rm_salespe_info.oper_date between @beginDate and @endDate )    

                			
			                ";

                // As in the other report methods, the branch and date placeholders must come from
                // this list.
                SqlParameter[] paramList = GetParam(model);

                dataModel.DefaultOrder = " branch_no asc,oper_date asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region//非兑奖流水
        /// <summary>
        /// Returns one page of payment rows whose pay_way is 'MOY' or belongs to a payment type
        /// with flag '1'.
        /// </summary>
        public DataTable GetMivotorNonExchange(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // sale_type is '现金收支' for 'MOY'; for every other row it is the name of its
                // flag-'1' payment type, which by the WHERE clause always exists. The OR is
                // wrapped in its own parentheses so that the branch join and the date and branch
                // filters apply to both alternatives.
                string sql = @"  
                        SELECT t_rm_payflow.flow_no,   
                         t_rm_payflow.sale_amount,   
                         t_rm_payflow.branch_no, 
		                 t_bd_branch_info.branch_name,  
                         t_rm_payflow.pay_way,   
                         t_rm_payflow.sell_way,   
                         t_rm_payflow.pay_amount,   
                         t_rm_payflow.oper_date,   
                         t_rm_payflow.oper_id,
		                 oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_rm_payflow.oper_id),
			                sale_type = (case  pay_way when 'MOY' then '现金收支' else (select pay_name from t_bd_payment_info where pay_flag = '1' and pay_way = t_rm_payflow.pay_way ) end ),
                         t_rm_payflow.memo
                   FROM t_rm_payflow ,t_bd_branch_info
                   WHERE (( t_rm_payflow.pay_way in ( select pay_way from t_bd_payment_info where pay_flag = '1' )) OR  
                         ( t_rm_payflow.pay_way = 'MOY' )) and
			                (t_rm_payflow.branch_no = t_bd_branch_info.branch_no) and
			                ( t_rm_payflow.oper_date between @beginDate and @endDate ) and
			                ( t_rm_payflow.branch_no like @branchNo)      

                			
			                ";

                // Only @beginDate, @endDate and @branchNo are referenced here.
                SqlParameter[] paramList = GetParam(model);

                dataModel.DefaultOrder = " branch_no asc,oper_date asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region//订货商品明细查询

        /// <summary>
        /// Returns one page of order lines joined to their item and branch, filtered by branch,
        /// date, operator and brand, plus the grant condition.
        /// </summary>
        public DataTable GetMivotorOrderGoodsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Style 121 in a char(10) keeps only the yyyy-mm-dd part, so oper_date and
                // out_date are returned as date text without a time. other1 is labelled for '0',
                // '1' and '2' and is null otherwise. The inner joins drop order lines whose item
                // or branch is unknown.
                string sql = @"  
                        SELECT   t_rm_order_saleflow.flow_no,   
                         t_rm_order_saleflow.branch_no, 
		                 t_bd_branch_info.branch_name,
                         t_rm_order_saleflow.item_no,
                         t_bd_item_info.item_name,          
                         t_rm_order_saleflow.sale_price,   
                         t_rm_order_saleflow.sale_qnty,   
                         t_rm_order_saleflow.sale_money,
                         t_rm_order_saleflow.oper_id,   
                         convert(char(10), t_rm_order_saleflow.oper_date,121) as oper_date, 
                         t_rm_order_saleflow.cust_no,   
                         t_rm_order_saleflow.cust_name,   
                         t_rm_order_saleflow.cust_addr,   
                         t_rm_order_saleflow.cust_tel,   
                         t_rm_order_saleflow.order_amt,   
                         convert(char(10), t_rm_order_saleflow.out_date,121) as out_date,  
                         t_rm_order_saleflow.memo,   
                         (case t_rm_order_saleflow.other1 when '0' then '未结' when '1' then '已结' when '2' then '退订' end) other1,   
                         t_rm_order_saleflow.other2  ,
			                t_bd_Item_info.item_clsno
                    FROM t_rm_order_saleflow ,t_bd_item_info,t_bd_branch_info  
                  where  t_rm_order_saleflow.item_no = t_bd_item_info.item_no and
			                t_rm_order_saleflow.branch_no = t_bd_branch_info.branch_no and
			                t_rm_order_saleflow.branch_no like @branchNo and
        	                t_rm_order_saleflow.oper_date between @beginDate  and @endDate  and
                         t_rm_order_saleflow.oper_id like @operId and
                         isnull(t_bd_item_info.item_brand,'') like @brandNo   

                			
			                ";

                // The grant condition applies to t_bd_item_info, which this query joins by item
                // number.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                SqlParameter[] paramList = GetParam(model);

                dataModel.DefaultOrder = " branch_no asc,oper_date asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region//收银员收款查询

        /// <summary>
        /// Returns one page of payment totals per branch, operator, sell way, payment type, payment
        /// flag and rate.
        /// </summary>
        public DataTable GetMivotorOperPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The inner query sums pay_amount per branch, operator, payment type, flag, rate,
                // sell_way and memo. Listed memos replace sell_way with a label, and unlisted
                // memos keep the code. The outer query regroups without memo, so groups that end
                // up with the same label are added together. amt_exchange is rate × real_amt, with
                // gifts ('C') counted as 0; for example, 50 at rate 1 gives 50. Because the WHERE
                // clause tests columns of a, the left join from the payment types behaves as an
                // inner join. The distinct subquery c adds no columns and cannot multiply rows.
                // CHG payments are excluded unless model.IsCHG is set.
                string sql = @" 
                                select t.branch_no,t.branch_name,t.oper_id,t.oper_name,
                                (case when t.sell_way = 'A' then '销售' when t.sell_way = 'B' then '退货' when t.sell_way = 'C' then '赠送' else t.sell_way end )sell_way,
                                (select pay_name from t_bd_payment_info where pay_way = t.pay_way and (pay_flag = '0' or pay_flag = '1')) pay_way,
                                sum(t.real_amt) as real_amt,
                                (case when t.pay_flag = '0' then '交易收款' else '非交易收款' end) pay_flag,
                                t.rate,
                                sum(case when sell_way = 'C' then 0 else rate* real_amt end ) amt_exchange
                                from
                                (
                                SELECT a.branch_no, a.oper_id,a.pay_way, b.pay_flag,b.rate,a.memo,
                                (select branch_name from t_bd_branch_info where branch_no = a.branch_No) branch_name, 
                                (select oper_name from t_sys_operator where oper_id = a.oper_id ) as oper_name,   
                                (case  rtrim(ltrim(a.memo))when '储值卡充值'  then '充值卡充值'
                                when '储值卡项目充值' then '储值卡项目充值'
                                when '挂账回款' then '挂账回款'
                                when '充值卡充值'  then '充值卡充值'
                                when '充值卡项目充值' then '充值卡项目充值'
                                when '充值卡退卡' then '充值卡退卡'
                                when '订金' then '订金' 
                                when '订金收取' then '订金收取' 
                                when '订金返还' then '订金返还' 
                                else  a.sell_way end  ) as sell_way, 
                                sum(a.pay_amount) as real_amt
                                FROM t_bd_payment_info b left join t_rm_payflow a on (a.pay_way = b.pay_way )
                                left join (select distinct flow_no from t_rm_salespe_info  ) c on (a.flow_no = c.flow_no)
                                WHERE  ( a.oper_id LIKE @operId ) and 
                                ( b.pay_flag in ('0','1')) and 
                                ( a.oper_date BETWEEN @beginDate AND @endDate ) and
                                ( a.branch_no like @branchNo ) and (a.memo <>'ORD_PAY' or a.memo is null) and a.pay_way <> 'DJF' and a.pay_way <> 'GZH'and  a.pay_way <> 'ORD'" + (model.IsCHG ? string.Empty : " and a.pay_way <> 'CHG'") + @"GROUP BY a.branch_no,a.oper_id,b.pay_flag,a.sell_way,a.pay_way,b.rate,a.memo 
                                ) as t
                                group by t.branch_no,t.oper_id,t.oper_name,t.sell_way,t.pay_way,t.pay_flag,t.rate,t.branch_name  ";

                // Operator, date and branch patterns are needed by this text.
                SqlParameter[] paramList = GetParam(model);

                // These grouped rows have no oper_date column, so the default order uses branch
                // and operator instead.
                dataModel.DefaultOrder = " branch_no asc,oper_id asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region//营业员销售查询

        /// <summary>
        /// Returns one page of sale totals per branch, salesperson and sell way.
        /// </summary>
        public DataTable GetMivotorSalerPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Return lines ('B') with a positive amount are negated, so 30 becomes −30 and −30
                // stays −30, and returns always reduce the total. sale_name is '默认营业员' for '9999',
                // and also when no salesperson matches by the same branch rules as the sale flow
                // query. b.trade_type must be in the GROUP BY because the name subquery refers to
                // it. A null sale_man never passes the LIKE filter.
                string sql = @"  
                          SELECT a.branch_no,
                                 b.branch_name,
			                        a.sale_man,   
			                        sale_name=isnull((select top 1 (case when a.sale_man ='9999' or  a.sale_man is null then '默认营业员' else sale_name end ) sale_name from t_rm_saleman where ((branch_no=a.branch_no and b.trade_type <> 5) or (branch_no = left(a.branch_no,3) and b.trade_type = 5) or (branch_no = 'ALL'))  and sale_id=a.sale_man),'默认营业员'),
                                 
(case when a.sell_way = 'A' then '销售' when a.sell_way = 'B' then '退货' when a.sell_way = 'C' then '赠送' else a.sell_way end ) as sell_way,
                                 sum(case when a.sell_way = 'B' and a.sale_money > 0 then -(a.sale_money) else a.sale_money end) as sale_money,
                                 sum(a.sale_qnty) as sale_qnty
                            FROM t_rm_saleflow a,t_bd_branch_info b
                           WHERE ( a.sale_man LIKE @saleman) AND
                                 ( a.branch_no = b.branch_no) and	
                                 ( a.oper_date BETWEEN @beginDate and @endDate ) and 
                                 ( a.branch_no like @branchNo )
                        GROUP BY a.branch_no,b.branch_name,a.sale_man,a.sell_way,b.trade_type
			                ";

                // The salesperson, date and branch patterns must be supplied by this list.
                SqlParameter[] paramList = GetParam(model);

                // Ordering is by branch and salesperson, because both are grouping columns in the
                // result.
                dataModel.DefaultOrder = " branch_no asc,sale_man asc";
                return DAL.Common.GCommonDal.GetPagingData(dataModel, sql, paramList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
