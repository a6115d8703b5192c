/*
 * Query filter with printer id, code, name and parent id on top of BaseQuery. The setters store
 * values unchecked, and ParentId alone starts at a nonzero sentinel.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.CookPrinter
{
    /// <summary>
    /// Query
    /// </summary>
    [Serializable]
    public class CookPrinterQuery : BaseQuery
    {
        private long m_cookPrinterId;
        private string m_cookPrinterCode;
        private string m_cookPrinterName;
        /// <summary>
        /// Starts at -99, so an untouched query carries -99 rather than 0, and 0 remains an
        /// ordinary parent value that a caller can set.
        /// </summary>
        private long m_parentId = -99;

        /// <summary>
        /// 后厨打印机ID
        /// </summary>
        public long CookPrinterId
        {
            set { m_cookPrinterId = value; }
            get { return m_cookPrinterId; }
        }
        /// <summary>
        /// 后厨打印机编码
        /// </summary>
        public string CookPrinterCode
        {
            set { m_cookPrinterCode = value; }
            get { return m_cookPrinterCode; }
        }
        /// <summary>
        /// 后厨打印机名称
        /// </summary>
        public string CookPrinterName
        {
            set { m_cookPrinterName = value; }
            get { return m_cookPrinterName; }
        }
        public long ParentId
        {
            set { m_parentId = value; }
            get { return m_parentId; }
        }
    }
}
