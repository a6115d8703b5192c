namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
    /// <summary>
    /// 退款商品
    /// </summary>
    public class CandaoOrderRefundProduct
    {
        /// <summary>
        /// Each field note gives the wire type, the required and nullable flags, then the meaning.
        /// The properties below expose these fields unchanged, with no checks.
        /// </summary>
        private string m_pid; // string 是 否 商品ID
        private string m_subPid; // string 否 子商品ID
        private string m_skuId; // string 是 否 SKUID
        private string m_subSkuId; // string 是 否 子SKUID
        private string m_pname; // string 是 否 商品名称
        /// <summary>
        /// Both prices are float, in yuan. A float cannot hold every cent exactly, so round before
        /// comparing with the decimal totals on refund records.
        /// </summary>
        private float m_price; // float 是 否 商品单价，单位元
        private float m_refundPrice; // float 是 否 退单商品价格
        /// <summary>
        /// The quantity is a float rather than an int, so fractional amounts such as 0.5 can
        /// appear. Check before casting to an integer count.
        /// </summary>
        private float m_num; // float 是 否 退单商品数量

        /// <summary>
        /// The parameterless constructor lets a deserializer create the object and then fill it
        /// through the setters.
        /// </summary>
        public CandaoOrderRefundProduct()
        {
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string pid
        {
            get { return m_pid; }
            set { m_pid = value; }
        }

        /// <summary>
        /// 子商品ID
        /// </summary>
        public string subPid
        {
            get { return m_subPid; }
            set { m_subPid = value; }
        }

        /// <summary>
        /// SKUID
        /// </summary>
        public string skuId
        {
            get { return m_skuId; }
            set { m_skuId = value; }
        }

        /// <summary>
        /// 子SKUID
        /// </summary>
        public string subSkuId
        {
            get { return m_subSkuId; }
            set { m_subSkuId = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string pname
        {
            get { return m_pname; }
            set { m_pname = value; }
        }

        /// <summary>
        /// 商品单价，单位元
        /// </summary>
        public float price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        /// <summary>
        /// 退单商品价格
        /// </summary>
        public float refundPrice
        {
            get { return m_refundPrice; }
            set { m_refundPrice = value; }
        }

        /// <summary>
        /// 退单商品数量
        /// </summary>
        public float num
        {
            get { return m_num; }
            set { m_num = value; }
        }
    }
}
