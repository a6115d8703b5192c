/*
 * Extends BaseMobileShopApiRequest with two strings that pick a dish, a date range kept as text,
 * two int counts and an operId. The properties only store and return values, so any date format or
 * count range is left to the code that reads them.
 */
namespace WebService.Model.MobileShop.Request.DishWarn
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class AddWarnRequest : BaseMobileShopApiRequest
    {
        private string m_dishNo;
        private string m_dishSpec;
        /// <summary>
        /// Dates are strings, so nothing parses them or checks that beginDate falls before endDate.
        /// </summary>
        private string m_beginDate;
        private string m_endDate;
        /// <summary>
        /// Both counts default to 0, and negatives are kept because the setters only assign.
        /// </summary>
        private int m_num_warn;
        private int m_num_warn_inform;
        private string m_operId;
        /// <summary>
        /// The empty constructor leaves the strings null and the counts at 0.
        /// </summary>
        public AddWarnRequest()
        {
        }

        public string dishNo
        {
            get
            {
                return this.m_dishNo;
            }
            set
            {
                this.m_dishNo = value;
            }
        }

        public string dishSpec
        {
            get
            {
                return this.m_dishSpec;
            }
            set
            {
                this.m_dishSpec = value;
            }
        }

        public string beginDate
        {
            get
            {
                return this.m_beginDate;
            }
            set
            {
                this.m_beginDate = value;
            }
        }

        public string endDate
        {
            get
            {
                return this.m_endDate;
            }
            set
            {
                this.m_endDate = value;
            }
        }

        public int num_warn
        {
            get
            {
                return this.m_num_warn;
            }
            set
            {
                this.m_num_warn = value;
            }
        }

        public int num_warn_inform
        {
            get
            {
                return this.m_num_warn_inform;
            }
            set
            {
                this.m_num_warn_inform = value;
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
