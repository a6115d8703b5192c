/*
 * Six label placements: a top or bottom row, each with left, center or right alignment.
 */
namespace Evmetor.Client.WinApps.POS.Common.BarcodeLib
{
    /// <summary>
    /// Label Positions
    /// </summary>
    public enum LabelPositions
    {
        TOPLEFT,
        TOPCENTER,
        TOPRIGHT,
        BOTTOMLEFT,
        BOTTOMCENTER,
        BOTTOMRIGHT,
    }
}
