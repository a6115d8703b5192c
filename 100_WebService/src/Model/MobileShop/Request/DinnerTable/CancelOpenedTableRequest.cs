/*
 * Adds tableNo, billNo and operId strings to the BaseMobileShopApiRequest members, each a plain
 * accessor that stores and returns its private field unchanged.
 */
namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class CancelOpenedTableRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// All three start as null; nothing here requires them to be set or checks that the bill
        /// belongs to the table.
        /// </summary>
        private string m_tableNo;
        private string m_billNo;
        private string m_operId;

        public string tableNo
        {
            get
            {
                return this.m_tableNo;
            }
            set
            {
                this.m_tableNo = value;
            }
        }

        public string billNo
        {
            get
            {
                return this.m_billNo;
            }
            set
            {
                this.m_billNo = value;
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
