/*
 * Serializable description of a label sheet: its size, background and list of element configs.
 * Size is stored in pixels, and mmWidth and mmHeight convert through
 * DesignerEnvironment.PixelScale, which is read on every access.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 设计器标签配置
    /// </summary>
    [Serializable]
    public class PaperConfig 
    {

        public PaperConfig()
        {
            // Replaces the BackgroundData created by the field initializer, so each instance ends
            // up with one fresh background.
            m_background = new BackgroundData();
        }

        /// <summary>
        /// Defaults are taken from DesignerEnvironment when each instance is created.
        /// </summary>
        private int m_width = DesignerEnvironment.PaperDefaultWidth;

        private int m_height = DesignerEnvironment.PaperDefaultHeight;

        private BackgroundData m_background = new BackgroundData();

        private List<DesignerElementConfig> m_elementList = new List<DesignerElementConfig>();

        public int PixelScale
        {
            get { return DesignerEnvironment.PixelScale; }
        }
        /// <summary>
        /// 单位为毫米
        /// </summary>
        public int mmWidth
        {
            get
            {
                // Integer division truncates. Example: 250 pixels at scale 8 reads as 31 mm, and
                // writing 31 back stores 248 pixels.
                return m_width / PixelScale;
            }
            set
            {
                m_width = value * PixelScale;
            }
        }


        /// <summary>
        /// 单位为像素
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// 单位为毫米
        /// </summary>
        public int mmHeight
        {
            get
            {
                return m_height / PixelScale;
            }
            set
            {
                m_height = value * PixelScale;
            }
        }


        /// <summary>
        /// 单位为像素
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public BackgroundData Background
        {
            get { return m_background; }
            set { m_background = value; }
        }

        public List<DesignerElementConfig> ElementList
        {
            get { return m_elementList; }
            set { m_elementList = value; }
        }
    }

}
