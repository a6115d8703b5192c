namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 类型
    /// </summary>
    public enum TreeClearCheckExceptionType
    {
        /// <summary>
        /// 除掉父节点
        /// </summary>
        parent,
        /// <summary>
        /// 除掉本身
        /// </summary>
        node,
        /// <summary>
        /// 除掉所有节点
        /// </summary>
        none
    }

}
