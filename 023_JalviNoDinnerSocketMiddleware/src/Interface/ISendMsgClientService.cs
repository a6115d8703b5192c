/*
 * Declares fetching WxSendMessage records and flagging one of them by its int_id sequence number.
 */
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;
using System.Collections.Generic;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// 微信推送
    /// </summary>
    public interface ISendMsgClientService : ISocketServiceBase
    {
        List<WxSendMessage> GetSendMessageList();

        void SendMessageFlag(int int_id);
    }
}
