namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// 差评推送(PushDataType.BadComment):the till keeps no comments; handled as PushQueueProxy does
    /// (each push is logged and hands the till's UI a refresh).
    /// </summary>
    public class PushCommentProxy : PushQueueProxy
    {
    }
}
