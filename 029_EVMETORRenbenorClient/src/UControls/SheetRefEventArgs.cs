/*
 * Event data carrying one sheet number string, set by the constructor and readable or replaceable
 * afterwards through SheetNo.
 */
using System;

namespace EVMETOR.Renbenor.Client.UControls
{
    public class SheetRefEventArgs : EventArgs
    {
        private string _SheetNo;
        public string SheetNo
        {
            get
            {
                return _SheetNo;
            }
            set
            {
                _SheetNo = value;
            }
        }

        public SheetRefEventArgs(string SheetNo)
        {
            _SheetNo = SheetNo;
        }
    }
}
