namespace EVMETOR.Services.Reports
{
    /// <summary>
    /// The item grouping of the consumption report (ReportQueryParameterModel.IType in
    /// ManagerQueryConsumption): by dish, by dish and spec, by dish type, by series, by operator
    /// or by spec alone. No caller in the tree sets other numbers for it.
    /// </summary>
    public enum QueryType
    {
        DishNo = 1,
        PluNo = 2,
        TypeNo = 3,
        Series = 4,
        Operator = 5,
        SpecType = 6
    }
}
