namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 匿名注册数据模型
    /// </summary>
    public class AnonymousWeiXinUser
    {
        /// <summary>
        /// 层级邀请码
        /// </summary>
        public string InviteCode { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string ValidCode { get; set; }

        public string Mobile { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 账套编码
        /// </summary>
        public string MerchantCode { get; set; }

        /// <summary>
        /// 账套名称
        /// </summary>
        public string MerchantName { get; set; }

        /// <summary>
        /// 微信编号
        /// </summary>
        public string WeiXinId { get; set; }

        public string SysUserCode { get { return this._sysRoleCode; } set { this._sysRoleCode = value; } }
        private string _sysRoleCode = string.Empty;

    }
}
