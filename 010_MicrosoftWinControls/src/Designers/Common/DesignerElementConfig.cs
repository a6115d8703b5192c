/*
 * Serializable settings for one designer element. They hold its kind, which defaults to Label, its
 * position and size, all zero, and its auto-size flag. They also hold a background, text, a bold
 * flag, a font, a text length, an image and a field name. Every member is a plain property with no
 * validation, so consumers decide how the values are used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    [Serializable]
    public class DesignerElementConfig
    {
        private DesignerElementType m_elementType = DesignerElementType.Label;
        public DesignerElementType ElementType
        {
            get { return m_elementType; }
            set { m_elementType = value; }
        }

        private bool m_autoSize;
        public bool AutoSize
        {
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }

        private int m_left = 0;
        public int Left
        {
            get { return m_left; }
            set { m_left = value; }
        }

        private int m_top = 0;
        public int Top
        {
            get { return m_top; }
            set { m_top = value; }
        }

        private int m_width = 0;
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private int m_height = 0;
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// Each config gets its own BackgroundData, so instances never share one background object.
        /// </summary>
        private BackgroundData m_background = new BackgroundData();

        public BackgroundData Background
        {
            get { return m_background; }
            set { m_background = value; }
        }

        private string m_text;
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Kept separately from the Font, whose default style is Regular; the two are not
        /// synchronized.
        /// </summary>
        private bool m_bold;
        public bool Bold
        {
            get { return m_bold; }
            set { m_bold = value; }
        }

        /// <summary>
        /// The size is given in GraphicsUnit.Pixel, so 12 means pixels, not points.
        /// </summary>
        private Font m_font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// Stored on its own and not computed from Text, so it stays 0 unless it is set.
        /// </summary>
        private int m_textLength = 0;
        public int TextLength
        {
            get { return m_textLength; }
            set { m_textLength = value; }
        }

        private Image m_image;
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }

        private string m_fieldName;
        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }
    }
}
