/*
 * Plain row tying a print memo, its quantity, price and flags to a bill and table; auto-properties
 * only, with no logic.
 */
namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 菜品
    /// </summary>
    public  class selrofen_u_orderdish_memo
    {
        public string billno { get; set; }
        public string tableno { get; set; }
        public int id { get; set; }
        public int int_pm_id { get; set; }
        public string type { get; set; }
        public string no { get; set; }
        public string print_memo { get; set; }
        /// <summary>
        /// num and price are decimals, while qtyflag, hand and weigh are strings whose allowed
        /// values this class does not fix.
        /// </summary>
        public decimal num { get; set; }
        public decimal price { get; set; }
        public string qtyflag { get; set; }
        public string hand { get; set; }
        public string weigh { get; set; }
    }
}
