/*
 * Pays from an online stored-value card through eCardRequest and turns its eCardRetParam reply
 * into a BankParm. Request accepts only Pay and passes code "C" to CallMeth; every other type
 * returns the no-interface message.
 */
using MDLPLUS;
using EVMETOR.UnionPay.eCard;

namespace EVMETOR.UnionPay
{
    public class OtherBank002 : BankBase_Ex
    {
        public OtherBank002()
        {
            this.BankName = "商云X线上一卡通";
        }

        /// <summary>
        /// 银行接入类
        /// </summary>
        /// <param name="input">输入结构</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                default:
                    BankParm result = new BankParm();
                    result.MessageText = "没有此接口";
                    return result;
            }
        }
        /// <summary>
        /// 底层接口实现
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
           
            BankParm result = new BankParm();
            eCardRetParam outrtn = new eCardRetParam();
            result.Response = 0;

            // This default branch, with its no-such-type message, is reached only by direct calls
            // using a code other than "C".
            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    eCardRequest request = new eCardRequest();
                    outrtn = request.eCardReq(input);
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            // ReadWriteCard alone decides success. When it is false, the result keeps Response 0
            // and carries ErrMsg.
            if (outrtn.ReadWriteCard)
            {
                result.Response = 1;
                // A null card number is reported as "00000000".
                result.CardNo = ((outrtn.CardNo == null) ? "00000000" : outrtn.CardNo);
                result.Amount = input.Amount;
                result.ReferenceNo = string.Empty;
                result.OperID = input.OperID;
                result.OperName = input.OperName;
                result.Memo = "eCardPay";
                result.MessageText = "";
                result.AutoParam = "0";
                result.AutoType = input.AutoType;
                // A nonzero UpLoadInfo keeps Response at 1 but sets AutoParam to "1". It also
                // appends the value to Memo (for example "eCardPay/2") and passes ErrMsg along.
                // Callers can thus tell these results apart from payments where UpLoadInfo is 0.
                if (outrtn.UpLoadInfo != 0)
                {
                    result.AutoParam = "1";
                    result.Memo = result.Memo + "/" + outrtn.UpLoadInfo.ToString();
                    result.MessageText = outrtn.ErrMsg;
                }
            }
            else
                result.MessageText = outrtn.ErrMsg;

            return result;
        }
   
    }
}
