namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// key value模式
    /// </summary>
    public class KeyValue
    {
        /// <summary>
        /// key
        /// </summary>
        public object Key { get; set; }

        /// <summary>
        /// K值对应的V值
        /// </summary>
        public object Value { get; set; }
    }
}
