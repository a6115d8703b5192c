/*
 * Holds a base ID, a DcbNo string, an operator's code, ID and name, and a login time, with no
 * logic of its own.
 */
namespace Evmetor.Client.WinApps.POS.DCB.Model
{
    using System;
    using System.Runtime.CompilerServices;

    public class DcbData
    {
        public long BaseID { get; set; }

        public string DcbNo { get; set; }

        public string OperCode { get; set; }

        public long OperId { get; set; }

        public string OperName { get; set; }

        public DateTime LoginDate { get; set; }
    }
}
