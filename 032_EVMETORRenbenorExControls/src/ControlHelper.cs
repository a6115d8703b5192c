using System.ComponentModel;
using System.Reflection;
using IBindingControl = EVMETOR.Win.IBindingControl;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// Helpers for the controls bound to a model property (IBindingControl).
    /// </summary>
    public static class ControlHelper
    {
        /// <summary>
        /// Shows the property's display name ([DisplayName]) as the control's caption; a property
        /// without one leaves the caption as it is.
        /// </summary>
        public static void SetCaptionFromBindingProperty(IBindingControl control, PropertyInfo property)
        {
            DisplayNameAttribute attr = property.GetCustomAttribute<DisplayNameAttribute>(true);
            if (attr != null && !string.IsNullOrEmpty(attr.DisplayName))
                control.Caption = attr.DisplayName;
        }
    }
}
