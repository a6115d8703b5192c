/*
 * Builds and runs paged wholesale report queries over sale and return sheets and the inventory
 * flow table, one DataTable per report. Every method follows the same order: compose SQL from
 * fixed joins and LIKE filters, optionally append the item permission fragment from GetGrantSQL
 * before any GROUP BY, build parameters from the same query entity with GetParam, set a default
 * sort column on the paging model, then pass all three to GCommonDal.GetPagingData. The first
 * region aggregates master and detail sheets by brand, by sheet, by item line or by customer
 * region. The second region aggregates t_im_flow by salesperson, optionally split by brand or by
 * item class.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        #region  批发业务统计报表
        /// <summary>
        /// Returns one row per item brand with quantities and amounts for sales sheets ('SO') and
        /// return sheets ('RI'), with returns shown as negative values.
        /// </summary>
        public DataTable GetWsmCusPpSumary(SheetQueryParamsEntity model,PagingDataModel dataModel )
        {
            try
            {
                // Each CASE signs a row by trans_no, so SO rows count positive and RI rows
                // negative. For the tax split, take valid_price 11.3 and tax 0.13: the net unit
                // price is 11.3 / 1.13 = 10 and the tax per unit is 1.3. Two units on an SO sheet
                // then add 20 to notax_amt and 2.6 to tax_amt, and on an RI sheet they subtract
                // the same. sub_qty adds real_qty and send_qty, counting a null send_qty as 0,
                // while sub_amt prices only real_qty. Every filter uses LIKE, so each parameter
                // acts as a pattern.
                string strSql = @"  SELECT  t_bd_item_info.item_brand,   
         item_brandname = t_bd_item_brand.item_brandname,
	 sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty else 0 end) as real_qty,   
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty else 0 end)*-1 as return_qty,  
         isnull(sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.send_qty 
					when 'RI'then -t_wm_sheet_detail.send_qty   else 0 end) ,0)as send_qty, 
         isnull(sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.send_qty  * valid_price
					when 'RI'then -t_wm_sheet_detail.send_qty * valid_price  else 0 end),0) as send_amt,  
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        
		sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, 
        sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, 
			sum(case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1
						else 0 end) as notax_amt,
        sum((case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price-t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						else 0 end)) as tax_amt 
    FROM t_wm_sheet_detail,   
         t_wm_sheet_master,   
         t_bd_item_info,   
         t_bd_item_brand  
   WHERE ( t_wm_sheet_master.trans_no in ('SO','RI') ) and
            ( t_wm_sheet_master.sheet_no=t_wm_sheet_detail.sheet_no) and
	        ( t_wm_sheet_detail.item_no = t_bd_item_info.item_no ) and  
         ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno ) and
			( t_bd_item_info.item_brand like @brandNo) and   
         ( ( t_wm_sheet_master.work_date between @beginDate and @endDate ) and
			  ( t_wm_sheet_master.branch_no like @branchNo) and
			  ( t_bd_item_info.item_clsno like @ItemClsNo )) and
			(t_wm_sheet_master.supcust_no like @customerNo) and
            (t_wm_sheet_master.trans_no like @transNo)
				";

                //添加商品权限
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                 // The GROUP BY is appended after the permission fragment so that the fragment
                 // lands inside the WHERE conditions. Both brand columns are grouped because both
                 // are selected without aggregation.
                 strSql +=  "GROUP BY t_bd_item_info.item_brand,t_bd_item_brand.item_brandname";

                // The parameter names used in the SQL text, such as @brandNo and @ItemClsNo, must
                // match those GetParam builds from model.
                SqlParameter[] sqlParams = GetParam(model);
                //分页查询
                dataModel.DefaultOrder = " item_brand asc";
                // The default order names item_brand, an output column of this query, and it is
                // set on dataModel before the paging call receives it.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one row per wholesale sheet, excluding 'SS' sheets, with header fields,
        /// looked-up names and the summed delivered amount of the sheet's detail lines.
        /// </summary>
        public DataTable GetWsmCusSheetSumary(SheetQueryParamsEntity model,PagingDataModel dataModel )
        {
            try
            {
                // Grouping on every selected master column keeps one row per sheet while send_amt
                // sums its detail lines. For example, two lines with send_qty 3 at price 5 and a
                // null send_qty at price 8 give 15, with the null counted as 0. On an RI sheet the
                // result is -15, and sheet_amt is negated as well. A null approve_flag is read as
                // '0' before it is matched against @approveFlag, and the approval column becomes
                // one of two text labels depending on whether the flag is '1'. pay_name takes the
                // first payment row whose pay_flag is '2' or '0'. This query filters on oper_date,
                // whereas the other sheet queries here filter on work_date.
                string strSql = @"  SELECT t_wm_sheet_master.sheet_no,   
         t_wm_sheet_master.trans_no,   
         t_wm_sheet_master.db_no,   
         t_wm_sheet_master.branch_no,
			(select branch_name from t_bd_branch_info where t_wm_sheet_master.branch_no =  t_bd_branch_info.branch_no) as branch_name,
         t_wm_sheet_master.voucher_no,   
         t_wm_sheet_master.supcust_no,   
         t_bd_supcust_info.sup_name,
         t_wm_sheet_master.coin_no,   
         t_wm_sheet_master.pay_date,   
         t_wm_sheet_master.oper_date,   
         t_wm_sheet_master.work_date,   
         t_wm_sheet_master.order_man,   
         t_wm_sheet_master.oper_id,
			(select oper_name from t_sys_operator where  t_wm_sheet_master.oper_id =  t_sys_operator.oper_id) as oper_name,  
         t_wm_sheet_master.confirm_man, 
			(select oper_name from t_sys_operator where  t_wm_sheet_master.confirm_man =  t_sys_operator.oper_id) as confirm_name,    
         t_wm_sheet_master.acct_flag,   
         sheet_amt = (case trans_no when 'RI' then -t_wm_sheet_master.sheet_amt else t_wm_sheet_master.sheet_amt end),   
         t_wm_sheet_master.pay_way,
         pay_name=(select top 1 pay_name from t_bd_payment_info where pay_way =t_wm_sheet_master.pay_way and ( t_bd_payment_info.pay_flag = '2'  OR  
         t_bd_payment_info.pay_flag = '0' )    ),
         (case when t_wm_sheet_master.approve_flag = '1' then '已审核' else '未审核' end) approve_flag,
         sum(case trans_no when 'RI' then isnull(t_wm_sheet_detail.send_qty,0) * t_wm_sheet_detail.valid_price * -1 else isnull(t_wm_sheet_detail.send_qty,0) * t_wm_sheet_detail.valid_price end) as send_amt
    FROM t_wm_sheet_master  ,t_bd_supcust_info,t_wm_sheet_detail
   WHERE (oper_date between @BeginDate and @EndDate) AND  
         ( t_wm_sheet_master.branch_no like @BranchNo )and
         (isnull(approve_flag,'0') like @approveFlag) and
         (t_wm_sheet_master.supcust_no=t_bd_supcust_info.supcust_no) and
         (t_wm_sheet_master.supcust_no like @CustomerNo) and 
         (t_wm_sheet_detail.sheet_no=t_wm_sheet_master.sheet_no) and
         (   t_bd_supcust_info.region_no like @CustomerArea      ) and
         ( t_wm_sheet_master.trans_no like @transNo ) and
         ( t_wm_sheet_master.trans_no <> 'SS')
  group by  t_wm_sheet_master.sheet_no,   
         t_wm_sheet_master.trans_no,   
         t_wm_sheet_master.db_no,   
         t_wm_sheet_master.branch_no,
		 t_wm_sheet_master.voucher_no,   
         t_wm_sheet_master.supcust_no,   
         t_bd_supcust_info.sup_name,
         t_wm_sheet_master.coin_no,   
         t_wm_sheet_master.pay_date,   
         t_wm_sheet_master.oper_date,   
         t_wm_sheet_master.work_date,   
         t_wm_sheet_master.order_man,   
         t_wm_sheet_master.oper_id,
         t_wm_sheet_master.approve_flag,
         t_wm_sheet_master.acct_flag,   
         t_wm_sheet_master.sheet_amt,   
         t_wm_sheet_master.pay_way,
         t_wm_sheet_master.confirm_man
     
		";

                // @BeginDate, @BranchNo, @approveFlag, @CustomerNo, @CustomerArea and @transNo
                // must all be among the parameters GetParam builds.
                SqlParameter[] sqlParams = GetParam(model);
               //分页查询
                dataModel.DefaultOrder = " sheet_no asc";
                // Rows are sorted by sheet_no unless dataModel specifies another order.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one ungrouped row per detail line, with item, customer, branch, item class,
        /// brand and payment names joined or looked up.
        /// </summary>
        public DataTable GetWsmCusItemDetail(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
            try
            {
                // Quantities and amounts on RI lines are negated, so 4 units at valid_price 2.5
                // give a sum_amt of 10 on an SO sheet and -10 on an RI sheet. sale_amt prices
                // real_qty at the item's sale_price, while sum_amt uses the line's valid_price, so
                // the two differ whenever a line is priced away from the list price. send_qty and
                // send_amt count a null send_qty as 0. Sheets with trans_no 'SS' are excluded, as
                // in the sheet summary.
                string strSql = @"  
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
			 (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand) brandname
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
                //添加商品权限
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // The LIKE patterns @itemNo and @ItemClsNo narrow the lines to items, along with
                // the sheet-level filters.
                SqlParameter[] sqlParams = GetParam(model);
               //分页查询
                dataModel.DefaultOrder = " sheet_no asc";
                // The default sort is by sheet_no, so lines of the same sheet come out together.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one row per customer region for approved sheets whose party has supcust_flag
        /// 'C', covering SO, RI and CO sheets.
        /// </summary>
        public DataTable GetWsmCusAreaSumary(SheetQueryParamsEntity model,PagingDataModel dataModel )
        {
            try
            {
                // A CO sheet is signed by the first two letters of its voucher_no: 'SO' counts
                // positive and 'RI' counts negative in notax_amt and tax_amt. sub_qty and sub_amt
                // count SO rows and CO rows with an 'SO' voucher as positive, and every other row
                // as negative, including RI rows. real_qty and return_qty take only SO and RI rows
                // respectively. For example, a CO sheet whose voucher_no starts with 'RI', holding
                // 2 units at 11.3 with tax 0.13, adds -20 to notax_amt, -2.6 to tax_amt and -22.6
                // to sub_amt. The tables are aliased a to d, and the permission fragment is
                // requested on alias d.
                string strSql = @"  
                SELECT 	a.region_no,   
			(select supcust_clsname from t_bd_supcust_area where supcust_clsno = a.region_no) as region_name,
         sum(case c.trans_no when 'SO' then b.real_qty else 0 end) as real_qty,   
         sum(case c.trans_no when 'RI' then b.real_qty else 0 end)*-1 as return_qty,  
         sum(case c.trans_no when 'RI' then -isnull(b.send_qty,0) when 'SO' then isnull(b.send_qty,0) else 0 end) as send_qty,   
         sum(case c.trans_no when 'SO' then isnull(b.send_qty * valid_price,0) when 'RI' then - isnull(b.send_qty * valid_price,0) else 0 end ) as send_amt, 
         sum(case c.trans_no when 'SO' then b.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case c.trans_no when 'RI' then b.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        sum(case when c.trans_no = 'SO' or (c.trans_no = 'CO' and left(c.voucher_no,2)='SO') then b.real_qty + isnull(b.send_qty,0) else (-1)*(b.real_qty + isnull(b.send_qty,0)) end) as sub_qty, 
        sum(case when c.trans_no = 'SO' or (c.trans_no = 'CO' and left(c.voucher_no,2)='SO') then b.real_qty * valid_price else (-1)*(b.real_qty * valid_price) end) as sub_amt, 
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

                //添加商品权限
                strSql += GetGrantSQL(null, "d", "d", model);


                // The GROUP BY is appended after the permission fragment so that the fragment
                // stays in the WHERE clause. region_name is a correlated subquery on the grouped
                // region_no.
                strSql+= @"
   group by a.region_no
     
			";

                // @CustomerArea is matched against the customer's region_no, which is also the
                // grouping key.
                SqlParameter[] sqlParams = GetParam(model);
               //分页查询
                dataModel.DefaultOrder = " region_no asc";
                // Rows are sorted by region_no unless dataModel specifies another order.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 批发综合报表

        /// <summary>
        /// Returns one row per salesperson (order_man) from t_im_flow rows of types SO, RI and SI,
        /// with sales, commission, profit and profit rate.
        /// </summary>
        public DataTable GetWsmOperCommSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // A null order_man is mapped to '' and then excluded, so rows without a
                // salesperson never appear. dpfm_amt applies return_rate per unit when dpfm_type
                // is '1' and as a ratio of sheet_amt otherwise: 5 units at rate 0.5 give 2.5,
                // while a sheet_amt of 200 at rate 0.03 gives 6. Profit is sheet_amt minus
                // real_qty times cost_price, so sheet_amt 100 with quantity 4 at cost 20 gives a
                // profit of 20 and a rate of 0.2. A zero or null summed sheet_amt yields a rate of
                // 0 rather than a division by zero.
                string strSql = @"  
                select isnull(c.order_man,'') as order_man,
       (select oper_name from t_sys_operator where oper_id = isnull(c.order_man,'')) as oper_name ,
       sum(c.sheet_amt) sheet_amt,
       sum(case c.dpfm_type when '1' then c.real_qty*isnull(c.return_rate,0) else c.sheet_amt*isnull(c.return_rate,0) end) as dpfm_amt,
       sum(c.sheet_amt-c.real_qty*c.cost_price) as porfit_amt,
       (case when isnull(sum(c.sheet_amt),0) = 0 then 0 else sum(c.sheet_amt-c.real_qty*c.cost_price)/sum(c.sheet_amt) end) as porfit_rate
        from t_im_flow  c
        where c.trans_no in('SO','RI','SI')
        and (c.oper_date between @beginDate and @endDate)
        and (isnull(c.order_man,'') like @operId)
        and ( c.trans_no like @transNo) 
        and (c.branch_no like @branchNo)
        and isnull(c.order_man,'')!='' 
        group by isnull(c.order_man,'')
     
			";

                // @operId is matched against the salesperson key after the null-to-empty mapping.
                SqlParameter[] sqlParams = GetParam(model);
                //分页查询
                dataModel.DefaultOrder = " order_man asc";
                // Rows are sorted by order_man, the grouping key.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one row per SO or RI flow line, joined to its item and to the wholesale sheet
        /// whose sheet_no equals the flow row's voucher_no.
        /// </summary>
        public DataTable GetWsmOperCommDetail(SheetQueryParamsEntity model,PagingDataModel dataModel )
        {
            try
            {
                // Because the join is inner, flow lines with no matching master sheet drop out.
                // dpfm_je carries return_rate only when dpfm_type is '1', and dpfm_bl only when it
                // is '0', so at most one of them is non-zero per row. supcust_no and sup_name come
                // from the matched sheet; since trans_no is limited to SO and RI, both CASE
                // branches yield the same value. porfit_rate is computed per row and is 0 when
                // sheet_amt is 0 or null.
                string strSql = @"  
                select isnull(c.order_man,'') as order_man,
                       oper_name = (select oper_name from t_sys_operator where oper_id =isnull(c.order_man,'') ),
                       c.voucher_no,
                       c.trans_no,   
                       c.branch_no,
                       branch_name=(select branch_name from t_bd_branch_info where branch_no=c.branch_no),
                       c.item_no,
                       c.real_qty,
                       sum_money=c.sheet_amt,
                       (case c.dpfm_type when '1' then c.real_qty*isnull(c.return_rate,0) else c.sheet_amt*isnull(c.return_rate,0) end) as dpfm_amt,
                       (case c.dpfm_type  when '1' then isnull(c.return_rate,0) else 0 end ) as dpfm_je,
                       (case c.dpfm_type when '0' then isnull(c.return_rate,0) else 0 end  ) as dpfm_bl,
                       c.oper_date,
                       a.item_name,
                       a.item_size,   
                      (case c.trans_no when 'SO' then b.supcust_no when 'RI' then b.supcust_no end) as supcust_no,
	                    sup_name=(case c.trans_no when 'SO' then (select sup_name from t_bd_supcust_info where supcust_no=b.supcust_no) 
                                  when 'RI' then (select sup_name from t_bd_supcust_info where supcust_no=b.supcust_no) end),
                       a.item_clsno,
                       item_clsname=(select item_clsname from t_bd_item_cls where item_clsno=a.item_clsno),
                       c.sale_price,
                       c.price,
                       c.sheet_amt-c.real_qty*c.cost_price as porfit_amt,
                        (case when isnull(c.sheet_amt,0) = 0 then 0 else (c.sheet_amt-c.real_qty*c.cost_price)/c.sheet_amt end) as porfit_rate
                        from t_im_flow c,t_bd_item_info a,t_wm_sheet_master b
                        where c.trans_no in('SO','RI')
                        and c.item_no=a.item_no
                        and c.voucher_no=b.sheet_no
                        and (c.oper_date between @beginDate and @endDate)
                        and (isnull(c.order_man,'') like @operId)
                        and (c.branch_no like @branchNo)
                        and ( c.trans_no like @transNo) and isnull(c.order_man,'')!='' ";

                //添加商品权限
                strSql += GetGrantSQL(null, "a", "a", model);

                // The permission fragment above filters on item alias a, the joined item table.
                SqlParameter[] sqlParams = GetParam(model);
                //分页查询
                dataModel.DefaultOrder = " order_man asc";
                // Rows are sorted by salesperson, so each person's lines are listed together.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one row per salesperson and item brand from SO, RI and SI flow rows, with
        /// commission taken as sheet_amt times pp_rate and a null rate counted as 0.
        /// </summary>
        public DataTable GetWsmOperCommPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // For example, a sheet_amt of 300 with pp_rate 0.02 gives a dpfm_amt of 6. Profit
                // and profit rate use the same formula as the per-salesperson summary, with a rate
                // of 0 when the group's summed sheet_amt is 0. The text ends with the WHERE
                // conditions so that the permission fragment and then the GROUP BY can be
                // appended.
                string strSql = @"  
                select isnull(c.order_man,'') as order_man,
       oper_name = (select oper_name from t_sys_operator where oper_id = isnull(c.order_man,'')),
       sum_money=sum(c.sheet_amt),
       a.item_brand, 
       sum(c.sheet_amt*isnull(c.pp_rate,0)) as dpfm_amt,
       sum(c.sheet_amt-c.real_qty*c.cost_price) as porfit_amt,
       brand_name = (select item_brandname from t_bd_item_brand where item_brandno = a.item_brand),
	   (case when isnull(sum(c.sheet_amt),0) = 0 then 0 else sum(c.sheet_amt-c.real_qty*c.cost_price)/sum(c.sheet_amt) end) as porfit_rate 
from t_im_flow  c,t_bd_item_info a
where c.trans_no in('SO','RI','SI')
and c.item_no=a.item_no
and (c.branch_no like @branchNo)
and (c.oper_date between @beginDate and @endDate)
and (isnull(c.order_man,'') like @operId)
        and ( c.trans_no like @transNo) and isnull(c.order_man,'')!='' ";
                // The permission fragment on item alias a must come before the GROUP BY.
                strSql += GetGrantSQL(null, "a", "a", model);
                // Groups on the same isnull expression the select uses, so the selected order_man
                // matches the grouping key.
                strSql +=@"
group by isnull(c.order_man,''),
	 a.item_brand
			";

                // Only branch, date, salesperson and type patterns are used by this query.
                SqlParameter[] sqlParams = GetParam(model);
                //分页查询
                dataModel.DefaultOrder = " order_man asc";
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mirrors the brand summary but splits each salesperson by item class, taking commission
        /// as sheet_amt times cls_rate.
        /// </summary>
        public DataTable GetWsmOperCommClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // For example, a sheet_amt of 400 with cls_rate 0.05 gives a dpfm_amt of 20, and a
                // null cls_rate contributes 0. item_clsname is looked up per group from the
                // grouped item_clsno.
                string strSql = @"  
                select isnull(c.order_man,'') as order_man,
       oper_name = (select oper_name from t_sys_operator where oper_id = isnull(c.order_man,'')),
       sum_money=sum(c.sheet_amt),
       a.item_clsno, 
       sum(c.sheet_amt*isnull(c.cls_rate,0)) as dpfm_amt,
       sum(c.sheet_amt-c.real_qty*c.cost_price) as porfit_amt,
       item_clsname = (select item_clsname from t_bd_item_cls where item_clsno = a.item_clsno), 
	   (case when isnull(sum(c.sheet_amt),0) = 0 then 0 else sum(c.sheet_amt-c.real_qty*c.cost_price)/sum(c.sheet_amt) end) as porfit_rate 
from t_im_flow  c,t_bd_item_info a
where c.trans_no in('SO','RI','SI')
and c.item_no=a.item_no
and (c.branch_no like @branchNo)
and (c.oper_date between @beginDate and @endDate)
and (isnull(c.order_man,'') like @operId)
        and ( c.trans_no like @transNo) and isnull(c.order_man,'')!='' ";
                // The permission fragment on alias a is appended before grouping so that it stays
                // in the WHERE clause.
                strSql += GetGrantSQL(null, "a", "a", model);
                // Groups by salesperson and item class, giving one row for each pair that has flow
                // rows in range.
                strSql +=@"
group by isnull(c.order_man,''),
	 a.item_clsno
			
			";

                SqlParameter[] sqlParams = GetParam(model);
                //分页查询
                dataModel.DefaultOrder = " order_man asc";
                // Rows are sorted by order_man unless dataModel specifies another order.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        }
}
