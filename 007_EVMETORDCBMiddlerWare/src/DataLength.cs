namespace EVMETOR.DCBMiddlerWare
{
    /// <summary>
    /// Row lengths for order, dish and table data; nothing in these files reads them, so changing
    /// them has no effect here.
    /// </summary>
    public static class DataLength
    {
        /// <summary>
        /// 订单数据长度
        /// </summary>
        public static int DishOrderLength = 40;
        /// <summary>
        /// 菜牌数据长度
        /// </summary>
        public static int DishDetailLength = 53;
        /// <summary>
        /// 桌台数据长度
        /// </summary>
        public static int TableLength = 26;


    }
}
