using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 【短信通用参数表】 sms_common_param
    /// </summary>
    [Serializable]
    public class SmsCommonParamModel
    {
        /// <summary>
        /// 参数编号
        /// </summary>
        public string param_no { get; set; }

        /// <summary>
        /// 参数名称
        /// </summary>
        public string param_name { get; set; }

        /// <summary>
        /// 参数描述
        /// </summary>
        public string param_description { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        public string param_type { get; set; }
    }
}
