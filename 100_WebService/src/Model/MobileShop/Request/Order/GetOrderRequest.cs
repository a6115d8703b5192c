/*
 * Extends BaseMobileShopApiRequest with six strings, among them evmetor_uuid, billno, tableno and
 * kind, each a plain accessor over its private field.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetOrderRequest : BaseMobileShopApiRequest
    {
        private string m_evmetor_uuid;
        private string m_billno;
        private string m_tableno;
        /// <summary>
        /// kind and tableno are free text; an unset one reads as null.
        /// </summary>
        private string m_kind;
        /// <summary>
        /// memberJson is an ordinary string; its content is not parsed here, so bad text only
        /// surfaces where it is read.
        /// </summary>
        private string m_memberJson;
        /// <summary>
        /// isDiscount is a string, not a bool, so no true/false conversion happens here; "true",
        /// "1" and null are three different stored values.
        /// </summary>
        private string m_isDiscount;

        public string evmetor_uuid
        {
            get
            {
                return this.m_evmetor_uuid;
            }
            set
            {
                this.m_evmetor_uuid = value;
            }
        }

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

        public string memberJson
        {
            get
            {
                return this.m_memberJson;
            }
            set
            {
                this.m_memberJson = value;
            }
        }

        public string isDiscount
        {
            get
            {
                return this.m_isDiscount;
            }
            set
            {
                this.m_isDiscount = value;
            }
        }
    }
}
