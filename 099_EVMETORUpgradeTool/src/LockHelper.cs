namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 许可服务访问。Stand-in for the licence server client: it never grants a licence, so
    /// GrantInfoSoftV2 always refuses and the upgrade takes its fallback host id.
    /// </summary>
    public class LockHelper
    {
        private readonly string _serverIp;

        public LockHelper(string serverIp)
        {
            _serverIp = serverIp;
        }

        /// <summary>
        /// 查询授权信息；0 表示成功
        /// </summary>
        public int GrantInfoSoftV2(string databaseName, int softId, ref string hostId, ref string userId, ref string error)
        {
            error = "许可服务不可用：" + _serverIp;
            return -1;
        }

        /// <summary>
        /// 解密（与 Global.DESDecrypt 相同）
        /// </summary>
        public static string DESDecrypt(string encryptedValue)
        {
            return Global.DESDecrypt(encryptedValue);
        }
    }
}
