/*
 * Serializable record of one extra payment: mode code and name, cost amount and memo, listed by
 * ReturnPayOrder.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
   [Serializable]
   public class OtherPayMode
    {
        public string payModeNo { get; set; }
        public string payModeName { get; set; }
        public decimal payCostAmount { get; set; }
        public string payMemo { get; set; }
    }
}
