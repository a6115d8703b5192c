namespace Microsoft.WinControls.PrintBrowser
{
    /// <summary>
    /// Process-wide page settings for print preview; all members are static, so a change applies to
    /// every preview.
    /// </summary>
    public class PrintBrowserEnvironment
    {
        private static int m_paperOfffset = 15;
        /// <summary>
        /// Gets or sets the paper offfset.
        /// </summary>
        /// <value>The paper offfset.</value>
        public static int PaperOfffset
        {
            get { return PrintBrowserEnvironment.m_paperOfffset; }
            set { PrintBrowserEnvironment.m_paperOfffset = value; }
        }
        /// <summary>
        /// Default paper size 210 x 297 mm.
        /// </summary>
        private static decimal m_mmWidth = 210;
        /// <summary>
        /// Gets or sets the width of the mm.
        /// </summary>
        /// <value>The width of the mm.</value>
        public static decimal mmWidth
        {
            get { return PrintBrowserEnvironment.m_mmWidth; }
            set { PrintBrowserEnvironment.m_mmWidth = value; }
        }
        private static decimal m_mmHeight = 297;
        /// <summary>
        /// Gets or sets the height of the mm.
        /// </summary>
        /// <value>The height of the mm.</value>
        public static decimal mmHeight
        {
            get { return PrintBrowserEnvironment.m_mmHeight; }
            set { PrintBrowserEnvironment.m_mmHeight = value; }
        }
        /// <summary>
        /// Pixels per millimetre; read-only, so the pixel size follows only from the paper size.
        /// </summary>
        private static int m_pixelScale = 6;
        public static int PixelScale
        {
            get { return PrintBrowserEnvironment.m_pixelScale; }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>The width.</value>
        public static int Width
        {
            get
            {
                // The cast binds before the multiply, so fractional millimetres are dropped first:
                // 210.7 mm gives 210 * 6 = 1260 px.
                return (int)mmWidth * m_pixelScale;
            }
        }
        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <value>The height.</value>
        public static int Height
        {
            get
            {
                // With the default 297 mm this gives 297 * 6 = 1782 px.
                return (int)mmHeight * m_pixelScale;
            }
        }


    }
}
