namespace EVMETOR.AutoOrder
{
    /// <summary>
    /// 主页面按钮点击枚举
    /// </summary>
    public enum ClickArgs
    {
        /// <summary> 在当前页同级关闭，如果没有上级Menu，那就是关闭此页</summary>
        Close = 0,
        /// <summary> 调转页面到桌台页,并且存储新选择的桌台 </summary>
        Table = 1,
        /// <summary> 调转页面到餐台列表 </summary>
        TakeOut = 2,
        /// <summary> 储值操作 </summary>
        Recharge = 3,
        /// <summary> 查看订单 </summary>
        Query = 4,
        /// <summary> 根据菜品ID删除菜品 </summary>
        DeleteDish = 5,
        /// <summary> 保存点菜数据 </summary>
        DataChanged = 6,
        /// <summary> 保存点菜数据并退出 </summary>
        DoMemo = 7,
        /// <summary> 菜品数量+1 </summary>
        NumAdd = 8,
        /// <summary> 菜品数量-1 </summary>
        NumDes = 9,
        /// <summary> 登录 </summary>
        Login = 10,
        /// <summary> 选择门店 </summary>
        ChooseHotel = 11,
    }
    /// <summary>
    /// obj is optional and defaults to null, so handlers must cope with a missing argument for any
    /// action.
    /// </summary>
    public delegate void ClickDelegate(ClickArgs args, object obj = null);
    /// <summary>
    /// 主页面展示信息,控制按钮展示
    /// </summary>
    public enum MainType
    {
        /// <summary>
        /// All is 0, so a MainType that is never assigned falls back to All.
        /// </summary>
        All = 0,
        /// <summary>只有点菜</summary>
        OnlyDish = 1,
        /// <summary>只有会员操作</summary>
        OnlyMember = 2,
        /// <summary>桌号、会员操作</summary>
        OnlyTableAndMember = 3,
        /// <summary>外卖、会员操作</summary>
        OnlyTakeOutAndMember = 4,
        /// <summary>只有桌号</summary>
        OnlyTable = 5,
        /// <summary>只有外卖</summary>
        OnlyTakeOut = 6

    }
}

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// NO_TRADE is 0, so an unassigned status reads as no trade. Keep the explicit values fixed,
    /// because code comparing them as integers relies on them.
    /// </summary>
    public enum TradeStatusEnum
    {
        /// <summary> 未交易</summary>
        NO_TRADE = 0,
        /// <summary> 交易准备中 </summary>
        PREPARE = 1,
        /// <summary> 交易关闭 </summary>
        TRADE_CLOSED = 2,
        /// <summary> 等待买家付款 </summary>
        WAIT_BUYER_PAY = 3,
        /// <summary> 交易状态是否正在支付 </summary>
        PAYING = 4,
        /// <summary> 交易成功 </summary>
        TRADE_SUCCESS = 5,

    }
}
