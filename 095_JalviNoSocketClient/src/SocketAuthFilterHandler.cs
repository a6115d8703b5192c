namespace JalviNo.SocketClient
{
    /// <summary>
    /// 授权事件过滤处理
    /// <para>1.抛错终止用户执行（抛出的错误会执行到远端的错误回调）</para>
    /// <para>2.不返回状态终止用户操作（不弹出任何错误信息）</para>
    /// </summary>
    public delegate object SocketAuthFilterHandler(string actionName, string uuid, string appversion);
}
