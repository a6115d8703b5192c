namespace Microsoft.Common.Delegates
{
    /// <summary>
    /// 消息函数
    /// </summary>
    public delegate void MessageHandler(MessageData _message);
}
