/*
 * Builds the SQL for wholesale sheet reports and for operator sales and commission reports, and
 * hands each query to a shared paging helper. Each method composes its text, and most then append
 * the GetGrantSQL fragment after the WHERE conditions and before any GROUP BY. Each takes its
 * parameters from GetParam(model), sets OrderStr on the PagingDataModel it was given and returns
 * what GCommonDal.GetPagingData yields. Sheet reports read t_wm_sheet_master and t_wm_sheet_detail
 * and negate 'RI' returns; operator reports read t_im_flow and derive commission from @rate or
 * per-item rates. Each call modifies the caller's PagingDataModel.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 筛选供应商的商品明细表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public System.Data.DataTable GetWsmCusItemDetail(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
            try
            {


                // One row per sheet line, with no approval filter and only 'SS' sheets excluded.
                // For 'RI' sheets every quantity and amount is negated so returns subtract when
                // summed: real_qty 3 at sale_price 10 gives sale_amt -30. sale_amt prices at the
                // item's catalogue sale_price, while sum_amt and send_amt use the line's
                // valid_price. Each LIKE filter treats its parameter as a pattern, so '%' matches
                // any non-null value, and a NULL column never matches. approve_flag '1' maps to
                // the approved label; anything else, NULL included, maps to the unapproved one.
                string sql = @"  
                SELECT t_wm_sheet_master.supcust_no,   
         t_wm_sheet_master.trans_no ,
         t_wm_sheet_master.sheet_no,
            (case when t_wm_sheet_master.approve_flag = '1' then '已审核' else '未审核' end) approve_flag,
         t_bd_supcust_info.sup_name,   
         t_wm_sheet_detail.item_no,   
         t_bd_item_info.item_name,   
         t_bd_item_info.item_subno,
         t_bd_item_info.item_size,
         t_bd_item_info.sale_tax,
         t_bd_item_info.sale_price,
         sale_amt=(case trans_no when 'RI' then -1 * t_wm_sheet_detail.real_qty * t_bd_item_info.sale_price else t_wm_sheet_detail.real_qty * t_bd_item_info.sale_price end),   
         real_qty=(case trans_no when 'RI' then -t_wm_sheet_detail.real_qty else t_wm_sheet_detail.real_qty end),
         large_qty=(case trans_no when 'RI' then -t_wm_sheet_detail.large_qty else t_wm_sheet_detail.large_qty end),
         t_wm_sheet_detail.valid_price,
         t_wm_sheet_master.work_date,
         t_wm_sheet_master.branch_no,
         branch_name =(select branch_name from t_bd_branch_info where branch_no=t_wm_sheet_master.branch_no),
         sum_amt=(case trans_no when 'RI' then -1 * t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price else t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price end),
         send_qty = (case trans_no when 'RI' then -1* isnull(t_wm_sheet_detail.send_qty,0) else isnull(t_wm_sheet_detail.send_qty,0) end ) ,
         send_amt=(case trans_no when 'RI' then isnull(t_wm_sheet_detail.send_qty,0) * t_wm_sheet_detail.valid_price * -1 else isnull(t_wm_sheet_detail.send_qty,0) * t_wm_sheet_detail.valid_price end),
      	 t_bd_item_info.item_clsno,
         item_clsname=(select item_clsname from t_bd_item_cls where item_clsno=t_bd_item_info.item_clsno),
         t_wm_sheet_master.pay_way,
         pay_name=(select top 1 pay_name from t_bd_payment_info where pay_way =t_wm_sheet_master.pay_way and ( t_bd_payment_info.pay_flag = '2'  OR  
         t_bd_payment_info.pay_flag = '0' )    ),
         t_wm_sheet_master.memo,
         t_bd_item_info.item_brand,
		 ( SELECT    code_name
           FROM      t_bd_base_code
           WHERE     type_no = 'PP'
                     AND code_id = t_bd_item_info.item_brand
         ) brandname
    FROM t_bd_item_info,   
         t_bd_supcust_info,   
         t_wm_sheet_detail,   
         t_wm_sheet_master  
   WHERE ( t_wm_sheet_detail.sheet_no = t_wm_sheet_master.sheet_no ) and  
         ( t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and  
         ( t_bd_item_info.item_no = t_wm_sheet_detail.item_no ) and   
         ( t_wm_sheet_master.trans_no like @transNo) AND  
         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and
         ( t_wm_sheet_master.supcust_no like @customerNo ) and  
         ( t_wm_sheet_master.branch_no like @branchNo ) and  
         t_wm_sheet_detail.item_no like @itemNo and
         t_bd_item_info.item_clsno like @ItemClsNo and
         ( t_bd_supcust_info.region_no like @CustomerArea ) and
         ( t_wm_sheet_master.trans_no<> 'SS')
			";
                // The grant fragment is appended directly after the last WHERE condition, on the
                // t_bd_item_info alias, so whatever it returns becomes part of this filter.
                sql = sql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // GetParam must supply every @name the text uses; here that is @transNo,
                // @beginDate, @endDate, @customerNo, @branchNo, @itemNo, @ItemClsNo and
                // @CustomerArea.
                SqlParameter[] parameter = GetParam(model);
                // The SQL has no ORDER BY of its own; ordering comes from OrderStr, which
                // overwrites the caller's value on the shared PagingDataModel and must name a
                // result column, here sheet_no.
                dataModel.OrderStr = " sheet_no asc";
                // The composed text, its parameters and the paging settings are handed on
                // together, and the method returns whatever table the helper produces.
                return GCommonDal.GetPagingData(dataModel, sql, parameter);
                
            }
            catch (Exception ex)
            {
                // Failures from composing or running the query propagate to the caller; nothing is
                // swallowed and no partial table is returned.
                throw ex;
            }
        }
        /// <summary>
        /// 筛选 区域合计表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public System.Data.DataTable GetWsmCusAreaSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Totals approved sheets per customer region, keeping only 'SO', 'RI' and 'CO'
                // sheets of parties whose supcust_flag is 'C'. The fixed trans_no list and LIKE
                // @transNo both apply, so @transNo can only narrow it. real_qty and real_amt count
                // 'SO' only; return_qty and return_amt count 'RI' only and are negated, so an 'RI'
                // line of 4 reports -4. sub_qty and sub_amt add 'SO' and subtract every other
                // code, 'CO' included. In the tax columns a 'CO' sheet counts as sale or return by
                // the first two characters of its voucher_no.
                string sql = @"  
                SELECT 	a.region_no,   
		( SELECT    code_name
          FROM      t_bd_base_code
          WHERE     type_no = 'RG'
                    AND code_id = a.region_no
        ) AS region_name ,
         sum(case c.trans_no when 'SO' then b.real_qty else 0 end) as real_qty,   
         sum(case c.trans_no when 'RI' then b.real_qty else 0 end)*-1 as return_qty,  
         sum(case c.trans_no when 'RI' then -isnull(b.send_qty,0) when 'SO' then isnull(b.send_qty,0) else 0 end) as send_qty,   
         sum(case c.trans_no when 'SO' then isnull(b.send_qty * valid_price,0) when 'RI' then - isnull(b.send_qty * valid_price,0) else 0 end ) as send_amt, 
         sum(case c.trans_no when 'SO' then b.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case c.trans_no when 'RI' then b.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        sum(case c.trans_no when 'SO' then b.real_qty + isnull(b.send_qty,0) else (-1)*(b.real_qty + isnull(b.send_qty,0)) end) as sub_qty, 
        sum(case c.trans_no when 'SO' then b.real_qty * valid_price else (-1)*(b.real_qty * valid_price) end) as sub_amt, 
			sum(case when c.trans_no ='SO' then b.real_qty * b.valid_price / (1 + b.tax)
						when c.trans_no ='RI' then b.real_qty * b.valid_price / (1 + b.tax) * -1
						when c.trans_no ='CO' and left(c.voucher_no,2)='SO' then b.real_qty * b.valid_price / (1 + b.tax)
						when c.trans_no ='CO' and left(c.voucher_no,2)='RI' then b.real_qty * b.valid_price / (1 + b.tax) * -1
						else 0 end) as notax_amt,
        sum((case when c.trans_no ='SO' then b.real_qty * (b.valid_price-b.valid_price / (1 + b.tax))
						when c.trans_no ='RI' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax)) * -1
						when c.trans_no ='CO' and left(c.voucher_no,2)='SO' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax))
						when c.trans_no ='CO' and left(c.voucher_no,2)='RI' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax)) * -1
						else 0 end)) as tax_amt 
    FROM t_bd_supcust_info a,   
         t_wm_sheet_detail b,   
         t_wm_sheet_master c ,
	 		t_bd_item_info	d 
   WHERE ( b.sheet_no = c.sheet_no ) and  
         ( c.supcust_no = a.supcust_no ) and
			( b.item_no = d.item_no )	and  
         ( c.trans_no = 'SO' or c.trans_no = 'RI' or c.trans_no = 'CO' ) AND  
         ( c.approve_flag='1') and
		( a.supcust_flag = 'C') and
		( c.trans_no like @transNo) AND  
         ( c.work_date between @beginDate and @endDate )  and
         ( c.supcust_no like @customerNo ) and  
         ( c.branch_no like @branchNo ) and  
         b.item_no like @itemNo and
         d.item_clsno like @ItemClsNo and
         ( a.region_no like @CustomerArea )";
                // The grant fragment must land inside the WHERE clause, so it is appended before
                // the GROUP BY below; appended after it, the filter text would follow the
                // grouping.
                sql = sql + GetGrantSQL(null, "d", "d", model);
                // Grouping is by region_no alone, which is what lets the correlated region_name
                // lookup reference a.region_no.
                sql = sql + @"
   group by a.region_no
     
			";
                // This query reads @transNo, both dates, @customerNo, @branchNo, @itemNo,
                // @ItemClsNo and @CustomerArea.
                SqlParameter[] parameter = GetParam(model);
                // region_no is the only key column of the grouped result, so the page order uses
                // it.
                dataModel.OrderStr = " region_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 筛选 开单员业绩汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public System.Data.DataTable GetWsmOperCommSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Sums stock-flow rows of 'SO', 'RI' and 'SI' per operator, dropping rows whose
                // oper_id is NULL or empty. When @rate is 0, commission comes per item: dpfm_type
                // '1' gives real_qty × return_rate (5 units at 0.5 is 2.5), and any other type
                // gives sheet_amt × return_rate (200 at 0.03 is 6). A flow row with no item gets 0
                // through ISNULL. Any other @rate applies one rate to the total, so 1000 × 0.02 is
                // 20. A NULL @rate matches no WHEN value, and the ELSE then yields NULL.
                string sql = @"  
SELECT  ISNULL(c.oper_id, '') AS order_man ,
        ( SELECT    oper_name
          FROM      t_sys_operator
          WHERE     oper_id = ISNULL(c.oper_id, '')
        ) AS oper_name ,
        SUM(c.sheet_amt) sheet_amt ,
        ( CASE @rate
            WHEN 0
            THEN ( SUM(CASE i.dpfm_type
                         WHEN '1' THEN c.real_qty * ISNULL(i.return_rate, 0)
                         ELSE c.sheet_amt * ISNULL(i.return_rate, 0)
                       END) )
            ELSE ( SUM(c.sheet_amt) * @rate )
          END ) AS dpfm_amt ,
        SUM(c.sheet_amt - c.real_qty * c.cost_price) AS porfit_amt ,
        ( CASE WHEN ISNULL(SUM(c.sheet_amt), 0) = 0 THEN 0
               ELSE SUM(c.sheet_amt - c.real_qty * c.cost_price)
                    / SUM(c.sheet_amt)
          END ) AS porfit_rate
FROM    t_im_flow c
        LEFT JOIN t_bd_item_info i ON c.item_no = i.item_no
WHERE   c.trans_no IN ( 'SO', 'RI', 'SI' )
        AND ( c.oper_date BETWEEN @beginDate AND @endDate )
        AND ( ISNULL(c.oper_id, '') LIKE @operId )
        AND ( c.trans_no LIKE @transNo )
        AND ( c.branch_no LIKE @branchNo )
        AND ISNULL(c.oper_id, '') != ''
GROUP BY ISNULL(c.oper_id, '')
			";
                // Besides @rate, this query reads the dates, @operId, @transNo and @branchNo; it
                // reads no customer, item or class parameter.
                SqlParameter[] parameter = GetParam(model);
                // order_man is the alias of the grouping key ISNULL(c.oper_id,''), so the order
                // names the alias rather than the raw column.
                dataModel.OrderStr = " order_man asc";
                return GCommonDal.GetPagingData(dataModel, sql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 筛选 开单员业绩明细表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public System.Data.DataTable GetWsmOperCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Lists each 'SO' or 'RI' flow row joined to its wholesale sheet through
                // voucher_no = sheet_no, so a flow row with no matching sheet or item is dropped.
                // dpfm_je shows return_rate only for dpfm_type '1', and dpfm_bl only for '0'; any
                // other type shows 0 in both, while dpfm_amt still charges sheet_amt ×
                // return_rate. porfit_amt is sheet_amt minus real_qty × cost_price, and
                // porfit_rate divides it by sheet_amt, giving 0 when sheet_amt is 0 or NULL: 200
                // with 10 units at cost 15 gives 50 and 0.25.
                string sql = @"  
SELECT  ISNULL(c.oper_id, '') AS order_man ,
        oper_name = ( SELECT    oper_name
                      FROM      t_sys_operator
                      WHERE     oper_id = ISNULL(c.oper_id, '')
                    ) ,
        c.voucher_no ,
        c.trans_no ,
        c.branch_no ,
        branch_name = ( SELECT  branch_name
                        FROM    t_bd_branch_info
                        WHERE   branch_no = c.branch_no
                      ) ,
        c.item_no ,
        c.real_qty ,
        sum_money = c.sheet_amt ,
        ( CASE @rate
            WHEN 0
            THEN ( CASE a.dpfm_type
                     WHEN '1' THEN c.real_qty * ISNULL(a.return_rate, 0)
                     ELSE c.sheet_amt * ISNULL(a.return_rate, 0)
                   END )
            ELSE ( c.sheet_amt * @rate )
          END ) AS dpfm_amt ,
        ( CASE a.dpfm_type
            WHEN '1' THEN ISNULL(a.return_rate, 0)
            ELSE 0
          END ) AS dpfm_je ,
        ( CASE a.dpfm_type
            WHEN '0' THEN ISNULL(a.return_rate, 0)
            ELSE 0
          END ) AS dpfm_bl ,
        c.oper_date ,
        a.item_name ,
        a.item_size ,
        ( CASE c.trans_no
            WHEN 'SO' THEN b.supcust_no
            WHEN 'RI' THEN b.supcust_no
          END ) AS supcust_no ,
        sup_name = ( CASE c.trans_no
                       WHEN 'SO' THEN ( SELECT  sup_name
                                        FROM    t_bd_supcust_info
                                        WHERE   supcust_no = b.supcust_no
                                      )
                       WHEN 'RI' THEN ( SELECT  sup_name
                                        FROM    t_bd_supcust_info
                                        WHERE   supcust_no = b.supcust_no
                                      )
                     END ) ,
        a.item_clsno ,
        item_clsname = ( SELECT item_clsname
                         FROM   t_bd_item_cls
                         WHERE  item_clsno = a.item_clsno
                       ) ,
        c.sale_price ,
        c.price ,
        c.sheet_amt - c.real_qty * c.cost_price AS porfit_amt ,
        ( CASE WHEN ISNULL(c.sheet_amt, 0) = 0 THEN 0
               ELSE ( c.sheet_amt - c.real_qty * c.cost_price ) / c.sheet_amt
          END ) AS porfit_rate
FROM    t_im_flow c ,
        t_bd_item_info a ,
        t_wm_sheet_master b
WHERE   c.trans_no IN ( 'SO', 'RI' )
        AND c.item_no = a.item_no
        AND c.voucher_no = b.sheet_no
        AND ( c.oper_date BETWEEN @beginDate AND @endDate )
        AND ( ISNULL(c.oper_id, '') LIKE @operId )
        AND ( c.branch_no LIKE @branchNo )
        AND ( c.trans_no LIKE @transNo )
        AND ISNULL(c.oper_id, '') != '' 
                    ";
                // With no GROUP BY, the grant fragment on item alias a is simply the final filter
                // text.
                sql = sql + GetGrantSQL(null, "a", "a", model);

                // @rate is read here along with the date, operator, branch and trans_no
                // parameters.
                SqlParameter[] parameter = GetParam(model);
                dataModel.OrderStr = " order_man asc";
                return GCommonDal.GetPagingData(dataModel, sql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 开单员品牌业绩汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public System.Data.DataTable GetWsmOperCommPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Groups per operator and item brand. The WHERE equality c.item_no = a.item_no
                // drops flow rows without a matching item, so the LEFT JOIN acts as an inner join
                // here. With @rate 0 the commission is sheet_amt × the item's return_rate;
                // dpfm_type is not consulted in this report.
                string sql = @"  
SELECT  ISNULL(c.oper_id, '') AS order_man ,
        oper_name = ( SELECT    oper_name
                      FROM      t_sys_operator
                      WHERE     oper_id = ISNULL(c.oper_id, '')
                    ) ,
        sum_money = SUM(c.sheet_amt) ,
        a.item_brand ,
        ( CASE @rate
            WHEN 0 THEN ( SUM(c.sheet_amt * ISNULL(a.return_rate, 0)) )
            ELSE ( SUM(c.sheet_amt * @rate) )
          END ) AS dpfm_amt ,
        SUM(c.sheet_amt - c.real_qty * c.cost_price) AS porfit_amt ,
        brand_name = ( SELECT   code_name
                       FROM     dbo.t_bd_base_code
                       WHERE    type_no = 'PP'
                                AND code_id = a.item_brand
                     ) ,
        ( CASE WHEN ISNULL(SUM(c.sheet_amt), 0) = 0 THEN 0
               ELSE SUM(c.sheet_amt - c.real_qty * c.cost_price)
                    / SUM(c.sheet_amt)
          END ) AS porfit_rate
FROM    t_im_flow c
        LEFT JOIN t_bd_item_info a ON c.item_no = a.item_no
WHERE   c.trans_no IN ( 'SO', 'RI', 'SI' )
        AND c.item_no = a.item_no
        AND ( c.branch_no LIKE @branchNo )
        AND ( c.oper_date BETWEEN @beginDate AND @endDate )
        AND ( ISNULL(c.oper_id, '') LIKE @operId )
        AND ( c.trans_no LIKE @transNo )
        AND ISNULL(c.oper_id, '') != ''
";
                // Appended before the GROUP BY so the fragment stays part of the WHERE clause.
                sql = sql + GetGrantSQL(null, "a", "a", model);
                // brand_name can be looked up per group because item_brand is a grouping column.
                sql = sql + @"
group by isnull(c.oper_id,''),
	 a.item_brand
			";
                SqlParameter[] parameter = GetParam(model);
                dataModel.OrderStr = " order_man asc";
                return GCommonDal.GetPagingData(dataModel, sql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 开单员类别业绩汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public System.Data.DataTable GetWsmOperCommClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Groups per operator and item class. With @rate 0 the commission applies the
                // return_rate of the class row in t_bd_item_cls, not the item's own rate, to
                // sheet_amt. An item whose class has no row contributes 0 through ISNULL. As in
                // the brand report, the WHERE equality removes flow rows without a matching item.
                string sql = @"  
SELECT  ISNULL(c.oper_id, '') AS order_man ,
        oper_name = ( SELECT    oper_name
                      FROM      t_sys_operator
                      WHERE     oper_id = ISNULL(c.oper_id, '')
                    ) ,
        sum_money = SUM(c.sheet_amt) ,
        a.item_clsno ,
        ( CASE @rate
            WHEN 0 THEN ( SUM(c.sheet_amt * ISNULL(b.return_rate, 0)) )
            ELSE ( SUM(c.sheet_amt) * @rate )
          END ) AS dpfm_amt ,
        SUM(c.sheet_amt - c.real_qty * c.cost_price) AS porfit_amt ,
        item_clsname = ( SELECT item_clsname
                         FROM   t_bd_item_cls
                         WHERE  item_clsno = a.item_clsno
                       ) ,
        ( CASE WHEN ISNULL(SUM(c.sheet_amt), 0) = 0 THEN 0
               ELSE SUM(c.sheet_amt - c.real_qty * c.cost_price)
                    / SUM(c.sheet_amt)
          END ) AS porfit_rate
FROM    t_im_flow c
        LEFT JOIN t_bd_item_info a ON c.item_no = a.item_no
        LEFT JOIN t_bd_item_cls b ON a.item_clsno = b.item_clsno
WHERE   c.trans_no IN ( 'SO', 'RI', 'SI' )
        AND c.item_no = a.item_no
        AND ( c.branch_no LIKE @branchNo )
        AND ( c.oper_date BETWEEN @beginDate AND @endDate )
        AND ( ISNULL(c.oper_id, '') LIKE @operId )
        AND ( c.trans_no LIKE @transNo )
        AND ISNULL(c.oper_id, '') != ''
                ";
                // Appended ahead of the GROUP BY so the filter on alias a stays in the WHERE
                // clause.
                sql = sql + GetGrantSQL(null, "a", "a", model);
                // item_clsname is resolved per group from item_clsno, which is why that column is
                // a grouping key.
                sql = sql + @"
group by isnull(c.oper_id,''),
	 a.item_clsno
			
			";
                SqlParameter[] parameter = GetParam(model);
                dataModel.OrderStr = " order_man asc";
                return GCommonDal.GetPagingData(dataModel, sql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //开单员单商品业绩汇总表
        public System.Data.DataTable GetWsmOperCommItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // One row per operator and item. The query also groups by item_name and item_subno
                // so those columns can appear unaggregated. Commission follows the same dpfm_type
                // rule as the operator summary, evaluated per flow row before summing. No
                // GetGrantSQL fragment is appended, so the query runs exactly as written. real_qty
                // sums the flow quantities as stored, with no sign change for 'RI'.
                string sql = @"  
SELECT  c.item_no ,
        d.item_name ,
        d.item_subno ,
        SUM(c.real_qty) AS real_qty ,
        ISNULL(c.oper_id, '') AS order_man ,
        ( SELECT    oper_name
          FROM      t_sys_operator
          WHERE     oper_id = ISNULL(c.oper_id, '')
        ) AS oper_name ,
        SUM(c.sheet_amt) sheet_amt ,
        ( CASE @rate
            WHEN 0
            THEN ( SUM(CASE d.dpfm_type
                         WHEN '1' THEN c.real_qty * ISNULL(d.return_rate, 0)
                         ELSE c.sheet_amt * ISNULL(d.return_rate, 0)
                       END) )
            ELSE ( SUM(c.sheet_amt) * @rate )
          END ) AS dpfm_amt ,
        SUM(c.sheet_amt - c.real_qty * c.cost_price) AS porfit_amt ,
        ( CASE WHEN ISNULL(SUM(c.sheet_amt), 0) = 0 THEN 0
               ELSE SUM(c.sheet_amt - c.real_qty * c.cost_price)
                    / SUM(c.sheet_amt)
          END ) AS porfit_rate
FROM    t_im_flow c
        LEFT JOIN t_bd_item_info d ON c.item_no = d.item_no
WHERE   c.trans_no IN ( 'SO', 'RI', 'SI' )
        AND ( c.oper_date BETWEEN @beginDate AND @endDate )
        AND ( ISNULL(c.oper_id, '') LIKE @operId )
        AND ( c.trans_no LIKE @transNo )
        AND ( c.branch_no LIKE @branchNo )
        AND ISNULL(c.oper_id, '') != ''
        AND c.item_no = d.item_no
GROUP BY ISNULL(c.oper_id, '') ,
        c.item_no ,
        d.item_name ,
        item_subno
			    ";

                SqlParameter[] parameter = GetParam(model);
                // The order lists two result columns; the trailing asc applies to item_no, and
                // order_man uses the default ascending order.
                dataModel.OrderStr = " order_man,item_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, parameter);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 筛选 商品汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public System.Data.DataTable GetWsmSaleSummary(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
            try
            {
                // Totals approved 'SO', 'RI' and 'CO' sheet lines per item, with no supcust_flag
                // restriction. The tax split treats valid_price as tax-inclusive: 2 units at 11.3
                // with tax 0.13 give notax_amt 2 × 11.3 / 1.13 = 20 and tax_amt 2 × (11.3 − 10) =
                // 2.6, and both are negated for 'RI'. A 'CO' sheet counts as sale or return by its
                // voucher_no prefix and otherwise gives 0. A NULL tax makes that line's tax
                // columns NULL, which SUM skips.
                string sql = @"  
                  SELECT t_bd_item_info.item_clsno,
		 (select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,
         t_wm_sheet_detail.item_no,   
         t_bd_item_info.item_name,   
         t_bd_item_info.item_subno,
         t_bd_item_info.item_size,   
         t_bd_item_info.price,
         t_bd_item_info.sale_tax,
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty else 0 end) as real_qty,   
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty else 0 end)*-1 as return_qty,  
         sum(case t_wm_sheet_master.trans_no when 'RI' then -isnull(t_wm_sheet_detail.send_qty,0) when 'SO' then isnull(t_wm_sheet_detail.send_qty,0) else 0 end) as send_qty,   
         sum(case t_wm_sheet_master.trans_no when 'SO' then isnull(t_wm_sheet_detail.send_qty * valid_price,0) when 'RI' then - isnull(t_wm_sheet_detail.send_qty * valid_price,0) else 0 end ) as send_amt, 
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, 
        sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, 
			sum(case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1
						else 0 end) as notax_amt,
        sum((case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price-t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						else 0 end)) as tax_amt 
    FROM t_bd_item_info,   
         t_wm_sheet_detail,   
         t_wm_sheet_master,
		 t_bd_supcust_info 
   WHERE ( t_wm_sheet_detail.sheet_no = t_wm_sheet_master.sheet_no ) and  
		 ( t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and 
         ( t_bd_item_info.item_no = t_wm_sheet_detail.item_no ) and   
         ( t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI' or t_wm_sheet_master.trans_no = 'CO' ) AND  
         ( t_wm_sheet_master.approve_flag='1') and
         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and
         ( t_wm_sheet_master.branch_no like @branchNo ) and  
         ( t_wm_sheet_master.supcust_no like @customerNo ) and  
         t_wm_sheet_detail.item_no like @itemNo and
         t_bd_item_info.item_clsno like @ItemClsNo and
         (t_wm_sheet_master.trans_no like @transNo) and
         (t_bd_supcust_info.region_no like @CustomerArea)";
                // Must stay before the GROUP BY appended next, so the fragment filters rows rather
                // than following the grouping.
                sql = sql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Every non-aggregated item column selected is listed here; item_clsname is a
                // lookup on the grouped item_clsno.
                sql = sql + @"
   group by t_bd_item_info.item_clsno,
         t_wm_sheet_detail.item_no,
         t_bd_item_info.item_name,
         t_bd_item_info.item_subno,
         t_bd_item_info.price,
         t_bd_item_info.sale_tax,
         t_bd_item_info.item_size
			";

                SqlParameter[] parameter = GetParam(model);
                // Pages are ordered by class and then by item, matching the first grouping
                // columns.
                dataModel.OrderStr = " item_clsno asc,item_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
