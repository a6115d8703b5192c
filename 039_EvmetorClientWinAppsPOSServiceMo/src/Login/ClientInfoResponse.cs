/*
 * Client-info reply carrying the client code, bill date, time, highest bill number, offline time
 * limit and union pay status.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.Login
{
    public class ClientInfoResponse : Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiResponse
    {

        public ClientInfoResponse()
        {
            // Defaults to "Y", so the value stays "Y" whenever a deserialized reply omits this
            // field.
            HasMemberSavingGrant = "Y";
        }

        public string ClientCode { get; set; }

        public string BillDate { get; set; }

        public string Time { get; set; }

        public int BillMaxNo { get; set; }

        public string OffTimeLimit { get; set; }

        public string HasMemberSavingGrant { get; set; }

        public int UnionPayStatus { get; set; }
    }
}
