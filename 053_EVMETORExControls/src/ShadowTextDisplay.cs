namespace EVMETOR.ExControls
{
    public enum ShadowTextDisplay
    {
        /// <summary>
        /// 正常的字符
        /// </summary>
        Normal,
        /// <summary>
        /// 部份密码显示：前面两位字符显示，后面字符隐藏
        /// </summary>
        PartialPasswordA,
        /// <summary>
        /// 部份密码显示：后面两位字符显示，前面字符隐藏
        /// </summary>
        PartialPasswordB,
        /// <summary>
        /// 部份密码显示：中间字符显示，前后面字符隐藏
        /// </summary>
        PartialPasswordC,
        /// <summary>
        /// 手机号码部份掩码:显示前3位与后两位
        /// </summary>
        PartialPhonePassword
    }
}
