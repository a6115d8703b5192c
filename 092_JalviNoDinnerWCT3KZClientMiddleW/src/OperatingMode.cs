namespace JalviNo.Dinner.WCT3.KZClientMiddleWare
{
    /// <summary>
    /// 助手运行模式. The value is the account's product type: an account whose ProductType is "0",
    /// "1" or "2" runs as 国内餐饮, 中式快餐 or 火锅. Localized is the till's local mode
    /// ("0:本地化模式", WCT3AppContext) and takes the value 0 of that list.
    /// </summary>
    public enum OperatingMode
    {
        国内餐饮 = 0,
        中式快餐 = 1,
        火锅 = 2,
        Dinner = 3,
        Plaza = 4,
        Localized = 0
    }
}
