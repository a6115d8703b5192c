/*
 * Barcode kinds Amt (0), Weight (1) and All (2), numbered in declaration order.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum BarCodeType
    {
        Amt,
        Weight,
        All
    }
}
