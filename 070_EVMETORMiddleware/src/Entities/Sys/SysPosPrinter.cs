/*
 * Holds one printer device's settings as properties of a serializable BaseEntity, which
 * SysPosPrinterMap binds to selrofen_sys_pos_printer with DevName as key.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Sys
{
    [Serializable]
    public class SysPosPrinter : BaseEntity
    {
        public virtual string DevName { get; set; }
        /// <summary>
        /// DevStd is a plain int, matching the map's required flag, while every numeric setting
        /// below it is nullable.
        /// </summary>
        public virtual int DevStd { get; set; }
        public virtual string PortType { get; set; }
        public virtual int? Baudrate { get; set; }
        public virtual string Parity { get; set; }
        public virtual int? Databit { get; set; }
        public virtual int? Stopbit { get; set; }
        public virtual int? FlagDtr { get; set; }
        public virtual int? FlagRts { get; set; }
        public virtual string PrinterHz { get; set; }
        public virtual int? PrinterType { get; set; }
        public virtual int? PrinterDelay { get; set; }
        public virtual string PrinterInit { get; set; }
        public virtual string PrinterBig { get; set; }
        public virtual string PrinterCut { get; set; }
        
    }
}
