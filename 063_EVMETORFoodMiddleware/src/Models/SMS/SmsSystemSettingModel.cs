using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 【短信系统设置档】 Sms_system_setting
    /// </summary>
    [Serializable]
    public class SmsSystemSettingModel
    {
        /// <summary>
        ///  自动发送设置，一天的哪个时间点
        /// </summary>
        public string auto_time { get; set; }

        /// <summary>
        ///  自动发送设置，隔多少时间不能使用新会员优惠券话
        /// </summary>
        public string auto_hour { get; set; }

        /// <summary>
        /// 自动发送开关
        /// </summary>
        public string auto_hour_open { get; set; }

        /// <summary>
        /// 短信推荐
        /// </summary>
        public string recommend { get; set; }

        /// <summary>
        /// 短信结尾
        /// </summary>
        public string conclusion { get; set; }

        /// <summary>
        /// 短信平台用户名
        /// </summary>
        public string login_id { get; set; }

        /// <summary>
        /// 短信平台密码
        /// </summary>
        public string login_pwd { get; set; }

        /// <summary>
        /// 短信平台URL地址
        /// </summary>
        public string jxt_server_addr { get; set; }
    }
}
