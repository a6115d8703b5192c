/*
 * Builds the parameterised T-SQL for several report queries and returns one page of each result as
 * a DataTable: requisition details, item in/out analysis, two warning lists over inventory sheets,
 * deposit records, and cashier and system operation logs. Each method follows the same path. It
 * writes fixed SQL text, sometimes adds optional conditions depending on which fields of the
 * SheetQueryParamsEntity are filled, and builds SqlParameter values that are mostly LIKE patterns.
 * It then passes the SQL, the parameters and the PagingDataModel to GCommonDal.GetPagingData. The
 * methods share no state and can be called in any order; only the two log queries change the
 * PagingDataModel first, by overwriting its OrderStr.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;
using log4net;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 报表查询类
    /// </summary>
    public partial class RptQueryDal
    {
        /// <summary>
        /// 要货明细查询
        /// </summary>
        public DataTable GetReplenishDetails(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            // The three tables are joined in the WHERE clause, so each row is one detail line of
            // an approved sheet with trans_no 'DY'. Sheets whose order_status is '5' keep only
            // lines with a non-zero order_qty, a NULL order_qty counting as 0; other statuses keep
            // all lines. do_amt and dy_amt price the ordered and real quantities at valid_price:
            // order_qty 10, real_qty 8 and valid_price 2.5 give do_amt 25 and dy_amt 20.
            // sale_price falls back to the item master's sale_price when the detail line has none.
            strSql.Append(@" SELECT  t_pm_sheet_master.d_branch_no,
                                     d_branch_name=(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.d_branch_no) ,
                                     branch_name=(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.branch_no) ,
                                     t_pm_sheet_master.branch_no,   
                                     t_pm_sheet_master.sheet_no,
                                     t_pm_sheet_detail.item_no,   
                                     t_bd_item_info.item_subno,   
                                     t_bd_item_info.item_name,   
                                     t_bd_item_info.item_clsno,
                                     item_clsname =(select item_clsname from t_bd_item_cls where item_clsno=t_bd_item_info.item_clsno)  ,   
                                     t_bd_item_info.item_brand,
                                     brand_name=(SELECT code_name FROM t_bd_base_code WHERE code_id=t_bd_item_info.item_brand AND type_no='PP'),
                                     t_pm_sheet_detail.orgi_price,
                                     t_pm_sheet_detail.valid_price,
                                     sale_price = ISNULL(t_pm_sheet_detail.sale_price, t_bd_item_info.sale_price) ,
                                     t_bd_item_info.item_size,   
                                     (t_pm_sheet_detail.order_qty) AS do_qty,
                                     (t_pm_sheet_detail.order_qty*dbo.t_pm_sheet_detail.valid_price) AS do_amt,
                                     (t_pm_sheet_detail.real_qty * t_pm_sheet_detail.valid_price) as dy_amt,   
                                     (t_pm_sheet_detail.real_qty) as dy_qty,
	                                 t_bd_item_info.unit_no,
                                     t_pm_sheet_master.work_date,
                                     t_pm_sheet_master.oper_id,
                                     oper_name = ( SELECT TOP 1 oper_name
					                              FROM     t_sys_operator
					                              WHERE    oper_id = t_pm_sheet_master.oper_id
					                            ),
		                             t_pm_sheet_master.oper_date 
                                FROM t_pm_sheet_detail,   
                                     t_pm_sheet_master,   
                                     t_bd_item_info 
                               WHERE ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no ) and  
                                     ( t_pm_sheet_detail.item_no = t_bd_item_info.item_no ) and  
                                     ( t_pm_sheet_master.trans_no = 'DY' ) AND  
                                     ( t_pm_sheet_master.approve_flag = '1' ) and
                                     ( (t_pm_sheet_master.order_status <>'5') or
                                     ( t_pm_sheet_master.order_status = '5' and isnull(t_pm_sheet_detail.order_qty,0)<>0) ) and
	                                 ( t_pm_sheet_master.work_date between @begionDate and @endDate) and
                                     ( t_pm_sheet_master.branch_no like @branch_no ) and  
                                     ( t_bd_item_info.item_no LIKE @item_no)AND 
                                     ( t_bd_item_info.item_clsno LIKE @item_clsno) AND
                                     ( t_bd_item_info.item_brand LIKE @item_brand)");
            // Whatever GetGrantSQL returns is joined straight after the last LIKE condition with
            // no separator added here, so any text it returns must begin with its own connector,
            // such as AND, for the SQL to stay valid. The first argument is null here, whereas
            // GetItemAnalyse passes the sheet master table.
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            // Every filter is a prefix match. string.Format turns a null or empty field into "%",
            // which matches any non-NULL value, so an unset field drops that filter. BranchNo "01"
            // gives "01%", matching "01" and "0105". Rows whose branch, class or brand column is
            // NULL are still excluded, because LIKE never matches NULL.
            SqlParameter[] parm = new[]
            {
                            new SqlParameter("@begionDate", model.BeginDate),
                            new SqlParameter("@endDate", model.EndDate),
                            new SqlParameter("@branch_no", string.Format("{0}%",model.BranchNo)),
                            new SqlParameter("@item_no", string.Format("{0}%",model.ItemNo)),
                            new SqlParameter("@item_clsno",string.Format("{0}%",model.ItemClsNo)),
                            new SqlParameter("@item_brand", string.Format("{0}%",model.BrandNo))
                        };

            // The SQL carries no ORDER BY of its own; it is passed with the parameters and
            // dataModel to GCommonDal.GetPagingData, whose DataTable is returned unchanged.
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parm);

        }

        /// <summary>
        /// 商品进销分析　
        /// </summary>
        public DataTable GetItemAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            // Detail lines of approved 'DY' and 'AP' sheets in the date range are summed per
            // branch pair and item. Two lines with real_qty 3 and 5 at valid_price 2.0 give
            // real_qty 8 and sub_amt 16. stock_qty adds t_im_branch_stock for the item over
            // branches whose number starts with the trimmed d_branch_no and whose trade_type is
            // '5', and is 0 when none match. The rtrim keeps trailing padding in d_branch_no from
            // breaking that prefix. The class and brand name subqueries are allowed in this
            // grouped select because item_clsno and item_brand are GROUP BY columns.
            strSql.Append(@"SELECT t_pm_sheet_master.d_branch_no,   
                                   t_pm_sheet_master.branch_no,   
                                   t_pm_sheet_detail.item_no,   
                                   t_bd_item_info.item_subno,   
                                   t_bd_item_info.item_name,   
                                   t_bd_item_info.item_clsno,
                                   item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno),
                                   t_bd_item_info.item_size,   
			                          t_bd_item_info.item_brand,
			                          brand_name = (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand),
                                   t_bd_item_info.price,   
                                   t_bd_item_info.sale_price,   
                                   t_bd_item_info.main_supcust,   
                                   t_bd_item_info.purchase_spec,   
                                   t_bd_item_info.item_stock,   
                                   sum(t_pm_sheet_detail.real_qty * t_pm_sheet_detail.valid_price) as sub_amt,   
                                   sum(t_pm_sheet_detail.real_qty) as real_qty,
                                   stock_qty=isnull(( select sum(stock_qty) from t_im_branch_stock 
						                            where item_no=t_pm_sheet_detail.item_no 
						                              and branch_no like rtrim(t_pm_sheet_master.d_branch_no) + '%'
						                              and branch_no in (select branch_no from t_bd_branch_info where branch_no like rtrim(t_pm_sheet_master.d_branch_no) + '%'  and trade_type = '5')
						                            ) ,0) ,
                                   t_bd_item_info.pro_code1,
                                   t_bd_item_info.pro_code2
                            FROM t_pm_sheet_detail,   
                                 t_pm_sheet_master,   
                                 t_bd_item_info 
                           WHERE ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no ) and  
                                 ( t_pm_sheet_detail.item_no = t_bd_item_info.item_no ) and  
                                 ( t_pm_sheet_master.trans_no in( 'DY','AP') ) AND  --
                                 ( t_pm_sheet_master.approve_flag = '1' ) and
			                     ( t_pm_sheet_master.work_date between @begionDate and @endDate) and
                                 ( t_pm_sheet_master.branch_no like @branch_no ) and  
                                   t_pm_sheet_detail.item_no like @item_no and
                                   t_bd_item_info.item_clsno like @item_clsno and
                                   t_bd_item_info.item_subno like '%' and
			                       t_bd_item_info.item_brand like @item_brand ");
            // The GetGrantSQL text lands between the last WHERE condition and the GROUP BY
            // appended next, so it can only add conditions. Here the sheet master table is passed
            // as its first argument.
            strSql.Append(GetGrantSQL("t_pm_sheet_master", "t_bd_item_info", "t_bd_item_info", model));
            // Every plain column in the select list must appear in this list, including the
            // columns the correlated subqueries refer to. A plain column added to the select but
            // not here makes SQL Server reject the query.
            strSql.Append(@"group by t_pm_sheet_master.d_branch_no,   
                                     t_pm_sheet_master.branch_no,   
                                     t_pm_sheet_detail.item_no,   
                                     t_bd_item_info.item_subno,   
                                     t_bd_item_info.item_name,   
                                     t_bd_item_info.item_clsno,   
                                     t_bd_item_info.item_size,   
			                         t_bd_item_info.item_brand,
                                     t_bd_item_info.price,   
                                     t_bd_item_info.sale_price,   
                                     t_bd_item_info.main_supcust,   
                                     t_bd_item_info.purchase_spec,   
                                     t_bd_item_info.item_stock,
                                     t_bd_item_info.pro_code1,
                                     t_bd_item_info.pro_code2
            ");
            // Unlike GetReplenishDetails, branch and item numbers are matched anywhere in the
            // value: "%01%" also matches "1010". Class and brand stay prefix matches. A null field
            // still becomes a pattern that matches any non-NULL value.
            SqlParameter[] parm = new[]
            {
                            new SqlParameter("@begionDate", model.BeginDate),
                            new SqlParameter("@endDate", model.EndDate),
                            new SqlParameter("@branch_no", string.Format("%{0}%",model.BranchNo)),
                            new SqlParameter("@item_no", string.Format("%{0}%",model.ItemNo)),
                            new SqlParameter("@item_clsno", string.Format("{0}%",model.ItemClsNo)),
                            new SqlParameter("@item_brand", string.Format("{0}%",model.BrandNo))
                        };

            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parm);
        }

        /// <summary>
        /// 配货车间预警查询查询
        /// </summary>
        public DataTable GetDcmDIAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The first half of the UNION takes approved 'DO' sheets in the oper_date range
                // whose d_branch_no starts with D_branchNo and whose in_flag is not '2', a NULL
                // in_flag counting as not '2'. md_flag <> '1' also drops rows whose md_flag is
                // NULL, because a comparison with NULL is never true.
                StringBuilder strSql = new StringBuilder();
                //配销单
                strSql.Append(@"select  t_im_sheet_master.*, 
                        dbo.fn_get_branch_name(t_im_sheet_master.branch_no) as branch_name2,
                        dbo.fn_get_branch_name(t_im_sheet_master.d_branch_no) as d_branch_name2,
                        ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                        ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                        from t_im_sheet_master
                        where  approve_flag='1' and trans_no in ('DO')  and (in_flag<>'2' or in_flag is null) 
                                and oper_date between @begionDate and @endDate  AND d_branch_no like @d_branch_no and md_flag <> '1'");
                // The branch filter is optional and is added to each half separately, because each
                // SELECT of the UNION has its own WHERE. Appending it once, after the union text,
                // would narrow only the second half.
                if (!string.IsNullOrEmpty(model.BranchNo))
                {
                    // It is appended before the union text, which starts with a space, so the two
                    // pieces do not run together.
                    strSql.Append(" AND branch_no LIKE @branch_no");
                }

                // The second half takes 'MM' sheets with db_no '-' and an in_flag other than '2',
                // NULL counting as '0'. It uses the same date and d_branch_no filters but has no
                // approve_flag or md_flag test. Both halves select the same column list so the
                // UNION lines up, and UNION drops rows that are identical in every column.
                strSql.AppendLine(@" union 
                        select t_im_sheet_master.*, 
                        dbo.fn_get_branch_name(t_im_sheet_master.branch_no) as branch_name2,
                        dbo.fn_get_branch_name(t_im_sheet_master.d_branch_no) as d_branch_name2,
                        ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                        ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                        from t_im_sheet_master  where  trans_no='MM' and (db_no='-') and isnull(in_flag,'0')<>'2' 
                             and oper_date between @begionDate and @endDate  AND d_branch_no like @d_branch_no ");
                // The same optional filter is added for the 'MM' half; it follows the line break
                // that AppendLine added.
                if (!string.IsNullOrEmpty(model.BranchNo))
                {
                    strSql.Append(" AND branch_no LIKE @branch_no");
                }

                // @d_branch_no is a prefix match built by concatenation, so a null D_branchNo
                // gives "%". @branch_no is a contains match and is referenced only when BranchNo
                // was non-empty above.
                SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@begionDate", model.BeginDate), 
                    new SqlParameter("@endDate", model.EndDate),
                    new SqlParameter("@d_branch_no", model.D_branchNo+"%"),
                    new SqlParameter("@branch_no", string.Format("%{0}%", model.BranchNo)),
                };

                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception e)
            {
                // Rethrows the caught exception object, so every failure while building the SQL or
                // inside GetPagingData reaches the caller.
                throw e;
            }
        }

        /// <summary>
        /// 货款预警查询
        /// </summary>
        public DataTable GetDcmAPAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // Selects approved 'AP' sheets in the oper_date range for exactly one branch_no,
                // leaving out any sheet whose number appears as voucher_no on an approved 'DO'
                // sheet. The ISNULL matters: with NOT IN, a single NULL voucher_no in the subquery
                // would make the test unknown for every row and return nothing, so NULLs become
                // ''. Because branch_no is compared with =, BranchNo is used as given and no
                // wildcard widening applies.
                strSql.Append(@" select t_im_sheet_master.*, 
                                        dbo.fn_get_branch_name(t_im_sheet_master.branch_no) as branch_name2,
                                        dbo.fn_get_branch_name(t_im_sheet_master.d_branch_no) as d_branch_name2,
                                        ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                                        ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                                        ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                                        from t_im_sheet_master
                                        where  approve_flag=1 and trans_no in ('AP')   
                                               and oper_date between @begionDate and @endDate  
                                               AND branch_no = @branch_no
                                               AND sheet_no NOT IN (  select ISNULL(voucher_no,'') from t_im_sheet_master where trans_no IN ('DO') AND approve_flag=1)");
                // This adds a condition on d_branch_no alongside the exact branch_no match above,
                // so it narrows the result and never widens it. Both must hold.
                if (!string.IsNullOrEmpty(model.D_branchNo))
                {
                    // D_branchNo is matched anywhere inside d_branch_no, so "02" also matches
                    // "1020".
                    strSql.Append(" AND d_branch_no LIKE @d_branch_no");
                }


                // @branch_no carries BranchNo unchanged. @d_branch_no is always built, even when
                // its condition was not appended.
                SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@begionDate", model.BeginDate), 
                    new SqlParameter("@endDate", model.EndDate),
                    new SqlParameter("@branch_no", model.BranchNo),
                    new SqlParameter("@d_branch_no", string.Format("%{0}%", model.D_branchNo))
                };

                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 寄存查询
        /// </summary>
        public DataTable GetDepositQueryData(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            // Each row is one deposit record joined to its payment flow line with flow_id 1, its
            // item, branch, operator and item class. All the joins are inner, so a deposit missing
            // any of these rows does not appear. left_qty is jc_qnty minus take_qnty, a NULL
            // take_qnty counting as 0: 10 deposited and 4 taken gives 6. The tests against a bare
            // '%' still drop rows whose item_subno, item_clsno or main_supcust is NULL, while the
            // brand and card_id tests wrap the column in isnull so NULLs pass.
            strSql.Append(@" SELECT a.flow_no,   
                                    a.branch_no,
			                        d.branch_name,
                                    a.item_no,   
                                    a.source_price,   
                                    a.sale_price,   
                                    a.jc_qnty,
			                        a.take_qnty,
			                        left_qty = a.jc_qnty - isNull(a.take_qnty, 0),
                                    a.sale_money,   
                                    a.oper_id,
                                    e.oper_name, 
                                    a.sale_man, 
                                    sale_name=(select top 1 sale_name from t_rm_saleman where branch_no=a.branch_no  and sale_id=a.sale_man),
                                    a.oper_date,   
                                    c.item_subno,   
                                    c.item_clsno, 
			                        f.item_clsname,  
                                    c.item_name,   
                                    c.item_size,   
      	                            c.pro_code1,
			                        c.pro_code2,
			                        c.pro_code3,
			                        c.pro_code4,
			                        c.pro_code5,
			                        c.pro_code6,
                                    c.item_brand,
                                    brand_name=(SELECT top 1 item_brandname FROM t_bd_item_brand WHERE t_bd_item_brand.item_brandno = c.item_brand),
			                        a.card_id,
			                        a.card_no,
			                        card_name=(select top 1 vip_name from t_rm_vip_info where card_id=a.card_id)
                                FROM t_rm_saleflow_jc_master a,   
                                    t_rm_payflow     b,
                                    t_bd_item_info   c,
			                        t_bd_branch_info d,
			                        t_sys_operator e,
			                        t_bd_item_cls f
                                WHERE ( a.oper_date between @begionDate AND @endDate ) and
       	                            ( a.branch_no like @branch_no ) and
			                        ( '0' = '0' or ('0' = '1' and a.jc_qnty - isNull(a.take_qnty, 0) > 0 ) ) and
			                        ( isnull(a.card_id,'') like @card_id ) AND
       	                            ( c.item_no like @item_no ) and
       	                            ( c.item_subno like '%' ) and
       	                            ( c.item_clsno like '%' ) and
       	                            ( c.main_supcust like '%' ) and
       	                            ( isnull(c.item_brand,'') like '%' ) and
       	                            ( a.flow_no like @flow_no ) and
			                        ( a.branch_no = b.branch_no ) and
                                    ( a.flow_no = b.flow_no ) and
			                        ( b.flow_id=1 ) and
			                        ( a.item_no = c.item_no ) and
			                        ( d.branch_no = a.branch_no ) and
			                        ( e.oper_id = a.oper_id ) and
			                        ( f.item_clsno = c.item_clsno )
                ");

            // BranchNo goes in without wildcards, so this LIKE matches only the exact text unless
            // the value itself contains % or _. Flow number, item number and card id are contains
            // matches: FlowNo "123" gives "%123%". Because card_id is wrapped in isnull, an empty
            // CardID gives "%%", which keeps deposits that have no card.
            SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@begionDate", model.BeginDate), 
                    new SqlParameter("@endDate", model.EndDate),
                    new SqlParameter("@branch_no", model.BranchNo),
                    new SqlParameter("@flow_no", "%"+ model.FlowNo +"%"),
                    new SqlParameter("@item_no", "%"+ model.ItemNo +"%"),
                    new SqlParameter("@card_id", "%"+ model.CardID + "%")
                };
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), param);
        }
        /// <summary>
        /// 获取收银操作日志
        /// </summary>
        public DataTable GetSysPosLog(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The CASE turns each listed cashier operation code into a readable label and passes
            // any other code through unchanged. The label is returned under the same name,
            // oper_type, while the WHERE clause names t_rm_operator_log.oper_type and so still
            // filters on the raw code. Cashier names come from t_sys_operator by matching oper_id
            // against cashier_no.
            string strSql = @"SELECT t_rm_operator_log.cashier_no,
                           cashier_name =(select oper_name from t_sys_operator where oper_id =cashier_no),   
                           
                           oper_type =(
                                        case when oper_type='DEL' THEN '单品取消'
                                             when oper_type='RET' THEN '退货'
                                             when oper_type='OPD' THEN '开钱箱'
                                             when oper_type='CAN' THEN '作废'
                                             when oper_type='GDJ' THEN '挂单'
                                             when oper_type='FLO' THEN '流水删除'
                                             when oper_type='CHA' THEN '换货'
                                             when oper_type='DCT' THEN '整单折扣'
                                             when oper_type='OCT' THEN '单笔折扣'
                                             when oper_type='DSH' THEN '收取订金'
                                             when oper_type='GIV' THEN '赠送'
                                             when oper_type='GSH' THEN '挂账回款'
                                             when oper_type='GWQ' THEN '购物券'
                                             when oper_type='LOK' THEN '查询交易'
                                             when oper_type='PLU' THEN '商品交易录入'
                                             when oper_type='PRC' THEN '调价'
                                             when oper_type='NTI' THEN '收取现金'
                                             when oper_type='NUM' THEN '数量调整'
                                             when oper_type='RDSH' THEN '返还订金'
                                             when oper_type='GRA' THEN '授权'
                                        else oper_type end) ,  
                                             t_rm_operator_log.oper_date,   
                                             t_rm_operator_log.money,   
                                             t_rm_operator_log.memo,   
                                             t_rm_operator_log.shift,   
                                             t_rm_operator_log.sheet_no,
                                             t_rm_operator_log.item_no,   
                                             t_rm_operator_log.process ,
			                                 t_rm_operator_log.award_grant
                       FROM t_rm_operator_log   
               WHERE --t_rm_operator_log.oper_type not in('RET','OPD','DEL','GDJ','CAN','FLO' ) and
                      ( t_rm_operator_log.oper_date between @begindate and @enddate ) and
                      ( t_rm_operator_log.cashier_no like @cashierNo) and
                      ( t_rm_operator_log.oper_type like @oper_type) ";
            // The operation-type pattern is built from model.BrandNo as a prefix, so callers put
            // the code there: "RET" gives "RET%". The cashier filter is a contains match on
            // OperID.
            SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@begindate", model.BeginDate), 
                    new SqlParameter("@enddate", model.EndDate),
                    new SqlParameter("@cashierNo", "%"+ model.OperID +"%"),
                    new SqlParameter("@branchno", model.BranchNo + "%"),
                    new SqlParameter("@oper_type", model.BrandNo + "%"),
                };

            // Forces ascending oper_date order and replaces whatever OrderStr the caller set on
            // dataModel.
            dataModel.OrderStr = " oper_date asc";

            return GCommonDal.GetPagingData(dataModel, strSql, param);
        }

        /// <summary>
        /// Returns one page of t_sys_operator_log rows in the oper_date range, each with all log
        /// columns plus model_name and the operator's name. model_name is the sheet name from
        /// t_sys_sheet_no for the row's trans_no, or the trans_no itself when none is found.
        /// </summary>
        public DataTable GetSysLog(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The model_name and oper_name subqueries have no TOP 1, so they depend on sheet_id
            // and oper_id each identifying at most one row; a second match makes SQL Server raise
            // an error. Because the query uses select *, the result's columns follow whatever
            // columns t_sys_operator_log has.
            string strSql = @"select * ,
                model_name = isnull((select sheet_name from t_sys_sheet_no where sheet_id = t_sys_operator_log.trans_no),t_sys_operator_log.trans_no),
                oper_name =(select oper_name from t_sys_operator where t_sys_operator.oper_id =t_sys_operator_log.oper_id)
               --,branch_name =(select branch_name from t_bd_branch_info where branch_no = t_sys_operator_log.branch_no)
			 FROM t_sys_operator_log 
             where ( t_sys_operator_log.oper_date between @begindate and @enddate ) and
                      ( t_sys_operator_log.oper_id like @oper_id) and
                      ( t_sys_operator_log.trans_no like @transNo) and
                        (t_sys_operator_log.branch_no like @branchno)";
            // The trans_no filter reads model.ItemNo wrapped in % on both sides, and the operator
            // is a contains match on OperID. The branch is a prefix match, so a null BranchNo
            // gives "%", which still drops log rows whose branch_no is NULL.
            SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@begindate", model.BeginDate), 
                    new SqlParameter("@enddate", model.EndDate),
                    new SqlParameter("@oper_id", "%"+ model.OperID +"%"),
                    new SqlParameter("@transNo", "%"+ model.ItemNo +"%"),
                    new SqlParameter("@branchno", model.BranchNo + "%")
                };

            // As in GetSysPosLog, the caller's OrderStr is replaced by ascending oper_date before
            // paging.
            dataModel.OrderStr = " oper_date asc";

            return GCommonDal.GetPagingData(dataModel, strSql, param);
        }
    }
}
