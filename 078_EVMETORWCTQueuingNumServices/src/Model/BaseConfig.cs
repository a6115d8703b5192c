namespace EVMETOR.WCTQueuingNumServices.Model
{
    /// <summary>
    /// 基础设置 (read from SettingConfig.bin with the double-screen settings)
    /// </summary>
    public class BaseConfig
    {
        /// <summary>
        /// 打印单位 (unit printed after the number of persons on a queue ticket; empty prints the default)
        /// </summary>
        public string PrintDanWei { get; set; }
    }
}
