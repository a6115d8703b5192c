/*
 * Holds one row of a scale-download view: scale number, name, IP, port and description as strings,
 * plus a nullable row number.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.BarScale
{
    using System.Runtime.CompilerServices;

    public class BarScaleDownloadViewData
    {
        private string scalesNo;
        private string scalesName;
        /// <summary>
        /// IP and port are strings, so they are kept exactly as typed, with no parsing or
        /// port-range check.
        /// </summary>
        private string scalesIp;
        private string scalesPort;
        private string scalesDescription;

        /// <summary>
        /// Nullable, so No returns null until set rather than 0, letting a row exist with no
        /// number.
        /// </summary>
        private int? no;

        public int? No
        {
            get { return this.no; }
            set { this.no = value; }
        }

        public string ScalesNo
        {
            get { return this.scalesNo; }
            set { this.scalesNo = value; }
        }

        public string ScalesName
        {
            get { return this.scalesName; }
            set { this.scalesName = value; }
        }

        public string ScalesIp
        {
            get { return this.scalesIp; }
            set { this.scalesIp = value; }
        }

        public string ScalesPort
        {
            get { return this.scalesPort; }
            set { this.scalesPort = value; }
        }

        public string ScalesDescription
        {
            get { return this.scalesDescription; }
            set { this.scalesDescription = value; }
        }
    }
}
