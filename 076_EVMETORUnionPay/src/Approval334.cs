/*
 * Request and result shapes made only of strings. bank334PayParam_sign repeats all ten fields of
 * bank334PayParam and adds sign. bank334RetInfo has exactly the seven property names of
 * bank328RetInfo, yet it is a separate type.
 */
namespace EVMETOR.UnionPay
{
    public class bank334PayParam
    {
        public string trCode { get; set; }
        public string mchnt_cd { get; set; }
        public string device_info { get; set; }
        public string dev_trade_no { get; set; }
        public string total_amount { get; set; }
        public string auth_code { get; set; }
        public string subject { get; set; }
        public string spbill_create_ip { get; set; }
        public string terminalSn { get; set; }
        public string cell_pos { get; set; }
    }

    /// <summary>
    /// The signed and unsigned request classes are unrelated types. Going from one to the other
    /// means copying each of the ten fields and then setting sign, and a field added to one class
    /// does not appear in the other.
    /// </summary>
    public class bank334PayParam_sign
    {
        public string trCode { get; set; }
        public string mchnt_cd { get; set; }
        public string device_info { get; set; }
        public string dev_trade_no { get; set; }
        public string total_amount { get; set; }
        public string auth_code { get; set; }
        public string subject { get; set; }
        public string spbill_create_ip { get; set; }
        public string terminalSn { get; set; }
        public string cell_pos { get; set; }
        public string sign { get; set; }
    }

    public class bank334RetInfo
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string key_sign { get; set; }
        public string result_code { get; set; }
        public string pay_type { get; set; }
        public string out_trade_no { get; set; }
        public string out_refund_no { get; set; }
    }
}
