/*
 * A data holder for positions and sizes used in content layout: a position and a size each for an
 * ec icon, an icon and the text. Every property simply reads or writes its backing field, and
 * nothing here computes or checks a value. Unset fields keep their struct defaults, a zero Point
 * and a zero SizeF.
 */
using System.Drawing;

namespace Microsoft.WinControls
{
    /// <summary>
    /// Content layout parameters.
    /// </summary>
    internal class ContentParameters
    {
        private Point ecIconPosition;
        private SizeF ecIconSize;
        private Point iconPosition;
        private SizeF iconSize;
        private Point textPosition;
        private SizeF textSize;

        public Point EcIconPostion
        {
            get { return this.ecIconPosition; }
            set { this.ecIconPosition = value; }
        }

        public SizeF EcIonSize
        {
            get { return this.ecIconSize; }
            set { this.ecIconSize = value; }
        }

        public Point IconPosition
        {
            get { return this.iconPosition; }
            set { this.iconPosition = value; }
        }

        public SizeF IconSize
        {
            get { return this.iconSize; }
            set { this.iconSize = value; }
        }

        public Point TextPosition
        {
            get { return this.textPosition; }
            set { this.textPosition = value; }
        }

        public SizeF TextSize
        {
            get { return this.textSize; }
            set { this.textSize = value; }
        }

        public ContentParameters()
        {
        }
    }
}
