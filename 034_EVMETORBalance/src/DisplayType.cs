namespace EVMETOR.Balance
{
    /// <summary>
    /// The explicit values are codes; CMD is 0x63 and not the next value after CHG, so renumbering
    /// would change what is sent.
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// 下发PLU
        /// </summary>
        PLU = 0x00,
        /// <summary>
        /// 支付应收
        /// </summary>
        PAY = 0x01,
        /// <summary>
        /// 找零
        /// </summary>
        CHG = 0x02,
        /// <summary>
        /// 可以和"地磅WinEHS"交互的指令，
        /// 如地磅点击【累计】【正常】【加长】等，此时进行WinEHS弹出窗口方式选择
        /// 此功能最常见于LED会员秤
        /// </summary>
        CMD = 0x63
    }
}
