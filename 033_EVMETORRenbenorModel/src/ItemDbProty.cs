namespace EVMETOR.Renbenor.Model 
{
    /// <summary>
    /// 数据库连接字符串类型
    /// </summary>
    public enum ItemDbProty
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        connstr=1,
        /// <summary>
        /// 数据库类型
        /// </summary>
        dbpath=2


    }
}
