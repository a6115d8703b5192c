using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 【短信通用表达式表】 Sms_common_expressions
    /// </summary>
    [Serializable]
    public class SmsCommonExpressionsModel
    {
        /// <summary>
        /// 表达式Id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 表达式名称
        /// </summary>
        public string mess_title { get; set; }
        /// <summary>
        /// 表达式内容
        /// </summary>
        public string mess_content { get; set; }
        /// <summary>
        /// 表达式类型
        /// </summary>
        public string mess_type { get; set; }
    }
}
