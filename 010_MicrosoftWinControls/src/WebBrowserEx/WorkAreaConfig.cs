/*
 * Holds the position, size, back colour and address of a work area as plain settable values with
 * no checks.
 */
using System.Drawing;

namespace Microsoft.WinControls.WebBrowserEx
{
    public class WorkAreaConfig
    {
        /// <summary>
        /// Defaults are Top and Left -100, a size of 800 by 650, a Transparent back colour and a
        /// null Url; negative or zero values are stored unchanged.
        /// </summary>
        private int m_top = -100;
        private int m_left = -100;
        private int m_width = 800;
        private int m_height = 650;
        private Color m_backColor = Color.Transparent;
        private string m_url = null;
        public WorkAreaConfig() { }
        public int Top
        {
            get { return m_top; }
            set { m_top = value; }
        }
        public int Left
        {
            get { return m_left; }
            set { m_left = value; }
        }
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }
        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }
    }
}
