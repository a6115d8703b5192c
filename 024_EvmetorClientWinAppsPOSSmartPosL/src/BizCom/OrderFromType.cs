namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom
{
    /// <summary>
    /// Value 2 is not defined; Empty 99 marks no source, separate from None 0.
    /// </summary>
    public enum OrderFromType
    {
        None = 0,
        Scan = 1,
        MeiTuan = 3,
        /// <summary>
        /// 饿了么
        /// </summary>
        ELM = 4,
        /// <summary>
        /// 餐厅点单
        /// </summary>
        Desk = 5,
        /// <summary>
        /// 快餐
        /// </summary>
        Fast = 6,
        Empty=99
    }
}
