namespace EVMETOR.ExControls
{
    /// <summary>
    /// 列的全局格式化类型(金额、单价、数量、比率按系统设置的小数位显示)
    /// </summary>
    public enum GlobalFormatType
    {
        None = 0,
        Money,
        Price,
        Quantity,
        Rate,
    }
}
