/*
 * Filter criteria for looking up production departments, added to BaseQuery. The id is meant for
 * exact matching and the code for fuzzy matching. ParentId starts at -99 rather than 0, so a query
 * that never sets it is distinguishable from one that asks for parent 0.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.CookPrinter
{
    /// <summary>
    /// 出品部门查询类
    /// </summary>
    [System.Serializable]
    public class CookPrinterQuery : BaseQuery
    {
        /// <summary>
        /// A long, while CookPrinterData.CookPrinterId is an int. It defaults to 0, the same as an
        /// id that was never set.
        /// </summary>
        private long m_cookPrinterId;
        private string m_cookPrinterCode;
        private string m_cookPrinterName;
        /// <summary>
        /// Because 0 is the top-level parent value in CookPrinterData, this default keeps "parent
        /// filter not set" apart from "top-level only".
        /// </summary>
        private long m_parentId = -99;

        public CookPrinterQuery()
        { 
        }

        /// <summary>
        /// 出品部门编号，用于精准匹配
        /// </summary>
        public long CookPrinterId
        {
            get { return m_cookPrinterId; }
            set { m_cookPrinterId = value; }
        }

        /// <summary>
        /// 出品部门编码,用于模糊匹配
        /// </summary>
        public string CookPrinterCode
        {
            get { return m_cookPrinterCode; }
            set { m_cookPrinterCode = value; }
        }

        /// <summary>
        /// 出品部门名称
        /// </summary>
        public string CookPrinterName
        {
            get { return m_cookPrinterName; }
            set { m_cookPrinterName = value; }
        }

        /// <summary>
        /// 上级编号ID
        /// </summary>
        public long ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }
    }
}
