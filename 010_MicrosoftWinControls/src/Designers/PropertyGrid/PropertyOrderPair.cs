/*
 * Sort key that pairs a property name with an order number: CompareTo ranks the lower order first
 * and breaks ties with string.Compare on the names.
 */
using System;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    public class PropertyOrderPair : IComparable
    {
        int m_order;
        string m_name;
        public PropertyOrderPair(string _name, int _order)
        {
            m_order = _order;
            m_name = _name;
        }
        public string Name
        {
            get { return m_name; }
        }
        public int CompareTo(Object obj)
        {
            // E.g. ("B", 1) against ("A", 2): other is 2, which is greater than 1, so the result
            // is -1 and B comes first.
            int other = ((PropertyOrderPair)obj).m_order;
            if (other == m_order)
            {
                string objName = ((PropertyOrderPair)obj).m_name;
                return (string.Compare(m_name, objName));
            }
            else if (other > m_order)
            {
                return -1;
            }
            return 1;
        }
    }
}
