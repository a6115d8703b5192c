/*
 * Declares SysPosDisplay, a plain entity whose properties describe a display device: its name,
 * port settings, line count and length, and command strings for setup, display and sound.
 */
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Sys {
    /// <summary>
    /// DevStd is the only non-nullable int, so it reads as 0 when unset. The other numbers are int?
    /// and stay null until given.
    /// </summary>
    public class SysPosDisplay : BaseEntity {
        #region Members
        public virtual string DevName { get; set; }
        public virtual int DevStd { get; set; }
        public virtual string PortType { get; set; }
        public virtual int? Baudrate { get; set; }
        public virtual string Parity { get; set; }
        public virtual int? Databit { get; set; }
        public virtual int? Stopbit { get; set; }
        public virtual int? FlagDtr { get; set; }
        public virtual int? FlagRts { get; set; }
        public virtual int? DispLines { get; set; }
        public virtual string DispLang { get; set; }
        public virtual int? DispLength { get; set; }
        public virtual string InitCmd { get; set; }
        /// <summary>
        /// The DispCmd properties are plain strings named by a two-digit suffix, and nothing here
        /// checks their content.
        /// </summary>
        public virtual string DispCmd10 { get; set; }
        public virtual string DispCmd11 { get; set; }
        public virtual string DispCmd12 { get; set; }
        public virtual string DispCmd20 { get; set; }
        public virtual string DispCmd21 { get; set; }
        public virtual string DispCmd22 { get; set; }
        public virtual int? DispLight { get; set; }
        public virtual string DispBlack { get; set; }
        public virtual string DispPrice { get; set; }
        public virtual string DispTotal { get; set; }
        public virtual string DispPaid { get; set; }
        public virtual string DispChge { get; set; }
        public virtual int? FuncSound { get; set; }
        public virtual string SoundCmd1 { get; set; }
        public virtual string SoundCmd2 { get; set; }
        public virtual string SoundCmd3 { get; set; }
        #endregion
    }

}
