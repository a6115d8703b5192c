using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 控件的复合属性（配置对象）的基类，在属性表中可展开编辑
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PropertyBase
    {
        /// <summary>
        /// 使用这组设置的控件；设置改变时重画它
        /// </summary>
        [Browsable(false)]
        public Control Owner { get; set; }

        /// <summary>
        /// 通知使用者某项设置由旧值改为新值（值相同时不通知）
        /// </summary>
        protected void NotifyParent(object _oldValue, object _newValue)
        {
            if (Equals(_oldValue, _newValue)) return;
            if (Owner != null) Owner.Invalidate();
        }
    }
}
