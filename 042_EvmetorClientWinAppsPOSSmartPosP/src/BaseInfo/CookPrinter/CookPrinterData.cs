/*
 * Holds one kitchen printer row: numeric id, code, name, optional sort number, parent id and name,
 * plus a SelectedQuantity kept outside the Model region. All properties simply store and return
 * their fields. SortNo is nullable, so a printer without a sort number reads null rather than 0,
 * while ParentId defaults to 0.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.CookPrinter
{
    /// <summary>
    /// table_cookprinter 
    /// 后厨打印机表
    /// </summary>
    [Serializable]
    public class CookPrinterData : BaseData
    {
        #region Model
        private int m_cookPrinterId;
        private string m_cookPrinterCode;
        private string m_cookPrinterName;
        /// <summary>
        /// Nullable, so callers that sort by it must decide where null entries go.
        /// </summary>
        private int? m_sortNo;
        /// <summary>
        /// An int here, while CookPrinterQuery.ParentId is a long, so copying from this class to
        /// the query converts implicitly but the reverse direction needs a cast.
        /// </summary>
        private int m_parentId;
        private string m_parentName;
        /// <summary>
        /// A decimal, so fractional quantities are allowed, and nothing here keeps the value
        /// non-negative.
        /// </summary>
        private decimal m_selectedQuantity;

        /// <summary>
        /// 后厨打印机ID
        /// </summary>
        public int CookPrinterId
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
        public int ParentId
        {
            set { m_parentId = value; }
            get { return m_parentId; }
        }

        public string ParentName
        {
            set { m_parentName = value; }
            get { return m_parentName; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int? SortNo
        {
            set { m_sortNo = value; }
            get { return m_sortNo; }
        }
        #endregion Model

        /// <summary>
        /// 选择的数量
        /// </summary>
        public decimal SelectedQuantity
        {
            get
            {
                return m_selectedQuantity;
            }

            set
            {
                m_selectedQuantity = value;
            }
        }
    }
}
