namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 客户端类型
    /// </summary>
    public enum ClientType : byte
    {
        /// <summary>
        /// The values are explicit and go from 0 to 9. Keep them fixed, because they are exchanged
        /// as numbers.
        /// </summary>
        None = 0,
        /// <summary>
        /// PC
        /// </summary>
        PC = 1,

        /// <summary>
        /// Android
        /// </summary>
        Android = 2,

        /// <summary>
        /// iOS
        /// </summary>
        iOS = 3,

        /// <summary>
        /// Win8
        /// </summary>
        Win8 = 4,

        /// <summary>
        /// AssistantAndroid
        /// </summary>
        AssistantAndroid = 5,

        /// <summary>
        /// AssistantiOS
        /// </summary>
        AssistantiOS = 6,
        /// <summary>
        /// 移动端点餐
        /// </summary>
        MobileOrder = 7,
        /// <summary>
        /// 单机PC
        /// </summary>
        OFFPC = 8,
        /// <summary>
        /// 单机安卓
        /// </summary>
        OFFAndroid = 9
    }
}
