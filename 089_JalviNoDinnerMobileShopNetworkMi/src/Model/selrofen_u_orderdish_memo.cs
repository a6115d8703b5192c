/*
 * Holds one dish memo row tied to a bill and table. ConvertOfflineOrderModel carries a list of
 * these beside its dish rows, and no property has logic or defaults.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public class selrofen_u_orderdish_memo
    {
        public String billno { get; set; }
        public String tableno { get; set; }
        public int id { get; set; }
        public int int_pm_id { get; set; }
        public String type { get; set; }
        public String no { get; set; }
        public String print_memo { get; set; }
        public decimal num { get; set; }
        public decimal price { get; set; }
        public String qtyflag { get; set; }
        public String hand { get; set; }
        public String weigh { get; set; }
    }
}
