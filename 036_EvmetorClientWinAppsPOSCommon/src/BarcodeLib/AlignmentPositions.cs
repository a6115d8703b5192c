namespace Evmetor.Client.WinApps.POS.Common.BarcodeLib
{
    /// <summary>
    /// Image Alignment
    /// </summary>
    public enum AlignmentPositions
    {
        CENTER,
        LEFT,
        RIGHT
    }
}
