namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes
{
    /// <summary>
    /// 参数特性
    /// </summary>
    public class ParamAttribute
    {
    }
}
