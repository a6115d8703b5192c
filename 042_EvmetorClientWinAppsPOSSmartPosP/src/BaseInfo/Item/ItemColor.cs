/*
 * Stores a skin name, background colour and background image as three plain get/set properties,
 * with no validation and no defaults beyond the field defaults.
 */
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    public class ItemColor
    {
        /// <summary>
        /// Backing field for SkinName; the field spelling differs from the property name.
        /// </summary>
        private string skingName;
        private Color backgroundColor;
        /// <summary>
        /// Holds only the assigned Image reference and never disposes it.
        /// </summary>
        private Image backgroundImage;

        public string SkinName
        {
            get
            {
                return this.skingName;
            }
            set
            {
                this.skingName = value;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
                this.backgroundColor = value;
            }
        }

        public Image BackgroundImage
        {
            get
            {
                return this.backgroundImage;
            }
            set
            {
                this.backgroundImage = value;
            }
        }
    }
}
