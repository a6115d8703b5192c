/*
 * Carries login input as four plain string properties with no validation, so any of them may be
 * null.
 */
using System;

namespace MobileShop.Model.Buness
{
    /// <summary>
    /// 登陆模型
    /// </summary>
    public class UserLoginModel
    {
        public string LoginId { get; set; }
        public string Pwd { get; set; }
        public string UUID { get; set; }
        public string Version { get; set; }
    }
}
