/*
 * Holds the settings of one member category as a serializable base-data record: its identity,
 * discount settings, several on/off values and a default deposit amount. Each property only reads
 * or writes its own backing field, so no value is derived or range-checked here.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType
{
    /// <summary>
    /// 会员类别
    /// </summary>
    [Serializable]
    public class MemberTypeData : Common.ComBase.BaseData
    {
        private long m_memberTypeId;
        private string m_memberTypeName;
        private Int16 m_discountRate;
        /// <summary>
        /// 是否可充值
        /// </summary>
        private String m_isSaving;

        /// <summary>
        /// These on/off values use mixed types: the saving value is a string, the score and
        /// book-open values are Int32 and the non-return value is bool, so each must be compared in
        /// its own type.
        /// </summary>
        private Int32 m_isCountScore;
        private Int32 m_isbookOpen;
        private bool m_nonReturn;

        /// <summary>
        /// Holds a DiscountWay enum value, which is the enum's zero value until assigned.
        /// </summary>
        private DiscountWay m_discountWay;

        /// <summary>
        /// 会员生日当日折扣率
        /// </summary>
        private int m_MemberDayDiscount;


        /// <summary>
        /// Decimal keeps the deposit amount exact in base ten, which suits money.
        /// </summary>
        private decimal m_depositAmt;

        #region ...     属性     ...

        /// <summary>
        /// 会员类别ID
        /// </summary>
        public long MemberTypeId
        {
            get { return m_memberTypeId; }
            set { m_memberTypeId = value; }
        }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string MemberTypeName
        {
            get { return m_memberTypeName; }
            set { m_memberTypeName = value; }
        }

        /// <summary> 会员类别折扣(消费优惠折扣)</summary>
        /// <remarks>会员类别折扣(消费优惠折扣)</remarks>
        public Int16 DiscountRate
        {
            get { return m_discountRate; }
            set { m_discountRate = value; }
        }

        /// <summary>储值优惠标志(0不可储值1可储值)</summary>
        /// <remarks>储值优惠标志(0不可储值1可储值)</remarks>
        public String IsSaving
        {
            get { return m_isSaving; }
            set { m_isSaving = value; }
        }

        /// <summary>会员类别是否计算积分</summary>
        /// <remarks>会员类别是否计算积分(0不计算1计算)</remarks>
        public Int32 IsCountScore
        {
            get { return m_isCountScore; }
            set { m_isCountScore = value; }
        }

        /// <summary>
        /// 会员折扣方式
        /// </summary>
        public DiscountWay DiscountWay
        {
            get { return m_discountWay; }
            set { m_discountWay = value; }
        }

        public int IsBookOpen
        {
            get { return m_isbookOpen; }
            set { m_isbookOpen = value; }
        }

        public bool NonReturn
        {
            get { return m_nonReturn; }
            set { m_nonReturn = value; }
        }

        /// <summary>
        /// Its backing field is an int while DiscountRate is Int16, so the two rates are not stored
        /// alike.
        /// </summary>
        public int MemberDayDiscount
        {
            get { return this.m_MemberDayDiscount; }
            set { this.m_MemberDayDiscount = value; }
        }

        /// <summary>
        /// 会员类别默认开卡金额
        /// </summary>
        public decimal DepositAmt
        {
            get { return m_depositAmt; }
            set { m_depositAmt = value; }
        }
        #endregion
    }

}
