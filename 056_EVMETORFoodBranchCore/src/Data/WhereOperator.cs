/*
 * Comparison operators for a where condition, numbered from 0 in declared order.
 */
namespace EVMETOR.Food.Branch.Core.Data
{
    public enum WhereOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterEqual,
        LessThan,
        LessEqual,
        Like,
        In,
        NotIn
    }
}
