/*
 * One delivery address for an order, with its contact, delivery time and location; Type picks the
 * delivery kind listed in its inline note.
 */
using System;

namespace WebService.Model.MobileShop
{
    /// <summary>
    ///  订单地址实体
    /// </summary>
    public class OrderAddRess
    {
        public OrderAddRess()
        {

        }

        public int Id { get; set; }

        /// <summary>
        /// An int rather than a bool; the class does not limit it to 0 or 1.
        /// </summary>
        public int IsDefault { get; set; }

        public int Type { get; set; }//1快递 2 团长 3 外卖

        public string Name { get; set; }

        public string Mobile { get; set; }

        public string AddRess { get; set; }

        public string JalviNoId { get; set; }
        public string deliveryTime { get; set; }
        public string addressNumbers { get; set; }
        public string addressLocation { get; set; }
    }
}
