/*
 * Gathers bill, pay and table strings, many decimal amounts, member and card details, ticket and
 * voucher values, a retry flag, a list of OtherPayMode entries and a nested MemberInfo into one
 * object on top of BaseMobileShopApiRequest. Every property is a plain accessor over its private
 * field, so no sum is computed, no amount is checked against another and no field is required. Any
 * arithmetic relation among the money fields is left to the code that fills or reads the request.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using System.Collections.Generic;
    using global::WebService.Model.Message.MobileShop.Request;
    public class CheckOutSumRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// billno, payno and tableno are free strings; an unset one reads back as null, not as an
        /// empty string.
        /// </summary>
        private string m_billno;
        private string m_payno;
        private string m_tableno;
        /// <summary>
        /// kind is text rather than an enum, so any value is accepted and none is mapped or checked
        /// here.
        /// </summary>
        private string m_kind;
        /// <summary>
        /// Amounts use decimal, which keeps base-ten values such as 0.10 exact where double would
        /// not; each starts at 0m, so an unset discount and an explicit zero discount look the same
        /// to a reader.
        /// </summary>
        private decimal m_cost;
        private decimal m_present;
        private decimal m_discount;
        /// <summary>
        /// memberno, membername and cardno are stored independently; nothing here checks that they
        /// describe the same member or that any of them is present.
        /// </summary>
        private string m_memberno;
        /// <summary>
        /// out_trade_no is kept as given, with no format or length check.
        /// </summary>
        private string m_out_trade_no;
        private string m_membername;
        private string m_cardno;
        /// <summary>
        /// paymode is free text; unlike the decimal amounts, it reads as null when unset.
        /// </summary>
        private string m_paymode;
        /// <summary>
        /// card_remain and card_point default to 0, so a card with nothing left and a card whose
        /// values were never supplied cannot be told apart here.
        /// </summary>
        private decimal m_card_remain;
        private decimal m_card_point;
        /// <summary>
        /// personnum is an int that starts at 0 and accepts negatives, because the setter only
        /// assigns.
        /// </summary>
        private int m_personnum;
        /// <summary>
        /// MJJE and mlje are separate decimal fields; the class keeps them independent and derives
        /// neither from the other or from cost.
        /// </summary>
        private decimal m_MJJE;
        /// <summary>
        /// ticketno and ticketamt are not linked, so ticketamt may be nonzero while ticketno is
        /// null, or the reverse.
        /// </summary>
        private string m_ticketno;
        private decimal m_ticketamt;
        /// <summary>
        /// num_payrealamount is stored as given and is not computed from cost, discount or any
        /// other field here, so a caller supplying cost 100 and discount 10 must also set it, or it
        /// stays 0.
        /// </summary>
        private decimal m_num_payrealamount;
        /// <summary>
        /// isRetry defaults to false; setting it only stores the flag, and nothing in this class
        /// acts on it.
        /// </summary>
        private bool m_isRetry;
        /// <summary>
        /// sxid and cancelmemdis are strings kept exactly as supplied.
        /// </summary>
        private string m_sxid;
        private string m_cancelmemdis;
        private decimal m_mlje;
        /// <summary>
        /// vch_cardnumber, typeno and typename are strings, while num_buyprice beside them is a
        /// decimal that starts at 0.
        /// </summary>
        private string m_vch_cardnumber;
        private string m_typeno;
        private string m_typename;
        private decimal m_num_buyprice;
        /// <summary>
        /// vch_tel and wx_sub_openid are text, so leading zeros and other characters are preserved.
        /// </summary>
        private string m_vch_tel;
        private string m_wx_sub_openid;
        /// <summary>
        /// intducpoint and intducamt are both decimals, so fractional values are representable in
        /// either.
        /// </summary>
        private decimal m_intducpoint;
        private decimal m_intducamt;
        /// <summary>
        /// plusid and operId are strings, null until assigned.
        /// </summary>
        private string m_plusid;
        private string m_operId;
        /// <summary>
        /// miandanAmount and the voucher pair share names and types with fields of MemberPayRequest
        /// and PayCallbackRequest; this class does not copy values to or from either.
        /// </summary>
        private decimal m_miandanAmount;
        private string m_voucherTicketNo;
        private decimal m_voucherTicketAmount;
        /// <summary>
        /// The list is null until set, not empty, and the setter keeps the caller's reference, so
        /// the caller and this request share one list.
        /// </summary>
        private List<OtherPayMode> m_otherPayModeInfo;
        /// <summary>
        /// secmember holds a MemberInfo reference that is null by default; assigning stores the
        /// reference, so later changes to that object show through this property.
        /// </summary>
        private MemberInfo m_secmember;

        public string billno
        {
            get
            {
                return this.m_billno;
            }
            set
            {
                this.m_billno = value;
            }
        }

        public string payno
        {
            get
            {
                return this.m_payno;
            }
            set
            {
                this.m_payno = value;
            }
        }

        public string tableno
        {
            get
            {
                return this.m_tableno;
            }
            set
            {
                this.m_tableno = value;
            }
        }

        public string kind
        {
            get
            {
                return this.m_kind;
            }
            set
            {
                this.m_kind = value;
            }
        }

        public decimal cost
        {
            get
            {
                return this.m_cost;
            }
            set
            {
                this.m_cost = value;
            }
        }

        public decimal present
        {
            get
            {
                return this.m_present;
            }
            set
            {
                this.m_present = value;
            }
        }

        public decimal discount
        {
            get
            {
                return this.m_discount;
            }
            set
            {
                this.m_discount = value;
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

        public string out_trade_no
        {
            get
            {
                return this.m_out_trade_no;
            }
            set
            {
                this.m_out_trade_no = value;
            }
        }

        public string membername
        {
            get
            {
                return this.m_membername;
            }
            set
            {
                this.m_membername = value;
            }
        }

        public string cardno
        {
            get
            {
                return this.m_cardno;
            }
            set
            {
                this.m_cardno = value;
            }
        }

        public string paymode
        {
            get
            {
                return this.m_paymode;
            }
            set
            {
                this.m_paymode = value;
            }
        }

        public decimal card_remain
        {
            get
            {
                return this.m_card_remain;
            }
            set
            {
                this.m_card_remain = value;
            }
        }

        public decimal card_point
        {
            get
            {
                return this.m_card_point;
            }
            set
            {
                this.m_card_point = value;
            }
        }

        public int personnum
        {
            get
            {
                return this.m_personnum;
            }
            set
            {
                this.m_personnum = value;
            }
        }

        public decimal MJJE
        {
            get
            {
                return this.m_MJJE;
            }
            set
            {
                this.m_MJJE = value;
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

        public decimal num_payrealamount
        {
            get
            {
                return this.m_num_payrealamount;
            }
            set
            {
                this.m_num_payrealamount = value;
            }
        }

        public bool isRetry
        {
            get
            {
                return this.m_isRetry;
            }
            set
            {
                this.m_isRetry = value;
            }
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

        public string cancelmemdis
        {
            get
            {
                return this.m_cancelmemdis;
            }
            set
            {
                this.m_cancelmemdis = value;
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

        public string vch_cardnumber
        {
            get
            {
                return this.m_vch_cardnumber;
            }
            set
            {
                this.m_vch_cardnumber = value;
            }
        }

        public string typeno
        {
            get
            {
                return this.m_typeno;
            }
            set
            {
                this.m_typeno = value;
            }
        }

        public string typename
        {
            get
            {
                return this.m_typename;
            }
            set
            {
                this.m_typename = value;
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

        public string vch_tel
        {
            get
            {
                return this.m_vch_tel;
            }
            set
            {
                this.m_vch_tel = value;
            }
        }

        public string wx_sub_openid
        {
            get
            {
                return this.m_wx_sub_openid;
            }
            set
            {
                this.m_wx_sub_openid = value;
            }
        }

        public decimal intducpoint
        {
            get
            {
                return this.m_intducpoint;
            }
            set
            {
                this.m_intducpoint = value;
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

        public string plusid
        {
            get
            {
                return this.m_plusid;
            }
            set
            {
                this.m_plusid = value;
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

        /// <summary>
        /// A reader must handle both a null otherPayModeInfo and an empty one, since the class
        /// allows either.
        /// </summary>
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

        /// <summary>
        /// No copy is taken on get either, so a caller who reads secmember and edits it changes the
        /// object held here.
        /// </summary>
        public MemberInfo secmember
        {
            get
            {
                return this.m_secmember;
            }
            set
            {
                this.m_secmember = value;
            }
        }
    }
}
