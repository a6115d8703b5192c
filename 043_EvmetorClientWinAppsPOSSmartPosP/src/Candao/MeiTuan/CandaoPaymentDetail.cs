namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
    public class CandaoPaymentDetail
    {
        /// <summary>
        /// The type is a plain int, not an enum, so codes outside 0 to 12 pass through unchanged.
        /// Any switch over it needs a default branch.
        /// </summary>
        private int m_type; // int 是 否 付款类型，0：餐费；1：送货费；2：服务费（暂无）；3：打包费；4：餐厅活动；5： 优惠券补贴 ；6：平台活动；7：加菜钱; 8: 加送费:9 : 在线支付3%手续费 ; 10 : 餐厅新客立减 ; 11:平台满返 ; 12: 平台新客立减
        /// <summary>
        /// The amount is a float, in yuan. Round it to cents before adding it to decimal order
        /// totals.
        /// </summary>
        private float m_money; // float 是 否 付款金额，单位元
        private string m_typeName; // string 是 否 付款类型名称
        private string m_tradeNo; // string 否 付款流水号
        private string m_code; // string 否 对于餐前券活动，该参数为美团生成的卡券券码
        /// <summary>
        /// An amount carried as a string, for example "100" for a 100 yuan red packet. It must be
        /// parsed before any arithmetic and may be null for other payment types.
        /// </summary>
        private string m_num; // string 否 对于红包该字段为金额数数量，eg:已领取红包金额数量为100元,那么红包这个字段值为100
        private string m_outTradeNo; // string 否 订单号

        public CandaoPaymentDetail()
        {
        }

        /// <summary>
        /// 付款类型，0：餐费；1：送货费；2：服务费（暂无）；3：打包费；4：餐厅活动；5： 优惠券补贴 ；6：平台活动；7：加菜钱; 8: 加送费:9 : 在线支付3%手续费 ; 10 : 餐厅新客立减 ; 11:平台满返 ; 12: 平台新客立减
        /// </summary>
        public int type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 付款金额，单位元
        /// </summary>
        public float money
        {
            get { return m_money; }
            set { m_money = value; }
        }

        /// <summary>
        /// 付款类型名称
        /// </summary>
        public string typeName
        {
            get { return m_typeName; }
            set { m_typeName = value; }
        }

        /// <summary>
        /// 付款流水号
        /// </summary>
        public string tradeNo
        {
            get { return m_tradeNo; }
            set { m_tradeNo = value; }
        }

        /// <summary>
        /// 对于餐前券活动，该参数为美团生成的卡券券码
        /// </summary>
        public string code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        /// <summary>
        /// 对于红包该字段为金额数数量，eg:已领取红包金额数量为100元,那么红包这个字段值为100
        /// </summary>
        public string num
        {
            get { return m_num; }
            set { m_num = value; }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string outTradeNo
        {
            get { return m_outTradeNo; }
            set { m_outTradeNo = value; }
        }
    }
}
