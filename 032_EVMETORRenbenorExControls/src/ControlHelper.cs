using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using IBindingControl = EVMETOR.Win.IBindingControl;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// Helpers for the controls bound to a model property (IBindingControl).
    /// </summary>
    public static class ControlHelper
    {
        /// <summary>
        /// Whether the control is being edited in a designer rather than running.
        /// </summary>
        public static bool IsInDesignMode(Control control)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;
            for (Control c = control; c != null; c = c.Parent)
                if (c.Site != null && c.Site.DesignMode)
                    return true;
            return false;
        }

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
