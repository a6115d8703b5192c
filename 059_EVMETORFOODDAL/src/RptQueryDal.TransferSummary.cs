/*
 * Builds and runs report queries over inter-branch sheets. Each method fills a StringBuilder with
 * a fixed SQL text, may append optional filter clauses, binds SqlParameters taken from a
 * SheetQueryParamsEntity, and passes the SQL, parameters and PagingDataModel to
 * GCommonDal.GetPagingData, whose DataTable it returns. The summary methods aggregate in two
 * levels: an inner query groups approved 'DO' and 'DI' detail lines by branch pair (and class)
 * plus trans_no, and an outer query regroups without trans_no so the out and in totals share one
 * row. Any appended grant text must sit between the WHERE filters and GROUP BY. The methods share
 * no state.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 报表模块数据处理
    /// </summary>
    public partial class RptQueryDal
    {
        /// <summary>
        /// Returns one row per source branch, destination branch and item class, with 'DO' and 'DI'
        /// quantities, amounts, tax and tax-free amounts over approved sheets whose work_date falls
        /// in the range. Branch, destination branch and class filters are prefix LIKE matches.
        /// </summary>
        public DataTable GetClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();

            // The comma joins need a matching item row and class row, so detail lines without
            // either drop out. Each CASE routes a line into only the DO or the DI column. Tax is
            // taken out of a tax-inclusive price: with real_qty 10, valid_price 11.3 and tax 0.13
            // the amount is 113, the tax is 113*0.13/1.13 = 13 (+13 for DI, -13 for DO) and the
            // tax-free amount is 113/1.13 = 100.
            strSql.Append(@"
              select 
	            branch_no,
                branch_name,
	            d_branch_no,
                d_branch_name,
	            item_clsno,
	            item_clsname,
	            sum(mo_qty) as mo_qty,   
	             sum(mi_qty) as mi_qty,   
	             sum(mo_amt) as mo_amt,
	             sum(mi_amt) as mi_amt,
	            sum(tax_amt)  as tax_amt,
	            sum(notax_mo_amt)  as notax_mo_amt,
	            sum(notax_mi_amt)  as notax_mi_amt
            from
            (  
            SELECT branch_no,branch_name=dbo.fn_get_branch_name( m.branch_no ),
	               d_branch_no,d_branch_name=dbo.fn_get_branch_name(d_branch_no),
                     i.item_clsno as item_clsno,
                     c.item_clsname as item_clsname,   
                     sum(case m.trans_no when 'DO' then d.real_qty else 0 end) as mo_qty,   
                     sum(case m.trans_no when 'DI' then d.real_qty else 0 end) as mi_qty,   
                     sum(case m.trans_no when 'DO' then d.real_qty*d.valid_price else 0 end) as mo_amt,
                     sum(case m.trans_no when 'DI' then d.real_qty*d.valid_price else 0 end) as mi_amt,
			            sum(case m.trans_no 
					            when 'DI' then d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					            when 'DO' then - d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					            else 0 end)  as tax_amt,
			            sum(case m.trans_no 
					            when 'DO' then d.real_qty * d.valid_price / (1 + d.tax)
					            else 0 end)  as notax_mo_amt,
			            sum(case m.trans_no 
					            when 'DI' then d.real_qty * d.valid_price / (1 + d.tax)
					            else 0 end)  as notax_mi_amt
                FROM t_bd_item_info i,
                     t_bd_item_cls c,   
                     t_im_sheet_master m,
			            t_im_sheet_detail d
               WHERE ( m.trans_no = 'DO' or  m.trans_no = 'DI') AND
			            ( m.approve_flag = '1' ) AND
			            ( m.sheet_no = d.sheet_no ) AND
			            ( d.item_no = i.item_no ) and  
                     ( i.item_clsno = c.item_clsno ) and
		               ( m.work_date between @begionDate and @endDate ) and
                     ( m.branch_no like @branch_no ) and
                     ( m.d_branch_no like @d_branch_no  ) and  
                     i.item_clsno like @item_clsno   ");

            // Only a non-empty grant branch restricts rows, keeping sheets where it is either the
            // source or the destination. The parameter is bound in both cases and becomes DBNull
            // when the value is null.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (m.branch_no = @data_grant_branch OR m.d_branch_no=@data_grant_branch) ");
            }

            // The grant fragment gets alias "i" for both item arguments and lands inside the inner
            // WHERE, so it has to be appended after the filters and before the GROUP BY text.
            strSql.Append(GetGrantSQL(null, "i", "i", model));

            // Grouping the inner query by trans_no gives separate DO and DI rows per branch pair
            // and class. The outer query drops trans_no and sums them, so a pair with traffic both
            // ways ends up as one row.
            strSql.Append(@"

           Group by m.branch_no,
				            m.d_branch_no,
				            i.item_clsno,
                        c.item_clsname,
			            m.trans_no)a
            group by branch_no,branch_name,
				            d_branch_no,
                            d_branch_name,
				            item_clsno,
                        item_clsname
            ");


            // Each LIKE value gets a trailing %, so a code matches as a prefix: ItemClsNo "01"
            // matches "0101". A null or empty code formats to "%" and matches any non-null value.
            // The two dates bound an inclusive BETWEEN.
            SqlParameter[] parameters = {
					new SqlParameter("@item_clsno", string.Format("{0}%", model.ItemClsNo)),
                    new SqlParameter("@branch_no", string.Format("{0}%", model.BranchNo)),
					new SqlParameter("@begionDate", model.BeginDate),
                    new SqlParameter("@endDate", model.EndDate),
                    new SqlParameter("@d_branch_no", string.Format("{0}%", model.D_branchNo)),
                    new SqlParameter("@data_grant_branch", (object)model.DataGrantBranch ?? DBNull.Value)
                                          };

            // The DataTable from GetPagingData is returned unchanged.
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);



        }

        /// <summary>
        /// Runs the same two-level summary as GetClsHZ but groups only by branch pair, with no
        /// class columns and no tax-free amounts. The item class filter still applies through
        /// t_bd_item_info.
        /// </summary>
        public DataTable GetBranchHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();

            // t_bd_item_cls is not joined here, so a line needs only its item row to count.
            // tax_amt nets DI tax against DO tax, so a pair with DI tax 13 and DO tax 13 shows 0.
            strSql.Append(@"  select 
	                            branch_no,
	                            d_branch_no,
	                            branch_name,
	                            d_branch_name,
	                            sum(mo_qty) as mo_qty,   
	                             sum(mi_qty) as mi_qty,   
	                             sum(mo_amt) as mo_amt,
	                             sum(mi_amt) as mi_amt,
	                            sum(tax_amt)  as tax_amt
                            from 
                            (  
                            SELECT    branch_no,branch_name=dbo.fn_get_branch_name( m.branch_no ),
	                                 d_branch_no,d_branch_name=dbo.fn_get_branch_name(d_branch_no),
                                     sum(case m.trans_no when 'DO' then d.real_qty else 0 end) as mo_qty,   
                                     sum(case m.trans_no when 'DI' then d.real_qty else 0 end) as mi_qty,   
                                     sum(case m.trans_no when 'DO' then d.real_qty*d.valid_price else 0 end) as mo_amt,   
                                     sum(case m.trans_no when 'DI' then d.real_qty*d.valid_price else 0 end) as mi_amt,   
			                            sum(case m.trans_no 
					                            when 'DI' then d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					                            when 'DO' then - d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					                            else 0 end)  as tax_amt
                                FROM t_bd_item_info i,   
                                     t_im_sheet_master m,
			                            t_im_sheet_detail d
                               WHERE ( m.trans_no = 'DO' or  m.trans_no = 'DI' ) AND
			                            ( m.approve_flag = '1' ) AND
			                            ( m.sheet_no = d.sheet_no ) AND
			                            ( d.item_no = i.item_no ) and  
		                               ( m.work_date between @begionDate and @endDate ) and
                                     ( m.branch_no like @branch_no ) and
                                     ( m.d_branch_no like @d_branch_no  ) and  
                                     i.item_clsno like @item_clsno   ");
            // As in the class summary, a non-empty grant branch keeps only sheets where it is the
            // source or destination branch.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (m.branch_no = @data_grant_branch OR m.d_branch_no=@data_grant_branch) ");
            }

            // Appended after the grant-branch condition and before the GROUP BY, so its conditions
            // join the inner WHERE.
            strSql.Append(GetGrantSQL(null, "i", "i", model));
            // The outer grouping folds each pair's DO and DI rows from the inner query into one
            // row.
            strSql.Append(@"
                        Group by m.branch_no,
				                m.d_branch_no,
			                m.trans_no) a
                group by branch_no,
	                d_branch_no,
	                branch_name,
	                d_branch_name
        ");
            // The prefix patterns work as in GetClsHZ: a null code becomes "%", and "01" becomes
            // "01%".
            SqlParameter[] parameters = {
					new SqlParameter("@item_clsno", string.Format("{0}%", model.ItemClsNo)),
                    new SqlParameter("@branch_no", string.Format("{0}%", model.BranchNo)),
					new SqlParameter("@begionDate", model.BeginDate),
                    new SqlParameter("@endDate", model.EndDate) ,
                    new SqlParameter("@d_branch_no", string.Format("{0}%",model.D_branchNo)),
                    new SqlParameter("@data_grant_branch", (object)model.DataGrantBranch ?? DBNull.Value)

                                };
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
        }

        /// <summary>
        /// Lists one row per sheet master record of any non-null trans_no whose oper_date, not
        /// work_date, is in the range. Each row carries branch names, operator names and a sale
        /// amount. The approval state is filtered by a prefix on ApproveFlag.
        /// </summary>
        public DataTable GetSheetHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();

            // sale_amt is a correlated sum of real_qty*sale_price over the sheet's detail lines,
            // so a sheet with no details gets NULL. Operator names come from top 1 lookups.
            // other_appr_flag is turned into text: '1' and '2' each get their own label, and any
            // other value, null included, gets the third label.
            strSql.Append(@"
          SELECT t_im_sheet_master.sheet_no,   
                 t_im_sheet_master.trans_no,   
                 t_im_sheet_master.db_no,   
                 branch_no =branch_no,--(case when trans_no in('AP','DY') then d_branch_no else branch_no end ),
                 d_branch_no =d_branch_no, 
			      branch_name=dbo.fn_get_branch_name( branch_no ),
			      d_branch_name=dbo.fn_get_branch_name( d_branch_no),
 			        ( select sum(real_qty * sale_price) from t_im_sheet_detail where sheet_no = t_im_sheet_master.sheet_no) sale_amt,
                 t_im_sheet_master.voucher_no,   
                 t_im_sheet_master.supcust_no,   
                 t_im_sheet_master.coin_no,   
                 t_im_sheet_master.pay_date,   
                 t_im_sheet_master.oper_date,   
                 t_im_sheet_master.work_date,   
                 t_im_sheet_master.order_man,   
                 t_im_sheet_master.oper_id,   
                 oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_im_sheet_master.oper_id),   
                 t_im_sheet_master.confirm_man, 
                 confirm_manname=(select top 1 oper_name from t_sys_operator where oper_id=t_im_sheet_master.confirm_man),    
                 t_im_sheet_master.acct_flag,   
                 t_im_sheet_master.sheet_amt,   
                 other_appr_flag =(case when t_im_sheet_master.other_appr_flag ='1' then '同意' when t_im_sheet_master.other_appr_flag ='2' then '不同意' else '未处理' end  ) ,
                 t_im_sheet_master.approve_flag
            FROM t_im_sheet_master  
           WHERE (trans_no like '%') AND 
                 (oper_date between @begionDate and @endDate) AND  
                 ( branch_no like @branch_no )and
                 ( d_branch_no like @d_branch_no)    and
                 (approve_flag like @approve_flag ) 
            ");

            // A non-empty grant branch keeps only sheets where it is the source or destination.
            // The table name is spelled out because this query has no alias.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (t_im_sheet_master.branch_no = @data_grant_branch OR t_im_sheet_master.d_branch_no=@data_grant_branch) ");
            }

            // ApproveFlag is joined with "%": null or empty gives "%", which lists every non-null
            // flag, while "1" keeps flags starting with 1. No item parameters are bound because
            // this query has no item filter.
            SqlParameter[] parameters = {
                    new SqlParameter("@branch_no", string.Format("{0}%", model.BranchNo)),
					new SqlParameter("@begionDate", model.BeginDate),
                    new SqlParameter("@endDate", model.EndDate),
                    new SqlParameter("@d_branch_no", string.Format("{0}%",model.D_branchNo)),
                    new SqlParameter("@approve_flag", model.ApproveFlag + "%"),
                    new SqlParameter("@data_grant_branch", (object)model.DataGrantBranch ?? DBNull.Value)
                                                  };
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);

        }

        /// <summary>
        /// Works like GetClsHZ but rolls classes up to the first two characters of item_clsno, so
        /// "010203" and "0105" both count under "01". The class name comes from the class whose
        /// code equals that two-character prefix.
        /// </summary>
        public DataTable GetBigClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();

            // The left join keeps items whose prefix has no class row, giving a NULL item_clsname
            // instead of dropping the lines. The @item_clsno filter still tests the full
            // item_clsno.
            strSql.Append(@" select 
	                        branch_no,
	                        branch_name,
	                        d_branch_no,
	                        d_branch_name,
	                        item_clsno,
	                        item_clsname,
	                        sum(mo_qty) as mo_qty,   
	                         sum(mi_qty) as mi_qty,   
	                         sum(mo_amt) as mo_amt,
	                         sum(mi_amt) as mi_amt,
	                        sum(tax_amt)  as tax_amt,
	                        sum(notax_mo_amt)  as notax_mo_amt,
	                        sum(notax_mi_amt)  as notax_mi_amt
                        from
                        (  
                         SELECT  branch_no,branch_name=dbo.fn_get_branch_name( m.branch_no ),
	                             d_branch_no,d_branch_name=dbo.fn_get_branch_name(m.d_branch_no),
                                 item_clsno=substring(i.item_clsno, 1, 2),
                                 c.item_clsname as item_clsname,   
                                 sum(case m.trans_no when 'DO' then d.real_qty else 0 end) as mo_qty,   
                                 sum(case m.trans_no when 'DI' then d.real_qty else 0 end) as mi_qty,   
                                 sum(case m.trans_no when 'DO' then d.real_qty*d.valid_price else 0 end) as mo_amt,
                                 sum(case m.trans_no when 'DI' then d.real_qty*d.valid_price else 0 end) as mi_amt,
			                        sum(case m.trans_no 
					                        when 'DI' then d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					                        when 'DO' then - d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					                        else 0 end)  as tax_amt,
			                        sum(case m.trans_no 
					                        when 'DO' then d.real_qty * d.valid_price / (1 + d.tax)
					                        else 0 end)  as notax_mo_amt,
			                        sum(case m.trans_no 
					                        when 'DI' then d.real_qty * d.valid_price / (1 + d.tax)
					                        else 0 end)  as notax_mi_amt
                            FROM t_bd_item_info i
                                 left join t_bd_item_cls c on ( substring(i.item_clsno, 1, 2) = c.item_clsno ),   
                                 t_im_sheet_master m,
			                        t_im_sheet_detail d
                           WHERE ( m.trans_no = 'DO' or  m.trans_no = 'DI') AND
			                        ( m.approve_flag = '1' ) AND
			                        ( m.sheet_no = d.sheet_no ) AND
			                        ( d.item_no = i.item_no ) and  
		                            ( m.work_date between @begionDate and @endDate ) and
                                 ( m.branch_no like @branch_no ) and
                                 ( m.d_branch_no like @d_branch_no  ) and  
                                 i.item_clsno like @item_clsno  ");

            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (m.branch_no = @data_grant_branch OR m.d_branch_no=@data_grant_branch) ");
            }

            // The grant text joins the inner WHERE before GROUP BY, with alias "i" as in the other
            // summaries.
            strSql.Append(GetGrantSQL(null, "i", "i", model));
            // The inner GROUP BY repeats the substring expression because SQL Server cannot group
            // by a select-list alias. The outer query then groups by that alias column of the
            // derived table.
            strSql.Append(@"
        Group by m.branch_no,
				m.d_branch_no,
				substring(i.item_clsno, 1, 2),
            c.item_clsname,
			m.trans_no) a
group by branch_no,branch_name,
				d_branch_no,d_branch_name,
				item_clsno,
            item_clsname
            ");

            // The parameters match the class summary: prefix patterns for class and both branches,
            // plus the nullable grant branch.
            SqlParameter[] parameters = {
					new SqlParameter("@item_clsno", string.Format("{0}%", model.ItemClsNo)),
                    new SqlParameter("@branch_no", string.Format("{0}%", model.BranchNo)),
					new SqlParameter("@begionDate", model.BeginDate),
                    new SqlParameter("@endDate", model.EndDate),
                    new SqlParameter("@d_branch_no", string.Format("{0}%",model.D_branchNo)),
                    new SqlParameter("@data_grant_branch", (object)model.DataGrantBranch ?? DBNull.Value)
                                          };

            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);



        }

        /// <summary>
        /// Lists approved DO sheets in the oper_date range with their receive state and each
        /// approved DI sheet whose voucher_no points back to them. A DO sheet with several such DI
        /// sheets yields one row per DI sheet, and one with none yields a single row with empty DI
        /// columns.
        /// </summary>
        public DataTable GetOutStateHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            // Subquery a keeps approved DI sheets, and the right join keeps every master row, so
            // DO sheets without a DI still appear. Subquery b sums sheet_amt of all approved DI
            // sheets per DO sheet: with DI amounts 30 and 50, the two rows show di_sheet_amt 30
            // and 50 and both show di_sum_amt 80. isnull turns missing DI amounts into 0 and
            // treats a null approve_flag as '0'. in_flag maps '2' and '1' to their own labels and
            // anything else to the third.
            strSql.Append(@"
          SELECT t_im_sheet_master.sheet_no,     
                 branch_no,branch_name=dbo.fn_get_branch_name( branch_no ),
	             d_branch_no,d_branch_name=dbo.fn_get_branch_name(d_branch_no),
                 t_im_sheet_master.work_date,       
                 t_im_sheet_master.confirm_man, 
                 confirm_manname=(select top 1 oper_name from t_sys_operator where oper_id=t_im_sheet_master.confirm_man), 
                 t_im_sheet_master.sheet_amt,
                 in_flag=(case t_im_sheet_master.in_flag when '2' then '已收货' when '1' then '部分收货' else '未收货' end),
                 di_sheet_no=a.sheet_no,
                 di_work_date=a.work_date,
                 di_confirm_man=a.confirm_man,
                 di_confirm_manname=(select top 1 oper_name from t_sys_operator where oper_id=a.confirm_man),
                 di_sheet_amt = isnull(a.sheet_amt,0),
                 di_sum_amt = isnull(b.sum_amt,0)
            FROM ( select voucher_no,sheet_no,work_date,confirm_man,sheet_amt from t_im_sheet_master
                   where trans_no='DI' and 
                   isnull(approve_flag,'0')='1'   
                 ) a right join t_im_sheet_master on (t_im_sheet_master.sheet_no=a.voucher_no)
                 left join 
                 (
                   select a.sheet_no,sum(b.sheet_amt) as sum_amt from t_im_sheet_master a,t_im_sheet_master b
                   where (a.oper_date between @begionDate and @endDate) AND 
                         (a.trans_no ='DO') AND
                         (b.trans_no='DI') and
                         (isnull(a.approve_flag,'0') ='1') and
                        (isnull(b.approve_flag,'0') ='1') and 
                         (a.sheet_no = b.voucher_no) and
                         (a.branch_no like '%' )and
                         (a.d_branch_no like '%')
                   group by a.sheet_no         
                 ) b on ( t_im_sheet_master.sheet_no=b.sheet_no )
           WHERE (oper_date between  @begionDate and @endDate) AND  
                 (trans_no ='DO') AND  
                 (isnull(approve_flag,'0') ='1') and
                 ( branch_no like @branch_no )and
                 (d_branch_no like @d_branch_no)  
    ");
            // A non-empty grant branch keeps DO sheets where it is the source or destination
            // branch.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                strSql.Append(" AND (t_im_sheet_master.branch_no = @data_grant_branch OR t_im_sheet_master.d_branch_no=@data_grant_branch) ");
            }
            // Subquery b reuses @begionDate and @endDate for its own oper_date filter. Its branch
            // conditions are literal '%' and take no parameters.
            SqlParameter[] parameters = {
                    new SqlParameter("@branch_no", string.Format("{0}%", model.BranchNo)),
					new SqlParameter("@begionDate", model.BeginDate) ,
                    new SqlParameter("@endDate", model.EndDate),
                    new SqlParameter("@d_branch_no", string.Format("{0}%",model.D_branchNo)),
                    new SqlParameter("@data_grant_branch", (object)model.DataGrantBranch ?? DBNull.Value)

                };

            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 要货分析
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenisAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Sums order, real and received quantities per destination branch, source branch and
            // item over approved 'DY' and 'AP' sheets in the work_date range whose order_status is
            // not '2'. It adds item master fields and current stock; apart from GetGrantSQL it
            // applies no grant-branch condition.
            StringBuilder strSql = new StringBuilder();
            // cy_qty is real_qty minus come_num with nulls counted as 0, so real 12 with a null
            // come_num gives 12. stock_qty sums t_im_branch_stock for the item over every branch
            // whose code starts with the trimmed destination branch code, so stock of branches
            // under that prefix is included. It is 0 when none exist.
            strSql.Append(@" 
                  SELECT t_im_sheet_master.d_branch_no,  
                         d_branch_name=(select branch_name from t_bd_branch_info where branch_no=t_im_sheet_master.d_branch_no), 
                         t_im_sheet_master.branch_no,    
                         branch_name=(select branch_name from t_bd_branch_info where branch_no=t_im_sheet_master.branch_no),
                         item_no = rtrim(t_im_sheet_detail.item_no),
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
                         sup_name = (select sup_name from t_bd_supcust_info where supcust_flag='S' and t_bd_supcust_info.supcust_no = t_bd_item_info.main_supcust),
                         t_bd_item_info.purchase_spec,   
                         t_bd_item_info.item_stock,   
                         sum(t_im_sheet_detail.order_qty) as order_qty,   
                         sum(t_im_sheet_detail.real_qty) as real_qty, 
                         cy_qty = sum( isnull(t_im_sheet_detail.real_qty,0) - isnull(come_num,0)) ,
			                sum(isnull(come_num,0)) as come_num,
                            stock_qty=isnull(( select sum(stock_qty) from t_im_branch_stock 
						where item_no=t_im_sheet_detail.item_no 
						  and branch_no like rtrim(t_im_sheet_master.d_branch_no) + '%' 
						) ,0),
                t_bd_item_info.pro_code1,
                t_bd_item_info.pro_code2
                    FROM t_im_sheet_detail,   
                         t_im_sheet_master,   
                         t_bd_item_info 
                   WHERE ( t_im_sheet_detail.sheet_no = t_im_sheet_master.sheet_no ) and  
                         ( t_im_sheet_detail.item_no = t_bd_item_info.item_no ) and  
                         ( t_im_sheet_master.trans_no in( 'DY','AP')) AND  
                         ( t_im_sheet_master.approve_flag = '1' ) and
                         ( t_im_sheet_master.order_status <> '2' ) and
			                ( t_im_sheet_master.work_date between @begionDate and @endDate) and
                         ( t_im_sheet_master.branch_no like @branch_no ) and  
                         t_im_sheet_detail.item_no like @item_no and
                         t_bd_item_info.item_clsno like @item_clsno and
                         t_bd_item_info.item_brand like @item_brand and
                         ( t_im_sheet_master.d_branch_no like @D_branchNo ) ");
            // Passes string.Empty as the first argument and the full item table name for the other
            // two, since this query uses table names instead of aliases.
            strSql.Append(GetGrantSQL(string.Empty, "t_bd_item_info", "t_bd_item_info", model));
            // Every non-aggregated item column in the select list appears here. The correlated
            // stock subquery uses item_no and d_branch_no, which are both grouped.
            strSql.Append(@"

                  group by t_im_sheet_master.d_branch_no,   
                         t_im_sheet_master.branch_no,   
                         t_im_sheet_detail.item_no,   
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
            // Branch, destination branch and item number are wrapped in % on both sides, so they
            // match anywhere in the code ("01" matches "1010"). Class and brand stay prefix
            // matches. The names must match the placeholders exactly, including @D_branchNo.
            SqlParameter[] parameters = {
                                    new SqlParameter("@begionDate", model.BeginDate),
					                new SqlParameter("@endDate", model.EndDate),
                                    new SqlParameter("@branch_no",string.Format("%{0}%",model.BranchNo)),
                                    new SqlParameter("@item_no", string.Format("%{0}%",model.ItemNo)),
                                    new SqlParameter("@item_clsno", string.Format("{0}%",model.ItemClsNo)),
                                    new SqlParameter("@item_brand", string.Format("{0}%",model.BrandNo)),
                                    new SqlParameter("@D_branchNo",string.Format("%{0}%",model.D_branchNo))
                                };
            // Any exception raised by GetPagingData goes back to the caller; nothing is handled
            // here.
            try
            {
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 分区销售
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Sums real quantity and amount per destination branch, source branch and item over
            // approved 'DY' and 'AP' sheets in the t_pm sheet tables. Stock counts only branches
            // under the destination prefix whose trade_type is '5'.
            StringBuilder strSql = new StringBuilder();
            // sub_amt sums real_qty*valid_price, so 4 at 2.5 plus 6 at 2.5 gives 25. The stock
            // subquery requires a branch both to match the prefix and to appear in
            // t_bd_branch_info with trade_type '5'; isnull gives 0 when none match. item_subno
            // like '%' keeps only items whose item_subno is not null.
            strSql.Append(@" 
                   SELECT t_pm_sheet_master.d_branch_no,   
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
            // This call passes the sheet master table name as the first argument and the item
            // table name for the other two.
            strSql.Append(GetGrantSQL("t_pm_sheet_master", "t_bd_item_info", "t_bd_item_info", model));
            // The grouping yields one row per destination branch, source branch and item. Item
            // master columns are listed so they can be selected without aggregation.
            strSql.Append(@"
              group by t_pm_sheet_master.d_branch_no,   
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
            // There is no destination branch or grant branch parameter here. Branch and item
            // number are contains matches, while class and brand are prefix matches.
            SqlParameter[] parameters = {
                                    new SqlParameter("@begionDate", model.BeginDate),
					                new SqlParameter("@endDate", model.EndDate),
                                    new SqlParameter("@branch_no",string.Format("%{0}%",model.BranchNo)),
                                    new SqlParameter("@item_no", string.Format("%{0}%",model.ItemNo)),
                                    new SqlParameter("@item_clsno", string.Format("{0}%",model.ItemClsNo)),
                                    new SqlParameter("@item_brand", string.Format("{0}%",model.BrandNo))
                                };
            // Returns the DataTable from GetPagingData unchanged.
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
        }
    }


}
