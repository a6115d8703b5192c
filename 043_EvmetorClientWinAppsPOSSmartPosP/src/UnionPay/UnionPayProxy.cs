/*
 * Wraps one Bank instance for UnionPay transactions: a BankParm is turned into a request string
 * with ParseOutput and sent with Bank.Request. In Request, the reply string is then read back into
 * a BankParm with ParseInput.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using EVMETOR.UnionPay;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.UnionPay
{
    public class UnionPayProxy
    {
        /// <summary>
        /// 是否允许中国银联
        /// </summary>
        public static bool IsAllowUnionPay
        {
            // True only when the IsAllowUnionPay parameter is exactly "Y"; an unset parameter
            // falls back to "N", so it reads as false.
            get { return SystemParmProxy.GetValue("IsAllowUnionPay", "N") == "Y"; }
        }

        public Bank UnionBank = new Bank();


        public void FuncKeyUnionPayFunc()
        {
            // Sends an Info transaction; the reply string from Bank.Request is dropped.
            BankParm parm = new BankParm()
            {
                TransType = EVMETOR.UnionPay.TransType.Info
            };

            string inXml = UnionBank.ParseOutput(parm);
            UnionBank.Request(inXml);
        }

        public void UnionPaySetup()
        {
            UnionBank.Setup();
        }


        public BankParm Request(BankParm parm)
        {
            string inXml = UnionBank.ParseOutput(parm);
            string outXml = UnionBank.Request(inXml);
            return UnionBank.ParseInput(outXml);
        }

    }
}
