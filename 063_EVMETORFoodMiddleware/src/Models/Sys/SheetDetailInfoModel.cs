/*
 * Serializable record with label, column code, head name and parent title strings, an Operid, a
 * ColSpan and a ParentFiled, plus three groups of flag string, Is bool and Enable bool for print,
 * display and frozen. IsPrint, IsDisplay and IsFrozen are auto-properties that start false, while
 * EnablePrint, EnableDisplay and EnableFrozen read and write public fields that start true.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class SheetDetailInfoModel : BaseViewModel {
        public virtual string MainName { get; set; }
        public virtual string Titlelabel { get; set; }
        public virtual string Columncode { get; set; }
        public virtual string Headname { get; set; }
        public virtual string ParentTitle { get; set; }
        public virtual string Operid { get; set; }
        public virtual string Printflag { get; set; }
        public virtual Boolean IsPrint { get; set; }
        public virtual Int32 ColSpan { get; set; }
        public virtual string ParentFiled { get; set; }
        /// <summary>
        /// Public and writable directly; setting this field or EnablePrint has the same effect,
        /// because the property only reads and writes it. The same holds for _EnableDisplay and
        /// _EnableFrozen.
        /// </summary>
        public bool _EnablePrint = true;
        public virtual Boolean EnablePrint
        {
            set { this._EnablePrint = value; }
            get
            {
                return _EnablePrint;
            }
        }
        public virtual string Displayflag { get; set; }
        public virtual Boolean IsDisplay { get; set; }
        public bool _EnableDisplay = true;
        public virtual Boolean EnableDisplay
        {
            set { this._EnableDisplay = value; }
            get
            {
                return _EnableDisplay;
            }
        }
        public string FrozenFlag { get; set; }
        public Boolean IsFrozen { get; set; }
        public bool _EnableFrozen = true;
        public virtual Boolean EnableFrozen
        {
            set { this._EnableFrozen = value; }
            get
            {
                return _EnableFrozen;
            }
        }
    }
}
