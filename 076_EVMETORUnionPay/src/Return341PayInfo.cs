/*
 * Flat result shape holding four string fields, each null until set.
 */
namespace EVMETOR.UnionPay
{
    public class Return341PayInfo
    {
        public string result_code { get; set; }
        public string result_msg { get; set; }
        public string trans_stat { get; set; }
        public string reserved_fy_order_no { get; set; }
    }
}
