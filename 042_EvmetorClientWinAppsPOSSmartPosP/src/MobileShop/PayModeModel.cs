/*
 * Describes one payment mode with its id, code, name, type, rate, shortcut, entry limit and a set
 * of text flags; CheckoutDetailModel.PayMode holds one of these. All members are virtual
 * auto-properties, so a subclass may override any of them. There is no constructor logic, which
 * leaves strings null and numbers 0.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// 付款方式（付款设置） RetailHQSCM.Domain.SaleModule.PayModeModel
    /// </summary>
    [Serializable]
    public class PayModeModel
    {
        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual long Paymodeid { set; get; }
        /// <summary>
        /// Paymodeid is numeric while Paymodeno and Paymode are free text; nothing here keeps the
        /// three consistent.
        /// </summary>
        public virtual string Paymodeno { set; get; }
        public virtual string Paymode { set; get; }
        public virtual string Type { set; get; }

        /// <summary>
        /// 费率（(原币)金额*费率=本币金额）实际付款 = 付款金额 *汇率，已经乘费率，不需要再乘一遍费率。
        /// </summary>
        public virtual decimal Rate { set; get; }
        public virtual string Shortcut { set; get; }

        /// <summary>
        /// 允许录入的最大值
        /// </summary>
        public virtual decimal Maxface { set; get; }
        /// <summary>
        /// This flag and those below are strings, so any value is accepted; no Y/N rule is enforced
        /// in this class.
        /// </summary>
        public virtual string Pointflag { set; get; }

        /// <summary>
        /// 核对
        /// </summary>
        public virtual string bCheck { set; get; }
        public virtual string Ticketno { set; get; }
        public virtual string Validflag { set; get; }
        public virtual string Hang { set; get; }
        public virtual string Member { set; get; }
        public virtual string Bus { set; get; }

        /// <summary>
        /// 是否可收款
        /// </summary>
        public virtual string Incomeflag { set; get; }

        /// <summary>
        /// 是否收完钱钱箱开门
        /// </summary>
        public virtual string Ctrl { set; get; }

        /// <summary>
        /// 是否找零
        /// </summary>
        public virtual string Free { set; get; }
        /// <summary>
        /// 是否资金入账
        /// </summary>
        public virtual string Receivedflag { set; get; }

        public virtual string EVMETOR_wx_sub_openid { set; get; }

    }
}
