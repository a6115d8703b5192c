/*
 * Image file formats for saving, with UNSPECIFIED as the final, no-format value.
 */
namespace Evmetor.Client.WinApps.POS.Common.BarcodeLib
{
    /// <summary>
    /// Save Types
    /// </summary>
    public enum SaveTypes
    {
        JPG,
        BMP,
        PNG,
        GIF,
        TIFF,
        UNSPECIFIED
    }
}
