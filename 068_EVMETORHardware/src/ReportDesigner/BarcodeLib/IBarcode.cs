/*
 * Exposes an encoded value, the raw data and a list of error strings, plus enums for save format,
 * alignment and label position.
 */
using System.Collections.Generic;
namespace ReportDesigner.BarcodeLib
{
    public interface IBarcode
    {
        string Encoded_Value { get; }

        string RawData { get; }

        List<string> Errors { get; }
    }

    public enum SaveTypes
    {
        JPG,
        BMP,
        PNG,
        GIF,
        TIFF,
        /// <summary>
        /// UNSPECIFIED comes last, so default(SaveTypes) is JPG.
        /// </summary>
        UNSPECIFIED,
    }

    public enum AlignmentPositions
    {
        CENTER,
        LEFT,
        RIGHT
    }

    public enum LabelPositions
    {
        TOPLEFT,
        TOPCENTER,
        TOPRIGHT,
        BOTTOMLEFT,
        BOTTOMCENTER,
        BOTTOMRIGHT
    }
}
