using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 【短信群发任务】 (不映射数据库表) Sms_send_info
    /// </summary>
    [Serializable]
    public class SmsSendInfoModel
    {
        /// <summary>
        /// 短信标题
        /// </summary>
        public string mess_title { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string mess_mobile { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string mess_content { get; set; }

        /// <summary>
        /// 短信结尾
        /// </summary>
        public string mess_conclusion { get; set; }
    }
}
