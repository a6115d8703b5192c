namespace Microsoft.Common.Delegates
{
    /// <summary>
    /// 错误处理函数
    /// </summary>
    public delegate void ErrorHandler(ErrorData _error);
}
