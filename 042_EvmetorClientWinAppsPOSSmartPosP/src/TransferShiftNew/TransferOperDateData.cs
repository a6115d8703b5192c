/*
 * Carries a shift's first and last operation times as strings, while TransferShiftData keeps
 * fields with the same names as DateTime.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew
{
    /// <summary>
    /// This type has no base class and is not marked serializable, unlike the other shift data
    /// types.
    /// </summary>
    public class TransferOperDateData
    {
        public TransferOperDateData()
        {
        }
        #region OperFirstTime
        /// <summary>
        /// The time is kept as text, so parsing and formatting are left to the caller. It stays
        /// null until set.
        /// </summary>
        private string m_operFirstTime;
        /// <summary>
        /// OperFirstTime
        /// </summary>
        public string OperFirstTime
        {
            get { return this.m_operFirstTime; }
            set { this.m_operFirstTime = value; }
        }
        #endregion
        #region OperEndTime
        /// <summary>
        /// Nothing checks that this end time comes after OperFirstTime, or that it is in the same
        /// format.
        /// </summary>
        private string m_operEndTime;
        /// <summary>
        /// OperEndTime
        /// </summary>
        public string OperEndTime
        {
            get { return this.m_operEndTime; }
            set { this.m_operEndTime = value; }
        }
        #endregion
    }
}
