using System.ComponentModel;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 控件的复合属性（配置对象）的基类，在属性表中可展开编辑
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PropertyBase
    {
    }
}
