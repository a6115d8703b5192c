/*
 * Holds the string codes the POS code uses for payment methods, plus a printer name and the print
 * service name. Because they are const, their values are copied into calling assemblies at compile
 * time, so changing one needs every assembly that uses it rebuilt.
 */
namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SysConst
    {
        #region  支付方式代码       
        public const string WeiXin = "WX";
        public const string AliPay = "ZFB";
        /// <summary>
        /// ZalreNo and its three variants all begin with SXP, so a prefix match on ZalreNo would
        /// also match the variants.
        /// </summary>
        public const string ZalreNo = "SXP";
        public const string ZalreNo_WX = "SXP_WX";
        public const string ZalreNo_Ali = "SXP_ALI";
        public const string ZalreNo_YSF = "SXP_UNIONPAY";
        public const string SXYLP = "SXYLP";
        public const string CCB = "CCB";
        public const string CITICIB = "CITICIB";
        public const string ZDYDYQ = "ZDYDYQ";
        public const string EF = "EF";

        public const string Cash = "CAS";
        public const string SAV = "SAV";
        public const string SCO = "SCO";
        public const string CRD = "CRD";
        public const string COU = "COU";
        public const string GZK = "GZK";
        public const string GH = "GH";
        public const string CANDAO = "CANDAO";
        public const string MEITUAN = "MEITUAN";
        public const string CANDAO_MT = "CANDAO_MT";
        public const string CANDAO_ELE = "CANDAO_ELE";
        public const string BT = "BT";
        public const string Mtq = "MTQ";
        /// <summary>
        /// 英泰托利多
        /// </summary>
        public const string YTDYJ = "托利多";
        /// <summary>
        /// 打印后台服务
        /// </summary>
        public const string  PrintSpooler = "Spooler";
        public const string SX_TAKEAWAY = "SX_TAKEAWAY";
        public const string SX_MEITUAN = "SX_MEITUAN";
        public const string SX_ELM = "SX_ELM";
        public const string SX_DY = "SX_DY";

        /// <summary>
        /// 扫衣通
        /// </summary>
        public const string SXYKT = "SXYKT";


        /// <summary>
        /// 扫衣通：取衣
        /// </summary>
        public const string SXYKTQ = "SXYKTQ";
        #endregion
    }
}
