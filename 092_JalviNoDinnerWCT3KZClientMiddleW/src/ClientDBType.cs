namespace JalviNo.Dinner.WCT3.KZClientMiddleWare
{
    /// <summary>
    /// Explicit values start at 1, so a default of 0 matches no member.
    /// </summary>
    public enum ClientDBType
    {
        SQLServer = 1,
        SQLLite = 2,
        JsonFile = 3,
        /// <summary>
        /// SQL Server database of the restaurant POS (the full helper, 090)
        /// </summary>
        MSSQL = 4,
        /// <summary>
        /// database of the KZ host (085)
        /// </summary>
        KZDB = 5,
        /// <summary>
        /// database of the restaurant 8 product, set up by ClientHelper.InitForRest8
        /// </summary>
        Rest8 = 6
    }
}
