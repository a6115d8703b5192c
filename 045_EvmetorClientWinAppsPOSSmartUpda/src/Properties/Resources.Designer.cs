namespace Evmetor.Client.WinApps.POS.SmartUpdatePro.Properties
{
    /// <summary>
    /// 强类型资源类：界面图片（资源文件里是空白占位图）
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// 资源管理器
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evmetor.Client.WinApps.POS.SmartUpdatePro.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 区域
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// System.Drawing.Icon bakedIco（占位图）
        /// </summary>
        internal static System.Drawing.Icon bakedIco
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("bakedIco", resourceCulture); }
        }

        /// <summary>
        /// System.Drawing.Icon cliqueIco（占位图）
        /// </summary>
        internal static System.Drawing.Icon cliqueIco
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("cliqueIco", resourceCulture); }
        }
    }
}
