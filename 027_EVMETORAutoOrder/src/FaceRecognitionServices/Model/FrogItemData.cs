/*
 * Two plain data classes: a header with a flow number and two decimal amounts, and the line items
 * it lists, each with a price, quantity and money value.
 */
using System.Collections.Generic;

namespace EVMETOR.AutoOrder.FaceRecognitionServices.Model
{
    public class FrogItemData
    {
        public string flow_no { set; get; }
        public decimal real_amt { set; get; }
        public decimal sale_money { set; get; }
        /// <summary>
        /// Auto-property defaults to null until assigned, so callers must check before iterating.
        /// </summary>
        public List<FrogItemInfo> items { set; get; }

    }
    public class FrogItemInfo
    { 
        public int com_no { set; get; }
        public string item_no { set; get; }
        public string item_name { set; get; }
        public decimal sale_price { set; get; }
        public int sale_qty { set; get; }
        /// <summary>
        /// Stored on its own, not computed from sale_price times sale_qty.
        /// </summary>
        public decimal sale_money { set; get; } 

    }

}
