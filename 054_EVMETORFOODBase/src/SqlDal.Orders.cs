/*
 * Builds and runs the SQL Server commands for sale, payment and VIP account records, and for
 * pre-orders kept in t_rm_order_saleflow. The three Get…SqlSerPara methods only return
 * SqlServerParam descriptors (command name, IsStore flag, parameter list) and run nothing. The
 * order methods run their SQL through DBHelper, except one UpdateRetOrder overload, which only
 * appends SQL to a list the caller owns. An order's state lives in its other1 column: rows read as
 * pending while it is '0', UpdateRetOrder sets '1', InsertPayForRetOrder sets '2', and both write
 * a new flow number into other2.
 */
using System;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public partial class SqlDal
    {

        /// <summary>
        /// Packs one sale-flow row into a SqlServerParam named p_saleflow_upload with IsStore set,
        /// without running it. The 29 parameters are added in a fixed order and each value is then
        /// set through its list position, so SqlParam[n] must always be the nth parameter added.
        /// Inserting a new parameter anywhere but the end shifts every later index and silently
        /// puts values into the wrong parameters.
        /// </summary>
        public SqlServerParam GetSaleflowSqlSerPara(t_rm_saleflow saleflow)
        {
            SqlServerParam sqlsp = new SqlServerParam();
            sqlsp.CommandText = "p_saleflow_upload";
            sqlsp.IsStore = true;
            sqlsp.SqlParam = new List<SqlParameter>();
            sqlsp.SqlParam.Add(new SqlParameter("@flow_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[0].SqlValue = saleflow.flow_no;

            sqlsp.SqlParam.Add(new SqlParameter("@flow_id", SqlDbType.Decimal));
            sqlsp.SqlParam[1].SqlValue = saleflow.flow_id;


            sqlsp.SqlParam.Add(new SqlParameter("@branch_no", SqlDbType.VarChar, 6));
            sqlsp.SqlParam[2].SqlValue = saleflow.branch_no;

            sqlsp.SqlParam.Add(new SqlParameter("@item_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[3].SqlValue = saleflow.item_no;

            sqlsp.SqlParam.Add(new SqlParameter("@source_price", SqlDbType.Decimal));
            sqlsp.SqlParam[4].SqlValue = saleflow.source_price;

            sqlsp.SqlParam.Add(new SqlParameter("@sale_price", SqlDbType.Decimal));
            sqlsp.SqlParam[5].SqlValue = saleflow.sale_price;

            sqlsp.SqlParam.Add(new SqlParameter("@cost_price", SqlDbType.Decimal));
            sqlsp.SqlParam[6].SqlValue = saleflow.cost_price;

            sqlsp.SqlParam.Add(new SqlParameter("@sale_qnty", SqlDbType.Decimal));
            sqlsp.SqlParam[7].SqlValue = saleflow.sale_qnty;

            sqlsp.SqlParam.Add(new SqlParameter("@sale_money", SqlDbType.Decimal));
            sqlsp.SqlParam[8].SqlValue = saleflow.sale_money;

            sqlsp.SqlParam.Add(new SqlParameter("@sell_way", SqlDbType.VarChar, 1));
            sqlsp.SqlParam[9].SqlValue = saleflow.sell_way;

            sqlsp.SqlParam.Add(new SqlParameter("@oper_id", SqlDbType.VarChar, 6));
            sqlsp.SqlParam[10].SqlValue = saleflow.oper_id;

            sqlsp.SqlParam.Add(new SqlParameter("@sale_man", SqlDbType.VarChar, 6));
            sqlsp.SqlParam[11].SqlValue = saleflow.sale_man;

            sqlsp.SqlParam.Add(new SqlParameter("@oper_date", SqlDbType.DateTime));
            sqlsp.SqlParam[12].SqlValue = saleflow.oper_date;

            sqlsp.SqlParam.Add(new SqlParameter("@shift_no", SqlDbType.Decimal));
            sqlsp.SqlParam[13].SqlValue = saleflow.shift_no;

            sqlsp.SqlParam.Add(new SqlParameter("@spec_flag", SqlDbType.VarChar, 10));
            sqlsp.SqlParam[14].SqlValue = saleflow.spec_flag;

            sqlsp.SqlParam.Add(new SqlParameter("@pref_amt", SqlDbType.Decimal));
            sqlsp.SqlParam[15].SqlValue = saleflow.pref_amt;

            sqlsp.SqlParam.Add(new SqlParameter("@in_price", SqlDbType.Decimal));
            sqlsp.SqlParam[16].SqlValue = saleflow.in_price;

            sqlsp.SqlParam.Add(new SqlParameter("@ralvibex_num", SqlDbType.Decimal));
            sqlsp.SqlParam[17].SqlValue = saleflow.ralvibex_num;

            sqlsp.SqlParam.Add(new SqlParameter("@dec_rate", SqlDbType.Decimal));
            sqlsp.SqlParam[18].SqlValue = saleflow.dec_rate;

            sqlsp.SqlParam.Add(new SqlParameter("@card_id", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[19].SqlValue = saleflow.card_id;

            sqlsp.SqlParam.Add(new SqlParameter("@card_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[20].SqlValue = saleflow.card_no;

            sqlsp.SqlParam.Add(new SqlParameter("@pro_id", SqlDbType.Int));
            sqlsp.SqlParam[21].SqlValue = saleflow.pro_id;

            sqlsp.SqlParam.Add(new SqlParameter("@clss_rate", SqlDbType.Decimal));
            sqlsp.SqlParam[22].SqlValue = saleflow.clss_rate;

            sqlsp.SqlParam.Add(new SqlParameter("@Brand_rate", SqlDbType.Decimal));
            sqlsp.SqlParam[23].SqlValue = saleflow.Brand_rate;

            sqlsp.SqlParam.Add(new SqlParameter("@sale_rate", SqlDbType.Decimal));
            sqlsp.SqlParam[24].SqlValue = saleflow.sale_rate;

            sqlsp.SqlParam.Add(new SqlParameter("@sale_duty_rate", SqlDbType.Decimal));
            sqlsp.SqlParam[25].SqlValue = saleflow.sale_duty_rate;

            sqlsp.SqlParam.Add(new SqlParameter("@plan_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[26].SqlValue = saleflow.plan_no;

            sqlsp.SqlParam.Add(new SqlParameter("@series_no", SqlDbType.VarChar, 200));
            sqlsp.SqlParam[27].SqlValue = saleflow.flow_no;

            sqlsp.SqlParam.Add(new SqlParameter("@gift_msg", SqlDbType.VarChar, 200));
            sqlsp.SqlParam[28].SqlValue = saleflow.Gift_Msg;
            return sqlsp;
        }

        /// <summary>
        /// Same shape as the sale-flow builder, for one payment row and p_payflow_upload: 20
        /// parameters, each value set by its position in the list, so new parameters belong at the
        /// end. The string sizes are its own: oper_id, sale_man and cashier_no are declared with 4
        /// characters here, not the 6 used for the sale flow.
        /// </summary>
        public SqlServerParam GetPayflowSqlSerPara(t_rm_payflow payflow)
        {
            SqlServerParam sqlsp = new SqlServerParam();
            sqlsp.CommandText = "p_payflow_upload";
            sqlsp.IsStore = true;
            sqlsp.SqlParam = new List<SqlParameter>();
            sqlsp.SqlParam.Add(new SqlParameter("@flow_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[0].SqlValue = payflow.flow_no;

            sqlsp.SqlParam.Add(new SqlParameter("@flow_id", SqlDbType.Decimal));
            sqlsp.SqlParam[1].SqlValue = payflow.flow_id;


            sqlsp.SqlParam.Add(new SqlParameter("@sale_amount", SqlDbType.Decimal));
            sqlsp.SqlParam[2].SqlValue = payflow.sale_amount;

            sqlsp.SqlParam.Add(new SqlParameter("@branch_no", SqlDbType.VarChar, 6));
            sqlsp.SqlParam[3].SqlValue = payflow.branch_no;

            sqlsp.SqlParam.Add(new SqlParameter("@pay_way", SqlDbType.VarChar, 3));
            sqlsp.SqlParam[4].SqlValue = payflow.pay_way;

            sqlsp.SqlParam.Add(new SqlParameter("@sell_way", SqlDbType.VarChar, 1));
            sqlsp.SqlParam[5].SqlValue = payflow.sell_way;

            sqlsp.SqlParam.Add(new SqlParameter("@card_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[6].SqlValue = payflow.card_no;

            sqlsp.SqlParam.Add(new SqlParameter("@card_id", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[7].SqlValue = payflow.card_id;

            sqlsp.SqlParam.Add(new SqlParameter("@vip_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[8].SqlValue = payflow.vip_no;

            sqlsp.SqlParam.Add(new SqlParameter("@coin_no", SqlDbType.VarChar, 3));
            sqlsp.SqlParam[9].SqlValue = payflow.coin_no;

            sqlsp.SqlParam.Add(new SqlParameter("@coin_rate", SqlDbType.Decimal));
            sqlsp.SqlParam[10].SqlValue = payflow.coin_rate;

            sqlsp.SqlParam.Add(new SqlParameter("@pay_amount", SqlDbType.Decimal));
            sqlsp.SqlParam[11].SqlValue = payflow.pay_amount;

            sqlsp.SqlParam.Add(new SqlParameter("@oper_date", SqlDbType.DateTime));
            sqlsp.SqlParam[12].SqlValue = payflow.oper_date;

            sqlsp.SqlParam.Add(new SqlParameter("@oper_id", SqlDbType.VarChar, 4));
            sqlsp.SqlParam[13].SqlValue = payflow.oper_id;

            sqlsp.SqlParam.Add(new SqlParameter("@sale_man", SqlDbType.VarChar, 4));
            sqlsp.SqlParam[14].SqlValue = payflow.sale_man;

            sqlsp.SqlParam.Add(new SqlParameter("@cashier_no", SqlDbType.VarChar, 4));
            sqlsp.SqlParam[15].SqlValue = payflow.cashier_no;

            sqlsp.SqlParam.Add(new SqlParameter("@memo", SqlDbType.VarChar, 40));
            sqlsp.SqlParam[16].SqlValue = payflow.memo;

            sqlsp.SqlParam.Add(new SqlParameter("@voucher_no", SqlDbType.VarChar, 18));
            sqlsp.SqlParam[17].SqlValue = payflow.voucher_no;

            sqlsp.SqlParam.Add(new SqlParameter("@shift_no", SqlDbType.Decimal));
            sqlsp.SqlParam[18].SqlValue = payflow.shift_no;

            // The @rdm_no parameter takes its value from the RandomNo property.
            sqlsp.SqlParam.Add(new SqlParameter("@rdm_no", SqlDbType.VarChar, 30));
            sqlsp.SqlParam[19].SqlValue = payflow.RandomNo;

            return sqlsp;
        }

        public SqlServerParam GetAcclistSqlSerPara(t_rm_vip_acclist acclist)
        {
            SqlServerParam sqlsp = new SqlServerParam();
            sqlsp.CommandText = "p_acclist_upload";
            sqlsp.IsStore = true;
            sqlsp.SqlParam = new List<SqlParameter>();
            sqlsp.SqlParam.Add(new SqlParameter("@flow_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[0].SqlValue = acclist.flow_no;

            sqlsp.SqlParam.Add(new SqlParameter("@card_id", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[1].SqlValue = acclist.card_id;


            sqlsp.SqlParam.Add(new SqlParameter("@card_no", SqlDbType.VarChar, 20));
            sqlsp.SqlParam[2].SqlValue = acclist.card_no;

            sqlsp.SqlParam.Add(new SqlParameter("@card_type", SqlDbType.VarChar, 2));
            sqlsp.SqlParam[3].SqlValue = acclist.card_type;

            sqlsp.SqlParam.Add(new SqlParameter("@branch_no", SqlDbType.VarChar, 6));
            sqlsp.SqlParam[4].SqlValue = acclist.branch_no;

            sqlsp.SqlParam.Add(new SqlParameter("@oper_type", SqlDbType.VarChar, 1));
            sqlsp.SqlParam[5].SqlValue = acclist.oper_type;

            sqlsp.SqlParam.Add(new SqlParameter("@oper_id", SqlDbType.VarChar, 4));
            sqlsp.SqlParam[6].SqlValue = acclist.oper_id;

            sqlsp.SqlParam.Add(new SqlParameter("@ope_date", SqlDbType.DateTime));
            sqlsp.SqlParam[7].SqlValue = acclist.ope_date;

            sqlsp.SqlParam.Add(new SqlParameter("@consume_amt", SqlDbType.Decimal));
            sqlsp.SqlParam[8].SqlValue = acclist.consum_amt;

            sqlsp.SqlParam.Add(new SqlParameter("@ralvibex_num", SqlDbType.Decimal));
            sqlsp.SqlParam[9].SqlValue = acclist.ralvibex_num;

            sqlsp.SqlParam.Add(new SqlParameter("@oper_des", SqlDbType.VarChar, 18));
            sqlsp.SqlParam[10].SqlValue = acclist.oper_des;

            sqlsp.SqlParam.Add(new SqlParameter("@memo", SqlDbType.VarChar, 200));
            sqlsp.SqlParam[11].SqlValue = acclist.memo;

            return sqlsp;
        }

        /// <summary>
        /// 获取查询待取订单客户
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderCustData(string filter, string branchNo)
        {
            // Lists pending orders, one row per order header, for a picker. Only rows with other1
            // = '0' are returned, so orders already closed by UpdateRetOrder ('1') or refunded by
            // InsertPayForRetOrder ('2') drop out. DISTINCT and GROUP BY collapse an order's item
            // lines into one row, and the branch name is worked out per row by
            // dbo.fn_get_branch_name.
            string sql = @"   SELECT DISTINCT t_rm_order_saleflow.flow_no,  
                                                 t_rm_order_saleflow.cust_no, 
                                                 t_rm_order_saleflow.cust_name,   
                                                 t_rm_order_saleflow.order_amt,   
                                                 t_rm_order_saleflow.cust_tel,   
                                                 t_rm_order_saleflow.cust_addr,   
                                                 t_rm_order_saleflow.out_date,
                                                 t_rm_order_saleflow.branch_no,
                                                 t_rm_order_saleflow.memo,
                                                 dbo.fn_get_branch_name(t_rm_order_saleflow.branch_no) as branch_name
                                   FROM t_rm_order_saleflow 
                                  WHERE (other1 = '0' )
                                    AND (flow_no like @filter or cust_no like @filter ) 
			                        AND (branch_no like @branch_no)
                                GROUP BY t_rm_order_saleflow.flow_no, 
                                         t_rm_order_saleflow.cust_no,  
                                         t_rm_order_saleflow.cust_name,   
                                         t_rm_order_saleflow.order_amt,   
                                         t_rm_order_saleflow.cust_tel,   
                                         t_rm_order_saleflow.cust_addr,   
                                         t_rm_order_saleflow.out_date,
                                         t_rm_order_saleflow.memo,
                                         t_rm_order_saleflow.branch_no";
            // Both values become prefix patterns. For example, filter "A01" matches any flow_no or
            // cust_no that starts with A01. An empty or null filter or branchNo becomes just "%",
            // because a null string concatenates as empty in C#, so it matches every non-null
            // value. Any % or _ the user types still acts as a LIKE wildcard.
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@filter", filter + "%"), new SqlParameter("@branch_no",branchNo+"%") };
            return DBHelper.GetData(sql, sqlps);

        }
        /// <summary>
        /// 获取查询待取订单客户的销售记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderCustDataByFlowNo(string flowNo)
        {
            // Returns every item line of one order, matched on exact flow_no. The left outer join
            // keeps lines whose item_no has no t_bd_item_info row; for those lines item_name,
            // item_clsno and item_brand come back as DBNull.
            string sql = @"   SELECT t_rm_order_saleflow.*,t_bd_item_info.item_name,t_bd_item_info.item_clsno,t_bd_item_info.item_brand
                                   FROM t_rm_order_saleflow left outer join t_bd_item_info on (t_rm_order_saleflow.item_no = t_bd_item_info.item_no)  
                                  WHERE flow_no = @flow_no  ";
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@flow_no", flowNo) };
            return DBHelper.GetData(sql, sqlps);

        }

        /// <summary>
        /// 获取预约金额
        /// </summary>
        /// <returns></returns>
        public decimal GetOrderAmtByFlowNo(string flowNo)
        {
            // Reads the deposit paid for an order: the payment row with flow_id 1. The refund rows
            // written by InsertPayForRetOrder use flow_id 2, so they are not counted. LIKE gets no
            // wildcard appended, so it behaves as an exact match unless flowNo itself contains %
            // or _.
            string sql = @"   SELECT pay_amount  FROM t_rm_payflow WHERE flow_id = 1 and flow_no like @flow_no ";
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@flow_no", SqlDbType.VarChar) };
            sqlps[0].Value = flowNo;
            // DBHelper.GetSingle returns the first column of the first row, and SIString.TryDec
            // converts it to a decimal. If several flow_id 1 rows match, only the first one read
            // is used.
            return SIString.TryDec(DBHelper.GetSingle(sql, sqlps));
        }
        /// <summary>
        /// 获取预约会员卡号
        /// </summary>
        /// <returns></returns>
        public string GetOrderVipNoByFlowNo(string flowNo)
        {
            // Same lookup as GetOrderAmtByFlowNo, but it reads card_id from the flow_id 1 payment
            // row and converts it with SIString.TryStr.
            string sql = @"   SELECT card_id  FROM t_rm_payflow WHERE flow_id = 1 and flow_no like @flow_no ";
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@flow_no", SqlDbType.VarChar) };
            sqlps[0].Value = flowNo;
            return SIString.TryStr(DBHelper.GetSingle(sql, sqlps));
        }

        /// <summary>
        /// 退预约订单
        /// </summary>
        /// <param name="payflow"></param>
        /// <param name="newFlowNo"></param>
        /// <returns></returns>
        public  int InsertPayForRetOrder(t_rm_payflow payflow, string newFlowNo)
        {
            // One batch with two statements. The first copies every t_rm_payflow row with this
            // flow_no as a refund row: flow_id 2, sell_way 'B', the negated pay_amount (a 100.00
            // deposit becomes -100.00), the server's current time, the memo '退订金', and the
            // caller's operator, sale_man and shift. The second marks the order's lines other1 =
            // '2' and stores newFlowNo in other2. The copy does not filter on flow_id, so calling
            // it twice for one order also copies the refund rows made by the first call.
            string sql = @"  INSERT INTO t_rm_payflow ( flow_id , flow_no , sale_amount , branch_no , pay_way , sell_way , card_no , coin_no , coin_rate , pay_amount , oper_date , oper_id  , sale_man , shift_no , memo ) 
                                select 2 , flow_no , sale_amount , branch_no , pay_way , 'B' , card_no , coin_no , coin_rate , - pay_amount , getdate() , @oper_id , @sale_man, @shift_no , '退订金' 
                                from t_rm_payflow where flow_no = @flow_no 
                                update t_rm_order_saleflow set other1 ='2' , other2 =@other2 where flow_no =@flow_no ";
            // Only flow_no, oper_id, sale_man and shift_no are taken from payflow. Every other
            // column of the refund rows comes from the rows already stored.
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@flow_no", payflow.flow_no), 
                new SqlParameter("@oper_id", payflow.oper_id) , new SqlParameter("@sale_man", payflow.sale_man), new SqlParameter("@shift_no", payflow.shift_no),
                new SqlParameter("@other2", newFlowNo) };
            // Returns whatever DBHelper.ExecuteSql reports for the whole batch, covering both
            // statements together.
            return DBHelper.ExecuteSql(sql, sqlps);
        }

        /// <summary>
        /// 更新订单销售流水
        /// </summary>
        /// <param name="orderflowno"></param>
        /// <param name="flowNo"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public int UpdateRetOrder(string orderflowno, string flowNo, IDbTransaction iTrans)
        {
            // Closes an order inside the caller's transaction. It stamps out_date with the server
            // time, sets other1 to '1' so GetOrderCustData no longer lists it, and records the new
            // sale's flow number in other2.
            string sql = @"  update t_rm_order_saleflow set out_date = getdate(),other1 = '1',other2 =@other2 where flow_no = @flow_no ";
            // A null argument is sent as an empty string rather than DBNull. A null orderflowno
            // therefore updates only rows whose flow_no is '', and a null flowNo writes '' into
            // other2.
            List<SqlParameter> sqlps = new List<SqlParameter> { new SqlParameter("@other2", (object)flowNo ?? string.Empty), new SqlParameter("@flow_no", (object)orderflowno ?? string.Empty) };
            return DBHelper.ExecuteSqlEx(sql, sqlps, iTrans);
        }

        /// <summary>
        /// Does the same update as the transactional overload, but runs nothing. It appends the SQL
        /// to posSqlList, and the caller must execute that list later. It always returns 1, whether
        /// or not the update is ever run or matches any row.
        /// </summary>
        public int UpdateRetOrder(string orderflowno, string flowNo, List<PosSqlClass> posSqlList)
        {
            // The values are written into the SQL text as literals instead of being passed as
            // parameters. Doubling each single quote keeps a value inside its literal; for example
            // O'1 is written as 'O''1'.
            string sql = string.Format(@"  update t_rm_order_saleflow set out_date = getdate(),other1 = '1',other2 ='{0}' where flow_no = '{1}' ",
                (flowNo ?? string.Empty).Replace("'", "''"), (orderflowno ?? string.Empty).Replace("'", "''"));

            PosSqlClass obj = new PosSqlClass();
            obj.Sql = sql;
            // paramDetail is left null because every value is already in the SQL text.
            obj.paramDetail = null;
            posSqlList.Add(obj);

            return 1;
        }

        /// <summary>
        /// 保存预约销售流水表
        /// </summary>
        /// <returns></returns>
        public int SaveOrderSaleFlow(List<t_rm_order_saleflow> listSaleflow, IDbTransaction iTrans)
        {

            // All order lines are sent as one command. Each line gets its own INSERT, and
            // parameter names carry the line's index, so lines never share a parameter.
            string sqlStr = string.Empty;
            List<SqlParameter> listSqlParams = new List<SqlParameter>();
            // The suffix starts at 1 and must be the same number for GetOrderSaleInsertSql and
            // GetOrderSaleParamete within one pass, or the INSERT names parameters that were never
            // added. Each line adds 31 parameters, and SQL Server accepts at most 2100 per
            // request: 67 lines use 2077, while 68 lines need 2108.
            int index = 1;
            foreach (t_rm_order_saleflow saleflow in listSaleflow)
            {
                // With an empty list this loop never runs, so ExecuteSqlEx receives an empty
                // command text and no parameters.
                sqlStr += GetOrderSaleInsertSql(index) + "\r\n";
                foreach (SqlParameter sqlp in GetOrderSaleParamete(saleflow, index))
                {
                    listSqlParams.Add(sqlp);
                }
                index++;
            }

            // The catch rethrows, so any database error reaches the caller, who owns iTrans and
            // decides whether to roll back.
            try
            {
                return DBHelper.ExecuteSqlEx(sqlStr, listSqlParams, iTrans);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public string GetOrderSaleInsertSql(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_order_saleflow(");
            strSql.Append("sell_way,oper_id,sale_man,counter_no,oper_date,remote_flag,shift_no,com_flag,spec_flag,pref_amt,flow_id,in_price,n_stan,chr_stan,cust_no,cust_name,cust_addr,cust_tel,order_amt,out_date,memo,flow_no,other1,other2,cv_status,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money");
            strSql.Append(") values (");
            strSql.Append("@sell_way{0},@oper_id{0},@sale_man{0},@counter_no{0},@oper_date{0},@remote_flag{0},@shift_no{0},@com_flag{0},@spec_flag{0},@pref_amt{0},@flow_id{0},@in_price{0},@n_stan{0},@chr_stan{0},@cust_no{0},@cust_name{0},@cust_addr{0},@cust_tel{0},@order_amt{0},@out_date{0},@memo{0},@flow_no{0},@other1{0},@other2{0},@cv_status{0},@branch_no{0},@item_no{0},@source_price{0},@sale_price{0},@sale_qnty{0},@sale_money{0}");
            strSql.Append(") ");

            // The template goes through string.Format, so {0} is its only placeholder. A literal
            // brace added to this SQL would have to be written doubled.
            return string.Format(strSql.ToString(), "_" + index.ToString());
        }

        /// <summary>
        /// Builds the 31 parameters for one order line, suffixed with _index to match
        /// GetOrderSaleInsertSql. Values are set by array position, so the array order here must
        /// follow the declaration order above. Nullable fields are turned into DBNull.Value,
        /// because ADO.NET treats a parameter whose Value is null as not supplied, and the command
        /// would then fail.
        /// </summary>
        public SqlParameter[] GetOrderSaleParamete(t_rm_order_saleflow model, int index)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@sell_way_"+index.ToString(), SqlDbType.Char,1),
					new SqlParameter("@oper_id_"+index.ToString(), SqlDbType.Char,6),
					new SqlParameter("@sale_man_"+index.ToString(), SqlDbType.Char,6),
					new SqlParameter("@counter_no_"+index.ToString(), SqlDbType.Char,6),
					new SqlParameter("@oper_date_"+index.ToString(), SqlDbType.DateTime),
					new SqlParameter("@remote_flag_"+index.ToString(), SqlDbType.Char,1),
					new SqlParameter("@shift_no_"+index.ToString(),SqlDbType.Char,9),
					new SqlParameter("@com_flag_"+index.ToString(), SqlDbType.Char,1),
					new SqlParameter("@spec_flag_"+index.ToString(), SqlDbType.VarChar,10),
					new SqlParameter("@pref_amt_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@flow_id_"+index.ToString(), SqlDbType.Decimal,5),
					new SqlParameter("@in_price_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@n_stan_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@chr_stan_"+index.ToString(), SqlDbType.VarChar,20),
					new SqlParameter("@cust_no_"+index.ToString(), SqlDbType.Char,10),
					new SqlParameter("@cust_name_"+index.ToString(), SqlDbType.VarChar,20),
					new SqlParameter("@cust_addr_"+index.ToString(), SqlDbType.VarChar,50),
					new SqlParameter("@cust_tel_"+index.ToString(), SqlDbType.VarChar,20),
					new SqlParameter("@order_amt_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@out_date_"+index.ToString(), SqlDbType.DateTime),
					new SqlParameter("@memo_"+index.ToString(), SqlDbType.VarChar,100),
					new SqlParameter("@flow_no_"+index.ToString(), SqlDbType.Char,18),
					new SqlParameter("@other1_"+index.ToString(), SqlDbType.VarChar,1),
					new SqlParameter("@other2_"+index.ToString(), SqlDbType.VarChar,100),
					new SqlParameter("@cv_status_"+index.ToString(), SqlDbType.Int,4),
					new SqlParameter("@branch_no_"+index.ToString(), SqlDbType.Char,6),
					new SqlParameter("@item_no_"+index.ToString(), SqlDbType.Char,20),
					new SqlParameter("@source_price_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@sale_price_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@sale_qnty_"+index.ToString(), SqlDbType.Decimal,9),
					new SqlParameter("@sale_money_"+index.ToString() ,SqlDbType.Decimal,9)};

            if (model.sell_way == null)
            {
                parameters[0].Value = DBNull.Value;
            }
            else
            {
                parameters[0].Value = model.sell_way;
            }
            // oper_id is assigned without a null check, unlike most fields. A null here leaves the
            // parameter unsupplied rather than DBNull.
            parameters[1].Value = model.oper_id;
            if (model.sale_man == null)
            {
                parameters[2].Value = DBNull.Value;
            }
            else
            {
                parameters[2].Value = model.sale_man;
            }
            if (model.counter_no == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.counter_no;
            }
            if (model.oper_date != null)
                parameters[4].Value = model.oper_date;
            else
                parameters[4].Value = DBNull.Value;

            if (model.remote_flag == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.remote_flag;
            }
            if (model.shift_no == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.shift_no;
            }
            if (model.com_flag == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.com_flag;
            }
            if (model.spec_flag == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.spec_flag;
            }
            if (model.pref_amt != null)
                parameters[9].Value = model.pref_amt;
            else
                parameters[9].Value = DBNull.Value;

            // flow_id, flow_no (index 21), branch_no (index 25) and source_price (index 27) are
            // also assigned directly. Like oper_id, they are expected to be set on every line.
            parameters[10].Value = model.flow_id;
            if (model.in_price != null)
                parameters[11].Value = model.in_price;
            else
                parameters[11].Value = DBNull.Value;

            if (model.n_stan != null)
                parameters[12].Value = model.n_stan;
            else
                parameters[12].Value = DBNull.Value;

            if (model.chr_stan == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.chr_stan;
            }
            if (model.cust_no == null)
            {
                parameters[14].Value = DBNull.Value;
            }
            else
            {
                parameters[14].Value = model.cust_no;
            }
            if (model.cust_name == null)
            {
                parameters[15].Value = DBNull.Value;
            }
            else
            {
                parameters[15].Value = model.cust_name;
            }
            if (model.cust_addr == null)
            {
                parameters[16].Value = DBNull.Value;
            }
            else
            {
                parameters[16].Value = model.cust_addr;
            }
            if (model.cust_tel == null)
            {
                parameters[17].Value = DBNull.Value;
            }
            else
            {
                parameters[17].Value = model.cust_tel;
            }
            if (model.order_amt != null)
                parameters[18].Value = model.order_amt;
            else
                parameters[18].Value = DBNull.Value;

            if (model.out_date != null)
                parameters[19].Value = model.out_date;
            else
                parameters[19].Value = DBNull.Value;

            if (model.memo == null)
            {
                parameters[20].Value = DBNull.Value;
            }
            else
            {
                parameters[20].Value = model.memo;
            }
            parameters[21].Value = model.flow_no;
            if (model.other1 == null)
            {
                parameters[22].Value = DBNull.Value;
            }
            else
            {
                parameters[22].Value = model.other1;
            }
            if (model.other2 == null)
            {
                parameters[23].Value = DBNull.Value;
            }
            else
            {
                parameters[23].Value = model.other2;
            }
            if (model.cv_status != null)
                parameters[24].Value = model.cv_status;
            else
                parameters[24].Value = DBNull.Value;

            parameters[25].Value = model.branch_no;
            if (model.item_no == null)
            {
                parameters[26].Value = DBNull.Value;
            }
            else
            {
                parameters[26].Value = model.item_no;
            }
            parameters[27].Value = model.source_price;
            if (model.sale_price != null)
                parameters[28].Value = model.sale_price;
            else
                parameters[28].Value = DBNull.Value;

            if (model.sale_qnty != null)
                parameters[29].Value = model.sale_qnty;
            else
                parameters[29].Value = DBNull.Value;

            if (model.sale_money != null)
                parameters[30].Value = model.sale_money;
            else
                parameters[30].Value = DBNull.Value;

            // The returned array holds exactly one parameter for each placeholder in the matching
            // INSERT.
            return parameters;
        }
        /// <summary>
        /// Turns each row of the log table into a SqlServerParam through GetPayLogParam and hands
        /// all of them to DBHelper.ExecuteBatchSQL in row order. A null table skips the loop, so an
        /// empty list is passed on.
        /// </summary>
        public int SavePayLog(DataTable dtLog)
        {
            List<SqlServerParam> lisSqlPaler = new List<SqlServerParam>();
            if (dtLog != null)
            {
                foreach (DataRow row in dtLog.Rows)
                {
                    SqlServerParam sqlParam = GetPayLogParam(row);
                    lisSqlPaler.Add(sqlParam);
                }
            }
            try
            {
                DBHelper.ExecuteBatchSQL(lisSqlPaler);
            }
            catch (Exception err)
            {
                throw err;
            }
            // Returns 1 whenever ExecuteBatchSQL does not throw, whatever number of rows it wrote.
            // Errors are rethrown to the caller by the catch above.
            return 1;

        }


    }
}
