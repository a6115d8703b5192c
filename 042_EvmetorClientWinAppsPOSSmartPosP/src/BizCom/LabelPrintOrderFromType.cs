/*
 * Byte-sized bit flags for the order sources of label printing; AllType, 0x1f, is 1|2|4|8|16,
 * which sets every source at once.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum LabelPrintOrderFromType : byte
    {
        AllType = 0x1f,
        Table = 1,
        Fast = 2,
        Package = 4,
        Wct = 8,
        OtherPlatform = 0x10,
        TableOrder = Table,
        FastOrder = Fast,
        PackageOrder = Package,
        WCTOrder = Wct,
        OtherPlatformOrder = OtherPlatform
    }
}
