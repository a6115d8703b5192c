/*
 * Property group with two view configurations, DefaultView and ListView, each starting as its own
 * DefaultViewConfig. Content serialization makes the designer write out each object's members
 * instead of replacing the object.
 */
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.ListView;
using System.ComponentModel;

namespace Microsoft.WinControls.CheckedSet
{
    public class UserViews : PropertyBase
    {
        private DefaultViewConfig m_defaultView = new DefaultViewConfig();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewConfig DefaultView
        {
            get { return m_defaultView; }
            set { m_defaultView = value; }
        }

        private DefaultViewConfig m_listView = new DefaultViewConfig();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewConfig ListView
        {
            get { return m_listView; }
            set { m_listView = value; }
        }
    }


}
