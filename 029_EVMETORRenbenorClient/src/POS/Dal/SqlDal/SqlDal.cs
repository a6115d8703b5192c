/*
 * Reads and writes point-of-sale sales data in SQL Server through DAL.DBHelper; query values go in
 * as SqlParameter objects, except where the caller hands in whole SQL text. The first group of
 * methods works on t_rm_saleflow item lines and t_rm_payflow payment lines, keyed by branch and
 * flow number. These methods find the neighbouring or highest flow number for a till, load a
 * ticket's lines and payments, and find what refers back to a ticket through payflow voucher_no or
 * rdm_no. The second group lists and looks up t_rm_salespe_info rows and inserts or updates them
 * in one of two ways: at once inside a caller's IDbTransaction, or by appending a PosSqlClass to a
 * caller's list without touching the database. Inserts always pair GetInsertSqlForSaleSpeInfo with
 * GetModelParameteForSaleSpeInfo, whose parameter names must match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    public partial class SqlDal
    {

        #region  查询销售票信息

        /// <summary>
        /// Finds the flow number that comes right after FlowNo among this branch's tickets for one
        /// till. A till's tickets are those starting with posID, with or without a leading T, and
        /// every T is removed from both the stored numbers and FlowNo before comparing. Example:
        /// with rows 0010001, T0010002 and 0010003, posID 001 and FlowNo T0010002 (sent as
        /// 0010002), this returns 0010003 in its stored form. Comparison and ordering are on text,
        /// so they follow numeric order only while the numbers have equal length.
        /// </summary>
        public string GetDownFlowNo(string branchNo, string FlowNo,string posID)
        {
            string sql = @"select TOP 1 flow_no
           FROM t_rm_saleflow  where   branch_no =@branchNo   and (flow_no like @posID OR flow_no like @TposID)
            AND REPLACE(flow_no,'T','')>@FlowNo ORDER BY   REPLACE(flow_no,'T','') ASC";

            SqlParameter[] parameter = {
                                              new SqlParameter("@branchNo",branchNo),
                                              new SqlParameter("@FlowNo",FlowNo.Replace("T","")),
                                              new SqlParameter("@posID",posID+"%"),
                                              new SqlParameter("@TposID","T"+posID+"%")
                                          };
            // TOP 1 with ascending order picks the smallest stripped number greater than FlowNo.
            object obj = DAL.DBHelper.GetSingle(sql, parameter);
            return obj.TryStr();
        }
        /// <summary>
        /// posid 所生成的单号起始结束
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public string GetUpFlowNo(string branchNo, string FlowNo, string posID)
        {
            string sql = @"select TOP 1 flow_no 
FROM t_rm_saleflow  where   branch_no =@branchNo   and (flow_no like @posID OR flow_no like @TposID)
            AND REPLACE(flow_no,'T','')<@FlowNo ORDER BY   REPLACE(flow_no,'T','') DESC";

            SqlParameter[] parameter = {
                                              new SqlParameter("@branchNo",branchNo),
                                              new SqlParameter("@FlowNo",FlowNo.Replace("T","")),
                                              new SqlParameter("@posID",posID+"%"),
                                              new SqlParameter("@TposID","T"+posID+"%")
                                          };
            object obj = DAL.DBHelper.GetSingle(sql, parameter);
            return obj.TryStr();
        }

        //获取当前收银机下T起始单号
        public string SaleFlowMax(string branchNo, string posID)
        {
            string sql = @"select TOP 1 flow_no  from t_rm_saleflow 
                              where     branch_no =@branchNo
                                and (flow_no like @posID OR flow_no like @TposID)
                    order by replace(flow_no,'T','') desc";

            SqlParameter[] parameter = {
                                              new SqlParameter("@branchNo",branchNo),
                                              new SqlParameter("@posID",posID+"%"),
                                              new SqlParameter("@TposID","T"+posID+"%")

                                          };
            object obj = DAL.DBHelper.GetSingle(sql,parameter);
            return obj.TryStr();
        }

        //查找销售表中的数据
        public DataTable GetSaleFlowData(string branchNo, string flowNo)
        {
            // Label columns replace codes here. sell_way C, B and A become gift, return and sale,
            // and anything else becomes other. sale_man becomes the name from t_rm_saleman whose
            // branch is the first three characters of the ticket's branch or 'all', with a default
            // label when none is found. Because this is a scalar subquery, SQL Server raises an
            // error if two such rows match one sale_id.
            string strSql = @"SELECT  flow_id ,
                                    flow_no ,
                                    branch_no ,
                                    RTRIM(t_rm_saleflow.item_no) AS item_no ,
                                    t_rm_saleflow.source_price ,
                                    t_rm_saleflow.sale_price ,
                                    cost_price ,
                                    sale_qnty ,
                                    sale_money ,
                                    sell_way = ( CASE WHEN sell_way = 'C' THEN '赠送'
                                                      WHEN sell_way = 'B' THEN '退货'
                                                      WHEN sell_way = 'A' THEN '销售'
                                                      ELSE '其他'
                                                 END ) ,
                                    t_rm_saleflow.oper_id ,
                                    sale_man = ISNULL(( SELECT  sale_name
                                                        FROM    t_rm_saleman
                                                        WHERE   sale_id = t_rm_saleflow.sale_man
                                                                AND ( branch_no = left(t_rm_saleflow.branch_no,3)
                                                                      OR branch_no = 'all'
                                                                    )
                                                      ), '默认营业员') ,
                                    t_rm_saleflow.oper_date ,
                                    shift_no ,
                                    spec_flag ,
                                    pref_amt ,
                                    t_rm_saleflow.in_price ,
                                    ralvibex_num ,
                                    dec_rate ,
                                    card_id ,
                                    card_no ,
                                    pro_id ,
                                    --clss_rate ,
                                    --Brand_rate ,
                                    --sale_rate ,
                                    --sale_duty_rate ,
                                    plan_no ,
                                    unit_no ,
                                    item_name ,
                                    item_subname ,
                                    item_size
                            FROM    t_rm_saleflow ,
                                    t_bd_item_info a
                            where t_rm_saleflow.item_no = a.item_no and flow_no = upper(@FlowNo)
                                and branch_no =@branchNo
                                order by flow_no,flow_id";
            // The number is upper-cased both here and by upper() in the SQL, so a lower-case t
            // prefix still finds the ticket; flowNo must not be null because ToUpper is called on
            // it.
            SqlParameter[] parameter = {
                                          new SqlParameter("@FlowNo",flowNo.ToUpper()),
                                          new SqlParameter("@branchNo",branchNo)
                                      };

            return DAL.DBHelper.GetData(strSql, parameter);
        }


        /// <summary>
        /// 查询退货小票信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetReteSaleFlowData(string branchNo, string flowNo)
        {
            // Builds what remains of a ticket after returns against it. Subquery t sums, per item
            // and sale price, the quantities on every ticket whose payment lines give this
            // ticket's number as voucher_no, and each original line then gets that sum added.
            // Example: a line sold 5 at 10 for 50 with ret_qty -2 shows quantity 3 and money 30;
            // with ret_qty -5 the total is 0 and the line is filtered out. Lines with no matching
            // t row keep their own figures through ISNULL.
            string sql = @"SELECT  c.flow_no ,
                                        c.branch_no ,
                                        RTRIM(c.item_no) AS item_no ,
                                        c.source_price ,
                                        c.sale_price ,
                                        cost_price ,
                                        sale_qnty = SUM(c.sale_qnty + ISNULL(t.ret_qty, 0)) ,
                                        sale_money = SUM(c.sale_money + ISNULL(t.ret_qty, 0) * c.sale_price) ,
                                        sell_way = ( CASE WHEN sell_way = 'C' THEN '赠送'
                                                          WHEN sell_way = 'B' THEN '退货'
                                                          WHEN sell_way = 'A' THEN '销售'
                                                          ELSE '其他'
                                                     END ) ,
                                        c.oper_id ,
                                        sale_man ,
                                        c.oper_date ,
                                        shift_no ,
                                        spec_flag ,
                                        pref_amt ,
                                        c.in_price ,
                                        a.unit_no ,
                                        a.item_name ,
                                        a.item_subname ,
                                        a.item_size ,
                                        ralvibex_num ,
                                        card_id ,
                                        card_no ,
                                        pro_id ,
                                        plan_no
                                FROM    t_rm_saleflow c
                                        LEFT JOIN ( SELECT  item_no ,
                                                            sale_price ,
                                                            SUM(saleflow.sale_qnty) AS ret_qty
                                                    FROM    t_rm_saleflow saleflow
                                                    WHERE   EXISTS ( SELECT 1
                                                                     FROM   t_rm_payflow payflow
                                                                     WHERE  @FlowNo = payflow.voucher_no
                                                                            AND saleflow.flow_no = payflow.flow_no )
                                                    GROUP BY saleflow.item_no ,
                                                            saleflow.sale_price
                                                  ) t ON T.item_no = c.item_no
                                                         AND T.sale_price = c.sale_price
                                        INNER JOIN t_bd_item_info a ON c.item_no = a.item_no
                                WHERE   ( c.sale_qnty + ISNULL(t.ret_qty, 0) ) > 0
                                        AND c.flow_no = UPPER(@FlowNo)
                                        AND c.branch_no = @branchNo
                                GROUP BY flow_no ,
                                        c.branch_no ,
                                        RTRIM(c.item_no) ,
                                        c.source_price ,
                                        c.sale_price ,
                                        cost_price ,
                                        sell_way ,
                                        oper_id ,
                                        sale_man ,
                                        c.oper_date ,
                                        shift_no ,
                                        spec_flag ,
                                        pref_amt ,
                                        c.in_price ,
                                        ralvibex_num ,
                                        card_id ,
                                        card_no ,
                                        pro_id ,
                                        plan_no ,
                                        a.unit_no ,
                                        a.item_name ,
                                        a.item_subname ,
                                        a.item_size ";

            // flowNo is upper-cased before binding, and the same @FlowNo serves the voucher_no
            // match and, through UPPER, the ticket itself; flowNo must not be null.
            SqlParameter[] parameter = {
                                          new SqlParameter("@FlowNo",flowNo.ToUpper()),
                                          new SqlParameter("@branchNo",branchNo)
                                      };

            // Because t is matched on both item and price, one item sold at two prices is netted
            // separately. The outer GROUP BY folds lines of one item at one price into a single
            // row when all the other listed columns agree.
            DataTable dt = DBHelper.GetData(sql, parameter);
            return dt;
        }




        //查找销售主表中的数据
        public DataTable GetSaleFlowInfo(string branchNo, string flowNo)
        {
            string strSql = @"select t_rm_saleflow.*,t_bd_item_info.item_name ,t_bd_item_info.item_subname,t_bd_item_info.item_size,
                                     t_bd_item_info.item_subno
                                from t_rm_saleflow left outer join t_bd_item_info on t_rm_saleflow.item_no = t_bd_item_info.item_no
                              where  t_rm_saleflow.flow_no = @FlowNo and t_rm_saleflow.branch_no =@branchNo ";
            SqlParameter[] parameter = {
                                          new SqlParameter("@FlowNo",flowNo),
                                          new SqlParameter("@branchNo",branchNo)
                                      };

            return DAL.DBHelper.GetData(strSql, parameter);
        }

        /// <summary>
        /// 查找付款表中的数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetPayFlowInfo(string branchNo, string flowNo)
        {
            // pay_way is replaced by pay_name from t_bd_payment_info rows with pay_flag 0, giving
            // NULL when none matches, and sale_man is looked up the same way as in
            // GetSaleFlowData. Both are scalar subqueries, so more than one matching row raises an
            // error instead of returning a value.
            string strSql = @"SELECT flow_id ,
                                    flow_no ,
                                    sale_amount ,
                                    branch_no ,
                                    sell_way ,
                                    card_no ,
                                    card_id ,
                                    vip_no ,
                                    coin_no ,
                                    coin_rate ,
                                    pay_amount ,
                                    oper_date ,
                                    oper_id ,
                                    counter_no ,
                                    pay_way = ( SELECT  pay_name
                                                FROM    t_bd_payment_info
                                                WHERE   pay_flag = '0'
                                                        AND pay_way = t_rm_payflow.pay_way
                                              ) ,
                                    sale_man = ISNULL(( SELECT  sale_name
                                                        FROM    t_rm_saleman
                                                        WHERE   sale_id = t_rm_payflow.sale_man
                                                                AND ( branch_no = left(t_rm_payflow.branch_no,3)
                                                                      OR branch_no = 'all'
                                                                    )
                                                      ), '默认营业员') ,
                                    cashier_no ,
                                    memo ,
                                    voucher_no ,
                                    shift_no ,
                                    com_flag 
                                   
                             FROM   t_rm_payflow where  flow_no = @FlowNo and branch_no =@branchNo ";
            SqlParameter[] parameter = {
                                          new SqlParameter("@FlowNo",flowNo),
                                          new SqlParameter("@branchNo",branchNo)
                                      };

            return DAL.DBHelper.GetData(strSql, parameter);
        }


        /// <summary>
        /// Returns the raw pay_way codes, card number and memo for each payment line of a ticket,
        /// without the name lookup that GetPayFlowInfo does.
        /// </summary>
        public DataTable GetPayDataTable(string branchNo, string flowNo)
        {
            string strSql = @"select pay_way,card_no,memo from t_rm_payflow  where  flow_no = @FlowNo and branch_no =@branchNo ";
            SqlParameter[] parameter = {
                                          new SqlParameter("@FlowNo",flowNo),
                                          new SqlParameter("@branchNo",branchNo)
                                      };

            return DAL.DBHelper.GetData(strSql, parameter);
        }

        /// <summary>
        /// 检查小票是否有退货记录，返回退货条数
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int CheckSaleBillHadRet(string flowNo)
        {
            // Counts payment lines in any branch whose voucher_no equals flowNo. It counts lines,
            // not tickets, so one referring ticket with two payment lines gives 2, and 0 means
            // nothing refers to this ticket.
            string strSql = @"select count(1) from t_rm_payflow  where  voucher_no = @voucher_no  ";
            object obj= DBHelper.GetSingle(strSql,new SqlParameter("@voucher_no", flowNo));
            return obj.TryInt();
        }

        /// <summary>
        /// 检查此单号是否已有优惠券
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable CheckSaleBillCertificate(string flowNo)
        {
            // An empty table means no row in t_rm_protion_flow carries this exact flow number; the
            // match is not case-adjusted.
            string strSql = @"select * from t_rm_protion_flow where flow_no=@FlowNo  ";
            return DBHelper.GetData(strSql, new SqlParameter("@FlowNo", flowNo));
        }

        /// <summary>
        /// Sums sale_qnty per branch and item over tickets in the branch that both start with
        /// flowNo and are named in t_rm_payflow under a voucher_no starting with flowNo. The same
        /// pattern, upper-cased plus %, serves both LIKE tests, so flowNo 001 would take in every
        /// ticket and voucher beginning with 001.
        /// </summary>
        public DataTable GetRetSaleFlowData(string branchNo, string flowNo)
        {
            string strsql = @"select branch_no ,item_no,sale_qnty =sum(sale_qnty) 
                              from t_rm_saleflow
                              where t_rm_saleflow.flow_no in  (select flow_no from t_rm_payflow where voucher_no like upper(@FlowNo))
                                    and flow_no like upper(@FlowNo)
                                and branch_no =@branchNo
                                group by branch_no ,item_no ";
            SqlParameter[] parameter = {
                                          new SqlParameter("@FlowNo",flowNo.ToUpper()+"%"),
                                          new SqlParameter("@branchNo",branchNo)
                                      };

            DataTable dt = DBHelper.GetData(strsql, parameter);
            return dt;
        }


        /// <summary>
        /// 通过优惠券取得某笔退货的原始单据
        /// </summary>
        /// <param name="rdmNo"></param>
        /// <returns></returns>
        public string GetRetFlowNo(string rdmNo)
        {
            try
            {
                // The rdm_no is not null condition does not change which rows match, since an
                // equality test never matches NULL. TOP 1 without ORDER BY leaves the choice among
                // several matching payment lines to the server.
                string strSql = "select top 1 flow_no from t_rm_payflow where rdm_no=@rdmNo and rdm_no is not null ";
                SqlParameter[] parameter ={ 
                    new SqlParameter("@rdmNo", rdmNo)
                };
                object obj = DBHelper.GetSingle(strSql, parameter);
                return obj.TryStr().Trim();
            }
            catch (Exception ex)
            { throw ex; }
        }


        /// <summary>
        /// 查询退货小票信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetPayFlowInfoOrg(string branchNo, string flowNo)
        {
            // Unlike GetPayFlowInfo, this returns every payflow column as stored, so pay_way and
            // sale_man come back as codes rather than names.
            string strsql = @"select * 
                              from t_rm_payflow  where  flow_no = @FlowNo and branch_no =@branchNo ";
            SqlParameter[] parameter = {
                                          new SqlParameter("@FlowNo",flowNo),
                                          new SqlParameter("@branchNo",branchNo)
                                      };
            DataTable dt = DBHelper.GetData(strsql, parameter);
            return dt;
        }

        /// <summary>
        /// Same rdm_no lookup as GetRetFlowNo, but it returns the DataTable itself: zero rows when
        /// no payment line has this rdm_no, otherwise one row chosen by the server.
        /// </summary>
        public DataTable FindFlowNoByRdmNo(string rdmNo)
        {
            string strsql = @"select top 1 flow_no 
                              from t_rm_payflow  where  rdm_no = @rdm_no   ";
            SqlParameter[] parameter = {
                                          new SqlParameter("@rdm_no",rdmNo)
                                         
                                      };
            DataTable dt = DBHelper.GetData(strsql, parameter);
            return dt;
        }

        #endregion

        #region 特殊销售所有主单查询(获取订单的详细信息)
        /// <summary>
        /// Lists t_rm_salespe_info headers for the branch whose pay_flag is 0 or 3, whose pay_way
        /// equals state and whose sale_amt is not zero, filtered by strfilter as a substring of
        /// flow_no, cust_name, cust_man or temp_cust_no.
        /// </summary>
        public DataTable GetOrderSaleQureyData(string branchNo, string strfilter, string state)
        {
            // The inner join to t_rm_payflow drops headers that have no payment line and repeats a
            // header once for each payment line; DISTINCT folds those repeats back into one row.
            // select_flag is the constant 0 on every row.
            string sql = @"   SELECT distinct '0' as select_flag,   
                                         t_rm_salespe_info.flow_no,   
                                         t_rm_salespe_info.cust_name,   
                                         t_rm_salespe_info.cust_man,   
                                         t_rm_salespe_info.cust_addr,   
                                         t_rm_salespe_info.cust_tel,   
                                         t_rm_salespe_info.cust_other1,   
                                         t_rm_salespe_info.cust_other2,   
                                         t_rm_salespe_info.oper_date,   
                                         t_rm_salespe_info.sale_amt,   
                                         t_rm_salespe_info.oper_id/*,
                                         t_rm_payflow.rdm_no*/   
                                    FROM t_rm_salespe_info  
            INNER JOIN t_rm_payflow on t_rm_salespe_info.flow_no=t_rm_payflow.flow_no  
                                   WHERE ( t_rm_salespe_info.pay_flag = '0' or t_rm_salespe_info.pay_flag = '3') AND  
                                         ( t_rm_salespe_info.branch_no = @branch_no ) AND  
                                         ( t_rm_salespe_info.pay_way = @state ) AND  
                                         ( t_rm_salespe_info.sale_amt <> 0 ) and
		                                 ( t_rm_salespe_info.flow_no like @flow_no or
                                           t_rm_salespe_info.cust_name like @flow_no or
                                           t_rm_salespe_info.cust_man like @flow_no or
                                           t_rm_salespe_info.temp_cust_no like @flow_no /*OR
                                           ISNULL(t_rm_payflow.rdm_no,'') like  @flow_no*/   )";
            // The filter is trimmed and then wrapped in % below, so an empty filter becomes %% and
            // matches any row where at least one tested column is not NULL; % or _ typed in the
            // filter act as wildcards.
            strfilter = strfilter.TryStr().Trim();
            // Values are assigned by index right after this, so the array order must stay branch,
            // filter, state; the types are VarChar with no size given.
            SqlParameter[] sp = {
                                      new SqlParameter("@branch_no",SqlDbType.VarChar),
                                      new SqlParameter("@flow_no",SqlDbType.VarChar),
                                      new SqlParameter("@state",SqlDbType.VarChar)
                                  };

            sp[0].Value = branchNo;
            sp[1].Value = "%" + strfilter + "%";
            sp[2].Value = state;
            return DBHelper.GetData(sql, sp);
        }

        #endregion

        #region 特殊销售主单明细查询
        /// <summary>
        /// 获取销售明细
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetOrderSaleDetailData(string flowNo)
        {
            // Returns the lines of one ticket in any branch, since there is no branch filter.
            // sell_way A shows as sale, B as return and every other code as gift, unlike the other
            // line queries, which label unknown codes as other. sale_amt is 0 for C lines and
            // otherwise quantity times price rounded to two places, for example 3 × 2.50 = 7.50.
            // The left join keeps lines with unknown items, with a NULL name.
            string sql = @"   select t_rm_saleflow.item_no,
                               item_name=t_bd_item_info.item_name,
                               sale_qnty,
                               source_price,
                               t_rm_saleflow.sale_price,
                               sell_way =(case sell_way when 'A' then '销售' when 'B' then '退货' else '赠送' end  ),
		                        sale_amt = (case when sell_way = 'C' then 0 else round(sale_qnty*t_rm_saleflow.sale_price,2) end)
                        from t_rm_saleflow left join t_bd_item_info on t_rm_saleflow.item_no=t_bd_item_info.item_no
                        where flow_no=@as_flow_no ";
            SqlParameter[] sp = {
                                                                      new SqlParameter("@as_flow_no",SqlDbType.VarChar)
                                                                      
                                                                  };
            sp[0].Value = flowNo;
            return DBHelper.GetData(sql, sp);
        }

        public string GetInsertSqlForSaleSpeInfo()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into t_rm_salespe_info(cust_other2,oper_id,oper_date,sale_amt,pay_flag,pay_no,pay_amt,pay_oper,pay_date,com_flag,flow_no,temp_cust_no,payed_amt,branch_no,pay_way,cust_name,cust_man,cust_addr,cust_tel,cust_other1");
            sql.Append(") values (");
            sql.Append("@cust_other2,@oper_id,@oper_date,@sale_amt,@pay_flag,@pay_no,@pay_amt,@pay_oper,@pay_date,@com_flag,@flow_no,@temp_cust_no,@payed_amt,@branch_no,@pay_way,@cust_name,@cust_man,@cust_addr,@cust_tel,@cust_other1");
            sql.Append(") ");
            return sql.ToString();
        }


        /// <summary>
        /// 按事务更新一条数据
        /// </summary>
        /// <param name="modelInterface"></param>
        /// <param name="itrans"></param>
        /// <returns></returns>
        public int InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, IDbTransaction itrans)
        {
            // Runs the insert at once inside itrans, so it commits or rolls back with the caller's
            // other work; the return value is whatever ExecuteSql reports.
            return DBHelper.ExecuteSql(GetInsertSqlForSaleSpeInfo(), GetModelParameteForSaleSpeInfo(modelInterface), itrans);
        }

        /// <summary>
        /// In this deferred form nothing touches the database. The statement and a new list holding
        /// its parameters are appended to posSqlList, and 1 is returned regardless.
        /// </summary>
        public int InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, List<PosSqlClass> posSqlList)
        {
            PosSqlClass item = new PosSqlClass();
            item.Sql = GetInsertSqlForSaleSpeInfo();
            item.paramDetail = new List<SqlParameter>(GetModelParameteForSaleSpeInfo(modelInterface));
            posSqlList.Add(item);
            return 1;
        }

        public SqlParameter[] GetModelParameteForSaleSpeInfo(t_rm_salespe_info model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@cust_other2", SqlDbType.VarChar,60),
					new SqlParameter("@oper_id", SqlDbType.Char,6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@sale_amt", SqlDbType.Decimal,9),
					new SqlParameter("@pay_flag", SqlDbType.Char,1),
					new SqlParameter("@pay_no", SqlDbType.Char,18),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,9),
					new SqlParameter("@pay_oper", SqlDbType.Char,6),
					new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@com_flag", SqlDbType.Char,1),
					new SqlParameter("@flow_no", SqlDbType.VarChar,18),
					new SqlParameter("@temp_cust_no", SqlDbType.Char,8),
					new SqlParameter("@payed_amt", SqlDbType.Decimal,9),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@pay_way", SqlDbType.Char,4),
					new SqlParameter("@cust_name", SqlDbType.VarChar,30),
					new SqlParameter("@cust_man", SqlDbType.VarChar,18),
					new SqlParameter("@cust_addr", SqlDbType.VarChar,40),
					new SqlParameter("@cust_tel", SqlDbType.VarChar,18),
					new SqlParameter("@cust_other1", SqlDbType.VarChar,60)};
            // Null fields are sent as DBNull so the column receives SQL NULL; oper_date, sale_amt
            // and flow_no are assigned without that check.
            if (model.cust_other2 == null) { parameters[0].Value = DBNull.Value; } else { parameters[0].Value = model.cust_other2; }
            if (model.oper_id == null) { parameters[1].Value = DBNull.Value; } else { parameters[1].Value = model.oper_id; }
            parameters[2].Value = model.oper_date;
            parameters[3].Value = model.sale_amt;
            if (model.pay_flag == null) { parameters[4].Value = DBNull.Value; } else { parameters[4].Value = model.pay_flag; }
            if (model.pay_no == null) { parameters[5].Value = DBNull.Value; } else { parameters[5].Value = model.pay_no; }
            if (model.pay_amt == null) { parameters[6].Value = DBNull.Value; } else { parameters[6].Value = model.pay_amt; }
            if (model.pay_oper == null) { parameters[7].Value = DBNull.Value; } else { parameters[7].Value = model.pay_oper; }
            // pay_date is the one field that falls back to the current local time, instead of
            // NULL, when it is unset.
            if (model.pay_date == null) { parameters[8].Value = DateTime.Now; } else { parameters[8].Value = model.pay_date; }
            if (model.com_flag == null) { parameters[9].Value = DBNull.Value; } else { parameters[9].Value = model.com_flag; }
            parameters[10].Value = model.flow_no;
            if (model.temp_cust_no == null) { parameters[11].Value = DBNull.Value; } else { parameters[11].Value = model.temp_cust_no; }
            if (model.payed_amt == null) { parameters[12].Value = DBNull.Value; } else { parameters[12].Value = model.payed_amt; }
            if (model.branch_no == null) { parameters[13].Value = DBNull.Value; } else { parameters[13].Value = model.branch_no; }
            if (model.pay_way == null) { parameters[14].Value = DBNull.Value; } else { parameters[14].Value = model.pay_way; }
            if (model.cust_name == null) { parameters[15].Value = DBNull.Value; } else { parameters[15].Value = model.cust_name; }
            if (model.cust_man == null) { parameters[16].Value = DBNull.Value; } else { parameters[16].Value = model.cust_man; }
            if (model.cust_addr == null) { parameters[17].Value = DBNull.Value; } else { parameters[17].Value = model.cust_addr; }
            if (model.cust_tel == null) { parameters[18].Value = DBNull.Value; } else { parameters[18].Value = model.cust_tel; }
            if (model.cust_other1 == null) { parameters[19].Value = DBNull.Value; } else { parameters[19].Value = model.cust_other1; }

            return parameters;
        }



        /// <summary>
        /// 按事务更新成批数据
        /// </summary>
        /// <returns></returns>
        public int SaveOrderSaleSpeFlow(List<t_rm_salespe_info> listSaleflow, IDbTransaction iTrans)
        {
            string sql = string.Empty;
            List<SqlParameter> sqlparameter = new List<SqlParameter>();
            int nFlag = 1;

            // listSaleflow must hold at least one element, or indexing it throws
            // ArgumentOutOfRangeException; the statement and its parameters come from
            // listSaleflow[0] alone.
            t_rm_salespe_info model = listSaleflow[0];
            sql += this.GetInsertSqlForSaleSpeInfo() + "\r\n";

            foreach (SqlParameter sqlPar in this.GetModelParameteForSaleSpeInfo(model))
                sqlparameter.Add(sqlPar);


            nFlag++;

            try
            {
                // Executes within iTrans using the collected parameter list; the result is
                // ExecuteSqlEx's return value.
                return DBHelper.ExecuteSqlEx(sql, sqlparameter, iTrans);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Queues the same single insert as the transactional overload onto posSqlList instead of
        /// running it, with the same non-empty requirement on listSaleflow. It returns 2, because
        /// nFlag starts at 1 and is incremented once.
        /// </summary>
        public int SaveOrderSaleSpeFlow(List<t_rm_salespe_info> listSaleflow, List<PosSqlClass> posSqlList)
        {
            string sql = string.Empty;
            List<SqlParameter> sqlparameter = new List<SqlParameter>();
            int nFlag = 1;

            t_rm_salespe_info model = listSaleflow[0];
            sql += this.GetInsertSqlForSaleSpeInfo() + "\r\n";

            foreach (SqlParameter sqlPar in this.GetModelParameteForSaleSpeInfo(model))
                sqlparameter.Add(sqlPar);


            nFlag++;
            PosSqlClass item = new PosSqlClass();
            item.Sql = sql;
            item.paramDetail = sqlparameter;
            posSqlList.Add(item);

            return nFlag;
        }
        #endregion

        #region 修改特殊销售主表
        /// <summary>
        /// 按事务更新一条数据行
        /// </summary>
        /// <returns></returns>
        public int UpdateOrderSaleSpeFlow(string sql, IDbTransaction iTrans, string sheetno, string payno)
        {
            List<SqlParameter> sqlparameter = new List<SqlParameter>();
            sqlparameter.Add(new SqlParameter("@sheetno", sheetno));
            sqlparameter.Add(new SqlParameter("@payno", payno));
            try
            {
                return DBHelper.ExecuteSqlEx(sql, sqlparameter, iTrans);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int UpdateOrderSaleSpeFlow(string sql, IDbTransaction iTrans, string sheetno, string payno,
            decimal pay_amount, string oper_id)
        {
            List<SqlParameter> sqlparameter = new List<SqlParameter>();
            sqlparameter.Add(new SqlParameter("@sheetno", sheetno));
            sqlparameter.Add(new SqlParameter("@payno", payno));
            sqlparameter.Add(new SqlParameter("@payamount", pay_amount));
            sqlparameter.Add(new SqlParameter("@operid", oper_id));
            try
            {
                return DBHelper.ExecuteSqlEx(sql, sqlparameter, iTrans);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新SAXremain_amt
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public int UpdateSAVremain_amt(string sql, IDbTransaction iTrans)
        {
            try
            {
                // No parameters are bound, so every value must already be in the text the caller
                // built; the statement runs inside iTrans.
                return DBHelper.ExecuteSql(sql, iTrans);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 修改特殊销售主表
        /// <summary>
        /// 按事务更新一条数据行
        /// </summary>
        /// <returns></returns>
        public int UpdateOrderSaleSpeFlow(string sql, List<PosSqlClass> posSqlList, string sheetno,
            string payno, decimal pay_amount, string oper_id)
        {
            List<SqlParameter> sqlparameter = new List<SqlParameter>();
            sqlparameter.Add(new SqlParameter("@sheetno", sheetno));
            sqlparameter.Add(new SqlParameter("@payno", payno));
            sqlparameter.Add(new SqlParameter("@payamount", pay_amount));
            sqlparameter.Add(new SqlParameter("@operid", oper_id));


            PosSqlClass item = new PosSqlClass();
            item.Sql = sql;
            item.paramDetail = sqlparameter;
            posSqlList.Add(item);

            return 1;


        }
        #endregion

        #region　根据单号ＩＤ查找特殊销售数据
        /// <summary>
        /// 根据单号查找特殊销售数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderSaleBySheetNo(string sheetNo, string branch_no, string state)
        {
            string sql = @" SELECT * FROM t_rm_salespe_info where pay_way=@state and pay_flag='0' and flow_no =@flow_no and branch_no =@branch_no";
            // Null arguments are sent as empty strings, so the query never compares a column with
            // NULL. Only pay_flag 0 rows come back, whereas GetOrderSaleQureyData also accepts 3.
            SqlParameter[] parameter = {
                                          new SqlParameter("@state", state ?? string.Empty),
                                          new SqlParameter("@flow_no", sheetNo ?? string.Empty),
                                          new SqlParameter("@branch_no", branch_no ?? string.Empty)
                                      };
            return DBHelper.GetData(sql, parameter);
        }

        /// <summary>
        /// 根据单号查找特殊销售数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderSaleBySheetNo(string sheetNo, string branch_no)
        {
            // Same lookup by flow number and branch, but without the pay_way and pay_flag
            // conditions, so rows in any payment state are returned.
            string sql = @" SELECT * FROM t_rm_salespe_info where  flow_no =@flow_no and branch_no =@branch_no";
            SqlParameter[] parameter = {
                                          new SqlParameter("@flow_no", sheetNo ?? string.Empty),
                                          new SqlParameter("@branch_no", branch_no ?? string.Empty)
                                      };
            return DBHelper.GetData(sql, parameter);
        }
        #endregion

        #region   特殊销售临时客户信息查询
        /// <summary>
        /// 特殊销售临时客户信息查询
        /// </summary>
        /// <param name="custNo"></param>
        /// <returns></returns>
        public DataTable GetSaleCustInfoTemp(string custNo)
        {
            // The OR group sits in parentheses so that the branch condition added next applies to
            // every match, not only to the temp_cust_no test.
            string sql = @" SELECT * FROM t_rm_salespe_info WHERE (cust_name LIKE @custNo OR cust_tel LIKE @custNo  OR cust_addr LIKE @custNo OR temp_cust_no LIKE @custNo)  ";
            sql += @" AND  branch_no like @branchNo";
            SqlParameter[] parameter = {
                                          new SqlParameter("@custNo", "%" + custNo + "%"),
                                          new SqlParameter("@branchNo", GVar.BranchNo + "%")
                                      };
            return DBHelper.GetData(sql, parameter);
        }
        #endregion


    }   /*end class*/
}   /*end namespace*/
