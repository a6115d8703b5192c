using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 微餐厅待确认订单：下单的桌台、人数、电话与备注
    /// </summary>
    [Serializable]
    public class WctWaitConfirmOrderData
    {
        public long DeskId { get; set; }

        public string DeskName { get; set; }

        public int PersonNum { get; set; }

        public string PhoneNo { get; set; }

        public string Memo { get; set; }

        public string CreateTime { get; set; }
    }
}
