/*
 * Sync record linking an order to a desk: tenant, branch, order id and number, desk id, master and
 * alone-order flags, and times, with the flags and times held as strings.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync
{
    using System.Runtime.CompilerServices;

    public class SynTableData
    {
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public string OrderId { get; set; }
        public string OrderNo { get; set; }
        public long DeskId { get; set; }
        public string IsMaster { get; set; }
        public string IsAloneOrder { get; set; }
        public string CreateTime { get; set; }
        public string UpdateTime { get; set; }
        /// <summary>
        /// UseState starts at -1 instead of 0, so an unset state can be told apart from a state of
        /// 0.
        /// </summary>
        private int _useState = -1;
        public int UseState { get { return _useState; } set { _useState = value; } }
    }
}
