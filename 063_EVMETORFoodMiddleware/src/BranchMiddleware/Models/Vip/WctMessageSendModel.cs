/*
 * A serializable message payload. It holds a title, the recipient's wx_openid, a Type and a
 * TemplateNo, then First, Keyword1 to Keyword9 and Remark as text slots. It ends with a member
 * number, a company name and a phone number. There is no constructor, so every property is null
 * until the caller sets it.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 消息发送模型
    /// </summary>
    [Serializable]
    public class WctMessageSendModel
    {
        /// <summary>
        /// 通知标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 会员微信号
        /// </summary>
        public string wx_openid { get; set; }
        /// <summary>
        /// 会员短信
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string TemplateNo { get; set; }
        /// <summary>
        /// The eleven text slots, First, the nine Keyword properties and Remark, are independent
        /// strings, so any slot the caller leaves empty stays null.
        /// </summary>
        public string First { get; set; }
        public string Keyword1 { get; set; }
        public string Keyword2 { get; set; }
        public string Keyword3 { get; set; }
        public string Keyword4 { get; set; }
        public string Keyword5 { get; set; }
        public string Keyword6 { get; set; }
        public string Keyword7 { get; set; }
        public string Keyword8 { get; set; }
        public string Keyword9 { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// /会员编号
        /// </summary>
        public string MemberNo { get; set; }
        /// <summary>
        /// 总店编号
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 会员手机号
        /// </summary>

        public string phoneNO { get; set; }

    }
}
