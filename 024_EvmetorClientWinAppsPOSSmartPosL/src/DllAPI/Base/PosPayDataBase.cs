/*
 * Base record for a card payment result, inherited by the payment data classes: reference, card,
 * merchant and terminal numbers, a decimal amount and a trading date, all plain properties.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DllAPI.Base
{
    using System;
    using System.Runtime.CompilerServices;

    public class PosPayDataBase
    {
        private DateTime tradingDate;
        private string referencenum = "";
        private string cardnum = "";
        private decimal paymoney = 0.00m;
        private string merchantnum = "";
        private string terminalnum = "";

        public string ReferenceNum { get; set; }
        public string CardNum { get; set; }
        public decimal PayMoney { get; set; }
        public DateTime TradingDate { get; set; }
        public string MerchantNum { get; set; }
        public string TerminalNum { get; set; }
    }
}
