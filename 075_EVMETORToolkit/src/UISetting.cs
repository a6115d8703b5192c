/*
 * Supplies a single shared UI setting, created on first use, whose caption is read from the entry
 * assembly's product attribute.
 */
using Microsoft.Win32;
using System.Linq;
using System.Reflection;

namespace EVMETOR.Toolkit
{
    public class UISetting
    {
        private static UISetting _defaultSetting;

        public string AppIcon { get; set; }

        public string AppCaption { get; set; }

        public string MainBackground { get; set; }

        public static UISetting Default
        {
            get
            {
                // The instance is built once, on first access. The icon and background properties
                // are left unset here.
                if (_defaultSetting == null)
                {                    
                    var product = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault() as AssemblyProductAttribute;
                    // If the entry assembly has no product attribute, a fixed fallback caption is
                    // used instead.
                    _defaultSetting = new UISetting { AppCaption = product == null ? "蓝鲸工具包" : product.Product };
                }

                return _defaultSetting;
            }
        }
    }
}
