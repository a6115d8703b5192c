/*
 * Implements ISendMsgClientService with no behaviour: GetSendMessageList always returns a new
 * empty list, and SendMessageFlag ignores its id and does nothing.
 */
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using System.Collections.Generic;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public class SendMsgClientService: ISendMsgClientService
    {
        public List<WxSendMessage> GetSendMessageList()
        {
            return new List<WxSendMessage>();
        }

        public void SendMessageFlag(int int_id)
        {
         
        }
    }
}
