/*
 * Holds one promotion strategy's id, name, sheet number and reduction amount as plain stored
 * values. It has no behavior and is not marked [Serializable].
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Wct
{
    /// <summary>
    /// 优惠策略Wct信息
    /// </summary>
    public class WctPromotion
    {
        #region 成员

        /// <summary>
        /// Id and amount start at 0, and name and sheet number start at null.
        /// </summary>
        private long m_proId = 0;
        private string m_name;
        private string m_sheetNo;
        /// <summary>
        /// double, unlike the decimal money values elsewhere. Converting it to decimal needs an
        /// explicit cast, and binary floating point holds cent values such as 0.1 only
        /// approximately.
        /// </summary>
        private double m_reductionAmount = 0;

        /// <summary>
        /// 策略Id
        /// </summary>
        public long ProId
        {
            get { return m_proId; }
            set { m_proId = value; }
        }

        /// <summary>
        /// 策略名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// 策略对应编号
        /// </summary>
        public string SheetNo
        {
            get { return m_sheetNo; }
            set { m_sheetNo = value; }
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public double ReductionAmount
        {
            get { return m_reductionAmount; }
            set { m_reductionAmount = value; }
        }

        #endregion

    }
}
