using System;

namespace ReportDesigner.BarcodeLib.Symbologies
{
    /// <summary>
    /// Blank this class is used for testing purposes only.
    /// </summary>
    class Blank : BarcodeCommon, IBarcode
    {
        public Blank() : base() { }
        /// <summary>
        /// Reading this property always throws NotSupportedException.
        /// </summary>
        public string Encoded_Value { get { throw new NotSupportedException();}}
    }
}
