/*
 * Holds one member spending allowance record as plain properties: ids, a code and name, an
 * agreement unit and member category, a use type and value, limit switches with a count, and an
 * overdraw flag with a credit line. Each property only stores and returns its field. Numbers
 * default to 0, flags to false and strings to null, and nothing checks ranges or ties a flag to
 * its count.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance
{
    /// <summary>
    /// 会员消费津贴
    /// </summary>
    [Serializable]
    public class AllowanceData:BaseData
    {
        #region Model
        private long m_id;
        private long m_sheetid;
        private string m_code;
        private string m_name;
        private long m_agreementunitId;
        private long m_membercategoryId;
        /// <summary>
        /// A short code whose values are not interpreted here; UseValue is stored alongside it
        /// unchanged.
        /// </summary>
        private short m_usetype;
        private decimal m_usevalue;
        private bool m_issavinglimit;
        private bool m_ismarketlimit;
        /// <summary>
        /// Stored independently of IsMarketLimit, so setting a count while the flag is false is not
        /// rejected.
        /// </summary>
        private int m_marketlimitcount;
        private bool m_isoverdraw;
        /// <summary>
        /// Kept even when IsOverdraw is false, because no check links the two.
        /// </summary>
        private decimal m_creditline;

        public long Id
        {
            set { m_id = value; }
            get { return m_id; }
        }
        public long SheetId
        {
            set { m_sheetid = value; }
            get { return m_sheetid; }
        }
        public string Code
        {
            set { m_code = value; }
            get { return m_code; }
        }
        public string Name
        {
            set { m_name = value; }
            get { return m_name; }
        }
        /// <summary>
        /// 协议单位Id
        /// </summary>
        public long AgreementUnitId
        {
            get
            {
                return m_agreementunitId;
            }
            set
            {
                m_agreementunitId = value;
            }
        }
        public long MemberCategoryId
        {
            set { m_membercategoryId = value; }
            get { return m_membercategoryId; }
        }
        public short UseType
        {
            set { m_usetype = value; }
            get { return m_usetype; }
        }
        public decimal UseValue
        {
            set { m_usevalue = value; }
            get { return m_usevalue; }
        }
        public bool IsSavingLimit
        {
            set { m_issavinglimit = value; }
            get { return m_issavinglimit; }
        }
        public bool IsMarketLimit
        {
            set { m_ismarketlimit = value; }
            get { return m_ismarketlimit; }
        }
        public int MarketLimitCount
        {
            set { m_marketlimitcount = value; }
            get { return m_marketlimitcount; }
        }
        public bool IsOverdraw
        {
            set { m_isoverdraw = value; }
            get { return m_isoverdraw; }
        }
        public decimal CreditLine
        {
            set { m_creditline = value; }
            get { return m_creditline; }
        }
        #endregion Model

    }
}
