/*
 * Item kinds stored as a byte, with explicit values 0 through 3.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 品项类型
    /// </summary>
    public enum ItemItemType : byte
    {
        General = 0,
        Package = 1,
        Premium = 2,
        DiscountItem = 3
    }
}
