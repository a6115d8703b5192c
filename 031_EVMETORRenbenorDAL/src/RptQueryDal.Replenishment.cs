/*
 * Builds the SQL behind the transfer-out and replenishment reports and returns one page of results
 * as a DataTable. Each public method writes a fixed T-SQL SELECT into a StringBuilder and may
 * append extra filter text. It binds the caller's SheetQueryParamsEntity values as SqlParameters,
 * mostly as prefix LIKE patterns, and passes the SQL text, the parameters and the PagingDataModel
 * to GCommonDal.GetPagingData. The methods share no state with each other, so they can be called
 * in any order; only GetOutStateHZ also reads GVar.BranchNo.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 出库单查询
        /// </summary>
        public DataTable GetOutStateHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The SQL is assembled in this builder so that an optional data-grant condition can be
            // added after the fixed text.
            StringBuilder strBuilder = new StringBuilder();

            // Outer rows are approved DO sheets in the oper_date range. Subquery a lists approved
            // DI sheets, with their summed large_qty, that point back to a DO sheet through
            // voucher_no. The RIGHT JOIN keeps DO sheets that have no DI sheet, and ISNULL turns
            // their DI columns into 0. A DO sheet referenced by two DI sheets of 100 and 50
            // appears twice, with di_sheet_amt 100 and 50 and di_sum_amt 150 on both rows, because
            // subquery b totals DI amounts per DO sheet. Subquery c totals the DO sheet's own
            // detail large_qty. For in_flag, '2' and '1' get their own labels and every other
            // value, NULL included, falls to the last label.
            strBuilder.Append(@"SELECT  t_im_sheet_master.sheet_no ,
                                    branch_no ,
                                    branch_name = dbo.fn_get_branch_name(branch_no) ,
                                    d_branch_no ,
                                    d_branch_name = dbo.fn_get_branch_name(d_branch_no) ,
                                    t_im_sheet_master.work_date ,
                                    t_im_sheet_master.confirm_man ,
                                    confirm_manname = ( SELECT TOP 1
                                                                oper_name
                                                        FROM    t_sys_operator
                                                        WHERE   oper_id = t_im_sheet_master.confirm_man
                                                      ) ,
                                    t_im_sheet_master.sheet_amt ,
                                    in_flag = ( CASE t_im_sheet_master.in_flag
                                                  WHEN '2' THEN '已收货'
                                                  WHEN '1' THEN '部分收货'
                                                  ELSE '未收货'
                                                END ) ,
                                    di_sheet_no = a.sheet_no ,
                                    di_work_date = a.work_date ,
                                    di_confirm_man = a.confirm_man ,
                                    di_confirm_manname = ( SELECT TOP 1
                                                                    oper_name
                                                           FROM     t_sys_operator
                                                           WHERE    oper_id = a.confirm_man
                                                         ) ,
                                    di_sheet_amt = ISNULL(a.sheet_amt, 0) ,
                                    di_sum_amt = ISNULL(b.sum_amt, 0) ,
                                    sum_qty = ISNULL(c.sum_qty, 0) ,
                                    di_sum_qty = ISNULL(a.sum_qty, 0)
                             FROM   ( SELECT    voucher_no ,
                                                a.sheet_no ,
                                                work_date ,
                                                confirm_man ,
                                                sheet_amt ,
                                                SUM(large_qty) AS sum_qty
                                      FROM      t_im_sheet_master a ,
                                                t_im_sheet_detail b
                                      WHERE     trans_no = 'DI'
                                                AND ISNULL(approve_flag, '0') = '1'
                                                AND a.sheet_no = b.sheet_no
                                      GROUP BY  voucher_no ,
                                                a.sheet_no ,
                                                work_date ,
                                                confirm_man ,
                                                sheet_amt
                                    ) a
                                    RIGHT JOIN t_im_sheet_master ON ( t_im_sheet_master.sheet_no = a.voucher_no )
                                    LEFT JOIN ( SELECT  a.sheet_no ,
                                                        SUM(b.sheet_amt) AS sum_amt
                                                FROM    t_im_sheet_master a ,
                                                        t_im_sheet_master b
                                                WHERE   ( a.oper_date BETWEEN @begionDate AND @endDate )
                                                        AND ( a.trans_no = 'DO' )
                                                        AND ( b.trans_no = 'DI' )
                                                        AND ( ISNULL(a.approve_flag, '0') = '1' )
                                                        AND ( ISNULL(b.approve_flag, '0') = '1' )
                                                        AND ( a.sheet_no = b.voucher_no )
                                                        AND ( a.branch_no LIKE '%' )
                                                        AND ( a.d_branch_no LIKE '%' )
                                                GROUP BY a.sheet_no
                                              ) b ON ( t_im_sheet_master.sheet_no = b.sheet_no )
                                    LEFT JOIN ( SELECT  SUM(large_qty) AS sum_qty ,
                                                        b.sheet_no
                                                FROM    t_im_sheet_detail a ,
                                                        t_im_sheet_master b
                                                WHERE   a.sheet_no = b.sheet_no
                                                        AND b.trans_no = 'DO'
                                                GROUP BY b.sheet_no
                                              ) c ON ( t_im_sheet_master.sheet_no = c.sheet_no )
                             WHERE  ( oper_date BETWEEN @begionDate AND @endDate )
                                    AND (t_im_sheet_master.trans_no = 'DO' and t_im_sheet_master.branch_no like @local_branch_no) 
                                    AND ( ISNULL(approve_flag, '0') = '1' )
                                    AND ( branch_no LIKE @branch_no )
                                    AND ( d_branch_no LIKE @d_branch_no )  ");
            // Added only when a grant branch is set, so the report is not restricted for users
            // without one. It keeps sheets whose source or destination branch starts with that
            // value.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strBuilder.Append(" AND (t_im_sheet_master.branch_no LIKE @grant_branch OR t_im_sheet_master.d_branch_no LIKE @grant_branch) ");
            }
            // Parameter names must match the placeholders in the SQL exactly, including the
            // spelling @begionDate. Branch values become prefix patterns, so "BR01" turns into
            // "BR01%" and matches both BR01 and BR0101. @local_branch_no ties the DO sheets to
            // branches under GVar.BranchNo.
            SqlParameter[] parameters ={
                                        new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)),
                                        new SqlParameter("@begionDate",model.BeginDate),
                                        new SqlParameter("@endDate",model.EndDate),
                                        
                                        new SqlParameter("@d_branch_no",string.Format("{0}%",model.D_branchNo)),
                                        new SqlParameter("@local_branch_no",GVar.BranchNo + "%"),
                                        new SqlParameter("@grant_branch",model.DataGrantBranch + "%")
                                    };

            // The finished SQL text and the parameters go to GCommonDal.GetPagingData along with
            // dataModel, and its DataTable is returned as it is.
            return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 电叫发货门店出库情况
        /// </summary>
        public DataTable GetDYSheetState(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Any exception from building or running the query is passed on to the caller.
            try
            {
                StringBuilder strBuilder = new StringBuilder();

                // Lists approved DY sheets whose work_date falls in the range, one row per sheet.
                // Branch names come from correlated lookups in t_bd_branch_info. work_date is
                // converted with style 121 into char(10), which keeps only the yyyy-mm-dd part,
                // and a NULL print_num shows as 0. order_status maps '0', '1', '2', '6', '3' and
                // '5' to labels, and in_flag maps '2', '1' and '5'. Any other code, NULL included,
                // takes the ELSE label in each CASE.
                strBuilder.Append(@"  SELECT t_pm_sheet_master.branch_no,
                                         branch_name =(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.branch_no)  , 
                                         t_pm_sheet_master.d_branch_no,   
                                         d_branch_name=(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.d_branch_no),
                                         convert(char(10),t_pm_sheet_master.work_date,121) as work_date,
                                         t_pm_sheet_master.sheet_no,   
                                         --t_pm_sheet_master.order_status,   
                                         t_pm_sheet_master.valid_date,
			                             --t_pm_sheet_master.in_flag,
			                             t_pm_sheet_master.memo,
			                             isnull(t_pm_sheet_master.print_num,0) as print_num,
			                             (CASE t_pm_sheet_master.order_status WHEN '0' THEN  '待处理' WHEN '1' THEN  '部分发货' WHEN '2' THEN '全部发货'  WHEN  '6' THEN '正在处理'  WHEN  '3' THEN '部分收货'
							                              WHEN  '5' THEN '已终止'     ELSE '全部收货' end) order_status,   
		                                 (CASE in_flag WHEN '2' THEN '全部到货' WHEN '1' THEN '部分到货' WHEN '5' THEN '已终止' ELSE  '未到货' end	) in_flag  
                                   FROM t_pm_sheet_master 
                                   WHERE ( t_pm_sheet_master.trans_no = 'DY') AND  
                                         ( t_pm_sheet_master.approve_flag = '1' ) and
			                             ( t_pm_sheet_master.work_date between @begionDate and @endDate) and
                                         ( t_pm_sheet_master.branch_no like @D_branchNo) AND
                                         ( t_pm_sheet_master.sheet_no like @sheet_no)");
                // @D_branchNo is built from model.D_branchNo but the SQL compares it with the
                // sheet's branch_no column. Both it and @sheet_no are prefix patterns.
                SqlParameter[] parameters ={
                                        new SqlParameter("@begionDate",model.BeginDate),
                                        new SqlParameter("@endDate",model.EndDate),
                                        new SqlParameter("@D_branchNo",string.Format("{0}%",model.D_branchNo)),
                                        new SqlParameter("@sheet_no",string.Format("{0}%",model.SheetNo))
                                     };

                // The SQL and parameters are passed unchanged to the shared paging helper.
                return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 调入品项分析
        /// </summary>
        public DataTable GetInItemAnalyse(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
            StringBuilder strBuilder = new StringBuilder();

            // Returns one row per detail line of approved DY sheets. A sheet whose status is '5'
            // keeps only the lines whose order_qty is not zero. cy_qty is real_qty minus come_num,
            // so real 10 and come 4 give 6. dh_pr is come_num divided by real_qty and is forced to
            // 0 when real_qty is 0 or NULL, which avoids a division by zero. stock_qty adds up
            // stock of branches whose number starts with the trimmed d_branch_no and whose
            // trade_type is '5', and is 0 when none match.
            strBuilder.Append(@"SELECT t_pm_sheet_master.d_branch_no,  
                                     d_branch_name=(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.d_branch_no) ,
                                     t_pm_sheet_master.branch_no,   
	                                 branch_name=(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.branch_no),
                                     convert(char(10),t_pm_sheet_master.work_date,121) as work_date,   
                                     t_pm_sheet_master.sheet_no,   
                                     order_status = ( CASE t_pm_sheet_master.order_status
                                                       WHEN '0' THEN '待处理'
                                                       WHEN '1' THEN '部分发货'
                                                       WHEN '2' THEN '全部发货'
                                                       WHEN '3' THEN '部分收货'
                                                       WHEN  '6' THEN '正在处理'
                                                       WHEN  '5' THEN '已终止'
                                                       ELSE '全部收货'
                                                     END ) ,
                                     t_pm_sheet_master.valid_date,   
                                     t_pm_sheet_detail.item_no,   
                                     t_pm_sheet_detail.order_qty,   
                                     t_pm_sheet_detail.real_qty,   
                                     cy_qty = ISNULL(real_qty, 0) - ISNULL(come_num, 0) ,
                                     dh_pr = ( CASE WHEN ISNULL(real_qty, 0) = 0 THEN 0
                                                    ELSE ISNULL(come_num, 0) / ISNULL(real_qty, 0)
                                              END ) ,
                                     t_bd_item_info.item_subno,   
                                     t_bd_item_info.item_name,   
                                     t_bd_item_info.item_clsno, 
                                     item_clsname =(select item_clsname from t_bd_item_cls where item_clsno=t_bd_item_info.item_clsno)  ,
                                     t_bd_item_info.item_size,   
                                     t_bd_item_info.price,   
                                     t_bd_item_info.sale_price,   
                                     t_bd_item_info.main_supcust,   
                                     t_bd_item_info.purchase_spec,   
                                     t_bd_item_info.item_stock,   
                                     stock_qty=isnull(( select sum(stock_qty) from t_im_branch_stock 
						                            where item_no=t_pm_sheet_detail.item_no 
						                              and branch_no like rtrim(t_pm_sheet_master.d_branch_no) + '%' 
						                              and branch_no in (select branch_no from t_bd_branch_info where branch_no like rtrim(t_pm_sheet_master.d_branch_no) + '%'  and trade_type = '5')
						                            ) ,0) ,
			                         t_pm_sheet_detail.come_num,
			                         t_bd_item_info.unit_no,
                                     confirm_man,
			                         t_bd_item_info.pur_unit
                                FROM t_pm_sheet_detail,   
                                     t_pm_sheet_master,   
                                     t_bd_item_info 
                               WHERE ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no ) and  
                                     ( t_pm_sheet_detail.item_no = t_bd_item_info.item_no ) and  
                                     ( t_pm_sheet_master.trans_no = 'DY' ) AND  
                                     ( t_pm_sheet_master.approve_flag = '1' ) and
                                     ((ISNULL(t_pm_sheet_master.order_status,'0') <>'5') or
                                     (ISNULL(t_pm_sheet_master.order_status,'0') = '5' and isnull(t_pm_sheet_detail.order_qty,0)<>0) 
                                      ) and
	                                 ( t_pm_sheet_master.work_date between @begionDate and @endDate) and
                                     ( t_pm_sheet_master.branch_no like @branch_no ) and  
                                     t_pm_sheet_detail.item_no like @item_no and
                                     t_bd_item_info.item_clsno like @item_clsno and
                                     t_bd_item_info.item_subno like '%' ");
            // The fragment from GetGrantSQL is appended straight after the last WHERE condition.
            // Whatever it returns therefore becomes part of the row filter.
            strBuilder.Append(GetGrantSQL(string.Empty, "t_bd_item_info", "t_bd_item_info", model));
            SqlParameter[] parameters ={
                                        new SqlParameter("@begionDate",model.BeginDate),
                                        new SqlParameter("@endDate",model.EndDate),
                                        new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)),
                                        new SqlParameter("@item_no",string.Format("{0}%",model.ItemNo)),
                                        new SqlParameter("@item_clsno",string.Format("{0}%",model.ItemClsNo)) 
                                       };

            return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 调高品项分析
        /// </summary>
        public DataTable GetReplenisAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strBuilder = new StringBuilder();

            // Adds up detail lines per destination branch, source branch and item, over approved
            // DY and AP sheets. Sheets whose order_status is '2' are excluded. A NULL order_status
            // also fails the <> test, so those sheets drop out too. cy_qty sums real_qty minus
            // come_num line by line, with missing values treated as 0. stock_qty is a correlated
            // subquery keyed on item_no and d_branch_no, which works only because both columns are
            // in the GROUP BY.
            strBuilder.Append(@"SELECT  t_pm_sheet_master.d_branch_no ,
                                    d_branch_name = ( SELECT    branch_name
                                                      FROM      t_bd_branch_info
                                                      WHERE     branch_no = t_pm_sheet_master.d_branch_no
                                                    ) ,
                                    t_pm_sheet_master.branch_no ,
                                    branch_name = ( SELECT  branch_name
                                                    FROM    t_bd_branch_info
                                                    WHERE   branch_no = t_pm_sheet_master.branch_no
                                                  ) ,
                                    item_no = RTRIM(t_pm_sheet_detail.item_no) ,
                                    t_bd_item_info.item_subno ,
                                    t_bd_item_info.item_name ,
                                    t_bd_item_info.item_clsno ,
                                    item_clsname = ( SELECT item_clsname
                                                     FROM   t_bd_item_cls
                                                     WHERE  t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno
                                                   ) ,
                                    t_bd_item_info.item_size ,
                                    t_bd_item_info.item_brand ,
                                    brand_name = ( SELECT   code_name
                                                   FROM     dbo.t_bd_base_code
                                                   WHERE    code_id = t_bd_item_info.item_brand AND type_no='PP'
                                                 ) ,
                                    t_bd_item_info.price ,
                                    t_bd_item_info.sale_price ,
                                    t_bd_item_info.main_supcust ,
                                    sup_name = ( SELECT sup_name
                                                 FROM   t_bd_supcust_info
                                                 WHERE  supcust_flag = 'S'
                                                        AND t_bd_supcust_info.supcust_no = t_bd_item_info.main_supcust
                                               ) ,
                                    t_bd_item_info.purchase_spec ,
                                    t_bd_item_info.item_stock ,
                                    SUM(t_pm_sheet_detail.order_qty) AS order_qty ,
                                    SUM(t_pm_sheet_detail.real_qty) AS real_qty ,
                                    cy_qty = SUM(ISNULL(t_pm_sheet_detail.real_qty, 0) - ISNULL(come_num,
                                                                                          0)) ,
                                    SUM(ISNULL(come_num, 0)) AS come_num ,
                                    stock_qty = ISNULL(( SELECT SUM(stock_qty)
                                                         FROM   t_im_branch_stock
                                                         WHERE  item_no = t_pm_sheet_detail.item_no
                                                                AND branch_no LIKE RTRIM(t_pm_sheet_master.d_branch_no)
                                                                + '%'
                                                       ), 0) ,
                                    t_bd_item_info.pro_code1 ,
                                    t_bd_item_info.pro_code2
                            FROM    t_pm_sheet_detail ,
                                    t_pm_sheet_master ,
                                    t_bd_item_info
                            WHERE   ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no )
                                    AND ( t_pm_sheet_detail.item_no = t_bd_item_info.item_no )
                                    AND ( t_pm_sheet_master.trans_no IN ( 'DY', 'AP' ) )
                                    AND ( t_pm_sheet_master.approve_flag = '1' )
                                    AND ( t_pm_sheet_master.order_status <> '2' )
                                    AND ( t_pm_sheet_master.work_date BETWEEN @begionDate
                                                                      AND     @endDate )
                                    AND ( t_pm_sheet_master.branch_no LIKE @branch_no )
                                    AND t_pm_sheet_detail.item_no LIKE @item_no
                                    AND t_bd_item_info.item_clsno LIKE @item_clsno
                                    AND t_bd_item_info.item_brand LIKE @item_brand");
            // The grant fragment sits between the WHERE conditions and the GROUP BY, so it filters
            // detail rows before they are summed.
            strBuilder.Append(GetGrantSQL(string.Empty, "t_bd_item_info", "t_bd_item_info", model));
            // Every column in the SELECT that is not inside an aggregate or a correlated lookup
            // must appear here. Adding a plain column to the SELECT without listing it here makes
            // SQL Server reject the query.
            strBuilder.Append(@" GROUP BY t_pm_sheet_master.d_branch_no ,
                                      t_pm_sheet_master.branch_no ,
                                      t_pm_sheet_detail.item_no ,
                                      t_bd_item_info.item_subno ,
                                      t_bd_item_info.item_name ,
                                      t_bd_item_info.item_clsno ,
                                      t_bd_item_info.item_size ,
                                      t_bd_item_info.item_brand ,
                                      t_bd_item_info.price ,
                                      t_bd_item_info.sale_price ,
                                      t_bd_item_info.main_supcust ,
                                      t_bd_item_info.purchase_spec ,
                                      t_bd_item_info.item_stock ,
                                      t_bd_item_info.pro_code1 ,
                                      t_bd_item_info.pro_code2");
            // Unlike the other filters, @item_no is wrapped on both sides, so an item value "123"
            // also matches "A1234". The branch, class and brand filters stay prefix matches.
            SqlParameter[] parameters ={
                                        new SqlParameter("@begionDate",model.BeginDate),
                                        new SqlParameter("@endDate",model.EndDate),
                                        new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)),
                                        new SqlParameter("@item_no",string.Format("%{0}%",model.ItemNo)),
                                        new SqlParameter("@item_clsno",string.Format("{0}%",model.ItemClsNo)),
                                        new SqlParameter("@item_brand",string.Format("{0}%",model.BrandNo))
                                      };

            // Exceptions from the paging call are rethrown to the caller.
            try
            {
                return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 跟踪门店调高分析
        /// </summary>
        public DataTable GetReplenishTraceStore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strBuilder = new StringBuilder();

            // Produces one row per item and requesting branch, from approved DY sheets in the
            // work_date range. Branches whose property is '1' are left out. sub_amt sums real_qty
            // times valid_price over the joined rows, which follow the status-'5' rule and the
            // class and brand filters. The real_qty column is a separate subquery over all
            // approved DY sheets of that branch in the range, with neither that rule nor those
            // filters, so it is not always the quantity behind sub_amt. stock_qty reads stock for
            // that exact branch only.
            strBuilder.Append(@"SELECT  a.item_no ,
                                    t_bd_branch_info.branch_no ,
                                    t_bd_branch_info.branch_name ,
                                    t_bd_item_info.item_subno ,
                                    t_bd_item_info.item_name ,
                                    t_bd_item_info.item_clsno ,
                                    item_clsname = ( SELECT item_clsname
                                                     FROM   t_bd_item_cls
                                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                                   ) ,
                                    brand_name=(SELECT code_name from t_bd_base_code where t_bd_base_code.code_id=t_bd_item_info.item_brand and t_bd_base_code.type_no='PP'),
                                    t_bd_item_info.item_size ,
                                    t_bd_item_info.price ,
                                    t_bd_item_info.sale_price ,
                                    t_bd_item_info.main_supcust ,
                                    SUM(a.real_qty * a.valid_price) AS sub_amt ,
                                    real_qty = ISNULL(( SELECT  SUM(t_pm_sheet_detail.real_qty)
                                                        FROM    t_pm_sheet_detail ,
                                                                t_pm_sheet_master
                                                        WHERE   ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no )
                                                                AND ( t_pm_sheet_detail.item_no = a.item_no )
                                                                AND ( t_pm_sheet_master.trans_no = 'DY' )
                                                                AND ( t_pm_sheet_master.approve_flag = '1' )
                                                                AND ( t_pm_sheet_master.work_date BETWEEN @begionDate
                                                                                      AND
                                                                                      @endDate )
                                                                AND ( t_pm_sheet_master.branch_no = t_bd_branch_info.branch_no )
                                                      ), 0) ,
                                    stock_qty = ISNULL(( SELECT SUM(stock_qty)
                                                         FROM   t_im_branch_stock
                                                         WHERE  item_no = a.item_no
                                                                AND branch_no = t_bd_branch_info.branch_no
                                                       ), 0) ,
                                    t_bd_item_info.unit_no ,
                                    t_bd_item_info.pur_unit
                          FROM      t_pm_sheet_detail a ,
                                    t_pm_sheet_master b ,
                                    t_bd_item_info ,
                                    t_bd_branch_info
                          WHERE     ( a.sheet_no = b.sheet_no )
                                    AND ( a.item_no = t_bd_item_info.item_no )
                                    AND ( b.branch_no = t_bd_branch_info.branch_no )
                                    AND ( b.trans_no = 'DY' )
                                    AND ( b.approve_flag = '1' )
                                    AND ( ( b.order_status <> '5' )
                                          OR ( b.order_status = '5'
                                               AND ISNULL(a.order_qty, 0) <> 0
                                             )
                                        )
                                    AND ( NOT t_bd_branch_info.property = '1'
                                        )
                                    AND ( b.work_date BETWEEN @begionDate
                                                      AND     @endDate )
                                    AND ( b.branch_no LIKE @branch_no )
                                    AND a.item_no LIKE @item_no
                                    AND t_bd_item_info.item_clsno LIKE @item_clsno
                                    AND t_bd_item_info.item_brand LIKE @item_brand ");
            // The grant fragment is placed before GROUP BY here too, so it limits the rows that
            // feed sub_amt.
            strBuilder.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            // item_brand is grouped because the brand_name lookup depends on it. The branch
            // columns are grouped because the real_qty and stock_qty subqueries are correlated on
            // branch_no.
            strBuilder.Append(@"GROUP BY a.item_no ,
                                     t_bd_item_info.item_subno ,
                                     t_bd_item_info.item_name ,
                                     t_bd_item_info.item_clsno ,
                                     t_bd_item_info.item_size ,
                                     t_bd_item_info.price ,
                                     t_bd_item_info.sale_price ,
                                     t_bd_item_info.main_supcust ,
                                     t_bd_branch_info.branch_no ,
                                     t_bd_branch_info.branch_name ,
                                     t_bd_item_info.unit_no ,
                                     t_bd_item_info.pur_unit,
                                     t_bd_item_info.item_brand");
            // The same pattern rules apply as in GetReplenisAnalyse: the item number is a contains
            // match, and the branch, class and brand values are prefix matches.
            SqlParameter[] parameters ={
                                        new SqlParameter("@begionDate",model.BeginDate),
                                        new SqlParameter("@endDate",model.EndDate),
                                        new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)),
                                        new SqlParameter("@item_no",string.Format("%{0}%",model.ItemNo)),
                                        new SqlParameter("@item_clsno",string.Format("{0}%",model.ItemClsNo)),
                                        new SqlParameter("@item_brand",string.Format("{0}%",model.BrandNo))
                                      };
            // The aggregated SQL is handed to the shared paging helper together with its
            // parameters.
            return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(),parameters);
        }

        /// <summary>
        /// 门店调高分类分析
        /// </summary>
        public DataTable GetClsAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
           
            // The text is built up in three parts: the filtered SELECT, then the grant fragment,
            // then the GROUP BY.
            StringBuilder strBuilder = new StringBuilder();

            // Totals approved DY lines per source branch, destination branch and item class, using
            // the same status-'5' rule as the per-item reports. do_qty and do_amt come from
            // order_qty, and dy_qty and dy_amt come from real_qty, with both priced at
            // valid_price. A line with order 10, real 8 and price 2.5 adds 25 to do_amt and 20 to
            // dy_amt. The name lookups depend only on grouped columns.
            strBuilder.Append(@"SELECT  t_pm_sheet_master.d_branch_no ,
                                    d_branch_name = ( SELECT    branch_name
                                                      FROM      t_bd_branch_info
                                                      WHERE     branch_no = t_pm_sheet_master.d_branch_no
                                                    ) ,
                                    branch_name = ( SELECT  branch_name
                                                    FROM    t_bd_branch_info
                                                    WHERE   branch_no = t_pm_sheet_master.branch_no
                                                  ) ,
                                    t_pm_sheet_master.branch_no ,
                                    t_bd_item_info.item_clsno ,
                                    item_clsname = ( SELECT item_clsname
                                                     FROM   t_bd_item_cls
                                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                                   ) ,
                                    SUM(t_pm_sheet_detail.order_qty) AS do_qty ,
                                    SUM(dbo.t_pm_sheet_detail.order_qty
                                        * dbo.t_pm_sheet_detail.valid_price) AS do_amt ,
                                    SUM(t_pm_sheet_detail.real_qty * t_pm_sheet_detail.valid_price) AS dy_amt ,
                                    SUM(t_pm_sheet_detail.real_qty) AS dy_qty
                            FROM    t_pm_sheet_detail ,
                                    t_pm_sheet_master ,
                                    t_bd_item_info
                            WHERE   ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no )
                                    AND ( t_pm_sheet_detail.item_no = t_bd_item_info.item_no )
                                    AND ( t_pm_sheet_master.trans_no = 'DY' )
                                    AND ( t_pm_sheet_master.approve_flag = '1' )
                                    AND ( ( t_pm_sheet_master.order_status <> '5' )
                                          OR ( t_pm_sheet_master.order_status = '5'
                                               AND ISNULL(t_pm_sheet_detail.order_qty, 0) <> 0
                                             )
                                        )
                                    AND ( t_pm_sheet_master.work_date BETWEEN @begionDate
                                                                      AND     @endDate )
                                    AND ( t_pm_sheet_master.branch_no LIKE @branch_no )
                                    AND t_bd_item_info.item_clsno LIKE @item_clsno");
            // As in the other reports, the grant fragment comes before GROUP BY, so it acts on
            // detail rows.
            strBuilder.Append(GetGrantSQL(null,"i","i",model));
            // The GROUP BY has only the branch pair and the class. A new non-aggregated column in
            // the SELECT must be added here as well.
            strBuilder.Append(@" GROUP BY t_pm_sheet_master.d_branch_no ,
                                      t_pm_sheet_master.branch_no ,
                                      t_bd_item_info.item_clsno ");
            // No item or brand parameter is bound, because this query filters only by date, branch
            // and class.
            SqlParameter[] parameters ={
                                        new SqlParameter("@begionDate",model.BeginDate),
                                        new SqlParameter("@endDate",model.EndDate),
                                        new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)),
                                        new SqlParameter("@item_clsno",string.Format("{0}%",model.ItemClsNo)) 
                                       };
            return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 门店调高汇总分析
        /// </summary>
        public DataTable GetBranchAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This report has no optional parts, and its GROUP BY is appended as a separate piece
            // after the WHERE text.
            StringBuilder strBuilder = new StringBuilder();

            // Produces the same order and real totals as GetClsAnalyse, but per source and
            // destination branch pair only, with no class filter and no grant fragment. The inner
            // join to t_bd_item_info still drops detail lines whose item_no has no row in the item
            // table. Those lines therefore add nothing to do_qty, do_amt, dy_qty or dy_amt.
            strBuilder.Append(@" SELECT   t_pm_sheet_master.d_branch_no,
                                      d_branch_name=(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.d_branch_no),
                                      branch_name=(select branch_name from t_bd_branch_info where branch_no=t_pm_sheet_master.branch_no) ,
                                      t_pm_sheet_master.branch_no,   
                                     SUM(t_pm_sheet_detail.order_qty) AS do_qty,
                                     SUM(dbo.t_pm_sheet_detail.order_qty*dbo.t_pm_sheet_detail.valid_price) AS do_amt,
                                     sum(t_pm_sheet_detail.real_qty * t_pm_sheet_detail.valid_price) as dy_amt,   
                                     sum(t_pm_sheet_detail.real_qty) as dy_qty
                                FROM t_pm_sheet_detail,   
                                     t_pm_sheet_master,   
                                     t_bd_item_info 
                               WHERE ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no ) and  
                                     ( t_pm_sheet_detail.item_no = t_bd_item_info.item_no ) and  
                                     ( t_pm_sheet_master.trans_no = 'DY' ) AND  
                                     ( t_pm_sheet_master.approve_flag = '1' ) and
                                     ( (t_pm_sheet_master.order_status <>'5') or
                                     (t_pm_sheet_master.order_status = '5' and isnull(t_pm_sheet_detail.order_qty,0)<>0) ) and
			                         ( t_pm_sheet_master.work_date between @begionDate and @endDate) and
                                     ( t_pm_sheet_master.branch_no like @branch_no ) ");
            // Grouping by branch_no and d_branch_no is what allows the branch-name lookups and the
            // plain branch columns to appear in the SELECT.
            strBuilder.Append(@" Group by t_pm_sheet_master.branch_no ,t_pm_sheet_master.d_branch_no");
            // Only the date range and the branch prefix are bound, matching the three placeholders
            // in the SQL.
            SqlParameter[] parameters ={
                                        new SqlParameter("@begionDate",model.BeginDate),
                                        new SqlParameter("@endDate",model.EndDate),
                                        new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo))
                                      };
            // The result is whatever the paging helper returns for this SQL, the parameters and
            // dataModel.
            return GCommonDal.GetPagingData(dataModel, strBuilder.ToString(), parameters);
        }
    }
}
