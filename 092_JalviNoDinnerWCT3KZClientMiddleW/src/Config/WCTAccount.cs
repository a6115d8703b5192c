namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Config
{
    /// <summary>
    /// 格物账户模型
    /// </summary>
    public class WCTAccount
    {
        /// <summary>
        /// 格物账户
        /// </summary>
        public string wx_account_wct { get; set; }
        /// <summary>
        /// 格物密码
        /// </summary>
        public string wx_password_wct { get; set; }
    }
}
