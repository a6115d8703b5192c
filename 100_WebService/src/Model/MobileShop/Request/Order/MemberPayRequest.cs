/*
 * Bundles member and phone identifiers, a decimal amount, ticket and voucher values, a group of
 * intduc fields, miandanAmount, an operId and a nested ReturnPayOrder on top of
 * BaseMobileShopApiRequest. Each property is a plain accessor over its private field, so no total
 * is computed and no amount is checked against another here. Several names recur in
 * CheckOutSumRequest and PayCallbackRequest, but nothing in this class copies values between them.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class MemberPayRequest : BaseMobileShopApiRequest
    {
        private string m_sxid;
        private string m_phoneno;
        /// <summary>
        /// afterpay is a string, not a bool, so any text, or null when unset, is stored as given.
        /// </summary>
        private string m_afterpay;
        /// <summary>
        /// amount and the other money fields are decimals starting at 0m, so a payment whose amount
        /// was never set reads as 0, not as missing.
        /// </summary>
        private decimal m_amount;
        /// <summary>
        /// ticketno and ticketamt are independent; ticketamt may be nonzero while ticketno is null,
        /// since nothing links them.
        /// </summary>
        private string m_ticketno;
        private decimal m_ticketamt;
        private decimal m_num_buyprice;
        private string m_sk;
        /// <summary>
        /// The intduc group mixes types: intducid is a string, intducamt a decimal and intductype
        /// and intducnum ints, defaulting to null, 0 and 0.
        /// </summary>
        private string m_intducid;
        private decimal m_intducamt;
        /// <summary>
        /// intductype has no enum or allowed-value check, so any int is stored.
        /// </summary>
        private int m_intductype;
        private int m_intducnum;
        /// <summary>
        /// memberno and phoneno are separate strings; neither is required, and nothing checks that
        /// they match.
        /// </summary>
        private string m_memberno;
        private string m_operId;
        private decimal m_miandanAmount;
        private string m_voucherTicketNo;
        /// <summary>
        /// voucherTicketAmount can be nonzero while voucherTicketNo is null; no consistency rule is
        /// kept here.
        /// </summary>
        private decimal m_voucherTicketAmount;
        /// <summary>
        /// order holds a ReturnPayOrder reference, null by default; the setter stores the
        /// reference, so edits made to that object after assignment show through this request.
        /// </summary>
        private ReturnPayOrder m_order;

        /// <summary>
        /// Empty constructor, so every reference field starts null and every numeric field starts
        /// at 0.
        /// </summary>
        public MemberPayRequest()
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

        public string afterpay
        {
            get
            {
                return this.m_afterpay;
            }
            set
            {
                this.m_afterpay = value;
            }
        }

        public decimal amount
        {
            get
            {
                return this.m_amount;
            }
            set
            {
                this.m_amount = value;
            }
        }

        public string ticketno
        {
            get
            {
                return this.m_ticketno;
            }
            set
            {
                this.m_ticketno = value;
            }
        }

        public decimal ticketamt
        {
            get
            {
                return this.m_ticketamt;
            }
            set
            {
                this.m_ticketamt = value;
            }
        }

        public decimal num_buyprice
        {
            get
            {
                return this.m_num_buyprice;
            }
            set
            {
                this.m_num_buyprice = value;
            }
        }

        public string sk
        {
            get
            {
                return this.m_sk;
            }
            set
            {
                this.m_sk = value;
            }
        }

        public string intducid
        {
            get
            {
                return this.m_intducid;
            }
            set
            {
                this.m_intducid = value;
            }
        }

        public decimal intducamt
        {
            get
            {
                return this.m_intducamt;
            }
            set
            {
                this.m_intducamt = value;
            }
        }

        public int intductype
        {
            get
            {
                return this.m_intductype;
            }
            set
            {
                this.m_intductype = value;
            }
        }

        public int intducnum
        {
            get
            {
                return this.m_intducnum;
            }
            set
            {
                this.m_intducnum = value;
            }
        }

        public string memberno
        {
            get
            {
                return this.m_memberno;
            }
            set
            {
                this.m_memberno = value;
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

        public ReturnPayOrder order
        {
            get
            {
                return this.m_order;
            }
            set
            {
                this.m_order = value;
            }
        }
    }
}
