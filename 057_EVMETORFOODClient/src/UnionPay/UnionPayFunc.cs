/*
 * Loads union-pay settings from zmbal3.ini in the startup folder and chooses a payment object from
 * them. GetBank builds a Bank from the stored strings, and GetFunc then picks a handler by that
 * Bank's PayNo.
 */
using EVMETOR.FOOD.Base.Model;
using EVMETOR.Renbenor.Util;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.UnionPay
{
    /// <summary>
    /// 银联支付类
    /// </summary>
    public class UnionPayFunc
    {
        private static string _iniFile = string.Empty;
        static UnionPayFunc()
        {
            // The path is fixed once, before any member is first used, so the settings file always
            // sits next to the running executable.
            _iniFile = Application.StartupPath.ToString() + "\\zmbal3.ini";
        }

        /// <summary>
        /// 银联设置信息
        /// </summary>
        /// <returns></returns>
        public static Bank GetBank()
        {
            string is_enable = SIIniFile.GetLocalSysParam("union_pay", "is_enable", "0", _iniFile);
            // The fallback "00" matches no case in GetFunc, so a missing pay_no leads to a plain
            // UnionPayBase.
            string pay_no = SIIniFile.GetLocalSysParam("union_pay", "pay_no", "00", _iniFile);
            string print_voucher = SIIniFile.GetLocalSysParam("union_pay", "print_voucher", "0", _iniFile);
            string printnum = SIIniFile.GetLocalSysParam("union_pay", "print_num", "0", _iniFile);

            Bank m = new Bank()
            {
                IsEnable = SIString.TryInt(is_enable),
                PayNo = SIString.TryStr(pay_no),
                PrintVoucher = SIString.TryInt(print_voucher),
                PrintNum=SIString.TryInt(printnum)
            };
            return m;
        }

        /// <summary>
        /// 返回支付对象
        /// </summary>
        /// <param name="bank"></param>
        /// <returns></returns>
        public static UnionPayBase GetFunc(Bank bank)
        {
            string payNo = bank.PayNo;
            switch (payNo)
            {
                //银联商务
                case "27":
                    return new UnionPayMerchant(bank);
                default:
                    // Any other PayNo, including null, lands here.
                    return new UnionPayBase();
            }
        }
    }
}
