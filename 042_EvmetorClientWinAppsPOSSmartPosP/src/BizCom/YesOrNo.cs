namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// 是否标志的文本值：商品的标签打印等字符串字段按 Y_N 的名称存 "Y"
    /// </summary>
    public static class YesOrNo
    {
        public const string Yes = "Y";
    }
}
