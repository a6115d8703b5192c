using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Temporary
{
    /// <summary>
    /// Filter for temporary bills by desk, branch, order number or bill number, and state.
    /// </summary>
    [System.Serializable]
    public class TemporaryBillQuery : BaseQuery
    {
        public long DeskId { get; set; }
        /// <summary>
        /// 机构Id
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 需要查询的订单号
        /// </summary>
        public string OrderNos { get; set; }
        /// <summary>
        /// 临时结账单单号
        /// </summary>
        public string BillOrderNo { get; set; }
        /// <summary>
        /// 需要查询的临时结账单单号
        /// </summary>
        public string BillOrderNos { get; set; }
        /// <summary>
        /// 数据状态
        /// </summary>
        public int State { get; set; }
    }
}
