namespace JalviNo.Dinner.WCT3.Client.Properties
{
    /// <summary>
    /// The helper's images (server state icons, tray icons, window buttons). The art is a blank
    /// placeholder (Resources/placeholder.png).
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
                    resourceMan = new global::System.Resources.ResourceManager("JalviNo.Dinner.WCT3.Client.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap close
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap connecting
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("connecting", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap min
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("min", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap offline
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("offline", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap online
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("online", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap 分店
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("分店", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap 单店
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("单店", resourceCulture); }
        }
    }
}
