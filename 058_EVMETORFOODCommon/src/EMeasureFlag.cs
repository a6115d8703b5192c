namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// An item's measure flag (t_bd_item_info.measure_flag, carried on each sale line): 1 sold by
    /// weight.
    /// </summary>
    public enum EMeasureFlag
    {
        WeightSale = 1
    }
}
