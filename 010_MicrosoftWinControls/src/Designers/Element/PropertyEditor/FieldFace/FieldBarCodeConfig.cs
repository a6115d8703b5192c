using System;
using System.ComponentModel;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    /// <summary>
    /// 将组件作为属性条码显示的配置；与属性标签一样，文本、长度与图片不能设置。
    /// </summary>
    [Serializable, TypeConverter(typeof(PropertySorter))]
    public class FieldBarCodeConfig : FieldLabelConfig
    {
    }
}
