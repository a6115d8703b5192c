using System;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 属性在属性表中的显示顺序（PropertySorter按它排序）
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        private int m_order;

        public PropertyOrderAttribute(int _order)
        {
            m_order = _order;
        }

        public int Order
        {
            get { return m_order; }
        }
    }
}
