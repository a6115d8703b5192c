using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using AppInfo = EVMETOR.Renbenor.Common.AppInfo;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    /// <summary>
    /// The server queries the till's BLLs call while connected (sale and pay flow, pay ways,
    /// certificates, promotions, members, orders, deliveries), in T-SQL on DBHelper with values as
    /// parameters; the fresh-food till (054 SqlDal) runs the same statements over its own row classes.
    /// </summary>
    public partial class SqlDal
    {
        public bool IsExistSaleBill(string flowNo)
        {
            string sql = "select SUM(isnull(SaleCOunt,0)) from (select COUNT(1) as SaleCOunt from t_rm_saleflow where rtrim(ltrim(flow_no))=@flowNo union all select COUNT(1) as SaleCOunt from t_rm_payflow where rtrim(ltrim(flow_no))=@flowNo) B";
            return SIString.TryInt(DBHelper.GetSingle(sql, new SqlParameter("@flowNo", flowNo ?? string.Empty))) > 0;
        }
        public bool SaleFlowExists(string branchNo, string FlowNo)
        {
            const string sql = "select count(1) from t_rm_saleflow where flow_no like upper(@FlowNo)";
            return SIString.TryInt(DBHelper.GetSingle(sql, new SqlParameter("@FlowNo", FlowNo.Trim()))) > 0;
        }
        public int SaveData(List<PosSqlClass> posSqlList, IDbTransaction objTrans)
        {
            int rows = 0;
            foreach (var item in posSqlList)
            {
                rows += DBHelper.ExecuteSqlEx(item.Sql, item.paramDetail ?? new List<SqlParameter>(), objTrans, item.IsStore);
            }
            return rows;
        }
        public int SavePayFlow(List<t_rm_payflow> listPayflow, IDbTransaction iTrans)
        {
            var local = new Dal.SqliteDal.SqliteDal(null, null);
            string sql = ServerInsertSql(local.GetPayInsertSql());
            int rows = 0;
            foreach (var item in listPayflow)
            {
                rows += DBHelper.ExecuteSql(sql, ToSqlParameters(local.GetPayInsertParamete(item)).ToArray(), iTrans);
            }
            return rows;
        }
        public int SavePayFlow(List<t_rm_payflow> listPayflow, List<PosSqlClass> posSqlList)
        {
            var local = new Dal.SqliteDal.SqliteDal(null, null);
            string sql = ServerInsertSql(local.GetPayInsertSql());
            foreach (var item in listPayflow)
            {
                posSqlList.Add(new PosSqlClass { Sql = sql, paramDetail = ToSqlParameters(local.GetPayInsertParamete(item)) });
            }
            return listPayflow.Count;
        }
        public int SaveSaleFlow(List<t_rm_saleflow> listSaleflow, IDbTransaction iTrans)
        {
            var local = new Dal.SqliteDal.SqliteDal(null, null);
            string sql = ServerInsertSql(local.GetSaleInsertSql());
            int rows = 0;
            foreach (var item in listSaleflow)
            {
                rows += DBHelper.ExecuteSql(sql, ToSqlParameters(local.GetSaleInsertParamete(item)).ToArray(), iTrans);
            }
            return rows;
        }
        public int SaveSaleFlow(List<t_rm_saleflow> listSaleflow, List<PosSqlClass> posSqlList)
        {
            var local = new Dal.SqliteDal.SqliteDal(null, null);
            string sql = ServerInsertSql(local.GetSaleInsertSql());
            foreach (var item in listSaleflow)
            {
                posSqlList.Add(new PosSqlClass { Sql = sql, paramDetail = ToSqlParameters(local.GetSaleInsertParamete(item)) });
            }
            return listSaleflow.Count;
        }
        public DataTable GetCertificate(string giftNo)
        {
            string sql = @"SELECT * FROM t_rm_gift_certificate WHERE giftcert_no = @giftcert_no
                              and status = '1' 
                              and (convert(char(10),getdate(),121) 
                              between convert(char(10),begin_date,121) and convert(char(10),end_date,121))";
            return DBHelper.GetData(sql, new SqlParameter("@giftcert_no", giftNo));
        }
        public DataTable GetCodeData(string typeNo)
        {
            string sql = " select * from t_bd_base_code where type_no = @type_no";
            return DBHelper.GetData(sql, new SqlParameter("@type_no", typeNo));
        }
        public int UpdateCertificate(string giftNo, string flowNo, string operId, string branchNo, IDbTransaction itrans)
        {
            // Redeeming sets status to '2'. That status falls outside the status = '1' filter in
            // GetCertificate, so the same coupon is not found again after this commit. pay_date
            // comes from the database server clock, not the till.
            string sql = "update t_rm_gift_certificate set flow_no = @flow_no,pay_oper = @pay_oper,pay_date =getdate(),pay_branch=@pay_branch, status = '2' WHERE giftcert_no = @giftcert_no ";
            return DBHelper.ExecuteSql(sql, new SqlParameter[]{
                new SqlParameter("@giftcert_no",giftNo),
                new SqlParameter("@flow_no",flowNo),
                new SqlParameter("@pay_oper",operId),
                new SqlParameter("@pay_branch",branchNo)},itrans);
        }
        public int UpdateCertificate(string giftNo, string flowNo, string operId, string branchNo, List<PosSqlClass> posSqlList)
        {
            string sql = "update t_rm_gift_certificate set flow_no = @flow_no,pay_oper = @pay_oper,pay_date =getdate(),pay_branch=@pay_branch, status = '2' WHERE giftcert_no = @giftcert_no ";
            SqlParameter[] spList ={ new SqlParameter("@giftcert_no",giftNo),
                                     new SqlParameter("@flow_no",flowNo),
                                     new SqlParameter("@pay_oper",operId),
                                     new SqlParameter("@pay_branch",branchNo)};

            PosSqlClass newPosClass = new PosSqlClass();
            newPosClass.Sql = sql;
            newPosClass.paramDetail = new List<SqlParameter>(spList);
            posSqlList.Add(newPosClass);

            // This is a fixed value and does not count affected rows.
            return 1;
        }
        public DataTable GetMClsBrand(string plan_no, string range_flag)
        {
            const string clsSql = @"select item_clsno as clsBrandNo,item_clsname as clsBrandName
                from t_rm_plan_detail detail inner join t_bd_item_cls cls on rtrim(ltrim(detail.rule_val)) = rtrim(ltrim(cls.item_clsno))
                where detail.plan_no = @plan_no and detail.rule_para like 'CLS%'";
            const string brandSql = @"select brand.item_brandno as clsBrandNo,brand.item_brandname as clsBrandName
                from t_rm_plan_detail detail inner join t_bd_item_brand brand on rtrim(ltrim(detail.rule_val)) = rtrim(ltrim(brand.item_brandno))
                where detail.plan_no = @plan_no and detail.rule_para like 'BRAND%'";
            string sql = range_flag.Trim().ToUpper() == "M" ? clsSql + " union all " + brandSql
                : range_flag.Equals("C") ? clsSql : brandSql;
            return DBHelper.GetData(sql, new SqlParameter("@plan_no", plan_no));
        }
        public IDbTransaction BeginSQLTrans()
        {
            return DBHelper.BeginSQLTrans();
        }
        public int CheckSaleBill(string storeNo, string flowNo)
        {
            return SIString.TryInt(DBHelper.GetSingle("select count(1) from t_rm_payflow where branch_no = @branch_no and flow_no = @flow_no",
                new SqlParameter("@branch_no", storeNo ?? string.Empty), new SqlParameter("@flow_no", flowNo ?? string.Empty)));
        }
        public int CheckSaleOrderBill(string storeNo, string flowNo)
        {
            return SIString.TryInt(DBHelper.GetSingle("select count(1) from t_rm_order_saleflow where branch_no = @branch_no and flow_no = @flow_no",
                new SqlParameter("@branch_no", storeNo ?? string.Empty), new SqlParameter("@flow_no", flowNo ?? string.Empty)));
        }
        public DataTable GetAllPayWayInfo()
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '1' or pay_flag = '0'");
        }
        public DataTable GetBranchInfo(string branchNo)
        {
            return DBHelper.GetData("select * from t_bd_branch_info where branch_no = @branch_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
        public DataTable GetBranchQureyData()
        {
            return DBHelper.GetData("select * from t_bd_branch_info where trade_type <> '6' and trade_type <> '4'");
        }
        public string GetMaxTodayFlowNo(string posId)
        {
            // A flow number is the till's id, the day (yyyyMMdd) and a four-digit counter
            // (GFunc), with a "T" before it when sold offline; today's last counter is returned.
            string flowNo = (posId ?? string.Empty) + DateTime.Today.ToString("yyyyMMdd") + "____";
            return SIString.TryStr(DBHelper.GetSingle(@"select max(right(flow_no, 4)) from t_rm_payflow where flow_no like @flow_no or flow_no like @t_flow_no",
                new SqlParameter("@flow_no", flowNo), new SqlParameter("@t_flow_no", "T" + flowNo)));
        }
        public DataTable GetOtherPayWay()
        {
            return DBHelper.GetData(@"select * from t_bd_payment_info where pay_flag = '0'
                                      and pay_way not in ('RMB','CRD','SAV','SHP','SHC','ZFB','DJF','WXZ','WXP','VIP','CHG','ORD','LEV','LEP','SAX')");
        }
        public t_bd_payment_info GetPayWayInfo(string payWay)
        {
            DataTable dt = DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '0' and rtrim(ltrim(pay_way)) = @pay_way",
                new SqlParameter("@pay_way", payWay ?? string.Empty));
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            t_bd_payment_info payWayInfo = new t_bd_payment_info();
            payWayInfo.pay_way = SIString.TryStr(row["pay_way"]);
            payWayInfo.pay_flag = SIString.TryStr(row["pay_flag"]);
            payWayInfo.pay_name = SIString.TryStr(row["pay_name"]);
            payWayInfo.rate = SIString.TryDec(row["rate"]);
            payWayInfo.default_amt = SIString.TryDec(row["default_amt"]);
            payWayInfo.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            payWayInfo.jf_flag = SIString.TryStr(row["jf_flag"]);
            payWayInfo.pay_memo = SIString.TryStr(row["pay_memo"]);
            return payWayInfo;
        }
        public DataTable GetPayWayInfo()
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '0'");
        }
        public DataTable GetPayWayInfoPrilevo()
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '1'");
        }
        public DataTable GetPosDisplay(string custDisplayer)
        {
            return DBHelper.GetData("select * from t_sys_pos_display where dev_name = @devName",
                new SqlParameter("@devName", custDisplayer ?? string.Empty));
        }
        public DataTable GetSaleManInfo(string saleMan, string branchNo)
        {
            return DBHelper.GetData(@"select * from t_rm_saleman where rtrim(ltrim(sale_id)) = @sale_id
                                      and (rtrim(ltrim(branch_no)) = @branch_no or rtrim(ltrim(branch_no)) = 'ALL') and sale_status = '正常'",
                new SqlParameter("@sale_id", saleMan ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
        public DataTable GetSaleManInfo(string saleMan)
        {
            return DBHelper.GetData("select top 1 * from t_rm_saleman where rtrim(ltrim(sale_id)) = @sale_id and sale_status = '正常'",
                new SqlParameter("@sale_id", saleMan ?? string.Empty));
        }
        public DateTime GetServerTime()
        {
            return Convert.ToDateTime(DBHelper.GetSingle("select getdate()"));
        }
        public DataTable GetSystemData(string branchNo)
        {
            return DBHelper.GetData("select * from t_sys_system where branch_no = @branch_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
        public bool SaveSystemData(DataTable dt)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    DBHelper.ExecuteSql(@"if exists(select 1 from t_sys_system where sys_var_id = @sys_var_id and branch_no = @branch_no)
                                            update t_sys_system set sys_var_value = @sys_var_value where sys_var_id = @sys_var_id and branch_no = @branch_no
                                          else
                                            insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values (@sys_var_id, @sys_var_id, @sys_var_value, @branch_no)",
                        new[]
                        {
                            new SqlParameter("@sys_var_id", SIString.TryStr(row["sys_var_id"])),
                            new SqlParameter("@sys_var_value", SIString.TryStr(row["sys_var_value"])),
                            new SqlParameter("@branch_no", SIString.TryStr(row["branch_no"]))
                        }, trans);
                }
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (trans.Connection != null && trans.Connection.State != ConnectionState.Closed)
                {
                    trans.Connection.Close();
                }
            }
        }
        public DataTable GetWddNumInfo(string branchNo)
        {
            return DBHelper.GetData(@"select count(distinct sheet_no) from t_order_bill_weixin
                where (IsDownload is null or IsDownload = '0') and (@branch_no = '' or branch_no = @branch_no)",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
        public DataTable GetWddSaleRowInfo(string flowNo, string branchNo)
        {
            return DBHelper.GetData(@"select * from t_order_bill_weixin
                where sheet_no = @sheet_no and (@branch_no = '' or branch_no = @branch_no)",
                new SqlParameter("@sheet_no", flowNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
        public int UpdateWddInfo(string flowNo, string branchNo)
        {
            return DBHelper.ExecuteSql(@"update t_order_bill_weixin set IsDownload = '1'
                where sheet_no = @sheet_no and (@branch_no = '' or branch_no = @branch_no)",
                new SqlParameter("@sheet_no", flowNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
        public DataTable GetOrderCustData(string filter, string branchNo)
        {
            // Lists only open pre-orders (other1 = '0'). Because one order has a row per item, the
            // DISTINCT and GROUP BY fold those into one row per order and customer.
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
            // Both values are prefix matches: an empty filter or an empty branch number turns into
            // '%' and matches every order or every branch. Example: filter "2024" matches flow_no
            // or cust_no starting with "2024".
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@filter", filter + "%"), new SqlParameter("@branch_no",branchNo+"%") };
            return DBHelper.GetData(sql, sqlps);

        }
        public DataTable GetOrderCustDataByFlowNo(string flowNo)
        {
            // The left join keeps order lines whose item no longer exists in t_bd_item_info, with
            // null name, class and brand.
            string sql = @"   SELECT t_rm_order_saleflow.*,t_bd_item_info.item_name,t_bd_item_info.item_clsno,t_bd_item_info.item_brand
                                   FROM t_rm_order_saleflow left outer join t_bd_item_info on (t_rm_order_saleflow.item_no = t_bd_item_info.item_no)  
                                  WHERE flow_no = @flow_no  ";
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@flow_no", flowNo) };
            return DBHelper.GetData(sql, sqlps);

        }
        public  int InsertPayForRetOrder(t_rm_payflow payflow, string newFlowNo)
        {
            // Runs as one batch of two statements. Every payment row of the order is copied with
            // flow_id 2, sell way 'B' and a negated amount (a 50.00 deposit gives a -50.00 line).
            // The order is then marked other1 = '2' with other2 holding the new number.
            string sql = @"  INSERT INTO t_rm_payflow ( flow_id , flow_no , sale_amount , branch_no , pay_way , sell_way , card_no , coin_no , coin_rate , pay_amount , oper_date , oper_id  , sale_man , shift_no , memo ) 
                                select 2 , flow_no , sale_amount , branch_no , pay_way , 'B' , card_no , coin_no , coin_rate , - pay_amount , getdate() , @oper_id , @sale_man, @shift_no , '退订金' 
                                from t_rm_payflow where flow_no = @flow_no 
                                update t_rm_order_saleflow set other1 ='2' , other2 =@other2 where flow_no =@flow_no ";
            // No transaction is passed here, so if the second statement fails, the refund rows
            // from the first may already be written.
            SqlParameter[] sqlps = new SqlParameter[] { new SqlParameter("@flow_no", payflow.flow_no), 
                new SqlParameter("@oper_id", payflow.oper_id) , new SqlParameter("@sale_man", payflow.sale_man), new SqlParameter("@shift_no", payflow.shift_no),
                new SqlParameter("@other2", newFlowNo) };
            return DBHelper.ExecuteSql(sql, sqlps);
        }
        public int UpdateRetOrder(string orderflowno, string flowNo, IDbTransaction iTrans)
        {
            // Marks the pre-order as taken: other1 becomes '1', out_date is the server time, and
            // other2 holds the number of the sale that completed it.
            string sql = @"  update t_rm_order_saleflow set out_date = getdate(),other1 = '1',other2 =@other2 where flow_no = @flow_no ";
            // A null order or sale number is sent as an empty string instead of DBNull, so the
            // WHERE clause then matches only rows whose flow_no is empty rather than comparing to
            // NULL.
            List<SqlParameter> sqlps = new List<SqlParameter> { new SqlParameter("@other2", (object)flowNo ?? string.Empty), new SqlParameter("@flow_no", (object)orderflowno ?? string.Empty) };
            // Uses the caller's transaction, so this order update commits or rolls back together
            // with the rest of the sale that the caller writes under the same transaction.
            return DBHelper.ExecuteSqlEx(sql, sqlps, iTrans);
        }
        public int UpdateRetOrder(string orderflowno, string flowNo, List<PosSqlClass> posSqlList)
        {
            // This overload does not touch the database: it builds literal SQL for a batch that
            // runs later, so doubling each single quote is what keeps a value containing a quote
            // from ending the string literal early.
            string sql = string.Format(@"  update t_rm_order_saleflow set out_date = getdate(),other1 = '1',other2 ='{0}' where flow_no = '{1}' ",
                (flowNo ?? string.Empty).Replace("'", "''"), (orderflowno ?? string.Empty).Replace("'", "''"));

            PosSqlClass obj = new PosSqlClass();
            obj.Sql = sql;
            obj.paramDetail = null;
            posSqlList.Add(obj);

            // Always returns 1, because nothing has run yet; the real row count comes only when
            // the queued batch in posSqlList is executed.
            return 1;
        }
        public int CusSend_Insert(t_rm_salecust_send entity)
        {
            return DBHelper.ExecuteSql("insert into t_rm_salecust_send (" + SendColumns + ") values (@" + SendColumns.Replace(",", ",@") + ")", SendParameters(entity));
        }
        public int CusSend_Update(t_rm_salecust_send entity)
        {
            return DBHelper.ExecuteSql(@"update t_rm_salecust_send set cust_name = @cust_name, cust_man = @cust_man, cust_addr = @cust_addr, cust_tel = @cust_tel,
                cust_other1 = @cust_other1, cust_other2 = @cust_other2, cust_other3 = @cust_other3, take_change = @take_change, send_oper = @send_oper,
                sale_amt = @sale_amt, pay_flag = @pay_flag, oper_id = @oper_id, oper_date = @oper_date, real_date = @real_date
                where flow_no = @flow_no and branch_no = @branch_no", SendParameters(entity));
        }
        public DataTable WsGetSelect(string custTel)
        {
            return DBHelper.GetData("select top 1 " + SendColumns + " from t_rm_salecust_send where cust_tel = @cust_tel order by oper_date desc",
                new SqlParameter("@cust_tel", custTel ?? string.Empty));
        }
        public DataTable WsGetSelect(string branch_no, string flow_no)
        {
            return DBHelper.GetData("select " + SendColumns + " from t_rm_salecust_send where branch_no = @branch_no and flow_no = @flow_no",
                new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@flow_no", flow_no ?? string.Empty));
        }
        public DataTable WsGetSenders(string branchNo, string operId)
        {
            return DBHelper.GetData("select oper_id, oper_name from t_sys_operator where branch_no = @branch_no and (oper_id like @key or oper_name like @key) order by oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@key", operId ?? "%"));
        }
        public DataTable GetListOpertor(string branchNo, string branchType)
        {
            return DBHelper.GetData(@"select * from t_sys_operator
                                      where branch_no = @branch_no or (@branch_type <> '5' and branch_no in ('全部', 'ALL'))
                                      order by oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@branch_type", branchType ?? string.Empty));
        }
        public int GetVipGiftForFull(string branchNo, decimal ralvibexNum)
        {
            string sql = " select count(1) from t_rm_vip_good where vg_vip_num <= @vg_vip_num and vg_branch_no = @vg_branch_no";

            SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@vg_vip_num", ralvibexNum),
                    new SqlParameter("@vg_branch_no", branchNo)	
                };
            object ret = DBHelper.GetSingle(sql, param);

            return SIString.TryInt(ret);

        }
        public bool SavCardAmtUpdate(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId
            , decimal payAmt, string strResidualAmt, t_rm_vip_info vipSaleFace, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            string sql = string.Empty;
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                sql = " update t_rm_vip_info SET residual_amt = @residual_amt " +
                    "                                WHERE card_id = @card_id ";
            }
            else
            {
                sql = " update t_rm_vip_info SET residual_amt = @residual_amt, " +
                    "                                   consum_count =isnull ( consum_count , 0 ) + 1 , " +
                    "                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }

            string sql2 = "INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ," +
                                "flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt ) " +
                               "VALUES(@card_id,@card_no,@card_type,@branch_no,'5',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt )";

            try
            {
                PosSqlClass posSqlClass = new PosSqlClass();
                posSqlClass.Sql = sql;
                SqlParameter[] param = new SqlParameter[]{
                        new SqlParameter("@residual_amt",strResidualAmt),
                        new SqlParameter("@consum_amt",payAmt),
                        new SqlParameter("@card_id",cardId)
                    };
                posSqlClass.paramDetail = new List<SqlParameter>(param);
                lstReturnSql.Add(posSqlClass);
                string syncModle = "";
                if (payAmt > 0)
                {
                    syncModle = "充值卡消费";
                }
                else
                {
                    syncModle = "充值卡退款";
                }

                // 插入会员储值流水表
                PosSqlClass posSqlClass2 = new PosSqlClass();
                posSqlClass2.Sql = sql2;
                SqlParameter[] spar = new SqlParameter[]
                        {					
					        new SqlParameter("@card_id",cardId),
					        new SqlParameter("@card_no",cardNo),
					        new SqlParameter("@card_type",cardType),
					        new SqlParameter("@branch_no",branchNo),
					        new SqlParameter("@oper_id",operId),
					        new SqlParameter("@flow_no",sheetNo),
					        new SqlParameter("@consum_amt",payAmt),
                            new SqlParameter("@real_amt",residualAmt),
                            new SqlParameter("@oper_des",syncModle)
				        };
                posSqlClass2.paramDetail = new List<SqlParameter>(spar);
                lstReturnSql.Add(posSqlClass2);
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;

        }
        public bool SavCardSendAmtUpdate(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId
            , decimal payAmt, string strResidualAmt, t_rm_vip_info vipSaleFace, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            string sql = string.Empty;
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                sql = " update t_rm_vip_info SET send_amt = @residual_amt " +
                    "                                WHERE card_id = @card_id ";
            }
            else
            {
                sql = " update t_rm_vip_info SET send_amt = @residual_amt, " +
                    "                                   consum_count =isnull ( consum_count , 0 ) + 1 , " +
                    "                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }

            string sql2 = "INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ," +
                                "flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt ) " +
                               "VALUES(@card_id,@card_no,@card_type,@branch_no,'C',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt )";

            try
            {
                PosSqlClass posSqlClass = new PosSqlClass();
                posSqlClass.Sql = sql;
                SqlParameter[] param = new SqlParameter[]{
                        new SqlParameter("@residual_amt",strResidualAmt),
                        new SqlParameter("@consum_amt",payAmt),
                        new SqlParameter("@card_id",cardId)
                    };
                posSqlClass.paramDetail = new List<SqlParameter>(param);
                lstReturnSql.Add(posSqlClass);
                string syncModle = "";
                if (payAmt > 0)
                {
                    syncModle = "充值卡赠送金额消费";
                }
                else
                {
                    syncModle = "充值卡赠送金额退款";
                }

                // 插入会员储值流水表
                PosSqlClass posSqlClass2 = new PosSqlClass();
                posSqlClass2.Sql = sql2;
                SqlParameter[] spar = new SqlParameter[]
                        {					
					        new SqlParameter("@card_id",cardId),
					        new SqlParameter("@card_no",cardNo),
					        new SqlParameter("@card_type",cardType),
					        new SqlParameter("@branch_no",branchNo),
					        new SqlParameter("@oper_id",operId),
					        new SqlParameter("@flow_no",sheetNo),
					        new SqlParameter("@consum_amt",payAmt),
                            new SqlParameter("@real_amt",residualAmt),
                            new SqlParameter("@oper_des",syncModle)
				        };
                posSqlClass2.paramDetail = new List<SqlParameter>(spar);
                lstReturnSql.Add(posSqlClass2);
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;

        }
        public decimal ComputerVipCurPoint(string branchno, string flowno, string cardid)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select top 1 ralvibex_num from t_rm_vip_acclist
                where branch_no = @branchno and flow_no = @flowno and card_id = @cardid and oper_type = '0'",
                new SqlParameter("@branchno", branchno ?? string.Empty), new SqlParameter("@flowno", flowno ?? string.Empty), new SqlParameter("@cardid", cardid ?? string.Empty)), 0m);
        }
        public decimal ComputerVipRemainPoint(string cardid)
        {
            return SIString.TryDec(DBHelper.GetSingle("select ralvibex_num - dec_num from t_rm_vip_info where card_id = @cardid", new SqlParameter("@cardid", cardid ?? string.Empty)), 0m);
        }
        public DataTable GetListVipType()
        {
            return DBHelper.GetData("select rtrim(ltrim(type_id)) as type_id, '[' + rtrim(type_id) + ']' + type_name as type_name from t_rm_vip_type");
        }
        public DataTable GetVipInfoID(string cardId)
        {
            return VipQuery(VipInfoColumns, "b.type_id is not null and a.card_id = @input", cardId, null, null, "top 1 ");
        }
        public DataTable GetVipInfoIDInBranch(string cardId, string branchNo, string JMVipUsedRange)
        {
            return VipQuery(VipInfoColumns, "b.type_id is not null and a.card_id = @input", cardId, branchNo, JMVipUsedRange, "top 1 ");
        }
        public string GetTradeTypeBranch(string branchNo)
        {
            return SIString.TryStr(DBHelper.GetSingle("select top 1 trade_type from t_bd_branch_info where branch_no = @branchNo", new SqlParameter("@branchNo", branchNo ?? string.Empty)));
        }
        public DataTable GetVipListByOther(string input)
        {
            return VipQuery(VipListColumns, "b.type_id is not null and " + string.Format(VipMatch, "like"), "%" + input + "%", null, null, string.Empty);
        }
        public long GetVipTodayUsenum(string cardId)
        {
            return SIString.TryInt(DBHelper.GetSingle(@"select count(1) from t_rm_vip_savelist where card_id = @card_id and oper_type = '5' and consum_amt > 0
                and convert(varchar(10), ope_date, 23) = convert(varchar(10), getdate(), 23)", new SqlParameter("@card_id", cardId ?? string.Empty)));
        }
        public DataTable GetVipTypeInfo(string card_type)
        {
            return DBHelper.GetData("select * from t_rm_vip_type where type_id = @card_type", new SqlParameter("@card_type", card_type ?? string.Empty));
        }
        public bool RefreshVipPiont(string flowno, IDbTransaction iTrans)
        {
            const string sql = @"update t_rm_vip_info set ralvibex_num = (select isnull(sum(l.ralvibex_num), 0) from t_rm_vip_acclist l where l.card_id = t_rm_vip_info.card_id)
                where card_id in (select card_id from t_rm_vip_acclist where flow_no = @flow_no)";
            DBHelper.ExecuteSql(sql, new[] { new SqlParameter("@flow_no", flowno ?? string.Empty) }, iTrans);
            return true;
        }
        public bool VipExist(string strInput)
        {
            return VipQuery("1 as found", "b.type_id is not null and a.card_id = @input", strInput, null, null, "top 1 ").Rows.Count > 0;
        }
        public bool VipOtherExist(string strInput)
        {
            return VipQuery("1 as found", "b.type_id is not null and " + VipOtherMatch, "%" + strInput + "%", null, null, "top 1 ").Rows.Count > 0;
        }
        private const string VipMatch = "(a.card_id {0} @input or a.card_no {0} @input or a.mobile {0} @input or a.vip_tel {0} @input or a.vip_name {0} @input or a.vip_rem {0} @input or a.social_id {0} @input)";
        private const string VipOtherMatch = "(a.card_id like @input or a.card_no like @input or a.vip_name like @input or a.vip_tel like @input or a.social_id like @input or a.mobile like @input or a.vip_email like @input)";
        private const string VipListColumns = "b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.social_id, a.vip_rem, a.card_status";
        private const string VipInfoColumns = @"b.type_name, a.consum_amt, a.consum_count, b.sale_way, b.saving_flag, b.discount, b.price_type,
            a.card_type, a.ralvibex_num, a.dec_num, a.use_num, a.pass, a.card_id, a.card_no, a.sav_start_date,
            a.residual_amt, a.live_place, a.mobile, a.vip_tel, a.sav_end_date, b.ralvibex_amt, b.sale_amt,
            a.now_ralvibex_num, a.memo, a.vip_add, b.item_flag, b.ralvibex_flag, a.father_card, a.vip_email,
            a.vip_name, a.card_status, a.bth_flag, a.birthday, a.vip_start_date, a.vip_end_date, a.branch_no, a.vip_sex,
            a.vip_credentials, a.vip_work, a.vip_intent, a.degree, a.vip_zip, a.marriage, a.social_id, a.nation, a.homeplace, a.reg_place,
            a.salary_level, a.weight, a.height, a.blood_type, a.favor, a.annex_property1, a.annex_property2, a.annex_property3, a.annex_property4,
            a.annex_property5, a.annex_property6, a.annex_property7, a.annex_property8, a.annex_property9, a.annex_property10,
            a.vip_spec_date1, a.vip_spec_date2, a.vip_spec_date3";
        private string VipRangeFilter(string cardOrInput, string branchNo, string JMVipUsedRange, List<SqlParameter> parms)
        {
            bool franchise = AppInfo.BranchType == "4";
            if (JMVipUsedRange == "1")
            {
                if (!franchise)
                {
                    return " and c.trade_type <> '4'";
                }
                parms.Add(new SqlParameter("@branchNo", branchNo ?? string.Empty));
                return " and rtrim(ltrim(a.branch_no)) = @branchNo";
            }
            if (JMVipUsedRange == "2" && franchise)
            {
                parms.Add(new SqlParameter("@branchNo", branchNo ?? string.Empty));
                parms.Add(new SqlParameter("@branchClsNo", GetVipBranchClsNo(cardOrInput)));
                return " and @branchClsNo = (select branch_clsno from t_bd_branch_info where branch_no = @branchNo)";
            }
            return string.Empty;
        }
        private DataTable VipQuery(string columns, string match, string input, string branchNo, string JMVipUsedRange, string top)
        {
            var parms = new List<SqlParameter> { new SqlParameter("@input", input ?? string.Empty) };
            string range = JMVipUsedRange == null ? string.Empty : VipRangeFilter(input, branchNo, JMVipUsedRange, parms);
            string sql = "select " + top + columns + " from t_rm_vip_info a left join t_rm_vip_type b on rtrim(b.type_id) = rtrim(a.card_type)"
                + " left join t_bd_branch_info c on a.branch_no = c.branch_no where " + match + range;
            return DBHelper.GetData(sql, parms.ToArray());
        }
        public string GetVipBranchClsNo(string cardId)
        {
            return SIString.TryStr(DBHelper.GetSingle("select branch_clsno from t_bd_branch_info where branch_no = (select top 1 branch_no from t_rm_vip_info where card_id = @cardId)",
                new SqlParameter("@cardId", cardId ?? string.Empty)));
        }
        private const string SendColumns = "flow_no,branch_no,cust_name,cust_man,cust_addr,cust_tel,cust_other1,cust_other2,cust_other3,take_change,send_oper,sale_amt,pay_flag,oper_id,oper_date,real_date";
        private static SqlParameter[] SendParameters(t_rm_salecust_send entity)
        {
            return new[]
            {
                new SqlParameter("@flow_no", (object)entity.flow_no ?? DBNull.Value), new SqlParameter("@branch_no", (object)entity.branch_no ?? DBNull.Value),
                new SqlParameter("@cust_name", (object)entity.cust_name ?? DBNull.Value), new SqlParameter("@cust_man", (object)entity.cust_man ?? DBNull.Value),
                new SqlParameter("@cust_addr", (object)entity.cust_addr ?? DBNull.Value), new SqlParameter("@cust_tel", (object)entity.cust_tel ?? DBNull.Value),
                new SqlParameter("@cust_other1", (object)entity.cust_other1 ?? DBNull.Value), new SqlParameter("@cust_other2", (object)entity.cust_other2 ?? DBNull.Value),
                new SqlParameter("@cust_other3", (object)entity.cust_other3 ?? DBNull.Value), new SqlParameter("@take_change", (object)entity.take_change ?? DBNull.Value),
                new SqlParameter("@send_oper", (object)entity.send_oper ?? DBNull.Value), new SqlParameter("@sale_amt", (object)entity.sale_amt ?? DBNull.Value),
                new SqlParameter("@pay_flag", (object)entity.pay_flag ?? DBNull.Value), new SqlParameter("@oper_id", (object)entity.oper_id ?? DBNull.Value),
                new SqlParameter("@oper_date", (object)entity.oper_date ?? DBNull.Value), new SqlParameter("@real_date", (object)entity.real_date ?? DBNull.Value),
            };
        }
        /// <summary>
        /// The till's insert (SqliteDal) with the server's names of two columns, as p_payflow_upload
        /// and the server's sale table name them: rdm_no is RandomNo, certificateno is CertNo.
        /// </summary>
        private static string ServerInsertSql(string localInsert)
        {
            return localInsert.Replace(",rdm_no)", ",RandomNo)").Replace(",certificateno,", ",CertNo,");
        }
        private static List<SqlParameter> ToSqlParameters(IEnumerable<System.Data.SQLite.SQLiteParameter> local)
        {
            var parms = new List<SqlParameter>();
            foreach (var p in local)
            {
                parms.Add(new SqlParameter(p.ParameterName, p.Value ?? DBNull.Value));
            }
            return parms;
        }
    }
}
