namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 产品型号 of the host the helper runs for; Bootup.SetProduct maps it to the product string.
    /// WctPos is the restaurant till that hosts the helper through WCT3AppContext (079); it runs
    /// as the restaurant product 食通天8.
    /// </summary>
    public enum ProductCode
    {
        食通天8,
        星食客3,
        美食广场5,
        汇食客9,
        WctPos = 食通天8
    }
}
