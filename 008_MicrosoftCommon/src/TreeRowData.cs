/*
 * Describes one node of a tree for display: its identity, labels, tip, icons, sort order, a parent
 * link, and untyped source and tag objects. Flags and status are strings rather than bool or enum
 * values. The constructor does nothing, so every field keeps its initializer.
 */
using System;

namespace Microsoft.Common
{
    /// <summary>
    /// 树行数据类
    /// </summary>
    [Serializable]
    public class TreeRowData
    {
        private string m_id;
        private string m_name;
        private string m_text;
        private string m_tip;
        private string m_type;
        /// <summary>
        /// Starts as "0", so a new row is unchecked until it is set to "1".
        /// </summary>
        private string m_checked = "0";
        /// <summary>
        /// Defaults to "0", so rows are leaf data unless they are marked as folders.
        /// </summary>
        private string m_isFolder = "0";
        /// <summary>
        /// Defaults to 0 when it is never set.
        /// </summary>
        private int m_idx;
        private string m_iconExpanded;
        private string m_iconCollapsed;
        /// <summary>
        /// Defaults to "0", the newly created state in the Status code list.
        /// </summary>
        private string m_status = "0";

        /// <summary>
        /// Source and Tag accept any object and are only stored and returned by this class.
        /// </summary>
        private Object m_source;
        private Object m_tag;
        /// <summary>
        /// The parent is referenced by its id string and not by object, so the row holds no
        /// reference to its parent; the value stays null until set.
        /// </summary>
        private String m_parentId;

        public TreeRowData()
        { }

        /// <summary>
        /// 是否选中1：选中；0：非选中
        /// </summary>
        public string Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        /// <summary>
        /// 编码
        /// </summary>
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// 提示
        /// </summary>
        public string Tip
        {
            get { return m_tip; }
            set { m_tip = value; }
        }

        /// <summary>
        /// 数据来源类型
        /// </summary>
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 是否文件夹 1：文件夹 0：节点数据，默认 0
        /// </summary>
        public string IsFolder
        {
            get { return m_isFolder; }
            set { m_isFolder = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int Idx
        {
            get { return m_idx; }
            set { m_idx = value; }
        }

        /// <summary>
        /// 展开状态的图标
        /// </summary>
        public string IconExpanded
        {
            get { return m_iconExpanded; }
            set { m_iconExpanded = value; }
        }

        /// <summary>
        /// 合拢状态的图标
        /// </summary>
        public string IconCollapsed
        {
            get { return m_iconCollapsed; }
            set { m_iconCollapsed = value; }
        }

        /// <summary>
        /// 数据状态 0：新创建；1：在库中读取；2：未变化；3：已变化；4：已删除；
        /// </summary>
        public string Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public Object Source
        {
            set { m_source = value; }
            get { return m_source; }
        }

        public Object Tag
        {
            set { m_tag = value; }
            get { return m_tag; }
        }

        public String ParentId
        {
            set { m_parentId = value; }
            get { return m_parentId; }
        }
    }
}
