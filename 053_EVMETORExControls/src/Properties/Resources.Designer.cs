namespace EVMETOR.ExControls.Properties
{
    /// <summary>
    /// 控件使用的图片资源
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("EVMETOR.ExControls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap NoImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NoImage", resourceCulture); }
        }

        internal static System.Drawing.Bitmap control_grid_loading
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_grid_loading", resourceCulture); }
        }

        internal static System.Drawing.Bitmap control_tree_node
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_tree_node", resourceCulture); }
        }

        internal static System.Drawing.Bitmap control_tree_root
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_tree_root", resourceCulture); }
        }

        internal static System.Drawing.Bitmap control_tree_select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_tree_select", resourceCulture); }
        }

        internal static System.Drawing.Bitmap control_waiting
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("control_waiting", resourceCulture); }
        }
    }
}
