namespace EVMETOR.Renbenor.Model 
{
     /// <summary>
     /// TableType
     /// </summary>
    public enum TableType
    {
        /// <summary>
        /// saleflow starts at 1 and the rest count on from it, so posAcount is 5 and 0 is unnamed.
        /// </summary>
        saleflow = 1,
        payflow,
        acclist,
        operatorLog,
        posAcount
    }

}
