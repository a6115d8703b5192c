// Stand-in for KzMemberPay, the KZ member payment middleware (its own window and the KZ member
// payment service) that the KZ helper's PaymentMethod (093) wraps. The payment service cannot be
// had here: the calls keep what they are given and answer failed ("客至会员支付不可用"), in the
// out-string form for the PB callers and in the result models for the .NET callers (retCode "1",
// not "0" = success, for the fresh-food till's member login, pay, settle/cancel and returns).
namespace KzMemberPay.Model
{
    using System.Collections.Generic;

    public class PayLogin
    {
        public string fShopCode { get; set; }
        public string fOptFlag { get; set; }
        public string ShopID { get; set; }
        public string terminalNo { get; set; }
        public string operId { get; set; }
        public string time { get; set; }
    }

    public class PayLoginRet
    {
        public string resultCode { get; set; }
        public string resultMsg { get; set; }
        public string retCode { get; set; }
        public PayLoginRetInfo result { get; set; }
    }

    /// <summary>
    /// 客至会员信息（会员登录的结果）
    /// </summary>
    public class PayLoginRetInfo
    {
        public string memberId { get; set; }
        public string mobileNo { get; set; }
        public string name { get; set; }
        public string sex { get; set; }
        public string birthday { get; set; }
        public string integral { get; set; }
        public string level { get; set; }
        public string levelCode { get; set; }
        public string discountflag { get; set; }
    }

    /// <summary>
    /// 客至支付的商品行
    /// </summary>
    public class Good
    {
        public string goodsId { get; set; }
        public string goodsName { get; set; }
        public string grandId { get; set; }
        public string classsId { get; set; }
        public double num { get; set; }
        public double discountPrice { get; set; }
        public double allPrice { get; set; }
        public double vipPrice { get; set; }
        public int discountFlag { get; set; }
    }

    /// <summary>
    /// 客至退货的商品行
    /// </summary>
    public class ReturnGoodInfo
    {
        public string goodsId { get; set; }
        public string goodsName { get; set; }
        public double num { get; set; }
        public double gPrice { get; set; }
    }

    /// <summary>
    /// 客至会员非客至支付的销售（只提交流水）
    /// </summary>
    public class OtherOrder
    {
        public string ssisOrderNum { get; set; }
        public List<Good> goodsList { get; set; }
        public string operId { get; set; }
        public double orderPrice { get; set; }
        public string shopId { get; set; }
        public double payFee { get; set; }
        public string time { get; set; }
        public string terminalNo { get; set; }
        public double discountPrice { get; set; }
        public double vipPrice { get; set; }
        public PayLoginRetInfo memberInfo { get; set; }
    }

    /// <summary>
    /// 客至支付的确认（operFlg "1"）或撤销（"0"）
    /// </summary>
    public class Completion
    {
        public string shopId { get; set; }
        public string terminalNo { get; set; }
        public string memberId { get; set; }
        public string paySeq { get; set; }
        public string kzPaySeq { get; set; }
        public double orderPrice { get; set; }
        public double kzPrice { get; set; }
        public string operFlg { get; set; }
        public string operId { get; set; }
        public string time { get; set; }
    }

    /// <summary>
    /// 客至退货/退款
    /// </summary>
    public class GoodsReturn
    {
        public string shopId { get; set; }
        public string terminalNo { get; set; }
        public string memberId { get; set; }
        public string paySeq { get; set; }
        public string kzPaySeq { get; set; }
        public double repealFee { get; set; }
        public List<ReturnGoodInfo> goodsList { get; set; }
        public string fOperId { get; set; }
        public string retCode { get; set; }
        public string msg { get; set; }
    }

    public class Result
    {
        public string retCode { get; set; }
        public string msg { get; set; }
        public string result { get; set; }
    }

    /// <summary>
    /// 客至支付的结果
    /// </summary>
    public class PaymentRet : PayResultInfo
    {
        public string RetCode { get; set; }
        public string Msg { get; set; }
        public string MemberId { get; set; }
        public string KzPaySeq { get; set; }
        public string PaidMoney { get; set; }
        public string DisCountMoney { get; set; }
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
        public List<Good> goodsList { get; set; }
        public string operId { get; set; }
        public double orderPrice { get; set; }
        public string shopId { get; set; }
        public double payFee { get; set; }
        public string time { get; set; }
        public string terminalNo { get; set; }
        public double discountPrice { get; set; }
        public double vipPrice { get; set; }
        public PayLoginRetInfo memberInfo { get; set; }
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
            return new PayLoginRet { resultCode = "0", resultMsg = Unavailable, retCode = "1" };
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

        public PaymentRet StartPay(Order model)
        {
            return new PaymentRet { resultCode = "0", resultMsg = Unavailable, RetCode = "1", Msg = Unavailable };
        }

        public Result SettleOrCancel(Completion model)
        {
            return new Result { retCode = "1", msg = Unavailable };
        }

        public Result OtherComplete(OtherOrder model)
        {
            return new Result { retCode = "1", msg = Unavailable };
        }

        public Result ReturnedPurchase(GoodsReturn model)
        {
            return new Result { retCode = "1", msg = Unavailable };
        }

        public Result ReturnedPurchaseStoredCard(GoodsReturn model)
        {
            return new Result { retCode = "1", msg = Unavailable };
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
