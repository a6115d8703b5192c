/*
 * DataGridView column that holds child columns in an untyped ArrayList and can point to a parent
 * column, so callers can build a tree of columns.
 */
#region

using System.Collections;
using System.Windows.Forms;

#endregion

namespace Microsoft.WinControls
{
    /// <summary>
    /// 复合式表格的列
    /// </summary>
    public class DataGridViewCrossColumn : DataGridViewColumn
    {
        private ArrayList m_columns = new ArrayList();
        private DataGridViewCrossColumn m_parentColumn = null;

        public DataGridViewCrossColumn()
        {
        }

        public ArrayList Columns
        {
            get { return m_columns; }
        }

        public DataGridViewCrossColumn ParentColumn
        {
            get { return m_parentColumn; }
            // Setting the parent does not add this column to that parent's Columns list; callers
            // must keep both sides in step.
            set { m_parentColumn = value; }
        }
    }
}
