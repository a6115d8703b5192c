namespace JalviNo.Dinner.WCT3.KZClientMiddleWare
{
    /// <summary>
    /// Explicit values start at 1, so a default of 0 matches no member.
    /// </summary>
    public enum ClientDBType
    {
        SQLServer = 1,
        SQLLite = 2,
        JsonFile = 3
    }
}
