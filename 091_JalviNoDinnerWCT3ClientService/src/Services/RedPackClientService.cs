/*
 * Wraps a set of stored procedures for employee binding, member cash withdrawals and red-packet
 * bookkeeping. Each method builds Dapper parameters, runs one procedure on the inherited Conn and
 * logs the call through ClientLogger. SendCash is the one method that chains steps: it reads the
 * member's commission figures through GetCommissionSituation, checks and caps the amount, then
 * hands off to WxRedPackMgr.SendCash. Most methods close Conn in a finally block after their
 * single procedure call. Failures are caught and logged, then become a false APIResult, an empty
 * list or null, or are simply dropped in the void methods.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Dapper;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using System.Data;
using JalviNo.Dinner.WCT3.ClientService.Wx;
using Senparc.Weixin.TenPay;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    /// <summary>
    /// Every method reads and writes through the Conn inherited from BaseService, and the class
    /// declares no fields of its own to carry state between calls.
    /// </summary>
    public class RedPackClientService : BaseService, IRedPackClientService
    {
        public APIResult BindEmp(EmpBindInfo info)
        {
            APIResult result = new APIResult();
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@empno", info.empno);
                
                 // For these two product codes the plain password in info is overwritten with the
                 // config service's TextEncrypt output before it is added as @password, so the
                 // caller's EmpBindInfo holds the encrypted value afterwards. Other products send
                 // the password unchanged.
                 if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9")
                {
                    //股东
                    //IC桌卡上下机密码加密,com_dics表加密字典
                    var config_service = ServiceContainer.ClientServiceContainer.Instance.GetService<IWctConfigService>();
                    info.emppwd = config_service.TextEncrypt(info.emppwd);//pwd
                }   
                p.Add("@password", info.emppwd);
                p.Add("@branchno", info.branchno);
                p.Add("@openid", info.sxid);

                var reader = Conn.ExecuteReader("pr_wxsf_employee_update", p, null, null, CommandType.StoredProcedure);
                string message = "";
                string julssql = "";
                // If the procedure returns several rows, only the last row's values survive. With
                // no rows both stay empty, so State ends false and Msg is empty.
                while (reader.Read())
                {
                    julssql = reader.GetString(0);
                    message = reader.GetString(1);
                }
                reader.Close();

                result.Msg = message;
                // Only the exact string "1" counts as success. Any other code, such as "0" or an
                // empty string, gives false.
                result.State = julssql == "1" ? true : false;
                // The password is written as asterisks so it never reaches the log, while the
                // other values are logged as sent.
                ClientLogger.Info(string.Format("pr_wxsf_employee_update '{0}','{1}','{2}','{3}' 结果：{4}:message:{5}", info.empno, "******", info.branchno, info.sxid, julssql, message));
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown during encryption, replaces the procedure's
                // message with a fixed failure text.
                result.State = false;
                result.Msg = "员工绑定失败";
                ClientLogger.Error("pr_wxsf_employee_update", ex);
            }
            finally
            {
                Conn.Close();
            }

            return result;
        } 
     
        /// <summary>
        /// When isretry is false, the withdrawal amount is worked out from the member's commission
        /// figures. When it is true those checks are skipped, and amount is passed as 0 together
        /// with isretry.
        /// </summary>
        public APIResult SendCash(string tradeid, string appid, string sub_openid, string sxid, string memberno, string membername, bool isretry)
        {
            try
            {
                decimal amount = 0;
                if (!isretry)
                {
                    var info = GetCommissionSituation(memberno);
                    // The checks run in this order: the cash-back switch, then the minimum, then
                    // the cap. A closed switch is therefore reported even when the balance would
                    // qualify.
                    if (info.ReCashOpen == "0")
                    {
                        return new APIResult { State = false, Msg = "商家暂未开启返现" };
                    }
                    // Example: ReCashAmt 8 with ReCashLimit 10 is refused here. ReCashAmt 10 with
                    // a limit of 10 passes, because only a strictly smaller balance is refused.
                    if (info.ReCashAmt < info.ReCashLimit)
                    {
                        return new APIResult { State = false, Msg = "可提现金额不足" };
                    }
                    amount = info.ReCashAmt;
                    // The payout is capped rather than refused: ReCashAmt 150 with ReCashMax 100
                    // sends 100, while a balance of 80 sends 80.
                    if (info.ReCashAmt > info.ReCashMax)
                        amount = info.ReCashMax;
                }
                return WxRedPackMgr.SendCash(tradeid, appid, sub_openid, amount, sxid, memberno, membername, isretry);

            }
            catch (Exception ex)
            {
                // The exception text is returned to the caller as Msg, not a fixed message.
                ClientLogger.Error("提现出错"+ex.Message, ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Returns the first row of pr_wxsf_member_Commission_situation, or null when the procedure
        /// returns none. There is no try block, so exceptions reach the caller; SendCash catches
        /// them in its own try.
        /// </summary>
        public CommissionSituation GetCommissionSituation(string memberno)
        {
            DynamicParameters p = new DynamicParameters();
            p.Add("@memberno", memberno);

            ClientLogger.Info(string.Format("exec pr_wxsf_member_Commission_situation '{0}'", memberno));
            var info = Conn.Query<CommissionSituation>("pr_wxsf_member_Commission_situation", p, null, true, null, CommandType.StoredProcedure).FirstOrDefault();
            return info;
        }

        /// <summary>
        /// Looks up a send-cash record by tradeid and returns its first row. It returns null both
        /// when no row exists and when the query throws, so callers cannot tell the two cases
        /// apart.
        /// </summary>
        public SendCashRecord GetSendCashTradeInfoForSuccess(string tradeid)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@tradeid", tradeid);

                var list = Conn.Query<SendCashRecord>("pr_wct_get_fin_sendcash", p, null, true, null, CommandType.StoredProcedure);
                ClientLogger.Info(string.Format("pr_wct_get_fin_sendcash '{0}'", tradeid));
                // The query is buffered, so counting and then taking the first row enumerates the
                // same in-memory list twice rather than running the procedure again.
                if (list.Count() > 0)
                    return list.FirstOrDefault();
                else
                    return null;
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_fin_sendcash", ex);
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Passes the whole trade record to pr_wct_get_subcash_amount. Only a first column of
        /// exactly "N" is a refusal, which carries the procedure's message. Any other value,
        /// including no rows at all, returns State true.
        /// </summary>
        public APIResult SubCashAmount(SendCashRecord tradeinfo)
        {
            APIResult result = new APIResult();
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@tradeid", tradeinfo.tradeid);
                p.Add("@appid", tradeinfo.appid);
                p.Add("@openid", tradeinfo.openid);
                p.Add("@amount", tradeinfo.amount);
                p.Add("@memberno", tradeinfo.memberno);
                p.Add("@membername", tradeinfo.membername);
                p.Add("@sxid", tradeinfo.sxid);
                p.Add("@state", tradeinfo.state);
                p.Add("@errmsg", tradeinfo.errmsg);
               ClientLogger.Info(string.Format("pr_wct_get_subcash_amount '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}'",tradeinfo.tradeid, tradeinfo.appid,tradeinfo.openid, tradeinfo.amount, tradeinfo.memberno, tradeinfo.membername,tradeinfo.sxid,tradeinfo.state,tradeinfo.errmsg));
               var reader = Conn.ExecuteReader("pr_wct_get_subcash_amount", p, null, null, CommandType.StoredProcedure);
               string julssql = "";
               string message = "";
                while (reader.Read())
                {
                    julssql = reader.GetString(0);
                    message = reader.GetString(1);
                }
                reader.Close();
                // julssql is still empty when no row came back, and an empty code falls through to
                // the success branch.
                if (julssql == "N")
                { 
                    return new APIResult { State = false, Msg = message };
                }
                else
                    return new APIResult { State = true};

            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_subcash_amount", ex);
                result.State = false;
                result.Msg = ex.Message;
                return result;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Writes a trade's outcome fields back by tradeid. State true only means the procedure ran
        /// without an exception, and on failure Msg is left unset.
        /// </summary>
        public APIResult UpdateSendCash(SendCashRecord tradeinfo)
        {
            APIResult result = new APIResult();
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@tradeid", tradeinfo.tradeid);
                p.Add("@state", tradeinfo.state);
                p.Add("@paydate", tradeinfo.paydate);
                p.Add("@errmsg", tradeinfo.errmsg);
                p.Add("@payno", tradeinfo.payno);
                ClientLogger.Info(string.Format("pr_wct_update_sendcash '{0}','{1}','{2}','{3}','{4}'", tradeinfo.tradeid, tradeinfo.state,tradeinfo.paydate, tradeinfo.errmsg, tradeinfo.payno));
                Conn.Execute("pr_wct_update_sendcash", p, null, null, CommandType.StoredProcedure);
                result.State = true;
                return result;
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_update_sendcash", ex);
                result.State = false;
                return result;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// The procedure does the paging from pageIndex and pageSize. The resulting CashTrade list
        /// is returned in Data and is empty when nothing matches.
        /// </summary>
        public APIResult QueryTradeInfos(string memberno, int pageIndex, int pageSize, string query_type)
        {
            APIResult result = new APIResult();
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@memberno", memberno);
                p.Add("@pageIndex", pageIndex);
                p.Add("@pageSize", pageSize);
                p.Add("@query_type", query_type);
                ClientLogger.Info(string.Format("exec pr_wct_get_sendcash_trades {0},{1},{2}",memberno,pageIndex,pageSize,query_type));
                var list = Conn.Query<CashTrade>("pr_wct_get_sendcash_trades", p, null, true, null, CommandType.StoredProcedure).ToList();

                return new APIResult { State = true, Data = list };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_sendcash_trades", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public List<EmployeeRedPackage> GetEmployeeRedPackage()
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@cnt", 5);
                var tmpList = Conn.Query<EmployeeRedPackage>("pr_wxsf_employee_redpag", p, commandType: CommandType.StoredProcedure).ToList();
                ClientLogger.Info("pr_wxsf_employee_redpag 5 查到条数：" + tmpList.Count.ToString());
                return tmpList;
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_employee_redpag", ex);
                return new List<EmployeeRedPackage>();
            }
            finally
            {
                Conn.Close();
            }

        }

        /// <summary>
        /// Runs the count update for one red-packet number. The info log is written only after
        /// Execute succeeds. Any exception is logged and swallowed, so the void result gives
        /// callers no failure signal.
        /// </summary>
        public void RedPagageCntUpdate(string redpagno)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@redpagno", redpagno);

                Conn.Execute("pr_wxsf_redpagcnt_update", p, null, null, CommandType.StoredProcedure);
                ClientLogger.Info(string.Format("pr_wxsf_redpagcnt_update '{0}'",redpagno));
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_redpagcnt_update", ex);
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Records a result and reason against a red packet and an order number. Exceptions are
        /// logged and swallowed, as in the other void updates.
        /// </summary>
        public void EmpRedPagageUpdate(string result,string reason,string redpagno,string orderno)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@result", result);
                p.Add("@reason", reason);
                p.Add("@redpagno", redpagno);
                p.Add("@orderno", orderno);
                Conn.Execute("pr_wxsf_employee_redpag_update", p, null, null, CommandType.StoredProcedure);
                ClientLogger.Info(string.Format("pr_wxsf_employee_redpag_update '{0}','{1}','{2}','{3}'",result,reason,redpagno,orderno));
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_employee_redpag_update", ex);
            }
            finally
            {
                Conn.Close();
            }
        }

        public List<WXRedPackage> GetWXRedPackage()
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@cnt", 5);
                // @franchiseesNo is added, and the call logged, only for Iscyms3 contexts.
                // Otherwise the procedure runs with @cnt alone.
                if (ClientContext.Current.Iscyms3)
                {
                    p.Add("@franchiseesNo", ClientContext.Current.FracnchNo);//股东编号
                    ClientLogger.Info(string.Format("pr_wxsf_get_red_packet  5,'{0}'", ClientContext.Current.FracnchNo));
                }
                var tmpList = Conn.Query<WXRedPackage>("pr_wxsf_get_red_packet", p, commandType: CommandType.StoredProcedure).ToList();
                ClientLogger.Info("pr_wxsf_get_red_packet 5 查到条数：" + tmpList.Count.ToString());
                return tmpList;
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_get_red_packet", ex);
                return new List<WXRedPackage>();
            }
            finally
            {
                Conn.Close();
            }

        }

        /// <summary>
        /// Identifies the packet by branch and pay number. Exceptions are logged and not rethrown,
        /// and the info line appears only on success.
        /// </summary>
        public void WXRedPagageCntUpdate(string branchno,string payno)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@branchno", branchno);
                p.Add("@payno", payno);

                Conn.Execute("pr_wxsf_write_red_packet_cnt", p, null, null, CommandType.StoredProcedure);
                ClientLogger.Info(string.Format("pr_wxsf_write_red_packet_cnt '{0}','{1}'", branchno,payno));
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_write_red_packet_cnt", ex);
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Takes the same parameters and handles errors the same way as WXRedPagageCntUpdate, but
        /// runs the flag procedure instead of the count one.
        /// </summary>
        public void WXRedPagageFlag(string branchno, string payno)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@branchno", branchno);
                p.Add("@payno", payno);

                Conn.Execute("pr_wxsf_write_red_packet_flag", p, null, null, CommandType.StoredProcedure);
                ClientLogger.Info(string.Format("pr_wxsf_write_red_packet_flag '{0}','{1}'", branchno, payno));
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_write_red_packet_flag", ex);
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Writes one detail row's fields, keyed by branch, pay and order numbers plus intorder.
        /// The log renders intorder and amount unquoted and the string fields in quotes.
        /// </summary>
        public void WXRedPagageDetailFlag(string branchno, string payno, string orderno, int intorder,decimal amount,string status,string openid)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@branchno", branchno);
                p.Add("@payno", payno);
                p.Add("@orderno", orderno);
                p.Add("@intorder", intorder);
                p.Add("@amount", amount);
                p.Add("@status", status);
                p.Add("@openid", openid);

                Conn.Execute("pr_wxsf_write_red_packetdetail_flag", p, null, null, CommandType.StoredProcedure);
                ClientLogger.Info(string.Format("pr_wxsf_write_red_packetdetail_flag '{0}','{1}','{2}',{3},{4},'{5}','{6}'", branchno, payno,orderno,intorder,amount,status,openid));
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_write_red_packetdetail_flag", ex);
            }
            finally
            {
                Conn.Close();
            }
        }
    }
}
