using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    /// <summary>
    /// 短信发送表
    /// </summary>
    public class WctMessageSendModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 微信openid
        /// </summary>
        public string wx_openid { get; set; }
        /// <summary>
        /// Message type with no fixed set of values.
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string TemplateNo { get; set; }
        /// <summary>
        /// Opening line of the template, placed before the keyword lines.
        /// </summary>
        public string First { get; set; }
        /// <summary>
        /// 充值门 店
        /// </summary>
        public string Keyword1 { get; set; }
        /// <summary>
        /// 收银机编号
        /// </summary>
        public string Keyword2 { get; set; }
        /// <summary>
        /// 收银员编号
        /// </summary>
        public string Keyword3 { get; set; }
        /// <summary>
        /// 充值时间
        /// </summary>
        public string Keyword4 { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public string Keyword5 { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public string Keyword6 { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Keyword7 { get; set; }
        /// <summary>
        /// Extra template slots. Remark is the closing line.
        /// </summary>
        public string Keyword8 { get; set; }
        public string Keyword9 { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberNo { get; set; }

        /// <summary>
        /// Company name shown in the message.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 发送手机号
        /// </summary>
        public string phoneNO { get; set; }
    }
}
