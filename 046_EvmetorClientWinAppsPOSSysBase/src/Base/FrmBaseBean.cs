using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SysBase.Base
{
    /// <summary>
    /// 窗口数据基类
    /// </summary>
    public class FrmBaseBean
    {
        /// <summary>
        /// 当前登录操作员的商户
        /// </summary>
        public int TenantId
        {
            get { return SysEnvironment.LoginData.OperatorData.TenantId; }
        }
    }
}
