namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay
{
    /// <summary>
    /// 查询结果
    /// </summary>
    public enum PosQueryResult
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 失败
        /// </summary>
        Fail,
        /// <summary>
        /// 记录不存在
        /// </summary>
        NotExists,
        /// <summary>
        /// 未录入查询信息
        /// </summary>
        NotInput
    }
}
