/*
 * Holds the shared credentials Utils reads for every token request and authorized call.
 */
namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility
{
    public class JalviNoContext
    {
        /// <summary>
        /// 客户端口令
        /// </summary>
        public static AuthorizationPermisson Permission { get; set; }
    }
}
