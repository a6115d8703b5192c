namespace EVMETOR.DaDaServices.Properties
{
    /// <summary>
    /// The delivery form's image. The art is not in the tree: it is the blank placeholder
    /// (resources/blank.png).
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
                    resourceMan = new global::System.Resources.ResourceManager("EVMETOR.DaDaServices.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap Esc
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Esc", resourceCulture); }
        }
    }
}
