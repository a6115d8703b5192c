/*
 * Describes one payment method: its ids and names, the currency it uses with a rate, display data
 * such as a sort number and an icon, and string flags for recharge, deposit, turnover, income and
 * visibility. Two read-only properties produce display text: BottomBackground is a constant single
 * space, and Way maps two reserved PayModeId values to arrow characters. The flags follow two
 * conventions, "0" and "Y", so each flag is tested against its own set of values.
 */
using System;
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode
{
    /// <summary>
    /// 支付方式信息对象模型
    /// </summary>
    [Serializable]
    public class PayModeData : BaseData
    {
        /// <summary>
        /// 组号(0. 常用 1.其他 2.优惠券)
        /// </summary>
        private int m_group;
        /// <summary>
        /// 支付方式ID
        /// </summary>
        private long m_payModeId;
        /// <summary>
        /// 支付方式代码
        /// </summary>
        private string m_payModeCode;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        private string m_payModeName;
        /// <summary>
        /// 货币ID
        /// </summary>
        private long m_currencyId;
        /// <summary>
        /// 货币代码
        /// </summary>
        private string m_currencyCode;
        /// <summary>
        /// 货币名称
        /// </summary>
        private string m_currencyName;
        /// <summary>
        /// 货币汇率
        /// </summary>
        private decimal m_currencyRate;
        /// <summary>
        /// 排序编号
        /// </summary>
        private int m_sortNo;
        /// <summary>
        /// A public field rather than a property, starting null; the class neither creates nor
        /// disposes the Bitmap, so whoever assigns it handles its lifetime.
        /// </summary>
        public Bitmap BitmapIco;
        /// <summary>
        /// 是否允许挂账应用的充值
        /// </summary>
        private string m_isCanApplyRecharge = "0";
        /// <summary>
        /// 是否允许挂账应用的预存账户
        /// </summary>
        private string m_isCanApplyDeposit = "0";
        /// <summary>
        /// 是否加入营业额
        /// </summary>
        private string m_isJoinInvoiceValue = "Y";
        /// <summary>
        /// 是否计算收益
        /// </summary>
        private string m_isCalculateIncome = "Y";
        /// <summary>
        /// 是否排除显示
        /// </summary>
        private string m_isVisible = "0";

        /// <summary>
        /// Both coupon amounts are plain decimals starting at 0; no link between them is enforced
        /// here.
        /// </summary>
        private decimal m_couponDenomination;
        private decimal m_couponIncome;

        /// <summary>
        /// Leaves every id, name and amount at its default and each flag at the value set on its
        /// field.
        /// </summary>
        public PayModeData()
        {
        }

        /// <summary>
        /// Stored as given; no range is enforced, so values outside those named in the field
        /// comment are kept.
        /// </summary>
        public int Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        public long PayModeId
        {
            get { return m_payModeId; }
            set { m_payModeId = value; }
        }

        public string PayModeCode
        {
            get { return m_payModeCode; }
            set { m_payModeCode = value; }
        }

        public string PayModeName
        {
            get { return m_payModeName; }
            set { m_payModeName = value; }
        }

        public long CurrencyId
        {
            get { return m_currencyId; }
            set { m_currencyId = value; }
        }

        public string CurrencyCode
        {
            get { return m_currencyCode; }
            set { m_currencyCode = value; }
        }

        public string CurrencyName
        {
            get { return m_currencyName; }
            set { m_currencyName = value; }
        }

        /// <summary>
        /// Starts at 0 and is never checked here, so a zero or negative rate is stored as given.
        /// </summary>
        public decimal CurrencyRate
        {
            get { return m_currencyRate; }
            set { m_currencyRate = value; }
        }

        public int SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }

        /// <summary>
        /// 是否允许挂账应用的充值
        /// </summary>
        public string IsCanApplyRecharge
        {
            // Starts at "0", as do the deposit and visibility flags.
            get { return m_isCanApplyRecharge; }
            set { m_isCanApplyRecharge = value; }
        }
        /// <summary>
        /// 是否允许挂账应用的预存账户
        /// </summary>
        public string IsCanApplyDeposit
        {
            get { return m_isCanApplyDeposit; }
            set { m_isCanApplyDeposit = value; }
        }
        /// <summary>
        /// 是否加入营业额
        /// </summary>
        public string IsJoinInvoiceValue
        {
            // Starts at "Y", unlike the "0" flags; IsCalculateIncome also starts at "Y".
            get { return m_isJoinInvoiceValue; }
            set { m_isJoinInvoiceValue = value; }
        }
        /// <summary>
        /// 是否计算收益
        /// </summary>
        public string IsCalculateIncome
        {
            get { return m_isCalculateIncome; }
            set { m_isCalculateIncome = value; }
        }

        public decimal CouponDenomination
        {
            set { m_couponDenomination = value; }
            get
            {
                return m_couponDenomination;
            }
        }
        public decimal CouponIncome
        {
            set { m_couponIncome = value; }
            get
            {
                return m_couponIncome;
            }
        }

        /// <summary>
        /// 是否排除显示
        /// </summary>
        public string IsVisible
        {
            get { return m_isVisible; }
            set { m_isVisible = value; }
        }

        /// <summary>
        /// 底部填充字符串
        /// </summary>
        public String BottomBackground
        {
            // Always returns a single space and has no setter, so every instance gives the same
            // value.
            get { return " "; }
        }

        /// <summary>
        /// 页脚更多的字符串
        /// </summary>
        public String Way
        {
            get
            {
                // Way is recomputed on each read: PayModeId -99 gives "<", -100 gives ">", and any
                // other id, including 0, gives an empty string.
                string way = "";
                if (PayModeId == -99)
                {
                    way = "<";
                }
                else if (PayModeId == -100)
                {
                    way = ">";
                }
                else { way = ""; }
                return way;
            }
        }
    }
}
