/*
 * Declares a typed SMS send: an NPopCondition carries the text and phone number, and a bool
 * reports the outcome.
 */
using SCM.MiddleWare.Models.NPop;
using SCM.MiddleWare.Models.ClientModel;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    public interface INPopClientCommonService : IProductBusiness
    {
        /// <summary>
        /// 短信发送至手机
        /// </summary>
        /// <param name="condition">要发送的内容和手机</param>
        /// <returns></returns>
        bool SendMessage(NPopCondition condition);
    }
}
