namespace Microsoft.Common.Delegates
{
    /// <summary>
    /// 实体比较函数
    /// </summary>
    public delegate bool EntityCompareDelegate<T>(T _src, T _init, string _exFields) where T : class;
}
