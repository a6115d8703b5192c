/*
 * Bundles the settings of a group selector: header and item style objects, selection flags, a data
 * source member name, child items and padding. Each property just stores what is set, without
 * checks.
 */
using System.Collections.Generic;
using Microsoft.WinControls.Common;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public class GroupConfig
    {
        /// <summary>
        /// Not initialised, so it starts false, like m_isOnlySelectOne.
        /// </summary>
        private bool m_isAllowEmpty;
        /// <summary>
        /// A new style object is made for each config, so two configs share a style only if the
        /// same object is assigned to both.
        /// </summary>
        private GroupHeaderConfig m_headerStyle = new GroupHeaderConfig();
        private GroupItemConfig m_itemStyle = new GroupItemConfig();
        private bool m_isOnlySelectOne = false;
        private string m_itemDataSourceMember = null;
        /// <summary>
        /// Starts as an empty list so callers can add to ChildItems at once; the setter may replace
        /// it with null.
        /// </summary>
        private List<Microsoft.WinControls.Common.RichLabelItem> m_childItems = new List<RichLabelItem>();
        /// <summary>
        /// new Padding() has all four sides set to zero.
        /// </summary>
        private Padding m_padding = new Padding();
        public GroupConfig() { }
        public GroupHeaderConfig HeaderStyle
        {
            get { return m_headerStyle; }
            set { m_headerStyle = value; }
        }
        public GroupItemConfig ItemStyle
        {
            get { return m_itemStyle; }
            set { m_itemStyle = value; }
        }
        public bool IsOnlySelectOne
        {
            get { return m_isOnlySelectOne; }
            set { m_isOnlySelectOne = value; }
        }
        public bool IsAllowEmpty
        {
            get { return this.m_isAllowEmpty; }
            set { this.m_isAllowEmpty = value; }
        }
        public string ItemDataSourceMember
        {
            get { return m_itemDataSourceMember; }
            set { m_itemDataSourceMember = value; }
        }
        public List<Microsoft.WinControls.Common.RichLabelItem> ChildItems
        {
            get { return m_childItems; }
            set { m_childItems = value; }
        }
        public Padding Padding
        {
            get { return m_padding; }
            set { m_padding = value; }
        }
    }
}
