/*
 * Declares the same SMS send as INPopClientCommonService, but it returns EvmeTorResponse and does
 * not extend IProductBusiness.
 */
using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    public interface INPopCommonService
    {
        /// <summary>
        /// 短信发送至手机
        /// </summary>
        /// <param name="condition">要发送的内容和手机</param>
        /// <returns></returns>
        EvmeTorResponse SendMessage(NPopCondition condition);
    }
}
