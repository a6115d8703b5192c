using System;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using System.Collections.Generic;
using System.Text;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Utils;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    /// <summary>
    /// 销售所用DAL层类
    /// 功能：会员相关、班结汇总
    /// </summary>
	public partial class SqlDal
	{
        //获取会员可用余额
        public decimal GetResidualAmtByVip(string cardid)
        {
            // The balance column holds an encrypted string of the amount times 10000. The steps
            // below undo both, in the reverse of the order used when the balance is written.
            string Sql = " SELECT  residual_amt from t_rm_vip_info where card_id = @cardid ";
            object objRemainAmt = null;
            decimal result = 0;
            SqlParameter[] arrPara ={
                                   new SqlParameter("@cardid",cardid)
                                   };
            try
            {
                objRemainAmt = EVMETOR.Renbenor.DAL.DBHelper.GetSingle(Sql, arrPara);
                // A missing row, a NULL, or a stored raw "0" all give a balance of 0 without
                // decrypting. The "0" test runs on the stored value, before decryption.
                if (object.Equals(objRemainAmt, null) || object.Equals(objRemainAmt, DBNull.Value) || object.Equals(objRemainAmt, "0"))
                {
                    return result;
                }
                else
                {
                    string strDecRemainAmt = EVMETOR.Renbenor.Util.SIEncrypt.Decrypt(objRemainAmt.ToString());
                    // If the decrypted text does not parse, TryParse leaves result at 0, so an
                    // unreadable balance reads as an empty card rather than raising an error.
                    decimal.TryParse(strDecRemainAmt,out result);
                    // Undo the storage scale. A decrypted "125000" gives 12.5.
                    result = result / 10000;

                    return result;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据人民币对卡进行消费或退款
        /// </summary>
        /// <param name="branchNo">分店</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="decRemainAmt">卡余额</param>
        /// <param name="memo">备注</param>
        /// <param name="objTrans">事务</param>
        /// <returns></returns>
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, IDbTransaction objTrans)
        {
            bool ret = true;
            string strSql = null;
            string strRemainAmt = null;
            SqlParameter[] arrPara;
            // decRemainAmt is the card's new balance, not the amount spent or refunded. It is
            // scaled by 10000 and then encrypted, matching what GetResidualAmtByVip expects. A
            // balance of 12.5 is stored as the encryption of "125000.0" or "125000", depending on
            // the decimal's scale.
            decimal tempAmt = decRemainAmt * 10000;
            strRemainAmt = EVMETOR.Renbenor.Util.SIEncrypt.Encrypt(tempAmt.ToString());//余额加密
            //更新余额
            strSql = "update t_rm_vip_info set "
                             + " residual_amt = @strRemainAmt where card_id = @cardNo " ;
            arrPara = new SqlParameter[]{                                
                                new SqlParameter("@strRemainAmt",strRemainAmt),
                                new SqlParameter("@cardNo",cardNo),
                               };
            // A failure here is logged and reported as false, not thrown. The caller decides
            // whether to roll back objTrans.
            try
            {
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql(strSql, arrPara, objTrans);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        ///  根据人民币对卡进行消费或退款
        /// </summary>
        /// <param name="branchNo">分店</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="decRemainAmt">卡余额</param>
        /// <param name="memo">备注</param>
        /// <param name="posSqlList">待执行语句列表</param>
        /// <returns></returns>
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, List<PosSqlClass> posSqlList)
        {
            bool ret = true;
            string strSql = null;
            string strRemainAmt = null;
            SqlParameter[] arrPara;
            // Same scaling as the transactional overload: stored value = encrypt(balance * 10000).
            decimal tempAmt = decRemainAmt * 10000;
            PosSqlClass posSqlcls;
            strRemainAmt = EVMETOR.Renbenor.Util.SIEncrypt.Encrypt(tempAmt.ToString());//余额加密
            //更新余额
            strSql = "update t_rm_vip_info set "
                             + " residual_amt = @strRemainAmt where card_id = @cardNo ";
            arrPara = new SqlParameter[]{                                
                                new SqlParameter("@strRemainAmt",strRemainAmt),
                                new SqlParameter("@cardNo",cardNo),
                               };
            posSqlcls = new PosSqlClass();
            posSqlcls.Sql = strSql;
            posSqlcls.paramDetail = new List<SqlParameter>(arrPara);
            posSqlList.Add(posSqlcls);

            return ret;
        }

        /// <summary>
        ///  检查储值卡缴费是否已经存在
        /// </summary>
        /// <param name="flowNo">流水单号</param>
        /// <returns></returns>
        public bool IsExistStorPay(string flowNo, ref decimal remainAmt, ref string cardId)
        {
            // Returns true when a stored-value payment already exists for flowNo. In that case
            // remainAmt and cardId are filled from the first matching row only. When nothing
            // matches, both ref values keep what the caller passed in.
            try
            {
                bool rev = false;
                string strSql = "select A.card_id,A.consum_amt,B.residual_amt from "
                           + " t_rm_vip_savelist A inner join t_rm_vip_info B on A.card_id=B.card_id where A.flow_no=@flow_no ";
                SqlParameter[] param = { new SqlParameter("@flow_no", flowNo) };
                DataTable dt = DBHelper.GetData(strSql, param, false);
                if (dt != null && dt.Rows.Count > 0)
                {
                    rev = true;
                    decimal amt = SIString.TryDec(dt.Rows[0]["consum_amt"]);
                    cardId = SIString.TryStr(dt.Rows[0]["card_id"]);
                    string remianamt = SIString.TryStr(dt.Rows[0]["residual_amt"]);
                    // remainAmt is the card's current balance plus the amount spent on this flow,
                    // which is the balance after the payment is undone. A stored value that
                    // decrypts to 500000 (50) with consum_amt 8 gives 58.
                    remainAmt = SIString.TryDec(SIEncrypt.Decrypt(remianamt)) / 10000 + amt;
                }
                return rev;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 储值卡缴退费
        /// </summary>
        /// <param name="flowNo">流水单号</param>
        /// <returns></returns>
        public int ReBackStorPay(string flowNo, string remainAmt, string cardId)
        {
            try
            {
                // The reversal runs entirely in the stored procedure Pr_Delete_StorPay. remainAmt
                // is passed on as the given string, with no scaling or encryption here.
                object objSequence = null;
                SqlServerParam sqlparams = new SqlServerParam();
                sqlparams.CommandText = "Pr_Delete_StorPay";
                sqlparams.IsStore = true;
                sqlparams.SqlParam = new List<SqlParameter>();
                sqlparams.SqlParam.Add(new SqlParameter("@flow_no", flowNo));
                sqlparams.SqlParam.Add(new SqlParameter("@residuamt", remainAmt));
                sqlparams.SqlParam.Add(new SqlParameter("@card_id", cardId));
                int iRet = DBHelper.ExecuteSql(sqlparams, ref objSequence);

                return iRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新储值卡余额sql
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="strResidualAmt"></param>
        /// <param name="vipSaleFace"></param>
        /// <param name="lstReturnSql"></param>
        /// <returns></returns>
        public bool SavCardAmtUpdate2(string cardId, string strResidualAmt, t_rm_vip_info vipSaleFace, List<PosSqlClass> lstReturnSql)
        {
            string sql = string.Empty;
            // A non-empty vipSaleFace.card_id selects the balance-only update. Otherwise the
            // card's use counters also change: consum_count goes up by one, with NULL counted as
            // 0, and use_num goes down by one, with NULL counted as 99999.
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                sql = " update t_rm_vip_info SET residual_amt = @residual_amt \r\n                                WHERE card_id = @card_id ";
            }
            else
            {
                sql = " update t_rm_vip_info SET residual_amt = @residual_amt, \r\n                                   consum_count =isnull ( consum_count , 0 ) + 1 , \r\n                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }

            PosSqlClass posSqlCls = new PosSqlClass();
            posSqlCls.Sql = sql;

            // strResidualAmt is written to residual_amt exactly as given; no scaling or encryption
            // happens in this method.
            SqlParameter[] sqlparams = {
                                   new SqlParameter("@residual_amt", strResidualAmt),
                                   new SqlParameter("@card_id", cardId),                                  
                                   };

            posSqlCls.paramDetail = new List<SqlParameter>(sqlparams);
            lstReturnSql.Add(posSqlCls);
            //执行更新余额语句
            return true;
        }

        /// <summary>
        /// 储值卡交易日志
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="cardType"></param>
        /// <param name="cardId"></param>
        /// <param name="cardNo"></param>
        /// <param name="operId"></param>
        /// <param name="payAmt"></param>
        /// <param name="residualAmt"></param>
        /// <param name="laseamt"></param>
        /// <param name="lstReturnSql"></param>
        /// <returns></returns>
        public bool SavCardAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId,
            decimal payAmt, string residualAmt, decimal laseamt, List<PosSqlClass> lstReturnSql)
        {
            // Queues a stored-value log row with oper_type '5'. ope_date comes from the database
            // server clock through getdate(), not from the client.
            string sql = "INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ,\r\n                        flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt,pre_amt ) \r\n                VALUES(@card_id,@card_no,@card_type,@branch_no,'5',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt,@pre_amt )";
            string description = "";
            // The sign of payAmt picks the description. Only a positive amount counts as spending,
            // so zero and negative amounts are logged as refunds.
            if (payAmt>0)
	        {
		         description = "充值卡消费";
                 // real_amt is always written as "0" on both branches, whatever residualAmt the
                 // caller passed.
                 residualAmt="0";
	        }
            else
            {
                residualAmt = "0";
                description = "充值卡退款";
            }

            PosSqlClass posSqlCls = new PosSqlClass();
            posSqlCls.Sql = sql;

            // payAmt keeps its sign in consum_amt, and laseamt is stored as pre_amt.
            SqlParameter[] sqlparams = {
                                   new SqlParameter("@card_id", cardId),
                                   new SqlParameter("@card_no",cardNo),
                                   new SqlParameter("@card_type",cardType),
                                   new SqlParameter("@branch_no",branchNo),
                                   new SqlParameter("@oper_id",operId),
                                   new SqlParameter("@flow_no",sheetNo),
                                   new SqlParameter("@consum_amt",payAmt),
                                   new SqlParameter("@real_amt",residualAmt),
                                   new SqlParameter("@oper_des",description),
                                   new SqlParameter("@pre_amt",laseamt)
                                   };

            posSqlCls.paramDetail = new List<SqlParameter>(sqlparams);
            lstReturnSql.Add(posSqlCls);
            return true;
        }

        /// <summary>
        /// Same as SavCardAmtUpdate2, but the value goes to send_amt instead of residual_amt. The
        /// same rule on vipSaleFace decides whether consum_count and use_num change.
        /// </summary>
        public bool SavCardSendAmtUpdate2(string cardId, string strResidualAmt, t_rm_vip_info vipSaleFace, List<PosSqlClass> lstReturnSql)
        {
            string sql = string.Empty;
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                sql = " update t_rm_vip_info SET send_amt = @residual_amt \r\n                                WHERE card_id = @card_id ";
            }
            else
            {
                sql = " update t_rm_vip_info SET send_amt = @residual_amt, \r\n                                   consum_count =isnull ( consum_count , 0 ) + 1 , \r\n                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }

            PosSqlClass posSqlCls = new PosSqlClass();
            posSqlCls.Sql = sql;

            SqlParameter[] sqlparams = {
                                   new SqlParameter("@residual_amt", strResidualAmt),
                                   new SqlParameter("@card_id", cardId),                                  
                                   };

            posSqlCls.paramDetail = new List<SqlParameter>(sqlparams);
            lstReturnSql.Add(posSqlCls);
            //执行更新余额语句
            return true;
        }

        /// <summary>
        /// Queues the log row for a gift-amount movement with oper_type 'C'. Unlike
        /// SavCardAmtUpdate2Sql, residualAmt goes through to real_amt unchanged, and no pre_amt is
        /// written.
        /// </summary>
        public bool SavCardSendAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId,
            decimal payAmt, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            string sql = "INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ,\r\n            flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt ) \r\n            VALUES(@card_id,@card_no,@card_type,@branch_no,'C',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt )";
            string description = "";
            // As in the stored-value log, zero counts as a refund.
            if (payAmt > 0)
            {
                description = "充值卡赠送金额消费";
            }
            else
            {
                description = "充值卡赠送金额退款";
            }

            PosSqlClass posSqlCls = new PosSqlClass();
            posSqlCls.Sql = sql;

            SqlParameter[] sqlparams = {
                                   new SqlParameter("@card_id", cardId),
                                   new SqlParameter("@card_no",cardNo),
                                   new SqlParameter("@card_type",cardType),
                                   new SqlParameter("@branch_no",branchNo),
                                   new SqlParameter("@oper_id",operId),
                                   new SqlParameter("@flow_no",sheetNo),
                                   new SqlParameter("@consum_amt",payAmt),
                                   new SqlParameter("@real_amt",residualAmt),
                                   new SqlParameter("@oper_des",description)
                                   };

            posSqlCls.paramDetail = new List<SqlParameter>(sqlparams);
            lstReturnSql.Add(posSqlCls);
            return true;
        }

        /// <summary>
        /// 获取vip与收银分店机构区域
        /// </summary>
        /// <param name="vipBranchNo"></param>
        /// <param name="saleBranchNo"></param>
        /// <returns></returns>
        public DataTable GetBranchRange(string vipBranchNo, string saleBranchNo)
        {
            try
            {
                // Returns at most two rows, one per branch. When both numbers are the same branch,
                // only one row comes back.
                string sql = "select branch_no,branch_clsno from t_bd_branch_info where branch_no=@vipBranchNo or branch_no=@saleBranchNo ";
                SqlParameter[] param ={
                                        new SqlParameter("@vipBranchNo",vipBranchNo),
                                        new SqlParameter("@saleBranchNo",saleBranchNo)
                                     };
                return DBHelper.GetData(sql, param, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 销售翻查
        /// <summary>
        /// 查找会员消费票据
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="branchNo"></param>
        /// <param name="cardId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="dicSum"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetQueryVipBill(DateTime dtStart, DateTime dtEnd, string branchNo, string cardId, int pageIndex, int pageSize, Dictionary<string, decimal> dicSum, out int count)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select saleflow.flow_no,saleflow.branch_no,saleflow.item_no,itemInfo.item_name,saleflow.sale_qnty,saleflow.sale_price,saleflow.sale_money ");
            strSql.Append(" from t_rm_saleflow saleflow left join t_bd_item_info itemInfo on saleflow.item_no=itemInfo.item_no ");
            // Both date bounds are inclusive, and only sell_way 'A' rows that carry a non-empty
            // card id are listed.
            strSql.Append(" where saleflow.oper_date>=@start and saleflow.oper_date<=@end and saleflow.sell_way='A' and saleflow.branch_no=@branchNo ");
            strSql.Append(" and ISNULL(saleflow.card_id,'')!='' ");
            // A '%' in cardId switches to pattern matching against either card_id or card_no of
            // the member table. Without it, only an exact card_id match is returned. cardId must
            // not be null here.
            if (cardId.Contains("%"))
            {
                strSql.Append(" and saleflow.card_id in (select card_id from t_rm_vip_info where card_id like @cardId or card_no like @cardId) ");
            }
            else
            {
                strSql.Append(" and saleflow.card_id=@cardId ");
            }
            SqlParameter[] sqlParameter = { 
                                          new SqlParameter("@start",dtStart),
                                          new SqlParameter("@end",dtEnd),
                                          new SqlParameter("@branchNo",branchNo),
                                          new SqlParameter("@cardId",cardId)
                                          };



            // pageIndex is zero-based: pageIndex 2 with pageSize 20 skips 40 rows. dicSum and
            // count are filled by the paging helper.
            DataTable dt = DBHelper.GetPagingDataTable(strSql.ToString(), sqlParameter, " flow_no asc ", pageIndex * pageSize, pageSize, dicSum, out count);

            return dt;
        }
        #endregion

        #region VIPDAL
        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="listParms">查询参数</param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_info ");
            // With no parameters, every member row is returned unfiltered.
            if (listParms == null)
            {
                return EVMETOR.Renbenor.DAL.DBHelper.GetData(strSql.ToString());
            }
            string sqlWhere = listParms.GetWhereSentence();
            SqlParameter[] spToday = listParms.SqlParms;
            // Parameters that produce no WHERE clause give null rather than the whole table, so
            // callers must check for null.
            if (sqlWhere.Length > 0)
            {

                strSql.Append(sqlWhere);

                return EVMETOR.Renbenor.DAL.DBHelper.GetData(strSql.ToString(), spToday);
            }
            else
            {
                return null;
            }

        }
        #endregion

        #region 班结
        /// <summary>
        /// 支付方式对账
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="payWay"></param>
        /// <param name="sellWay"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable GetPayWayAmount(string branchNo, string cashierId, string payWay, string sellWay, DateTime dtFrom, DateTime dtTo)
        {
            // Counts distinct flows and totals payments for one pay way and one sell way. Both
            // bounds are inclusive, and SUM comes back NULL when no row matches.
            string sql = "SELECT Count(distinct flow_no) as count, Sum(pay_amount) as amount FROM t_rm_payflow "
            + "WHERE branch_no like @branchNo and pay_way = @payWay and sell_way = @sellway   and "
            + " oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime";
            // The trimmed branch number is matched as a prefix, so "01" also takes in "010" and
            // "011".
            return EVMETOR.Renbenor.DAL.DBHelper.GetData(sql, new SqlParameter[]{new SqlParameter("@branchNo",branchNo.Trim()+"%"),
                                                                               new SqlParameter("@payWay",payWay),
                                                                               new SqlParameter("@sellway",sellWay),
                                                                               new SqlParameter("@cashierId",cashierId),
                                                                               new SqlParameter("@begintime",dtFrom),
                                                                               new SqlParameter("@endtime",dtTo)});
        }

        /// <summary>
        /// 获取相应支付方式金额(统计值可正可负)
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="payWay"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public decimal GetPayWayAmount(string branchNo, string cashierId, string payWay, DateTime dtFrom, DateTime dtTo)
        {
            // Sales (A) add and sell ways B and D subtract, so the total can be negative. For
            // example, A 100 and B 30 give 70. Other sell ways are excluded by the IN list.
            string sql = "SELECT Sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN -pay_amount when 'D' THEN -pay_amount ELSE 0 END) "
            + "FROM t_rm_payflow Where branch_no like @branchNo and (pay_way = @payWay )  and oper_id = @cashierId "
            + "and oper_date >= @begintime AND oper_date <= @endtime and sell_way In ('A', 'B', 'D')";
            // No '%' is appended here, so unless branchNo itself contains wildcards, LIKE matches
            // the trimmed branch number exactly.
            object objRet = EVMETOR.Renbenor.DAL.DBHelper.GetSingle(sql, new SqlParameter[]{new SqlParameter("@branchNo",branchNo.Trim()),
                                                                               new SqlParameter("@payWay",payWay),
                                                                               new SqlParameter("@cashierId",cashierId),
                                                                               new SqlParameter("@begintime",dtFrom),
                                                                               new SqlParameter("@endtime",dtTo)});
            // TryDec turns the NULL from an empty sum into the helper's default value.
            return SIString.TryDec(objRet);
        }

        public decimal GetMOYAmount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // Totals the cash part of stored-value top-ups. The match is on the memo text prefix,
            // so a change to that memo wording elsewhere changes this figure.
            string sql = "select sum(pay_amount) from t_rm_payflow "
            + " where memo like '储值卡充值%' and pay_way='RMB'  and oper_date >= @begintime AND oper_date <= @endtime "
            + " and oper_id = @cashierno and branch_no like @branchNo";
            object objRet = EVMETOR.Renbenor.DAL.DBHelper.GetSingle(sql, new SqlParameter[]{new SqlParameter("@begintime",dtFrom),
                                                                               new SqlParameter("@endtime",dtTo),
                                                                               new SqlParameter("@cashierno",cashierId),
                                                                               new SqlParameter("@branchNo",branchNo+"%"),});
            return SIString.TryDec(objRet);
        }

        /// <summary>
        /// 获取最近一次班结记录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        /// <param name="cashierId"></param>
        /// <returns></returns>
        public DataTable GetLastEndtime(string branchNo, string posId, string cashierId)
        {
            // The latest end_time is found for this cashier, POS and branch. The outer query then
            // returns every row that has that end_time. Null ids are sent as empty strings, so a
            // null id matches no record.
            string sql = "select * from t_rm_pos_account where end_time in (select max(end_time) from t_rm_pos_account "
            + "where cashier_id = @cashierId and pos_no = @posId and branch_no=@branchNo )";

            return EVMETOR.Renbenor.DAL.DBHelper.GetData(sql, new SqlParameter[]{new SqlParameter("@cashierId",cashierId ?? string.Empty),
                                                                          new SqlParameter("@posId",posId ?? string.Empty),
                                                                          new SqlParameter("@branchNo",branchNo ?? string.Empty)});
        }

        public DateTime? GetRechargeEndtime(string branchNo, string cashierId)
        {
            StringBuilder sql = new StringBuilder();
            // This is the earliest recharge or card-return payment by this cashier under the
            // branch prefix, with no date limit.
            sql.Append(" select min(oper_date) from t_rm_payflow WHERE ( memo LIKE '储值卡充值%' OR memo LIKE '充值卡退卡%') ");
            sql.Append(" and branch_no like @branchNo and oper_id = @cashierId ");
            object objEndTime = EVMETOR.Renbenor.DAL.DBHelper.GetSingle(sql.ToString(), new SqlParameter[]{new SqlParameter("@branchNo",branchNo+"%"),
                                                                                                 new SqlParameter("@cashierId",cashierId ?? string.Empty)});
            // When there is no such payment, the result falls back to DateTime.Now as passed to
            // TryDateTime.
            return SIString.TryDateTime(objEndTime, DateTime.Now);
        }

        /// <summary>
        /// 班结汇总
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="Posid"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public bool DoAccountReport(string branchNo, string cashierId, string Posid, DateTime dtFrom, DateTime dtTo, decimal sale_amt)
        {
            // Writes one shift-close record. oper_date comes from the database server clock. The
            // other times are the shift's from and to values.
            string sqlString = " INSERT INTO t_rm_pos_account(branch_no,cashier_id,pos_no,start_time,end_time,oper_date,sale_amt)\r\n                                   VALUES(@branchNo,@cashierId,@Posid,@start_time,@end_time,getdate(), @sale_amt )";
            IDbTransaction trans = null;
            try
            {
                SqlTransaction sqlTrans = DBHelper.BeginSQLTrans();
                {
                    trans = sqlTrans;
                    DBHelper.ExecuteSql(sqlString, new SqlParameter[]{new SqlParameter("@branchNo",branchNo),
                                                                      new SqlParameter("@cashierId",cashierId),
                                                                      new SqlParameter("@Posid",Posid),
                                                                      new SqlParameter("@start_time",dtFrom),
                                                                      new SqlParameter("@end_time",dtTo),
                                                                          new SqlParameter("@sale_amt",sale_amt)
                    }, trans);
                    // Commit comes before the connection is closed, because closing first would
                    // lose the open transaction.
                    trans.Commit();
                    if (trans.Connection != null)
                    {
                        trans.Connection.Close();
                        trans.Connection.Dispose();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // On any failure the insert is rolled back, the SQL text is logged, and false is
                // returned instead of throwing.
                if (trans != null)
                {
                    trans.Rollback();
                }
                if (trans != null && trans.Connection != null)
                {
                    trans.Connection.Close();
                    trans.Connection.Dispose();
                }
                Logger.Instance.Error(sqlString, ex);
                return false;
            }
        }

        /// <summary>
        /// 赠送统计
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable GetGiveAccount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo, string posId)
        {
            StringBuilder strSql = new StringBuilder();
            // Gift lines use sell_way 'C' and are valued at source_price times quantity, not at
            // the sale price.
            strSql.Append("SELECT count(1) as count,sum(source_price*sale_qnty) as amount FROM t_rm_saleflow ");
            // flow_no must start with the POS id, either directly or after a leading 'T'.
            strSql.Append(" WHERE branch_no like @branchNo and sell_way='C' and oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime \r\n                and ( flow_no like @posId or flow_no like 'T' + @posId) ");
            SqlParameter[] param = {
                                       new SqlParameter("@branchNo",(branchNo.Length >= 3 ? branchNo.Substring(0, 3) : branchNo.Trim()) + "%"),
                                       new SqlParameter("@cashierId",cashierId ?? string.Empty),
                                       new SqlParameter("@begintime",dtFrom),
                                       new SqlParameter("@endtime",dtTo),
                                       new SqlParameter("@posId",posId + "%")
                                   };

            DataTable ret = DBHelper.GetData(strSql.ToString(), param);
            return ret;
        }

        /// <summary>
        /// 充值卡充值统计
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable GetValueCardRechargeAccount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo, string PayType, string posId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) as count,sum(pay_amount) as payAmount,MIN(oper_date) AS minTime,\r\n\t\tMAX(oper_date) AS maxTime from  t_rm_payflow");
            // Unlike the other summaries here, flow_no must equal posId exactly. minTime and
            // maxTime give the span of the matched top-ups and are NULL when none match.
            strSql.Append(" WHERE (memo like '储值卡充值%') and branch_no like @branchNo and oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime and flow_no = @posId ");
            // PayType "1" limits the result to cash and "2" to card. Any other value applies no
            // pay-way filter.
            if (PayType == "1")
            {
                strSql.Append(" and pay_way = 'RMB' ");
            }
            if (PayType == "2")
            {
                strSql.Append(" and pay_way = 'CRD' ");
            }
            SqlParameter[] param = {
                                       new SqlParameter("@branchNo",(branchNo.Length >= 3 ? branchNo.Substring(0, 3) : branchNo.Trim()) + "%"),
                                       new SqlParameter("@cashierId",cashierId ?? string.Empty),
                                       new SqlParameter("@begintime",dtFrom),
                                       new SqlParameter("@endtime",dtTo),
                                       new SqlParameter("@posId",posId ?? string.Empty)
                                   };
            DataTable ret = DBHelper.GetData(strSql.ToString(), param);
            return ret;
        }

        public DataTable GetSendInfo(string branch_no, string cashier, DateTime dtFrom, DateTime dtTo, string posId, bool ifPay)
        {
            string sql = string.Empty;
            // ifPay picks paid (pay_flag '1') or unpaid (pay_flag '0') rows. The branch and POS
            // matching are the same as in GetGiveAccount.
            if (ifPay)
            {
                sql = @"SELECT COUNT(1) AS paycount,SUM(sale_amt) AS payamt FROM dbo.t_rm_salecust_send 
                               where pay_flag='1' and
                               branch_no like @branchNo and oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime and flow_no like @posId";
            }
            else
            {
                sql = @"SELECT COUNT(1) AS paycount,SUM(sale_amt) AS payamt FROM dbo.t_rm_salecust_send 
                               where pay_flag='0' and
                               branch_no like @branchNo and oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime and flow_no like @posId";
            }
            SqlParameter[] param = {
                                       new SqlParameter("@branchNo",(branch_no.Length >= 3 ? branch_no.Substring(0, 3) : branch_no.Trim()) + "%"),
                                       new SqlParameter("@cashierId",cashier ?? string.Empty),
                                       new SqlParameter("@begintime",dtFrom),
                                       new SqlParameter("@endtime",dtTo),
                                       new SqlParameter("@posId",posId + "%")
                                   };

            DataTable dt = DBHelper.GetData(sql, param);
            return dt;
        }

        /// <summary>
        /// 充值卡售卡统计
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable GetCfRechargeAccount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) as count,sum(pay_amount) as payAmount from  t_rm_payflow");
            // Matches by the memo prefix for project top-ups. There is no POS filter, so every POS
            // for this cashier is counted.
            strSql.Append(" WHERE (memo like '储值卡项目充值%') and branch_no like @branchNo and oper_id = @cashierId and oper_date >= @begintime AND oper_date <= @endtime ");
            SqlParameter[] param = {
                                       new SqlParameter("@branchNo",(branchNo.Length >= 3 ? branchNo.Substring(0, 3) : branchNo.Trim()) + "%"),
                                       new SqlParameter("@cashierId",cashierId ?? string.Empty),
                                       new SqlParameter("@begintime",dtFrom),
                                       new SqlParameter("@endtime",dtTo)
                                   };

            DataTable ret = DBHelper.GetData(strSql.ToString(), param);
            return ret;
        }

        /// <summary>
        /// 商品销售统计
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable ItemAccountStatement(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo, bool isJbdzCtl)
        {
            // {0} is filled by string.Format below. Any literal brace added to this SQL would have
            // to be doubled.
            string sql = @"  SELECT t_rm_saleflow.item_no,   
                                 sum(t_rm_saleflow.sale_qnty) as sale_qnty,   
                                 t_rm_saleflow.sale_price,  
                                 t_bd_item_info.item_clsno, 
                                 t_bd_item_info.item_name,   
                                 t_bd_item_info.item_subname  
                            FROM t_rm_saleflow,   
                                 t_bd_item_info  
                           WHERE ( t_rm_saleflow.item_no = t_bd_item_info.item_no ) and  
                                 ( t_rm_saleflow.oper_date >= @begintime AND  
                                 t_rm_saleflow.oper_date <= @endtime ) AND  
                                 ( t_rm_saleflow.oper_id = @cashierId )  and
                                 (t_rm_saleflow.branch_no like @branchNo) {0}
                        GROUP BY t_rm_saleflow.item_no, t_bd_item_info.item_clsno,  
                                 t_rm_saleflow.sale_price,   
                                 t_bd_item_info.item_name,   
                                 t_bd_item_info.item_subname 
                        ORDER BY t_bd_item_info.item_clsno ";
            string strJbdzCtl = "";
            if (isJbdzCtl)
            {
                // When isJbdzCtl is set, only combine_sta '0', '6' or '7' rows are counted. The
                // inserted text is fixed and never comes from input.
                strJbdzCtl = " and combine_sta in ('0','6','7')";
            }
            sql = string.Format(sql, strJbdzCtl);
            return EVMETOR.Renbenor.DAL.DBHelper.GetData(sql, new SqlParameter[]{new SqlParameter("@branchNo",branchNo+"%"),
                                                                          new SqlParameter("@cashierId",cashierId),                                                                           
                                                                          new SqlParameter("@begintime",dtFrom),
                                                                          new SqlParameter("@endtime",dtTo)});
        }

        /// <summary>
        /// 商品类别销售统计
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable ClassTypeAccountStatement(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // The left joins keep sales of items with no item record or no class. Those rows are
            // grouped together under a NULL class.
            string sql = @"  SELECT  SUM(a.sale_qnty) AS sale_qnty ,
                                        SUM(a.sale_money) AS sale_money ,
                                        c.item_clsname ,
                                        c.item_clsno
                                FROM    dbo.t_rm_saleflow AS a
                                        LEFT JOIN dbo.t_bd_item_info AS b ON a.item_no = b.item_no
                                        LEFT JOIN dbo.t_bd_item_cls AS c ON c.item_clsno = b.item_clsno
                                WHERE   a.oper_date >= @begintime
                                        AND a.oper_date <= @endtime
                                        AND a.oper_id = @cashierId
                                        AND a.branch_no LIKE @branchNo
                                GROUP BY c.item_clsno ,
                                        c.item_clsname 
                                ORDER BY c.item_clsno";
            return EVMETOR.Renbenor.DAL.DBHelper.GetData(sql, new SqlParameter[]{new SqlParameter("@begintime",dtFrom),
                                                                          new SqlParameter("@endtime",dtTo),
                                                                          new SqlParameter("@cashierId",cashierId ?? string.Empty),
                                                                          new SqlParameter("@branchNo",branchNo+"%")});
        }
        #endregion

        #region 班结报表保存
        /// <summary>
        /// 写班结报表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int SaveAccount(DataTable dt)
        {
            // One parameter set is built per row, and all of them go to the database in a single
            // ExecuteSql call.
            List<SqlServerParam> sqlServerParams = new List<SqlServerParam>();

            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    SqlServerParam sqlParam = GetAccountSqlParam(row);
                    sqlServerParams.Add(sqlParam);
                }
            }
            // A null or empty table counts as success and touches nothing.
            if (sqlServerParams.Count <= 0)
            {
                return 1;
            }
            try
            {
                object objOut = string.Empty;
                DBHelper.ExecuteSql(sqlServerParams, ref objOut);
                // The return value is always 1 on success, and failures surface as exceptions.
                return 1;  //返回成功
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
