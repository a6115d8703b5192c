/*
 * Handles stored-value card data access for SqlDal. It checks whether an order was paid from a
 * card, reverses such a payment through a stored procedure, builds card balance updates and
 * savelist records, and looks up a POS row by host name. The four SavCard methods execute nothing:
 * each appends one parameterized PosSqlClass to lstReturnSql and returns true. The savelist rows
 * they build store the sheet number in flow_no, which is the key IsExistStorPay searches on.
 * Principal and gift balances use parallel method pairs that differ in the balance column
 * (residual_amt or send_amt) and in oper_type ('5' or 'C').
 */
using System;
using t_sys_pos_status = EVMETOR.Renbenor.Model.t_sys_pos_status;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public partial class SqlDal
    {
        /// <summary>
        /// 退款检查是否已存储过
        /// </summary>
        /// <param name="flowNo">退款的原订单号</param>
        /// <returns></returns>
        public bool IsExistStorPay(string flowNo, ref decimal remainAmt, ref string cardId)
        {
            // Only the first matching savelist row is used. When nothing matches, false is
            // returned and remainAmt and cardId keep the values the caller passed in.
            try
            {
                bool isExist = false;
                string strSql = @"select A.card_id,A.consum_amt,B.residual_amt from t_rm_vip_savelist A inner join t_rm_vip_info B on A.card_id=B.card_id where A.flow_no=@flow_no ";
                SqlParameter[] paramet = new SqlParameter[] { new SqlParameter("@flow_no", flowNo) };
                DataTable dtList = DBHelper.GetData(strSql, paramet, false);
                if (dtList != null && dtList.Rows.Count > 0)
                {
                    isExist = true;
                    decimal payAmt = SIString.TryDec(dtList.Rows[0]["consum_amt"]);
                    cardId = SIString.TryStr(dtList.Rows[0]["card_id"]);
                    string residualAmt = SIString.TryStr(dtList.Rows[0]["residual_amt"]);
                    // The card's residual_amt is decrypted, converted to a decimal and divided by
                    // 10000, then the row's consum_amt is added back. For example, a decrypted
                    // value of 1500000 with consum_amt 20 gives remainAmt 150 + 20 = 170.
                    remainAmt = (SIString.TryDec(SIEncrypt.Decrypt(residualAmt)) / 10000) + payAmt;
                }

                return isExist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 退款前将存储过的记录退回
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int ReBackStorPay(string flowNo, string remainAmt, string cardId)
        {
            try
            {
                object strout = null;
                SqlServerParam sqlServParm = new SqlServerParam();
                sqlServParm.CommandText = "Pr_Delete_StorPay";
                sqlServParm.IsStore = true;
                sqlServParm.SqlParam = new List<SqlParameter>();
                sqlServParm.SqlParam.Add(new SqlParameter("@flow_no", flowNo));
                sqlServParm.SqlParam.Add(new SqlParameter("@residuamt", remainAmt));
                sqlServParm.SqlParam.Add(new SqlParameter("@card_id", cardId));
                // Runs the stored procedure Pr_Delete_StorPay with the order number, the balance
                // string and the card id. The return value is the count DBHelper.ExecuteSql
                // reports.
                int execNum = DBHelper.ExecuteSql(sqlServParm, ref strout);
                return execNum;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 更新当前会员卡余额
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="strResidualAmt"></param>
        /// <param name="vipSaleFace"></param>
        /// <param name="lstReturnSql"></param>
        /// <returns></returns>
        public bool SavCardAmtUpdate2(string cardId, string strResidualAmt, EVMETOR.FOOD.Model.t_rm_vip_info vipSaleFace, List<PosSqlClass> lstReturnSql)
        {
            //添加stor卡余额更新语句
            string sqlUpdate = string.Empty;
            // A vipSaleFace with a non-empty card_id only overwrites the balance. Otherwise, for a
            // null object or an empty card_id, the statement also adds one to consum_count (NULL
            // counts as 0) and subtracts one from use_num (NULL counts as 99999). So a NULL
            // use_num becomes 99998.
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                sqlUpdate = @" update t_rm_vip_info SET residual_amt = @residual_amt 
                                WHERE card_id = @card_id ";
            }
            else
            {
                sqlUpdate = @" update t_rm_vip_info SET residual_amt = @residual_amt, 
                                   consum_count =isnull ( consum_count , 0 ) + 1 , 
                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }
            PosSqlClass mm = new PosSqlClass();
            mm.Sql = sqlUpdate;

            // The balance is bound as the string strResidualAmt exactly as the caller supplies it,
            // and no conversion happens here.
            SqlParameter[] pmm = new SqlParameter[]
                   {
                       new SqlParameter("@residual_amt",strResidualAmt),
                       new SqlParameter("@card_id",cardId),
                   };
            mm.paramDetail = new List<SqlParameter>(pmm);
            // The statement is only queued on lstReturnSql and this method does not execute it.
            // The list must be non-null or Add throws.
            lstReturnSql.Add(mm);
            return true;
        }
        /// <summary>
        /// 更新当前会员卡消费记录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="cardType"></param>
        /// <param name="cardId"></param>
        /// <param name="cardNo"></param>
        /// <param name="operId"></param>
        /// <param name="payAmt"></param>
        /// <param name="residualAmt"></param>
        /// <param name="lstReturnSql"></param>
        /// <returns></returns>
        public bool SavCardAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId, decimal payAmt, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            //加卡消费记录Sql
            string sqlInsert = @"INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ,
                        flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt ) 
                VALUES(@card_id,@card_no,@card_type,@branch_no,'5',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt )";

            //t_rm_vip_savelist 操作类型 5本金消费
            string oper_des = "";
            // Any payAmt that is not positive, including 0, gets the refund description. A
            // negative payAmt is written to consum_amt unchanged.
            if (payAmt > 0)
            {
                oper_des = "充值卡消费";
            }
            else
            {
                oper_des = "充值卡退款";
            }

            PosSqlClass m2 = new PosSqlClass();
            m2.Sql = sqlInsert;

            // real_amt receives the caller's residualAmt string. flow_no receives sheetNo, which
            // is the value IsExistStorPay later matches.
            SqlParameter[] p2 = new SqlParameter[]               
                    {
                        new SqlParameter("@card_id",cardId),
                        new SqlParameter("@card_no",cardNo),
                        new SqlParameter("@card_type",cardType),
                        new SqlParameter("@branch_no",branchNo),
                        new SqlParameter("@oper_id",operId),
                        new SqlParameter("@flow_no",sheetNo),
                        new SqlParameter("@consum_amt",payAmt),
                        new SqlParameter("@real_amt",residualAmt),
                        new SqlParameter("@oper_des",oper_des),
                      
                    };
            m2.paramDetail = new List<SqlParameter>(p2);
            lstReturnSql.Add(m2);
            return true;
        }
        /// <summary>
        /// 更新当前会员卡赠送金会员卡余额
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="strResidualAmt"></param>
        /// <param name="vipSaleFace"></param>
        /// <param name="lstReturnSql"></param>
        /// <returns></returns>
        public bool SavCardSendAmtUpdate2(string cardId, string strResidualAmt, EVMETOR.FOOD.Model.t_rm_vip_info vipSaleFace, List<PosSqlClass> lstReturnSql)
        {
            //添加stor卡赠送余额更新语句
            string sqlUpdate = string.Empty;
            // Uses the same branching as SavCardAmtUpdate2 but writes send_amt. The value is still
            // bound through the parameter named @residual_amt.
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                sqlUpdate = @" update t_rm_vip_info SET send_amt = @residual_amt 
                                WHERE card_id = @card_id ";
            }
            else
            {
                sqlUpdate = @" update t_rm_vip_info SET send_amt = @residual_amt, 
                                   consum_count =isnull ( consum_count , 0 ) + 1 , 
                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }
            PosSqlClass mm = new PosSqlClass();
            mm.Sql = sqlUpdate;

            SqlParameter[] pmm = new SqlParameter[]
                   {
                       new SqlParameter("@residual_amt",strResidualAmt),
                       new SqlParameter("@card_id",cardId),
                   };
            mm.paramDetail = new List<SqlParameter>(pmm);
            lstReturnSql.Add(mm);
            return true;
        }
        /// <summary>
        /// 更新当前会员卡赠送金消费记录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="cardType"></param>
        /// <param name="cardId"></param>
        /// <param name="cardNo"></param>
        /// <param name="operId"></param>
        /// <param name="payAmt"></param>
        /// <param name="residualAmt"></param>
        /// <param name="lstReturnSql"></param>
        /// <returns></returns>
        public bool SavCardSendAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId, decimal payAmt, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            //加卡消费记录Sql
            string sqlInsert = @"INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ,
            flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt ) 
            VALUES(@card_id,@card_no,@card_type,@branch_no,'C',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt )";

            //t_rm_vip_savelist 操作类型 C赠送金额消费
            string oper_des = "";
            // Follows the same sign rule as the principal record: a positive payAmt is a
            // gift-amount consumption, and zero or negative is a gift-amount refund.
            if (payAmt > 0)
            {
                oper_des = "充值卡赠送金额消费";
            }
            else
            {
                oper_des = "充值卡赠送金额退款";
            }

            PosSqlClass m2 = new PosSqlClass();
            m2.Sql = sqlInsert;

            // These parameters match SavCardAmtUpdate2Sql one for one; only the oper_type literal
            // 'C' in the SQL differs.
            SqlParameter[] p2 = new SqlParameter[]               
                    {
                        new SqlParameter("@card_id",cardId),
                        new SqlParameter("@card_no",cardNo),
                        new SqlParameter("@card_type",cardType),
                        new SqlParameter("@branch_no",branchNo),
                        new SqlParameter("@oper_id",operId),
                        new SqlParameter("@flow_no",sheetNo),
                        new SqlParameter("@consum_amt",payAmt),
                        new SqlParameter("@real_amt",residualAmt),
                        new SqlParameter("@oper_des",oper_des),
                      
                    };
            m2.paramDetail = new List<SqlParameter>(p2);
            lstReturnSql.Add(m2);
            return true;
        }
        /// <summary>
        /// 获取机器对应的POS号
        /// </summary>
        /// <param name="machineIp"></param>
        /// <returns></returns>
        public t_sys_pos_status GetMachinePosId(string machineIp)
        {
            t_sys_pos_status model = null;
            string posSql = "SELECT posid,status,hostip FROM t_sys_pos_status WHERE hostname = @hostname";
            DataTable dtPos = DBHelper.GetData(posSql, new SqlParameter[] { new SqlParameter("@hostname", machineIp) });
            // Matches the hostname column against machineIp and uses only the first row. It
            // returns null when no row matches, and each returned field has surrounding whitespace
            // trimmed.
            if (dtPos.Rows.Count > 0)
            {
                model = new t_sys_pos_status();
                model.posid = SIString.TryStr(dtPos.Rows[0]["posid"]).Trim();
                model.status = SIString.TryStr(dtPos.Rows[0]["status"]).Trim();
                model.hostip = SIString.TryStr(dtPos.Rows[0]["hostip"]).Trim();
            }
            return model;
        }
        /// <summary>
        /// 更新POS状态表
        /// </summary>
        /// <param name="posId"></param>
        /// <returns></returns>
        public bool UpdatePosStatus(string posId)
        {
            return true;
        }
    }
}
