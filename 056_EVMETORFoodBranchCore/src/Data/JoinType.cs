/*
 * Kinds of table join, numbered from 0 in the order declared.
 */
namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// 连接类型
    /// </summary>
    public enum JoinType
    {
        Left,
        Right,
        Inner,
        LeftOuter,
        RightOuter
    }
}
