/*
 * Builds the SQL Server queries behind a set of paged reports: promotional sales lines and their
 * totals, promotion gift records, stored-value card spending and top-ups, per-card item-count
 * balances, active members and members with upcoming birthdays. Each method writes one
 * parameterised SELECT. Most then add the text from GetGrantSQL, and several add a branch-prefix
 * filter taken from GVar.BranchNo. Values filled in by the user come from GetParam(model). The
 * SQL, the parameters and the caller's PagingDataModel then go to GCommonDal.GetPagingData, which
 * returns the page as a DataTable. The only state read from outside the arguments is
 * GVar.BranchNo, and some methods write back into the model or the paging model they were given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.Model;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 【报表查询】数据访问层
    /// </summary>
    public partial class RptQueryDal
    {
        #region 促销明细表,促销汇总表,促销赠品领用明细表
        /// <summary>
        /// 查询促销明细表,返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {

                // The comma-separated FROM list is an inner join, so a sale line whose item or
                // branch is missing from the master tables drops out of the report. The correlated
                // TOP 1 subqueries yield NULL when no member, operator or item class matches. The
                // money columns are computed per line: a line with sale_qnty 2, source_price 10
                // and sale_price 8 gives source_money 20 and sale_money 16. spec_flag is returned
                // under three extra aliases, and card_id is also returned as vip_flag, so those
                // columns always hold the same values. BETWEEN includes both end dates. The last
                // condition keeps only lines with a non-blank plan_no or spec_flag, and rtrim
                // makes a value of spaces count as blank.
                string strSql = @"SELECT  t_rm_saleflow.com_no ,
                                                        t_rm_saleflow.flow_no ,
                                                        t_rm_saleflow.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_rm_saleflow.item_no ,
                                                        t_rm_saleflow.sale_qnty AS sale_qnty ,
                                                        t_rm_saleflow.source_price ,
                                                        source_money = t_rm_saleflow.sale_qnty
                                                        * t_rm_saleflow.source_price ,
                                                        t_rm_saleflow.sale_price ,
                                                        sale_money = t_rm_saleflow.sale_qnty * t_rm_saleflow.sale_price ,
                                                        t_rm_saleflow.pref_amt as send_money ,
                                                        t_rm_saleflow.spec_flag AS spec_flag ,
                                                        t_rm_saleflow.plan_no AS plan_no ,
                                                        t_rm_saleflow.spec_flag AS plan_name ,
                                                        t_rm_saleflow.spec_flag as give_type ,
                                                        t_rm_saleflow.card_id as vip_flag ,
                                                        t_rm_saleflow.dec_rate ,
                                                        t_rm_saleflow.card_id ,
                                                        vip_name = ( SELECT TOP 1
                                                                            vip_name
                                                                     FROM   t_rm_vip_info
                                                                     WHERE  card_id = t_rm_saleflow.card_id
                                                                   ) ,
                                                        t_rm_saleflow.card_no ,
                                                        t_rm_saleflow.oper_id ,
                                                        oper_name = ( SELECT TOP 1
                                                                                oper_name
                                                                      FROM      t_sys_operator
                                                                      WHERE     oper_id = t_rm_saleflow.oper_id
                                                                    ) ,
                                                        t_rm_saleflow.oper_date ,
                                                        t_rm_saleflow.com_flag ,
                                                        t_bd_item_info.item_name ,
                                                        t_bd_item_info.item_clsno ,
                                                        item_clsname = ( SELECT TOP 1
                                                                                item_clsname
                                                                         FROM   t_bd_item_cls
                                                                         WHERE  item_flag = '0'
                                                                                AND item_clsno = t_bd_item_info.item_clsno
                                                                       ) ,
                                                        t_bd_item_info.item_subno ,
                                                        t_bd_item_info.item_size ,
                                                        t_bd_item_info.unit_no ,
                                                        t_bd_item_info.pro_code1 ,
                                                        t_bd_item_info.pro_code2 ,
                                                        t_bd_item_info.pro_code3 ,
                                                        t_bd_item_info.pro_code4 ,
                                                        t_bd_item_info.pro_code5 ,
                                                        t_bd_item_info.pro_code6 ,
                                                        t_bd_item_info.item_brand
                                                FROM    t_rm_saleflow ,
                                                        t_bd_item_info ,
                                                        t_bd_branch_info                
                                                WHERE   ( t_rm_saleflow.item_no = t_bd_item_info.item_no )
                                                        AND ( t_rm_saleflow.branch_no = t_bd_branch_info.branch_no )
                                                        AND oper_date BETWEEN @beginDate AND @endDate
                                                        AND t_rm_saleflow.branch_no LIKE @sysBranchNo
                                                        AND t_rm_saleflow.branch_no LIKE @branchNo
                                                        AND t_rm_saleflow.item_no LIKE @itemNo
                                                        AND t_bd_item_info.item_clsno LIKE @ItemClsNo
                                                        AND ( t_rm_saleflow.flow_no LIKE @flowno )
                                                        AND ( t_bd_item_info.item_brand LIKE @brandNo )
                                                        AND ( t_rm_saleflow.spec_flag LIKE @TransNo )
                                                        AND ( (t_rm_saleflow.plan_no is not null and rtrim(t_rm_saleflow.plan_no) <>'') or (t_rm_saleflow.spec_flag is not null and rtrim(t_rm_saleflow.spec_flag)<>'') )
                                                       ";
                // An empty VipType is replaced with the LIKE wildcard in the caller's own model
                // object, so the caller still sees '%' there after the call.
                if (model.VipType == "")
                {
                    model.VipType = "%";
                }
                strSql = string.Format(strSql,model.VipType);
                // GetGrantSQL's text is appended after the last WHERE condition, so it becomes
                // part of the WHERE clause. It must therefore start with its own connective.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // The SQL refers to @beginDate, @endDate, @branchNo, @itemNo, @ItemClsNo, @flowno,
                // @brandNo and @TransNo. All of these must come from GetParam(model), because only
                // @sysBranchNo is added here.
                List<SqlParameter> paraList = new List<SqlParameter>(GetParam(model));
                // A trailing '%' turns the login branch into a prefix match: branch "01" matches
                // "01" and "0101". If GVar.BranchNo is null, C# concatenation yields just "%",
                // which matches every branch.
                paraList.Add(new SqlParameter("@sysBranchNo", GVar.BranchNo + "%"));
                SqlParameter[] paras = paraList.ToArray();
                // The SQL has no ORDER BY, so the sort is passed to the pager through OrderStr.
                // Any order the caller put in dataModel is replaced with newest first.
                dataModel.OrderStr = " oper_date desc ";
                // Paging and ordering are left to GCommonDal.GetPagingData, and this method
                // returns its DataTable unchanged.
                return GCommonDal.GetPagingData(dataModel, strSql, paras);
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }

        /// <summary>
        /// 查询促销汇总表, 返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {

                // This query groups sale lines by branch, item, both prices, pref_amt, spec_flag
                // and the item attributes. Because pref_amt is a grouping key, lines for the same
                // item and prices but different discount amounts form separate rows, and
                // send_money only sums within each row. The money columns multiply the grouped
                // price by the summed quantity: three lines of quantity 1, 2 and 3 at source_price
                // 5 give sale_qty 6 and source_money 30. The branch name comes from a TOP 1
                // subquery rather than a join, so an unknown branch still appears with a NULL
                // name. Unlike the detail query, this one does not filter on flow number, brand or
                // spec_flag pattern.
                string strSql = @" SELECT t_rm_saleflow.branch_no,
                                                         branch_name=(select top 1 branch_name from t_bd_branch_info where branch_no=t_rm_saleflow.branch_no),   
                                                        t_rm_saleflow.item_no,   
                                                         sum(t_rm_saleflow.sale_qnty) as sale_qty,   
                                                        t_rm_saleflow.source_price,   
                                                        t_rm_saleflow.sale_price,   
                                                        sum(t_rm_saleflow.pref_amt) as send_money,   
                                                         source_money=(t_rm_saleflow.source_price*sum(t_rm_saleflow.sale_qnty)),
                                                         sale_money=(t_rm_saleflow.sale_price*sum(t_rm_saleflow.sale_qnty)),
                                                        t_rm_saleflow.spec_flag as special_type,   
                                                        t_rm_saleflow.spec_flag as give_type,   
                                                        t_rm_saleflow.spec_flag as pro_des,   
                                                         t_bd_item_info.item_name,   
                                                         t_bd_item_info.item_subno,   
                                                         t_bd_item_info.item_clsno,
                                                         item_clsname=(select top 1 item_clsname from t_bd_item_cls where item_flag='0' and item_clsno=t_bd_item_info.item_clsno),   
                                                         t_bd_item_info.item_brand,   
                                                         t_bd_item_info.pro_code1,   
                                                         t_bd_item_info.pro_code2,   
                                                         t_bd_item_info.pro_code3,   
                                                         t_bd_item_info.pro_code4,   
                                                         t_bd_item_info.pro_code5,   
                                                         t_bd_item_info.pro_code6  
                                                    FROM t_rm_saleflow,   
                                                         t_bd_item_info  
                                                   WHERE (t_rm_saleflow.item_no = t_bd_item_info.item_no ) and
			                                                (t_rm_saleflow.oper_date between @beginDate AND @endDate ) and
			                                                (t_rm_saleflow.branch_no like @branchNo) and
                                                            (t_rm_saleflow.branch_no LIKE @sysBranchNo) and
			                                                (t_rm_saleflow.item_no like  @itemNo ) and 
			                                                ( t_bd_item_info.item_clsno like @ItemClsNo )
			                                                AND ( (t_rm_saleflow.plan_no is not null and rtrim(t_rm_saleflow.plan_no) <>'') or (t_rm_saleflow.spec_flag is not null and rtrim(t_rm_saleflow.spec_flag)<>'') )
                                                GROUP BY t_rm_saleflow.branch_no,   
                                                        t_rm_saleflow.item_no,   
                                                        t_rm_saleflow.source_price,   
                                                        t_rm_saleflow.sale_price,   
                                                        t_rm_saleflow.pref_amt ,   
                                                        t_rm_saleflow.spec_flag ,      
                                                         t_bd_item_info.item_name,   
                                                         t_bd_item_info.item_subno,   
                                                         t_bd_item_info.item_clsno,   
                                                         t_bd_item_info.item_brand,   
                                                         t_bd_item_info.pro_code1,   
                                                         t_bd_item_info.pro_code2,   
                                                         t_bd_item_info.pro_code3,   
                                                         t_bd_item_info.pro_code4,   
                                                         t_bd_item_info.pro_code5,   
                                                         t_bd_item_info.pro_code6";
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // GetParam(model) must provide @beginDate, @endDate, @branchNo, @itemNo and
                // @ItemClsNo, and the branch-prefix parameter is added the same way as in the
                // detail query.
                List<SqlParameter> paraList = new List<SqlParameter>(GetParam(model));
                paraList.Add(new SqlParameter("@sysBranchNo", GVar.BranchNo + "%"));
                SqlParameter[] paras = paraList.ToArray();
                // No OrderStr is set here, so the rows come back in whatever order the caller left
                // in dataModel.
                return GCommonDal.GetPagingData(dataModel, strSql, paras);
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }

        /// <summary>
        /// 查询促销赠品领用明细表, 返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteGift(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Reads the promotion flow table joined to branches. It keeps only special_type 'A6'
            // or 'A7', and only rows whose item_no is empty or NULL. The parentheses make both
            // conditions required together. No GetGrantSQL text is added, so the item-level
            // restriction used by the other queries does not apply here. Only @beginDate, @endDate
            // and @sysBranchNo appear in the SQL.
            string strSql = @"SELECT t_rm_protion_flow.branch_no ,
                                                t_bd_branch_info.branch_name ,
                                                t_rm_protion_flow.special_type ,
                                                t_rm_protion_flow.pro_des ,
                                                t_rm_protion_flow.send_money AS send_money ,  
                                                t_rm_protion_flow.give_type ,
                                                t_rm_protion_flow.flow_no ,
                                                t_rm_protion_flow.sheet_no ,
                                                t_rm_protion_flow.oper_id ,
                                                t_rm_protion_flow.oper_date ,
            
                                                t_rm_protion_flow.item_no ,
                                                t_rm_protion_flow.sale_qty ,
                                                t_rm_protion_flow.source_price ,
                                                t_rm_protion_flow.sale_price ,
                                                t_rm_protion_flow.vip_flag ,
                                                t_rm_protion_flow.dec_rate ,
                                                t_rm_protion_flow.card_id ,
                                                t_rm_protion_flow.card_no ,
                                                t_rm_protion_flow.com_flag,
                                                t_rm_protion_flow.com_no ,
                                                t_rm_protion_flow.pro_id 
                                      FROM      t_rm_protion_flow ,
                                                t_bd_branch_info
                                      WHERE     ( t_rm_protion_flow.branch_no = t_bd_branch_info.branch_no )
                                                AND t_rm_protion_flow.oper_date between @beginDate AND @endDate
                                                AND t_rm_protion_flow.branch_no LIKE @sysBranchNo
                                                AND ( t_rm_protion_flow.special_type IN ( 'A6', 'A7' )
                                                AND ( t_rm_protion_flow.item_no = ''
                                                            OR t_rm_protion_flow.item_no IS NULL
                                                    ))";
            List<SqlParameter> paraList = new List<SqlParameter>(GetParam(model));
            // No '%' is appended here. The pattern therefore matches only branch numbers equal to
            // GVar.BranchNo, apart from any wildcard characters that value itself contains. A null
            // GVar.BranchNo becomes an empty pattern.
            paraList.Add(new SqlParameter("@sysBranchNo", GVar.BranchNo ?? ""));
            SqlParameter[] paras = paraList.ToArray();
            // There is no try block in this method, so any exception from GetParam or
            // GetPagingData reaches the caller directly.
            return GCommonDal.GetPagingData(dataModel, strSql, paras);

        }

        #endregion

        /// <summary>
        /// 查询会员储值卡消费明细表, 返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetVipTendCardConsumeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Lists stored-value card spending lines. They are inner-joined to item, operator,
                // branch and member records, so a line whose card has no member record is left
                // out. The column named sale_price is actually the line amount, real_qty times
                // unit sale_price: 3 units at 20 return 60. The sale_name subquery has no TOP 1,
                // so it needs at most one salesman row per sale_id and branch; if there are more,
                // SQL Server raises an error at run time. ISNULL turns a missing mobile into an
                // empty string, so a '%' pattern still keeps members with no phone.
                string strSql = @"  
                      SELECT t_rm_tend_consume_detail.oper_date,
                         t_rm_tend_consume_detail.branch_no,
			             t_rm_tend_consume_detail.flow_No,
                         t_bd_branch_info.branch_name,  
                         t_rm_tend_consume_detail.card_id,
                         t_rm_tend_consume_detail.card_no,
                         t_bd_item_info.item_name,   
                         t_rm_tend_consume_detail.real_qty,   
                         t_rm_tend_consume_detail.remain_amt,   
                         t_rm_tend_consume_detail.remain_qty, 
                         t_rm_tend_consume_detail.real_qty*t_rm_tend_consume_detail.sale_price as sale_price,  
                         t_sys_operator.oper_name,   
                         sale_name = (select sale_name From t_rm_saleman where sale_id = t_rm_tend_consume_detail.sale_man and branch_no=t_rm_tend_consume_detail.branch_no),   
                         t_rm_tend_consume_detail.oper_id,
                         t_rm_tend_consume_detail.sale_man,
			                t_rm_vip_info.vip_name ,
                            t_rm_vip_info.mobile    
                    FROM t_bd_item_info,   
                         t_sys_operator,   
                         t_rm_tend_consume_detail,
                         t_bd_branch_info,
                            t_rm_vip_info   
                   WHERE ( t_bd_item_info.item_no = t_rm_tend_consume_detail.item_no ) and  
                         ( t_rm_tend_consume_detail.oper_id = t_sys_operator.oper_id ) and 
                            t_rm_tend_consume_detail.card_id=t_rm_vip_info.card_id   and 
                         ( t_rm_tend_consume_detail.branch_no = t_bd_branch_info.branch_no ) and 
                         ( ( t_rm_tend_consume_detail.oper_date between @beginDate and @endDate AND  
                         ( t_rm_tend_consume_detail.card_id like @cardid ) and
                         ( t_rm_tend_consume_detail.branch_no like @branchNo )) and
                         ( t_rm_tend_consume_detail.sale_man like @saleman))   and 
             			ISNULL(t_rm_vip_info.mobile,'') like @mobile
			                ";
                // The restriction text is appended after the mobile condition and so joins the
                // WHERE clause. The item table is referred to under its own table name.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // GetParam(model) must provide @beginDate, @endDate, @cardid, @branchNo, @saleman
                // and @mobile, because no parameters are added here.
                SqlParameter[] paras = GetParam(model);
                // Rows are sorted by branch, then newest first within each branch. This replaces
                // any order the caller put in dataModel.
                dataModel.OrderStr = " branch_no asc,oper_date desc";
                return GCommonDal.GetPagingData(dataModel, strSql, paras);
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }

        /// <summary>
        /// 查询会员储值卡充值记录流水表, 返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetVipTendCardRechargeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Lists stored-value top-ups by joining each add-detail line to its conversion
                // master record through flow_no = sheet_no. A top-up without such a master record
                // is therefore excluded. old_qty is the balance before the top-up: remain_qty 10
                // after adding real_qty 4 gives old_qty 6. When no salesman matches the master's
                // sale_man_id and branch, sale_name falls back to the fixed label '默认营业员'. A NULL
                // sale_man_id is compared as an empty string, so a '%' pattern keeps it.
                string strSql = @"  
                        SELECT t_rm_tend_add_detail.oper_date,   
                             t_rm_tend_add_detail.card_id,   
                             t_rm_tend_add_detail.item_no,   
                             t_bd_item_info.item_name, 
                             (t_rm_tend_add_detail.remain_qty-t_rm_tend_add_detail.real_qty)  as old_qty,
                             t_rm_tend_add_detail.real_qty,    
                             t_rm_tend_add_detail.remain_qty,   
                             t_sys_operator.oper_name,   
                             t_rm_tend_add_detail.branch_no,
                             t_bd_branch_info.branch_name,   
                             t_rm_tend_add_detail.oper_id,   
                             t_rm_tend_add_detail.card_no,
                             t_rm_tend_vip_conver_master.sale_man_id as sale_man,
                             sale_name = isnull((select sale_name From t_rm_saleman where sale_id = t_rm_tend_vip_conver_master.sale_man_id and branch_no=t_rm_tend_vip_conver_master.branch_no),'默认营业员'),
			                 t_rm_vip_info.vip_name ,
                            t_rm_vip_info.mobile  
                       FROM t_rm_tend_add_detail,   
                             t_bd_item_info,   
                             t_sys_operator,
                             t_bd_branch_info,
                             t_rm_tend_vip_conver_master,
                            t_rm_vip_info
                       WHERE ( t_rm_tend_add_detail.item_no = t_bd_item_info.item_no ) and
                             ( t_rm_tend_add_detail.flow_no = t_rm_tend_vip_conver_master.sheet_no ) and
                             ( t_rm_tend_add_detail.oper_id = t_sys_operator.oper_id ) and 
                              t_rm_tend_add_detail.card_id=t_rm_vip_info.card_id   and 
                             ( t_rm_tend_add_detail.branch_no = t_bd_branch_info.branch_no ) and  
                             ( ( t_rm_tend_add_detail.oper_date between @beginDate and @endDate) AND  
                             ( t_rm_tend_add_detail.card_id like @cardid) AND  
                             ( t_rm_tend_add_detail.branch_no like @branchNo))  and
                             ( isnull(t_rm_tend_vip_conver_master.sale_man_id,'') like @saleman)    and 
             			    ISNULL(t_rm_vip_info.mobile,'') like @mobile             			
			                ";
                // This is appended after the mobile filter, so it narrows the same WHERE clause.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The same GetParam(model) parameters are used as in the consumption query: dates,
                // card id, branch, salesman and mobile.
                SqlParameter[] paras = GetParam(model);
                // This uses the same branch-then-newest ordering as the consumption report, and it
                // overwrites any order the caller set.
                dataModel.OrderStr = " branch_no asc,oper_date desc";
                return GCommonDal.GetPagingData(dataModel, strSql, paras);
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }

        /// <summary>
        /// 查询会员次卡统计表, 返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetItemRechargeSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Adds up each card's item-count entries: limit_qty and real_qty are summed, and
                // leave_qty is the sum of the differences, so limit 10 with real 3 leaves 7.
                // stock_qty sums branch stock for the item across every branch matching @branchNo,
                // and gives 0 when there is none. Item '0000' is labelled '储值卡' instead of using
                // its item name. The branch shown is the member's registration branch, reached
                // through the member record. Only rows with limit_qty above zero are counted.
                string strSql = @"SELECT t_rm_tend_vip_info.card_id,   
			                 t_rm_tend_vip_info.card_no,  
                             t_rm_tend_vip_info.item_no,   
                             limit_qty=sum(t_rm_tend_vip_info.limit_qty),   
                             real_qty=sum(t_rm_tend_vip_info.real_qty),
                             sum(t_rm_tend_vip_info.limit_qty - t_rm_tend_vip_info.real_qty) as leave_qty,
                             t_rm_tend_vip_info.sale_price,   
                             t_rm_tend_vip_info.limit_amt,   
                             t_rm_tend_vip_info.comments, 
                             t_bd_item_info.unit_no,
                             t_bd_item_info.item_size,
                             (select isnull(sum(stock_qty),0) from t_im_branch_stock where item_no=t_rm_tend_vip_info.item_no and branch_no like @branchNo ) as stock_qty,
                             (case t_rm_tend_vip_info.item_no when '0000' then '储值卡' else t_bd_item_info.item_name end) as item_name,
                              t_rm_vip_info.mobile,
                             t_bd_branch_info.branch_name ,
                             t_bd_branch_info.branch_no
                        FROM t_rm_tend_vip_info 
left join t_bd_item_info on (t_rm_tend_vip_info.item_no = t_bd_item_info.item_no ) 
left join t_rm_vip_info ON t_rm_tend_vip_info.card_id=t_rm_vip_info.card_id  
left join t_bd_branch_info ON t_rm_vip_info.branch_no=t_bd_branch_info.branch_no
                       WHERE  t_rm_tend_vip_info.item_no = t_bd_item_info.item_no  and 
			                  t_rm_tend_vip_info.card_id like @cardid and limit_qty>0 and 
             			      ISNULL(t_rm_vip_info.mobile,'') like @mobile 
                                ";
                // The restriction text is added before the GROUP BY, so it filters single rows
                // before they are summed.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The grouping list must contain every non-aggregated column in the SELECT.
                // sale_price, limit_amt and comments are grouped, so entries that differ in any of
                // them stay as separate rows.
                strSql += @"
                        GROUP BY 
                             t_rm_tend_vip_info.card_id,   
			                 t_rm_tend_vip_info.card_no,  
                             t_rm_tend_vip_info.item_no,           
                             t_rm_tend_vip_info.sale_price,   
                             t_rm_tend_vip_info.limit_amt,   
                             t_rm_tend_vip_info.comments, 
                             t_bd_item_info.unit_no,
                             t_bd_item_info.item_size,
                             t_bd_item_info.item_name,
                             t_rm_vip_info.mobile,
                             t_bd_branch_info.branch_name,
                             t_bd_branch_info.branch_no 
			                ";
                // GetParam(model) must provide @cardid, @mobile and @branchNo, the last of which
                // is used only inside the stock subquery.
                SqlParameter[] paras = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, paras);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 查询活跃会员表, 返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetVipAlive(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Lists members flagged IsAlive = 'Y' whose oper_date falls in the requested
                // range. The inner join drops members whose card_type has no row in the member
                // type table. card_status codes '0' to '4' become readable labels, and any other
                // code becomes an empty string.
                string strSql = @"SELECT  
                                  t_rm_vip_info.card_id,
                                  t_rm_vip_info.card_no,
                                  t_rm_vip_type.type_id,
                                  t_rm_vip_type.type_name,
                                  t_rm_vip_info.vip_name,
                                  card_status=case t_rm_vip_info.card_status when '0' then '正常' when '1' then '无效' when '2' then '挂失' when '3' then '作废' when '4' then '黑名单' else '' end,
                                  t_rm_vip_info.oper_date 
                                 FROM t_rm_vip_info inner join t_rm_vip_type on (t_rm_vip_info.card_type = t_rm_vip_type.type_id)
                                 WHERE  t_rm_vip_info.card_id like @cardid and t_rm_vip_info.oper_date between @beginDate and @endDate 
                                 and t_rm_vip_info.IsAlive is not null and t_rm_vip_info.IsAlive='Y' ";
                // Only @cardid, @beginDate and @endDate appear in this SQL, and no GetGrantSQL
                // text or branch-prefix filter is applied.
                SqlParameter[] paras = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, paras);
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }


        /// <summary>
        /// 查询会员生日表, 返回DataTable数据集
        /// </summary>
        /// <param name="model">查询实体model</param>
        /// <returns></returns>
        public DataTable GetVipBirthDayQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Reads members with card_status '0'. A NULL or blank bth_flag is shown as '农历'.
                // When @QueryselfVip is anything other than '1', every branch is included; when it
                // is '1', only members whose branch matches @branchNo are included. ISNULL is
                // applied to the result of the subtraction, so now_ralvibex_num is 0 when either
                // operand is NULL: 100 minus 30 gives 70, but 100 minus NULL gives 0. The birthday
                // is formatted as yyyy-mm-dd text.
                string strSql = @"SELECT  (case ltrim(rtrim(isnull(a.bth_flag,'农历'))) when '' then '农历' else a.bth_flag end) as bth_flag,a.card_id,b.type_name,c.branch_name,a.vip_name,
                                  a.vip_sex,convert(varchar(10),a.birthday,121) as birthday,a.vip_add,a.vip_zip,a.vip_tel,
                                  a.mobile,isnull(a.ralvibex_num,0) as ralvibex_num,isnull(a.ralvibex_num - a.dec_num,0) as now_ralvibex_num,
                                  a.memo
                                  from t_rm_vip_info a
                                  left join t_rm_vip_type b on a.card_type = b.type_id
                                  left join t_bd_branch_info c on a.branch_no = c.branch_no 
                                  where a.card_status='0' and ((@QueryselfVip != '1' ) or (@QueryselfVip = '1' and a.branch_no like @branchNo)) ";
                // right(convert(char(10),birthday,121),5) takes the 'MM-DD' part of the birthday,
                // and the comparison is done on strings. It works because months and days are
                // zero-padded. The parameters must therefore be 'MM-DD' text as well. A window
                // that crosses the year end is handled by the begin > end branch: '12-20' to
                // '01-10' matches '12-20' through '12-31' or '01-01' through '01-10', while the
                // plain BETWEEN matches nothing. Members with bth_flag '公历' are tested against the
                // @g dates. Members with '农历' or a blank flag are tested against the @l dates.
                strSql = strSql + " and (\r\n                          (\r\n                           (\r\n                            (right(convert(char(10),a.birthday,121),5) between @gBeginDate and @gEndDate) or \r\n                             ((@gBeginDate > @gEndDate ) and \r\n                              (\r\n                               (right(convert(char(10),a.birthday,121),5) between @gBeginDate and '12-31') or\r\n                               (right(convert(char(10),a.birthday,121),5) between '01-01' and @gEndDate)\r\n                              )\r\n                             )\r\n                            ) AND a.bth_flag='公历' \r\n                          ) OR\r\n                          (\r\n                           (\r\n                            (right(convert(char(10),a.birthday,121),5) between @lBeginDate and @lEndDate) or \r\n                             (\r\n                              (@lBeginDate > @lEndDate ) and \r\n                               (\r\n                                (right(convert(char(10),a.birthday,121),5) between @lBeginDate and '12-31') or\r\n                                (right(convert(char(10),a.birthday,121),5) between '01-01' and @lEndDate)\r\n                               )\r\n                              )\r\n                             ) AND (a.bth_flag='农历' or  isnull(a.bth_flag,'') = '')\r\n                            )\r\n                          ) ";
                // GetParam(model) must provide @QueryselfVip, @branchNo and the four @g and @l
                // window bounds, because the SQL refers to all of them.
                SqlParameter[] paras = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, paras);
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }
    }
}
