namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// SIConvert 值转换（单据窗体读数据行的字段用）
    /// </summary>
    public static class SIConvert
    {
        /// <summary>
        /// 转为字符串，空值为空串
        /// </summary>
        public static string ToString(object obj)
        {
            return SIString.TryStr(obj);
        }
    }
}
