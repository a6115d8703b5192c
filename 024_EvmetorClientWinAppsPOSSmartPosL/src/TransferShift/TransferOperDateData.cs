/*
 * Holds a shift's first and last operation times as strings, whereas TransferShiftData keeps the
 * same two times as DateTime; nothing here parses or checks the text.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.TransferShift
{
    using System.Runtime.CompilerServices;

    public class TransferOperDateData
    {
        private string m_operFirstTime;
        private string m_operEndTime;

        public string OperFirstTime
        {
            get
            {
                return this.m_operFirstTime;
            }
            set
            {
                this.m_operFirstTime = value;
            }
        }

        public string OperEndTime
        {
            get
            {
                return this.m_operEndTime;
            }
            set
            {
                this.m_operEndTime = value;
            }
        }
    }
}
