/*
 * Reads the message templates due for sending from pr_wct_get_message_send and marks each one sent
 * by its id through pr_wct_write_message_send_flag. Both calls go through the inherited Conn,
 * which is closed after each call.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class SendMsgClientService : BaseService, ISendMsgClientService
    {
        public List<WxSendMessage> GetSendMessageList()
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@int_houer", 1);
                if (ClientContext.Current.Iscyms3)
                {
                    p.Add("@franchiseesNo", ClientContext.Current.FracnchNo);//股东编号
                }
                var tmpList = Conn.Query<WxSendMessage>("pr_wct_get_message_send", p, commandType: CommandType.StoredProcedure).ToList();//获取需要发送的模版
                return tmpList;
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_message_send", ex);
                return new List<WxSendMessage>();
            }
            finally
            {
                Conn.Close();
            }

        }

        /// <summary>
        /// Flags one message by int_id. The log line is written only after Execute returns, and
        /// exceptions are logged and swallowed, so callers get no failure signal.
        /// </summary>
        public void SendMessageFlag(int int_id)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@int_id", int_id);

                int intResult = Conn.Execute("pr_wct_write_message_send_flag", p, null, null, CommandType.StoredProcedure);
                ClientLogger.Info("pr_wct_write_message_send_flag " +int_id.ToString());
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_write_message_send_flag", ex);
            }
            finally
            {
                Conn.Close();
            }
        }
    }
}
