/*
 * Holds one dish-to-ticket pairing: a dish number, a ticket number and the ticket amount.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common
{
    public class UseTicketDishInfo
    {
        public string dishno { get; set; }
        public decimal ticketamt { get; set; }
        public string ticketno { get; set; }
    }
}
