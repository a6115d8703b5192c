/*
 * Names three column kinds with fixed values: number 0, text 1, date 2.
 */
namespace EVMETOR.Food.Middleware
{
    /// <summary>
    /// 列数据类型
    /// </summary>
    public enum ColumnDataType
    {
        number = 0,

        text = 1,

        date = 2
    }
}
