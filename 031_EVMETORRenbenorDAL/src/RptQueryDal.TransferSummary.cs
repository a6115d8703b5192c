/*
 * Builds SQL reports over transfer-out (DO) and transfer-in (DI) sheets and passes each query,
 * with its parameters, to GCommonDal.GetPagingData, which returns the DataTable. Three methods
 * total approved detail lines per source and destination branch: by item class, by two-character
 * class prefix, or by branch pair alone. One lists approved detail lines row by row, and one lists
 * sheet headers. Every query counts DO sheets by their source branch and DI sheets by their
 * destination branch against a GVar.BranchNo prefix, and can add a DataGrantBranch clause. Extra
 * filters must be appended before any closing GROUP BY text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Returns one row per source branch, destination branch and item class, with outgoing and
        /// incoming quantities, amounts, tax and tax-free amounts from approved DO and DI detail
        /// lines whose work_date falls in the range. The inner query also groups by trans_no. A
        /// pair with a DO sheet of 10 units and a DI sheet of 8 units therefore first yields the
        /// rows (10, 0) and (0, 8). The outer query adds them into one row with mo_qty 10 and
        /// mi_qty 8.
        /// </summary>
        public DataTable GetClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder(1024);

            // Amounts are real_qty × valid_price, taken as tax-inclusive. The tax part is amount ×
            // tax / (1 + tax) and the tax-free part is amount / (1 + tax). With real_qty 2,
            // valid_price 113 and tax 0.13, the amount is 226, the tax part 26 and the tax-free
            // part 200. tax_amt adds the tax part for DI lines and subtracts it for DO lines, so
            // equal amounts moved both ways net to zero. The comma joins are inner joins: a detail
            // line whose item or class has no row is left out of every total.
            strSql.Append(@"SELECT branch_no ,
                                   branch_name ,
                                   d_branch_no ,
                                   d_branch_name ,
                                   item_clsno ,
                                   item_clsname ,
                                   SUM(mo_qty) AS mo_qty ,
                                   SUM(mi_qty) AS mi_qty ,
                                   SUM(mo_amt) AS mo_amt ,
                                   SUM(mi_amt) AS mi_amt ,
                                   SUM(tax_amt) AS tax_amt ,
                                   SUM(notax_mo_amt) AS notax_mo_amt ,
                                   SUM(notax_mi_amt) AS notax_mi_amt
                             FROM  ( SELECT    branch_no ,
                                               branch_name = dbo.fn_get_branch_name(m.branch_no) ,
                                               d_branch_no ,
                                               d_branch_name = dbo.fn_get_branch_name(d_branch_no) ,
                                               i.item_clsno AS item_clsno ,
                                               c.item_clsname AS item_clsname ,
                                               SUM(CASE m.trans_no
                                                     WHEN 'DO' THEN d.real_qty
                                                     ELSE 0
                                                   END) AS mo_qty ,
                                               SUM(CASE m.trans_no
                                                     WHEN 'DI' THEN d.real_qty
                                                     ELSE 0
                                                   END) AS mi_qty ,
                                               SUM(CASE m.trans_no
                                                     WHEN 'DO' THEN d.real_qty * d.valid_price
                                                     ELSE 0
                                                   END) AS mo_amt ,
                                               SUM(CASE m.trans_no
                                                     WHEN 'DI' THEN d.real_qty * d.valid_price
                                                     ELSE 0
                                                   END) AS mi_amt ,
                                               SUM(CASE m.trans_no
                                                     WHEN 'DI'
                                                     THEN d.real_qty * d.valid_price * d.tax / ( 1
                                                                                         + d.tax )
                                                     WHEN 'DO'
                                                     THEN -d.real_qty * d.valid_price * d.tax / ( 1
                                                                                         + d.tax )
                                                     ELSE 0
                                                   END) AS tax_amt ,
                                               SUM(CASE m.trans_no
                                                     WHEN 'DO'
                                                     THEN d.real_qty * d.valid_price / ( 1 + d.tax )
                                                     ELSE 0
                                                   END) AS notax_mo_amt ,
                                               SUM(CASE m.trans_no
                                                     WHEN 'DI'
                                                     THEN d.real_qty * d.valid_price / ( 1 + d.tax )
                                                     ELSE 0
                                                   END) AS notax_mi_amt
                                      FROM      t_bd_item_info i ,
                                                t_bd_item_cls c ,
                                                t_im_sheet_master m ,
                                                t_im_sheet_detail d
                                      WHERE     ( m.trans_no = 'DO'
                                                  OR m.trans_no = 'DI'
                                                )
                                                AND ((M.trans_no = 'DI' and M.d_branch_no like @cur_branch_no) or (M.trans_no = 'DO' and M.branch_no like @cur_branch_no)) 
                                                AND ( m.approve_flag = '1' )
                                                AND ( m.sheet_no = d.sheet_no )
                                                AND ( d.item_no = i.item_no )
                                                AND ( i.item_clsno = c.item_clsno )
                                                AND ( m.work_date BETWEEN @begionDate AND @endDate )
                                                AND ( m.branch_no LIKE @branch_no )
                                                AND ( m.d_branch_no LIKE @d_branch_no )
                                                AND i.item_clsno LIKE @item_clsno");

            // The grant clause is added only when DataGrantBranch has a value. It keeps sheets
            // whose source or destination branch starts with that value. @grant_branch is bound in
            // every case, so the parameter list does not have to change along with the clause.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
            strSql.Append(" AND (m.branch_no like @grant_branch OR m.d_branch_no like @grant_branch) ");
            }
            //数据权限管理
            strSql.Append(GetGrantSQL(null, "i", "i", model));

            // This GROUP BY text has to come after every appended filter, because the grant
            // clauses extend the inner WHERE. The inner query groups by branch numbers, class and
            // trans_no and is closed as derived table a. The outer query collapses trans_no and
            // repeats each non-summed column, including the branch names that the inner query
            // computes from the branch numbers.
            strSql.Append(@"

            Group by m.branch_no,
					 m.d_branch_no,
					 i.item_clsno,
                     c.item_clsname,
					 m.trans_no)a
            group by branch_no,
                     branch_name,
					 d_branch_no,
                     d_branch_name,
					 item_clsno,
                     item_clsname");

            // Each filter gets a trailing % and so becomes a prefix pattern: an ItemClsNo of 01
            // matches 01, 0101 and 0102. A null or empty value becomes % alone, which matches any
            // non-null column value. The dates are bound as the model's strings, so the server
            // converts them when it compares them with work_date. Every placeholder in the SQL
            // needs an entry here, because the names are the only link between the two.
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@item_clsno",string.Format("{0}%", model.ItemClsNo)),
                new SqlParameter("@branch_no",string.Format("{0}%", model.BranchNo)),
                new SqlParameter("@begionDate",model.BeginDate),
                new SqlParameter("@endDate",model.EndDate),
                new SqlParameter ("@d_branch_no",string.Format("{0}%", model.D_branchNo)),
                new SqlParameter("@cur_branch_no", GVar.BranchNo + "%"),
                new SqlParameter("@grant_branch", model.DataGrantBranch + "%")
            };

            // The finished text and its parameters go to GCommonDal.GetPagingData together with
            // the paging model, and its DataTable is returned unchanged.
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parms);
        }

        /// <summary>
        /// Uses the same filters and amount rules as GetClsHZ but groups only by source and
        /// destination branch, so there are no class columns and no tax-free totals. The item table
        /// is still joined so that the item class filter and the GetGrantSQL condition on alias i
        /// can apply. The class table is not joined. Within each pair, the DO and DI rows of the
        /// inner query merge in the outer SUM, as in GetClsHZ.
        /// </summary>
        public DataTable GetBranchHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder(1024);
            // Detail lines reach t_bd_item_info through item_no in an inner join. A line whose
            // item has no row there drops out, so this query can return smaller totals than a sum
            // over t_im_sheet_detail alone.
            strSql.Append(@"SELECT  branch_no ,
                                    d_branch_no ,
                                    branch_name ,
                                    d_branch_name ,
                                    SUM(mo_qty) AS mo_qty ,
                                    SUM(mi_qty) AS mi_qty ,
                                    SUM(mo_amt) AS mo_amt ,
                                    SUM(mi_amt) AS mi_amt ,
                                    SUM(tax_amt) AS tax_amt
                            FROM    ( SELECT    branch_no ,
                                                branch_name = dbo.fn_get_branch_name(m.branch_no) ,
                                                d_branch_no ,
                                                d_branch_name = dbo.fn_get_branch_name(d_branch_no) ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DO' THEN d.real_qty
                                                      ELSE 0
                                                    END) AS mo_qty ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DI' THEN d.real_qty
                                                      ELSE 0
                                                    END) AS mi_qty ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DO' THEN d.real_qty * d.valid_price
                                                      ELSE 0
                                                    END) AS mo_amt ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DI' THEN d.real_qty * d.valid_price
                                                      ELSE 0
                                                    END) AS mi_amt ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DI'
                                                      THEN d.real_qty * d.valid_price * d.tax / ( 1
                                                                                          + d.tax )
                                                      WHEN 'DO'
                                                      THEN -d.real_qty * d.valid_price * d.tax / ( 1
                                                                                          + d.tax )
                                                      ELSE 0
                                                    END) AS tax_amt
                                      FROM      t_bd_item_info i ,
                                                t_im_sheet_master m ,
                                                t_im_sheet_detail d
                                      WHERE     ( m.trans_no = 'DO'
                                                  OR m.trans_no = 'DI'
                                                )
                                                AND ((M.trans_no = 'DI' and M.d_branch_no like @cur_branch_no) or (M.trans_no = 'DO' and M.branch_no like @cur_branch_no)) 
                                                AND ( m.approve_flag = '1' )
                                                AND ( m.sheet_no = d.sheet_no )
                                                AND ( d.item_no = i.item_no )
                                                AND ( m.work_date BETWEEN @begionDate AND @endDate )
                                                AND ( m.branch_no LIKE @branch_no )
                                                AND ( m.d_branch_no LIKE @d_branch_no )
                                                AND i.item_clsno LIKE @item_clsno");

            // As in GetClsHZ, this clause and the GetGrantSQL text have to go in before the GROUP
            // BY text appended next, or they would end up outside the inner WHERE.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
            strSql.Append(" AND (m.branch_no like @grant_branch OR m.d_branch_no like @grant_branch) ");
            }
            //数据权限管理
            strSql.Append(GetGrantSQL(null, "i", "i", model));

            // Grouping the inner query by trans_no and then leaving it out of the outer grouping
            // gives one row per branch pair. The branch names appear in the outer GROUP BY only
            // because they are selected, and they follow from the branch numbers.
            strSql.Append(@" Group by m.branch_no,
				                      m.d_branch_no,
			                          m.trans_no) a
                             Group by branch_no,
	                                  d_branch_no,
	                                  branch_name,
	                                  d_branch_name ");


            // Same bindings as GetClsHZ, including @grant_branch when its clause is absent. An
            // empty BranchNo or D_branchNo becomes %, so all source or all destination branches
            // are included.
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@item_clsno",string.Format("{0}%", model.ItemClsNo)),
                new SqlParameter("@branch_no",string.Format("{0}%", model.BranchNo)),
                new SqlParameter("@begionDate",model.BeginDate),
                new SqlParameter("@endDate",model.EndDate),
                new SqlParameter ("@d_branch_no",string.Format("{0}%", model.D_branchNo)),
                new SqlParameter("@cur_branch_no", GVar.BranchNo + "%"),
                new SqlParameter("@grant_branch", model.DataGrantBranch + "%")
            };

            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parms);
        }

        /// <summary>
        /// Lists approved DO and DI detail lines one row per line, without aggregation, with sheet,
        /// item, branch, operator and lookup names. Unlike the summaries, it builds typed
        /// parameters and fills them from the model one at a time. It converts the date strings
        /// itself and can narrow the result to one transfer type and an item brand prefix. Its
        /// optional clauses are appended after the parameters are set, which works because the text
        /// is read only in the final call.
        /// </summary>
        public DataTable GetReplenishTraceDetailList(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder(1024);

            // do_qty and di_qty split real_qty by direction, so on every row one of them is zero.
            // do_amt and di_amt do the same for real_qty × valid_price. Class and brand names come
            // from correlated subqueries. pro_code1 to pro_code6 are each looked up in
            // t_bd_base_code under their own type_no, S1 to S6. A code with no matching row gives
            // null instead of dropping the line.
            strSql.Append(@"SELECT  t_im_sheet_detail.flow_id ,
                                    t_im_sheet_detail.sheet_no ,  ---单号  
                                    RTRIM(t_bd_item_info.item_no) AS item_no ,  --款号 
                                    t_bd_item_info.item_subno AS item_subno ,  --自编码  
                                    t_im_sheet_detail.order_qty ,
                                    CASE t_im_sheet_master.trans_no
                                      WHEN 'DO' THEN t_im_sheet_detail.real_qty
                                      ELSE 0
                                    END AS do_qty ,  ---调出数量 
                                    CASE t_im_sheet_master.trans_no
                                      WHEN 'DI' THEN t_im_sheet_detail.real_qty
                                      ELSE 0
                                    END AS di_qty ,  ---调入数量   
                                    CASE t_im_sheet_master.trans_no
                                      WHEN 'DO'
                                      THEN t_im_sheet_detail.real_qty * t_im_sheet_detail.valid_price
                                      ELSE 0
                                    END AS do_amt , ---调出金额  
                                    CASE t_im_sheet_master.trans_no
                                      WHEN 'DI'
                                      THEN t_im_sheet_detail.real_qty * t_im_sheet_detail.valid_price
                                      ELSE 0
                                    END AS di_amt ,     ---调入金额  
                                    t_im_sheet_detail.real_qty ,
                                    t_im_sheet_detail.large_qty ,
                                    t_im_sheet_detail.orgi_price ,
                                    t_im_sheet_detail.valid_price , ---实价  
                                    t_im_sheet_detail.sub_amt ,
                                    t_im_sheet_detail.tax ,   ---税率 
                                    branch_no ,--调出仓库
                                    branch_name = dbo.fn_get_branch_name(branch_no) ,
                                    d_branch_no , --调入仓库  
                                    d_branch_name = dbo.fn_get_branch_name(d_branch_no) ,
                                    t_im_sheet_master.voucher_no ,
                                    t_im_sheet_master.oper_date ,  --操作日期 
                                    t_im_sheet_master.work_date ,
                                    t_im_sheet_master.oper_id , ---操作员
                                    oper_name = dbo.fn_get_oper_name(t_im_sheet_master.oper_id) , ---操作员名称
                                    t_bd_item_info.item_name ,   --品名
                                    t_bd_item_info.item_clsno ,--类别
                                    item_clsname = (SELECT item_clsname FROM t_bd_item_cls WHERE t_bd_item_cls.item_clsno=t_bd_item_info.item_clsno),--dbo.fn_get_cls_name(t_bd_item_info.item_clsno) ,
                                    t_bd_item_info.unit_no , --单位  
                                    t_bd_item_info.item_size ,---规格
                                    t_bd_item_info.item_brand ,--品牌编码
                                    item_brandname = (SELECT code_name FROM dbo.t_bd_base_code WHERE code_id=t_bd_item_info.item_brand AND type_no='PP'),--dbo.fn_get_brand_name(t_bd_item_info.item_brand) ,
                                    ( SELECT    code_name
                                      FROM      dbo.t_bd_base_code
                                      WHERE     type_no = 'S1'
                                                AND code_id = t_bd_item_info.pro_code1
                                    ) AS pro_code1 ,
                                    ( SELECT    code_name
                                      FROM      dbo.t_bd_base_code
                                      WHERE     type_no = 'S2'
                                                AND code_id = t_bd_item_info.pro_code2
                                    ) AS pro_code2 ,
                                    ( SELECT    code_name
                                      FROM      dbo.t_bd_base_code
                                      WHERE     type_no = 'S3'
                                                AND code_id = t_bd_item_info.pro_code3
                                    ) AS pro_code3 ,
                                    ( SELECT    code_name
                                      FROM      dbo.t_bd_base_code
                                      WHERE     type_no = 'S4'
                                                AND code_id = t_bd_item_info.pro_code4
                                    ) AS pro_code4 ,
                                    ( SELECT    code_name
                                      FROM      dbo.t_bd_base_code
                                      WHERE     type_no = 'S5'
                                                AND code_id = t_bd_item_info.pro_code5
                                    ) AS pro_code5 ,
                                    ( SELECT    code_name
                                      FROM      dbo.t_bd_base_code
                                      WHERE     type_no = 'S6'
                                                AND code_id = t_bd_item_info.pro_code6
                                    ) AS pro_code6
                          FROM      t_im_sheet_detail ,
                                    t_im_sheet_master ,
                                    t_bd_item_info
                          WHERE     ( t_im_sheet_detail.sheet_no = t_im_sheet_master.sheet_no )
                                    AND ( t_im_sheet_detail.item_no = t_bd_item_info.item_no )
                                    AND ( t_im_sheet_master.trans_no = 'DO'
                                          OR t_im_sheet_master.trans_no = 'DI'
                                        )
                                    AND ((t_im_sheet_master.trans_no = 'DI' and t_im_sheet_master.d_branch_no like @cur_branch_no) or (t_im_sheet_master.trans_no = 'DO' and t_im_sheet_master.branch_no like @cur_branch_no)) 
                                    AND ( t_im_sheet_master.approve_flag = '1' )
                                    AND ( t_im_sheet_master.work_date BETWEEN @begionDate
                                                                      AND     @endDate )
                                    AND ( t_im_sheet_master.branch_no LIKE @branch_no )
                                    AND ( t_im_sheet_master.d_branch_no LIKE @d_branch_no )
                                    AND ( t_bd_item_info.item_no LIKE @item_no )
                                    AND ( t_bd_item_info.item_clsno LIKE @item_clsno )
                                    AND ISNULL(t_bd_item_info.item_brand, '') LIKE @item_brand ");

            // The parameters are created by position and filled below through parms[0] to
            // parms[6]. Inserting an entry before index 7 would shift every index those
            // assignments use. @cur_branch_no, @grant_branch and @trans_no get their values here.
            // @grant_branch and @trans_no are bound even when their clauses are not appended.
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@item_no",SqlDbType.NVarChar,30),
                new SqlParameter("@item_clsno",SqlDbType.NVarChar,8),
                new SqlParameter("@branch_no",SqlDbType.NVarChar,10),
                new SqlParameter("@begionDate",SqlDbType.DateTime),new SqlParameter("@endDate",SqlDbType.DateTime),
                new SqlParameter("@d_branch_no",SqlDbType.NVarChar,6),
                new SqlParameter("@item_brand",SqlDbType.NVarChar,6),
                new SqlParameter("@cur_branch_no", GVar.BranchNo + "%"),
                new SqlParameter("@grant_branch", model.DataGrantBranch + "%"),
                new SqlParameter("@trans_no", model.TransNo ?? string.Empty)
            };

            // An empty filter becomes % alone, and a non-empty one becomes a prefix pattern. An
            // ItemNo of A12 matches A12 and A120 but not BA12.
            parms[0].Value = (string.IsNullOrEmpty(model.ItemNo) ? "%" : model.ItemNo + "%");
            parms[1].Value = (string.IsNullOrEmpty(model.ItemClsNo) ? "%" : model.ItemClsNo + "%");
            parms[2].Value = (string.IsNullOrEmpty(model.BranchNo) ? "%" : model.BranchNo + "%");
            // A begin date that is missing or cannot be parsed is sent as DBNull. In SQL, BETWEEN
            // with a NULL bound is never true, so the query then returns no rows.
            if (!string.IsNullOrEmpty(model.BeginDate))
            {
                DateTime temp;
                if (DateTime.TryParse(model.BeginDate, out temp))
                {
                    parms[3].Value = temp;
                }
                else
                {
                    parms[3].Value = DBNull.Value;
                }
            }
            else
            {
                parms[3].Value = DBNull.Value;
            }

            // The end date follows the same rules as the begin date, except that a parsed value is
            // moved to the end of its day.
            if (!string.IsNullOrEmpty(model.EndDate))
            {
                DateTime temp;
                if (DateTime.TryParse(model.EndDate, out temp))
                {
                    // The time is set to 23:59:59.997, the latest time of day that SQL Server's
                    // datetime type can store. Every sheet worked on the end day is therefore
                    // included, whatever time of day the input carried. A fraction such as .999
                    // would round up to the next midnight.
                    temp = DateTime.Parse(temp.ToString("yyyy-MM-dd") + " 23:59:59.997");
                    parms[4].Value = temp;
                }
                else
                {
                    parms[4].Value = DBNull.Value;
                }
            }
            else
            {
                parms[4].Value = DBNull.Value;
            }
            // The destination branch filter follows the same prefix rule, with a 6-character
            // parameter size.
            parms[5].Value = (string.IsNullOrEmpty(model.D_branchNo) ? "%" : model.D_branchNo + "%");
            // An empty BrandNo becomes %. Because the SQL wraps item_brand in ISNULL, items with
            // no brand still match. A non-empty BrandNo keeps only brands that start with it.
            parms[6].Value = (string.IsNullOrEmpty(model.BrandNo) ? "%" : model.BrandNo + "%");

            // This filter narrows the base DO/DI condition. A TransNo of DO keeps only
            // transfer-out lines, and any value other than DO or DI leaves no rows.
            if (!string.IsNullOrEmpty(model.TransNo))
            {
                strSql.Append(" AND (t_im_sheet_master.trans_no = @trans_no ) ");
            }

            // This query has no GROUP BY, so this clause and the GetGrantSQL text can be appended
            // straight onto the end of the WHERE clause. Any ORDER BY or grouping added later
            // would have to come after the last append.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (t_im_sheet_master.branch_no like @grant_branch OR t_im_sheet_master.d_branch_no like @grant_branch) ");
            }

            //数据权限管理
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parms);
        }

        /// <summary>
        /// Lists DO and DI sheet headers, one row per sheet, with branch and operator names and a
        /// sale amount totalled from the sheet's detail lines. Unlike the other queries, it filters
        /// on oper_date instead of work_date. It does not require approve_flag 1 but matches
        /// approve_flag against an ApproveFlag prefix. It appends only the optional branch grant
        /// clause and no GetGrantSQL text.
        /// </summary>
        public DataTable GetSheetHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder(1024);
            // sale_amt sums real_qty × sale_price over the sheet's detail lines in a correlated
            // subquery, so a sheet with no detail lines gets null, not zero. Operator names use
            // TOP 1, so a duplicated oper_id in t_sys_operator still yields a single name.
            // other_appr_flag is replaced by a label: 1 becomes 同意 (agreed), 2 becomes 不同意 (not
            // agreed), and anything else, including null, becomes 未处理 (not handled).
            strSql.Append(@"SELECT  t_im_sheet_master.sheet_no ,
                                    t_im_sheet_master.trans_no ,
                                    t_im_sheet_master.db_no ,
                                    branch_no = branch_no ,--(case when trans_no in('AP','DY') then d_branch_no else branch_no end ),
                                    d_branch_no = d_branch_no ,
                                    branch_name = dbo.fn_get_branch_name(branch_no) ,
                                    d_branch_name = dbo.fn_get_branch_name(d_branch_no) ,
                                    ( SELECT    SUM(real_qty * sale_price)
                                      FROM      t_im_sheet_detail
                                      WHERE     sheet_no = t_im_sheet_master.sheet_no
                                    ) sale_amt ,
                                    t_im_sheet_master.voucher_no ,
                                    t_im_sheet_master.supcust_no ,
                                    t_im_sheet_master.coin_no ,
                                    t_im_sheet_master.pay_date ,
                                    t_im_sheet_master.oper_date ,
                                    t_im_sheet_master.work_date ,
                                    t_im_sheet_master.order_man ,
                                    t_im_sheet_master.oper_id ,
                                    oper_name = ( SELECT TOP 1
                                                            oper_name
                                                  FROM      t_sys_operator
                                                  WHERE     oper_id = t_im_sheet_master.oper_id
                                                ) ,
                                    t_im_sheet_master.confirm_man ,
                                    confirm_manname = ( SELECT TOP 1
                                                                oper_name
                                                        FROM    t_sys_operator
                                                        WHERE   oper_id = t_im_sheet_master.confirm_man
                                                      ) ,
                                    t_im_sheet_master.acct_flag ,
                                    t_im_sheet_master.sheet_amt ,
                                    other_appr_flag = ( CASE WHEN t_im_sheet_master.other_appr_flag = '1'
                                                             THEN '同意'
                                                             WHEN t_im_sheet_master.other_appr_flag = '2'
                                                             THEN '不同意'
                                                             ELSE '未处理'
                                                        END ) ,
                                    t_im_sheet_master.approve_flag
                          FROM      t_im_sheet_master
                          WHERE     ( t_im_sheet_master.trans_no = 'DO'
                                                  OR t_im_sheet_master.trans_no = 'DI'
                                                )
                                    AND ((t_im_sheet_master.trans_no = 'DI' and t_im_sheet_master.d_branch_no like @cur_branch_no) or (t_im_sheet_master.trans_no = 'DO' and t_im_sheet_master.branch_no like @cur_branch_no)) 
                                    AND ( oper_date BETWEEN @begionDate AND @endDate )
                                    AND ( branch_no LIKE @branch_no )
                                    AND ( d_branch_no LIKE @d_branch_no )
                                    AND ( approve_flag LIKE @approve_flag ) ");

            // No GROUP BY follows, so this clause simply closes the WHERE clause.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (t_im_sheet_master.branch_no like @grant_branch OR t_im_sheet_master.d_branch_no like @grant_branch) ");
            }

            // A null or empty ApproveFlag becomes %, which matches every sheet with a non-null
            // approve_flag, while a value of 1 matches only flags starting with 1. As in GetClsHZ,
            // the dates are bound as the model's strings and compared with oper_date.
            SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter("@branch_no",string.Format("{0}%", model.BranchNo)),
                new SqlParameter("@begionDate",model.BeginDate),
                new SqlParameter("@endDate",model.EndDate),
                new SqlParameter ("@d_branch_no",string.Format("{0}%",model.D_branchNo)),
                new SqlParameter("@approve_flag",model.ApproveFlag+"%"),
                new SqlParameter("@cur_branch_no", GVar.BranchNo + "%"),
                new SqlParameter("@grant_branch", model.DataGrantBranch + "%")
                };

            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parms);
        }

        public DataTable GetBigClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder(1024);

            // The *= operator in the class condition is the legacy outer-join form. Detail lines
            // are kept when no class row has the two-character code, and for them item_clsname is
            // null. The other conditions remain inner joins.
            strSql.Append(@"SELECT  branch_no ,
                                    branch_name ,
                                    d_branch_no ,
                                    d_branch_name ,
                                    item_clsno ,
                                    item_clsname ,
                                    SUM(mo_qty) AS mo_qty ,
                                    SUM(mi_qty) AS mi_qty ,
                                    SUM(mo_amt) AS mo_amt ,
                                    SUM(mi_amt) AS mi_amt ,
                                    SUM(tax_amt) AS tax_amt ,
                                    SUM(notax_mo_amt) AS notax_mo_amt ,
                                    SUM(notax_mi_amt) AS notax_mi_amt
                             FROM   ( SELECT    branch_no ,
                                                branch_name = dbo.fn_get_branch_name(m.branch_no) ,
                                                d_branch_no ,
                                                d_branch_name = dbo.fn_get_branch_name(m.d_branch_no) ,
                                                item_clsno = SUBSTRING(i.item_clsno, 1, 2) ,
                                                c.item_clsname AS item_clsname ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DO' THEN d.real_qty
                                                      ELSE 0
                                                    END) AS mo_qty ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DI' THEN d.real_qty
                                                      ELSE 0
                                                    END) AS mi_qty ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DO' THEN d.real_qty * d.valid_price
                                                      ELSE 0
                                                    END) AS mo_amt ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DI' THEN d.real_qty * d.valid_price
                                                      ELSE 0
                                                    END) AS mi_amt ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DI'
                                                      THEN d.real_qty * d.valid_price * d.tax / ( 1
                                                                                          + d.tax )
                                                      WHEN 'DO'
                                                      THEN -d.real_qty * d.valid_price * d.tax / ( 1
                                                                                          + d.tax )
                                                      ELSE 0
                                                    END) AS tax_amt ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DO'
                                                      THEN d.real_qty * d.valid_price / ( 1 + d.tax )
                                                      ELSE 0
                                                    END) AS notax_mo_amt ,
                                                SUM(CASE m.trans_no
                                                      WHEN 'DI'
                                                      THEN d.real_qty * d.valid_price / ( 1 + d.tax )
                                                      ELSE 0
                                                    END) AS notax_mi_amt
                                      FROM      t_bd_item_info i ,
                                                t_bd_item_cls c ,
                                                t_im_sheet_master m ,
                                                t_im_sheet_detail d
                                      WHERE     ( m.trans_no = 'DO'
                                                  OR m.trans_no = 'DI'
                                                )
                                                AND ((M.trans_no = 'DI' and M.d_branch_no like @cur_branch_no) or (M.trans_no = 'DO' and M.branch_no like @cur_branch_no)) 
                                                AND ( m.approve_flag = '1' )
                                                AND ( m.sheet_no = d.sheet_no )
                                                AND ( d.item_no = i.item_no )
                                                AND ( SUBSTRING(i.item_clsno, 1, 2) *= c.item_clsno )
                                                AND ( m.work_date BETWEEN @begionDate AND @endDate )
                                                AND ( m.branch_no LIKE @branch_no )
                                                AND ( m.d_branch_no LIKE @d_branch_no )
                                                AND i.item_clsno LIKE @item_clsno ");

            // As in the other summaries, the grant clause must come before the GROUP BY text
            // appended next.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (m.branch_no LIKE @grant_branch OR m.d_branch_no LIKE @grant_branch) ");
            }

            //数据权限管理
            strSql.Append(GetGrantSQL(null, "i", "i", model));

            // The inner GROUP BY repeats SUBSTRING(i.item_clsno, 1, 2) instead of the alias,
            // because a select alias cannot be used in the same query's GROUP BY. The outer query
            // then groups by the alias item_clsno that derived table a exposes.
            strSql.Append(@" Group by m.branch_no,
				                      m.d_branch_no,
				                      substring(i.item_clsno, 1, 2),
                                      c.item_clsname,
			                          m.trans_no) a
                             Group by branch_no,branch_name,
				                      d_branch_no,
                                      d_branch_name,
				                      item_clsno,
                                      item_clsname");

            // Same bindings as GetClsHZ. @item_clsno stays a prefix on the full class code, so a
            // filter of 0101 keeps only that subclass even though its rows are reported under 01.
            SqlParameter[] parms = new SqlParameter[]{ 
                new SqlParameter("@item_clsno",string.Format("{0}%", model.ItemClsNo)),
                new SqlParameter("@branch_no",string.Format("{0}%", model.BranchNo)),
                new SqlParameter("@begionDate",model.BeginDate),
                new SqlParameter("@endDate",model.EndDate),
                new SqlParameter ("@d_branch_no",string.Format("{0}%", model.D_branchNo)),
                new SqlParameter("@cur_branch_no", GVar.BranchNo + "%"),
                new SqlParameter("@grant_branch", model.DataGrantBranch + "%")
                };

            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parms);
        }
    }
}
