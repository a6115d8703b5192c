/*
 * Handles customer special orders kept on the server: querying order lists and details, recording
 * payment against an order, inserting orders and mapping a result row to an entity. The read
 * methods only reach the server when GConn.IsConnectServer is true and otherwise return null. Both
 * UpdateOrderData overloads open their own transaction through CommBll.BeginSQLTrans, write
 * payment rows and flag the order as paid, then commit. On any exception they log, roll back and
 * return false, and the connection is closed and disposed in every case. The UpdateSaleOrderData
 * and InsertForSaleSpeInfo overloads instead work inside a caller's transaction or PosSqlClass
 * list and leave committing to the caller.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Renbenor.Model.Pos;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Utils;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class SaleSpeInfoBll
    {
        /// <summary>
        /// 获得客需订单
        /// </summary>
        /// <param name="strfilter"></param>
        /// <returns></returns>
        public DataTable GetOrderSaleQureyData(string branchNo, string strfilter,string state)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetOrderSaleQureyData(branchNo, strfilter, state);
            }
            return null;
        }

        /// <summary>
        /// 获得订单明细（用查看订单及客需订单的收银）
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetOrderSaleDetailData(string flowNo)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetOrderSaleDetailData(flowNo);
            }
            return null;
        }

        /// <summary>
        /// 客需单作废或部分作废，以及已收款金额交收银报表
        /// </summary>
        /// <param name="listOrder">作废数据</param>
        /// <param name="listPayFlow">付款明细</param>
        /// <param name="sheet_no">订单号</param>
        /// <param name="payno">收银单号</param>
        /// <returns></returns>
        public bool UpdateOrderData(List<t_rm_salespe_info> listOrder, List<t_rm_payflow> listPayFlow, string sheet_no, string payno)
        {
            IDbTransaction iTrans = null;
            string strSql = string.Empty;
            // Sets pay_flag to '1', stores the cashier sheet number and sets com_flag to '0' for
            // the order matched by @sheetno.
            strSql = @"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0' 
                        where flow_no=@sheetno ";

            try
            {
                iTrans = CommBll.BeginSQLTrans();
                GConn.ServerDal.SaveOrderSaleSpeFlow(listOrder, iTrans);
                GConn.ServerDal.SavePayFlow(listPayFlow, iTrans);

                GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, iTrans, sheet_no, payno);
                iTrans.Commit();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                // iTrans is still null if BeginSQLTrans itself threw, so rollback is attempted
                // only when a transaction was actually opened.
                if (iTrans != null)
                {
                    iTrans.Rollback();
                }
                return false;
            }
            finally
            {
                // Runs after both commit and failure, so the connection behind iTrans is released
                // whichever path was taken.
                if (iTrans != null && iTrans.Connection != null)
                {
                    iTrans.Connection.Close();
                    iTrans.Connection.Dispose();
                }
            }

            // Reached only after a successful commit, because the catch block has already returned
            // false on failure.
            if (listPayFlow != null)
            {
                AccountBll acbll = new AccountBll();
                acbll.SaveCashierPayFlow(listPayFlow);
            }
            return true;
        }
        /// <summary>
        /// 客需单作废或部分作废，以及已收款金额交收银报表
        /// </summary>
        /// <param name="listPayFlow">付款明细</param>
        /// <param name="sheet_no">订单号</param>
        /// <param name="payno">收银单号</param>
        /// <returns></returns>
        public bool UpdateOrderData(List<t_rm_payflow> listPayFlow, string sheet_no, string payno, decimal pay_amount, string oper_id)
        {
            IDbTransaction iTrans = null;
            string strSql = string.Empty;
            string savSql = string.Empty;
            strSql = @"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0',pay_amt =@payamount,pay_date = getdate(),pay_oper =@operid
                        where flow_no=@sheetno ";

            try
            {
                iTrans = CommBll.BeginSQLTrans();
                GConn.ServerDal.SavePayFlow(listPayFlow, iTrans);
                GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, iTrans, sheet_no, payno, pay_amount, oper_id);
                //储值卡交易，更新储值卡余额查询用的字段residual_amt，存加密信息
                foreach (var model in listPayFlow)
                {
                    if (model.pay_way == "SAV")
                    {
                        // The remaining balance is multiplied by 10000 before ToString and
                        // SIEncrypt.Encrypt, so a remain_amt of 12.5 is encrypted from 125000. The
                        // result and the card number are concatenated into the SQL text rather
                        // than bound, which is why both pass through EscapeSqlValue.
                        savSql+= string.Format(@"update t_rm_vip_info
                                             set residual_amt = '{0}'
                                             where card_id = '{1}'
                                                ", EscapeSqlValue(SIEncrypt.Encrypt((model.remain_amt * 10000).ToString())), EscapeSqlValue(model.card_no));
                    }
                }
                // When no SAV payment is present, the balance update is skipped entirely.
                if (savSql != string.Empty)
                {
                    GConn.ServerDal.UpdateSAVremain_amt(savSql, iTrans);
                }
                iTrans.Commit();
            }
            catch (Exception ex)
            {
                // Logs both the order update and the accumulated card updates, so the failing
                // statement text can be inspected.
                Logger.Instance.Error(strSql + " " + savSql, ex);
                if (iTrans != null)
                {
                    iTrans.Rollback();
                }
                return false;
            }
            finally
            {
                if (iTrans != null && iTrans.Connection != null)
                {
                    iTrans.Connection.Close();
                    iTrans.Connection.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Turns null into an empty string and doubles every single quote, so ab'c becomes ab''c
        /// and stays inside the quoted SQL literal.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return (value == null ? string.Empty : value.ToString()).Replace("'", "''");
        }

        /// <summary>
        /// 更新客需单状态
        /// </summary>
        /// <param name="sheet_no">客需单号</param>
        /// <param name="payno">收银单号</param>
        /// <param name="pay_amount">收款金额</param>
        /// <param name="oper_id">操作人</param>
        /// <param name="iTrans">事务</param>
        /// <returns></returns>
        public bool UpdateSaleOrderData(string sheet_no, string payno, decimal pay_amount, string oper_id, IDbTransaction iTrans)
        {
            string strSql = string.Empty;
            strSql = @"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0',pay_amt =@payamount,pay_date = getdate(),pay_oper =@operid
                        where flow_no=@sheetno ";

                if (GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, iTrans, sheet_no, payno, pay_amount, oper_id) > 0)
                {
                    return true;
                }
            return false;
        }

        /// <summary>
        /// 更新客需单状态
        /// </summary>
        /// <param name="sheet_no">客需单号</param>
        /// <param name="payno">收银单号</param>
        /// <param name="pay_amount">收款金额</param>
        /// <param name="oper_id">操作员</param>
        /// <param name="posSqlList">sql语句列表</param>
        /// <returns></returns>
        public bool UpdateSaleOrderData(string sheet_no, string payno, decimal pay_amount, string oper_id, List<PosSqlClass> posSqlList)
        {
            string strSql = string.Empty;
            strSql = @"update t_rm_salespe_info
                        set pay_flag='1',pay_no = @payno,com_flag = '0',pay_amt =@payamount,pay_date = getdate(),pay_oper =@operid
                        where flow_no=@sheetno ";

            if (GConn.ServerDal.UpdateOrderSaleSpeFlow(strSql, posSqlList, sheet_no, payno, pay_amount, oper_id) > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// DataRowToIEntity
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_salespe_info DataRowToIEntity(DataRow row)
        {
            return new t_rm_salespe_info()
            { 
                flow_id = SIString.TryDec(row["flow_id"]),
                cust_other2 = SIString.TryStr(row["cust_other2"]),
                oper_id = SIString.TryStr(row["oper_id"]),
                sale_amt = SIString.TryDec(row["sale_amt"]),
                pay_flag = SIString.TryStr(row["pay_flag"]),
                pay_no = SIString.TryStr(row["pay_no"]),
                pay_amt = SIString.TryDec(row["pay_amt"]),
                pay_oper = SIString.TryStr(row["pay_oper"]),
                pay_date = SIString.TryDateTime(row["pay_date"]),
                com_flag = SIString.TryStr(row["com_flag"]),
                temp_cust_no = SIString.TryStr(row["temp_cust_no"]),
                payed_amt = SIString.TryDec(row["payed_amt"]),
                pay_way = SIString.TryStr(row["pay_way"]),
                cust_name = SIString.TryStr(row["cust_name"]),
                cust_man = SIString.TryStr(row["cust_man"]),
                cust_addr=SIString.TryStr(row["cust_addr"]),
                cust_tel = SIString.TryStr(row["cust_tel"]),
                cust_other1 = SIString.TryStr(row["cust_other1"])
            };

        }
        /// <summary>
        /// 插入销售单
        /// </summary>
        /// <param name="modelInterface"></param>
        /// <param name="itrans"></param>
        /// <returns></returns>
        public bool InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, IDbTransaction itrans)
        {
            int row = GConn.ServerDal.InsertForSaleSpeInfo(modelInterface, itrans);
            if (row > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 插入销售单
        /// </summary>
        /// <param name="modelInterface"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool InsertForSaleSpeInfo(t_rm_salespe_info modelInterface, List<PosSqlClass> posSqlList)
        {
            int row = GConn.ServerDal.InsertForSaleSpeInfo(modelInterface, posSqlList);
            if (row > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得订单信息实体对象
        /// </summary>
        /// <param name="flow_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public t_rm_salespe_info GetSaleSpeInfo(string flow_no,string branch_no)
        {
            if (GConn.IsConnectServer)
            {
                DataTable dt= GConn.ServerDal.GetOrderSaleBySheetNo(flow_no, branch_no);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return DataRowToIEntity(dt.Rows[0]);
                }
            }
            return null;
        }
    }
}
