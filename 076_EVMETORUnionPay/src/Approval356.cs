/*
 * Request and result shapes for one channel, all strings. The three request types share appTp,
 * purpPrtry, merchId, bizId and bizTime, and each adds some of tradeType, bizAmount, orderId,
 * ordTitle, deviceNo and authCode. Results come in two layouts. One wraps the payload under
 * response_biz_content. The other, the types ending in 2, puts code, msg, bizCode and sign at top
 * level and the payload under bizContent.
 */
namespace EVMETOR.UnionPay
{
    //ZRCC
    public class ZRCCqr_code_info
    {
        public string appTp { get; set; }
        public string purpPrtry { get; set; }
        public string merchId { get; set; }
        public string tradeType { get; set; }
        public string bizId { get; set; }
        public string bizTime { get; set; }
        public string bizAmount { get; set; }
        public string ordTitle { get; set; }
        public string deviceNo { get; set; }
        public string authCode { get; set; }
    }
    //ZRCC
    public class ZRCCqr_code_infoquery
    {
        public string appTp { get; set; }
        public string purpPrtry { get; set; }
        public string merchId { get; set; }
        public string orderId { get; set; }
        public string bizId { get; set; }
        public string bizTime { get; set; }
    }
    public class ZRCCretinfo
    {
        public ZRCCretqr_code_info response_biz_content { get; set; }
        /// <summary>
        /// Three outer types each nest their own class named ZRCCretqr_code_info. These are
        /// distinct types, so outside code must qualify them, for example
        /// ZRCCretinfo1.ZRCCretqr_code_info, and one cannot be assigned to another.
        /// </summary>
        public class ZRCCretqr_code_info
        {
            public string code { get; set; }
            public string msg { get; set; }
            public string bizCode { get; set; }
        }
    }

    public class ZRCCretinfo1
    {
        public ZRCCretqr_code_info response_biz_content { get; set; }
        /// <summary>
        /// Has the same four fields as the class nested in ZRCCretinfo2, yet it is a different type
        /// from that one and from the code, msg and bizCode class in ZRCCretinfo.
        /// </summary>
        public class ZRCCretqr_code_info
        {
            public string bizId { get; set; }
            public string returnCode { get; set; }
            public string returnMsg { get; set; }
            public string tunnelType { get; set; }
        }
    }

    public class ZRCCretinfo2
    {
        public string bizCode { get; set; }
        public string bizMsg { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        public string sign { get; set; }
        public ZRCCretqr_code_info bizContent { get; set; }

        public class ZRCCretqr_code_info
        {
            public string bizId { get; set; }
            public string returnCode { get; set; }
            public string returnMsg { get; set; }
            public string tunnelType { get; set; }
        }
    }

    public class ZRCCqr_code_inforeject
    {
        public string appTp { get; set; }
        public string purpPrtry { get; set; }
        public string merchId { get; set; }
        public string orderId { get; set; }
        public string bizId { get; set; }
        public string bizTime { get; set; }
        public string bizAmount { get; set; }
        public string deviceNo { get; set; }
    }

    public class ZRCCretinforeject
    {
        public ZRCCretqr_code_inforeject response_biz_content { get; set; }
        /// <summary>
        /// The nested classes of ZRCCretinforeject and ZRCCretinforeject2 hold the same six fields
        /// in different order. They remain separate types, so values pass between them only field
        /// by field.
        /// </summary>
        public class ZRCCretqr_code_inforeject
        {
            public string returnCode { get; set; }
            public string returnMsg { get; set; }
            public string bizId { get; set; }
            public string orderId { get; set; }
            public string subCode { get; set; }
            public string subMsg { get; set; }

        }
    }
    public class ZRCCretinforeject2
    {
        public string msg { get; set; }
        public string code { get; set; }
        public string bizMsg { get; set; }
        public string bizCode { get; set; }
        public ZRCCretqr_code_inforeject bizContent { get; set; }
        public string sign { get; set; }

        public class ZRCCretqr_code_inforeject
        {
            public string returnCode { get; set; }
            public string returnMsg { get; set; }
            public string orderId { get; set; }
            public string subCode { get; set; }
            public string bizId { get; set; }
            public string subMsg { get; set; }

        }
    }
}
