/*
 * Holds the start and end of one shift period as text strings. No parsing or ordering check
 * happens, so callers must agree on the format and convert to DateTime before comparing these with
 * TransferShiftData's times.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift
{
    /// <summary>
    /// 班次时间段
    /// </summary>
    public class TransferOperDateData
    {
        #region 成员

        /// <summary>
        /// Null until set. An end earlier than the start is accepted.
        /// </summary>
        private string m_operFirstTime;
        /// <summary>
        /// 班次时间开始
        /// </summary>
        public string OperFirstTime
        {
            get { return m_operFirstTime; }
            set { m_operFirstTime = value; }
        }

        private string m_operEndTime;
        /// <summary>
        /// 班次时间结束
        /// </summary>
        public string OperEndTime
        {
            get { return m_operEndTime; }
            set { m_operEndTime = value; }
        }

        #endregion
    }
}
