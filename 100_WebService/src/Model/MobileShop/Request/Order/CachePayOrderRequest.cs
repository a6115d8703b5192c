/*
 * Two request messages, both deriving from BaseMobileShopApiRequest, that expose private fields
 * through plain get/set with no validation. CachePayOrderRequest carries a payment to cache: the
 * member phone, the custom afterpay order number, ticket and marketing deduction values, and the
 * full ReturnPayOrder. ChangeDishRequest carries the original and new table, the dish row to
 * replace, the replacement dish and its quantity. Both carry an operId of their own.
 */
using WebService.Model.Message.MobileShop.Request;

namespace WebService.Model.MobileShop.Request.Order
{
    public class CachePayOrderRequest: BaseMobileShopApiRequest
    {
        #region 私有参数
        /// <summary>
        /// Nothing here initializes these fields, so strings and order start null and the numeric
        /// fields start at 0.
        /// </summary>
        private string m_sxid;
        private string m_phoneno;
        private string m_afterpay;
        private string m_ticketno;
        private decimal m_ticketamt;
        private decimal m_num_buyprice;
        private string m_sk;
        private string m_intducid;
        private decimal m_intducamt;
        private int m_intductype;
        private int m_intducnum;
        private string m_operId;
        private ReturnPayOrder m_order;
        #endregion
        #region 属性

        public string sxid
        {
            get { return m_sxid; }
            set { m_sxid = value; }
        }
        /// <summary>
        /// 会员手机号 
        /// </summary>
        public string phoneno
        {
            get { return m_phoneno; }
            set { m_phoneno = value; }
        }
        /// <summary>
        /// 自定义订单号（后续支付带上此订单，防止重复下单）  
        /// </summary>
        public string afterpay
        {
            get { return m_afterpay; }
            set { m_afterpay = value; }
        }

        /// <summary>
        /// ticketno, ticketamt, num_buyprice, sk, intducid and intducamt share names with
        /// properties on ReturnPayOrder, but the two copies are stored separately; setting one here
        /// does not change order, so a caller filling both must set each.
        /// </summary>
        public string ticketno { 
          
            get { return m_ticketno; }
            set { m_ticketno = value; }
        }
        public decimal ticketamt
        {

            get { return m_ticketamt; }
            set { m_ticketamt = value; }
        }
        public decimal num_buyprice
        {

            get { return m_num_buyprice; }
            set { m_num_buyprice = value;}
        }
        public string sk
        {

            get { return m_sk; }
            set { m_sk = value; }
        }
        public string intducid
        {

            get { return m_intducid; }
            set { m_intducid = value; }
        }
        public decimal intducamt
        {

            get { return m_intducamt; }
            set { m_intducamt = value; }
        }
        /// <summary>
        /// intductype and intducnum are ints, unlike the decimal intducamt; no range is checked for
        /// any of them.
        /// </summary>
        public int intductype
        {

            get { return m_intductype; }
            set { m_intductype = value; }
        }
        public int intducnum
        {

            get { return m_intducnum; }
            set { m_intducnum = value; }
        }

        public string operId
        {

            get { return m_operId; }
            set { m_operId = value; }
        }

        /// <summary>
        /// May be null; the getter hands back the same ReturnPayOrder reference that was set, so
        /// changes made through it are seen through this request.
        /// </summary>
        public ReturnPayOrder order
        {

            get { return m_order; }
            set { m_order = value; }
        }



        #endregion
    }

    /// <summary>
    /// Request to swap one dish line: dishIntId points at the row on originalTableNo, and dishNo
    /// with num describe what replaces it on newTableNo.
    /// </summary>
    public class ChangeDishRequest: BaseMobileShopApiRequest
    {
        #region 私有参数
        private string m_originalTableNo;
        private string m_newTableNo;
        private string m_dishIntId;
        private string m_dishNo;
        private string m_num;
        private string m_operId;
        #endregion
        #region 属性

        /// <summary>
        /// 原餐桌号
        /// </summary>
        public string originalTableNo
        {
            get { return m_originalTableNo; }
            set { m_originalTableNo = value; }
        }
        /// <summary>
        /// 新餐桌号
        /// </summary>
        public string newTableNo
        {
            get { return m_newTableNo; }
            set { m_newTableNo = value; }
        }
        /// <summary>
        /// 原菜品行号
        /// </summary>
        public string dishIntId
        {
            get { return m_dishIntId; }
            set { m_dishIntId = value; }
        }
        /// <summary>
        /// 换后菜品号
        /// </summary>
        public string dishNo
        {
            get { return m_dishNo; }
            set { m_dishNo = value; }
        }
        /// <summary>
        /// 菜品数量
        /// </summary>
        public string num
        {
            // The quantity is kept as text; this class neither parses nor validates it.
            get { return m_num; }
            set { m_num = value; }
        }

        public string operId
        {

            get { return m_operId; }
            set { m_operId = value; }
        }
        #endregion


    }
}
