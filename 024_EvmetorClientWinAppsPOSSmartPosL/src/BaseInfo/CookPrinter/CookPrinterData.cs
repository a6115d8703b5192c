/*
 * Record for a production department (出品部门): its id, code and name, a parent id and name that form
 * a hierarchy, an optional sort number, and a selected quantity. All members are plain
 * field-backed properties. Hierarchy is expressed only through ParentId and ParentName; no child
 * list or parent object is kept.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.CookPrinter
{
    /// <summary>
    /// 出品部门类
    /// </summary>
    [System.Serializable]
    public class CookPrinterData : BaseData
    {
        /// <summary>
        /// An int here, while CookPrinterQuery uses long ids, so query values must fit in int to
        /// match.
        /// </summary>
        private int m_cookPrinterId;
        private string m_cookPrinterCode;
        private string m_cookPrinterName;
        /// <summary>
        /// Nullable so that "no sort number given" (null) stays distinct from a real sort number of
        /// 0.
        /// </summary>
        private int? m_sortNo = null;
        /// <summary>
        /// Defaults to 0, which is the top-level value described on ParentId, so a new record
        /// counts as top-level until a parent is assigned.
        /// </summary>
        private int m_parentId;
        /// <summary>
        /// ParentName is not derived from ParentId, so the two must be kept consistent by whoever
        /// fills them.
        /// </summary>
        private string m_parentName;

        /// <summary>
        /// A working value kept alongside the department, defaulting to 0. Nothing in this class
        /// resets it between uses.
        /// </summary>
        private decimal m_selectedQuantity;

        public CookPrinterData()
        { 
        }

        /// <summary>
        /// 出品部门编号
        /// </summary>
        public int CookPrinterId
        {
            get { return m_cookPrinterId; }
            set { m_cookPrinterId = value; }
        }

        /// <summary>
        /// 出品部门编码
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
        /// 上级ID,如果出品部门名称中有大类，表示顶级为大类,否则顶级为0
        /// </summary>
        public int ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        /// <summary>
        /// 上级名称
        /// </summary>
        public string ParentName
        {
            get { return m_parentName; }
            set { m_parentName = value; }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public int? SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }

        /// <summary>
        /// 选中的数量
        /// </summary>
        public decimal SelectedQuantity
        {
            get { return m_selectedQuantity; }
            set { m_selectedQuantity = value; }
        }
    }
}
