using System;

namespace EVMETOR.Middleware.Models.MobileShop
{
    /// <summary>
    /// 校验设备是否授权参数Model
    /// </summary>
    [Serializable]
    public class AuthVerifyParamModel
    {
        /// <summary>
        /// 操作类型(1:表示服务员，2:表示老板)
        /// </summary>
        public string ActionType
        {
            // ProductCode "isshsk9" gives "1"; every other value, including null, gives "2". There
            // is no setter, so serialized input cannot change this.
            get
            {
                if (ProductCode == "isshsk9")
                {
                    return "1";
                }
                else
                {
                    return "2";
                }
            }
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// BranchName carries no comment; BranchNo is the key.
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 设备ID
        /// </summary>
        public string DeviceId { get; set; }
        /// <summary>
        /// 设备类型[WinForm|Mobile|IOS-IPhone|IOS-IPad|Android...]
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// 产品代号
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 产品versionName
        /// </summary>
        public string ProductVersion { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 自动登入
        /// </summary>
        public string AutoLogin { get; set; }

        /// <summary>
        /// 调用方法 
        /// </summary>
        public string ActionMethod { get; set; }
    }
}
