/*
 * Extends BaseMobileShopApiRequest with two strings whose names end in Json, an int_people count
 * and empno, uid and operId strings; each property only stores or returns its field.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class ConfirmRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// The Json-named fields are ordinary strings here: nothing parses or validates them, so
        /// malformed text passes through until some reader deserialises it.
        /// </summary>
        private string m_midDishDetailJson;
        private string m_midMemosJson;
        /// <summary>
        /// int_people defaults to 0 and keeps negatives, since the setter only assigns.
        /// </summary>
        private int m_int_people;
        private string m_empno;
        /// <summary>
        /// uid, empno and operId are kept apart, and none of them is required.
        /// </summary>
        private string m_uid;
        private string m_operId;

        public string midDishDetailJson
        {
            get
            {
                return this.m_midDishDetailJson;
            }
            set
            {
                this.m_midDishDetailJson = value;
            }
        }

        public string midMemosJson
        {
            get
            {
                return this.m_midMemosJson;
            }
            set
            {
                this.m_midMemosJson = value;
            }
        }

        public int int_people
        {
            get
            {
                return this.m_int_people;
            }
            set
            {
                this.m_int_people = value;
            }
        }

        public string empno
        {
            get
            {
                return this.m_empno;
            }
            set
            {
                this.m_empno = value;
            }
        }

        public string uid
        {
            get
            {
                return this.m_uid;
            }
            set
            {
                this.m_uid = value;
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
    }
}
