/*
 * Bundles a client IP and port, a numeric operation type, and optional bill and table payloads for
 * one sync command.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync
{
    using System.Runtime.CompilerServices;

    public class SynCommandData
    {
        public string ClientIP { get; set; }
        public int ClientPort { get; set; }

        public int OperType { get; set; }
        public SynBillData BillData { get; set; }
        public SynTableData TableData { get; set; }
    }
}
