/*
 * Plain serializable record for one member category, with its discount and whether members of it
 * can store value or earn points.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType
{
    /// <summary>
    /// 会员类别数据类
    /// </summary>
    [Serializable]
    public class MemberTypeData : BaseData
    {
        private long m_memberTypeId;

        /// <summary>
        /// 会员类别Id
        /// </summary>
        public long MemberTypeId
        {
            get { return m_memberTypeId; }
            set { m_memberTypeId = value; }
        }

        private string m_memberTypeName;


        /// <summary>
        /// 会员类别名称
        /// </summary>
        public string MemberTypeName
        {
            get { return m_memberTypeName; }
            set { m_memberTypeName = value; }
        }

        /// <summary>
        /// A short, like the other discount fields here.
        /// </summary>
        private short m_discountRate;

        /// <summary>
        /// 会员固定折扣
        /// </summary>
        public short DiscountRate
        {
            get { return m_discountRate; }
            set { m_discountRate = value; }
        }

        /// <summary>
        /// The storing flag is a string while the points flag below is an int, so the two are
        /// tested in different ways.
        /// </summary>
        private string m_isSaving;

        /// <summary>
        /// 是否储值
        /// </summary>
        public string IsSaving
        {
            get { return m_isSaving; }
            set { m_isSaving = value; }
        }

        /// <summary>
        /// An int flag, so its default is 0.
        /// </summary>
        private int m_isCountScore;

        /// <summary>
        /// 是否积分
        /// </summary>
        public int IsCountScore
        {
            get { return m_isCountScore; }
            set { m_isCountScore = value; }
        }
    }
}
