namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// 是否标志，参数值按名称存为"Y"/"N"
    /// </summary>
    public enum Y_N
    {
        Y,
        N
    }
}
