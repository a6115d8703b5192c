namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3
{
    /// <summary>
    /// A memo or remark row tied to one ordered dish line.
    /// </summary>
    public class selrofen_u_orderdish_memo
    {
        /// <summary>
        /// 对应cybr_u_orderdish_flow表的ch_billno（餐桌编号）将就艺用字符代替通用意义的tableno
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 餐桌编号
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 对应cybr_u_orderdish_flow表的int_flowid（自增ID）将就艺用数值代替通用意义的id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 对应cybr_c_print_memo表的int_pm_id
        /// </summary>
        public int int_pm_id { get; set; }
        /// <summary>
        /// 对应cybr_c_print_memo表对应类型：mainClss label ingredient
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// no为int_pm_id同时兼容不同类型的no
        /// </summary>
        public string no { get; set; }
        /// <summary>
        /// 对应cybr_c_print_memo表的vch_memo打印按要求显示
        /// </summary>
        public string print_memo { get; set; }
        /// <summary>
        /// num对应cybr_u_orderdish_memo表的num_num
        /// </summary>
        public decimal num { get; set; }
        /// <summary>
        /// 对应cybr_u_orderdish_memo表的num_price
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 对应cybr_u_orderdish_memo表的ch_qtyflag
        /// </summary>
        public string qtyflag { get; set; }
        /// <summary>
        /// 对应cybr_u_orderdish_memo表的ch_hand
        /// </summary>
        public string hand { get; set; }
        /// <summary>
        /// 对应cybr_u_orderdish_memo表的ch_weigh
        /// </summary>
        public string weigh { get; set; }
    }
}
