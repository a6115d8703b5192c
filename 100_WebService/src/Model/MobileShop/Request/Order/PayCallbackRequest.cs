/*
 * Groups string identifiers, decimal amounts, a list of OtherPayMode entries and a nested
 * ReturnPayOrder on top of BaseMobileShopApiRequest. Every property only reads or writes its
 * private field, so nothing sums the list, compares total_cost with the other amounts or fills
 * sorder.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using System.Collections.Generic;
    using global::WebService.Model.Message.MobileShop.Request;
    public class PayCallbackRequest : BaseMobileShopApiRequest
    {
        private string m_sxid;
        private string m_phoneno;
        /// <summary>
        /// payCode is text kept as given, with no format check.
        /// </summary>
        private string m_payCode;
        /// <summary>
        /// Amounts are decimals starting at 0m; an amount never set is indistinguishable from an
        /// explicit 0.
        /// </summary>
        private decimal m_total_cost;
        /// <summary>
        /// total_cost and mlje are separate values, and this class derives neither from the other.
        /// </summary>
        private decimal m_mlje;
        /// <summary>
        /// pay_way is free text; afterPay below differs in case from the afterpay property of
        /// MemberPayRequest, so code mapping between the two must name each exactly.
        /// </summary>
        private string m_pay_way;
        private string m_afterPay;
        private string m_operId;
        private decimal m_miandanAmount;
        private string m_voucherTicketNo;
        private decimal m_voucherTicketAmount;
        /// <summary>
        /// The list is null until set and the setter keeps the caller's reference, so the caller
        /// and this request share one list.
        /// </summary>
        private List<OtherPayMode> m_otherPayModeInfo;
        /// <summary>
        /// sorder is a ReturnPayOrder reference, null by default, stored by reference without
        /// copying.
        /// </summary>
        private ReturnPayOrder m_sorder;

        /// <summary>
        /// The empty constructor creates no list or nested object, so readers must handle null for
        /// otherPayModeInfo and sorder.
        /// </summary>
        public PayCallbackRequest()
        {
        }

        public string sxid
        {
            get
            {
                return this.m_sxid;
            }
            set
            {
                this.m_sxid = value;
            }
        }

        public string phoneno
        {
            get
            {
                return this.m_phoneno;
            }
            set
            {
                this.m_phoneno = value;
            }
        }

        public string payCode
        {
            get
            {
                return this.m_payCode;
            }
            set
            {
                this.m_payCode = value;
            }
        }

        public decimal total_cost
        {
            get
            {
                return this.m_total_cost;
            }
            set
            {
                this.m_total_cost = value;
            }
        }

        public decimal mlje
        {
            get
            {
                return this.m_mlje;
            }
            set
            {
                this.m_mlje = value;
            }
        }

        public string pay_way
        {
            get
            {
                return this.m_pay_way;
            }
            set
            {
                this.m_pay_way = value;
            }
        }

        public string afterPay
        {
            get
            {
                return this.m_afterPay;
            }
            set
            {
                this.m_afterPay = value;
            }
        }

        public string operId
        {
            get
            {
                return this.m_operId;
            }
            set
            {
                this.m_operId = value;
            }
        }

        public decimal miandanAmount
        {
            get
            {
                return this.m_miandanAmount;
            }
            set
            {
                this.m_miandanAmount = value;
            }
        }

        public string voucherTicketNo
        {
            get
            {
                return this.m_voucherTicketNo;
            }
            set
            {
                this.m_voucherTicketNo = value;
            }
        }

        public decimal voucherTicketAmount
        {
            get
            {
                return this.m_voucherTicketAmount;
            }
            set
            {
                this.m_voucherTicketAmount = value;
            }
        }

        public List<OtherPayMode> otherPayModeInfo
        {
            get
            {
                return this.m_otherPayModeInfo;
            }
            set
            {
                this.m_otherPayModeInfo = value;
            }
        }

        public ReturnPayOrder sorder
        {
            get
            {
                return this.m_sorder;
            }
            set
            {
                this.m_sorder = value;
            }
        }
    }
}
