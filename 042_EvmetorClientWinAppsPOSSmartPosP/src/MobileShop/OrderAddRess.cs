/*
 * Serializable delivery address record for an order, with contact name and phone, address text,
 * default and type markers and delivery details, all plain properties.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    [Serializable]
    public class OrderAddRess
    {
        public int Id { get; set; }
        public int IsDefault { set; get; }
        public int Type { get; set; }
        public string Name { set; get; }
        public string Mobile { get; set; }
        public string AddRess { get; set; }
        public string JalviNoId { get; set; }

        public string deliveryTime { get; set; }
        public string addressNumbers { get; set; }
        public string addressLocation { get; set; }
    }

}
