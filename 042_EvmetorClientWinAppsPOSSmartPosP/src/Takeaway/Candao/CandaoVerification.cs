/*
 * Holds the result lists of a check: card balances and discount results. The referential and
 * preferential properties read and write the same field, so a list bound under either name is
 * visible under both, and setting one replaces the other.
 */
using System.Collections.Generic;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    /// <summary>
    /// 校验类返回信息
    /// </summary>
    public class CandaoVerification
    {
        private List<CandaoEcardList> m_ecardList;
        private List<CandaoPreferentialList> m_preferential;

        /// <summary>
        /// 会员储值卡余额信息（允许会员储值卡抵扣时返回）,服务端异常时为 null
        /// </summary>
        public List<CandaoEcardList> ecardList
        {
            get { return m_ecardList; }
            set { m_ecardList = value; }
        }
        /// <summary>
        /// 优惠信息（允许优惠抵扣时返回）,服务端异常时为 null
        /// </summary>
        public List<CandaoPreferentialList> referential
        {
            get { return m_preferential; }
            set { m_preferential = value; }
        }
        /// <summary>
        /// 优惠信息（与 referential 共用同一字段，按服务端返回的键名绑定）
        /// </summary>
        public List<CandaoPreferentialList> preferential
        {
            get { return m_preferential; }
            set { m_preferential = value; }
        }
    }
}
