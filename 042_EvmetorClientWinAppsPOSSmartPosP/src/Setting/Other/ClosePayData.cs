/*
 * Holds two close-pay settings, an enable flag and a time value. Because the fields have no
 * initializers, both start at their type defaults, false and 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.Other
{
    public class ClosePayData
    {
        private bool isClosePayViewEnabled;
        private int closePayTime;

        public ClosePayData()
        { }

        public bool IsClosePayViewEnabled
        {
            get { return this.isClosePayViewEnabled; }
            set { this.isClosePayViewEnabled = value; }
        }
        public int ClosePayTime
        {
            get { return this.closePayTime; }
            set { this.closePayTime = value; }
        }
    }
}
