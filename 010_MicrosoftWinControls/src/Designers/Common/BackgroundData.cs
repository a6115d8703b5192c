/*
 * Serializable holder that pairs a background Image with a Padding; both start unset (null image,
 * zero padding) and are plain get/set values with no checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 背景数据
    /// </summary>
    [Serializable]
    public class BackgroundData
    {
        private Padding m_margin;
        /// <summary>
        /// 拉伸边距
        /// </summary>
        public Padding Margin
        {
            get { return m_margin; }
            set { m_margin = value; }
        }

        private Image m_image;
        /// <summary>
        /// 背景图片
        /// </summary>
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }
    }
}
