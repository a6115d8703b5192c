namespace WebService.Common
{
    /// <summary>
    /// The local web service's log: each line goes to the POS log (SmartLog) as a local operation.
    /// </summary>
    public static class GLog
    {
        public static void WriteLocalOperLog(string message)
        {
            Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(message, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.LocalOper);
        }
    }
}
