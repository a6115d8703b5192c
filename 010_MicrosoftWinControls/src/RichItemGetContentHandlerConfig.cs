/*
 * Bundles the arguments for a content handler call: the calling component, the handler itself,
 * data, value, extra parameters, the drawing bounds and a hot-area offset. Caller, handler, data
 * and value are typed object, so the receiving code must cast them to what it expects. All members
 * start empty or null.
 */
using System.Drawing;

namespace Microsoft.WinControls
{
    public class RichItemGetContentHandlerConfig
    {
        /// <summary>
        /// 构件的引用。
        /// </summary>
        private object m_caller;

        /// <summary>
        /// 获取内容的处理器。
        /// </summary>
        private object m_getContentHandler;

        /// <summary>
        ///  数据。
        /// </summary>
        private object m_data;

        /// <summary>
        ///  值。
        /// </summary>
        private object m_value;

        /// <summary>
        ///  附加的参数。
        /// </summary>
        private object[] m_parameters;

        /// <summary>
        ///  当前绘制的区域。
        /// </summary>
        private Rectangle m_bounds;

        /// <summary>
        /// 当前活动区域的坐标X偏移值。相对于m_bounds。
        /// </summary>
        private int m_hotAreaOffsetX;

        /// <summary>
        /// 当前活动区域的坐标Y偏移值。相对于m_bounds。
        /// </summary>
        private int m_hotAreaOffsetY;

        /// <summary>
        /// Typed object, so any component can be stored and the reader must cast it.
        /// </summary>
        public object Caller
        {
            get { return m_caller; }
            set { m_caller = value; }
        }

        /// <summary>
        /// Stored as object rather than a delegate type, so it must be cast before it can be
        /// invoked.
        /// </summary>
        public object GetContentHandler
        {
            get { return m_getContentHandler; }
            set { m_getContentHandler = value; }
        }

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Null until assigned. Readers get the stored array reference itself.
        /// </summary>
        public object[] Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        /// <summary>
        /// Rectangle is a struct, so the getter returns a copy. Changing that copy's fields does
        /// not change the stored bounds.
        /// </summary>
        public Rectangle Bounds
        {
            get { return m_bounds; }
            set { m_bounds = value; }
        }

        /// <summary>
        /// Relative to Bounds. For example, with Bounds.X = 100 and an offset of 12, the hot area
        /// starts at X = 112.
        /// </summary>
        public int HotAreaOffsetX
        {
            get { return m_hotAreaOffsetX; }
            set { m_hotAreaOffsetX = value; }
        }

        /// <summary>
        /// Relative to Bounds.Y, in the same way as the X offset.
        /// </summary>
        public int HotAreaOffsetY
        {
            get { return m_hotAreaOffsetY; }
            set { m_hotAreaOffsetY = value; }
        }
    }
}
