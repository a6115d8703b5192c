namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// 提示音的类型(SysTool.playSound 的编号):4 为外卖消息提醒音。
    /// </summary>
    public enum SoundType
    {
        推送外卖已确认提醒音 = 4
    }
}
