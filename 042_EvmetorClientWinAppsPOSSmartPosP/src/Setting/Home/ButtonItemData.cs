/*
 * Describes one button by name, text and picture. The Image is held by reference as assigned, so
 * the class neither copies nor disposes it.
 */
using System;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.Home
{
    public class ButtonItemData
    {
        private String m_Name;
        private String m_ItemText;
        private Image m_PictureImage;

        public ButtonItemData() { }
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public String ItemText
        {
            get { return m_ItemText; }
            set { m_ItemText = value; }
        }
        public Image PictureImage
        {
            get { return m_PictureImage; }
            set { m_PictureImage = value; }
        }
    }
}
