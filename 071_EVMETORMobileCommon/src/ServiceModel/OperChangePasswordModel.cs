using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    /// <summary>
    /// The old password must come with the new one.
    /// </summary>
    [Serializable]
    public class OperChangePasswordModel
    {
        /// <summary>
        /// 更改密码的操作员编号
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 原密码
        /// </summary>          
        public string OldPassword { get; set; }
        /// <summary>
        /// 新密码
        /// </summary> 
        public string NewPassword { get; set; }
    }
}
