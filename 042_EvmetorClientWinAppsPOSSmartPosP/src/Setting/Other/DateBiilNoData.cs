/*
 * Holds an on/off flag that starts false and a numeric range whose bounds default to 1 and 5.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.Other
{
    public class DateBiilNoData
    {
        private bool isOpen;
        private int minnum = 1;
        private int maxnum = 5;

        public DateBiilNoData() { }

        public bool IsOpen
        {
            set { this.isOpen = value; }
            get { return this.isOpen; }
        }
       
        /// <summary>
        /// The setters store values as given, so nothing here keeps MinNum at or below MaxNum.
        /// </summary>
        public int MinNum
        {
            set { this.minnum = value; }
            get { return this.minnum; }
        }

        public int MaxNum
        {
            set { this.maxnum = value; }
            get { return this.maxnum; }
        }
    }
}
