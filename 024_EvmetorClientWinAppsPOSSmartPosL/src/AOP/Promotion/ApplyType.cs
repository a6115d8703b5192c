/*
 * Tells whether a promotion rule targets a single item or a whole category.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion
{
    public enum ApplyType
    {
        Item,
        Category,
    }
}
