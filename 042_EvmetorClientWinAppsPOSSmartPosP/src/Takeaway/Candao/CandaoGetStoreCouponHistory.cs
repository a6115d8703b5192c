/*
 * Carries one entry of a store's coupon history: the purchase and paid amounts, a cancellation
 * flag and time, the usage status and time, the verifying account and method, and the products the
 * coupon covers. Every member is a plain get/set pair over a private field with no checks, so
 * values come back exactly as assigned. Strings stay null and numbers stay zero until something
 * sets them. The products list reuses CandaoProducts, and the empty constructor never creates it.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    public class CandaoGetStoreCouponHistory
    {
        public CandaoGetStoreCouponHistory()
        {

        }
        /// <summary>
        /// Amounts in this class are floats, so cent values such as 0.1 are held only
        /// approximately; round before comparing or summing buyPrice and dealPrice.
        /// </summary>
        private float m_buyPrice;
        /// <summary>
        /// 购买价格
        /// </summary>
        public float buyPrice
        {
            get { return m_buyPrice; }
            set { m_buyPrice = value; }
        }
        /// <summary>
        /// Held as an int rather than a bool, so any integer can be stored; this class does not
        /// limit it to particular values, and an unset flag reads as zero.
        /// </summary>
        private int m_isCancel;
        /// <summary>
        /// 是否作废
        /// </summary>
        public int isCancel
        {
            get { return m_isCancel; }
            set { m_isCancel = value; }
        }
        private string m_couponCode;
        /// <summary>
        /// 优惠券码
        /// </summary>
        public string couponCode
        {
            get { return m_couponCode; }
            set { m_couponCode = value; }
        }
        private string m_couponStatusDesc;
        /// <summary>
        /// 使用状态
        /// </summary>
        public string couponStatusDesc
        {
            get { return m_couponStatusDesc; }
            set { m_couponStatusDesc = value; }
        }
        /// <summary>
        /// All times in this class are plain strings with no format check or parsing, so ordering
        /// or comparing them here is only textual.
        /// </summary>
        private string m_couponUseTime;
        /// <summary>
        /// 使用时间
        /// </summary>
        public string couponUseTime
        {
            get { return m_couponUseTime; }
            set { m_couponUseTime = value; }
        }
        private string m_cancelTime;
        /// <summary>
        /// 作废时间
        /// </summary>
        public string cancelTime
        {
            get { return m_cancelTime; }
            set { m_cancelTime = value; }
        }
        private string m_dealBeginTime;
        /// <summary>
        /// 购买时间
        /// </summary>
        public string dealBeginTime
        {
            get { return m_dealBeginTime; }
            set { m_dealBeginTime = value; }
        }
        private string m_dealTitle;
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string dealTitle
        {
            get { return m_dealTitle; }
            set { m_dealTitle = value; }
        }
        private float m_dealPrice;
        /// <summary>
        /// 支付金额
        /// </summary>
        public float dealPrice
        {
            get { return m_dealPrice; }
            set { m_dealPrice = value; }
        }
        /// <summary>
        /// verifyAcct and verifyType are free text; nothing here checks verifyType against the
        /// methods its summary names.
        /// </summary>
        private string m_verifyAcct;
        /// <summary>
        /// 核销账号
        /// </summary>
        public string verifyAcct
        {
            get { return m_verifyAcct; }
            set { m_verifyAcct = value; }
        }
        private string m_verifyType;
        /// <summary>
        /// 核销方式，WM系统核销，openAPI核销
        /// </summary>
        public string verifyType
        {
            get { return m_verifyType; }
            set { m_verifyType = value; }
        }
        /// <summary>
        /// Stays null until assigned because the constructor creates nothing, so readers must
        /// handle a missing list.
        /// </summary>
        private List<CandaoProducts> m_products;
        /// <summary>
        /// 商品列表
        /// </summary>
        public List<CandaoProducts> products
        {
            get { return m_products; }
            set { m_products = value; }
        }
    }
}
