/*
 * Pairs a BlockConfig with a list of checked objects; Config starts null and CheckedList starts as
 * an empty list, but both setters accept any value, null included.
 */
using System.Collections.Generic;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    public class BlockFilterData
    {
        private BlockConfig m_config = null;
        private List<object> m_checkedList = new List<object>();
        public BlockFilterData() { }
        public BlockConfig Config
        {
            get { return m_config; }
            set { m_config = value; }
        }
        public List<object> CheckedList
        {
            get { return m_checkedList; }
            set { m_checkedList = value; }
        }
    }
}
