namespace Evmetor.Client.WinApps.POS.ServiceMode.Common
{
    /// <summary>
    /// 接口返回的错误代码（ApiResponse.Code）
    /// </summary>
    public enum ResponseCode
    {
        /// <summary>
        /// 出错
        /// </summary>
        Erro = 1
    }
}
