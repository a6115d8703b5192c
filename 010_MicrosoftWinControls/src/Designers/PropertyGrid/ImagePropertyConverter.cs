/*
 * Converter for Image properties that keeps ExpandableObjectConverter behaviour but reports no
 * sub-properties, so the grid offers no expand button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 【Image属性】转换器
    /// </summary>
    public class ImagePropertyConverter: System.ComponentModel.ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
