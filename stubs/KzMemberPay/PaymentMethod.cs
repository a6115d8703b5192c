// Stand-in for KzMemberPay, the KZ member payment middleware (its own window and the KZ member
// payment service) that the KZ helper's PaymentMethod (093) wraps. The payment service cannot be
// had here: the calls keep what they are given and answer failed ("客至会员支付不可用"), in the
// out-string form for the PB callers and in the result models for the .NET callers.
namespace KzMemberPay.Model
{
    public class PayLogin
    {
        public string fShopCode { get; set; }
        public string fOptFlag { get; set; }
    }

    public class PayLoginRet
    {
        public string resultCode { get; set; }
        public string resultMsg { get; set; }
    }

    public class PrintdeskSend
    {
        public string fShopCode { get; set; }
        public string cusCode { get; set; }
        public string cusType { get; set; }
        public string deskName { get; set; }
        public string fOptFlag { get; set; }
    }

    public class PrintdeskResult
    {
        public string resultCode { get; set; }
        public string resultMsg { get; set; }
    }

    /// <summary>
    /// 结帐订单
    /// </summary>
    public class Order
    {
        public string fOperName { get; set; }
        public string fOperCode { get; set; }
        public string fCusCode { get; set; }
        public string fCusName { get; set; }
        public string fCusPhone { get; set; }
        public long fFee { get; set; }
        public long fFeeAll { get; set; }
        public string fOrderNum { get; set; }
        public string fThirdOrderNum { get; set; }
        public string fShopCode { get; set; }
        public string fDeskNo { get; set; }
        public string fOptFlag { get; set; }
        public string fTaskNum { get; set; }
        public string fBusinessModel { get; set; }
        public string fOrderType { get; set; }
        public string fOperId { get; set; }
    }

    public class PayResultInfo
    {
        public string resultCode { get; set; }
        public string resultMsg { get; set; }
    }
}

namespace KzMemberPay.Init
{
    /// <summary>
    /// 客至配置初始化: there is no middleware configuration to set up here.
    /// </summary>
    public class InitConfig
    {
        public void Init()
        {
        }
    }
}

namespace KzMemberPay.Command
{
    using KzMemberPay.Model;

    public class PaymentMethod
    {
        private const string Unavailable = "客至会员支付不可用";

        private Order order;

        public void PayLogin(string fShopCode, string fOptFlag, out string ret)
        {
            ret = Unavailable;
        }

        public PayLoginRet PayLogin(PayLogin model)
        {
            return new PayLoginRet { resultCode = "0", resultMsg = Unavailable };
        }

        public void PrintDeskNo(string fShopCode, string cusCode, string cusType, string deskName, string fOptFlag, out string ret)
        {
            ret = Unavailable;
        }

        public PrintdeskResult PrintDeskNo(PrintdeskSend model)
        {
            return new PrintdeskResult { resultCode = "0", resultMsg = Unavailable };
        }

        public void initKZConfig(string printName, string fOptFlag)
        {
        }

        public void ChangeConfig(string fOperName, string fOperCode, string shopUniqueId, string fOptFlag1, string fOptFlag2)
        {
        }

        public void CreatePaymentMethod()
        {
            order = null;
        }

        /// <summary>
        /// Keeps the order that the next StartPay pays.
        /// </summary>
        public void AddOrder(string fOperName, string fOperCode, string fCusCode, string fCusName, string fCusPhone, long fFee, long fFeeAll, string fOrderNum, string fThirdOrderNum, string fShopCode, string fDeskNo, string fOptFlag, string fTaskNum, string fBusinessModel)
        {
            order = new Order
            {
                fOperName = fOperName, fOperCode = fOperCode, fCusCode = fCusCode, fCusName = fCusName, fCusPhone = fCusPhone,
                fFee = fFee, fFeeAll = fFeeAll, fOrderNum = fOrderNum, fThirdOrderNum = fThirdOrderNum, fShopCode = fShopCode,
                fDeskNo = fDeskNo, fOptFlag = fOptFlag, fTaskNum = fTaskNum, fBusinessModel = fBusinessModel
            };
        }

        public void StartPay(out string ret)
        {
            ret = order == null ? "未添加订单" : Unavailable;
        }

        public PayResultInfo StartPay(Order model)
        {
            return new PayResultInfo { resultCode = "0", resultMsg = Unavailable };
        }

        public void CancelCuopon(string fOperName, string fOperCode, string fCusCode, string fCusName, string fCusPhone, string fShopCode, string fOptFlag, out string ret)
        {
            ret = Unavailable;
        }

        public PayResultInfo CancelCuopon(Order model)
        {
            return new PayResultInfo { resultCode = "0", resultMsg = Unavailable };
        }
    }
}
