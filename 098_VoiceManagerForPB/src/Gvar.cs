namespace VoiceManagerForPB
{
    /// <summary>
    /// 语音播报设置（VoiceSetting.xml 中的 TtsSoundOpen、TtsSoundSpeed、TtsSoundType）
    /// </summary>
    public static class Gvar
    {
        /// <summary>是否启用语音播报</summary>
        public static bool TtsSoundOpen;
        /// <summary>语速（-5 至 5）</summary>
        public static int TtsSoundSpeed;
        /// <summary>语音，"序号:名称"</summary>
        public static string TtsSoundType = string.Empty;
    }

    /// <summary>
    /// 取值转换：转换失败时返回默认值
    /// </summary>
    public static class SIString
    {
        public static int TryInt(object value)
        {
            int result;
            return int.TryParse(value == null ? string.Empty : value.ToString().Trim(), out result) ? result : 0;
        }

        public static decimal TryDec(object value, decimal defaultValue)
        {
            decimal result;
            return decimal.TryParse(value == null ? string.Empty : value.ToString().Trim(), out result) ? result : defaultValue;
        }
    }
}
