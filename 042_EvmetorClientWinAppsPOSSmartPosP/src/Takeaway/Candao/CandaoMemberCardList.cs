/*
 * Describes one stored-value card used for payment: its type, the card code, the amount to take
 * from it and its password. All four are plain field-backed properties that start as null or 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    /// <summary>
    /// 使用的会员储值卡
    /// </summary>
    public class CandaoMemberCardList
    {
        private string m_ecardType;
        private string m_payCode;
        /// <summary>
        /// The amount is a double, while the balance in a card check is a float, so comparing the
        /// two mixes precisions.
        /// </summary>
        private double m_amount;
        private string m_password;
        /// <summary>
        /// 会员卡类型，stored–实体卡；pre-小程序预存卡（微信储值卡、微信次卡和微信礼品卡都属于pre类型；由于微信储值卡和微信次卡与微信礼品卡属于两个营销渠道，因此礼品卡存在相同或不相同的卡面卡号，这边通过流水号区分)；charge–估值卡（外卖端不支持估值，固定传stored）
        /// </summary>
        public string ecardType
        {
            get { return m_ecardType; }
            set { m_ecardType = value; }
        }
        /// <summary>
        /// 会员储值卡卡号或二维码
        /// </summary>
        public string payCode
        {
            get { return m_payCode; }
            set { m_payCode = value; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public double amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }
        /// <summary>
        /// 会员储值卡密码（不使用储值卡余额支付时为"")
        /// </summary>
        public string password
        {
            get { return m_password; }
            set { m_password = value; }
        }
    }
}
