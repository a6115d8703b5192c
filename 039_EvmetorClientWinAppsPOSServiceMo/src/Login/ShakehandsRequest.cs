/*
 * Handshake request that adds operator, client, host and product identity to the shared ApiRequest
 * fields.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.Login
{
    public class ShakehandsRequest : Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiRequest
    {
        public string OperatorCode { get; set; }

        public string Guid { get; set; }

        public string ProcedureName { get; set; }

        /// <summary>
        /// This BranchCode hides ApiRequest.BranchCode, so a value set through an ApiRequest
        /// reference lands in a different property.
        /// </summary>
        public string BranchCode { get; set; }

        public string Product { get; set; }

        public string Loginkind { get; set; }

        public string HostName { get; set; }

        public string OperatorId { get; set; }

        public string iPadUid { get; set; }
    }
}
