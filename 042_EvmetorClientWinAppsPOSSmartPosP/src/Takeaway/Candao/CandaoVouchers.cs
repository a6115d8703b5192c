/*
 * Describes one voucher: its ids, face amount, purchase price, name, cover image address and
 * expiry. It is marked Serializable, so runtime serialization includes all seven private fields.
 * Every property is a plain pass-through over its field.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    /// <summary>
    /// 券信息
    /// </summary>
    [Serializable]
    public class CandaoVouchers
    {
        private string m_voucherId;
        private string m_voucherNo;
        /// <summary>
        /// The amount is a double but buyPrice is a float, so arithmetic between them widens the
        /// float and can show small rounding differences; 9.9f, for example, widens to about
        /// 9.8999996.
        /// </summary>
        private double m_amount;
        private float m_buyPrice;
        private string m_voucherName;
        private string m_sImgUrl;
        /// <summary>
        /// Kept as the raw string and never parsed into a time here, so any comparison with the
        /// current time must convert it first.
        /// </summary>
        private string m_endTime;


        /// <summary>
        /// The empty constructor leaves every field as null or 0 until the setters run.
        /// </summary>
        public CandaoVouchers()
        {
        }

        /// <summary>
        /// 营销主ID
        /// </summary>
        public string voucherId
        {
            get { return m_voucherId; }
            set { m_voucherId = value; }
        }
        /// <summary>
        /// eCard券号（固定20位）
        /// </summary>
        public string voucherNo
        {
            get { return m_voucherNo; }
            set { m_voucherNo = value; }
        }
        /// <summary>
        /// 金额（代金券金额、兑换券金额或券面额）
        /// </summary>
        public double amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }
        /// <summary>
        /// 购买金额
        /// </summary>
        public float buyPrice
        {
            get { return m_buyPrice; }
            set { m_buyPrice = value; }
        }
        /// <summary>
        /// 券名称
        /// </summary>
        public string voucherName
        {
            get { return m_voucherName; }
            set { m_voucherName = value; }
        }
        /// <summary>
        /// 券封面
        /// </summary>
        public string sImgUrl
        {
            get { return m_sImgUrl; }
            set { m_sImgUrl = value; }
        }
        /// <summary>
        /// 有效截止时间戳
        /// </summary>
        public string endTime
        {
            get
            {
                return m_endTime;
            }
            set
            {
                m_endTime = value;
            }
        }
    }
}
