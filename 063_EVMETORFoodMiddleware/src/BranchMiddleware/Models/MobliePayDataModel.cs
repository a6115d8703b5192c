using System;
using EVMETOR.Food.Branch.Core;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 生成二维码/扫码支付实体类
    /// </summary>
    [Serializable]
    public class MobliePayDataModel
    {
        /// <summary>
        /// 结算方流水号
        /// </summary>
        public Int32 IntFlowid { set; get; }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string TradeNo { set; get; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TradeType { set; get; }

        /// <summary>
        /// 动作标识
        ///   调用生成二维码接口时为：Q（生成二维码）|C（取消二维码）|S（结算）
        ///   调用移动支付接口为：W(正在付款)|P（部分付款|F(付款失败)|R(重复付款)|S(付款成功)）
        /// </summary>
        public string ActionStatus { set; get; }

        /// <summary>
        /// 操作方式
        /// </summary>
        public string PayModeNo { set; get; }

        /// <summary>
        /// 操作方式
        /// </summary>
        public string PayModeName
        {
            // Maps the pay mode code to a display name. The match ignores case because the code is
            // upper-cased first.
            get
            {
                // A null, empty or blank code gives an empty name before ToUpper runs, so it
                // cannot throw.
                if (string.IsNullOrWhiteSpace(PayModeNo)) return "";
                string s = "";
                switch (PayModeNo.ToUpper())
                {
                    case "UU": s = "支付宝"; break;
                    case "WP": s = "微信"; break;
                    case "G1": s = "银联卡G1"; break;
                    case "G2": s = "银联卡G2"; break;
                    case "ZA": s = "思迅Pay-支付宝"; break;
                    case "ZW": s = "思迅Pay-微信"; break;
                    case "ZN": s = "思迅Pay-云闪付"; break;
                    // An unknown code also yields an empty string rather than the raw code, so
                    // callers cannot tell unknown from blank.
                    default: s = ""; break;
                }
                return s;
            }
        }

        /// <summary>
        /// 当前付款金额
        /// </summary>
        public decimal PayAmt { set; get; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberNo { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { set; get; }

        /// <summary>
        /// 扩展栏位1
        ///  当动作标识为Q时，此栏位存放【微信二维码链接或者微信二维码】。
        /// </summary>
        public string Tag1 { get; set; }

        /// <summary>
        /// 扩展栏位2
        ///  当动作标识为P时，此栏位存放【付款方账号】。
        /// </summary>
        public string Tag2 { set; get; }

        /// <summary>
        /// 扩展栏位3
        ///   当动作标识为P时，此栏位存放【富掌柜成功交易的流水号】。
        /// </summary>
        public string Tag3 { set; get; }

        /// <summary>
        /// 账务日期
        /// </summary>
        public string DtOperdate { set; get; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string DtUpdateTime { set; get; }
    }
}
