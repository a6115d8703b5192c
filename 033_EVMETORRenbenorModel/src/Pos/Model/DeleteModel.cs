namespace EVMETOR.Renbenor.Model.Pos.Model
{
    public enum DeleteModel
    {
        /// <summary>
        /// All is 0 and the default. Saleflow and Payflow follow implicitly as 1 and 2.
        /// </summary>
        All = 0,
        Saleflow,
        Payflow
    }
}
