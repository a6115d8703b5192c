/*
 * Holds the settings of one printed content item: its text, the font it is printed in (9-point by
 * default) and a flag marking it as an image.
 */
using System;
using System.Drawing;

namespace MellaFen.Client.PrintDriver.Channel
{
    public  class PrintOutContentLable
    {
        /// <summary>
        /// False by default, so a new item counts as text.
        /// </summary>
        private bool m_isimaged;
        private string m_text = "";
        private Font m_contentfont = new Font("宋体", 9);

        public PrintOutContentLable() { }
        public String Text
        {
            get { return m_text; }
            set { m_text= value; }
        }

        public Font ContentFont
        {
            get {return m_contentfont ;}
            set {m_contentfont =value ;}
        }

        public bool IsImage
        {
            get { return m_isimaged; }
            set { m_isimaged = value; }
        }

    }
}
