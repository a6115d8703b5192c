/*
 * Holds three receipt layout flags, all false by default: two backing-field properties and one
 * auto-property, IsNewLine.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket
{
    /// <summary>
    /// 小票优化
    /// </summary>
    public class ReceiptBaseMoreModel
    {
        /// <summary>
        /// 小票打印几人
        /// </summary>
        private bool m_isPrintConsumerCount = false;
        /// <summary>
        /// Separate from the KitchenMoreModel property of the same name, so the two hold
        /// independent values.
        /// </summary>
        public bool IsPrintConsumerCount
        {
            get { return this.m_isPrintConsumerCount; }
            set { this.m_isPrintConsumerCount = value; }
        }

        /// <summary>
        /// 小票打印营业部
        /// </summary>
        private bool m_isPrintCurrentSorce = false;
        public bool IsPrintCurrentSorce
        {
            get { return this.m_isPrintCurrentSorce; }
            set { this.m_isPrintCurrentSorce = value; }
        }

        /// <summary>
        /// 小票菜品打印的时候是否换行
        /// </summary>
        public bool IsNewLine { get; set; } = false;
    }
}
