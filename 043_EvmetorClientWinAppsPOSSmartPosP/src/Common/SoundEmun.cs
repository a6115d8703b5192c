namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    /// <summary>
    /// 提示音: the sound numbers SysTool.playSound takes (1 is the beep that marks a finished print).
    /// </summary>
    public static class SoundEmun
    {
        public const int Print = 1;
    }
}
