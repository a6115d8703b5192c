using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Common.BarcodeLib
{
    /// <summary>
    /// Interface for a Barcode object
    /// </summary>
    interface IBarcode
    {
        /// <summary>
        /// The encoded barcode bitcode value
        /// </summary>
        string Encoded_Value { get; }
        /// <summary>
        /// The raw value that was encoded into a barcode
        /// </summary>
        string RawData { get; }
        /// <summary>
        /// Any errors that occurred during the barcode generation process
        /// </summary>
        List<string> Errors { get; }
    }
}
