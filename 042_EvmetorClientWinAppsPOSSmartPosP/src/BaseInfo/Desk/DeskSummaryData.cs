using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 桌台状态汇总：桌台与其上的订单
    /// </summary>
    [Serializable]
    public class DeskSummaryData
    {
        public long DeskId { get; set; }

        public string DeskName { get; set; }

        public DeskState UseState { get; set; }

        public string IsMaster { get; set; }

        public string OrderId { get; set; }

        public string OrderNo { get; set; }

        public int OrderState { get; set; }
    }
}
