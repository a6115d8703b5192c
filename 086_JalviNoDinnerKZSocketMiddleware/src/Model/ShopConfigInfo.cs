/*
 * Holds branch settings as strings: a merchant code plus branch number, name, address and two
 * phones. Also holds OrderFinishResult, which OrderFinish and GetOrderFinishResult name as their
 * response model. Its issuccess and ret_message pair mirrors the one on ReturnOrderDetailInfo.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public class ClientHQConfigModel
    {
        public string ZalreNoMerchantCode { get; set; }  //获取收钱吧webapp 支付用的10位数字。
        public string branch_no { get; set; } //门店号
        public string branch_name { get; set; }    // 门店名称
        public string branch_address { get; set; }    // 门店地址
        public string tel { get; set; }    // 门店电话
        public string vch_handtel { get; set; }    // 门店座机电话
    }

    public class OrderFinishResult
    {
        public string issuccess { get; set; }
        public string ret_message { get; set; }
        public string branchno { get; set; }
        public string billno { get; set; }
        public string tableno { get; set; }
        public string payno { get; set; }
        public string onlinepayno { get; set; }
    }
}
