namespace JalviNo.SocketClient
{
    /// <summary>
    /// 客户端程序调用记录日志逻辑
    /// </summary>
    /// <param name="json">请求json字符串</param>
    public delegate void SocketLoggerHandler(string json);
}
