namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    /// <summary>
    /// Values are out of declaration order, UnClean 2, PrePay 4; 3 is unused. None is -99 so the
    /// default 0 means Free.
    /// </summary>
    public enum DeskState {
        /// <summary>
        /// 初始状态
        /// </summary>
        None=-99,
        /// <summary>
        /// 空闲
        /// </summary>
        Free = 0,
        /// <summary>
        /// 客人就餐中
        /// </summary>
        Using,
        /// <summary>
        /// 客人点单后没有吃完就走了
        /// </summary>
        PrePay=4,
        /// <summary>
        /// 订单已付款但未清台
        /// </summary>
        UnClean = 2,
        Disabled = 5,
    }
}
