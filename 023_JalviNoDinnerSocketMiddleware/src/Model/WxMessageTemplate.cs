namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// Fields for a templated push message. The property names are lower case, which suggests they
    /// follow the key names of the message payload, so renaming one probably changes what gets
    /// sent. first, keyword1 to keyword9 and remark map to template slots in order.
    /// </summary>
    public class WxMessageTemplate
    {
        /// <summary>
        /// Shop the message belongs to.
        /// </summary>
        public string shopId { set; get; }
        public string jalvinoId { set; get; }
        /// <summary>
        /// templateNo and tempno are two separate fields. Nothing in this type says how they
        /// relate, so set each one as its caller expects.
        /// </summary>
        public string templateNo { set; get; }
        public string tempno { set; get; }
        public string first { set; get; }
        public string keyword1 { set; get; }
        public string keyword2 { set; get; }
        public string keyword3 { set; get; }
        public string keyword4 { set; get; }
        public string keyword5 { set; get; }
        public string keyword6 { set; get; }
        public string keyword7 { set; get; }
        public string keyword8 { set; get; }
        public string keyword9 { set; get; }
        public string remark { set; get; }
        /// <summary>
        /// Branch that sends the message. It is separate from shopId.
        /// </summary>
        public string branchid { set; get; }
    }

    /// <summary>
    /// Adds the appid and pagepath of a sub-package mini program, so a message can link into that
    /// program.
    /// </summary>
    public class CloudMessageTemplate : WxMessageTemplate
    {
        /// <summary>
        /// 分包小程序appid
        /// </summary>
        public string appid { set; get; }
        /// <summary>
        /// 分包小程序分享页面
        /// </summary>
        public string pagepath { set; get; }
    }

    /// <summary>
    /// Holds the same appid and pagepath pair on its own, without the message fields.
    /// </summary>
    public class AppLink
    {
        public string appid { set; get; }
        public string pagepath { set; get; }
    }

    /// <summary>
    /// Row of the outgoing message queue. ISendMsgClientService reads these rows and passes int_id
    /// back to SendMessageFlag once a row is handled. Unlike WxMessageTemplate, the title and first
    /// line carry a vch_ prefix here.
    /// </summary>
    public class WxSendMessage
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int int_id { get; set; }
        /// <summary>
        /// openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 消息类型（N入网）
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string templateNo { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string vch_title { get; set; }
        /// <summary>
        /// 首行内容
        /// </summary>
        public string vch_first { get; set; }

        /// <summary>
        /// 自定义内容1
        /// </summary>
        public string keyword1 { get; set; }
        /// <summary>
        /// 自定义内容2
        /// </summary>
        public string keyword2 { get; set; }
        /// <summary>
        /// 自定义内容3
        /// </summary>
        public string keyword3 { get; set; }
        /// <summary>
        /// 自定义内容4
        /// </summary>
        public string keyword4 { get; set; }
        /// <summary>
        /// 自定义内容5
        /// </summary>
        public string keyword5 { get; set; }
        /// <summary>
        /// 自定义内容6
        /// </summary>
        public string keyword6 { get; set; }
        /// <summary>
        /// 自定义内容7
        /// </summary>
        public string keyword7 { get; set; }
        /// <summary>
        /// 自定义内容8
        /// </summary>
        public string keyword8 { get; set; }
        /// <summary>
        /// 自定义内容9
        /// </summary>
        public string keyword9 { get; set; }

        /// <summary>
        /// 末尾内容
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 消息金额
        /// </summary>
        public decimal num_value { get; set; }
        /// <summary>
        /// 消息处理标识
        /// </summary>
        public int io_flag { get; set; }
    }
}
