namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// The WeChat shop's answer to the till's paid-order query (OperBll): its Data carries the
    /// order's trade_state ("0" = paid).
    /// </summary>
    public class ReturnData
    {
        public ReturnTradeData Data { get; set; }
    }

    /// <summary>
    /// The order state inside ReturnData.
    /// </summary>
    public class ReturnTradeData
    {
        public string trade_state { get; set; }
    }
}
