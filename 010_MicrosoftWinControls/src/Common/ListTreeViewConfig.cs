/*
 * Holds settings as plain values: each property reads and writes its field with no checks and no
 * change notices. Every string and object value defaults to null, Indent defaults to 12, and
 * MarkSign starts as a new instance.
 */
namespace Microsoft.WinControls.Common
{
    public class ListTreeViewConfig
    {
        private string m_ecIconPropertyName = null;
        private string m_rowSpanPropertyName = null;
        private string m_statusPropertyName = null;
        /// <summary>
        /// Typed as object, so a value of any kind can be stored for the collapsed state and,
        /// below, for the expanded state.
        /// </summary>
        private object m_collapsedValue = null;
        private object m_expandedValue = null;
        private string m_parentPropertyName = null;
        private string m_childListName = null;
        private int m_indent = 12;
        /// <summary>
        /// Each config gets its own MarkSign, so changing one config's mark leaves another alone
        /// unless the same object is assigned to both.
        /// </summary>
        private MarkSign m_markSign = new MarkSign();
        public ListTreeViewConfig() { }
        public string EcIconPropertyName
        {
            get { return m_ecIconPropertyName; }
            set { m_ecIconPropertyName = value; }
        }
        public string RowSpanPropertyName
        {
            get { return m_rowSpanPropertyName; }
            set { m_rowSpanPropertyName = value; }
        }
        public string StatusPropertyName
        {
            get { return m_statusPropertyName; }
            set { m_statusPropertyName = value; }
        }
        public object CollapsedValue
        {
            get { return m_collapsedValue; }
            set { m_collapsedValue = value; }
        }
        public object ExpandedValue
        {
            get { return m_expandedValue; }
            set { m_expandedValue = value; }
        }
        public string ParentPropertyName
        {
            get { return m_parentPropertyName; }
            set { m_parentPropertyName = value; }
        }
        public string ChildListName
        {
            get { return m_childListName; }
            set { m_childListName = value; }
        }
        public int Indent
        {
            get { return m_indent; }
            set { m_indent = value; }
        }
        public MarkSign MarkSign
        {
            get { return m_markSign; }
            set { m_markSign = value; }
        }
    }
}
