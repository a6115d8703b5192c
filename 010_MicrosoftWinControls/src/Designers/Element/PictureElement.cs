/*
 * Picture item on the design surface; it keeps the base behaviour and reports an empty string as
 * its content.
 */
using Microsoft.WinControls.Designers.Common;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Element
{
    public class PictureElement : DesignerElementBase
    {
        public PictureElement(LabelDesigner _designer) : base(_designer)
        {
        }

        public override object GetContent()
        {
            return "";
        }
    }
}
