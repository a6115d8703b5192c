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
        CMD = 0x63,
        // 各型号客显使用的显示状态
        TRAN = 0x64,
        CalcAmount = 0x65,
        CalcChangeAmt = 0x66,
        Display0 = 0x67,
        ShowOnePrd = 0x68,
        Normal = 0x69,
        Total = 0x6A,
        F_PageUp = 0x6B,
        F_PageDown = 0x6C,
        商品单价和数量 = 0x6D,
        合计和付款情况 = 0x6E,
        付款和找零情况 = 0x6F
    }
}
