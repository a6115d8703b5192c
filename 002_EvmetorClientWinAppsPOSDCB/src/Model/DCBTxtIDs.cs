/*
 * Pairs a new long ID with its source ID under a type string.
 */
namespace Evmetor.Client.WinApps.POS.DCB.Model
{
    using System.Runtime.CompilerServices;

    public class DCBTxtIDs
    {
        public string TxtType { get; set; }

        public long NewID { get; set; }

        public long SourceID { get; set; }
    }
}
